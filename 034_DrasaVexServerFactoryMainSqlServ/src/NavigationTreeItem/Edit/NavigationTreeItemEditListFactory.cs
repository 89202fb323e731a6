/*
 * Builds the navigator tree as CSLA edit objects. Each public Fetch overload takes one criteria
 * type and returns a NavigationTreeItemEditList whose nodes are filled with LoadProperty and
 * flagged with MarkAsChild. The full tree starts from two roots supplied by
 * NavigationTreeItemEditFactory. The taxpayer root gets its children from SelectTaxPayers, and the
 * global report-stream root gets a fixed set of category nodes. Each taxpayer gets a packets node
 * (SelectReportStreams), an executive group and, optionally, open and closed branch groups
 * (SelectBranches); each branch gets its own packets and executive nodes. Other overloads rebuild
 * single parts on demand: the period and vertical nodes of one stream, one taxpayer node, a
 * taxpayer's open branches, or the streams of a global category. Rows are read through
 * DbContextManager scopes and materialized before nodes are built, then kept only where
 * SC.Obj.IsGrantForTaxPayer or IsGrantForReportStream returns true for a View permission.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Server.Solver;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity.Infrastructure;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigationTreeItem.Edit
{

    /// <summary>
    /// Server-side CSLA object factory: the data portal calls the Fetch overload whose parameter
    /// type matches the criteria object, and the inherited LoadProperty and MarkAsChild helpers
    /// fill and flag every node handed back.
    /// </summary>
    [Serializable]
    public class NavigationTreeItemEditListFactory : ObjectFactory
    {
        #region Get

        /// <summary>
        /// Builds the full tree as a list of exactly two roots, in the order of the two Add calls:
        /// the global taxpayer node holding every viewable top-level taxpayer, then the global
        /// report-stream node holding the fixed category nodes.
        /// </summary>
        public Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList Fetch(NavTreeDefaultCriteria criteria)
        {
            // ListChanged notifications stay off while nodes are added, so no Add raises an event;
            // they are switched back on once both roots are in place.
            var listGetModels = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList { RaiseListChangedEvents = false };

            // The root comes from NavigationTreeItemEditFactory and receives its Childs from
            // SelectTaxPayers, which applies the archive, sort and closed-branch options of the
            // criteria.
            var taxpayer = NavigationTreeItemEditFactory.GetGlobTaxPayers();
            var taxpayers = SelectTaxPayers(criteria);
            LoadProperty(taxpayer, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, taxpayers);

            MarkAsChild(taxpayer);
            listGetModels.Add(taxpayer);

            // Only WithoutArchive reaches the category nodes; the taxpayer and stream sort options
            // play no part in this subtree.
            var globrs = NavigationTreeItemEditFactory.GetGlobReportStreams();
            var reportstreams = SelectGlobReportStreams(criteria.WithoutArchive);

            LoadProperty(globrs, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, reportstreams);

            MarkAsChild(globrs);
            listGetModels.Add(globrs);

            listGetModels.RaiseListChangedEvents = true;

            return listGetModels;
        }

        /// <summary>
        /// Materializes, with ToList, the grouped slot query for rows that have an empty stream id
        /// and a folder name, then returns a new list; no node is built from those rows.
        /// </summary>
        public Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList Fetch(DbQueryWarmCriteria criteria)
        {


            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var res = (from s in dbContextManager.DbContext.B2NVNavReportSlot
                           where
                               s.ReportStreamId == Guid.Empty &&
                               s.FolderName != null
                           select s);
                var isBranch = false;
                res = isBranch ?
                    res.Where(d => d.IsError == 1 || (d.AllowedBranch != null && d.AllowedBranch.Value && isBranch)) :
                    res.Where(d => d.IsError == 1 || (d.AllowedHead != null && d.AllowedHead.Value && !isBranch));
                var gr = (from g in res.GroupBy(s => new { s.ReportPeriodId, s.FolderName })
                          select new { PeriodId = g.Key.ReportPeriodId, g.Key.FolderName }).Distinct().ToList();


            }
            return new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList();
        }
        #region Reports packages items

        /// <summary>
        /// Builds the children of one report stream: an optional banner-data item, then one group
        /// node per distinct PeriodIndex holding period nodes, each of which may hold vertical
        /// folder nodes. Example: period rows with PeriodIndex 2024, 2024 and 2023 give two groups,
        /// the first with two period children and the second with one, provided the first row of
        /// each group has a NavParentId.
        /// </summary>
        public Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList Fetch(ReportPackageDynamicLoadCriteria criteria)
        {
            var listGetModels = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList { RaiseListChangedEvents = false };
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var taxPayerId = criteria.TaxPayerId;

                // An empty TaxPayerId is resolved from the stream's own taxpayer. First throws if
                // no report stream has ReportStreamId, so a missing stream fails the whole fetch.
                if (taxPayerId == Guid.Empty)
                {
                    taxPayerId = dbContextManager.DbContext.B2NReportStream
                        .Include(s => s.B2NTaxPayer)
                        .First(s => s.Id == criteria.ReportStreamId)
                        .B2NTaxPayer
                        .Id;
                }

                // Tells whether the request comes from the global report-stream branch of the
                // tree. This flag drives the banner item and the _grs suffix on every tree name
                // built below.
                var isGlobalReportStreams = EnumUtils<NavigatorItemType>.IsGlobalReportStreams(criteria.ParentType);

                if (isGlobalReportStreams)
                {
                    // Добавляем вертикальный итем с данными для получения необходимых данных для декорации рекламного банера
                    var banerDecorInfo = Csla.DataPortal.Fetch<NavigationTreeItemEdit>(new RefreshTaxPayerNodeInNavigatorCriteria(taxPayerId, isGlobalReportStreams));
                    MarkAsChild(banerDecorInfo);
                    listGetModels.Add(banerDecorInfo);
                }

                // Slot rows of this stream that have a folder name; after the head/branch filter
                // they are reduced to distinct period and folder pairs, which become the vertical
                // children.
                var res = (from s in dbContextManager.DbContext.B2NVNavReportSlot
                           where
                               s.ReportStreamId == criteria.ReportStreamId &&
                               s.FolderName != null
                           select s);
                // A row with IsError equal to 1 is always kept. Any other row needs AllowedBranch
                // true for a branch request, or AllowedHead true for a head request; a null flag
                // excludes it.
                res = criteria.IsBranch
                    ? res.Where(d => d.IsError == 1 || (d.AllowedBranch != null && d.AllowedBranch.Value && criteria.IsBranch))
                    : res.Where(d => d.IsError == 1 || (d.AllowedHead != null && d.AllowedHead.Value && !criteria.IsBranch));
                // GroupBy on the pair followed by Distinct leaves one entry per period and folder
                // name. The list is materialized so the per-period lookups inside the loop run in
                // memory.
                var gr = (from g in res.GroupBy(s => new { s.ReportPeriodId, s.FolderName })
                          select new { PeriodId = g.Key.ReportPeriodId, g.Key.FolderName }).Distinct().AsNoTracking().ToList();



                // Outside debug mode, periods with PeriodIndex above 2026 are dropped; in debug
                // mode the cap is Int32.MaxValue, so no period is dropped by it.
                var maxYearToShow = Csla.ApplicationContext.ClientContext.GetIsDebug() ? Int32.MaxValue : 2026;

                // Reads the period rows of the stream, optionally without Month levels and, with
                // Last4Year, only those with PeriodIndex above 2022. Grouping by every projected
                // column collapses duplicate rows. Sorting by PeriodIndex descending, then
                // NavOrderNum, keeps rows with equal PeriodIndex adjacent, which the grouping loop
                // relies on.
                var dtos = (from v in dbContextManager.DbContext.B2NVNavPeriod
                            where
                                (
                                    v.ReportStreamId == criteria.ReportStreamId &&
                                    (
                                        !criteria.WithoutMonthReport ||
                                        v.LevelType != nameof(NavigatorItemType.Month)
                                        ) &&
                                    (v.PeriodIndex <= maxYearToShow) &&
                                    (
                                        !criteria.Last4Year ||
                                        v.PeriodIndex.Value > 2022
                                        )
                                )
                            group v by new
                            {
                                v.PeriodId,
                                v.LevelId,
                                v.LevelType,
                                v.LevelName,
                                v.LevelAlias,
                                v.PeriodIndex,
                                v.PeriodAlias,
                                v.NavParentId,
                                v.NavOrderNum
                            }
                            into g
                            select g.Key).OrderByDescending(v => v.PeriodIndex).ThenBy(v => v.NavOrderNum).AsNoTracking().ToList();


                // Holds the PeriodIndex of the group now being filled. Starting at 0 makes the
                // first row open a group unless its PeriodIndex is 0; in that case currYearChilds
                // is still null and the row is skipped.
                short? currYear = 0;
                // Child list of the current group; later rows whose PeriodIndex equals currYear
                // are appended to it.
                var currYearChilds = (Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList)null;
                // One SolverRequest serves every period row of this fetch.
                var solverRequest = new SolverRequest();
                foreach (var dto in dtos)
                {
                    var entity = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();
                    LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, dto.PeriodId);
                    // Enum.Parse throws if LevelType is not a NavigatorItemType name, which aborts
                    // the fetch. The period node's Id is the PeriodId and its Tag is the
                    // PeriodIndex.
                    LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, Enum.Parse(typeof(NavigatorItemType), dto.LevelType));
                    LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty, dto.LevelName);
                    LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TagProperty, dto.PeriodIndex);
                    LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ReportStreamIdProperty, criteria.ReportStreamId);
                    LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, taxPayerId);
                    // Tree name is the stream id and period id joined by an underscore, with _grs
                    // appended in the global branch, so the same period gets a different name
                    // there than under a taxpayer.
                    LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, $"{criteria.ReportStreamId}_{dto.PeriodId}{(isGlobalReportStreams ? "_grs" : string.Empty)}");

                    // The decoration value is computed per period row by the solver; vertical and
                    // group nodes get SolvPower.None instead.
                    var decorationInfo = solverRequest.SolvePeriodForDecoration(criteria.ReportStreamId, dto.PeriodId);
                    LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, decorationInfo);

                    // Достаем вертикальные итемы
                    var v = (from verticals in gr where verticals.PeriodId == dto.PeriodId select verticals).ToList();
                    // The verticals of this period are ordered by GetNavDirOrder applied to the
                    // folder name.
                    var verticalsOrderlyListForDto = v.Distinct().OrderBy(i => NavigationTreeItemEditFactory.GetNavDirOrder(i.FolderName)).ToList();
                    // A period without folder rows gets no Childs value at all rather than an
                    // empty list.
                    if (verticalsOrderlyListForDto.Any())
                    {
                        var childEntities = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList();
                        childEntities.RaiseListChangedEvents = false;
                        foreach (var d in verticalsOrderlyListForDto)
                        {
                            var childEntity = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();
                            // Every vertical reuses its period's Id, so only the tree name, which
                            // adds the folder name, tells siblings apart.
                            LoadProperty(childEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, dto.PeriodId);
                            LoadProperty(childEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.Vertical);
                            LoadProperty(childEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty, d.FolderName);

                            LoadProperty(childEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ReportStreamIdProperty, criteria.ReportStreamId);
                            LoadProperty(childEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, taxPayerId);
                            LoadProperty(childEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, $"{criteria.ReportStreamId}_{dto.PeriodId}_{d.FolderName}{(isGlobalReportStreams ? "_grs" : string.Empty)}");

                            LoadProperty(childEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, Domain.Enums.SolvPower.None);
                            MarkAsChild(childEntity);

                            childEntities.Add(childEntity);
                        }

                        // Inside this branch at least one vertical was added, so this holds.
                        // Events are re-enabled before the list is attached to the period node.
                        if (childEntities.Count > 0)
                        {
                            childEntities.RaiseListChangedEvents = true;
                            LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, childEntities);
                        }
                    }
                    MarkAsChild(entity);

                    // A change of PeriodIndex opens a new group node; because rows are sorted by
                    // PeriodIndex, each value opens at most one group.
                    if (currYear != dto.PeriodIndex)
                    {
                        // The group's child list starts with the current period node and keeps
                        // receiving later rows with the same PeriodIndex through currYearChilds.
                        var currYearEntity = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();
                        var list = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList();
                        list.Add(entity);
                        currYearChilds = list;
                        currYearChilds.RaiseListChangedEvents = false;

                        // The group takes its Id from LevelId and its label from PeriodAlias of
                        // the first row seen for that PeriodIndex.
                        LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, dto.LevelId);
                        var type = (NavigatorItemType)Enum.Parse(typeof(NavigatorItemType), dto.LevelType);
                        // A Year level gives a Year-typed group, and every other listed level type
                        // gives a Semester-typed group. A level type missing from the switch
                        // leaves ItemType unset.
                        switch (type)
                        {
                            case NavigatorItemType.Year:
                                LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.Year);
                                break;
                            case NavigatorItemType.Semester:
                            case NavigatorItemType.Quarter:
                            case NavigatorItemType.Month:
                            case NavigatorItemType.Day:
                            case NavigatorItemType.Decade:
                            case NavigatorItemType.Calendar:
                                LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.Semester);
                                break;
                        }
                        LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty, dto.PeriodAlias);
                        LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TagProperty, dto.PeriodIndex);
                        LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ReportStreamIdProperty, criteria.ReportStreamId);
                        LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, taxPayerId);
                        // Group tree name uses the PeriodIndex, for example the stream id then
                        // _2024, under the same _grs rule.
                        LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, $"{criteria.ReportStreamId}_{dto.PeriodIndex}{(isGlobalReportStreams ? "_grs" : string.Empty)}");
                        LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, Domain.Enums.SolvPower.None);

                        // Children are attached only when the group's first row has a NavParentId.
                        // Otherwise the group is added without Childs, and rows later appended to
                        // currYearChilds for that PeriodIndex do not reach the returned tree.
                        if (dto.NavParentId != null)
                        {
                            currYearChilds.RaiseListChangedEvents = true;
                            LoadProperty(currYearEntity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, currYearChilds);
                        }
                        MarkAsChild(currYearEntity);
                        listGetModels.Add(currYearEntity);

                        currYear = dto.PeriodIndex;
                    }
                    else
                    {
                        // Null only before any group exists, which happens when leading rows have
                        // PeriodIndex 0; such rows are added nowhere.
                        if (currYearChilds != null)
                        {
                            currYearChilds.Add(entity);
                        }
                    }
                }
            }
            // Events come back on only after the banner item and every group are in the list.
            listGetModels.RaiseListChangedEvents = true;
            return listGetModels;
        }

        #endregion

        /// <summary>
        /// Rebuilds the node of one taxpayer. The result holds that single node with a packets node
        /// and an executive group as children, or is null when no taxpayer has the given id.
        /// </summary>
        public Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList Fetch(AddBranchOfficeCriteria criteria)
        {
            // Stays Guid.Empty unless the taxpayer's subject is the child in a branch-office link.
            var headId = Guid.Empty;

            B2NTaxPayer dto;

            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Branch-office links are eager-loaded with the taxpayer, so the Any check below
                // needs no further query.
                dto = dbContextManager.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .FirstOrDefault(tp => tp.Id == criteria.TaxPayerId);

                if (dto != null && (dto.B2NSubject.B2NBranchOffice_ChildId.Any()))
                {
                    // Only the first link is used. Its ParentId is a subject id, translated to
                    // that subject's taxpayer id; First throws if no taxpayer has that SubjectId.
                    var head =
                        dto.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault(); //филиал может всегда быть только один
                    if (head != null)
                        headId =
                            dbContextManager.DbContext.B2NTaxPayer.First(t => t.SubjectId == head.ParentId)
                                .Id; //Только головная организация или филиал
                }
            }

            // A missing taxpayer yields null rather than an empty list, so callers must check for
            // null.
            if (dto == null)
                return null;

            // headId becomes the parent id of the node; for a taxpayer without a branch-office
            // link it is Guid.Empty.
            var taxpayer = NavigationTreeItemEditFactory.GetTaxPayer(dto, headId, false);

            var childs = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList();

            var itemTypePacketNav = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();
            // Uses the same fixed Id as the packets node in GetAllReportStreams. Unlike that one,
            // it gets no Childs here, and its tree name always takes the branch suffix.
            LoadProperty(itemTypePacketNav, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, Guid.Parse("C2C1018D-A286-47A3-AEDC-3DAC2D6D62D5"));

            LoadProperty(itemTypePacketNav, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.Packets);
            LoadProperty(itemTypePacketNav, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty,
                "Комплекты документов/отчетности");
            LoadProperty(itemTypePacketNav, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, taxpayer.Id);
            LoadProperty(itemTypePacketNav, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, $"{taxpayer.Id}_KOОП");

            LoadProperty(itemTypePacketNav, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, DrasaVex.Domain.Enums.SolvPower.None);



            MarkAsChild(itemTypePacketNav);

            childs.Add(itemTypePacketNav);
            // The executive group also takes the branch tree-name suffix, matching the names
            // SelectBranches builds for branch nodes.
            childs.Add(GetAllExecutive(dto, true));

            LoadProperty(taxpayer, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, childs);
            MarkAsChild(taxpayer);

            // The returned list holds only this one taxpayer node.
            var listGetModels = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList()
            {
                taxpayer
            };

            return listGetModels;
        }

        /// <summary>
        /// Обновление дерева навигатора начиная с дочерних элементов филиалов
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList Fetch(RefreshAllBranchesCriteria criteria)
        {
            B2NTaxPayer taxPayer;
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Only the taxpayer row is read; its SubjectId and Id are all SelectBranches
                // needs.
                taxPayer = dbContextManager.DbContext.B2NTaxPayer.FirstOrDefault(t => t.Id == criteria.TaxPayerId);
            }

            // Returns null, not an empty list, when the taxpayer id is unknown.
            if (taxPayer == null)
                return null;

            //обновляем только дочерние элементы данного ОП и выдаем узлы без информации об ОП,
            //т.к. не требуется обновление данных об ОП

            // обновляем все открытые филиалы
            var openedbranches = SelectBranches(criteria.DefaultCriteria, taxPayer.SubjectId, taxPayer.Id, false);

            return openedbranches;
        }


        /// <summary>
        /// With a null taxpayer id, SelectReportStreams filters by the stream type mapped from
        /// ItemType. If ItemType is also null, no filter is applied and every stream the user may
        /// view is returned.
        /// </summary>
        public Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList Fetch(GlobalReportStreamsCriteria criteria)
        {
            return
                SelectReportStreams(
                    null,
                    criteria.WithoutArchive,
                    criteria.ItemType,
                    criteria.SortType,
                    criteria.SortByAsc);
        }

        #region Support


        #region TaxPayer


        /// <summary>
        /// Selects top-level taxpayers only: a taxpayer is excluded when its subject is the child
        /// in any branch-office link, so branches never appear at the root.
        /// </summary>
        private Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList SelectTaxPayers(NavTreeDefaultCriteria criteria)
        {
            var listGetModels = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList { RaiseListChangedEvents = false };

            IList<B2NTaxPayer> dtos;


            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // With WithoutArchive set, archived taxpayers are filtered out in the query;
                // otherwise the archive flag is ignored.
                var query = dbContextManager.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .Where(t => t.B2NSubject.B2NBranchOffice_ChildId.Count == 0 && (!criteria.WithoutArchive || !t.Archived));


                // ByInnKpp sorts by INN, then KPP; every other sort type falls through to the name
                // sort below.
                if (criteria.SortTypeTp == Domain.Enums.Navigator.NavSortType.ByInnKpp)
                {
                    query = criteria.SortByAscTp
                        ? query.OrderBy(tp => tp.B2NSubject.Inn).ThenBy(tp => tp.B2NSubject.Kpp)
                        : query.OrderByDescending(tp => tp.B2NSubject.Inn).ThenByDescending(tp => tp.B2NSubject.Kpp);
                }
                else
                {
                    // The sort key is ShortName, or FullName when ShortName is null or empty, in
                    // either direction.
                    query = criteria.SortByAscTp
                        ? query.OrderBy(
                            tp =>
                                String.IsNullOrEmpty(tp.B2NSubject.ShortName)
                                    ? tp.B2NSubject.FullName
                                    : tp.B2NSubject.ShortName)
                        : query.OrderByDescending(
                            tp =>
                                String.IsNullOrEmpty(tp.B2NSubject.ShortName)
                                    ? tp.B2NSubject.FullName
                                    : tp.B2NSubject.ShortName);
                }

                dtos = query.ToList();
            }

            // Permission checks run per row in memory after the query, so the rows that pass keep
            // the sort order set above.
            foreach (var dto in dtos)
            {
                // A taxpayer without View permission is skipped together with its whole subtree.
                if (SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.View, dto.Id))
                {
                    var taxPayer = NavigationTreeItemEditFactory.GetTaxPayer(dto, Guid.Empty, false);
                    var taxPayerNodes = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList { RaiseListChangedEvents = false };

                    // Children are added in a fixed order: packets, executives, then the open and
                    // the closed branch groups.
                    taxPayerNodes.Add(GetAllReportStreams(criteria, dto));
                    taxPayerNodes.Add(GetAllExecutive(dto));
                    // Branch groups are added only when TaxPayerType is null or differs from 8; a
                    // taxpayer of type 8 gets just packets and executives.
                    if (dto.TaxPayerType != 8 || dto.TaxPayerType == null)
                    {
                        taxPayerNodes.Add(GetAllBranches(criteria, dto));

                        // The closed-branch group exists only when ShowClosedBranches is set. The
                        // same flag also changes which branches SelectBranches puts into the open
                        // group.
                        if (criteria.ShowClosedBranches)
                        {
                            taxPayerNodes.Add(GetAllClosedBranches(criteria, dto));
                        }
                    }

                    taxPayerNodes.RaiseListChangedEvents = true;

                    LoadProperty(taxPayer, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, taxPayerNodes);
                    MarkAsChild(taxPayer);

                    listGetModels.Add(taxPayer);
                }
            }

            listGetModels.RaiseListChangedEvents = true;

            return listGetModels;
        }

        /// <summary>
        /// Group node for branches whose report streams are all closed. It is returned even when
        /// SelectBranches finds no such branch, in which case its Childs list is empty.
        /// </summary>
        private Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit GetAllClosedBranches(NavTreeDefaultCriteria criteria, B2NTaxPayer dto)
        {
            var eItemTypeBranchGroup = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();

            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, Guid.Parse("FC86B599-4855-4634-9C75-40DB5B3EBD2D"));
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.ClosedBranchesGroup);
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty,
                "Закрытые обособленные подразделения / филиалы");
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.InnProperty, dto.B2NSubject.Inn);
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, dto.Id + "_ЗП");
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, DrasaVex.Domain.Enums.SolvPower.None);

            // isClosed true selects the closed filter, which takes effect because this method is
            // reached only when ShowClosedBranches is set.
            var childs = SelectBranches(criteria, dto.SubjectId, dto.Id, true);

            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, childs);
            MarkAsChild(eItemTypeBranchGroup);

            return eItemTypeBranchGroup;
        }

        #endregion



        #region Report stream

        /// <summary>
        /// Fixed list of eight category nodes under the global report-stream root, in display
        /// order. Each is built by GetGlobReportsChild with its own Id, item type and two labels,
        /// and each receives withoutArchive.
        /// </summary>
        private Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList SelectGlobReportStreams(bool withoutArchive)
        {
            var listGetModels = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList { RaiseListChangedEvents = false };

            listGetModels.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("76AE0D08-6B20-48CE-AF83-72F699AA0F35", NavigatorItemType.FnsReports, "Отчетность в ФНС", "Все комплекты ФНС", withoutArchive));
            listGetModels.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("54120AA3-D2DF-4943-86BA-88A4D2E00AD4", NavigatorItemType.PfrReports, "РСВ, НДФЛ и отчетность в ПФР", "Все комплекты РСВ, НДФЛ, ПФР", withoutArchive));
            listGetModels.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("0D869F74-BB8A-4118-8C4F-7B877FABC46B", NavigatorItemType.RosstatReports, "Отчетность в Росстат", "Все комплекты Росстат", withoutArchive));
            listGetModels.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("BF324788-5B03-49F8-8C39-1E193BE5F4C4", NavigatorItemType.FsrarReports, "Отчетность в Росалкогольрегулирование", "Все комплекты ФСРАР", withoutArchive));
            listGetModels.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("2C13B6B0-9494-4AAC-A6D2-84D0A6D832A3", NavigatorItemType.OfrReports, "Отчетность организаций финансового рынка", "Все комплекты ОФР", withoutArchive));
            listGetModels.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("90E42BB3-2B04-4ADA-8E81-8FB065D86AB0", NavigatorItemType.B2BReports, "Документы B2B", "Все комплекты B2B", withoutArchive));
            listGetModels.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("7C8DADFF-694B-4DE6-9AB5-61023C71A967", NavigatorItemType.TrustMcdReports, "Доверенности (МЧД)", "Все комплекты доверенностей", withoutArchive));
            listGetModels.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("7339B194-5E29-4DA6-ABAE-845B4D0C8989", NavigatorItemType.FssReports, "Страховые взносы в ФСС", "Все комплекты ФСС", withoutArchive));

            listGetModels.RaiseListChangedEvents = true;

            // The list itself is flagged as a child because it becomes the Childs value of the
            // root node in the first Fetch.
            MarkAsChild(listGetModels);
            return listGetModels;
        }

        /// <summary>
        /// Packets node of one taxpayer or branch, holding that taxpayer's report streams;
        /// isForBranch only changes the tree-name suffix.
        /// </summary>
        private Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit GetAllReportStreams(NavTreeDefaultCriteria criteria, B2NTaxPayer dto, bool isForBranch = false)
        {
            var entity = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();

            LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, Guid.Parse("C2C1018D-A286-47A3-AEDC-3DAC2D6D62D5"));
            LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.Packets);
            LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty,
                "Комплекты документов/отчетности");
            LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, dto.Id + "_" + (isForBranch ? "KOОП" : "KO"));
            LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty,
                SelectReportStreams(dto.Id, criteria.WithoutArchive, null, criteria.SortTypeRs, criteria.SortByAscRs));
            LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, DrasaVex.Domain.Enums.SolvPower.None);


            MarkAsChild(entity);

            return entity;
        }

        /// <summary>
        /// Loads report streams with the taxpayer subject, stream type and both receiver offices
        /// eager-loaded, then keeps those the user may view. A given taxpayer id takes precedence
        /// over an item type; with neither set, every stream is read.
        /// </summary>
        private Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList SelectReportStreams(Guid? taxPayerId, bool withoutArchive, NavigatorItemType? itemType, DrasaVex.Domain.Enums.Navigator.NavSortType sortType, bool sortByAsc)
        {
            var listGetModels = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList { RaiseListChangedEvents = false };

            List<B2NReportStream> dtos;
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var q = dbContextManager.DbContext.B2NReportStream
                    .Include(rs => rs.B2NTaxPayer.B2NSubject)
                    .Include(rs => rs.B2NReportStreamType)
                    .Include(rs => rs.B2NStateAgencyOffice_ReceiverId)
                    .Include(rs => rs.B2NStateAgencyOffice_Receiver2Id);

                if (taxPayerId != null)
                {
                    // With withoutArchive set, a stream is dropped if the stream or its taxpayer
                    // is archived.
                    q = q.Where(rs => rs.B2NTaxPayer.Id == taxPayerId && (!withoutArchive || !rs.Archived) && (!withoutArchive || !rs.B2NTaxPayer.Archived));
                }
                else if (itemType.HasValue)
                {
                    // The navigator item type is mapped to a report-stream type and compared with
                    // that type's Code. The conversion runs before the query, so only an int goes
                    // into the expression.
                    var rsType = (int)EnumUtils<NavigatorItemType>.NavigatorItemTypeToReportStreamType(itemType.Value);
                    q = q.Where(rs => rs.B2NReportStreamType.Code == rsType &&
                                      (!withoutArchive || !rs.Archived) &&
                                      (!withoutArchive || !rs.B2NTaxPayer.Archived));
                }

                // ByKpp and ByReceiverCode sort on a single key. Any other sort type orders by
                // stream name, then taxpayer display name, then receiver code.
                if (sortType == Domain.Enums.Navigator.NavSortType.ByKpp)
                    q = sortByAsc ? q.OrderBy(q2 => q2.Kpp) : q.OrderByDescending(q2 => q2.Kpp);
                else if (sortType == Domain.Enums.Navigator.NavSortType.ByReceiverCode)
                    q = sortByAsc ? q.OrderBy(q2 => q2.B2NStateAgencyOffice_ReceiverId.Code) : q.OrderByDescending(q2 => q2.B2NStateAgencyOffice_ReceiverId.Code);
                else
                    q = sortByAsc
                        ? q.OrderBy(q2 => q2.Name)
                            .ThenBy(q2 => String.IsNullOrEmpty(q2.B2NTaxPayer.B2NSubject.ShortName) ? q2.B2NTaxPayer.B2NSubject.FullName : q2.B2NTaxPayer.B2NSubject.ShortName)
                            .ThenBy(q2 => q2.B2NStateAgencyOffice_ReceiverId.Code)
                        : q.OrderByDescending(q2 => q2.Name)
                            .ThenByDescending(q2 => String.IsNullOrEmpty(q2.B2NTaxPayer.B2NSubject.ShortName) ? q2.B2NTaxPayer.B2NSubject.FullName : q2.B2NTaxPayer.B2NSubject.ShortName)
                            .ThenByDescending(q2 => q2.B2NStateAgencyOffice_ReceiverId.Code);

                dtos = q.ToList();
            }

            foreach (var dto in dtos)
            {
                if (SC.Obj.IsGrantForReportStream(ReportStreamPermissions.View, dto.Id))
                {
                    // The second argument is true only when streams were selected for a specific
                    // taxpayer rather than for a global category.
                    var entity = NavigationTreeItemEditFactory.GetReportStream(dto, taxPayerId.HasValue);
                    MarkAsChild(entity);

                    listGetModels.Add(entity);
                }
            }

            listGetModels.RaiseListChangedEvents = true;

            return listGetModels;
        }





        #endregion

        #region Model

        /// <summary>
        /// Group node for the open branches of a taxpayer; when ShowClosedBranches is off, it holds
        /// every branch regardless of stream state.
        /// </summary>
        private Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit GetAllBranches(NavTreeDefaultCriteria criteria, B2NTaxPayer dto)
        {
            var eItemTypeBranchGroup = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();

            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, Guid.Parse("8C3F5AF6-8648-4AA6-ADEE-3DE46B1BCBB0"));
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.BranchesGroup);
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty,
                "Обособленные подразделения / Филиалы");
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.InnProperty, dto.B2NSubject.Inn);
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, dto.Id + "_П/Р");
            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, DrasaVex.Domain.Enums.SolvPower.None);


            var childs = SelectBranches(criteria, dto.SubjectId, dto.Id, false);


            LoadProperty(eItemTypeBranchGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, childs);

            MarkAsChild(eItemTypeBranchGroup);

            return eItemTypeBranchGroup;
        }

        /// <summary>
        /// Returns branch taxpayer nodes under one head subject, each with a packets node and an
        /// executive group. Rows are taxpayers whose subject is the child in a branch-office link
        /// whose ParentId equals parentSubjectId.
        /// </summary>
        private Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList SelectBranches(NavTreeDefaultCriteria criteria, Guid parentSubjectId, Guid parentTaxPayerId, bool isClosed)
        {
            IList<B2NTaxPayer> dtos;

            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The archive condition sits inside Any but tests the branch taxpayer's own
                // Archived flag, so with WithoutArchive set, archived branches are excluded.
                var rt = dbContextManager.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(tp => tp.B2NReportStream)
                    .Where(tp => tp.B2NSubject.B2NBranchOffice_ChildId.Any(p => p.ParentId == parentSubjectId && (!criteria.WithoutArchive || !tp.Archived)));

                // DefaultIfEmpty turns a branch with no streams into one null element: the closed
                // test fails and the open test passes, so such a branch always counts as open. A
                // branch whose only stream has LastMonth set but LastYear null matches neither
                // test and appears in neither group.
                if (criteria.ShowClosedBranches)
                {
                    // Если запрошен раздел с закрытыми филиалами
                    if (isClosed)
                    {
                        // Показаны филиалы, которые имеют отчеты,
                        // И ВСЕ отчеты закрыты (LastMonth и LastYear NOT NULL)
                        rt = rt.Where(tp => tp.B2NReportStream.DefaultIfEmpty().All(rs => rs != null && rs.LastMonth != null && rs.LastYear != null));
                    }
                    else
                    {
                        // Если раздел не закрытые филиалы, в список попадают филиалы без отчетов
                        // ИЛИ ХОТЯ БЫ С ОДНИМ ОТКРЫТЫМ ОТЧЕТОМ (LastMonth и LastYear NULL)
                        rt = rt.Where(tp => tp.B2NReportStream.DefaultIfEmpty().Any(rs => rs == null || rs.LastMonth == null && rs.LastYear == null));
                    }
                }

                // ByKpp sorts on the subject's KPP; any other branch sort type uses the
                // ShortName-or-FullName key.
                if (criteria.SortTypeBr == Domain.Enums.Navigator.NavSortType.ByKpp)
                {
                    rt = criteria.SortByAscBr ? rt.OrderBy(tp => tp.B2NSubject.Kpp) : rt.OrderByDescending(tp => tp.B2NSubject.Kpp);
                }
                else
                {
                    rt = criteria.SortByAscBr
                        ? rt.OrderBy(
                            tp =>
                                String.IsNullOrEmpty(tp.B2NSubject.ShortName)
                                    ? tp.B2NSubject.FullName
                                    : tp.B2NSubject.ShortName)
                        : rt.OrderByDescending(
                            tp =>
                                String.IsNullOrEmpty(tp.B2NSubject.ShortName)
                                    ? tp.B2NSubject.FullName
                                    : tp.B2NSubject.ShortName);
                }

                dtos = rt.ToList();


            }

            var listGetModels = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList { RaiseListChangedEvents = false };

            foreach (var dto in dtos)
            {
                // Branches are checked with BranchPermissions.View rather than with
                // TaxPayerPermissions.
                if (SC.Obj.IsGrantForTaxPayer(BranchPermissions.View, dto.Id))
                {
                    // The head taxpayer id becomes the parent id of each branch node.
                    var entity = NavigationTreeItemEditFactory.GetTaxPayer(dto, parentTaxPayerId, false);
                    var treeNodes = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEditList();

                    // Both children are built with the branch flag, so their tree-name suffixes
                    // differ from those of a top-level taxpayer's packets and executive nodes.
                    var reports = GetAllReportStreams(criteria, dto, true);
                    LoadProperty(reports, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty,
                        SelectReportStreams(dto.Id, criteria.WithoutArchive, null, criteria.SortTypeRs, criteria.SortByAscRs));
                    MarkAsChild(reports);

                    treeNodes.Add(reports);
                    treeNodes.Add(GetAllExecutive(dto, true));

                    LoadProperty(entity, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ChildsProperty, treeNodes);
                    MarkAsChild(entity);

                    listGetModels.Add(entity);
                }
            }

            listGetModels.RaiseListChangedEvents = true;

            return listGetModels;
        }

        /// <summary>
        /// Executive group node with a fixed Id and no Childs loaded here; isForBranch only
        /// switches the tree-name suffix.
        /// </summary>
        private Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit GetAllExecutive(B2NTaxPayer dto, bool isForBranch = false)
        {
            var eItemTypeExecutiveGroup = new Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit();

            LoadProperty(eItemTypeExecutiveGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.IdProperty, Guid.Parse("B4531CA7-0D6D-4BF3-891B-3AFB03A1E79E"));
            LoadProperty(eItemTypeExecutiveGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.ExecutiveGroup);
            LoadProperty(eItemTypeExecutiveGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LabelProperty,
                "Должностные лица и представители");
            LoadProperty(eItemTypeExecutiveGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            LoadProperty(eItemTypeExecutiveGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.TreeNameProperty, dto.Id + "_" + (isForBranch ? "ДЛОП" : "ДЛ"));
            LoadProperty(eItemTypeExecutiveGroup, Domain.NavigationTreeItem.Edit.NavigationTreeItemEdit.LicDecorProperty, DrasaVex.Domain.Enums.SolvPower.None);

            MarkAsChild(eItemTypeExecutiveGroup);

            return eItemTypeExecutiveGroup;
        }


        #endregion

        #endregion

        #endregion



    }
}
