/*
 * Connects the navigator's menu and context-menu clicks to command objects, mostly by awaiting
 * each command's Execute, and holds the few handlers that carry their own logic.
 * NavigationTree_MouseUp opens the popup menu only when the right-click lands on a tree row.
 * AddDocNavItemClick lets the user pick a report slot, fetches that slot, and then either creates
 * a document in it or instantiates a new report from the document already there. The branch and
 * report-set deletion paths pair a per-item rights check with a confirm, delete, refresh and
 * publish sequence over the current selection. bbXMLRosStat_ItemClick writes every fetched
 * taxpayer, with its Rosstat receiver code and leader, into a UTF-8 XML file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraGrid.Columns;
using Unity;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Properties;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Domain.DocForm.Criteria;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.File.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using Prism.Commands;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm
    {
        /// <summary>
        /// Most handlers here only forward the click to a command. Because they are async void, the
        /// menu gets control back at the first await, and nothing can observe when the command
        /// finishes.
        /// </summary>
        private async void ContextCorrectReportItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await CorrectReportCommand.Execute();
        }

        private async void ContextDebugInfoItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await DebugInfoCommand.Execute();
        }

        private async void ContextPfrPersonsItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await PfrPersonsCommand.Execute();
        }

        private async void ContextCreateFatcaPackItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await CreateFatcaPack.Execute();
        }

        private async void ContextOpenFatcaGateItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await OpenFatcaGate.Execute();
        }

        private async void ContextOpenCRSGateItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await OpenCRSGate.Execute();
        }

        private async void ContextOpenOFRGateItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await OpenOFRGate.Execute();
        }

        /// <summary>
        /// отображение контекстного меню
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavigationTree_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the right button opens the menu; other buttons leave it closed.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                var treeList = NavigationTree.ViewInfo;

                // Hit-tests the click point against the tree's view info. A click on empty space
                // gives null, so no menu appears there.
                var rowInfo = treeList.GetRowInfoByPoint(e.Location);
                // The menu is placed at Control.MousePosition, which is in screen coordinates, not
                // at e.Location, which is relative to the tree.
                if (rowInfo != null)
                    popupMenu.ShowPopup(System.Windows.Forms.Control.MousePosition);
            }
        }

        private async void ContextAddBranchOfficeItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await AddBranchCommand.Execute();
        }

        private async void biSearchInNav_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await SearchInNavCommand.Execute();
        }

        private async void bbTaxPayerDocs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await ShowTaxPayerDocsCommand.Execute();
        }
        /// <summary>
        /// Отобразить документы формируемые тек. плательщиком
        /// </summary>
        private async void ShowDocs()
        {
            // Runs the same command as bbTaxPayerDocs_ItemClick and ShowDocsTp, so all three
            // behave the same way here.
            await ShowTaxPayerDocsCommand.Execute();
        }

        /// <summary>
        /// Отрыть документы по Тек. Счету.
        /// </summary>
        private async void ShowDocsTp()
        {
            await ShowTaxPayerDocsCommand.Execute();
        }

        private async void bbImportWorkflow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await ImportWorkflowCommand.Execute();
        }


        private async void bbExportWorkflow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await ExportWorkflowCommand.Execute();
        }

        /// <summary>
        /// Экспорт списка документов в Excel
        /// </summary>
        private async void bbExportGrid_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await ExportExcelList.Execute();
        }

        private void biImportBranchPropStream_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike most handlers here, Execute is called without await, so the handler neither
            // waits for nor observes any result.
            ImportBranchPropStream.Execute();
        }

        private void biImportBranchPropDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImportBranchPropDoc.Execute();
        }

        /// <summary>
        /// Удаление выбранных документов
        /// </summary>
        private async void biDeleteDocs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The group-operation command takes the operation kind as its parameter; this handler
            // always passes DeleteDocs.
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.DeleteDocs);
        }

        private void biCreateFatcaNotification_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CreateFatcaNotification.Execute();
        }

        private void biExportBranchProp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportBranchProp.Execute();
        }

        /// <summary>
        /// Перейти на site Росстата.
        /// </summary>
        /// <param name="args">Аргументы события двойного клика
        /// на слоте (комплекте) в навигаторе.</param>
        private void GotoRosstat(NavigatorReportSlotDoubleClickEventArgs args)
        {
            // The site is opened with the double-clicked slot's period id and taxpayer id.
            Client.ExternalComm.RosStat.RosStat.OpenRosStat(args.ReportSlot.PeriodId, args.ReportSlot.TaxPayerId);
        }

        /// <summary>
        /// Добавляет документ в навигаторе
        /// </summary>
        private async void AddDocNavItemClick(NavigatorReportSlotDoubleClickEventArgs args)
        {
            // The document manager is resolved from the Unity container on every call and is used
            // for both the creation branch and the instantiation branch.
            var docManager = _container.Resolve<IB2DocumentManager>();

            var rsid = args.ReportSlot;
            bool b;
            // b is an out flag from SelectSlot; when it is true the selection dialog is skipped
            // entirely.
            var selectForm = new Desktop.Forms.SelectSlot(rsid, Domain.BranchOffice.Command.IsBranchCommand.Execute((Guid)args.ReportSlot.TaxPayerId), out b);
            if (!b && selectForm.ShowDialog() == DialogResult.OK)
            {
                // The dialog result supplies stream, period, form number and folder name, which
                // become the criteria for fetching the chosen slot.
                var result = selectForm.GetResult();
                // The other criteria arguments are fixed at null, false and null, so only the
                // fields from the dialog narrow the fetch.
                var ssi = await Csla.DataPortal.FetchAsync<NavigatorReportSlotInfo>(
                    new NavigatorReportSlotCriteria(result.ReportStreamId, result.PeriodId, null, result.DocFormNum,
                        result.FolderName, false, null
                        ));

                // Stays true unless NoCreateDoc overwrites it through its out parameter. Its final
                // value is passed on to ShowDocumentForm.
                var createAndOpen = true;
                // With no document in the chosen slot a new one is created; otherwise the existing
                // report can only be instantiated again.
                if (!ssi.DocumentId.HasValue)
                {
                    // If the helper rejects the slot, the method returns silently, without a
                    // message.
                    if (!Helper.NavHelper.CanCreateDoc(ssi))
                        return;
                    //отключенные виды отчета не запрашиваем, возникают дубликаты
                    if (!args.ReportSlot.DocumentId.HasValue && docManager.NoCreateDoc(args.ReportSlot.PeriodId, args.ReportSlot.DocFormNum, out createAndOpen))
                    {
                        return;
                    }


                    // The new document is opened from the fetched slot info, not from the clicked
                    // slot, under the form's MdiParent.
                    ShowDocumentForm(ssi, MdiParent, false, createAndOpen);
                }
                else
                {
                    // CanInstantiate selects between the confirmation path and a warning that
                    // refuses creation.
                    if (ssi.CanInstantiate)
                    {
                        // The warning form is looked up by the key
                        // "create_correct_or_instant_document". Only OK continues to
                        // instantiation.
                        var warningCIDForm = new Main.Controller.UserInterface.SpecialForm.WarningForm("create_correct_or_instant_document", false, true);
                        if (warningCIDForm.ShowDialog() == DialogResult.OK)
                        {
                            var isCopyData = false;
                            // Only this document form type asks whether data should be copied into
                            // the new instance; cancelling that dialog stops the whole action.
                            if (ssi.DocFormTypeId == Guid.Parse("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B"))
                            {
                                var frm = new Desktop.Forms.InstantiateReportModeForm();
                                // Cancel aborts without instantiating. Any other dialog result
                                // goes on, using the choice read from IsCopyData.
                                if (frm.ShowDialog(this) == DialogResult.Cancel)
                                    return;
                                isCopyData = frm.IsCopyData;
                            }

                            // InstantiateReport returns the id of the newly created document,
                            // which is used for the refresh and lookup below.
                            var newId = docManager.InstantiateReport(ssi, isCopyData);
                            RefreshReportSlotListView(newId);
                            // The slot list is refreshed first so the new document id can be found
                            // in it; if it is not found, no form is opened.
                            var newReportSlot = GetReportSlotFromVmByDocId(newId);
                            if (newReportSlot != null) ShowDocumentForm(newReportSlot, MdiParent, false);
                        }
                    }
                    else
                    {
                        // Shown modally with the "restrict_create_document" key. The dialog result
                        // is ignored and the method ends.
                        var warningForm = new Main.Controller.UserInterface.SpecialForm.WarningForm("restrict_create_document", false, false);
                        warningForm.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Экспорт пакета в банк
        /// </summary>
        private void biPacketBank_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Called without await, so the handler returns without waiting on any result.
            PacketBankCommand.Execute();
        }

        /// <summary>
        /// Проверить по  POD, PD Посмотреть OBR
        /// </summary>
        private async void biCheckByPoPd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await CheckByPoPdCommand.Execute();
        }

        private async void bbWorkFlowView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await ViewWorkflowCommand.Execute();
        }

        private async void bbDeleteBranchs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await DeleteBranchsCommand.Execute();
        }

        /// <summary>
        /// UI Удалить обособленные подразделения.
        /// </summary>
        private void OnDeleteBranchs()
        {
            // Button1 is the default, so pressing Enter picks the first button of the yes/no box.
            // Only a true result leads to deletion.
            var del = OiDialogs.YesNoMsgBox(
                    "Удалить выделенные обособленные подразделения вместе с комплектами, документами и должностными лицами?", "Удаление нескольких обособленных подразделений.", System.Windows.Forms.MessageBoxDefaultButton.Button1);

            if (del)
            {
                // The wait form is a disposable scope. It closes when the loop ends, and also when
                // a delete call throws out of the loop.
                using (WaitFormManager.Show("... Идет удаление обособленных подразделений", "", EnWait.None))
                {
                    // Branches are deleted one by one; a failure part way leaves the earlier ones
                    // deleted.
                    foreach (var navigatorBranchOfficeInfo in SelectedBranchs)
                    {
                        DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(navigatorBranchOfficeInfo.TaxPayerId);
                    }
                }

                // The tree is rebuilt only after the wait form is gone and all deletions have been
                // attempted.
                OnRefreshTree();

                // Other navigators listen for this event so their trees match the deletion;
                // NavigatorId identifies where it came from.
                CommonServiceLocator.ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs() { NavigatorId = _navigatorId });
            }
        }

        /// <summary>
        /// Может ли выполняться команда удаления обособленных подразделений.
        /// </summary>
        /// <returns>true, если команда может выполниться.</returns>
        private bool DeleteBranchsCanExecute()
        {
            // Deletion is refused as soon as any selected branch lacks Owner rights on its head
            // taxpayer; an empty selection passes with true.
            if (this.IsNotGrBranch()) return false;

            var grant = true;
            
            foreach (var rs in SelectedBranchs)
            {
                // Rights are checked against each branch's HeadTaxPayerId, not its own TaxPayerId,
                // using the AddDelBranches taxpayer permission.
                grant = Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(
                    Domain.Security.Enum.TaxPayerPermissions.AddDelBranches, rs.HeadTaxPayerId);

                if (!grant)
                    return false;
            }
            return grant;
        }

        /// <summary>
        /// Follows the same confirm, delete, refresh and publish sequence as OnDeleteBranchs, but
        /// over SelectedRS, deleting report streams by their Id.
        /// </summary>
        private void OnDeleteRS()
        {
            var del =
                OiDialogs.YesNoMsgBox(
                        "Удалить выделенные комплекты вместе с документами?", "Удаление нескольких комплектов отчётности.",
                        MessageBoxDefaultButton.Button1);
            if (del)
            {
                using (WaitFormManager.Show("... Идет удаление комплектов отчётности", "", EnWait.None))
                {
                    // Sets are deleted one at a time. If a call throws, the sets before it stay
                    // deleted and the refresh and publish below are skipped.
                    foreach (var navigatorReportStreamInfo in SelectedRS)
                    {
                        Domain.ReportStream.Command.DeleteReportStreamCommand.Execute(navigatorReportStreamInfo.Id);
                    }
                }

                OnRefreshTree();

                // Tells other navigators to refresh, with this navigator's id as the source, as
                // OnDeleteBranchs does.
                CommonServiceLocator.ServiceLocator.Current
                    .GetInstance<EventAggregator>()
                    .GetEvent<NavigatorRefreshEvent>()
                    .Publish(new NavigatorRefreshEventArgs() { NavigatorId = _navigatorId });
            }
        }

        /// <summary>
        /// Decides whether DeleteRSCommand may run. The permission kind depends on rs.IsBranch, and
        /// is always checked against the set's own TaxPayerId.
        /// </summary>
        private bool DeleteRSCanExecute()
        {
            // A failed IsNotGrRS check refuses deletion before any per-set rights are looked up.
            if (IsNotGrRS()) return false;

            bool grant = true;
            foreach (var rs in SelectedRS)
            {
                // A branch report set needs branch Owner rights and any other set needs taxpayer
                // Responsible rights; one missing right blocks the whole multi-delete.
                grant =
                    rs.IsBranch
                        ? Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(
                            Domain.Security.Enum.BranchPermissions.AddDelStreams, rs.TaxPayerId)
                        : Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(
                            Domain.Security.Enum.TaxPayerPermissions.AddDelStreams, rs.TaxPayerId);
                if (!grant)
                    return false;
            }
            // Reached only if every selected set passed the check. It is also reached with an
            // empty SelectedRS, where grant keeps its initial true.
            return grant;
        }

        private async void bbDeleteRS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await DeleteRSCommand.Execute();
        }

        /// <summary>
        /// ПРОВЕРИТЬ ШЛЮЗ ГНИВЦ ТЕСТЕРОМ
        /// </summary>
        private async void bbiCheckByGnivcTester_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await CheckByGnivcTester.Execute();
        }
        /// <summary>
        /// Создать уведомление 1114702
        /// </summary>
        private async void bbCreateNotification1114702_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await CreateNotification1114702.Execute();
        }
        /// <summary>
        /// Calls CreateFatcaSponsors without await, like the other synchronous forwarders here.
        /// </summary>
        private void barButtonItem2_ItemClick_2(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CreateFatcaSponsors.Execute();
        }

        private void bbXMLRosStat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The suggested name is "RosStat_" plus a new Guid, so every suggestion is different.
            // An empty or whitespace answer, as after cancelling the dialog, makes the handler do
            // nothing.
            string filename = OiDialogs.AskFileNameForSaving("Формирование XML с данными по плательщикам",
                                                              "Xml-файлы(*.xml)|*.xml",
                                                              "RosStat_" + Guid.NewGuid(), "xmlRosStat");
            if (!string.IsNullOrWhiteSpace(filename))
            {
                // The whole export is in one try block. Any failure in fetching or writing skips
                // the success message and goes to logging and an error box instead.
                try
                {
                    using (WaitFormManager.Show("... Идет формирование файла", "", EnWait.None))
                    {
                        // получаем список плательщиков
                        var taxPayers = Csla.DataPortal.Fetch<DrasaVex.Domain.TaxPayer.Info.TaxPayerInfoList>();

                        // грузим xml в файл
                        var xmlTemplateHelper = DrasaVex.CoreLib.Xml.XmlFormer.CreateForFileWriting(filename, new System.Text.UTF8Encoding(false));

                        // Nodes must be closed in reverse order of opening: package, then
                        // taxpayers, then taxpayer, then leader. Each CloseNode names the node it
                        // ends.
                        xmlTemplateHelper.OpenNode("package");
                        xmlTemplateHelper.OpenNode("taxpayers");

                        foreach (var taxPayer in taxPayers)
                        {
                            // добавляем узел
                            xmlTemplateHelper.OpenNode("taxpayer");

                            // атрибуты
                            xmlTemplateHelper.AddAttribute("id", taxPayer.Id.ToString());
                            // тип 
                            xmlTemplateHelper.AddAttribute("type", taxPayer.LegalPersonId != null ? "2" : "1");
                            xmlTemplateHelper.AddAttribute("inn", taxPayer.Inn);
                            xmlTemplateHelper.AddAttributeN("kpp", taxPayer.Kpp);
                            xmlTemplateHelper.AddAttribute("okpo", taxPayer.Okpo);
                            // parent_id is written only for taxpayers with a MainOffice, and holds
                            // that main office's id as a string.
                            if (taxPayer.MainOffice != null)
                                xmlTemplateHelper.AddAttributeN("parent_id", taxPayer.MainOffice.Value.ToString());

                            // data="1" marks archived taxpayers; for others the attribute is left
                            // out.
                            if (taxPayer.IsArchived)
                                xmlTemplateHelper.AddAttributeN("data", "1");

                            xmlTemplateHelper.AddAttributeN("phone", taxPayer.Phone);
                            xmlTemplateHelper.AddAttributeN("email", taxPayer.EMail);

                            // формируем комплекты для определения ТОГС
                            var criteria = new Domain.ReportStream.Criteria.
                                ReportStreamCriteria(taxPayer.Id, Domain.Enums.ReportStreamType.RosStat);
                            // Fetches the taxpayer's Rosstat report sets, one extra data-portal
                            // call per taxpayer.
                            var reportStreams = Csla.DataPortal.Fetch<DrasaVex.Domain.ReportStream.Info.ReportStreamInfoList>(criteria);
                            if (reportStreams.Any())
                            {
                                // Only the receiver (TOGS) of the first Rosstat report set is used for
                                // togs; a taxpayer with none gets no togs attribute.
                                var receiverId = reportStreams.FirstOrDefault().ReceiverId;

                                // The receiver id from the first set is used to fetch the agency
                                // office, whose Code becomes the togs value.
                                var receiverTogs = Csla.DataPortal.Fetch<DrasaVex.Domain.StateAgencyOffice.Info.StateAgencyOfficeInfo>
                                    (receiverId);

                                xmlTemplateHelper.AddAttributeN("togs", receiverTogs.Code);
                            }

                            xmlTemplateHelper.AddAttributeN("short_name", taxPayer.TaxPayerShortName);
                            xmlTemplateHelper.AddAttributeN("full_name", taxPayer.TaxPayerFullName);
                            // The address choice follows the same test as the type attribute:
                            // AddressU when LegalPersonId is set, otherwise Address.
                            xmlTemplateHelper.AddAttributeN("address", taxPayer.LegalPersonId != null ? taxPayer.AddressU : taxPayer.Address);
                            
                            // формируем список сотрудников
                            var employees = Csla.DataPortal.Fetch<DrasaVex.Domain.Employee.Info.EmployeeInfoList>(taxPayer.SubjectId);
                            // A leader node is written only when at least one employee has IsBoss.
                            // Taxpayers without one get no leader child.
                            if (employees.Any(a => a.IsBoss))
                            {
                                xmlTemplateHelper.OpenNode("leader");

                                // If several employees are marked IsBoss, only the first in list
                                // order is written.
                                var nodeEmployee = employees.FirstOrDefault(a => a.IsBoss);
                                xmlTemplateHelper.AddAttributeN("post", nodeEmployee.PositionName);
                                // FullName is split on single spaces, so "Ivanov Ivan" becomes
                                // ["Ivanov","Ivan",""] after padding; extra words after the third
                                // are dropped.
                                var chunks = nodeEmployee.FullName.Split(' ').ToList();
                                // пополняем список пустыми значениями чтобы избежать исключения
                                while (chunks.Count < 3)
                                    chunks.Add("");
                                // surname and name always go through AddAttribute, even when
                                // padding left them empty, while patronymic uses AddAttributeN
                                // like the other optional fields.
                                xmlTemplateHelper.AddAttribute("surname", chunks[0]);
                                xmlTemplateHelper.AddAttribute("name", chunks[1]);
                                xmlTemplateHelper.AddAttributeN("patronymic", chunks[2]);

                                xmlTemplateHelper.CloseNode("leader");
                            }

                            xmlTemplateHelper.CloseNode("taxpayer");
                        }

                        xmlTemplateHelper.CloseNode("taxpayers");
                        xmlTemplateHelper.CloseNode("package");

                        // EndXml runs inside the wait-form scope, so the file is finished before
                        // the wait form closes and the success box appears.
                        xmlTemplateHelper.EndXml();
                    }


                    // оповещаем
                    UserInterface.OiDialogs.InfoMsgBox("Файл сформирован.", "Формирование XML с данными по плательщикам");
                }
                catch (Exception ex)
                {
                    // The exception is logged before its message is shown to the user under the
                    // same export title.
                    _logger.Error(ex);
                    UserInterface.OiDialogs.ErrorMsgBox(ex.Message, "Формирование XML с данными по плательщикам");
                }
            }
        }

        /// <summary>
        /// Создать и сохранить в PDF извещение
        /// </summary>
        private async void bbiB2ApiPdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Awaits the PDF notice command; the handler itself does no other work.
            await B2ApiPdfCommand.Execute();
        }

        private async void biKELiteSendSFR_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Forwards to KELite_Send_SFR_Command in the same way as the other awaited handlers.
            await KELite_Send_SFR_Command.Execute();
        }
    }
}
