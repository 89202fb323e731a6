/*
 * Reads every report stream together with its taxpayer and receiving state agency office. Each
 * stream is projected into a flat record, sorted by receiver office code, and added to the list as
 * a SelectingStreamsInfo item.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class SelectingStreamsInfoListFactory : Csla.Server.ObjectFactory
    {
        public SelectingStreamsInfoList Fetch(DrasaVex.Domain.ReportForms.Criteria.SelectFromVReportSlotCriteria criteria)
        {
            var list = new SelectingStreamsInfoList();
            // Unlocks the list so Add can fill it below.
            SetIsReadOnly(list, false);

            using (var context = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var del = context.DbContext.B2NReportStream
                    .Include(s => s.B2NTaxPayer.B2NSubject)
                    .Include(s => s.B2NStateAgencyOffice_ReceiverId.B2NSubject.B2NStateAgency);
                // The projection runs in the database. A stream with no second receiver gets Type2
                // -1 and an empty Code2. The taxpayer name is the trimmed short name, or the
                // trimmed full name when the short name is empty or only spaces; a short name of "
                // " yields the full name.
                var resdel = del.Select(s => new
                {
                    Id = s.Id,
                    Name = s.Name,
                    ReportStreamTypeId = s.ReportStreamTypeId,
                    AgencyId = s.B2NStateAgencyOffice_ReceiverId.B2NStateAgency.Id,
                    Type = s.B2NStateAgencyOffice_ReceiverId.B2NStateAgency.Type,
                    Code = s.B2NStateAgencyOffice_ReceiverId.Code,
                    Type2 = (s.B2NStateAgencyOffice_Receiver2Id != null) ? s.B2NStateAgencyOffice_Receiver2Id.B2NStateAgency.Type : -1,
                    Code2 = (s.B2NStateAgencyOffice_Receiver2Id != null) ? s.B2NStateAgencyOffice_Receiver2Id.Code : string.Empty,
                    Inn = s.B2NTaxPayer.B2NSubject.Inn,
                    Kpp = s.B2NTaxPayer.B2NSubject.Kpp,
                    taxPayerId = s.B2NTaxPayer.Id,
                    tp_name = ((String.IsNullOrEmpty(s.B2NTaxPayer.B2NSubject.ShortName.Trim())) ? s.B2NTaxPayer.B2NSubject.FullName.Trim() : s.B2NTaxPayer.B2NSubject.ShortName.Trim())
                }
                );
                // Sorting by receiver office code is done in the query, before the rows are
                // loaded.
                var res = resdel.OrderBy(o => o.Code);
                // The rows are loaded with ToList before the constructor is called, because LINQ
                // to Entities cannot translate a constructor with arguments. The argument order
                // must match the SelectingStreamsInfo constructor.
                List<DrasaVex.Domain.ReportForms.Info.SelectingStreamsInfo> dtos =
                                res.ToList().Select(s =>
                                new DrasaVex.Domain.ReportForms.Info.SelectingStreamsInfo(
                                s.Id, s.ReportStreamTypeId, s.AgencyId, s.taxPayerId, s.Type, s.Code, s.Type2, s.Code2, s.Name, s.Inn, s.Kpp, s.tp_name))
                                .ToList();

                // When no streams exist, nothing is added and an empty list is returned.
                if (dtos.Any())
                {
                    foreach (var dto in dtos)
                    {
                        list.Add(dto);
                    }
                }
            }

            return list;
        }
    }
}
