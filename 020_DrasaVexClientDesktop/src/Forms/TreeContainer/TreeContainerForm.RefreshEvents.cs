/*
 * Reloads the form's document-group list and forwards navigator refresh events to RefreshAsync.
 * The event handler and RefreshDocumentGroups both pick one of four DocumentGroupCriteria shapes
 * from _opts.FormType, fetch a DocumentGroupInfoList through the CSLA data portal and bind it to
 * bindingSource1. Both read shared form state: _opts, _mode, _filter, and the NavigatorFilter
 * string in local settings. Only RefreshDocumentGroups calls RestoreSelected after binding, and
 * only the event handler shows a wait form.
 */
using System;
using System.Threading.Tasks;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer {
    public partial class TreeContainerForm {
        /// <summary>
        /// Static helper that reads a grid column's VisibleIndex, usable as a method-group key
        /// selector.
        /// </summary>
        static int GetVisibleIndex(DevExpress.XtraGrid.Columns.GridColumn c) => c.VisibleIndex;

        /// <summary>
        /// Handles a child-refresh event by refetching the document-group list and replacing
        /// bindingSource1's data source. The criteria are rebuilt from current state on every call.
        /// </summary>
        public async Task NodeFormChildRefresh_FormEv(object sender, Client.Main.Controller.Event.B2NodeChildRefreshEventArgs args)
        {
            // Only Document items trigger a reload; any other item type leaves the list untouched.
            if (args.ItemType != Domain.Enums.NavigatorItemType.Document) return;

            // The using block disposes the wait form once the awaited fetch finishes or throws, so
            // it stays up for the whole server call.
            using (var ws = UserInterface.WaitFormManager.Show("... Идет формирование списка ...")) {
                // In the first three branches, character 3 of NavigatorFilter is mapped to two
                // flags: '1' sets last4Year and '2' sets excludedArchive, so at most one of them
                // is true. Character 1 equal to '1' sets excludedMonth. The string must be at
                // least four characters long, or the indexer throws.
                if (_opts.FormType == Domain.Enums.TreeContainerNodeTypes.RootDocGroupListForRoot ||
                    _opts.FormType == Domain.Enums.TreeContainerNodeTypes.RootDocGroupListForChief) 
                    bindingSource1.DataSource = await Csla.DataPortal.FetchAsync<Domain.DocumentGroup.Info.DocumentGroupInfoList>(
                        new Domain.DocumentGroup.Criteria.DocumentGroupCriteria(_mode, null, null, taxPayerId: _opts.TaxPayerId, onlyExist: _opts.OnlyExist,
                            last4Year: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '1',
                            excludedMonth: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[1] == '1',
                            excludedArchive: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '2',
                            filter: _filter.GetServerFilter()));
                else if (_opts.FormType == Domain.Enums.TreeContainerNodeTypes.RootDocGroupGeneral) 
                    bindingSource1.DataSource = await Csla.DataPortal.FetchAsync<Domain.DocumentGroup.Info.DocumentGroupInfoList>(
                        new Domain.DocumentGroup.Criteria.DocumentGroupCriteria(_mode, null, null, null, null, (Guid?)_opts.ReportStreamId, null, _opts.OnlyExist,
                            last4Year: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '1',
                            excludedMonth: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[1] == '1',
                            excludedArchive: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '2',
                            filter: _filter.GetServerFilter()));
                else if (_opts.FormType == Domain.Enums.TreeContainerNodeTypes.DocGroupCorrect ||
                         _opts.FormType == Domain.Enums.TreeContainerNodeTypes.DocFormListToCreate ||
                         _opts.FormType == Domain.Enums.TreeContainerNodeTypes.DocGroupFromBalance)
                    bindingSource1.DataSource = await Csla.DataPortal.FetchAsync<Domain.DocumentGroup.Info.DocumentGroupInfoList>(
                        new Domain.DocumentGroup.Criteria.DocumentGroupCriteria(_mode, null, null, null, null, null, null, onlyExist: true,
                        last4Year: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '1',
                        excludedMonth: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[1] == '1',
                        excludedArchive: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '2',
                        filter: _filter.GetServerFilter()));
                else
                    bindingSource1.DataSource = await Csla.DataPortal.FetchAsync<Domain.DocumentGroup.Info.DocumentGroupInfoList>(
                        new Domain.DocumentGroup.Criteria.DocumentGroupCriteria(_mode, _opts.DocId, null, (_opts.Slot?.TaxPayerId ?? _opts.TaxPayerId), _opts.Slot?.PeriodId,
                            (_opts.Slot?.ReportStreamId ?? _opts.ReportStreamId), _opts.Slot?.DocFormId, _opts.OnlyExist,
                                last4Year: false, excludedMonth: false, excludedArchive: false,
                                filter: _filter.GetServerFilter()));
            }
        }

        /// <summary>
        /// An async void event handler, so the event source cannot await the refresh. It passes the
        /// event's ShowKrutilka and NavigatorId straight to RefreshAsync.
        /// </summary>
        public async void _services_NavigatorRefreshChild(object sender, Client.Main.Controller.Event.B2NodeChildRefreshEventArgs e) 
            => await RefreshAsync(e.ShowKrutilka, e.NavigatorId);

        /// <summary>
        /// A general navigator refresh passes false and no navigator id, whatever the event
        /// arguments carry.
        /// </summary>
        public async void _services_NavigatorRefresh(object sender, Events.NavigatorRefreshEventArgs e)
            => await RefreshAsync(false, null);

        /// <summary>
        /// Reloads the list without a wait form and then restores the selection. Because the method
        /// is async void, callers continue before the fetch completes.
        /// </summary>
        async void RefreshDocumentGroups()
        {
            // The branch order differs from the event handler, but the form types are disjoint, so
            // each type still maps to a single criteria shape.
            if (_opts.FormType == Domain.Enums.TreeContainerNodeTypes.RootDocGroupListForRoot ||
                _opts.FormType == Domain.Enums.TreeContainerNodeTypes.RootDocGroupListForChief)
                bindingSource1.DataSource = await Csla.DataPortal.FetchAsync<Domain.DocumentGroup.Info.DocumentGroupInfoList>(
                    new Domain.DocumentGroup.Criteria.DocumentGroupCriteria(_mode, null, null, taxPayerId: _opts.TaxPayerId, onlyExist: _opts.OnlyExist,
                        last4Year: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '1',
                        excludedMonth: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[1] == '1',
                        excludedArchive: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '2',
                        filter: _filter.GetServerFilter()));
            else if (_opts.FormType == Domain.Enums.TreeContainerNodeTypes.DocGroupCorrect ||
                     _opts.FormType == Domain.Enums.TreeContainerNodeTypes.DocFormListToCreate ||
                     _opts.FormType == Domain.Enums.TreeContainerNodeTypes.DocGroupFromBalance)
                bindingSource1.DataSource = await Csla.DataPortal.FetchAsync<Domain.DocumentGroup.Info.DocumentGroupInfoList>(
                    new Domain.DocumentGroup.Criteria.DocumentGroupCriteria(_mode, null, null, null, null, null, null, onlyExist: true,
                    last4Year: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '1',
                    excludedMonth: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[1] == '1',
                    excludedArchive: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '2',
                    filter: _filter.GetServerFilter()));
            else if (_opts.FormType == Domain.Enums.TreeContainerNodeTypes.RootDocGroupGeneral)
                bindingSource1.DataSource = await Csla.DataPortal.FetchAsync<Domain.DocumentGroup.Info.DocumentGroupInfoList>(
                    new Domain.DocumentGroup.Criteria.DocumentGroupCriteria(_mode, null, null, null, null, (Guid?)_opts.ReportStreamId, null, true,
                        last4Year: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '1',
                        excludedMonth: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[1] == '1',
                        excludedArchive: DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.NavigatorFilter[3] == '2',
                        filter: _filter.GetServerFilter()));
            else
                bindingSource1.DataSource = await Csla.DataPortal.FetchAsync<Domain.DocumentGroup.Info.DocumentGroupInfoList>(
                    new Domain.DocumentGroup.Criteria.DocumentGroupCriteria(_mode, _opts.DocId, null, (_opts.Slot?.TaxPayerId ?? _opts.TaxPayerId), _opts.Slot?.PeriodId,
                        (_opts.Slot?.ReportStreamId ?? _opts.ReportStreamId), _opts.Slot?.DocFormId, _opts.OnlyExist,
                            last4Year: false, excludedMonth: false, excludedArchive: false,
                            filter: _filter.GetServerFilter()));

            // Runs only after the awaited fetch has replaced the data source, so the selection is
            // reapplied to the newly bound list.
            RestoreSelected();
        }
    }
}
