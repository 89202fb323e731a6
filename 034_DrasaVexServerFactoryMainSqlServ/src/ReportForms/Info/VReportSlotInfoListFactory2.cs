/*
 * Provides a name triple for PFR matching, the CheckInPFR factory that holds a document id, name
 * and INN, and a second slot-list factory. Its Fetch filters the B2NVNavReportSlotOk view by
 * whichever of document id, streams, taxpayers and form types are set, and adds one
 * VReportSlotInfo per matching row.
 */
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using System;
using System.Data;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public struct FIO
    {
        public readonly String surname;
        public readonly String name;
        public readonly String patronymic;

        /// <summary>
        /// Uppercases each part, so every argument must be non-null. Surname has no default, and
        /// the other two default to empty strings.
        /// </summary>
        public FIO(string surname, string name = "", string patronymic = "")
        {
            this.surname = surname.ToUpper();
            this.name = name.ToUpper();
            this.patronymic = patronymic.ToUpper();
        }

        /// <summary>
        /// Prefix match on the surname: the stored surname must start with the given one, and an
        /// empty given surname matches any stored surname.
        /// </summary>
        bool eqSurname(string surname) { return this.surname.StartsWith(string.IsNullOrEmpty(surname) ? "" : surname.ToUpper()); }
        /// <summary>
        /// An empty stored name matches anything; otherwise the stored name must start with the
        /// given one, which eq has already uppercased.
        /// </summary>
        bool eqName(string name) { return string.IsNullOrEmpty(this.name) || this.name.StartsWith(string.IsNullOrEmpty(name) ? "" : name); }
        bool eqPatronymic(string patronymic) { return string.IsNullOrEmpty(this.patronymic) || this.patronymic.StartsWith(string.IsNullOrEmpty(patronymic) ? "" : patronymic); }

        /// <summary>
        /// Uppercases all three inputs before matching, so null inputs throw. For example, a stored
        /// surname ABCD with empty name parts matches eq("ab", "", "") because each part passes its
        /// prefix test.
        /// </summary>
        public bool eq(string surname, string name, string patronymic) { return eqSurname(surname.ToUpper()) && eqName(name.ToUpper()) && eqPatronymic(patronymic.ToUpper()); }

        /// <summary>
        /// True when at least one of the three parts is non-empty.
        /// </summary>
        public bool hasName { get { return !(String.IsNullOrEmpty(surname) && String.IsNullOrEmpty(name) && String.IsNullOrEmpty(patronymic)); } }
    }

    public partial class CheckInPFR : Csla.Server.ObjectFactory
    {
        Guid docID;
        FIO fio;
        String inn;

        /// <summary>
        /// Only stores the document id, name and INN for later use.
        /// </summary>
        public CheckInPFR(Guid docID, FIO fio, String inn)
        {
            this.docID = docID;
            this.fio = fio;
            this.inn = inn;
        }
    }    

    public class VReportSlotInfoListFactory2 : Csla.Server.ObjectFactory
    {
        public VReportSlotInfoList Fetch(SelectFromVReportSlotCriteria criteria)
        {
            var result = new VReportSlotInfoList();
            SetIsReadOnly(result, false);

            using (DbContextManager<B2SqlDbContext> db = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Where(w => true) gives list the IQueryable type so the optional filters can be
                // assigned back to it. A null criteria returns every row of the view.
                var list = db.DbContext.B2NVNavReportSlotOk.Where(w => true);
                if (criteria != null)
                {
                    if (criteria.DocID != null && !criteria.DocID.Equals(Guid.Empty))
                    {
                        list = list.Where(s => criteria.DocID.Value == s.DocId && s.DocId != null);
                    }

                    if (criteria.RptStreams != null && criteria.RptStreams.Any())
                    {
                        list = list.Where(s => criteria.RptStreams.Contains(s.ReportStreamId));
                    }
                    if (criteria.TaxPayers != null && criteria.TaxPayers.Any())
                    {
                        list = list.Where(tp => criteria.TaxPayers.Contains(tp.TaxPayerId));
                    }
                    if (criteria.FormTypeIDs != null && criteria.FormTypeIDs.Any())
                    {
                        list = list.Where(s => criteria.FormTypeIDs.Contains(s.DocTypeId));
                    }
                }

                var lst = list.ToList();
                if (lst != null)
                {
                    foreach (B2NVNavReportSlotOk dto in lst)
                    {
                        result.Add(toInfo(dto));
                    }
                }
            }
            return result;
        }

        private VReportSlotInfo toInfo(B2NVNavReportSlotOk dto)
        {
            return new VReportSlotInfo();
        }
    }
}
