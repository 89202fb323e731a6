/*
 * Builds the navigation tree as lists of NavigationTreeItemEdit nodes, reading from the
 * B2PgDbContext through DbContextManager. Each public Fetch overload answers one criteria type:
 * the initial tree, the period nodes of one report stream loaded on demand, a taxpayer's branch
 * subtree, the list of open branches, and global report-stream lists. Rows are read and
 * materialized inside the context scope, then turned into nodes in memory. Rows that fail an
 * SC.Obj grant check are skipped. Each node is filled through LoadProperty and then MarkAsChild.
 * Group nodes reuse fixed Ids, so their TreeName values, built from entity ids plus a suffix, are
 * what tell them apart.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Enums.Navigator;
using DrasaVex.Server.Solver;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigationTreeItem.Edit
{
    /// <summary>
    /// Фабрика списка сущностей, используемых для отображения дерева навигации
    /// </summary>
    [Serializable]
    public class NavigationTreeItemEditListFactory : ObjectFactory
    {
        #region Собрание дерева

        /// <summary>
        /// получает коллекцию сущностей для первоначального заполнения дерева навигации
        /// </summary>
        /// <param name="criteria">критерии выборки</param>
        /// <returns>коллекция сущностей для первоначального заполнения дерева навигации</returns>
        public NavigationTreeItemEditList Fetch(NavTreeDefaultCriteria criteria)
        {
            // List change events stay off while the two root nodes are added and are switched back
            // on just before returning.
            NavigationTreeItemEditList result = new NavigationTreeItemEditList { RaiseListChangedEvents = false };

            // The first root holds the taxpayer subtree; it is added first, so it comes before the
            // report-stream root in the result.
            NavigationTreeItemEdit tpGlob = NavigationTreeItemEditFactory.GetGlobTaxPayers();
            // Each taxpayer node arrives already filled with its report streams, executives and,
            // for non-individuals, branch groups (see SelectTaxPayers).
            NavigationTreeItemEditList tpGlobChilds = SelectTaxPayers(criteria);
            // Children are set through LoadProperty before MarkAsChild, and the node is added to
            // the result only after both steps.
            LoadProperty(tpGlob, NavigationTreeItemEdit.ChildsProperty, tpGlobChilds);
            MarkAsChild(tpGlob);
            result.Add(tpGlob);

            // The second root groups report streams by kind rather than by taxpayer; its eight
            // child nodes come from SelectGlobReportStreams.
            NavigationTreeItemEdit glob = NavigationTreeItemEditFactory.GetGlobReportStreams();
            // Only WithoutArchive is passed on here; the sort settings in the criteria are not
            // used for this root.
            NavigationTreeItemEditList globChilds = SelectGlobReportStreams(criteria.WithoutArchive);
            LoadProperty(glob, NavigationTreeItemEdit.ChildsProperty, globChilds);
            MarkAsChild(glob);
            result.Add(glob);

            // Events come back on only after both roots are in place, so bound listeners see the
            // finished list.
            result.RaiseListChangedEvents = true;

            return result;
        }

        #endregion Собрание дерева

        #region Периоды отчетов

        /// <summary>
        /// получает список периодов для заданного комплекта отчетности
        /// </summary>
        /// <param name="criteria">Критерий получения списка периодов для заданного комплекта отчетов</param>
        /// <returns>список периодов для заданного комплекта отчетов</returns>
        public NavigationTreeItemEditList Fetch(DbQueryWarmCriteria criteria)
        {
            // подготавливаем мету для запроса
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var reportSlotsFirstPart = ctx.DbContext.B2NVNavReportSlot
                                              .Where(s => s.ReportStreamId == Guid.Empty && s.FolderName != null);

                bool isBranch = false;

                if (isBranch == false)
                    reportSlotsFirstPart = reportSlotsFirstPart.Where(d => d.IsError == true || d.AllowedHead == true && isBranch == false);
                else
                    reportSlotsFirstPart = reportSlotsFirstPart.Where(d => d.IsError == true || d.AllowedBranch == true && isBranch == true);

                var reportSlots = reportSlotsFirstPart
                            .GroupBy(s => new { s.ReportPeriodId, s.FolderName })
                            .Select(g => new { PeriodId = g.Key.ReportPeriodId, FolderName = g.Key.FolderName })
                            .Distinct()
                            .ToList();
            }

            NavigationTreeItemEditList result = new NavigationTreeItemEditList();

            return result;
        }

        #endregion Периоды отчетов

        #region Динамическая загрузка периодов

        /// <summary>
        /// получает список периодов для заданного комплекта отчетности
        /// </summary>
        /// <param name="criteria">Критерий получения списка периодов для заданного комплекта отчетов</param>
        /// <returns>список периодов для заданного комплекта отчетов</returns>
        public NavigationTreeItemEditList Fetch(ReportPackageDynamicLoadCriteria criteria)
        {

            // Result items are the taxpayer node (only under the global parent) followed by one
            // level node per distinct PeriodIndex, each holding its period rows and folder rows.
            NavigationTreeItemEditList result = new NavigationTreeItemEditList { RaiseListChangedEvents = false };

            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {

                // When the caller sends an empty TaxPayerId, the owner is found through the report
                // stream instead. First throws if no stream has that id.
                Guid taxPayerId = criteria.TaxPayerId;
                if (taxPayerId == Guid.Empty)
                {
                    // Include loads the taxpayer together with the stream, so reading its Id on
                    // the next line needs no further query.
                    B2NReportStream reportStream = ctx.DbContext.B2NReportStream.Include(s => s.B2NTaxPayer).First(s => s.Id == criteria.ReportStreamId);
                    taxPayerId = reportStream.B2NTaxPayer.Id;
                }

                // isGlobRs decides whether the taxpayer node is added first, and it adds the
                // "_grs" suffix to every TreeName built below. This keeps nodes under the global
                // parent separate from the same nodes under a taxpayer.
                bool isGlobRs = EnumUtils<NavigatorItemType>.IsGlobalReportStreams(criteria.ParentType);

                        if (isGlobRs)
                        {
                            // The taxpayer node is loaded through a separate DataPortal fetch and
                            // placed ahead of all period nodes.
                            NavigationTreeItemEdit glob = DataPortal.Fetch<NavigationTreeItemEdit>(new RefreshTaxPayerNodeInNavigatorCriteria(taxPayerId, true));
                            MarkAsChild(glob);
                            result.Add(glob);
                        }

                // Only slot rows of this stream that have a folder name are read; rows with a null
                // FolderName never produce folder nodes.
                var reportSlotsFirstPart = ctx.DbContext.B2NVNavReportSlot
                                              .Where(s => s.ReportStreamId == criteria.ReportStreamId && s.FolderName != null);

                // Because && binds tighter than ||, error rows pass in both modes. Other rows need
                // AllowedHead for a head office or AllowedBranch for a branch.
                if (criteria.IsBranch == false)
                    reportSlotsFirstPart = reportSlotsFirstPart.Where(d => d.IsError == true || d.AllowedHead == true && criteria.IsBranch == false);
                else
                    reportSlotsFirstPart = reportSlotsFirstPart.Where(d => d.IsError == true || d.AllowedBranch == true && criteria.IsBranch == true);

                // Grouping and Distinct leave one entry per (PeriodId, FolderName) pair. The list
                // is held in memory, so the per-period lookups in the loop run as LINQ to Objects.
                var reportSlots = reportSlotsFirstPart
                            .GroupBy(s => new { s.ReportPeriodId, s.FolderName })
                            .Select(g => new { PeriodId = g.Key.ReportPeriodId, FolderName = g.Key.FolderName })
                            .Distinct()
                            .AsNoTracking()
                            .ToList();

                // Rows are grouped on all nine selected columns, which removes duplicate view
                // rows. WithoutMonthReport drops Month levels, and Last4Year keeps only rows whose
                // PeriodIndex exceeds 2022. The descending PeriodIndex order is required: the loop
                // below groups consecutive rows that share a PeriodIndex.
                var periods = ctx.DbContext.B2NVNavPeriod
                                      .Where(
                                          v => v.ReportStreamId == criteria.ReportStreamId && (criteria.WithoutMonthReport == false || v.LevelType != nameof(NavigatorItemType.Month))  &&
                                          (criteria.Last4Year == false || v.PeriodIndex.Value > 2022)
                                      )
                                      .GroupBy(
                                          i =>
                                              new { i.PeriodId, i.LevelId, i.LevelType, i.LevelName, i.LevelAlias,
                                                  i.PeriodIndex, i.PeriodAlias, i.NavParentId, i.NavOrderNum }
                                      )
                                      .Select(g => g.Key)
                                      .OrderByDescending(v => v.PeriodIndex)
                                      .ThenBy(v => v.NavOrderNum)
                                      .AsNoTracking()
                                      .ToList();

                // делаем строки дерева
                Int16? prevPeriodIndex = 0;
                // rsList holds the child list of the most recent level node, so later rows with
                // the same PeriodIndex are added to it rather than to the result.
                NavigationTreeItemEditList? rsList = null;

                // One SolverRequest serves every period row in the loop.
                var solver = new SolverRequest();

                foreach (var dto1 in periods)
                {
                    // rs is the node for one period row. It becomes either the first child of a
                    // new level node or an extra child of the current one.
                    var rs = new NavigationTreeItemEdit();

                    LoadProperty(rs, NavigationTreeItemEdit.IdProperty, dto1.PeriodId);
                    // Enum.Parse throws if LevelType is not the name of a NavigatorItemType
                    // member.
                    LoadProperty(rs, NavigationTreeItemEdit.ItemTypeProperty, Enum.Parse(typeof(NavigatorItemType),dto1.LevelType));
                    LoadProperty(rs, NavigationTreeItemEdit.LabelProperty, dto1.LevelName);
                    LoadProperty(rs, NavigationTreeItemEdit.TagProperty, dto1.PeriodIndex);
                    LoadProperty(rs, NavigationTreeItemEdit.ReportStreamIdProperty, criteria.ReportStreamId);
                    LoadProperty(rs, NavigationTreeItemEdit.TaxPayerIdProperty, taxPayerId);
                    // For example, stream S and period P give "S_P" under a taxpayer and "S_P_grs"
                    // under the global parent.
                    LoadProperty(rs, NavigationTreeItemEdit.TreeNameProperty, $"{criteria.ReportStreamId}_{dto1.PeriodId}{(isGlobRs ? "_grs" : string.Empty)}");
                    // PeriodId.Value throws if the view returns a null PeriodId.
                    LoadProperty(rs, NavigationTreeItemEdit.LicDecorProperty, solver.SolvePeriodForDecoration(criteria.ReportStreamId, dto1.PeriodId.Value));

                    // Folders of this period are ordered by the rank that GetNavDirOrder gives
                    // each folder name, not alphabetically.
                    var nest = reportSlots
                                                            .Where(i => i.PeriodId == dto1.PeriodId)
                                                            .Distinct()
                                                            .OrderBy(i => NavigationTreeItemEditFactory.GetNavDirOrder(i.FolderName))
                                                            .ToList();

                    // Periods without folders keep no child list at all, rather than an empty one.
                    if (nest.Any())
                    {
                        // Each folder node reuses the period's Id; only its label and TreeName set
                        // it apart from the period node and from its sibling folders.
                        NavigationTreeItemEditList childs = new NavigationTreeItemEditList { RaiseListChangedEvents = false };
                        foreach (var nt in nest)
                        {
                            var nestRs = new NavigationTreeItemEdit();

                            LoadProperty(nestRs, NavigationTreeItemEdit.IdProperty, dto1.PeriodId);
                            LoadProperty(nestRs, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.ПапкаПериода);
                            LoadProperty(nestRs, NavigationTreeItemEdit.LabelProperty, nt.FolderName);
                            LoadProperty(nestRs, NavigationTreeItemEdit.ReportStreamIdProperty, criteria.ReportStreamId);
                            LoadProperty(nestRs, NavigationTreeItemEdit.TaxPayerIdProperty, taxPayerId);
                            // The folder name is appended to the period's TreeName. For example,
                            // "S_P_Docs" stays unique even though the Id matches the parent's.
                            LoadProperty(nestRs, NavigationTreeItemEdit.TreeNameProperty, $"{criteria.ReportStreamId}_{dto1.PeriodId}_{nt.FolderName}{(isGlobRs ? "_grs" : string.Empty)}");
                            LoadProperty(nestRs, NavigationTreeItemEdit.LicDecorProperty, SolvPower.None);

                            MarkAsChild(nestRs);
                            childs.Add(nestRs);
                        }

                        // childs cannot be empty here, since nest had at least one entry; the
                        // check only guards the LoadProperty call.
                        if (childs.Count > 0)
                        {
                            childs.RaiseListChangedEvents = true;
                            LoadProperty(rs, NavigationTreeItemEdit.ChildsProperty, childs);
                        }
                    }

                    // rs is marked as a child before it is placed under either a new or an
                    // existing level node.
                    MarkAsChild(rs);

                    // если меняется период, добавляем в результат объект периода, в противном случае просто добавляем дитя к текущему периоду
                    if (prevPeriodIndex != dto1.PeriodIndex)
                    {
                        // A new PeriodIndex starts a new level node whose child list begins with
                        // rs. For example, indexes 2024, 2024, 2023 give two level nodes, holding
                        // two rows and one row.
                        var levelDto = new NavigationTreeItemEdit();
                        var levelDtoChilds = new NavigationTreeItemEditList { rs };
                        rsList = levelDtoChilds;
                        rsList.RaiseListChangedEvents = false;

                        // The level node takes LevelId as its Id, while its children carry
                        // PeriodId.
                        LoadProperty(levelDto, NavigationTreeItemEdit.IdProperty, dto1.LevelId);

                        // Period-like level types become Navigation and tax-period-like types
                        // become НалоговыйПериод. ТолькоПапки and any unlisted type leave ItemType
                        // unset.
                        switch ((NavigatorItemType)Enum.Parse(typeof(NavigatorItemType),(dto1.LevelType)))
                        {
                            // the catalogue's levels (b2n_report_level.level_type, PeriodType names): the year node opens its period list
                            case NavigatorItemType.Month: case NavigatorItemType.Quarter: case NavigatorItemType.Semester: case NavigatorItemType.Year:
                            case NavigatorItemType.Others: case NavigatorItemType.Else: case NavigatorItemType.RequestsAndLetters: case NavigatorItemType.Documents:
                            case NavigatorItemType.Navigation:
                                LoadProperty(levelDto, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.Navigation);
                                break;
                            case NavigatorItemType.НалоговыйПериод:
                            case NavigatorItemType.OneBranch:
                            case NavigatorItemType.ЭтапФормированияОтчета:
                            case NavigatorItemType.ОбособленноеПодразделение:
                            case NavigatorItemType.СтраховательПерсонифЗЛ:
                            case NavigatorItemType.ПериодДокументов:
                                LoadProperty(levelDto, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.НалоговыйПериод);
                                break;
                            case NavigatorItemType.ТолькоПапки:
                            default:
                                break;
                        }

                        // The label is PeriodAlias, whereas the child rows show LevelName.
                        LoadProperty(levelDto, NavigationTreeItemEdit.LabelProperty, dto1.PeriodAlias);
                        LoadProperty(levelDto, NavigationTreeItemEdit.TagProperty, dto1.PeriodIndex);
                        LoadProperty(levelDto, NavigationTreeItemEdit.ReportStreamIdProperty, criteria.ReportStreamId);
                        LoadProperty(levelDto, NavigationTreeItemEdit.TaxPayerIdProperty, taxPayerId);
                        // The TreeName uses PeriodIndex rather than an Id. For example, stream S
                        // and index 2024 give "S_2024", or "S_2024_grs" under the global parent.
                        LoadProperty(levelDto, NavigationTreeItemEdit.TreeNameProperty, $"{criteria.ReportStreamId}_{dto1.PeriodIndex}{(isGlobRs ? "_grs" : string.Empty)}");
                        LoadProperty(levelDto, NavigationTreeItemEdit.LicDecorProperty, SolvPower.None);

                        // The child list is attached only when the first row of this index has a
                        // NavParentId. Otherwise the level node is shown without children, and
                        // rows added to rsList later do not reach it.
                        if (dto1.NavParentId != null)
                        {
                            rsList.RaiseListChangedEvents = true;
                            LoadProperty(levelDto, NavigationTreeItemEdit.ChildsProperty, rsList);
                        }

                        MarkAsChild(levelDto);

                        // Level nodes are added in the descending PeriodIndex order of the query.
                        result.Add(levelDto);

                        // Saving the index here makes the next row with the same PeriodIndex take
                        // the else branch and join this level's list.
                        prevPeriodIndex = dto1.PeriodIndex;
                    }
                    else
                        rsList?.Add(rs);
                }
            }

            // Events are turned back on only after the context is disposed and all nodes are
            // built.
            result.RaiseListChangedEvents = true;

            return result;
        }

        #endregion Динамическая загрузка периодов

        #region ОП / филиалы

        /// <summary>
        /// получает список ОП / филиалов для заданного НП
        /// </summary>
        /// <param name="criteria">Критерий получения списка ОП / филиалов для заданного НП</param>
        /// <returns>список ОП / филиалов для заданного НП</returns>
        public NavigationTreeItemEditList Fetch(AddBranchOfficeCriteria criteria)
        {
            // taxPayer is declared outside the using block so that the node can be built after the
            // context is released.
            B2NTaxPayer? taxPayer;
            Guid taxPayerIDHead = Guid.Empty;
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Include loads the subject's branch links, which is how a branch's head office is
                // found.
                taxPayer = ctx.DbContext.B2NTaxPayer.Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId).FirstOrDefault(tp => tp.Id == criteria.TaxPayerId);
                if (taxPayer != null && taxPayer.B2NSubject.B2NBranchOffice_ChildId.Any())
                {
                    // Only the first link is used, so a subject with several parent links takes
                    // its head from the first one returned.
                    var head = taxPayer.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault();
                    if (head != null)
                    {
                        // The head taxpayer is the one whose SubjectId equals the link's ParentId.
                        // First throws if none exists. taxPayerIDHead stays Guid.Empty for a
                        // taxpayer with no parent link.
                        taxPayerIDHead = ctx.DbContext.B2NTaxPayer.First(t => t.SubjectId == head.ParentId).Id;
                    }
                }
            }

            // The head id is passed to GetTaxPayer. When the taxpayer is not found, nothing is
            // built.
            var resultTaxPayer = taxPayer is null ? null : NavigationTreeItemEditFactory.GetTaxPayer(taxPayer, taxPayerIDHead, false);

            var result = new NavigationTreeItemEditList();

            if (resultTaxPayer is not null)
            {
                // This group node copies the fixed Id, type, label and "KOОП" TreeName suffix that
                // GetAllReportStreams uses for a branch. Unlike that method, it gets no list of
                // report streams.
                var headReports = new NavigationTreeItemEdit();
                LoadProperty(headReports, NavigationTreeItemEdit.IdProperty, Guid.Parse("C2C1018D-A286-47A3-AEDC-3DAC2D6D62D5"));
                LoadProperty(headReports, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.AllReportStreams);
                LoadProperty(headReports, NavigationTreeItemEdit.LabelProperty, "Комплекты отчетности");
                LoadProperty(headReports, NavigationTreeItemEdit.TaxPayerIdProperty, resultTaxPayer.Id);
                LoadProperty(headReports, NavigationTreeItemEdit.TreeNameProperty, $"{resultTaxPayer.Id}_KOОП");
                LoadProperty(headReports, NavigationTreeItemEdit.LicDecorProperty, SolvPower.None);
                MarkAsChild(headReports);

                // The taxpayer gets two children: this report-stream group and an executives group
                // built with the branch TreeName suffix.
                var child = new NavigationTreeItemEditList {headReports, GetAllExecutive(taxPayer, true)};
                LoadProperty(resultTaxPayer, NavigationTreeItemEdit.ChildsProperty, child);
                MarkAsChild(resultTaxPayer);
                result.Add(resultTaxPayer);
            }

            // A taxpayer id that matches no row yields null rather than an empty list.
            return resultTaxPayer is null ? null : result;
        }

        /// <summary>
        /// получает список ОП / филиалов для заданного НП
        /// </summary>
        /// <param name="criteria">Критерий получения списка ОП / филиалов для заданного НП</param>
        /// <returns>список ОП / филиалов для заданного НП</returns>
        public NavigationTreeItemEditList Fetch(RefreshAllBranchesCriteria criteria)
        {
            B2NTaxPayer? taxPayer;
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Only the taxpayer row is loaded; its SubjectId and Id then drive the branch
                // query.
                taxPayer = ctx.DbContext.B2NTaxPayer.FirstOrDefault(t => t.Id == criteria.TaxPayerId);
            }

            // isClosed is left false, so when ShowClosedBranches is set only branches that
            // SelectBranches treats as open are returned.
            return taxPayer == null ? null : SelectBranches(criteria.DefaultCriteria, taxPayer.SubjectId, taxPayer.Id);
        }

        #endregion ОП / филиалы

        #region Регламентная отчетность

        /// <summary>
        /// получает список видов регламентной отчетности
        /// </summary>
        /// <param name="criteria">Критерий выборки видов регламентной отчетности</param>
        /// <returns>список видов регламентной отчетности</returns>
        public NavigationTreeItemEditList Fetch(GlobalReportStreamsCriteria criteria)
        {
            // With taxPayerId null, the streams are filtered by ItemType. If ItemType is also
            // null, no filter applies and every stream is read before the permission check.
            return SelectReportStreams(taxPayerId: null, withoutArchive: criteria.WithoutArchive, itemType: criteria.ItemType, sortType: criteria.SortType, sortByAsc: criteria.SortByAsc);
        }

        #endregion Регламентная отчетность

        #region Private methods

        /// <summary>
        /// получает список налогоплательщиков
        /// </summary>
        /// <returns>список налогоплательщиков</returns>
        NavigationTreeItemEditList SelectTaxPayers(NavTreeDefaultCriteria criteria)
        {
            // Rows are copied into select so the context can be released before nodes are built
            // and permissions checked.
            IList<B2NTaxPayer> select;
            var result = new NavigationTreeItemEditList { RaiseListChangedEvents = false };
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // A taxpayer counts as top-level when its subject has no branch link to a parent.
                // Archived taxpayers are dropped only when WithoutArchive is set.
                var tpList = ctx.DbContext.B2NTaxPayer.Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId).Where(t => t.B2NSubject.B2NBranchOffice_ChildId.Count == 0 && (!criteria.WithoutArchive || !t.Archived));
                // ByInnKpp sorts on INN and then KPP. Every other sort type sorts by ShortName,
                // falling back to FullName when ShortName is empty.
                if (criteria.SortTypeTp == NavSortType.ByInnKpp)
                    tpList = criteria.SortByAscTp ? tpList.OrderBy(tp => tp.B2NSubject.Inn).ThenBy(tp => tp.B2NSubject.Kpp) : tpList.OrderByDescending(tp => tp.B2NSubject.Inn).ThenByDescending(tp => tp.B2NSubject.Kpp);
                else
                    tpList = criteria.SortByAscTp ? tpList.OrderBy(tp => string.IsNullOrEmpty(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName) : tpList.OrderByDescending(tp => string.IsNullOrEmpty(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName);

                select = tpList.ToList();
            }

            // Permission checks run after the query, so the database order is kept and denied
            // taxpayers are simply left out.
            foreach (var dto in select)
            {
                if (!SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Show, dto.Id)) continue;

                // Guid.Empty is passed where the head taxpayer id goes, since top-level taxpayers
                // have no head.
                var rs = NavigationTreeItemEditFactory.GetTaxPayer(dto, Guid.Empty, false);
                var childs = new NavigationTreeItemEditList { RaiseListChangedEvents = false };

                // отчеты
                childs.Add(GetAllReportStreams(criteria, dto, isForBranch: false));
                // ДЛ
                childs.Add(GetAllExecutive(dto, isForBranch: false));

                // для физ. лица не добавляем филиалов / ОП
                if (dto.TaxPayerType != (short)DrasaVex.Domain.Enums.TaxPayerTypeEnum.Individual)
                {
                    // перечень филиалов и ОП
                    childs.Add(GetAllBranches(criteria, dto));

                    // The closed-branch group appears only on request and only for non-individual
                    // taxpayers, after the open-branch group.
                    if (criteria.ShowClosedBranches)
                        childs.Add(GetAllClosedBranches(criteria, dto));
                }

                // Children are attached with events already enabled. The outer result list stays
                // silent until the loop ends.
                childs.RaiseListChangedEvents = true;
                LoadProperty(rs, NavigationTreeItemEdit.ChildsProperty, childs);
                MarkAsChild(rs);
                result.Add(rs);
            }

            result.RaiseListChangedEvents = true;
            return result;
        }

        /// <summary>
        /// возвращает список закрытых ОП / филиалах
        /// </summary>
        /// <param name="dto">Данные налогоплательщика</param>
        /// <returns>список ОП / филиалов</returns>
        NavigationTreeItemEdit GetAllClosedBranches(NavTreeDefaultCriteria criteria, B2NTaxPayer dto)
        {
            var father = new NavigationTreeItemEdit();
            // The Id is a fixed value shared by every taxpayer's closed-branch group; the TreeName
            // suffix "_ЗП" with the taxpayer id is what separates them.
            LoadProperty(father, NavigationTreeItemEdit.IdProperty, Guid.Parse("FC86B599-4855-4634-9C75-40DB5B3EBD2D"));
            LoadProperty(father, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.AllClosedBranches);
            LoadProperty(father, NavigationTreeItemEdit.LabelProperty, "Закрытые обособленные подразделения / филиалы");
            LoadProperty(father, NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            LoadProperty(father, NavigationTreeItemEdit.InnProperty, dto.B2NSubject.Inn);
            LoadProperty(father, NavigationTreeItemEdit.TreeNameProperty, $"{dto.Id}_ЗП");
            LoadProperty(father, NavigationTreeItemEdit.LicDecorProperty, SolvPower.None);
            // isClosed true makes SelectBranches keep only branches whose every report stream has
            // both LastMonth and LastYear set. It does this only when ShowClosedBranches is set.
            var childs = SelectBranches(criteria, dto.SubjectId, dto.Id, true);
            LoadProperty(father, NavigationTreeItemEdit.ChildsProperty, childs);
            MarkAsChild(father);
            return father;
        }

        /// <summary>
        /// получает список видов регламентной отчетности
        /// </summary>
        /// <param name="withoutArchive">исключить отчетность, которая уже заархивиорована зарвисимо от положения корзины</param>
        /// <returns>список видов регламентной отчетности</returns>
        NavigationTreeItemEditList SelectGlobReportStreams(bool withoutArchive)
        {
            // The eight nodes follow a fixed order and are built without any database query; each
            // gets its own fixed Id, type and two labels.
            var result = new NavigationTreeItemEditList { RaiseListChangedEvents = false };

            result.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("76AE0D08-6B20-48CE-AF83-72F699AA0F35", NavigatorItemType.FnsReports, "Отчетность в ФНС", "Все комплекты ФНС", withoutArchive));
            result.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("54120AA3-D2DF-4943-86BA-88A4D2E00AD4", NavigatorItemType.PfrReports, "РСВ, НДФЛ и отчетность в ПФР", "Все комплекты РСВ, НДФЛ, ПФР", withoutArchive));
            result.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("0D869F74-BB8A-4118-8C4F-7B877FABC46B", NavigatorItemType.RosstatReports, "Отчетность в Росстат", "Все комплекты Росстат", withoutArchive));
            result.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("BF324788-5B03-49F8-8C39-1E193BE5F4C4", NavigatorItemType.FsrarReports, "Отчетность в Росалкогольрегулирование", "Все комплекты ФСРАР", withoutArchive));
            result.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("2C13B6B0-9494-4AAC-A6D2-84D0A6D832A3", NavigatorItemType.OfrReports, "Отчетность организаций финансового рынка", "Все комплекты ОФР", withoutArchive));
            result.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("90E42BB3-2B04-4ADA-8E81-8FB065D86AB0", NavigatorItemType.B2BReports, "Документы B2B", "Все комплекты B2B", withoutArchive));
            result.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("7C8DADFF-694B-4DE6-9AB5-61023C71A967", NavigatorItemType.TrustMcdReports, "Доверенности (МЧД)", "Все комплекты доверенностей", withoutArchive));
            result.Add(NavigationTreeItemEditFactory.GetGlobReportsChild("7339B194-5E29-4DA6-ABAE-845B4D0C8989", NavigatorItemType.FssReports, "Страховые взносы в ФСС", "Все комплекты ФСС", withoutArchive));

            result.RaiseListChangedEvents = true;
            // The list itself is marked as a child because it becomes the Childs value of the
            // global report-stream root.
            MarkAsChild(result);

            return result;
        }

        /// <summary>
        /// возвращает список видов регламентной отчетности
        /// </summary>
        /// <param name="dto">Данные налогоплательщика</param>
        /// <param name="isForBranch">для ОП / филиала</param>
        /// <returns>список видов регламентной отчетности</returns>
        NavigationTreeItemEdit GetAllReportStreams(NavTreeDefaultCriteria criteria, B2NTaxPayer dto, bool isForBranch)
        {
            var father = new NavigationTreeItemEdit();
            // The same fixed Id serves every taxpayer's and branch's report-stream group; TreeName
            // tells them apart.
            LoadProperty(father, NavigationTreeItemEdit.IdProperty, Guid.Parse("C2C1018D-A286-47A3-AEDC-3DAC2D6D62D5"));
            LoadProperty(father, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.AllReportStreams);
            LoadProperty(father, NavigationTreeItemEdit.LabelProperty, "Комплекты отчетности");
            LoadProperty(father, NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            // The suffix "KOОП" marks a branch's group and "KO" a head taxpayer's group.
            LoadProperty(father, NavigationTreeItemEdit.TreeNameProperty, $"{dto.Id}_{(isForBranch ? "KOОП" : "KO")}");
            // Archive and sort settings for streams come from the Rs-suffixed criteria fields.
            LoadProperty(father, NavigationTreeItemEdit.ChildsProperty, SelectReportStreams(taxPayerId: dto.Id, withoutArchive: criteria.WithoutArchive, itemType: null, sortType: criteria.SortTypeRs, sortByAsc: criteria.SortByAscRs));
            LoadProperty(father, NavigationTreeItemEdit.LicDecorProperty, SolvPower.None);
            MarkAsChild(father);
            return father;
        }

        /// <summary>
        /// получает список видов регламентной отчетности
        /// </summary>
        /// <param name="taxPayerId">Id налогоплательщика</param>
        /// <param name="withoutArchive">исключить отчетность, которая уже заархивиорована зарвисимо от положения корзины</param>
        /// <param name="itemType">тип элемента NavigatorItemType</param>
        /// <param name="sortType">тип сортировки</param>
        /// <param name="sortByAsc">сортировать по возрастанию</param>
        /// <returns>список видов регламентной отчетности</returns>
        NavigationTreeItemEditList SelectReportStreams(Guid? taxPayerId, bool withoutArchive, NavigatorItemType? itemType, NavSortType sortType, bool sortByAsc)
        {
            // Three filter modes apply: by taxpayer when taxPayerId is given, by report stream
            // type when only itemType is given, and none when both are null.
            var result = new NavigationTreeItemEditList { RaiseListChangedEvents = false };

            IList<B2NReportStream> select;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var rs = ctx.DbContext.B2NReportStream.Include(r => r.B2NTaxPayer.B2NSubject).Include(r => r.B2NReportStreamType).Include(r => r.Receiver).Include(r => r.Receiver2);

                // With WithoutArchive set, a stream is hidden if either the stream or its taxpayer
                // is archived.
                if (taxPayerId is not null)
                    rs = rs.Where(rs => rs.B2NTaxPayer.Id == taxPayerId && (!withoutArchive || !rs.Archived) && (!withoutArchive || !rs.B2NTaxPayer.Archived));
                else if (itemType is not null)
                {
                    // The navigator type is mapped to a report stream type and compared with the
                    // stream type's Code.
                    var rsType = (int) EnumUtils<NavigatorItemType>.NavigatorItemTypeToReportStreamType(itemType.Value);
                    rs = rs.Where(rs => rs.B2NReportStreamType.Code == rsType && (!withoutArchive || !rs.Archived) && (!withoutArchive || !rs.B2NTaxPayer.Archived));
                }

                // ByKpp sorts on the stream's KPP and ByReceiverCode on the receiver code.
                // Otherwise the sort runs on stream name, then the taxpayer's ShortName or
                // FullName, then the receiver code, all in the chosen direction.
                if (sortType == NavSortType.ByKpp)
                    rs = sortByAsc ? rs.OrderBy(q => q.Kpp) : rs.OrderByDescending(q => q.Kpp);
                else if (sortType == NavSortType.ByReceiverCode)
                    rs = sortByAsc ? rs.OrderBy(q => q.Receiver.Code) : rs.OrderByDescending(q => q.Receiver.Code);
                else
                    rs = sortByAsc ? rs.OrderBy(q =>
                            q.Name).ThenBy(q => string.IsNullOrEmpty(q.B2NTaxPayer.B2NSubject.ShortName) ? q.B2NTaxPayer.B2NSubject.FullName : q.B2NTaxPayer.B2NSubject.ShortName).ThenBy(q =>
                            q.Receiver.Code)
                        : rs.OrderByDescending(q => q.Name).ThenByDescending(q => string.IsNullOrEmpty(q.B2NTaxPayer.B2NSubject.ShortName) ? q.B2NTaxPayer.B2NSubject.FullName : q.B2NTaxPayer.B2NSubject.ShortName).ThenByDescending(q => q.Receiver.Code);

                // The includes for taxpayer, subject, stream type and both receivers load the data
                // the node factory reads after the context is gone.
                select = rs.ToList();
            }

            foreach (var dto in select)
            {
                // Streams the current user may not see are skipped after sorting, so the remaining
                // nodes keep the database order.
                if (!SC.Obj.IsGrantForReportStream(ReportStreamPermissions.Show, dto.Id)) continue;

                // The second argument is true only when the list belongs to a taxpayer, not to a
                // global report-stream group.
                var rs = NavigationTreeItemEditFactory.GetReportStream(dto, taxPayerId is not null);
                MarkAsChild(rs);
                result.Add(rs);
            }

            result.RaiseListChangedEvents = true;
            return result;
        }

        /// <summary>
        /// возвращает список ОП / филиалов
        /// </summary>
        /// <param name="criteria">критерии выборки филиалов и ОП</param>
        /// <param name="dto">Данные налогоплательщика</param>
        /// <returns>список ОП / филиалов</returns>
        NavigationTreeItemEdit GetAllBranches(NavTreeDefaultCriteria criteria, B2NTaxPayer dto)
        {
            var father = new NavigationTreeItemEdit();
            // This fixed Id is shared by every open-branch group; TreeName carries the taxpayer id
            // with the "_П/Р" suffix.
            LoadProperty(father, NavigationTreeItemEdit.IdProperty, Guid.Parse("8C3F5AF6-8648-4AA6-ADEE-3DE46B1BCBB0"));
            LoadProperty(father, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.AllBranches);
            LoadProperty(father, NavigationTreeItemEdit.LabelProperty, "Обособленные подразделения / Филиалы");
            LoadProperty(father, NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            LoadProperty(father, NavigationTreeItemEdit.InnProperty, dto.B2NSubject.Inn);
            LoadProperty(father, NavigationTreeItemEdit.TreeNameProperty, $"{dto.Id}_П/Р");
            LoadProperty(father, NavigationTreeItemEdit.LicDecorProperty, SolvPower.None);
            // isClosed defaults to false, so when ShowClosedBranches is set this group keeps only
            // branches that SelectBranches treats as open.
            var childs = SelectBranches(criteria, dto.SubjectId, dto.Id);
            LoadProperty(father, NavigationTreeItemEdit.ChildsProperty, childs);
            MarkAsChild(father);
            return father;
        }

        /// <summary>
        /// получает список ОП / филиалов
        /// </summary>
        /// <returns>список ОП / филиалов</returns>
        NavigationTreeItemEditList SelectBranches(NavTreeDefaultCriteria criteria, Guid parentSubjectId, Guid parentTaxPayerId, bool isClosed = false)
        {
            IList<B2NTaxPayer> select;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Branches are taxpayers whose subject links to parentSubjectId as its parent. The
                // archive condition sits inside Any but tests the branch taxpayer's own Archived
                // flag.
                var tp = ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NBranchOffice_ChildId).Include(t => t.B2NReportStream).Where(
                    tp => tp.B2NSubject.B2NBranchOffice_ChildId.Any(
                        p => p.ParentId == parentSubjectId
                        && (!criteria.WithoutArchive || !tp.Archived)
                    )
                );

                // Without ShowClosedBranches, no open or closed split is made and every branch of
                // the parent is listed.
                if (criteria.ShowClosedBranches)
                {
                    // DefaultIfEmpty puts in a null for a branch without streams. That null fails
                    // the closed test and passes the open test, so such a branch counts as open.
                    if (isClosed)
                        tp = tp.Where(tp => tp.B2NReportStream.DefaultIfEmpty().All(rs => rs != null && rs.LastMonth != null && rs.LastYear != null));
                    else
                        tp = tp.Where(tp => tp.B2NReportStream.DefaultIfEmpty().Any(rs => rs == null || rs.LastMonth == null && rs.LastYear == null));
                }

                // ByKpp sorts on the branch subject's KPP; other sort types use ShortName, falling
                // back to FullName.
                if (criteria.SortTypeBr == NavSortType.ByKpp)
                    tp = criteria.SortByAscBr ? tp.OrderBy(tp => tp.B2NSubject.Kpp) : tp.OrderByDescending(tp => tp.B2NSubject.Kpp);
                else
                    tp = criteria.SortByAscBr ? tp.OrderBy(tp => string.IsNullOrEmpty(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName) : tp.OrderByDescending(tp => string.IsNullOrEmpty(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName);

                select = tp.ToList();
            }

            var result = new NavigationTreeItemEditList { RaiseListChangedEvents = false };

            foreach (var dto in select)
            {
                // Branches are checked with BranchPermissions rather than TaxPayerPermissions.
                if (!SC.Obj.IsGrantForTaxPayer(BranchPermissions.Show, dto.Id)) continue;

                // parentTaxPayerId is passed as the head id, which links each branch node to its
                // head taxpayer.
                var rs = NavigationTreeItemEditFactory.GetTaxPayer(dto, parentTaxPayerId, false);

                var childs = new NavigationTreeItemEditList();
                // GetAllReportStreams already loads the branch's streams and marks the node; the
                // next two lines load the same list again and mark it again.
                var reports = GetAllReportStreams(criteria, dto, isForBranch: true);
                LoadProperty(reports, NavigationTreeItemEdit.ChildsProperty, SelectReportStreams(taxPayerId: dto.Id, withoutArchive: criteria.WithoutArchive, itemType: null, sortType: criteria.SortTypeRs, sortByAsc: criteria.SortByAscRs));
                MarkAsChild(reports);

                childs.Add(reports);
                // Branch nodes get only report streams and executives; they get no nested branch
                // groups.
                childs.Add(GetAllExecutive(dto, isForBranch: true));

                // The child list is attached with its default event setting, unlike the top-level
                // taxpayer lists.
                LoadProperty(rs, NavigationTreeItemEdit.ChildsProperty, childs);
                MarkAsChild(rs);

                result.Add(rs);
            }

            result.RaiseListChangedEvents = true;
            return result;
        }

        /// <summary>
        /// получает список ДЛ/представителей
        /// </summary>
        /// <param name="dto">DTO субъекта</param>
        /// <returns>список ДЛ/представителей</returns>
        NavigationTreeItemEdit GetAllExecutive(B2NTaxPayer dto, bool isForBranch)
        {
            // The executives group carries no children here; only its Id, type, label, taxpayer
            // and TreeName are set.
            var father = new NavigationTreeItemEdit();
            LoadProperty(father, NavigationTreeItemEdit.IdProperty, Guid.Parse("B4531CA7-0D6D-4BF3-891B-3AFB03A1E79E"));
            LoadProperty(father, NavigationTreeItemEdit.ItemTypeProperty, NavigatorItemType.AllExecutive);
            LoadProperty(father, NavigationTreeItemEdit.LabelProperty, "Должностные лица и представители");
            LoadProperty(father, NavigationTreeItemEdit.TaxPayerIdProperty, dto.Id);
            // "ДЛОП" marks a branch's executives group and "ДЛ" a head taxpayer's, giving the same
            // fixed Id distinct tree names.
            LoadProperty(father, NavigationTreeItemEdit.TreeNameProperty, $"{dto.Id}_{(isForBranch ? "ДЛОП" : "ДЛ")}");
            LoadProperty(father, NavigationTreeItemEdit.LicDecorProperty, SolvPower.None);
            MarkAsChild(father);
            return father;
        }
        #endregion Private methods
    }
}
