/*
 * Builds NavigationTreeItemEdit nodes for a navigation tree, either from taxpayer and
 * report-stream rows read through an EF6 context named "B2SqlDbContext" or as directory nodes
 * whose values are fixed in code. The two Fetch overloads each load one row with its related
 * entities, close the context and pass the detached row to a private Do* builder. Public static
 * wrappers create a new factory instance, so outside callers reach the protected LoadProperty,
 * MarkOld and MarkAsChild helpers through those builders. Every node value is written with
 * LoadProperty rather than through public setters.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using Csla.Data.EF6;
using DrasaVex.Domain.Enums;
using Csla;
using DrasaVex.Core;
using DrasaVex.Domain.ReportStream.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigationTreeItem.Edit
{
    /// <summary>
    /// Manage тип объектов NavigationTreeItemEdit.
    /// </summary>
    public class NavigationTreeItemEditFactory : ObjectFactory
    {

        /// <summary>
        /// Rebuilds one taxpayer node with an empty child list, or returns null when no taxpayer
        /// has criteria.TaxPayerId.
        /// </summary>
        [RunLocal]
        public NavigationTreeItemEdit Fetch(RefreshTaxPayerNodeInNavigatorCriteria criteria)
        {
            B2NTaxPayer taxPayerDTO;
            // Guid.Empty is kept unless a branch-office link is found, and DoGetTaxPayer reads
            // Empty as a stand-alone taxpayer (OneTaxPayer) and anything else as TaxPayerBranch.
            Guid headTaxPayerId = Guid.Empty;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The Include loads the subject and its branch-office rows in the same query,
                // because the DTO is still read after the context is disposed.
                taxPayerDTO = ctx.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .FirstOrDefault(tp => tp.Id == criteria.TaxPayerId);

                if (taxPayerDTO != null && taxPayerDTO.B2NSubject.B2NBranchOffice_ChildId.Any())
                {
                    // Only the first branch-office row is used; its ParentId names the head
                    // subject.
                    B2NBranchOffice branchOfficeDTO = taxPayerDTO.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault();

                    if (branchOfficeDTO != null)
                    {
                        // First throws InvalidOperationException if no taxpayer row has SubjectId
                        // equal to that ParentId.
                        headTaxPayerId = ctx.DbContext.B2NTaxPayer.First(t => t.SubjectId == branchOfficeDTO.ParentId).Id;
                    }
                }
            }

            // The null check comes after the using block, so the context is released on both the
            // found and not-found paths.
            if (taxPayerDTO == null)
            {
                return null;
            }

            NavigationTreeItemEditList childs = new NavigationTreeItemEditList();
            NavigationTreeItemEdit taxPayer = GetTaxPayer(taxPayerDTO, headTaxPayerId, criteria.IsGlobRs);

            // An empty list is loaded, so the refreshed node carries no children of its own.
            LoadProperty(taxPayer, NavigationTreeItemEdit.ChildsProperty, childs);

            return taxPayer;
        }


        /// <summary>
        /// Rebuilds one report-stream node; the Includes load every navigation property that
        /// DoGetReportStream and GetTaxPayerLabel read after the context is gone.
        /// </summary>
        public NavigationTreeItemEdit Fetch(RefreshReportStreamCriteria criteria)
        {
            B2NReportStream rsDto = null;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                rsDto = ctx.DbContext.B2NReportStream
                    .Include(rs => rs.B2NTaxPayer.B2NSubject)
                    .Include(rs => rs.B2NStateAgencyOffice_ReceiverId)
                    .Include(rs => rs.B2NStateAgencyOffice_Receiver2Id)
                    .Include(rs => rs.B2NReportStreamType)
                    .FirstOrDefault(rs => rs.Id == criteria.ReportStreamIdName);
            }

            if (rsDto != null)
            {
                // isForTaxPayer is false only when the parent node is the global report-streams
                // directory. In that case the node gets the "_grs" tree-name suffix and the
                // taxpayer label in its caption.
                NavigationTreeItemEdit rs = DoGetReportStream(rsDto, !EnumUtils<NavigatorItemType>.IsGlobalReportStreams(criteria.ParentNodeType));
                MarkOld(rs);

                return rs;
            }

            return null;
        }

        public static NavigationTreeItemEdit GetGlobTaxPayers()
        {
            NavigationTreeItemEditFactory factory = new NavigationTreeItemEditFactory();
            return factory.DoGetGlobTaxPayers();
        }

        private NavigationTreeItemEdit DoGetGlobTaxPayers()
        {
            NavigationTreeItemEdit rt = new NavigationTreeItemEdit();
            // The Guid is fixed, so this directory node gets the same Id on every call.
            LoadProperty(rt, NavigationTreeItemEdit.IdProperty, Guid.Parse("C059A14B-29AC-431D-8E40-6507C03E4E1C"));
            LoadProperty(rt, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.TaxpayerDirectory);
            LoadProperty(rt, NavigationTreeItemEdit.LabelProperty, "Налогоплательщики, сдающие отчетность");
            LoadProperty(rt, NavigationTreeItemEdit.IsExpandedProperty, true);
            LoadProperty(rt, NavigationTreeItemEdit.TreeNameProperty, "Все налогоплательщики");
            LoadProperty(rt, NavigationTreeItemEdit.LicDecorProperty,SolvPower.Admin);
            return rt;
        }

        public static NavigationTreeItemEdit GetGlobReportStreams()
        {
            NavigationTreeItemEditFactory factory = new NavigationTreeItemEditFactory();
            return factory.DoGetGlobReportStreams();
        }

        private NavigationTreeItemEdit DoGetGlobReportStreams()
        {
            NavigationTreeItemEdit rt = new NavigationTreeItemEdit();
            LoadProperty(rt, NavigationTreeItemEdit.IdProperty, Guid.Parse("4FFF7318-0792-48FC-BD40-F5C0B6FD0430"));
            LoadProperty(rt, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.ReportStreamDirectory);
            LoadProperty(rt, NavigationTreeItemEdit.LabelProperty, "Все комплекты отчетности");
            // Unlike the taxpayer directory, this node starts collapsed and does not load its
            // children on demand.
            LoadProperty(rt, NavigationTreeItemEdit.IsDynamicLoadChildsProperty, false);
            LoadProperty(rt, NavigationTreeItemEdit.TreeNameProperty, "Все комплекты"); 
            LoadProperty(rt, NavigationTreeItemEdit.IsExpandedProperty, false);
            LoadProperty(rt, NavigationTreeItemEdit.LicDecorProperty, SolvPower.Admin);
            return rt;
        }

        public static NavigationTreeItemEdit GetGlobReportsChild(string id, NavigatorItemType type,
            string label, string name, bool withoutArchive)
        {
            NavigationTreeItemEditFactory factory = new NavigationTreeItemEditFactory();
            return factory.DoGetGlobReportsChild(id, type, label, name, withoutArchive);
        }

        /// <summary>
        /// id must be a Guid string, because Guid.Parse throws on any other format. MarkAsChild
        /// flags the node as a child object for the collection that holds it.
        /// </summary>
        private NavigationTreeItemEdit DoGetGlobReportsChild(string id, NavigatorItemType type,
            string label, string name, bool withoutArchive)
        {
            NavigationTreeItemEdit rt = new NavigationTreeItemEdit();
            LoadProperty(rt, NavigationTreeItemEdit.IdProperty, Guid.Parse(id));
            LoadProperty(rt, NavigationTreeItemEdit.ItemTypeProperty, type);
            LoadProperty(rt, NavigationTreeItemEdit.LabelProperty, label);
            LoadProperty(rt, NavigationTreeItemEdit.IsDynamicLoadChildsProperty, true);
            LoadProperty(rt, NavigationTreeItemEdit.TreeNameProperty, name);
            // The expand icon is hidden when no report stream of the matching type passes the
            // archive filters.
            LoadProperty(rt, NavigationTreeItemEdit.NotShowExpandIconProperty, IsNotShowExpandIcon(type, withoutArchive));
            LoadProperty(rt, NavigationTreeItemEdit.LicDecorProperty, SolvPower.Admin);
            MarkAsChild(rt);
            return rt;
        }

        /// <summary>
        /// Runs as a single existence query. If withoutArchive is false, both archive conditions
        /// reduce to true and every stream of the type counts. Example: withoutArchive true and
        /// only archived streams of the type exist, so Any is false and the method returns true,
        /// which hides the icon.
        /// </summary>
        private static bool IsNotShowExpandIcon(NavigatorItemType itemType, bool withoutArchive)
        {
            bool notShowExpandIcon;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Cast to int so it can be compared with the integer Code column of the stream
                // type.
                int rsType = (int) EnumUtils<NavigatorItemType>.NavigatorItemTypeToReportStreamType(itemType);
                //Есть rs не удовл. фильтрам
                IQueryable<B2NReportStream> rs = ctx.DbContext.B2NReportStream.Include(x => x.B2NTaxPayer)
                    .Include(x => x.B2NReportStreamType);
                
                notShowExpandIcon = !rs.Where(rs1 => rs1.B2NReportStreamType.Code == rsType
                                                    && (!withoutArchive || !rs1.Archived)
                                                    && (!withoutArchive || !rs1.B2NTaxPayer.Archived))
                                                    .Any();
            }

            return notShowExpandIcon;
        }

        /// <summary>
        /// Legal persons get "[INN/KPP] name", for example Inn 7701 and Kpp 770101 with name Alpha
        /// give "[7701/770101] Alpha". Private persons get "[INN] " with the prefixed FullName, and
        /// taxPayerShortName is ignored for them. Any other subject type gets a fixed placeholder.
        /// dto.B2NSubject must already be loaded.
        /// </summary>
        public static string GetTaxPayerLabel(B2NTaxPayer dto, string taxPayerShortName)
        {
            string label;

            if (dto.B2NSubject.Type == (int)SubjectType.LegalPerson) 
                label = string.Format("[{0}/{1}] {2}", dto.B2NSubject.Inn, dto.B2NSubject.Kpp, taxPayerShortName);
            else if (dto.B2NSubject.Type == (int)SubjectType.PrivatePerson)    
                label = string.Format("[{0}] {1}", dto.B2NSubject.Inn, "ИП " + dto.B2NSubject.FullName);
            else
                label = "Неизвестный налогоплательщик";

            return label;
        }
        
        /// <summary>
        /// Builds a OneReportStream node whose children load on demand. dto must come with its
        /// stream type, first receiver, taxpayer and taxpayer subject loaded.
        /// </summary>
        private NavigationTreeItemEdit DoGetReportStream(B2NReportStream dto, bool isForTaxPayer)
        {
            NavigationTreeItemEdit rt = new NavigationTreeItemEdit();
            LoadProperty(rt, NavigationTreeItemEdit.IdProperty, dto.Id);
            LoadProperty(rt, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.OneReportStream);
            LoadProperty(rt, NavigationTreeItemEdit.IsDynamicLoadChildsProperty, true);
            LoadProperty(rt, NavigationTreeItemEdit.ReportStreamTypeValueProperty,
                            (DrasaVex.Domain.Enums.ReportStreamType)dto.B2NReportStreamType.Code);
            LoadProperty(rt, NavigationTreeItemEdit.ReportStreamReceiverProperty, dto.B2NStateAgencyOffice_ReceiverId.Code);
            LoadProperty(rt, NavigationTreeItemEdit.DeliveryKppProperty, dto.Kpp);
            LoadProperty(rt, NavigationTreeItemEdit.ReportStreamIdProperty, dto.Id);
            LoadProperty(rt, NavigationTreeItemEdit.TaxPayerIdProperty, dto.B2NTaxPayer.Id);
            // Under the global list the tree name gets "_grs", so a stream shown there gets a
            // different tree name from the same stream under its taxpayer.
            LoadProperty(rt, NavigationTreeItemEdit.TreeNameProperty, dto.Id + (isForTaxPayer ? string.Empty : "_grs"));
            LoadProperty(rt, NavigationTreeItemEdit.RSArvivedProperty, dto.Archived);
            LoadProperty(rt, NavigationTreeItemEdit.LicDecorProperty, SolvPower.Admin);

            // A missing second receiver is passed as an empty string, and only the first receiver
            // is also stored on the node.
            string reportFullName = ReportStreamEdit.GetReportStreamFullName(
                (DrasaVex.Domain.Enums.ReportStreamType)dto.B2NReportStreamType.Code,
                dto.B2NStateAgencyOffice_ReceiverId.Code,
                dto.B2NStateAgencyOffice_Receiver2Id == null ? string.Empty : dto.B2NStateAgencyOffice_Receiver2Id.Code,
                dto.Kpp, dto.Name, dto.OfrForeignTaxCode);

           // The global-list caption appends the taxpayer label, which uses the subject ShortName
           // or falls back to FullName when ShortName is null or empty.
           var label = isForTaxPayer
                ? reportFullName
                : string.Format("{0}, {1}", reportFullName,
                    GetTaxPayerLabel(dto.B2NTaxPayer, string.IsNullOrEmpty(dto.B2NTaxPayer.B2NSubject.ShortName) ? dto.B2NTaxPayer.B2NSubject.FullName : dto.B2NTaxPayer.B2NSubject.ShortName));

           LoadProperty(rt, NavigationTreeItemEdit.LabelProperty, label);
           // A stream counts as closed only when both LastMonth and LastYear have values; one of
           // them alone leaves it open.
           LoadProperty(rt, NavigationTreeItemEdit.IsClosedProperty, (dto.LastMonth.HasValue && dto.LastYear.HasValue));

            // The node is marked old, because it represents an existing database row and not a new
            // object.
            MarkOld(rt);
            return rt;
        }

        public static NavigationTreeItemEdit GetReportStream(B2NReportStream dto, bool isForTaxPayer)
        {
            NavigationTreeItemEditFactory factory = new NavigationTreeItemEditFactory();
            return factory.DoGetReportStream(dto, isForTaxPayer);
        }

        /// <summary>
        /// headTaxPayerId decides between a stand-alone taxpayer and a branch node, and isGlobRs
        /// decides the "_grs" tree-name suffix.
        /// </summary>
        private NavigationTreeItemEdit DoGetTaxPayer(B2NTaxPayer dto, Guid headTaxPayerId, bool isGlobRs)
        {
            NavigationTreeItemEdit rt = new NavigationTreeItemEdit();
            LoadProperty(rt, NavigationTreeItemEdit.IdProperty, dto.Id);
            LoadProperty(rt, NavigationTreeItemEdit.ItemTypeProperty, headTaxPayerId == Guid.Empty ? NavigatorItemType.OneTaxPayer : NavigatorItemType.TaxPayerBranch);
            LoadProperty(rt, NavigationTreeItemEdit.InnProperty, dto.B2NSubject.Inn);
            LoadProperty(rt, NavigationTreeItemEdit.KppProperty, dto.B2NSubject.Kpp);
            LoadProperty(rt, NavigationTreeItemEdit.TaxPayerTypeProperty, dto.TaxPayerType);
            LoadProperty(rt, NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            LoadProperty(rt, NavigationTreeItemEdit.TreeNameProperty, dto.Id + (isGlobRs ? "_grs" : string.Empty));
            LoadProperty(rt, NavigationTreeItemEdit.HeadTaxPayerIdProperty, headTaxPayerId);
            LoadProperty(rt, NavigationTreeItemEdit.TPArchivedProperty, dto.Archived);
            LoadProperty(rt, NavigationTreeItemEdit.LicDecorProperty, SolvPower.Admin);

            // rt.TaxPayerType is read back after LoadProperty. Individuals get the prefixed
            // FullName, and others get ShortName or FullName when ShortName is null or empty. The
            // same value feeds both ShortNameProperty and the label.
            string shortName = rt.TaxPayerType == TaxPayerTypeEnum.Individual ? 
                "ИП " + dto.B2NSubject.FullName
                : string.IsNullOrEmpty(dto.B2NSubject.ShortName) ? dto.B2NSubject.FullName : dto.B2NSubject.ShortName;
            LoadProperty(rt, NavigationTreeItemEdit.ShortNameProperty, shortName);
            LoadProperty(rt, NavigationTreeItemEdit.LabelProperty, GetTaxPayerLabel(dto, shortName));

            return rt;
        }

        public static NavigationTreeItemEdit GetTaxPayer(B2NTaxPayer dto, Guid headTaxPayerId, bool isGlobRs)
        {
            NavigationTreeItemEditFactory factory = new NavigationTreeItemEditFactory();
            return factory.DoGetTaxPayer(dto, headTaxPayerId, isGlobRs);
        }

        /// <summary>
        /// Directory names missing from NavDirOrderDict get Int32.MaxValue (2147483647), so they
        /// sort after every listed directory.
        /// </summary>
        public static int GetNavDirOrder(string dirName)
        {
            int order;
            if (!B2Constants.NavDirOrderDict.TryGetValue(dirName, out order))
                order = Int32.MaxValue;

            return order;
        }
    }
}
