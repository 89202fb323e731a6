/*
 * Builds read-only lists of report stream views in two ways: all streams ordered by name for a
 * role's checkbox selection, or only the streams with the ids given. Both eagerly load each
 * stream's taxpayer, subject and branch-office links and turn every entity into a view through the
 * data portal. The checkbox variant also flags streams that already belong to another
 * report-stream permission block of the same role. Each fetch unlocks the list and silences change
 * events while filling it, then restores both and marks the list old.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.ReportStream.Criteria;
using DrasaVex.Domain.Security.ReportStream.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.ReportStream.Info
{
    /// <summary>
    /// Фабрика списка представлений Потока Отчетности
    /// </summary>
    public class ReportStreamInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Заполнить данными
        /// </summary>
        /// <param name="criteria">Объект реестра</param>
        /// <returns>Тип представления</returns>
        [RunLocal]
        public ReportStreamInfoList Fetch(SelectForCheckBoxCriteria criteria)
        {
            var result = new ReportStreamInfoList();
            // The list is read-only to callers; it is unlocked only so Add works below and is
            // locked again after filling.
            SetIsReadOnly(result, false);
            // Events are suppressed so bound listeners are not notified once per added item.
            result.RaiseListChangedEvents = false;

            List<B2NReportStream> db_result;
            List<Guid> reportStreamId;

            using (var context = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
            {
                
                // The Include path loads exactly the navigation chain that the single-view factory
                // reads for the owner and head owner labels.
                db_result = context.DbContext.B2NReportStream
                    .Include(rs => rs.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId) // Филиалы
                    .OrderBy(s => s.Name)
                    .ToList();
                // Collects stream ids referenced by this role's report-stream blocks other than
                // criteria.PermBlockId, so the block being edited does not count its own streams
                // as taken.
                reportStreamId = context.DbContext.B2NPermObject
                    .Include(o=>o.B2NPermBlock)
                    .Where(o => o.B2NPermBlock.RoleId == criteria.RoleId && o.B2NPermBlock.BlockType.Value == (int)PermissionBlockType.ReportStreamBlock && o.PermBlockId != criteria.PermBlockId)
                    .Select(o => o.ObjectId.Value)
                    .ToList();
            }

            // Iterate the results using the data Factory
            foreach (var item in db_result)
            {
                var info = Csla.DataPortal.Fetch<ReportStreamInfo>(item);
                // The flag is true when the stream appears in another block of the role;
                // List.Contains is a linear scan per stream.
                LoadProperty(info, ReportStreamInfo.IsUseInRoleProperty, reportStreamId.Contains(info.Id));
                result.Add(info);
            }

            result.RaiseListChangedEvents = true;
            SetIsReadOnly(result, true);

            // Marks the list as existing data rather than a new object.
            MarkOld(result);
            return result;
        }

        /// <summary>
        /// Фабрика списка представления для выбора ролей настойчиков б к пр
        /// </summary>
        /// <param name="criteria">Объект реестра</param>
        /// <returns>Тип представления</returns>
        [RunLocal]
        public ReportStreamInfoList Fetch(ByPermBlockCriteria criteria)
        {
            var result = new ReportStreamInfoList();

            SetIsReadOnly(result, false);
            result.RaiseListChangedEvents = false;

            List<B2NReportStream> db_result;

            using (var context = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
            {
                // Only streams whose ids are in criteria.ReportStreamIds are loaded, with no
                // ordering, so an empty id set yields an empty list.
                db_result = context.DbContext.B2NReportStream
                    .Include(r => r.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                    .Where(r => criteria.ReportStreamIds.Contains(r.Id))
                    .ToList();
            }

            // Iterate the results using the data Factory
            foreach (var item in db_result)
                result.Add(Csla.DataPortal.Fetch<ReportStreamInfo>(item));

            result.RaiseListChangedEvents = true;
            SetIsReadOnly(result, true);

            MarkOld(result);

            return result;
        }
    }
}
