/*
 * Context-menu and ribbon click handlers for the navigator form. Most of them only await the
 * matching async command's Execute, so the real work lives in those command objects. The rest act
 * directly. Favorites handlers publish or consume Prism events through the EventAggregator from
 * the service locator, and move the focus in NavigationTree. The FSS, CRS, OFR and alcohol-packet
 * handlers create a helper object on each click, run it on SelectedReportSlot or
 * SelectedReportSlots, and refresh the slot list afterwards. The mouse-move handler starts a
 * tree-node drag once the pointer leaves the system drag rectangle around the press point kept in
 * _downHitInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Csla;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.Events;
using RENBERIO.SysLib;
using DrasaVex.Client.Interface;
using DrasaVex.Client.ExternalComm.FSS;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using RENBERIO.Report;
using Prism.Events;
using SevenZipExtractor;
using Column = DevExpress.XtraGrid.Columns.GridColumn;
using FileMode = System.IO.FileMode;
using Image = System.Drawing.Image;
using DevExpress.XtraTreeList;
using System.Drawing;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        /// <summary>
        /// These handlers are async void because the BarManager ItemClick signature returns void.
        /// An exception escaping Execute after the await is rethrown on the UI synchronization
        /// context, not returned to any caller.
        /// </summary>
        private async void ContextDeleteReportStreamItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await DeleteReportStreamCommand.Execute();
        }

        /// <summary>
        /// Adding and editing a document both run OpenDocCommand with no arguments, so any
        /// difference between the two cases must come from the command's own state.
        /// </summary>
        private async void ContextAddDocumentItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OpenDocCommand.Execute();
        }

        private async void ContextEditDocItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OpenDocCommand.Execute();
        }

        private async void ContextDeleteDocItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await RemoveDocCommand.Execute();
        }

        /// <summary>
        /// Each status item maps one-to-one onto its own status command; the handler passes nothing
        /// and adds no checks.
        /// </summary>
        private async void ContextReadyStatusItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ReadyStatusCommand.Execute();
        }

        private async void ContextInProgressStatusItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await InProgressStatusCommand.Execute();
        }

        private async void ContextPassedStatusItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await PassedStatusCommand.Execute();
        }

        private async void ContextPrintDocItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await PrintDocCommand.Execute();
        }

        private async void ContextExportToXmlItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ExportDocCommand.Execute();
        }

        private async void ContextExportToRawItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ExportRawCommand.Execute();
        }

        private async void ContextImportToDoc_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ImportToDocCommand.Execute();
        }

        private async void ContextEditExecutiveItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await EditExecutiveCommand.Execute();
        }

        private async void ContextDeleteExecutiveItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await DeleteExecutiveCommand.Execute();
        }

        /// <summary>
        /// Each KELite ribbon button is bound to exactly one KELite command. The news button goes
        /// to KELite_News_Command.
        /// </summary>
        private async void KELite_Check_Button_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_Check_Command.Execute();
        }

        private async void KELite_Options_Button_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_Options_Command.Execute();
        }

        private async void GetNews_Ribbon_Button_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_News_Command.Execute();
        }

        private async void KELite_Send_Button_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_Send_Command.Execute();
        }

        private async void KELite_Send_PFR_Button_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_Send_PFR_Command.Execute();
        }

        private async void KELite_Info_Button_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_Info_Command.Execute();
        }

        private async void KELite_Link_Button_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_Link_Command.Execute();
        }        
        
        private void bbiAddFavorite_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The node is added to favorites before the event is published, so subscribers see the
            // favorite already stored.
            OnAddNodeInFavorite(NavigationTree.FocusedNode);
            var ee = ServiceLocator.Current.GetInstance<EventAggregator>();
            var eve = ee.GetEvent<NavigatorFavoriteClickEvent>();
            // The event carries this navigator's _navigatorId, so subscribers can tell which
            // navigator instance the click came from.
            eve.Publish(new NavigatorFavoriteClickEventArgs { FocusedItem = NavigationTree.FocusedNode, ObjectId = _navigatorId });
        }

        private void FavoriteNavigatorClickEventHandler(FavoriteNavigatorClickEventArgs obj)
        {
            // Every navigator form receives this event, and the window Handle in the payload picks
            // the single target form; all others return at once.
            if (obj.FormHandle != Handle)
                return;

            // Snapshot of the tree's nodes at this moment; nodes created later by expanding a
            // parent are not in it.
            List<TreeListNode> treeList = NavigationTree.GetNodeList();
            // Four fixed item ids take the else branch, where the target is searched only among
            // direct children of its parent. Any other id is searched in the whole node list.
            if (obj.FavoriteInfoObject.ItemId != Guid.Parse("C2C1018D-A286-47A3-AEDC-3DAC2D6D62D5") && obj.FavoriteInfoObject.ItemId != Guid.Parse("B4531CA7-0D6D-4BF3-891B-3AFB03A1E79E") && obj.FavoriteInfoObject.ItemId != Guid.Parse("8C3F5AF6-8648-4AA6-ADEE-3DE46B1BCBB0") && obj.FavoriteInfoObject.ItemId != Guid.Parse("FC86B599-4855-4634-9C75-40DB5B3EBD2D"))
            {

                // Guid.Parse runs on the string form of each visited node's "ID", so every node
                // checked before a match must hold a value that parses as a GUID.
                var finalDocuments = treeList.FirstOrDefault(c => Guid.Parse(c["ID"].ToString()) == obj.FavoriteInfoObject.ItemId);
                if (finalDocuments != null)
                {
                    // Found on the first pass: the node is focused and expanded, and no event is
                    // published.
                    NavigationTree.FocusedNode = finalDocuments;
                    NavigationTree.FocusedNode.Expanded = true;
                }
                else
                {
                    // Not found directly: the parent (matched by ParentItemId) is expanded, then
                    // the node list is read again so any child nodes the expansion adds are
                    // included in the second search.
                    var firstOrDefault = treeList.FirstOrDefault(c => Guid.Parse(c["ID"].ToString()) == obj.FavoriteInfoObject.ParentItemId);
                    if (firstOrDefault != null)
                    {
                        firstOrDefault.Expanded = true;
                        var defaultNode = NavigationTree.GetNodeList();
                        TreeListNode firstDocuments;
                        // For "ReportFolder" items both the ID and the LABEL must match ItemName.
                        // Other item types try an ID-only match, then an ID-plus-label match.
                        if (obj.FavoriteInfoObject.NavigatorItemType == "ReportFolder")
                            firstDocuments =
                                defaultNode.FirstOrDefault(
                                    c =>
                                        Guid.Parse(c["ID"].ToString()) == obj.FavoriteInfoObject.ItemId &&
                                        c["LABEL"].ToString() == obj.FavoriteInfoObject.ItemName);
                        else
                        {
                            firstDocuments = defaultNode.FirstOrDefault(c => Guid.Parse(c["ID"].ToString()) == obj.FavoriteInfoObject.ItemId)
                                             ?? defaultNode.FirstOrDefault(
                                                 c =>
                                                     Guid.Parse(c["ID"].ToString()) == obj.FavoriteInfoObject.ItemId &&
                                                     c["LABEL"].ToString() == obj.FavoriteInfoObject.ItemName);

                        }

                        // FocusedNode is assigned even when the search returned null, which is why
                        // both following steps check it for null.
                        NavigationTree.FocusedNode = firstDocuments;
                        if (NavigationTree.FocusedNode != null)
                            NavigationTree.FocusedNode.Expanded = true;

                        // A DocumentId is only forwarded when the focused node sits at Level 5
                        // (root nodes are level 0). FavoriteJerkSlotEvent then carries that
                        // DocumentId to its subscribers.
                        if (NavigationTree.FocusedNode != null)
                            if (obj.FavoriteInfoObject.DocumentId != null && NavigationTree.FocusedNode.Level == 5)
                            {
                                var ee = ServiceLocator.Current.GetInstance<EventAggregator>();
                                var eve = ee.GetEvent<FavoriteJerkSlotEvent>();
                                eve.Publish(new FavoriteJerkSlotEventArgs { DocumentId = obj.FavoriteInfoObject.DocumentId.Value });
                            }
                    }
                }
            }
            else
            {

                // FindNode casts the raw "ID" cell straight to Guid, so this path needs the
                // parent's ID stored as a boxed Guid rather than a string.
                TreeListNode firstOrDefault = NavigationTree.FindNode(c => (Guid)c["ID"] == obj.FavoriteInfoObject.ParentItemId);
                if (firstOrDefault != null)
                {
                    // Only the parent's direct children are searched here. If the child is absent,
                    // focus stays where it was.
                    var treeListNode = firstOrDefault.Nodes.FirstOrDefault(
                        c => Guid.Parse(c["ID"].ToString()) == obj.FavoriteInfoObject.ItemId);
                    if (treeListNode != null)
                    {
                        NavigationTree.FocusedNode = treeListNode;
                        NavigationTree.FocusedNode.Expanded = true;
                    }
                }
            }

            var e = ServiceLocator.Current.GetInstance<EventAggregator>();

            // When the form was opened from a favorite, the handler unsubscribes itself after one
            // run, whether or not a node was found, so later favorite clicks do not reach it.
            if (_isFromFavorite)
            {
                var eve = e.GetEvent<FavoriteNavigatorClickEvent>();

                eve.Unsubscribe(FavoriteNavigatorClickEventHandler);
            }
        }

        /// <summary>
        /// Drag-and-drop into favorites is handled only by the active MDI child. A form with no
        /// ParentForm always handles it.
        /// </summary>
        private void FavoriteAddDragDropEventHandler(FavoriteAddDragDropEventArgs obj)
        {
            var form = ParentForm;
            if (form != null && form.ActiveMdiChild != this) { return; }

            // A tree node takes priority over a report slot; if both are null the event is
            // ignored.
            if (obj.TreeNodeObject != null)
            {
                OnAddNodeInFavorite(obj.TreeNodeObject);
                return;
            }

            if (obj.ReportSlotObject != null)
                OnAddNodeInFavorite(obj.ReportSlotObject);
        }

        /// <summary>
        /// The ribbon button and the context item both run InstantiateDocCommand. The context item
        /// adds a confirmation step first.
        /// </summary>
        private async void bbiNewDocInstance_ItemClick(object sender, ItemClickEventArgs e)
        {
            await InstantiateDocCommand.Execute();
        }

        private async void ContextOpenInReadonly_ItemClick(object sender, ItemClickEventArgs e)
        {
            await OpenReadonlyCommand.Execute();
        }

        private void ContextConvertCRS_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Documents still InProgress are refused with a warning, and no import is attempted.
            if (SelectedReportSlot.DocStatus == DocumentStatus.InProgress)
            {
                XtraMessageBox.Show("Для формирования файла необходимо в документе заполнить две первые вкладки, произвести расчёт," + System.Environment.NewLine +
                                    " сохранить документ и перевести в состояние \"Готов к сдаче\".", "Конвертер в XML-файл сведений из Excel-файла", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A new ImportExcelBD is built for every click, so no import state carries over
            // between runs.
            ImportExcelBD classimp = new ImportExcelBD();
            classimp.Import_CRS(SelectedReportSlot, true);
        }

        private void ContextOFRPacket_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateCRSTransportContainer();
        }
        private void CreateCRSTransportContainer()
        {
            // flagCRS becomes true if any selected slot has DocFormNum "830"; it does not require
            // all of them to.
            bool flagCRS = false;
            OFRpacket Packet = new OFRpacket();

            foreach (NavigatorReportSlotInfo ReportSlot in SelectedReportSlots)
            {
                if (ReportSlot.DocFormNum == "830")
                {
                    flagCRS = true;
                }
            }

            // Group processing is refused when several slots are selected and none is form "830".
            if (SelectedReportSlots.Count > 1 && !flagCRS)
            {

                MessageBox.Show("Групповое формирование транспортных контейнеров работает только с отчетами <О направлении информации о клиентах-иностранных НП в ИНО>", "Сформировать транспортный контейнер");
                return;
            }
            // Example: three slots selected, one with form "830". flagCRS is true, so Execute_Many
            // receives all three, including the other two.
            if (SelectedReportSlots.Count > 1)
            {
                if (flagCRS)
                {
                    Packet.Execute_Many(SelectedReportSlots);
                    return;
                }
            }

            // The single-selection path uses SelectedReportSlot rather than the list.
            Packet.Execute(SelectedReportSlot);

        }

        private void ContextAlcoPacket_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A new Alco_Sign is created for each click and run on the single selected slot only.
            var ps = new Alco_Sign();
            ps.Execute(SelectedReportSlot);
        }

        private void ContextFssSend_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The previous cursor is saved so the finally block can restore it after the wait
            // cursor, whether sending succeeds or throws.
            var old = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                // SmartTextWrap is a static XtraMessageBox setting. It is switched on for this
                // operation and reset in finally so message boxes elsewhere keep their normal
                // wrapping.
                XtraMessageBox.SmartTextWrap = true;

                // OKVED-confirmation documents go through OkvedConfirmHelper instead of Fss_Send.
                if (SelectedReportSlot.DocFormTypeId == B2Constants.FssConfirmOkvedTypeId)
                {
                    var changed = OkvedConfirmHelper.OkvedConfirm(SelectedReportSlot, this);
                    // The list is refreshed before the early return, so the slot's state is shown
                    // even when nothing changed and no query is offered.
                    RefreshReportSlotListView();
                    if (!changed) { return; }
                    if (XtraMessageBox.Show("Запросить сведения о документообороте с ФСС?", "Баланс-2Н",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        OkvedConfirmHelper.GetResult(SelectedReportSlot, this);
                    }
                    RefreshReportSlotListView();
                }
                else
                {
                    var fssSend = new Fss_Send();
                    // Execute returns whether sending completed. Only then is the user offered an
                    // immediate request for the exchange result, followed by another refresh.
                    var doneSend = fssSend.Execute(SelectedReportSlot);
                    RefreshReportSlotListView();
                    if (doneSend)
                    {
                        if (XtraMessageBox.Show("Запросить информацию о результатах документооборота с ФСС?", "Баланс-2Н", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            var fssInfo = new Fss_Info();
                            fssInfo.Execute(SelectedReportSlot);
                        }

                        RefreshReportSlotListView();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the send path is logged with its details and reported to the
                // user as a generic warning instead of propagating out of the click handler.
                _logger.Error(ex, "Ошибка при отправке документа в ФСС");

                XtraMessageBox.SmartTextWrap = true;
                XtraMessageBox.Show("Ошибка при отправке документа в ФСС", "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                XtraMessageBox.SmartTextWrap = false;
            }
            finally
            {
                XtraMessageBox.SmartTextWrap = false;
                Cursor = old;
            }
        }

        /// <summary>
        /// Same branching as sending, but it only queries results: OKVED-confirmation documents go
        /// through OkvedConfirmHelper.GetResult, all others through Fss_Info.
        /// </summary>
        private void ContextFssInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            var old = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                XtraMessageBox.SmartTextWrap = true;

                if (SelectedReportSlot.DocFormTypeId == B2Constants.FssConfirmOkvedTypeId)
                {
                    OkvedConfirmHelper.GetResult(SelectedReportSlot, this);
                    RefreshReportSlotListView();
                }
                else
                {
                    var fssInfo = new Fss_Info();

                    fssInfo.Execute(SelectedReportSlot);
                    RefreshReportSlotListView();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and shown as a warning; the cursor and wrap setting are
                // still restored in finally.
                _logger.Error(ex, "Ошибка при получении сведений о документообороте ФСС");
                XtraMessageBox.Show("Ошибка при получении сведений о документообороте ФСС", "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                XtraMessageBox.SmartTextWrap = false;
                Cursor = old;
            }
        }

        private async void ContextInstantiateItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // One specific form id needs an explicit Yes before instantiation. Any other answer
            // returns without running the command.
            if (SelectedReportSlot.DocFormId == Guid.Parse("ba870347-72a0-41b8-a572-302f05b9e692"))
            {
                if (XtraMessageBox.Show(
                    "Вы уверенны, что хотите использовать данные имеющейся формы <Сведения о коммерческих и некоммерческих организациях> ранее представленной в составе формы Ф6ИООД, как начальные значения при представлении формы <Сведения о коммерческих и некоммерческих организациях и орфных образованиях>" +
                     Environment.NewLine + "РЕКОМЕНДУЕТСЯ ДЕЛАТЬ ЭТО ТОЛЬКО В ЗАПОЛНЕННЫХ ДОКУМЕНТАХ И В ПЕРВУЮ ОЧЕРЕДЬ ДЛЯ ЗАПОЛНЕНИЯ СВЕДЕНИЙ О ФОРМАХ СОБСТВЕННОСТИ И ВИДАХ ОКВЭД", "Баланс-2Н",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }

            await InstantiateDocCommand.Execute();
        }
        private void NavigationTree_MouseMove(object sender, MouseEventArgs e)
        {
            TreeList tView = sender as TreeList;

            // _downHitInfo holds the hit info of the press; a drag is considered only while the
            // left button is held and a press was recorded.
            if (e.Button == MouseButtons.Left && (_downHitInfo != null))
            {
                Size dragSize = SystemInformation.DragSize;
                // The rectangle is centred on the press point with the system drag size. Example:
                // DragSize 4x4 and a press at (100,50) give a rectangle from (98,48) to (102,52),
                // so moving to (103,50) starts the drag.
                Rectangle dragRect = new Rectangle(new Point(_downHitInfo.MousePoint.X - dragSize.Width / 2,
                     _downHitInfo.MousePoint.Y - dragSize.Height / 2), dragSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // start
                    TreeListNode node = _downHitInfo.Node;
                    // The drag starts only when the handler is attached to a TreeList and the
                    // press landed on a node.
                    if (tView != null && node != null)
                        tView.DoDragDrop(node, DragDropEffects.Move);


                    // Clearing the hit info makes each press start at most one drag. Marking the
                    // DX mouse args as handled stops the tree from processing this move further.
                    _downHitInfo = null; // Reset
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }
    }
}
