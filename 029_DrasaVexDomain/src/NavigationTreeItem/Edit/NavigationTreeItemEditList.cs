/*
 * Holds the editable CSLA list of navigator nodes, plus the static loaders that fill it. Each
 * loader packs its arguments into a criteria object and calls DataPortal.Fetch. The ObjectFactory
 * attribute sends that call to the named list factory, and the criteria type picks which fetch
 * runs. Childs in NavigationTreeItemEdit holds this same type, so a fetched list can serve as a
 * root level or as a subtree loaded on demand.
 */
using System;
using Csla;
using Csla.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.Enums.Navigator;
using DrasaVex.Domain.NavigationTreeItem.Criteria;

namespace DrasaVex.Domain.NavigationTreeItem.Edit
{
    /// <summary>
    /// Элемент навигатора горизонтальный или вертикальный 
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigationTreeItem.Edit.NavigationTreeItemEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigationTreeItemEditList : BusinessListBase<NavigationTreeItemEditList, NavigationTreeItemEdit>
    {
        public static NavigationTreeItemEditList SelectNavigationTree(
            NavSortType sortTypeTp, bool sortByAscTp,
            NavSortType sortTypeRs, bool sortByAscRs,
            NavSortType sortTypeBr, bool sortByAscBr,
            bool withoutArchive,
            bool showClosedBranches
            ) 
        {
            // The criteria constructor takes its arguments by position. After the two leading Guid
            // values and a fixed false comes withoutArchive, then each NavSortType followed by its
            // ascending flag, in Tp, Rs, Br order, and showClosedBranches last. Swapping two pairs
            // would still compile, because the types match.
            var result =
                DataPortal.Fetch<NavigationTreeItemEditList>(
                new NavTreeDefaultCriteria(
                    default(Guid),
                    Guid.Empty,// передаем пустой Id, чтобы получить список всех доступных юр лиц
                    false,
                    withoutArchive,

                    sortTypeTp,
                    sortByAscTp,

                    sortTypeRs,
                    sortByAscRs,

                    sortTypeBr,
                    sortByAscBr,

                    showClosedBranches));
            return result;
        }

        //Обработчик загрузки пакетов отчетности для одного потока
        public static NavigationTreeItemEditList LoadReportStreamDynamic(
                System.Guid reportStreamId, System.Guid taxPayerId,
                bool withoutMonthReport, bool last4Year, NavigatorItemType? parentType,
                bool isBranch)
        {
            // parentType is nullable, so a caller can pass null; it goes unchanged into
            // ReportPackageDynamicLoadCriteria along with the other arguments, in the order shown.
            NavigationTreeItemEditList result = DataPortal.Fetch<NavigationTreeItemEditList>(
                new ReportPackageDynamicLoadCriteria(
                    reportStreamId,
                    taxPayerId,
                    withoutMonthReport,
                    last4Year,
                    parentType,
                    isBranch));
            return result;
        }

        /// <summary>
        /// Получить элементы навигатора ля выбора в форму для выбора налогоплательщика
        /// </summary>
        public static NavigationTreeItemEditList GetNavTreeItems(AddBranchOfficeCriteria criteria)
        {
            // The caller builds the criteria itself. The method only routes the fetch, and the
            // AddBranchOfficeCriteria type picks the matching factory method.
            return DataPortal.Fetch<NavigationTreeItemEditList>(criteria);
        }

        /// <summary>
        /// Обработчик загрузки потоков отчетности для корневого узла (Входящие/Исходящие)/ корневых узлов МРИ и МЕД (передача в InformationDb)
        /// </summary>
        public static NavigationTreeItemEditList LoadReportStreamsDynamic(NavigatorItemType nodeType, bool withoutArchive, NavSortType sortType, bool sortByAsc)
        {
            NavigationTreeItemEditList result = DataPortal.Fetch<NavigationTreeItemEditList>(
                    new GlobalReportStreamsCriteria(
                        nodeType,
                        withoutArchive,
                        sortType,
                        sortByAsc));
            return result; 
        }

        public static void NavigatorQueryWarm()
        {
            // The task from FetchAsync is not kept, so the method returns at once and the fetched
            // list is dropped; only starting the fetch matters here.
            DataPortal.FetchAsync<NavigationTreeItemEditList>(new DbQueryWarmCriteria());
        }
    }
}
