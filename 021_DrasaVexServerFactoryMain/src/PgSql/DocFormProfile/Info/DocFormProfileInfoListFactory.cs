/*
 * Builds lists of document form profile entries for the CSLA data portal. The public Fetch reads
 * stored profile rows from the PostgreSQL context, optionally narrowed to one form, and copies
 * each row into a DocFormProfileInfo through LoadProperty. A private helper instead generates one
 * default entry for every pair of state agency and non-None tax payer type. It passes each pair
 * through the Tupler holder and Tupler2DocFormProfile. Both paths make the list writable with
 * SetIsReadOnly before adding items.
 */
using System;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;

using DrasaVex.Domain.DocFormProfile.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.DocFormProfile.Info
{
    public class DocFormProfileInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Mutable holder for one pair of agency and payer type. StateAgencyPayerType reuses a
        /// single instance for every pair, which works because Tupler2DocFormProfile copies each
        /// value into a new object.
        /// </summary>
        private class Tupler
        {
            public int TaxPayerType { get; set; }

            public bool AllowedHead { get; set; }

            public bool AllowedBranch { get; set; }

            public string StateAgencyAlias { get; set; }
            public int StateAgencyType { get; set; }
            public string StateAgencyShortName { get; set; }
            public string StateAgencyFullName { get; set; }
            public string StateAgencyCode { get; set; }

            /// <summary>
            /// Null means the entry is tied to no particular form.
            /// </summary>
            public Guid? DocFormId { get; set; }
        }

        /// <summary>
        /// Задает предопределенные (для всех органов и всех типов налогоплательщиков) типы форм
        /// </summary>
        /// <returns>Сформированный список</returns>
        private DocFormProfileInfoList StateAgencyPayerType()
        {
            // Stays null when the agency table is empty, so in that case the caller gets null
            // rather than an empty list.
            DocFormProfileInfoList rez = null;

            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Include loads each agency's subject in the same query, because its short and
                // full names are read inside the loop.
                var agencies = mgr.DbContext.B2NStateAgency.Include(s => s.B2NSubject).ToList();
                Tupler tupler = new Tupler();
                if (agencies.Any())
                {
                    rez = new DocFormProfileInfoList();
                    this.SetIsReadOnly(rez, false);
                }
                foreach (var agency in agencies)
                {
                    // Walks every TaxPayerTypeEnum value except None. With 3 agencies and 2
                    // non-None types, the list gets 6 entries.
                    foreach (TaxPayerTypeEnum payerType in Enum.GetValues(typeof (TaxPayerTypeEnum)))
                    {
                        if (payerType == TaxPayerTypeEnum.None) continue;
                        tupler.StateAgencyAlias = agency.Alias;
                        tupler.StateAgencyShortName = agency.B2NSubject.ShortName;
                        tupler.StateAgencyFullName = agency.B2NSubject.FullName;
                        tupler.StateAgencyCode = agency.Code;

                        // Every generated entry starts with head and branch both disallowed and no
                        // form set.
                        tupler.AllowedBranch = false;
                        tupler.AllowedHead = false;
                        tupler.StateAgencyType = agency.Type;
                        tupler.TaxPayerType = (int)payerType;
                        tupler.DocFormId = null;
                        rez.Add(Tupler2DocFormProfile(tupler));
                    }
                }

            }
            return rez ;
        }

        public DocFormProfileInfoList Fetch(Guid? FormId)
        {
            var rez = new DocFormProfileInfoList();
            this.SetIsReadOnly(rez, false);

            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Ordering is by form, then payer type, then agency type, so all profiles of one
                // form come out together.
                var res = mgr.DbContext.B2NDocFormProfile
                    .OrderBy(o => o.DocFormId)
                    .ThenBy(o => o.TaxPayerType)
                    .ThenBy(o => o.StateAgencyType)
                    .Where(w => FormId == Guid.Empty || FormId == null || FormId == w.DocFormId)
                    .ToList();

                // When nothing matches, the empty writable list is returned rather than null.
                if (res.Any())
                {
                    foreach (var p in res)
                    {
                        var p1 = new DocFormProfileInfo();

                        LoadProperty(p1, DocFormProfileInfo.propDocFormId, p.DocFormId);
                        LoadProperty(p1, DocFormProfileInfo.propTaxPayerType, (int) p.TaxPayerType);
                        LoadProperty(p1, DocFormProfileInfo.propAllowedHead, p.AllowedHead);
                        LoadProperty(p1, DocFormProfileInfo.propAllowedBranch, p.AllowedBranch);
                        LoadProperty(p1, DocFormProfileInfo.propStateAgencyType, (int) p.StateAgencyType);
                        rez.Add(p1);
                    }
                }
            }
            return rez;
        }

        /// <summary>
        /// The form catalogue asks with no criteria: every form's profiles.
        /// </summary>
        public DocFormProfileInfoList Fetch()
        {
            // Passing null takes the unfiltered branch of the Where clause in Fetch(Guid?).
            return Fetch(null);
        }

        /// <summary>
        /// Creates a fresh info from all nine holder fields, so later changes to the shared Tupler
        /// leave entries already added untouched.
        /// </summary>
        private DocFormProfileInfo Tupler2DocFormProfile(Tupler t)
        {
            var rez = new DocFormProfileInfo();
            this.SetIsReadOnly(rez, false);
            LoadProperty(rez, DocFormProfileInfo.propDocFormId, t.DocFormId);
            LoadProperty(rez, DocFormProfileInfo.propAllowedHead, t.AllowedHead);
            LoadProperty(rez, DocFormProfileInfo.propAllowedBranch, t.AllowedBranch);

            LoadProperty(rez, DocFormProfileInfo.propTaxPayerType, t.TaxPayerType);
            LoadProperty(rez, DocFormProfileInfo.propStateAgencyType, t.StateAgencyType);
            LoadProperty(rez, DocFormProfileInfo.propStateAgencyAlias, t.StateAgencyAlias);
            LoadProperty(rez, DocFormProfileInfo.propStateAgencyShortName, t.StateAgencyShortName);
            LoadProperty(rez, DocFormProfileInfo.propStateAgencyFullName, t.StateAgencyFullName);
            LoadProperty(rez, DocFormProfileInfo.propStateAgencyCode, t.StateAgencyCode);

            return rez;
        }
    }
}
