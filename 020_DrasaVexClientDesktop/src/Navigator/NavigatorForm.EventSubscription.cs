/*
 * Builds the navigator tree from nested item lists, connects this form to application-wide Prism
 * EventAggregator events, and asks command groups to re-query whether they can run.
 * SubscribeToEvents and UnsubscribeFromEvents register and remove the same set of handlers, and
 * both pass the call on to the first control hosted in NavigatorDetails. Most handlers first
 * compare the event's navigator id with _navigatorId, so several navigator forms can share one
 * aggregator without acting on each other's clicks. The double-click handlers raise
 * IsDoubleClickFromNavigatorDetails only while they move NavigationTree.FocusedNode, so code that
 * reacts to that focus change can read it.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.TaxPayer.Edit;
using NavigatorResources = DrasaVex.Client.Desktop.Properties.Resources;
using DrasaVex.Client.Desktop.Properties;
using DevExpress.Utils.Drawing;
using Prism.Commands;
using DevExpress.XtraEditors.ViewInfo;
using System.Windows.Forms;
using Prism.Events;


namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Appends one tree node per item under parent and descends depth-first into each item's
        /// Childs. A null list leaves parent's existing nodes untouched. A non-null list, even an
        /// empty one, clears them unless clearFlag is false. Nested calls use the default clearFlag
        /// of true, but they always run on a freshly appended node, so that clear removes nothing.
        /// Nodes flagged IsExpanded are only collected in mustBeExpandedNodes, in depth-first
        /// order, and are not expanded here.
        /// </summary>
        private void InitNavigatorRecursive(TreeListNode parent, NavigationTreeItemEditList childs, List<TreeListNode> mustBeExpandedNodes, bool clearFlag = true)
        {
            if (clearFlag && childs != null)
                parent.Nodes.Clear();

            if (childs != null)
            {
                foreach (var child in childs)
                {
                    var node = NavigationTree.AppendNode(ConvertEditToObjects(child), parent);
                    NavHelper.SetNodeImageIndex(node);

                    // Shows an expand button on a node that has no child nodes yet, for items
                    // whose children are loaded later; NotShowExpandIcon suppresses the button
                    // even for such items.
                    if (child.IsDynamicLoadChilds && !child.NotShowExpandIcon)
                        node.HasChildren = true;

                    if (child.IsExpanded)
                        mustBeExpandedNodes.Add(node);

                    if (child.Childs != null)
                        InitNavigatorRecursive(node, child.Childs, mustBeExpandedNodes);

                }
            }
        }


        #region RaiseCanExecute

        /// <summary>
        /// Lets the three executive commands re-evaluate CanExecute, for example after the focused
        /// node has changed.
        /// </summary>
        private void RaiseCanExecuteExecutive()
        {
            AddExecutiveCommand.RaiseCanExecuteChanged();
            EditExecutiveCommand.RaiseCanExecuteChanged();
            DeleteExecutiveCommand.RaiseCanExecuteChanged();
        }

        #endregion





        #region EventSubscribtion

        /// <summary>
        /// Resolves the shared aggregator from the service locator on each call. Every Subscribe
        /// here has a matching Unsubscribe in UnsubscribeFromEvents, so a handler added to one
        /// method must be added to the other as well.
        /// </summary>
        private void SubscribeToEvents()
        {
            var ea = ServiceLocator.Current.GetInstance<EventAggregator>();

            var navigatorTaxPayerDoubleClickEvent = ea.GetEvent<NavigatorTaxPayerDoubleClickEvent>();
            navigatorTaxPayerDoubleClickEvent.Subscribe(NavigatorTaxPayerDoubleClickHandler);

            var navigatorTaxPayerDetailsDoubleClickEvent = ea.GetEvent<NavigatorTaxPayerDetailsDoubleClickEvent>();
            navigatorTaxPayerDetailsDoubleClickEvent.Subscribe(NavigatorTaxPayerDetailsDoubleClickHandler);

            var navigatorReportStreamDoubleClickEvent = ea.GetEvent<NavigatorReportStreamDoubleClickEvent>();
            navigatorReportStreamDoubleClickEvent.Subscribe(NavigatorReportStreamDoubleClickEventHandler);

            var navigatorReportStreamDetailsDoubleClickEvent = ea.GetEvent<NavigatorReportStreamDetailsDoubleClickEvent>();
            navigatorReportStreamDetailsDoubleClickEvent.Subscribe(NavigatorReportStreamDetailsDoubleClickEventHandler);

            var navigatorReportPeriodDoubleClickEvent = ea.GetEvent<NavigatorReportPeriodDoubleClickEvent>();
            navigatorReportPeriodDoubleClickEvent.Subscribe(NavigatorReportPeriodDoubleClickEventHandler);

            var navigatorReportSlotDoubleClickEvent = ea.GetEvent<NavigatorReportSlotDoubleClickEvent>();
            navigatorReportSlotDoubleClickEvent.Subscribe(NavigatorReportSlotDoubleClickEventHandler);


            var navigatorExecOrEnvoyDoubleClickEvent = ea.GetEvent<NavigatorExecOrEnvoyDoubleClickEvent>();
            navigatorExecOrEnvoyDoubleClickEvent.Subscribe(NavigatorExecOrEnvoyDoubleClickEventHandler);

            var navigatorDetailsFocusedRowChangeEvent = ea.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
            navigatorDetailsFocusedRowChangeEvent.Subscribe(NavigatorDetailsFocusedRowChangeEventHandler);

            var navigatorListKeyDownEvent = ea.GetEvent<NavigatorListKeyDownEvent>();
            navigatorListKeyDownEvent.Subscribe(NavigatorListKeyDownEventHandler);

            // Only a form with _isFromFavorite set listens for favorite clicks.
            // UnsubscribeFromEvents tests the same field, so it must keep its value between the
            // two calls.
            if (_isFromFavorite)
            {
                var favoriteNavigatorClickEvent = ea.GetEvent<FavoriteNavigatorClickEvent>();
                favoriteNavigatorClickEvent.Subscribe(FavoriteNavigatorClickEventHandler);
            }
            var favoriteAddDragDropEvent = ea.GetEvent<FavoriteAddDragDropEvent>();
            favoriteAddDragDropEvent.Subscribe(FavoriteAddDragDropEventHandler);

            var navigatorBranchOfficeDoubleClickEvent = ea.GetEvent<NavigatorBranchOfficeDoubleClickEvent>();
            navigatorBranchOfficeDoubleClickEvent.Subscribe(NavigatorBranchOfficeDoubleClickEventHandler);

            var optionsChangedEvent = ea.GetEvent<OptionsChangedEvent>();
            optionsChangedEvent.Subscribe(OptionsChangedEventHandler);

            var navigatorRefreshEvent = ea.GetEvent<NavigatorRefreshEvent>();
            navigatorRefreshEvent.Subscribe(NavigatorRefreshEventHandler);

            var globalReportStreamsDoubleClickEvent = ea.GetEvent<GlobalReportStreamsDoubleClickEvent>();
            globalReportStreamsDoubleClickEvent.Subscribe(GlobalReportStreamsDoubleClickEventHandler);

            // Only the first hosted control is checked. If it implements INavEventSubscriber, it
            // subscribes together with this form.
            if (NavigatorDetails.Controls.Count > 0 && NavigatorDetails.Controls[0] is INavEventSubscriber)
                (NavigatorDetails.Controls[0] as INavEventSubscriber).SubscibeToEvents();
        }



        /// <summary>
        /// Focuses the tree node whose "ID" column, compared as a string, equals args.Id. Both
        /// sides go through ToString, so a Guid on one side and a string on the other still match
        /// when their text is the same. The wait cursor is restored in the finally block even if
        /// the search throws.
        /// </summary>
        private void GlobalReportStreamsDoubleClickEventHandler(GlobalReportStreamsDoubleClickEventArgs args)
        {
            if (args.NavigatorId != _navigatorId) return;
            IsDoubleClickFromNavigatorDetails = true;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                NavigationTree.FocusedNode = NavigationTree.FindNode(n => n["ID"].ToString() == args.Id.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            IsDoubleClickFromNavigatorDetails = false;
        }

        /// <summary>
        /// The two flags are checked independently: one event can rebuild the tree, reload the
        /// report slot list, do both or do neither.
        /// </summary>
        private void OptionsChangedEventHandler(OptionsChangedEventArgs e)
        {
            if (e.NavTreeMustRefresh)
                InitNavigator();

            if (e.NavDetailMustRefresh)
                RefreshReportSlotList();
        }

        /// <summary>
        /// Unlike the other handlers, this one acts only when the id differs from _navigatorId, so
        /// the navigator that raised the refresh does not rebuild itself here; every other
        /// navigator does.
        /// </summary>
        private void NavigatorRefreshEventHandler(NavigatorRefreshEventArgs e)
        {
            if (e.NavigatorId != _navigatorId)
                InitNavigator();
        }


        /// <summary>
        /// Before the focus moves, this records the selected details id and whether this is a back
        /// step. Code running during the focus change can then see where the user came from.
        /// PrevSelectedIdInNavigatorDetails returns to Guid.Empty afterwards, but IsBackNavigation
        /// keeps its value until the next event of this kind.
        /// </summary>
        private void NavigatorBranchOfficeDoubleClickEventHandler(NavigatorBranchOfficeDoubleClickEventArgs args)
        {
            if (args.NavigatorId != _navigatorId) return;
            IsDoubleClickFromNavigatorDetails = true;
            PrevSelectedIdInNavigatorDetails = args.NavigationId;
            IsBackNavigation = (args.Type == NavigatorItemType.BackNavigation);

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Only the two listed item types move the focus. For any other type, the flags are
                // set and reset with no node change in between.
                switch (args.Type)
                {
                    case NavigatorItemType.BackNavigation:
                        // Steps up one level from the currently focused node, which makes the
                        // details pane's back entry mirror the tree's hierarchy.
                        NavigationTree.FocusedNode = NavigationTree.FocusedNode.ParentNode;
                        break;
                    case NavigatorItemType.OneTaxPayer:
                        // Matches on TaxPayerId, not NavigationId, against the tree's "ID" column,
                        // using the same string comparison as the global report stream handler.
                        NavigationTree.FocusedNode = NavigationTree.FindNode(n => n["ID"].ToString() == args.TaxPayerId.ToString());
                        break;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            PrevSelectedIdInNavigatorDetails = Guid.Empty;
            IsDoubleClickFromNavigatorDetails = false;
        }

        /// <summary>
        /// Removes exactly the handlers added in SubscribeToEvents, with the same _isFromFavorite
        /// condition for the favorite click.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            var ea = ServiceLocator.Current.GetInstance<EventAggregator>();

            var navigatorTaxPayerDoubleClickEvent = ea.GetEvent<NavigatorTaxPayerDoubleClickEvent>();
            navigatorTaxPayerDoubleClickEvent.Unsubscribe(NavigatorTaxPayerDoubleClickHandler);

            var navigatorTaxPayerDetailsDoubleClickEvent = ea.GetEvent<NavigatorTaxPayerDetailsDoubleClickEvent>();
            navigatorTaxPayerDetailsDoubleClickEvent.Unsubscribe(NavigatorTaxPayerDetailsDoubleClickHandler);

            var navigatorReportStreamDoubleClickEvent = ea.GetEvent<NavigatorReportStreamDoubleClickEvent>();
            navigatorReportStreamDoubleClickEvent.Unsubscribe(NavigatorReportStreamDoubleClickEventHandler);

            var navigatorReportStreamDetailsDoubleClickEvent = ea.GetEvent<NavigatorReportStreamDetailsDoubleClickEvent>();
            navigatorReportStreamDetailsDoubleClickEvent.Unsubscribe(NavigatorReportStreamDetailsDoubleClickEventHandler);

            var navigatorReportPeriodDoubleClickEvent = ea.GetEvent<NavigatorReportPeriodDoubleClickEvent>();
            navigatorReportPeriodDoubleClickEvent.Unsubscribe(NavigatorReportPeriodDoubleClickEventHandler);

            var navigatorReportSlotDoubleClickEvent = ea.GetEvent<NavigatorReportSlotDoubleClickEvent>();
            navigatorReportSlotDoubleClickEvent.Unsubscribe(NavigatorReportSlotDoubleClickEventHandler);




            var navigatorExecOrEnvoyDoubleClickEvent = ea.GetEvent<NavigatorExecOrEnvoyDoubleClickEvent>();
            navigatorExecOrEnvoyDoubleClickEvent.Unsubscribe(NavigatorExecOrEnvoyDoubleClickEventHandler);

            var navigatorDetailsFocusedRowChangeEvent = ea.GetEvent<NavigatorDetailsFocusedRowChangeEvent>();
            navigatorDetailsFocusedRowChangeEvent.Unsubscribe(NavigatorDetailsFocusedRowChangeEventHandler);

            var navigatorListKeyDownEvent = ea.GetEvent<NavigatorListKeyDownEvent>();
            navigatorListKeyDownEvent.Unsubscribe(NavigatorListKeyDownEventHandler);


            if (_isFromFavorite)
            {
                var favoriteNavigatorClickEvent = ea.GetEvent<FavoriteNavigatorClickEvent>();
                favoriteNavigatorClickEvent.Unsubscribe(FavoriteNavigatorClickEventHandler);
            }

            var favoriteAddDragDropEvent = ea.GetEvent<FavoriteAddDragDropEvent>();
            favoriteAddDragDropEvent.Unsubscribe(FavoriteAddDragDropEventHandler);

            var navigatorBranchOfficeDoubleClickEvent = ea.GetEvent<NavigatorBranchOfficeDoubleClickEvent>();
            navigatorBranchOfficeDoubleClickEvent.Unsubscribe(NavigatorBranchOfficeDoubleClickEventHandler);

            var optionsChangedEvent = ea.GetEvent<OptionsChangedEvent>();
            optionsChangedEvent.Unsubscribe(OptionsChangedEventHandler);

            var navigatorRefreshEvent = ea.GetEvent<NavigatorRefreshEvent>();
            navigatorRefreshEvent.Unsubscribe(NavigatorRefreshEventHandler);

            var globalReportStreamsDoubleClickEvent = ea.GetEvent<GlobalReportStreamsDoubleClickEvent>();
            globalReportStreamsDoubleClickEvent.Unsubscribe(GlobalReportStreamsDoubleClickEventHandler);



            // Passes the unsubscribe on to the same hosted control that SubscribeToEvents reached,
            // again checking only Controls[0].
            if (NavigatorDetails.Controls.Count > 0 && NavigatorDetails.Controls[0] is INavEventSubscriber)
                (NavigatorDetails.Controls[0] as INavEventSubscriber).UnsubscribeFromEvents();
        }




        #endregion



        #region RaiseCanExecuteGlobal
        /// <summary>
        /// Refreshes CanExecute for every command group in one call: report stream, tax payer,
        /// executive, document and group document.
        /// </summary>
        private void RaiseCanExecute()
        {
            RaiseCanExecuteReportStream();
            RaiseCanExecuteTaxPayer();
            RaiseCanExecuteExecutive();
            RaiseDocCanExecute();
            RaiseGroupDocCanExecute();
        }
        #endregion
    }
}
