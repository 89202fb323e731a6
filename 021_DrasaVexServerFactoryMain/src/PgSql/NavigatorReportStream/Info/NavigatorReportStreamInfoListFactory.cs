/*
 * Builds a read-only navigator list of report streams, either for one taxpayer or for one
 * report-stream type, read through an EF6 context. Fetch first checks whether the taxpayer's
 * subject has child branch offices. It then filters, sorts and materializes the report streams,
 * and may put a placeholder "add" item first. Each stream the current user may view becomes one
 * info item, with extra fields for type codes 1, 6 and 3. Items are filled with LoadProperty, and
 * the list is unlocked for adding and locked again before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Server;

using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorReportStream.Criteria;

using ServerCommon=DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorReportStream.Info
{
    /// <summary>
    /// CSLA object factory; the data portal calls Fetch with the navigator criteria and gets back a
    /// fully populated, locked list.
    /// </summary>
    public class NavigatorReportStreamInfoListFactory : ObjectFactory
    {

        /// <summary>
        /// If no stream matches or none is viewable, the result holds only the placeholder item, or
        /// nothing when WithoutNavItem is true.
        /// </summary>
        public NavigatorReportStreamInfoList Fetch(NavigatorReportStreamCriteria criteria)
        {
            NavigatorReportStreamInfoList list = new NavigatorReportStreamInfoList();
            // A CSLA read-only list refuses Add while IsReadOnly is true, so it is unlocked here
            // and relocked just before returning.
            SetIsReadOnly(list, false);

            List<ServerCommon.B2NReportStream> reportstreams = new List<ServerCommon.B2NReportStream>();

            bool IsBranch = false;


            // Every query in this method, including the per-stream lookups inside the loop, runs
            // on this one managed context and must stay inside this using block.
            using (var contextManager =
            Csla.Data.EF6.DbContextManager<ServerCommon.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // True only when the taxpayer with criteria.TaxPayerId exists and its subject has
                // at least one child branch-office entry; the same flag is copied onto every item,
                // placeholder included.
                IsBranch = contextManager.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NBranchOffice_ChildId).
                    Any(t => t.Id == criteria.TaxPayerId && t.B2NSubject.B2NBranchOffice_ChildId.Count > 0);

                var repstreams = contextManager.DbContext.B2NReportStream
                    .Include(rs => rs.B2NReportStreamType)
                    .Include(rs => rs.B2NTaxPayer.B2NSubject.B2NLegalPerson)
                    .Include(rs => rs.B2NTaxPayer.B2NSubject.B2NPrivatePerson)
                    .Include(rs => rs.Receiver.B2NStateAgency)
                    .Include(rs => rs.Receiver2.B2NStateAgency);

                // Only the AllReportStreams case filters by taxpayer; the other case filters by
                // the stream type's code alone. In both, WithoutArchive true drops archived rows
                // and false keeps them.
                if (criteria.ItemType == Domain.Enums.NavigatorItemType.AllReportStreams)
                {
                    repstreams = repstreams.Where(rs => rs.B2NTaxPayer.Id == criteria.TaxPayerId &&
                        (!criteria.WithoutArchive || !rs.Archived));
                }
                else
                {
                    // Maps the navigator item type to a ReportStreamType, whose integer value is
                    // compared with B2NReportStreamType.Code.
                    var rsType =
                        Domain.Enums.EnumUtils<Domain.Enums.NavigatorItemType>.NavigatorItemTypeToReportStreamType(criteria.ItemType);

                    repstreams = repstreams.Where(rs => rs.B2NReportStreamType.Code == (int)rsType &&
    (!criteria.WithoutArchive || !rs.Archived));
                }

                // Sort key follows SortTypeRs: KPP, receiver code, or the default composite key;
                // SortByAscRs picks the direction.
                if (criteria.SortTypeRs == Domain.Enums.Navigator.NavSortType.ReportsKpp)
                {
                    repstreams = criteria.SortByAscRs ? repstreams.OrderBy(q => q.Kpp) : repstreams.OrderByDescending(q => q.Kpp);
                }
                else if (criteria.SortTypeRs == Domain.Enums.Navigator.NavSortType.ReportsSa)
                {
                    repstreams = criteria.SortByAscRs ?
                        repstreams.OrderBy(q => q.Receiver.Code) :
                        repstreams.OrderByDescending(q => q.Receiver.Code);
                }
                else
                {
                    // Default order is by stream Name, then by taxpayer display name (ShortName,
                    // or FullName when ShortName is empty), then by receiver code, with every key
                    // reversed when descending.
                    repstreams = criteria.SortByAscRs ?
     repstreams.OrderBy(q => q.Name).ThenBy(q =>
        string.IsNullOrEmpty(q.B2NTaxPayer.B2NSubject.ShortName) ?
        q.B2NTaxPayer.B2NSubject.FullName :
        q.B2NTaxPayer.B2NSubject.ShortName).ThenBy(q => q.Receiver.Code) :
    repstreams.OrderByDescending(q => q.Name).ThenByDescending(q =>
        string.IsNullOrEmpty(q.B2NTaxPayer.B2NSubject.ShortName) ?
        q.B2NTaxPayer.B2NSubject.FullName :
        q.B2NTaxPayer.B2NSubject.ShortName).ThenByDescending(q => q.Receiver.Code);
                }

                // The query runs here; the loop below relies on the navigation properties pulled
                // in by the Include calls.
                reportstreams = repstreams.ToList();

                // Adds the placeholder first so it heads the list: a fresh random Id, ".." as both
                // names, image 0 and item type AddReportStream. It skips the permission check.
                if (criteria.WithoutNavItem == false)
                {
                    var info = new NavigatorReportStreamInfo();
                    LoadProperty(info, NavigatorReportStreamInfo.IdProperty, Guid.NewGuid());
                    LoadProperty(info, NavigatorReportStreamInfo.TaxPayerIdProperty, criteria.TaxPayerId);
                    LoadProperty(info, NavigatorReportStreamInfo.ReportStreamShortNameProperty, "..");
                    LoadProperty(info, NavigatorReportStreamInfo.ReportStreamNameProperty, "..");

                    LoadProperty(info, NavigatorReportStreamInfo.ImageIndexProperty, 0);
                    LoadProperty(info, NavigatorReportStreamInfo.ItemTypeProperty, Domain.Enums.NavigatorItemType.AddReportStream);
                    LoadProperty(info, NavigatorReportStreamInfo.IsBranchProperty, IsBranch);
                    list.Add(info);
                }



                foreach (var rs in reportstreams)
                {
                    // Streams the current user may not View are silently left out, so the list can
                    // be shorter than the query result.
                    if (Domain.Security.Context.User.SC.Obj.IsGrantForReportStream(Domain.Security.Enum.ReportStreamPermissions.View, rs.Id))
                    {
                        var info = new NavigatorReportStreamInfo();
                        LoadProperty(info, NavigatorReportStreamInfo.IdProperty, rs.Id);
                        LoadProperty(info, NavigatorReportStreamInfo.TaxPayerIdProperty, criteria.TaxPayerId);
                        LoadProperty(info, NavigatorReportStreamInfo.KppProperty, rs.Kpp);
                        // Joins both receiver codes for display, e.g. receiver "7701" with second
                        // receiver "7702" gives "7701, 7702"; without a second receiver it is just
                        // "7701".
                        LoadProperty(info, NavigatorReportStreamInfo.StateAgencyOfficeCodeProperty, rs.Receiver.Code +
                            (rs.Receiver2 != null ? ", " + rs.Receiver2.Code : ""));
                        if (rs.Receiver2 != null)
                            LoadProperty(info, NavigatorReportStreamInfo.StateAgencyOfficeCode2Property, rs.Receiver2.Code);


                        LoadProperty(info, NavigatorReportStreamInfo.ReportStreamTypeProperty,
                            Domain.Util.B2NConvert.StateAgencyStringToEnum(rs.Receiver.B2NStateAgency.Alias));
                        LoadProperty(info, NavigatorReportStreamInfo.ItemTypeProperty, Domain.Enums.NavigatorItemType.OneReportStream);

                        LoadProperty(info, NavigatorReportStreamInfo.TaxPayerInnProperty, rs.B2NTaxPayer.B2NSubject.Inn);
                        LoadProperty(info, NavigatorReportStreamInfo.TaxPayerKppProperty, rs.B2NTaxPayer.B2NSubject.Kpp);
                        // Display name falls back to FullName when ShortName is null or empty,
                        // matching the default sort key.
                        var name = string.IsNullOrEmpty(rs.B2NTaxPayer.B2NSubject.ShortName) ? rs.B2NTaxPayer.B2NSubject.FullName : rs.B2NTaxPayer.B2NSubject.ShortName;
                        LoadProperty(info, NavigatorReportStreamInfo.TaxPayerNameProperty, name);

                        LoadProperty(info, NavigatorReportStreamInfo.ArchivedProperty, rs.Archived);

                        LoadProperty(info, NavigatorReportStreamInfo.IsBranchProperty, IsBranch);

                        // A non-blank OfrForeignTaxCode is appended, e.g. name "X" with code "ABC"
                        // gives "X, GIIN: ABC"; a blank code leaves just the name.
                        LoadProperty(info, NavigatorReportStreamInfo.ReportStreamShortNameProperty,
                            rs.Name + (!String.IsNullOrWhiteSpace(rs.OfrForeignTaxCode) ? ", GIIN: " + rs.OfrForeignTaxCode : ""));
                        LoadProperty(info, NavigatorReportStreamInfo.OktmoProperty, rs.Oktmo);
                        string nname =
                            Domain.ReportStream.Edit.ReportStreamEdit.GetReportStreamFullName(
                            (Domain.Enums.ReportStreamType)rs.B2NReportStreamType.Code, rs.Receiver.Code, (rs.Receiver2 == null ? string.Empty : rs.Receiver2.Code),
                            rs.Kpp, rs.Name, rs.OfrForeignTaxCode);
                        LoadProperty(info, NavigatorReportStreamInfo.ReportStreamNameProperty, nname);


                        // A stream counts as closed only when both LastMonth and LastYear are set.
                        // IsClosed must be loaded before the next line reads it to choose image 2
                        // (closed) or 1 (open).
                        LoadProperty(info, NavigatorReportStreamInfo.IsClosedProperty, rs.LastMonth.HasValue && rs.LastYear.HasValue);
                        LoadProperty(info, NavigatorReportStreamInfo.ImageIndexProperty, info.IsClosed ? 2 : 1);

                        // Type code 1 streams carry the FSS subcode and the TFOMS number.
                        if (rs.B2NReportStreamType.Code == 1)
                        {
                            LoadProperty(info, NavigatorReportStreamInfo.SlaveCodeFssProperty, rs.FssSubcode);
                            LoadProperty(info, NavigatorReportStreamInfo.RegCodeFssProperty, rs.TfomsNumber);
                        }

                        if (rs.B2NReportStreamType.Code == 6)
                        {
                            LoadProperty(info, NavigatorReportStreamInfo.GiinProperty, rs.OfrForeignTaxCode);
                            LoadProperty(info, NavigatorReportStreamInfo.AbonentIdProperty, rs.OfrAbonentCode);
                            // Pads the declarant type to two characters with leading zeros, e.g. 3
                            // becomes "03"; values with two or more digits are unchanged.
                            LoadProperty(info, NavigatorReportStreamInfo.ApplicantTypeProperty, rs.OfrDeclarantType.ToString().PadLeft(2, '0'));
                            LoadProperty(info, NavigatorReportStreamInfo.SwiftProperty, rs.SwiftCode);
                            LoadProperty(info, NavigatorReportStreamInfo.BikProperty, rs.OfrNationalBic);
                            LoadProperty(info, NavigatorReportStreamInfo.AbonentIrsNameProperty, rs.OfrForeignName);
                        }

                        // For type code 3, taxpayer type 8 takes OKPO from a self-employed record;
                        // other taxpayer types take OKPO, email and address from the first legal
                        // person.
                        if (rs.B2NReportStreamType.Code == 3)
                        {
                            if (rs.B2NTaxPayer.TaxPayerType == 8)
                            {
                                if (rs.B2NTaxPayer.B2NSubject.B2NPrivatePerson != null &&
                                    rs.B2NTaxPayer.B2NSubject.B2NPrivatePerson.Count > 0)
                                {
                                    var pp = rs.B2NTaxPayer.B2NSubject.B2NPrivatePerson.FirstOrDefault();


                                    // These lookups are database round trips made once per
                                    // matching stream. When no self-employed record has the first
                                    // private person's id, Okpo is left unloaded.
                                    if (contextManager.DbContext.B2NSelfEmployed.Any())
                                    {
                                        var chk = contextManager.DbContext.B2NSelfEmployed
                                        .FirstOrDefault(i => i.PrivatePersonId == pp.Id);
                                        if (chk != null)
                                            LoadProperty(info, NavigatorReportStreamInfo.OkpoProperty, chk.Okpo);
                                    }
                                }
                            }
                            else
                            {
                                if (rs.B2NTaxPayer.B2NSubject.B2NLegalPerson != null && rs.B2NTaxPayer.B2NSubject.B2NLegalPerson.Count > 0)
                                {
                                    var lp = rs.B2NTaxPayer.B2NSubject.B2NLegalPerson.FirstOrDefault();

                                    ServerCommon.B2NAddress bna = null;


                                    // The postal address is preferred, and the registration
                                    // address is used only when there is no postal address id. If
                                    // neither exists or the row is not found, NonStructAddress
                                    // stays unset while Okpo and Email are still loaded.
                                    if (lp.PostAddressId.HasValue)
                                        bna = contextManager.DbContext.B2NAddress
                                        .FirstOrDefault(a => a.Id == lp.PostAddressId.Value);
                                    else if (lp.RegAddressId.HasValue)
                                        bna = contextManager.DbContext.B2NAddress
                                        .FirstOrDefault(a => a.Id == lp.RegAddressId.Value);

                                    LoadProperty(info, NavigatorReportStreamInfo.OkpoProperty, lp.Okpo);
                                    if (bna != null)
                                        LoadProperty(info, NavigatorReportStreamInfo.NonStructAddressProperty, bna.NonStruct);
                                    LoadProperty(info, NavigatorReportStreamInfo.EmailProperty, lp.Email);
                                }
                            }

                        }

                        list.Add(info);
                    }

                }
            }

            // Relocks the list so callers cannot change the fetched result.
            SetIsReadOnly(list, true);
            return list;
        }

    }
}
