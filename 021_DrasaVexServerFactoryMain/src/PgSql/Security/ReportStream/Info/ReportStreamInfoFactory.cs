/*
 * Builds a read-only report stream view from an already loaded stream entity. It copies the id and
 * name, and labels the owning taxpayer as "[Inn/Kpp] name" from its subject. When that subject has
 * a branch-office link, it looks up the linked parent subject and stores a head owner label in the
 * same format. The list factory calls it through the data portal with the taxpayer, subject and
 * branch links already included in its query.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.ReportStream.Criteria;
using DrasaVex.Domain.Security.ReportStream.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.ReportStream.Info
{
    /// <summary>
    /// Фабрика представления Потока Отчетности
    /// </summary>
    public class ReportStreamInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Заполнить данными
        /// </summary>
        /// <param name="dto">Объект реестра</param>
        /// <returns>Тип представления</returns>
        [RunLocal]
        public ReportStreamInfo Fetch(B2NReportStream dto)
        {
            var info = new ReportStreamInfo();

            LoadProperty(info, ReportStreamInfo.IdProperty, dto.Id);
            LoadProperty(info, ReportStreamInfo.NameProperty, dto.Name);

            // The short name is preferred, and the full name is used only when the short name is
            // null, empty or whitespace: Inn 7701, Kpp 0101 and a blank short name give
            // "[7701/0101] " followed by the full name.
            var taxPayerName = String.Format("[{0}/{1}] {2}", 
                dto.B2NTaxPayer.B2NSubject.Inn, 
                dto.B2NTaxPayer.B2NSubject.Kpp, 
                string.IsNullOrWhiteSpace(dto.B2NTaxPayer.B2NSubject.ShortName) 
                    ? dto.B2NTaxPayer.B2NSubject.FullName 
                    : dto.B2NTaxPayer.B2NSubject.ShortName);
            
            LoadProperty(info, ReportStreamInfo.OwnerNameProperty, taxPayerName);

            // Only the first branch-office row is used; a subject with none leaves HeadOwnerName
            // unset.
            var head = dto.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault();
            if (head != null)
            {
                // The manager hands back an already open context of the same name if one exists,
                // otherwise a new one.
                using (var context = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
                {
                    // SingleOrDefault throws if more than one subject has this id, and a missing
                    // parent leaves HeadOwnerName unset.
                    var headSubject = context.DbContext.B2NSubject.SingleOrDefault(s => s.Id == head.ParentId);
                    if (headSubject != null)
                    {
                        var headName = String.Format("[{0}/{1}] {2}",
                            headSubject.Inn,
                            headSubject.Kpp,
                            string.IsNullOrWhiteSpace(headSubject.ShortName)
                                ? headSubject.FullName
                                : headSubject.ShortName);

                        LoadProperty(info, ReportStreamInfo.HeadOwnerNameProperty, headName);
                    }
                }
            }
            return info;
        }
    }
}
