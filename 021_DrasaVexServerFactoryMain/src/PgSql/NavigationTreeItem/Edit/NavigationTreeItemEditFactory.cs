/*
 * Builds the navigator tree nodes (NavigationTreeItemEdit) for a CSLA ObjectFactory, filling every
 * property with LoadProperty instead of going through the business object's own setters. Nodes
 * come either from fixed values (the two global roots and their generic children) or from tax
 * payer and report stream entities read through the DbContextManager keyed "B2PgDbContext". Both
 * Fetch overloads load one entity with its related rows eagerly included, close the context, then
 * hand the entity to the same Do* builders that the public static Get* helpers use. The static
 * helpers create a throwaway factory because LoadProperty, MarkOld and MarkAsChild are instance
 * members of ObjectFactory.
 */
using System;
using System.Data.Entity;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.NavigationTreeItem.Criteria;

using DrasaVex.Server.Factory.Main.PgSqlServer;

using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Core;

// ReSharper disable HeuristicUnreachableCode
namespace DrasaVex.Server.Factory.Main.PgSql.NavigationTreeItem.Edit
{
	using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

	/// <summary>
	/// Stateless apart from what ObjectFactory supplies, so a new instance per call, as the static
	/// helpers do, behaves the same as a shared one.
	/// </summary>
	public class NavigationTreeItemEditFactory : ObjectFactory
    {
        #region Fetch

        /// <summary>
        /// RunLocal tells the CSLA data portal to run this overload in the calling process; the
        /// report-stream overload below has no such attribute.
        /// </summary>
        [RunLocal]
        public DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit Fetch(RefreshTaxPayerNodeInNavigatorCriteria criteria)
        {
            // Both values are declared outside the using block so they survive the context's
            // disposal; parentTaxPayerId stays Guid.Empty unless a branch link is found.
            DrasaVex.Server.Factory.Main.PgSqlServer.B2NTaxPayer taxPayer = null;
            System.Guid parentTaxPayerId = System.Guid.Empty;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The Include pulls the branch-office rows where this subject is the child, which
                // the check below needs before the context closes.
                taxPayer = ctx.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .FirstOrDefault(tp => tp.Id == criteria.TaxPayerId);

                if (taxPayer != null && taxPayer.B2NSubject.B2NBranchOffice_ChildId.Any())
                {
                    // Only the first branch link is used even if the subject has several.
                    var head = taxPayer.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault();
                    if (head != null)
                    {
                        // First throws if no tax payer has SubjectId equal to the link's ParentId;
                        // the found Id turns the node into a LinkTaxPayer in DoGetTaxPayer.
                        parentTaxPayerId = ctx.DbContext.B2NTaxPayer.First(t => t.SubjectId == head.ParentId).Id;
                    }
                }
            }
            // An unknown TaxPayerId yields null rather than an exception.
            if (taxPayer == null)
                return null;
            var childs = new NavigationTreeItemEditList();
            var result = GetTaxPayer(
                taxPayer,
                parentTaxPayerId,
                criteria.IsGlobRs);
            // An empty Childs list is loaded so the refreshed node starts with a non-null, empty
            // collection; unlike the report-stream overload, no MarkOld follows.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, childs);
            return result;
        }

        /// <summary>
        /// Reloads a single report stream node, comparing criteria.ReportStreamIdName against the
        /// stream's Id.
        /// </summary>
        public DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit Fetch(RefreshReportStreamCriteria criteria)
        {
            B2NReportStream reportStream = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Every navigation DoGetReportStream touches (tax payer with subject, both
                // receivers, stream type) is included here, because the builder runs after the
                // context is disposed.
                reportStream = ctx.DbContext.B2NReportStream
							.Include(rs => rs.B2NTaxPayer.B2NSubject)
							.Include(rs => rs.Receiver)
							.Include(rs => rs.Receiver2)
							.Include(rs => rs.B2NReportStreamType)
                            .FirstOrDefault(rs => rs.Id==criteria.ReportStreamIdName);
            }
            if (reportStream != null)
            {
                // isForTaxPayer is true unless the parent node is one of the global report-stream
                // types; it decides the label format and the "_grs" TreeName suffix.
                var res = DoGetReportStream(reportStream,
                                                            !EnumUtils<NavigatorItemType>.IsGlobalReportStreams(criteria.ParentNodeType));

                // DoGetReportStream has already called MarkOld, so this second call only repeats
                // that state.
                MarkOld(res);
                return res;
            }
            else
                return null;
        }

        #endregion Fetch
        
        /*
         *  получить вершину справочника налогоплательщиков
         */
        public static NavigationTreeItemEdit GetGlobTaxPayers()
        {
            // A fresh instance is needed because the static method cannot call the inherited
            // instance LoadProperty.
            var factory = new NavigationTreeItemEditFactory();
            return factory.DoGetGlobTaxPayers();
        }

        private DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit DoGetGlobTaxPayers()
        {
            var result = new DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();
            // The fixed Guid gives this root the same Id on every call, so separately built copies
            // identify as the same node.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, System.Guid.Parse("C059A14B-29AC-431D-8E40-6507C03E4E1C"));
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.GlobalTaxPayers);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty, "Налогоплательщики, сдающие отчетность");
            // This root opens expanded, while the report-stream root below is collapsed and has
            // dynamic child loading switched off.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IsExpandedProperty, true);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, "Все налогоплательщики");
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, SolvPower.Full);
            return result;
        }

        /*
         *  получить вершину справочника комплектов
         */
        public static NavigationTreeItemEdit GetGlobReportStreams()
        {
            var factory = new NavigationTreeItemEditFactory();
            return factory.DoGetGlobReportStreams();
        }
        private DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit DoGetGlobReportStreams()
        {
            var result = new DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, System.Guid.Parse("4FFF7318-0792-48FC-BD40-F5C0B6FD0430"));
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.GlobalReportStreams);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty, "Все комплекты отчетности");
            LoadProperty(result, NavigationTreeItemEdit.IsDynamicLoadChildsProperty, false);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, "Все комплекты");
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IsExpandedProperty, false);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, SolvPower.Full);
            return result;
        }

        /*
        *  получить дочерний элемент главного справочника
        */
        public static NavigationTreeItemEdit GetGlobReportsChild(string id, NavigatorItemType type, string label, string name, bool withoutArchive)
        {
            var factory = new NavigationTreeItemEditFactory();
            return factory.DoGetGlobReportsChild(id, type, label, name,withoutArchive);
        }
        private NavigationTreeItemEdit DoGetGlobReportsChild(string id, NavigatorItemType type, string label, string name, bool withoutArchive)
        {
            var result = new DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();
            // Guid.Parse throws FormatException if id is not a valid Guid string.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, System.Guid.Parse(id));
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, type);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty, label);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IsDynamicLoadChildsProperty, true);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, name);
            // Each child node built here costs one database query through IsNotShowExpandIcon.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.NotShowExpandIconProperty, IsNotShowExpandIcon(type,withoutArchive));
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, SolvPower.Full);
            // MarkAsChild lets the node live inside a parent's child list rather than be saved on
            // its own.
            MarkAsChild(result);
            return result;
        }

        /*
         *  определить нужно ли показывать иконку развертывания дочерних объектов?
         */
        private static bool IsNotShowExpandIcon(NavigatorItemType itemType, bool withoutArchive)
        {
            // The navigation includes are not needed for the filter itself, which EF translates
            // into a single query ending in Any.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var query = ctx.DbContext.B2NReportStream
                    .Include(rs => rs.B2NTaxPayer)
                    .Include(rs => rs.B2NReportStreamType);

                // The node type is mapped to a report stream type, and its int code is compared
                // with B2NReportStreamType.Code.
                var rsType = (int)EnumUtils<NavigatorItemType>.NavigatorItemTypeToReportStreamType(itemType);
                // When withoutArchive is false both archive clauses reduce to true, so archived
                // streams count; when true, a stream counts only if neither it nor its tax payer
                // is archived. Example: withoutArchive true and the only matching stream belongs
                // to an archived tax payer gives no match.
                var rsq = query.Where(
                    rs => rs.B2NReportStreamType.Code == rsType
                        && (!withoutArchive || !rs.Archived)
                        && (!withoutArchive || !rs.B2NTaxPayer.Archived));

                // True means no stream matched, so the node hides its expand icon.
                return !rsq.Any();
            }
        }

        public static string GetTaxPayerLabel(DrasaVex.Server.Factory.Main.PgSqlServer.B2NTaxPayer dto, string taxPayerShortName)
        {
            // The label depends on the subject's Type: a legal person gives "[INN/KPP] name" from
            // taxPayerShortName, a private person gives "[INN] ИП " plus the subject's FullName,
            // ignoring taxPayerShortName, and any other type gives a fixed placeholder.
            if (dto.B2NSubject.Type == (int)SubjectType.LegalPerson)
                return string.Format("[{0}/{1}] {2}", dto.B2NSubject.Inn, dto.B2NSubject.Kpp, taxPayerShortName);
            else if (dto.B2NSubject.Type == (int)SubjectType.PrivatePerson)
                return string.Format("[{0}] {1}", dto.B2NSubject.Inn, "ИП " + dto.B2NSubject.FullName);
            else
                return "Неизвестный налогоплательщик";
        }
        
        private DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit DoGetReportStream(DrasaVex.Server.Factory.Main.PgSqlServer.B2NReportStream dto, bool isForTaxPayer)
        {
            // Requires dto.B2NTaxPayer and its B2NSubject to be loaded, as the report-stream Fetch
            // ensures with Include.
            B2NTaxPayer taxPayer = dto.B2NTaxPayer;
            B2NSubject subj = taxPayer.B2NSubject;
            
            var result = new DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, dto.Id);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.OneReportStream);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IsDynamicLoadChildsProperty, true);
            // The stored int code is cast to the enum and then to its nullable form to match the
            // property's type.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ReportStreamTypeValueProperty, (ReportStreamType?) (ReportStreamType) dto.B2NReportStreamType.Code);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ReportStreamReceiverProperty, dto.Receiver.Code);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.DeliveryKppProperty, dto.Kpp);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ReportStreamIdProperty, dto.Id);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, taxPayer.Id);
            // The same stream appears under a tax payer and under the global branch, so the "_grs"
            // suffix keeps the two TreeName values apart; the suffix is added when isForTaxPayer
            // is false.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, dto.Id + (isForTaxPayer ? "" : "_grs"));
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.RSArvivedProperty, dto.Archived);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, SolvPower.Full);
            // Receiver2 is optional and is passed as an empty string when absent; Receiver is read
            // without a null check.
            string label = ReportStreamEdit.GetReportStreamFullName(
                (ReportStreamType) dto.B2NReportStreamType.Code,
                dto.Receiver.Code,
                dto.Receiver2 == null ? string.Empty : dto.Receiver2.Code,
                dto.Kpp,
                dto.Name,
                dto.OfrForeignTaxCode);
            // Under a tax payer the label is the stream name alone; elsewhere the tax payer label
            // is appended, using ShortName or FullName when ShortName is empty.
            string fullName = (isForTaxPayer) ? label : string.Format("{0}, {1}", label, GetTaxPayerLabel(taxPayer, string.IsNullOrEmpty(subj.ShortName) ? subj.FullName : subj.ShortName));
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty, fullName);

            // A stream counts as closed only when both LastMonth and LastYear are set; one of them
            // alone leaves it open.
            LoadProperty(result, NavigationTreeItemEdit.IsClosedProperty, dto.LastMonth.HasValue && dto.LastYear.HasValue);

            // MarkOld flags the node as already persisted and unchanged.
            MarkOld(result);
            return result;
        }
        public static NavigationTreeItemEdit GetReportStream(DrasaVex.Server.Factory.Main.PgSqlServer.B2NReportStream dto, bool isForTaxPayer)
        {
            var factory = new NavigationTreeItemEditFactory();

            return factory.DoGetReportStream(dto, isForTaxPayer );
        }

        private DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit DoGetTaxPayer(DrasaVex.Server.Factory.Main.PgSqlServer.B2NTaxPayer dto, System.Guid headTaxPayerId, bool isGlobRs)
        {
            var result = new DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();

            B2NSubject subj = dto.B2NSubject;

            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, dto.Id);
            // Guid.Empty for headTaxPayerId means no head was found, giving an ordinary
            // OneTaxPayer; any other value gives a LinkTaxPayer.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, headTaxPayerId == System.Guid.Empty ?
                NavigatorItemType.OneTaxPayer :
                NavigatorItemType.LinkTaxPayer);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.InnProperty, subj.Inn);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.KppProperty, subj.Kpp);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerTypeProperty, dto.TaxPayerType);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            // Here the "_grs" suffix is added when isGlobRs is true, the reverse sense of the flag
            // in DoGetReportStream.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, dto.Id + (isGlobRs ? "_grs" : ""));
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.HeadTaxPayerIdProperty, headTaxPayerId);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TPArchivedProperty, dto.Archived);
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, SolvPower.Full);
            // Reads TaxPayerType back from the result, so it must come after the
            // TaxPayerTypeProperty load above; individuals get "ИП " plus the full name, others
            // ShortName falling back to FullName.
            string taxPayerShortName = result.TaxPayerType == TaxPayerTypeEnum.Individual ?
                                       "ИП " + subj.FullName :
                                       (string.IsNullOrEmpty(subj.ShortName) ? subj.FullName : subj.ShortName);
            
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ShortNameProperty, taxPayerShortName);
            // GetTaxPayerLabel branches on the subject's Type rather than on TaxPayerType, so the
            // label and ShortName follow separate rules.
            LoadProperty(result, DrasaVex.Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty, GetTaxPayerLabel(dto, taxPayerShortName));

            return result;
        }

        /*
         *  Получить подпись ветки налогоплательщика...
         */
        public static NavigationTreeItemEdit GetTaxPayer(
            DrasaVex.Server.Factory.Main.PgSqlServer.B2NTaxPayer dto,
            System.Guid headTaxPayerId,
            bool isGlobRs)
        {
            var factory = new NavigationTreeItemEditFactory();
            return factory.DoGetTaxPayer(dto, headTaxPayerId, isGlobRs);
        }

        /// <summary>
        /// Returns the configured position of a navigator directory name for sorting.
        /// </summary>
        public static int GetNavDirOrder(string dirName)
        {
            int order;
            if (!B2Constants.NavDirOrderDict.TryGetValue(dirName, out order))
            {
                // Names missing from NavDirOrderDict get Int32.MaxValue, so an ascending sort puts
                // them after every listed directory.
                order = Int32.MaxValue;
            }
            return order;
        }
    }
}
