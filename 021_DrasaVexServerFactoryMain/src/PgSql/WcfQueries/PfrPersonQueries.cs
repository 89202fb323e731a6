/*
 * Manages person cards held per employer: reads them, writes them with their passport and two
 * address rows, searches them, links them to person sheets, merges them and deletes them. Every
 * public method opens its own manager from the query context. Save and SaveSub only change the
 * context, so their callers call SaveChanges. SetSubDocsPerson repoints or clears the sheets'
 * person reference; merge and delete call it before the cards are removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
    /// <summary> Person cards of the PFR forms (b2n_pfr_persons with passport and addresses) and their links to the person sheets. </summary>
    internal static class PfrPersonQueries
    {
        /// <summary>
        /// Returns null when no card has this id. The passport and both addresses are handed to
        /// LoadOnServer as loaders, together with their ids and the flag that says whether to load
        /// them.
        /// </summary>
        public static TrPfrPerson LoadPfrPerson(IWcfQueryContext aCtx, Guid aID, bool aLoadAddress, bool aLoadPassport)
        {
            using (var db = aCtx.GetDbManager())
            {
                var p = db.DbContext.B2NPfrPersons.FirstOrDefault(x => x.Id == aID);
                if (p == null) return null;
                var c = db.DbContext;
                // Gender and ResidentStatus fall back to 0 when null. Any non-zero IsActualAddress
                // becomes true.
                var r = new TrPfrPerson(p.EmployerTpId)
                {
                    Id = p.Id, Surname = p.Surname, Name = p.Name, Patronymic = p.Patronymic, TabNumber = p.TabNumber, Snils = p.Snils,
                    Inn = p.Inn, ForeignInn = p.InnForeign, DismissDate = p.DismissDate, BirthDate = p.BirthDate,
                    BirthPlaceType = (PfrBirthPlaceType)p.BirthPlaceType, BirthCountry = p.BirthCountry, BirthRegion = p.BirthRegion,
                    BirthDistrict = p.BirthDistrict, BirthCity = p.BirthCity, Gender = (BioGender)(p.Gender ?? 0), CitizenshipCountryId = p.CitizenshipId,
                    IsActualAddress = p.IsActualAddress != 0, HomePhone = p.HomePhone, WorkPhone = p.WorkPhone,
                    ResidentStatus = (PfrResidentStatus)(p.ResidentStatus ?? 0), ForeignCountryId = p.ForeignCountryId, ForeignAddress = p.ForeignAddress,
                    CustomID = p.CustomId,
                };
                r.RefPassport.LoadOnServer(p.PassportId, aLoadPassport, () => ToPassport(c.B2NCertificate.Find(p.PassportId)));
                r.RefRegAddress.LoadOnServer(p.RegAddressId, aLoadAddress, () => ToAddress(c.B2NPfrAddress.Find(p.RegAddressId)));
                r.RefActualAddress.LoadOnServer(p.ActualAddressId, aLoadAddress, () => ToAddress(c.B2NPfrAddress.Find(p.ActualAddressId)));
                return r;
            }
        }

        /// <summary>
        /// Save adds or updates rows in the context, and this method then saves them. With
        /// aChangedOnly, an unchanged card that already exists is left untouched.
        /// </summary>
        public static Guid SavePfrPerson(IWcfQueryContext aCtx, TrPfrPerson aRecord, bool aChangedOnly)
        {
            using (var db = aCtx.GetDbManager())
            {
                var id = Save(db.DbContext, aRecord, aChangedOnly);
                db.DbContext.SaveChanges();
                return id;
            }
        }

        /// <summary>
        /// A single delete always clears the sheets' links to the person first.
        /// </summary>
        public static void DeletePfrPerson(IWcfQueryContext aCtx, Guid aID) => DeletePfrPersons(aCtx, new List<Guid> { aID }, true);

        public static void CanDeletePfrPerson(IWcfQueryContext aCtx, Guid aId, out bool rCanDelete, out string rReasonMessage)
        {
            // Deletion is allowed only when no sheet references the person. Otherwise a fixed
            // message is returned.
            rCanDelete = !IsPfrPersonsUsedInDocs(aCtx, new List<Guid> { aId });
            rReasonMessage = rCanDelete ? null : "Сведения о физическом лице используются в документах";
        }

        /// <summary>
        /// A left join with the certificates keeps people who have no passport. For them PCertType
        /// is 0 and series and number are null. Rows are sorted by surname, name and patronymic.
        /// </summary>
        public static OiDataTable GetPfrPersonsInfoList(IWcfQueryContext aCtx, Guid aEmployerTpID)
        {
            var res = new OiDataTable("PersonID", typeof(Guid), "Surname", typeof(string), "Name", typeof(string), "Patronymic", typeof(string),
                "Inn", typeof(string), "Snils", typeof(string), "PCertType", typeof(int), "PSeries", typeof(string), "PNumber", typeof(string),
                "BirthDate", typeof(DateTime?), "ResidentStatus", typeof(int?), "CitizenshipID", typeof(int?), "TabNumber", typeof(string), "DismissDate", typeof(DateTime?));
            using (var db = aCtx.GetDbManager())
            {
                var rows = from p in db.DbContext.B2NPfrPersons.Where(x => x.EmployerTpId == aEmployerTpID)
                           join c in db.DbContext.B2NCertificate on p.PassportId equals c.Id into pc
                           from c in pc.DefaultIfEmpty()
                           orderby p.Surname, p.Name, p.Patronymic
                           select new { p, c };
                foreach (var x in rows.ToList())
                    res.AddRow(x.p.Id, x.p.Surname, x.p.Name, x.p.Patronymic, x.p.Inn, x.p.Snils, x.c == null ? 0 : x.c.TypeId ?? 0, x.c?.Series, x.c?.Number,
                        x.p.BirthDate, (int?)x.p.ResidentStatus, x.p.CitizenshipId, x.p.TabNumber, x.p.DismissDate);
            }
            return res;
        }

        /// <summary>
        /// Every search is limited to the employer's cards and uses exact equality on the given
        /// field.
        /// </summary>
        public static List<FoundPfrPerson> FindPfrPersonsByInn(IWcfQueryContext aCtx, Guid aEmployerTpID, string aInn) => Find(aCtx, aEmployerTpID, q => q.Where(p => p.Inn == aInn));
        public static List<FoundPfrPerson> FindPfrPersonsBySnils(IWcfQueryContext aCtx, Guid aEmployerTpID, string aSnils) => Find(aCtx, aEmployerTpID, q => q.Where(p => p.Snils == aSnils));
        public static List<FoundPfrPerson> FindPfrPersonsByCustomID(IWcfQueryContext aCtx, Guid aEmployerTpID, string aCustomID) => Find(aCtx, aEmployerTpID, q => q.Where(p => p.CustomId == aCustomID));

        /// <summary>
        /// Surname must match exactly. A null Name or Patronymic counts as equal to an empty one.
        /// </summary>
        public static List<FoundPfrPerson> FindPfrPersonsByFio(IWcfQueryContext aCtx, Guid aEmployerTpID, string aSurname, string aName, string aPatronymic) =>
            Find(aCtx, aEmployerTpID, q => q.Where(p => p.Surname == aSurname && (p.Name ?? "") == (aName ?? "") && (p.Patronymic ?? "") == (aPatronymic ?? "")));

        /// <summary>
        /// First finds certificates of any employer with this type, number and series (a null
        /// series equals an empty one). It then keeps the employer's cards that have one of those
        /// passports and the same full name.
        /// </summary>
        public static List<FoundPfrPerson> FindPfrPersonsByPassport(IWcfQueryContext aCtx, Guid aEmployerTpID, string aSurname, string aName, string aPatronymic, int aPassportTypeId, string aSeries, string aNumber)
        {
            using (var db = aCtx.GetDbManager())
            {
                var ids = (from c in db.DbContext.B2NCertificate
                           where c.TypeId == aPassportTypeId && (c.Series ?? "") == (aSeries ?? "") && c.Number == aNumber
                           select c.Id).ToList();
                return Find(aCtx, aEmployerTpID, q => q.Where(p => p.PassportId != null && ids.Contains(p.PassportId.Value) && p.Surname == aSurname
                    && (p.Name ?? "") == (aName ?? "") && (p.Patronymic ?? "") == (aPatronymic ?? "")));
            }
        }

        /// <summary>
        /// Returns null both for an unknown person and for a person without a dismiss date.
        /// </summary>
        public static DateTime? GetPfrPersonDismissDate(IWcfQueryContext aCtx, Guid aPfrPersonID)
        {
            using (var db = aCtx.GetDbManager())
                return db.DbContext.B2NPfrPersons.Where(p => p.Id == aPfrPersonID).Select(p => p.DismissDate).FirstOrDefault();
        }

        /// <summary>
        /// For each link: None is skipped. CreateNew saves a new card filled from every link field.
        /// Otherwise, if DictFields is set, the existing card is loaded and only the flagged fields
        /// are overwritten. After that, the sheets are pointed at the person, and one result is
        /// added per sheet.
        /// </summary>
        public static OiDataList<PfrLinker_SubDocResult> LinkPfrPersons(IWcfQueryContext aCtx, Guid aEmployerTpID, string aDbName, List<PfrLinker_Link> aLinks)
        {
            var res = new OiDataList<PfrLinker_SubDocResult>();
            using (var db = aCtx.GetDbManager())
            {
                foreach (var l in aLinks ?? new List<PfrLinker_Link>())
                {
                    Guid personID = l.PfrPersonID;
                    if (l.Action == EnPfrLink_Action.None) continue;
                    if (l.Action == EnPfrLink_Action.CreateNew) personID = Save(db.DbContext, FromLink(aEmployerTpID, l, null), false);
                    else if (l.DictFields != EnPfrLink_Fields.None)
                    {
                        // The card is loaded with its passport, which FromLink may overwrite, and
                        // without its addresses. An unknown card skips the update, but its sheets
                        // are still linked.
                        var card = LoadPfrPerson(aCtx, personID, false, true);
                        if (card != null) Save(db.DbContext, FromLink(aEmployerTpID, l, card), false);
                    }
                    // Saved before linking, because Save only stages the rows in the context.
                    db.DbContext.SaveChanges();
                    // SubDocIDs takes priority; the single SubDocID is used only when that array
                    // is null.
                    var subDocs = l.SubDocIDs ?? new[] { l.SubDocID };
                    SetSubDocsPerson(db.DbContext, x => subDocs.Contains(x.Id), personID);
                    res.AddRange(subDocs.Select(s => new PfrLinker_SubDocResult { SubDocID = s, PfrPersonID = personID }));
                }
            }
            return res;
        }

        /// <summary>
        /// A null or empty array does nothing. Otherwise the matching sheets get a null person.
        /// </summary>
        public static void UnlinkSubDocs(IWcfQueryContext aCtx, string aDbName, long[] aSubDocIDs)
        {
            if (aSubDocIDs == null || aSubDocIDs.Length == 0) return;
            using (var db = aCtx.GetDbManager())
                SetSubDocsPerson(db.DbContext, x => aSubDocIDs.Contains(x.Id), null);
        }

        public static bool IsPfrPersonsUsedInDocs(IWcfQueryContext aCtx, List<Guid> aPfrPersonIDs) => FindPfrPersonsUsedInDocumens(aCtx, aPfrPersonIDs).Any();

        /// <summary>
        /// Null or empty input returns an empty list without a query. Otherwise it returns each
        /// referenced person id once.
        /// </summary>
        public static List<Guid> FindPfrPersonsUsedInDocumens(IWcfQueryContext aCtx, List<Guid> aPfrPersonIDs)
        {
            var res = new HashSet<Guid>();
            if (aPfrPersonIDs == null || aPfrPersonIDs.Count == 0) return res.ToList();
            using (var db = aCtx.GetDbManager())
                foreach (var id in db.DbContext.B2NPfrSubdoc.Where(PersonsCondition(aPfrPersonIDs)).Select(x => x.PfrPersonId.Value).Distinct().ToList())
                    res.Add(id);
            return res.ToList();
        }

        public static void UnlinkPfrPersons(IWcfQueryContext aCtx, List<Guid> aPfrPersonIDs)
        {
            if (aPfrPersonIDs == null || aPfrPersonIDs.Count == 0) return;
            using (var db = aCtx.GetDbManager())
                SetSubDocsPerson(db.DbContext, PersonsCondition(aPfrPersonIDs), null);
        }

        /// <summary>
        /// When aUnlinkSubDocs is false, sheets pointing at these people are left as they are.
        /// MergePfrPersons repoints them before calling this.
        /// </summary>
        public static void DeletePfrPersons(IWcfQueryContext aCtx, List<Guid> aPfrPersonIDs, bool aUnlinkSubDocs)
        {
            if (aUnlinkSubDocs) UnlinkPfrPersons(aCtx, aPfrPersonIDs);
            using (var db = aCtx.GetDbManager())
            {
                var c = db.DbContext;
                foreach (var p in c.B2NPfrPersons.Where(x => aPfrPersonIDs.Contains(x.Id)).ToList())
                {
                    // The passport and address ids are taken before the card is removed. A null id
                    // matches no row, so nothing extra is deleted.
                    var subIds = new[] { p.PassportId, p.RegAddressId, p.ActualAddressId };
                    c.B2NPfrPersons.Remove(p);
                    c.B2NCertificate.RemoveRange(c.B2NCertificate.Where(x => x.Id == subIds[0]));
                    c.B2NPfrAddress.RemoveRange(c.B2NPfrAddress.Where(x => x.Id == subIds[1] || x.Id == subIds[2]));
                }
                c.SaveChanges();
            }
        }

        /// <summary>
        /// Groups are processed one by one. A failure is recorded in that group's ErrorMessage and
        /// does not stop the other groups. Steps already saved for the failing group stay saved.
        /// </summary>
        public static OiDataList<PfrMerge_Result> MergePfrPersons(IWcfQueryContext aCtx, List<PfrMerge_Group> aGroups)
        {
            var res = new OiDataList<PfrMerge_Result>();
            foreach (var g in aGroups ?? new List<PfrMerge_Group>())
            {
                var r = new PfrMerge_Result { HashID = g.HashID };
                try
                {
                    // The main person is removed from the merging list, so it is never repointed
                    // to itself or deleted.
                    var merging = (g.MergingPersonIDs ?? new Guid[0]).Where(x => x != g.MainPersonID).ToList();
                    using (var db = aCtx.GetDbManager())
                    {
                        // The supplied record overwrites the main card under the main id before
                        // the other cards' sheets are moved to it.
                        if (g.Record != null) { g.Record.Id = g.MainPersonID; Save(db.DbContext, g.Record, false); db.DbContext.SaveChanges(); }
                        if (merging.Count > 0)
                            SetSubDocsPerson(db.DbContext, PersonsCondition(merging), g.MainPersonID);
                    }
                    DeletePfrPersons(aCtx, merging, false);
                    r.Result = true;
                }
                catch (Exception e) { r.ErrorMessage = e.Message; }
                res.Add(r);
            }
            return res;
        }

        /// <summary>
        /// Looks for an existing card by SNILS, then by INN, then, if the option is on and a
        /// passport is given, by full name and passport. The first match wins. With null options,
        /// or with that option off, an unmatched person is always created. With it on, a new card
        /// is created only if CreateIfNotFound is set; otherwise an error message is returned.
        /// </summary>
        public static PfrRawPersonImportResult FindOrCreatePersonForRawImport(IWcfQueryContext aCtx, Guid aEmployerTpID, TrPfrPerson aImPerson, PfrRawPersonImportOptions aOptions)
        {
            var res = new PfrRawPersonImportResult();
            List<FoundPfrPerson> found = null;
            if (!string.IsNullOrWhiteSpace(aImPerson.Snils)) found = FindPfrPersonsBySnils(aCtx, aEmployerTpID, aImPerson.Snils);
            if ((found == null || found.Count == 0) && !string.IsNullOrWhiteSpace(aImPerson.Inn)) found = FindPfrPersonsByInn(aCtx, aEmployerTpID, aImPerson.Inn);
            var pasp = aImPerson.RefPassport.Rec;
            if ((found == null || found.Count == 0) && aOptions != null && aOptions.LinkByFioAndPassport && pasp != null)
                found = FindPfrPersonsByPassport(aCtx, aEmployerTpID, aImPerson.Surname, aImPerson.Name, aImPerson.Patronymic, pasp.PassportTypeId ?? 0, pasp.Series, pasp.Number);
            if (found != null && found.Count > 0) res.PfrPersonID = found[0].ID;
            else if (aOptions == null || !aOptions.LinkByFioAndPassport || aOptions.CreateIfNotFound)
            {
                aImPerson.Employer_TaxpayerId = aEmployerTpID;
                // Clearing Id makes Save create a card with a new Guid, even if the imported
                // record carried an id.
                aImPerson.Id = Guid.Empty;
                res.PfrPersonID = SavePfrPerson(aCtx, aImPerson, false);
                res.IsCreatedNew = true;
            }
            else res.ErrorMessage = "Не найдены сведения о физическом лице с такими ФИО и документом";
            return res;
        }

        /// <summary>
        /// The employer filter is applied first. The caller's filter is added to it, and the result
        /// is projected to FoundPfrPerson.
        /// </summary>
        private static List<FoundPfrPerson> Find(IWcfQueryContext aCtx, Guid aEmployerTpID, Func<IQueryable<B2NPfrPersons>, IQueryable<B2NPfrPersons>> aFilter)
        {
            using (var db = aCtx.GetDbManager())
                return aFilter(db.DbContext.B2NPfrPersons.Where(p => p.EmployerTpId == aEmployerTpID))
                    .Select(p => new FoundPfrPerson { ID = p.Id, Surname = p.Surname, Name = p.Name, Patronymic = p.Patronymic, Snils = p.Snils, Inn = p.Inn, CustomID = p.CustomId })
                    .ToList();
        }

        // One database holds every document's person sheets on PostgreSQL (the sheets' database name is not used, as in PfrDocQueries).
        private static System.Linq.Expressions.Expression<Func<B2NPfrSubdoc, bool>> PersonsCondition(IEnumerable<Guid> aIDs)
        {
            // The ids are copied to a list once, so the expression's Contains works on a fixed
            // list.
            var ids = aIDs.ToList();
            return x => x.PfrPersonId != null && ids.Contains(x.PfrPersonId.Value);
        }

        /// <summary>
        /// Loads every matching sheet, sets its person (null clears the link) and saves at once.
        /// </summary>
        private static void SetSubDocsPerson(B2PgDbContext c, System.Linq.Expressions.Expression<Func<B2NPfrSubdoc, bool>> aWhere, Guid? aPersonID)
        {
            foreach (var x in c.B2NPfrSubdoc.Where(aWhere).ToList()) x.PfrPersonId = aPersonID;
            c.SaveChanges();
        }

        /// <summary>
        /// Without a card, a new one is built for the employer and every field is copied. With a
        /// card, only the fields flagged in DictFields are overwritten. The passport is written
        /// only when a number or SerNum is present. If only SerNum is given, it becomes the number
        /// and the series is null.
        /// </summary>
        private static TrPfrPerson FromLink(Guid aEmployerTpID, PfrLinker_Link l, TrPfrPerson aCard)
        {
            var f = l.DictFields;
            bool all = aCard == null;
            bool has(EnPfrLink_Fields x) => all || (f & x) != 0;
            var r = aCard ?? new TrPfrPerson(aEmployerTpID) { BirthDate = l.BirthDate, ResidentStatus = l.ResidentStatus, CitizenshipCountryId = l.CitizenshipCountryID, CustomID = l.CustomID };
            if (has(EnPfrLink_Fields.Fio)) { r.Surname = l.Surname; r.Name = l.Name; r.Patronymic = l.Patronymic; }
            if (has(EnPfrLink_Fields.Inn)) r.Inn = l.Inn;
            if (has(EnPfrLink_Fields.Snils)) r.Snils = l.Snils;
            if (has(EnPfrLink_Fields.AnyPassport) && (l.PaspNumber != null || l.SerNum != null))
            {
                r.RefPassport.EnsureCreated();
                r.RefPassport.Rec.PassportTypeId = l.PassportType;
                r.RefPassport.Rec.Series = l.SerNum != null && l.PaspNumber == null ? null : l.PaspSeries;
                r.RefPassport.Rec.Number = l.PaspNumber ?? l.SerNum;
            }
            return r;
        }

        /// <summary> Writes the card (new when its Id is empty or unknown) with its passport and addresses into the context; returns its Id. </summary>
        private static Guid Save(B2PgDbContext c, TrPfrPerson r, bool aChangedOnly)
        {
            // If the Id is set but no row is found, the new row keeps that Id. With aChangedOnly,
            // an unchanged existing card returns early, and its sub-records are not written
            // either.
            var p = r.Id == Guid.Empty ? null : c.B2NPfrPersons.Find(r.Id);
            if (p == null) { p = new B2NPfrPersons { Id = r.Id == Guid.Empty ? Guid.NewGuid() : r.Id }; c.B2NPfrPersons.Add(p); }
            else if (aChangedOnly && !r.IsChanged) return p.Id;
            p.EmployerTpId = r.Employer_TaxpayerId; p.Surname = r.Surname; p.Name = r.Name; p.Patronymic = r.Patronymic; p.TabNumber = r.TabNumber;
            // IsDismissed is derived from whether DismissDate has a value.
            p.Snils = r.Snils; p.Inn = r.Inn; p.InnForeign = r.ForeignInn; p.IsDismissed = r.DismissDate.HasValue; p.DismissDate = r.DismissDate;
            p.BirthDate = r.BirthDate; p.BirthPlaceType = (byte)r.BirthPlaceType; p.BirthCountry = r.BirthCountry; p.BirthRegion = r.BirthRegion;
            p.BirthDistrict = r.BirthDistrict; p.BirthCity = r.BirthCity; p.Gender = (byte)r.Gender; p.CitizenshipId = r.CitizenshipCountryId;
            p.IsActualAddress = (byte)(r.IsActualAddress ? 1 : 0); p.HomePhone = r.HomePhone; p.WorkPhone = r.WorkPhone;
            p.ResidentStatus = (byte)r.ResidentStatus; p.ForeignCountryId = r.ForeignCountryId; p.ForeignAddress = r.ForeignAddress; p.CustomId = r.CustomID;
            p.PassportId = SaveSub(c.B2NCertificate, r.RefPassport.State, r.RefPassport.Rec, p.PassportId, aChangedOnly, (x, s) =>
            {
                x.TypeId = s.PassportTypeId; x.Series = s.Series; x.Number = s.Number; x.IssueDate = s.IssueDate; x.IssueOrg = s.IssueOrg; x.IssueOrgCode = s.IssueOrgCode;
            });
            p.RegAddressId = SaveSub(c.B2NPfrAddress, r.RefRegAddress.State, r.RefRegAddress.Rec, p.RegAddressId, aChangedOnly, FillAddress);
            p.ActualAddressId = SaveSub(c.B2NPfrAddress, r.RefActualAddress.State, r.RefActualAddress.Rec, p.ActualAddressId, aChangedOnly, FillAddress);
            return p.Id;
        }

        /// <summary> A sub-record not loaded keeps its row; an empty one drops the link; a present one is written into the linked row (or a new one). </summary>
        private static Guid? SaveSub<TRow, TRec>(System.Data.Entity.DbSet<TRow> aSet, SubRecordState aState, TRec aRec, Guid? aRowId, bool aChangedOnly, Action<TRow, TRec> aFill)
            where TRow : class, new() where TRec : TrRecordBase<TRec, Guid>, new()
        {
            // A sub-record that is NotLoaded or NotFound keeps its link. A card loaded without
            // addresses therefore keeps its address rows.
            if (aState == SubRecordState.NotLoaded || aState == SubRecordState.NotFound) return aRowId;
            if (aState == SubRecordState.EmptyOrNull || aRec == null || aRec.IsEmptyRecord()) return null;
            var row = aRowId.HasValue ? aSet.Find(aRowId.Value) : null;
            if (row != null && aChangedOnly && !aRec.IsChanged) return aRowId;
            // A linked id whose row is missing is reused for the new row. The new row's Id is set
            // through reflection, which relies on a property named "Id".
            var id = aRowId ?? Guid.NewGuid();
            if (row == null) { row = new TRow(); typeof(TRow).GetProperty("Id").SetValue(row, id); aSet.Add(row); }
            aFill(row, aRec);
            return id;
        }

        /// <summary>
        /// AddressType is stored as a byte. Every other field is copied as it is.
        /// </summary>
        private static void FillAddress(B2NPfrAddress x, TrPfrAddress s)
        {
            x.AddressType = (byte)s.AddressType; x.KladrCode = s.KladrCode; x.CountryId = s.CountryId; x.ZipCode = s.ZipCode; x.RegionId = s.RegionId;
            x.Area = s.Area; x.City = s.City; x.Locality = s.Locality; x.Street = s.Street; x.House = s.House; x.Build = s.Build; x.Apartment = s.Apartment;
            x.AbArea = s.AbArea; x.AbCity = s.AbCity; x.AbLocality = s.AbLocality; x.AbStreet = s.AbStreet; x.AbHouse = s.AbHouse; x.AbBuild = s.AbBuild;
            x.AbApartment = s.AbApartment; x.NonStruct = s.NonStruct;
        }

        /// <summary>
        /// A missing row gives a null record rather than an empty one.
        /// </summary>
        private static TrPassport ToPassport(B2NCertificate x) => x == null ? null : new TrPassport
        {
            Id = x.Id, PassportTypeId = x.TypeId, Series = x.Series, Number = x.Number, IssueDate = x.IssueDate, IssueOrg = x.IssueOrg, IssueOrgCode = x.IssueOrgCode,
        };

        private static TrPfrAddress ToAddress(B2NPfrAddress x) => x == null ? null : new TrPfrAddress
        {
            Id = x.Id, AddressType = (PfrAddressType)x.AddressType, KladrCode = x.KladrCode, CountryId = x.CountryId, ZipCode = x.ZipCode, RegionId = x.RegionId,
            Area = x.Area, City = x.City, Locality = x.Locality, Street = x.Street, House = x.House, Build = x.Build, Apartment = x.Apartment, AbArea = x.AbArea,
            AbCity = x.AbCity, AbLocality = x.AbLocality, AbStreet = x.AbStreet, AbHouse = x.AbHouse, AbBuild = x.AbBuild, AbApartment = x.AbApartment, NonStruct = x.NonStruct,
        };
    }
}
