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
        private async void ContextCorrectReportItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var navigatorDocFormId = GetCurrentNavigatorDocForm().Id;

            //Сначала проверим открыт ли уже документ для корректировки (черновик)
            var draftCorrect = DocumentManager.GetNavigatorDraftCorrectById(navigatorDocFormId);
            //если уже есть черновик корректировки, то не создаем новый, а открываем

            if (draftCorrect != null)
            {
                // An existing correction draft is reopened instead of making another, so each
                // document form has at most one correction draft from this path.
                await OpenDocument(draftCorrect, true);
                return;
            }

            //Пока теста шлюз проверяем на омс ошибки, то валидируем здесь
            if (!_container.Resolve<IB2ClientApplicationContext>().IsOffice &&
                !GetCurrentNavigatorDocForm().ErrorCount.IsNullOrZero())
            {
                // On a non-office context a document with errors asks the user to choose: Yes
                // ("Создать") leaves without creating anything, No ("Отправить") goes on to create
                // the correction.
                if (
                    OiDialogs.YesNoMsgBox(
                        "Есть ошибки, что предпочитаете сделать - отправить с ошибками в ФНС или создать корректировку?",
                        "Создать", "Отправить", "Предупреждение", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    return;
                }
            }

            var criteria = new DocFormCriteria(navigatorDocFormId);
            var docForm = await DataPortal.FetchAsync<DocFormInfo>(criteria);
            // The extra confirmation is asked only when the fetched form already has a
            // CriteriaEDocId; without one the correction is created with no question.
            if (docForm.CriteriaEDocId != null)
            {
                if (
                    !OiDialogs.YesNoMsgBox(
                        "Вы уверены, что хотите создать корректировку?",
                        "Создание корректировки"))
                    return;
            }
            // Only reached when there is no open correction draft, no error prompt returned early,
            // and the user confirmed if the document already has CriteriaEDocId, so a second draft
            // is never created here.
            var correctDocId = DocumentManager.CreateCorrect(navigatorDocFormId);
            RefreshGrid();

            // The focused row handle is saved before opening the correction because RefreshGrid
            // and the new document can move the focus; it is restored afterwards so the user stays
            // on the same row.
            var index = NavigatorDocFormListView.FocusedRowHandle;
            await OpenDocument(correctDocId);
            NavigatorDocFormListView.FocusedRowHandle = index;
        }

        private async void ContextDebugInfoItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await DebugInfo.DocFormDebugInfoView.ShowForm(GetCurrentNavigatorDocForm().Id);
        }

        private void ContextPfrPersonsItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var navigatorDocFormId = GetCurrentNavigatorDocForm().Id;
            PfrApi.PfrApi.Instance.OpenPersonList(navigatorDocFormId);
        }

        private async void ContextCreateFatcaPackItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var eventArgs = (DocsFormButtonArgs) e;
            await _container.Resolve<IB2DocumentManager>().CreatePackFatcaIABaseAsync(eventArgs.ReportSlotId,
                eventArgs.SlaveReportSlotId);
        }

        private async void ContextOpenFatcaGateItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await _container.Resolve<IB2DocumentManager>().OpenFatcaIaInfo(GetCurrentNavigatorReportSlot().Id);
        }

        private async void ContextOpenCRSGateItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await _container.Resolve<IB2DocumentManager>().OpenCRSInfo(GetCurrentNavigatorReportSlot().Id);
        }

        private async void ContextOpenOFRGateItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await _container.Resolve<IB2DocumentManager>().OpenOFRInfo(GetCurrentNavigatorReportSlot().Id);
        }

        /// <summary>
        /// отображение контекстного меню
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavigationTree_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                var treeList = NavigationTree.ViewInfo;

                var rowInfo = treeList.GetRowInfoByPoint(e.Location);
                if (rowInfo != null)
                    popupMenu.ShowPopup(System.Windows.Forms.Control.MousePosition);
            }
        }

        private async void ContextAddBranchOfficeItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The focused row's Id cell is cast straight to Guid, so a row with a null Id throws
            // here.
            var reportStreamId = (Guid)NavigatorDocFormListView.GetListSourceRowCellValue(NavigatorDocFormListView.FocusedRowHandle, ColumnId);
            var command = new AddSonTaxPayerCommand(reportStreamId);
            var result = await DataPortal.ExecuteAsync(command);
            if (!result.Cancel)
            {
                RefreshTree();
                // The "ReportStreamId" entry in the shared CSLA GlobalContext is cleared only
                // after a non-cancelled command, so a cancelled run leaves it in place.
                Csla.ApplicationContext.GlobalContext.Remove("ReportStreamId");
            }
        }

        private async void biSearchInNav_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var navigatorReportSlot = GetCurrentNavigatorReportSlot();
            var formNum = GetCurrentNavigatorDocForm().Num;
            var periodId = GetCurrentReportStream().TaxPeriodId;
            var folderName = "Инспекция";

            int successfulCount;
            // successfulCount is an out value set when the form is built, before ShowDialog, so
            // the tree refresh depends on that value, not on anything done inside the dialog.
            var form = new Desktop.Forms.MassReportInstantiationForm(navigatorReportSlot, formNum, periodId, folderName, true, out successfulCount);
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (successfulCount != 0)
                {
                    RefreshTree();
                }
            }
        }

        private async void bbTaxPayerDocs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowDocs();
        }
        /// <summary>
        /// Отобразить документы формируемые тек. плательщиком
        /// </summary>
        private async void ShowDocs()
        {
            var taxPayerId = GetCurrentTaxPayer().Id;
            var navigatorDocFormList = await DataPortal.FetchAsync<NavigatorDocFormList>(
                new GetDocumentsByTaxPayerCriteria(taxPayerId));

            var docsFrm = new DocInstList(navigatorDocFormList);
            docsFrm.DoSearch();

            docsFrm.MdiParent = base.MdiParent;
            docsFrm.Show();
        }

        /// <summary>
        /// Отрыть документы по Тек. Счету.
        /// </summary>
        private async void ShowDocsTp()
        {
            var taxPayerId = GetCurrentTaxPayer().Id; 
            var docsFrm = new DocInstList(taxPayerId, null);
            (docsFrm).DoSearch();

            docsFrm.MdiParent = base.MdiParent;
            docsFrm.Show();
        }

        private async void bbImportWorkflow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var dialog = new OpenFileDialog
            {
                Multiselect = true,
                Filter = @"Архивы *.zip | *.zip",
                Title = @"Выберите файл потока"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var files = dialog.FileNames;
                var form = new B2Next.Client.Desktop.Workflow.FormMassImportWorkflow(files);
                form.MdiParent = MdiParent;
                form.StartPosition = FormStartPosition.CenterParent;
                
                form.Show();
            }
        }


        private async void bbExportWorkflow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var reportStreamId = GetCurrentReportStreamId();

            // нет выбранного комплекта
            if (reportStreamId == null)
            {
                UserInterface.OiDialogs.ErrorMsgBox("Не выбран комплект для выгрузки.", "Экспорт документов");
                return;
            }

            // The first-period record decides which workflow constructor is used below: by report
            // stream when it is null, by taxpayer, receiver and period when it exists.
            var _firstPeriodInReportStream = await DataPortal.FetchAsync<Domain.FirstPeriods.Info.FirstPeriodInfo>((Guid)reportStreamId);

            var _tuple = await DataPortal.FetchAsync<System.Tuple<System.Guid?, System.Guid?, string>>(new B2Next.Domain.ReportStream.Criteria.GetTaxRegistryDataByReportIdCriteria((System.Guid)reportStreamId));

            // Registry data counts as missing when the name (Item3) is null or empty or either id
            // is null; only then is a workflow created and the data fetched again.
            if (_tuple?.Item3 == null || _tuple?.Item3?.Length == 0 ||
                _tuple.Item1 == null || _tuple.Item2 == null)
            {
                Main.Controller.Workflow.Command.CreateWorkflowCommand criteria;
                // получение или создание workflow для комплекта
                if (_firstPeriodInReportStream == null)
                    criteria = new Main.Controller.Workflow.Command.CreateWorkflowCommand(reportStreamId);
                else
                {
                    criteria = new Main.Controller.Workflow.Command.CreateWorkflowCommand(
                        _firstPeriodInReportStream.TaxPayerId,
                        _firstPeriodInReportStream.ReceiverId,
                        _firstPeriodInReportStream.PeriodId
                        );
                }
                
                var result = await DataPortal.ExecuteAsync(criteria);
                // When the command is cancelled its Error1 is handed to the handler and the export
                // dialog is never shown.
                if (result.Cancel)
                {
                    ExceptionHandler.Process(result.Error1);                    
                    return;
                }
                
                // Fetched again because the workflow command may have just created the registry
                // data the export form needs.
                _tuple = await DataPortal.FetchAsync<System.Tuple<System.Guid?, System.Guid?, string>>(new B2Next.Domain.ReportStream.Criteria.GetTaxRegistryDataByReportIdCriteria((System.Guid)reportStreamId));
            }

            // разрешение на добавление реестров к потоку
            var canAddRegistryToWorkflow = await DataPortal.FetchAsync<bool>(
                new GetTaxRegistryCanBeAddedCriteria((System.Guid)reportStreamId, false));
            
            using (var frm = new B2Next.Client.Desktop.Workflow.FormExportWorkflow((System.Guid)reportStreamId, 
                                _tuple.Item3, _tuple.Item1, 
                                _tuple.Item2, 
                                canAddRegistryToWorkflow))
            {
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog(this);
            }

            // NavigatorReportStreamGrid.DataSource is cast to NavigatorReportStreamListItem; any
            // other data source throws at this point.
            RefreshGrid(((Desktop.Forms.NavigatorReportStreamListItem)NavigatorReportStreamGrid.DataSource).RootReportStreamId);
        }

        /// <summary>
        /// Экспорт списка документов в Excel
        /// </summary>
        private async void bbExportGrid_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            await DebugInfo.DocFormExportDebugInfo.ExportDebugInfo();
        }

        private void biImportBranchPropStream_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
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
            var rowHandles = NavigatorDocFormListView.GetSelectedRows();

            // Blocking actions are checked only for the document kind of the first selected row;
            // the other selected rows are assumed to share that kind.
            var docIdsCrit = new B2Next.Domain.DocDebugResult.Criteria.GetDocFormTrigReasonIds
                (
                    NavigatorDocFormListView.GetListSourceRowCellValue(rowHandles[0], ColumnFnsDocKindTypeId) as Guid?
                );

            var reasonIds = await DataPortal.FetchAsync<List<Guid>>(docIdsCrit);
            // Any trigger reason at all blocks the whole deletion before any row is looked at.
            if (reasonIds.Count() != 0)
            {
                UserInterface.OiDialogs.ErrorMsgBox(
                    "Обнаружены действия по блокировке удаления вида документа." +
                    " Обратитесь к администратору. Удаление отменено.", 
                    "Удаление документа");
                return;
            }
                

            // Rows are checked in order and the first one that fails (exchange started, system
            // document, tracked document) stops the whole deletion, so nothing is deleted in part.
            var docArray = new Guid[rowHandles.Length];
            for (int i = 0; i < rowHandles.Length; ++i)
            {
                var localToStateAgencyDocumentId =
                    NavigatorDocFormListView.GetListSourceRowCellValue(rowHandles[i], ColumnLocalStateAgencyDocumentId);

                if (localToStateAgencyDocumentId != null)
                {
                    UserInterface.OiDialogs.ErrorMsgBox("Нельзя удалять документ, по которому запущен обмен.", "Удаление документа");
                    return;
                }

                var documentTypeId = (Guid?)NavigatorDocFormListView.GetListSourceRowCellValue(rowHandles[i], ColumnDocumentTypeId);


                // A row with a null Id is treated as a system document; the check has to come
                // before the cast to Guid further down.
                if (NavigatorDocFormListView.GetListSourceRowCellValue(rowHandles[i], ColumnId) == null)
                {
                    UserInterface.OiDialogs.ErrorMsgBox("Вы не можете удалить системный документ.", "Удаление документа");
                    return;
                }

                if (documentTypeId != null)
                {

                    var docTypeCrit = new DocumentTypeCriteria(documentTypeId.Value);
                    var docType = await DataPortal.FetchAsync<DocumentTypeInfo>(docTypeCrit);

                    if (docType.DocumentType1 == (int)DrasaVex.Domain.Enums.DocumentTypeEnum.System)
                    {
                        UserInterface.OiDialogs.ErrorMsgBox("Вы не можете удалить системный документ.", "Удаление документа");
                        return;
                    }
                }

                docArray[i] = (Guid)NavigatorDocFormListView.GetListSourceRowCellValue(rowHandles[i], ColumnId);

                var objectKind = NavigatorDocFormListView.GetListSourceRowCellValue(rowHandles[i], ColumnObjectKind) as int?;

                var docFormListItem = 
                    NavigatorDocFormListView.GetListSourceRowCellValue(rowHandles[i], NavigatorDocFormGridColumnDocFormListItem) as Desktop.Forms.NavigatorDocFormListItem;

                // Rows without a list item or object kind skip the tracking check but are already
                // in docArray, so they are still deleted.
                if (docFormListItem == null || objectKind == null) continue;

                if (docFormListItem.ObjectKind == objectKind.Value && docFormListItem.DocumentState == Domain.Enums.WorkflowStatusEnum.Track)
                {
                    UserInterface.OiDialogs.ErrorMsgBox("Вы не можете удалить документ " +
                                                        docFormListItem.NameForGrid + ", который находится на отслеживании.",
                                                        "Удаление документа");
                    return;
                }
            }

            if (OiDialogs.YesNoMsgBox("Вы действительно хотите удалить документ?", "Удаление документа"))
            {
                using (WaitFormManager.Show("... Идет удаление документа", "", EnWait.Wait))
                {
                    // All selected documents are deleted under the report slot of the first
                    // selected row.
                    var parentReportSlotId = (Guid)NavigatorDocFormListView
                        .GetListSourceRowCellValue(rowHandles[0], ColumnReportSlotId);

                    var command = new Domain.Document.Command.DeleteDocumentsCommand(parentReportSlotId, docArray) { BackupNcaDistribStorage = true };
                    command.Execute();

                    // The framework is told about deleted ids only when a Windows service named
                    // "B2 API DFW" is installed on this machine; otherwise only the local delete
                    // happens.
                    if (ServiceController.GetServices().Any(service => service.ServiceName.Equals("B2 API DFW")))
                     _container.Resolve<IB2DocumentManager>().SendDeleteDocsInFramework(command.DeletedDocumentId, false);
                }

                // Guid.Empty is passed to RefreshGrid after deletion in place of a specific row.
                RefreshGrid(Guid.Empty);
            }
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
            Client.ExternalComm.RosStat.RosStat.OpenRosStat(args.ReportSlot.PeriodId, args.ReportSlot.TaxPayerId);
        }

        /// <summary>
        /// Добавляет документ в навигаторе
        /// </summary>
        private async void AddDocNavItemClick(NavigatorReportSlotDoubleClickEventArgs args)
        {
            var docManager = _container.Resolve<IB2DocumentManager>();

            var rsid = args.ReportSlot;
            bool b;
            // b is an out flag from SelectSlot; when it is true the selection dialog is skipped
            // entirely.
            var selectForm = new Desktop.Forms.SelectSlot(rsid, Domain.BranchOffice.Command.IsBranchCommand.Execute((Guid)args.ReportSlot.TaxPayerId), out b);
            if (!b && selectForm.ShowDialog() == DialogResult.OK)
            {
                var result = selectForm.GetResult();
                var ssi = await Csla.DataPortal.FetchAsync<NavigatorReportSlotInfo>(
                    new NavigatorReportSlotCriteria(result.ReportStreamId, result.PeriodId, null, result.DocFormNum,
                        result.FolderName, false, null
                        ));

                var createAndOpen = true;
                // With no document in the chosen slot a new one is created; otherwise the existing
                // report can only be instantiated again.
                if (!ssi.DocumentId.HasValue)
                {
                    if (!Helper.NavHelper.CanCreateDoc(ssi))
                        return;
                    //отключенные виды отчета не запрашиваем, возникают дубликаты
                    if (!args.ReportSlot.DocumentId.HasValue && docManager.NoCreateDoc(args.ReportSlot.PeriodId, args.ReportSlot.DocFormNum, ref createAndOpen))
                    {
                        return;
                    }


                    ShowDocumentForm(ssi, MdiParent, false, createAndOpen);
                }
                else
                {
                    if (ssi.CanInstantiate)
                    {
                        var warningCIDForm = new Main.Controller.UserInterface.SpecialForm.WarningForm("create_correct_or_instant_document", false, true);
                        if (warningCIDForm.ShowDialog() == DialogResult.OK)
                        {
                            var isCopyData = false;
                            // Only this document form type asks whether data should be copied into
                            // the new instance; cancelling that dialog stops the whole action.
                            if (ssi.DocFormTypeId == Guid.Parse("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B"))
                            {
                                var frm = new Desktop.Forms.InstantiateReportModeForm();
                                if (frm.ShowDialog(this) == DialogResult.Cancel)
                                    return;
                                isCopyData = frm.IsCopyData;
                            }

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
            PacketBankCommand.Execute();
        }

        /// <summary>
        /// Проверить по  POD, PD Посмотреть OBR
        /// </summary>
        private async void biCheckByPoPd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // DocumentId.Value is read from the current slot item, which throws when the slot has
            // no document.
            var criteria = new B2Next.Domain.NotificationMessage.Criteria.GetByDocumentIdCriteria(((Desktop.Forms.NavigatorReportSlotListItem)ReportSlotListBindingSource.Current).DocumentId.Value);
            var cachingData = Helper.GNIVCHelper.Instance.CachingData;
            // Without cached GNIVC data the command does nothing and shows no message.
            if (cachingData != null)
            {
                try
                {
                    var _NotificationMessageList = await DataPortal.FetchAsync<B2Next.Domain.NotificationMessage.Info.NotificationMessageList>(cachingData, criteria);
                    if (_NotificationMessageList == null || _NotificationMessageList.Count == 0)
                    {
                        UserInterface.OiDialogs.ErrorMsgBox("По данному документу ещё не получены квитанции.", "Внимание");
                        return;
                    }
                    Desktop.Documents.ConfirmationInfo info = new Desktop.Documents.ConfirmationInfo(_NotificationMessageList);
                    info.Show();
                }
                catch (Exception ex)
                {
                    UserInterface.OiDialogs.ErrorMsgBox(ex.Message, "Внимание");
                }
            }
        }

        private async void bbWorkFlowView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //Выбираем комплект 
            var reportSlotId = GetCurrentReportStreamId();
            if (reportSlotId == null)
            {
                UserInterface.OiDialogs.ErrorMsgBox("Не выбран комплект .", "Просмотр потока");
                return;
            }

            var _firstPeriodInReportStream = await DataPortal.FetchAsync<Domain.FirstPeriods.Info.FirstPeriodInfo>((Guid)reportSlotId);

            var _tuple = await DataPortal.FetchAsync<System.Tuple<System.Guid?, System.Guid?, string>>(new B2Next.Domain.ReportStream.Criteria.GetTaxRegistryDataByReportIdCriteria((System.Guid)reportSlotId));

            // Same registry check as in export: missing or empty name or ids cause a workflow to
            // be created, then the data is fetched again.
            if (_tuple?.Item3 == null || _tuple?.Item3?.Length == 0 ||
               _tuple.Item1 == null || _tuple.Item2 == null)
            {
                Main.Controller.Workflow.Command.CreateWorkflowCommand criteria;
                // получение или создание workflow для комплекта
                if (_firstPeriodInReportStream == null)
                    criteria = new Main.Controller.Workflow.Command.CreateWorkflowCommand(reportSlotId);
                else
                {
                    criteria = new Main.Controller.Workflow.Command.CreateWorkflowCommand(
                       _firstPeriodInReportStream.TaxPayerId,
                        _firstPeriodInReportStream.ReceiverId,
                        _firstPeriodInReportStream.PeriodId
                        );
                }

                var result = await DataPortal.ExecuteAsync(criteria);
                if (result.Cancel)
                {
                    ExceptionHandler.Process(result.Error1);
                    return;
                }
                _tuple = await DataPortal.FetchAsync<System.Tuple<System.Guid?, System.Guid?, string>>(new B2Next.Domain.ReportStream.Criteria.GetTaxRegistryDataByReportIdCriteria((System.Guid)reportSlotId));
            }

            // This view passes false for permission to add registries, whereas the export computes
            // it on the server.
            using (var frm = new B2Next.Client.Desktop.Workflow.FormExportWorkflow((System.Guid)reportSlotId, _tuple.Item3, _tuple.Item1, _tuple.Item2, false))
            {
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog(this);
            }

            RefreshGrid(((Desktop.Forms.NavigatorReportStreamListItem)NavigatorReportStreamGrid.DataSource).RootReportStreamId);
        }

        private async void bbDeleteBranchs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OnDeleteBranchs();
        }

        /// <summary>
        /// UI Удалить обособленные подразделения.
        /// </summary>
        private void OnDeleteBranchs()
        {
            var del = OiDialogs.YesNoMsgBox(
                    "Удалить выделенные обособленные подразделения вместе с комплектами, документами и должностными лицами?", "Удаление нескольких обособленных подразделений.", System.Windows.Forms.MessageBoxDefaultButton.Button1);

            if (del)
            {
                using (WaitFormManager.Show("... Идет удаление обособленных подразделений", "", EnWait.Wait))
                {
                    // Branches are deleted one by one; a failure part way leaves the earlier ones
                    // deleted.
                    foreach (var navigatorBranchOfficeInfo in SelectedBranchs)
                    {
                        B2Next.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(navigatorBranchOfficeInfo.TaxPayerId);
                    }
                }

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
                grant = Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(
                    Domain.Security.Enum.TaxPayerPermissions.Owner, rs.HeadTaxPayerId);

                if (!grant)
                    return false;
            }
            return grant;
        }

        private void OnDeleteRS()
        {
            var del =
                OiDialogs.YesNoMsgBox(
                        "Удалить выделенные комплекты вместе с документами?", "Удаление нескольких комплектов отчётности.",
                        MessageBoxDefaultButton.Button1);
            if (del)
            {
                using (WaitFormManager.Show("... Идет удаление комплектов отчётности", "", EnWait.Wait))
                {
                    foreach (var navigatorReportStreamInfo in SelectedRS)
                    {
                        Domain.ReportStream.Command.DeleteReportStreamCommand.Execute(navigatorReportStreamInfo.Id);
                    }
                }

                OnRefreshTree();

                CommonServiceLocator.ServiceLocator.Current
                    .GetInstance<EventAggregator>()
                    .GetEvent<NavigatorRefreshEvent>()
                    .Publish(new NavigatorRefreshEventArgs() { NavigatorId = _navigatorId });
            }
        }

        private bool DeleteRSCanExecute()
        {
            if (IsNotGrRS()) return false;

            bool grant = true;
            foreach (var rs in SelectedRS)
            {
                // A branch report set needs branch Owner rights and any other set needs taxpayer
                // Responsible rights; one missing right blocks the whole multi-delete.
                grant =
                    rs.IsBranch
                        ? Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(
                            Domain.Security.Enum.BranchPermissions.Owner, rs.TaxPayerId)
                        : Domain.Security.Context.User.SC.Obj.IsGrantForTaxPayer(
                            Domain.Security.Enum.TaxPayerPermissions.Responsible, rs.TaxPayerId);
                if (!grant)
                    return false;
            }
            return grant;
        }

        private async void bbDeleteRS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OnDeleteRS();
        }

        /// <summary>
        /// ПРОВЕРИТЬ ШЛЮЗ ГНИВЦ ТЕСТЕРОМ
        /// </summary>
        private async void bbiCheckByGnivcTester_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var criteria = new DocFormCriteria(GetCurrentNavigatorDocForm().Id);
            var docForm = await DataPortal.FetchAsync<DocFormInfo>(criteria);

            // Пользователь
            var gnivcLogin = OiSnapInGnivcSettings.Default.GNIVCLogin;

            // Пароль
            var gnivcPassword = OiSnapInGnivcSettings.Default.GNIVCPassword;

            // Login and password come from the stored GNIVC settings; if either is empty no data
            // is fetched.
            if (string.IsNullOrEmpty(gnivcLogin) || string.IsNullOrEmpty(gnivcPassword))
            {
                UserInterface.OiDialogs.ErrorMsgBox("Не задан логин и/или пароль", "ПРОВЕРИТЬ ШЛЮЗ ГНИВЦ ТЕСТЕРОМ");
                return;
            }

            //Получим данные для отправки
            IDataStorable data;
            try
            {
                data = await DataPortal.FetchAsync<BaseDataStorage>
                    (new GnivcSendCriteria(GetCurrentNavigatorDocForm().DocumentId, null, null, false));
            }
            catch (ServerException ex)
            {
                _logger.Error(ex);
                UserInterface.OiDialogs.InfoMsgBox(ex.Message, "ПРОВЕРИТЬ ШЛЮЗ ГНИВЦ ТЕСТЕРОМ", buttons: VerticalAlignment.Center);
                return;
            }

            using (WaitFormManager.Show("Отправка пакета на сервер ФНС (https://service.nalog.ru)", "1/2", EnWait.Wait))
            {
                var javaMirrorResult = await Helper.NavHelper.TestGNIVCTester(data, gnivcLogin, gnivcPassword);

                // TestGNIVCTester returns an object: an Exception is shown as an error, a string
                // as the result, and any other type is reported by its type name.
                if (javaMirrorResult is Exception)
                {
                    OiDialogs.ErrorMsgBox(((Exception)javaMirrorResult).Message, "ПРОВЕРИТЬ ШЛЮЗ ГНИВЦ ТЕСТЕРОМ");
                    return;
                }

                if (javaMirrorResult is string)
                {
                    OiDialogs.InfoMsgBox((string)javaMirrorResult, "ПРОВЕРИТЬ ШЛЮЗ ГНИВЦ ТЕСТЕРОМ");
                    return;
                }
                else
                {
                    OiDialogs.InfoMsgBox("Неизвестный объект: " + javaMirrorResult.GetType(), "ПРОВЕРИТЬ ШЛЮЗ ГНИВЦ ТЕСТЕРОМ");
                    return;
                }
            }
        }
        /// <summary>
        /// Создать уведомление 1114702
        /// </summary>
        private async void bbCreateNotification1114702_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guid fnsStateAgencyID;
            // определяем органы статистики
            var currentReceiverFoms =  await Csla.DataPortal.FetchAsync<B2Next.Domain.TaxPayer.Info.TaxPayerInfo>(this.GetCurrentTaxPayer().Id);

            // Receivers on this fixed list are refused; for any other one the id itself is used as
            // the receiver. A null ReceiverFormsId turns into an empty string here, reaches
            // default and throws on .Value.
            switch (currentReceiverFoms.ReceiverFormsId.ToString().ToUpperInvariant())
            {
                case "A147900A-E047-4DCF-8FBA-DA8C380464E4":
                case "4804D9AF-E361-423F-8416-7C6DF8CD4E6E":
                case "4981DA8D-D02B-4860-9DE9-4E274D96CACD":
                case "28C65F0E-92DE-44AB-A927-B618CC0C863C":
                case "4D4D1E47-3A8E-41E1-90CE-F6C30DF99227":
                    UserInterface.OiDialogs.ErrorMsgBox("Уведомление формируется только для плательщика или его обособленного подразделения," +
                    "\nчей ФНС-получатель является территориальным органом Росстата", "ВНИМАНИЕ");
                    return;
                default:
                    fnsStateAgencyID = currentReceiverFoms.ReceiverFormsId.Value;
                    break;
            }

            using (WaitFormManager.Show("... Выполняется создание сообщений о непредставлении",
                "Может занять несколько минут", EnWait.Wait))
            {

                // создаем заглушки 1114702 для отсутствующих в комплекте
                var command = new B2Next.Domain.IND6A.Command.CreateNotificationCommand(this.ReportStreamId, fnsStateAgencyID);
                // The three commands must run in this order: placeholders first, then the state
                // XML built from them, then the composite document built from that XML's Data.
                await Csla.DataPortal.ExecuteAsync(command);
                // генерируем xml с состоянием для составного документа
                var reportItems = new B2Next.Domain.Document.Workflow.Command.B2FormReport1114702Command(command.ReportStreamId);
                // The report XML is named after the document created by the first command, so it
                // has to be read after that command has run.
                reportItems.DocName = command.DocumentName;
                await Csla.DataPortal.ExecuteAsync(reportItems);
                // формируем сам составной документ
                var massCreateCommand = new B2Next.Domain.ReportStream.Command.MassInstantiateReportByItemsCommand(reportItems.Data, command.ReportStreamId);
                await Csla.DataPortal.ExecuteAsync(massCreateCommand);
                // обновляем список документов
                RefreshGrid();
                // синхронизируем деревья навигатора
                CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>().GetEvent<DrasaVex.Client.Desktop.Events.NavigatorRefreshEvent>().Publish
                    (new DrasaVex.Client.Desktop.Events.NavigatorRefreshEventArgs() { NavigatorId = _navigatorId });
            }
        }
        private void barButtonItem2_ItemClick_2(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CreateFatcaSponsors.Execute();
        }

        private void bbXMLRosStat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string filename = OiDialogs.AskFileNameForSaving("Формирование XML с данными по плательщикам",
                                                              "Xml-файлы(*.xml)|*.xml",
                                                              "RosStat_" + Guid.NewGuid(), "xmlRosStat");
            if (!string.IsNullOrWhiteSpace(filename))
            {
                try
                {
                    using (WaitFormManager.Show("... Идет формирование файла", "", EnWait.Wait))
                    {
                        // получаем список плательщиков
                        var taxPayers = Csla.DataPortal.Fetch<B2Next.Domain.TaxPayer.Info.TaxPayerInfoList>();

                        // грузим xml в файл
                        var xmlTemplateHelper = B2Next.CoreLib.Xml.XmlFormer.CreateForFileWriting(filename, new System.Text.UTF8Encoding(false));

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
                                ReportStreamCriteria(taxPayer.Id, Domain.Enums.ReportStreamType.Common);
                            var reportStreams = Csla.DataPortal.Fetch<B2Next.Domain.ReportStream.Info.ReportStreamInfoList>(criteria);
                            if (reportStreams.Any())
                            {
                                // Only the receiver of the first common report set is used for
                                // togs; a taxpayer with none gets no togs attribute.
                                var receiverId = reportStreams.FirstOrDefault().ReceiverId;

                                var receiverTogs = Csla.DataPortal.Fetch<B2Next.Domain.StateAgencyOffice.Info.StateAgencyOfficeInfo>
                                    (receiverId);

                                xmlTemplateHelper.AddAttributeN("togs", receiverTogs.Code);
                            }

                            xmlTemplateHelper.AddAttributeN("short_name", taxPayer.TaxPayerShortName);
                            xmlTemplateHelper.AddAttributeN("full_name", taxPayer.TaxPayerShortName);
                            xmlTemplateHelper.AddAttributeN("address", taxPayer.LegalPersonId != null ? taxPayer.AddressU : taxPayer.Address);
                            
                            // формируем список сотрудников
                            var employees = Csla.DataPortal.Fetch<B2Next.Domain.Employee.Info.EmployeeInfoList>(taxPayer.SubjectId);
                            if (employees.Any(a => a.IsBoss))
                            {
                                xmlTemplateHelper.OpenNode("leader");

                                var nodeEmployee = employees.FirstOrDefault(a => a.IsBoss);
                                xmlTemplateHelper.AddAttributeN("post", nodeEmployee.PositionName);
                                // FullName is split on single spaces, so "Ivanov Ivan" becomes
                                // ["Ivanov","Ivan",""] after padding; extra words after the third
                                // are dropped.
                                var chunks = nodeEmployee.FullName.Split(' ').ToList();
                                // пополняем список пустыми значениями чтобы избежать исключения
                                while (chunks.Count < 3)
                                    chunks.Add("");
                                xmlTemplateHelper.AddAttribute("surname", chunks[0]);
                                xmlTemplateHelper.AddAttribute("name", chunks[1]);
                                xmlTemplateHelper.AddAttributeN("patronymic", chunks[2]);

                                xmlTemplateHelper.CloseNode("leader");
                            }

                            xmlTemplateHelper.CloseNode("taxpayer");
                        }

                        xmlTemplateHelper.CloseNode("taxpayers");
                        xmlTemplateHelper.CloseNode("package");

                        xmlTemplateHelper.EndXml();
                    }


                    // оповещаем
                    UserInterface.OiDialogs.InfoMsgBox("Файл сформирован.", "Формирование XML с данными по плательщикам");
                }
                catch (Exception ex)
                {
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
            var dfId = GetCurrentNavigatorDocForm();

            var cachingData = Helper.GNIVCHelper.Instance.CachingData;

            if (cachingData == null)
                return;

            var docId = dfId.DocumentId;

            var files = Domain.File.Info.FileInfoList.GetList(new FilesByDocumentCriteria(docId));
            if (files.Any())
            {
                // The most recent pdf file by DateTimeFile is opened, and the method ends whether
                // or not it loaded.
                var file = files.Where(q => q.DocumentFileTypeCode == "pdf").OrderBy(q=>q.DateTimeFile).LastOrDefault();
                if (file != null)
                {
                    var m = await B2Api.B2ApiClient.GetFileAsync(cachingData, file.ExternalId);
                    if (m.Item2 != null && m.Item2.Exception != null)
                    {
                        B2Next.Client.UserInterface.OiDialogs.ErrorMsgBox(m.Item2.Exception.Message, "");
                    }
                    else
                    {
                        // The file is opened with AcroRd32.exe, so that reader has to be reachable
                        // from the process path.
                        System.Diagnostics.Process.Start("AcroRd32.exe", "\"" + m.Item1 + "\"");
                    }
                    return;
                }
            }

            var finfo = new Domain.DocumentType.Info.DocumentTypeInfoList(dfId.FnsDocKindTypeId);
            // When no stored PDF exists and the kind is an ordinary document, it was not sent
            // through B2.API and no notice is generated.
            if (finfo.Any() && finfo.FirstOrDefault().DocumentType1 == (int)Domain.Enums.DocumentTypeEnum.Document)
            {
                B2Next.Client.UserInterface.OiDialogs.ErrorMsgBox("Документ не отправлялся с использованием технологии B2.API.", "");
                return;
            }

            var pdf = await B2Api.B2ApiClient.CreatePdfAsync(dfId.DocumentId, true);
            try
            {
                // The call failed when Item1 is null and Item2 is set; a null Item1 with a null
                // Item2 reaches the ProDocId check and throws there, which the catch below
                // handles.
                if (pdf.Item1 == null && pdf.Item2 != null)
                {
                    B2Next.Client.UserInterface.OiDialogs.ErrorMsgBox(pdf.Item2.ExceptionHandlingResult.Message,
                        "при создании извещения");

                    return;
                }

                if (string.IsNullOrEmpty(pdf.Item1.ProDocId))
                {
                    B2Next.Client.UserInterface.OiDialogs.InfoMsgBox("У данного документа отсутствует извещение.",
                        "весь ответ/ответ был пуст");
                    return;
                }

                var m = await B2Api.B2ApiClient.GetFileAsync(cachingData, pdf.Item1.ProDocId);
                if (m.Item2 != null && m.Item2.Exception != null)
                {
                    B2Next.Client.UserInterface.OiDialogs.ErrorMsgBox(m.Item2.Exception.Message, "");
                }
                else
                {
                    System.Diagnostics.Process.Start("AcroRd32.exe", "\"" + m.Item1 + "\"");
                }
            }
            catch (Exception ex)
            {
                B2Next.Client.UserInterface.OiDialogs.ErrorMsgBox(ex.Message, "при создании извещения");
            }
        }

        private async void biKELiteSendSFR_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (WaitFormManager.Show("", ""))
            {
                // A null ReportStreamId does nothing and shows no message; only the empty wait
                // form appears for a moment.
                if (ReportStreamId != null)
                {
                    var ciCommand = new Domain.KEDoc.Command.KEDocTransitionCommand(ReportStreamId.Value);
                    await DataPortal.ExecuteAsync(ciCommand);
                    if (ciCommand.Result != null)
                    {
                        UseWaitCursor = true;
                        var response = await Helper.NavHelper.SendToSfrAsync(ciCommand.Result);
                        UseWaitCursor = false;
                        // Success needs no error code, no error message and a non-null Files list;
                        // anything else is shown as an error.
                        if (response.ErrCode == null && response.ErrMsg == null && response.Files != null)
                        {
                            OiDialogs.InfoMsgBox("Передача успешно выполнена", "Передача пакета для СФР ЕФС-1");
                        }
                        else
                        {
                            OiDialogs.ErrorMsgBox(response.ErrCode + "\r\n" + response.ErrMsg, "Ошибка отправки");
                        }
                    }
                }
            }
        }
    }
}
