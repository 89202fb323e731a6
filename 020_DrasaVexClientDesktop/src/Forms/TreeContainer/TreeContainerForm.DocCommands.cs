/*
 * Implements the document commands of the tree container form: keyboard shortcuts, per-document
 * checks by external testers, sending and workflow actions, status changes and helpers that read
 * the selected grid rows. Most group actions collect the selected document ids from
 * GetSelectedDocIDs, filtered by DocStatus, and hand them to
 * OperationGroupManager.GroupOperationShow with an OperationGroupTypeEnum value. Those calls are
 * placed between SaveSelected and RestoreSelected. After an action changes a document, a
 * B2NodeChildRefreshEvent for NavigatorItemType.ReportSlotOPS is published through the event
 * aggregator, mostly with the current _navigator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevExpress.XtraGrid.Columns;
using Microsoft.CSharp.RuntimeBinder;
using CommonServiceLocator;
using Unity;
using Csla;
using Prism.Events;
using NLog;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DrasaVex.Client.Desktop.EventLog;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Client.Desktop.Forms.OperationGroup;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Client.Main.PrintDoc;
using DevExpress.XtraGrid.Views.Base;
using DrasaVex.Domain.DocumentLock.Command;
using DevExpress.XtraLayout.Utils;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.Desktop.Workflow;
using System.Collections.Concurrent;
using System.ServiceProcess;
using DrasaVex.Client.ExternalComm.Module.Interface.PoPd;
using DrasaVex.Client.ExternalComm.Module.Interface.GnivcTester;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public partial class TreeContainerForm : XtraForm
    {
        /// <summary>
        /// Отправка документа на проверку ПО ПД
        /// </summary>
        /// <param name="documentId">идентификатор документа</param>
        private void OnPoPdCheckCommand(Guid documentId)
        {
            // Any exception from resolving the checker or from validation is logged and then shown
            // to the user, so the form never sees it.
            try
            {
                // The checker is resolved from the Unity container on every call, so a missing
                // registration fails here and is reported by the catch below.
                var topd = _container.Resolve<IPoPdChecker>();
                topd.ValidateDocAndShowResult(documentId);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при проверке документа посредством ПО ПД.");
                // The exception text follows the fixed message after a blank line; the box uses a
                // warning icon rather than an error icon.
                XtraMessageBox.Show("Ошибка при проверке документа посредством ПО ПД." + "\n\n" + ex.Message,
                                    "Проверка документа посредством ПО ПД", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Показать журнал событий по контуру (документу)
        /// </summary>
        /// <param name="value">идентификатор документа</param>
        private void ShowEventDoc(Guid? value)
        {
            // Passing null is allowed by the Guid? parameter; what the log form shows then is up
            // to EventLogListForm.
            EventLogListForm.ShowForm(value);
        }

        /// <summary>
        /// Отправка документа на проверку ГНИВЦ Tester
        /// </summary>
        /// <param name="doc">документ</param>
        private void OnGnivcCheckCommand(DocumentGroupInfo doc)
        {
            try
            {
                var gnivc = _container.Resolve<IGnivcTester>();
                // DocumentId is nullable; if it is null, .Value throws InvalidOperationException,
                // and the catch below reports it like a tester failure.
                gnivc.CallTester(doc.DocumentId.Value);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при проверке документа посредством ГНИВЦ Tester.");
                XtraMessageBox.Show("Ошибка при проверке документа посредством ГНИВЦ Tester." + "\n\n" + ex.Message,
                                    "Проверка документа посредством ГНИВЦ Tester", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Batch counterpart of OnGnivcCheckCommand: all qualifying rows go to the tester in a
        /// single CallsTester call, and errors are logged and shown the same way.
        /// </summary>
        private void OnGnivcChecksCommand(List<DocumentGroupInfo> docs)
        {
            try
            {
                var gnivc = _container.Resolve<IGnivcTester>();
                // Rows without a document (NotCreated) and those without a KND code are left out of
                // the batch; if every document is filtered out, an empty list is passed on.
                gnivc.CallsTester(
                    docs.Where(w => w.DocStatus != DocumentStatus.NotExist && !String.IsNullOrEmpty(w.KndCode)).Select(s => s.DocumentId.Value)
                    .ToList());
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при проверке документа посредством ГНИВЦ Tester.");
                XtraMessageBox.Show("Ошибка при проверке документа посредством ГНИВЦ Tester." + "\n\n" + ex.Message,
                                    "Проверка документа посредством ГНИВЦ Tester", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handles form-wide shortcut keys before the focused control sees them. Matching uses
        /// exact equality on keyData, so Ctrl+Shift+F7 does not trigger Filter, and only one
        /// handler runs per key press.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            // F8 runs the control-service verification for the selected existing documents.
            if (keyData == Keys.F8)
            {
                VerifyKS();
            }
            else
            {
                // F9 runs the XSD check; Ctrl+P prints the selected documents.
                if (keyData == Keys.F9)
                    OnXsdCheckCommand();
                else
                {
                    if (keyData == (Keys.Control | Keys.P))
                        OnPrintCommnand();
                    else
                    {
                        // Keys.F7 | Keys.Control is how WinForms encodes Ctrl+F7 in keyData.
                        if (keyData == (Keys.F7 | Keys.Control))
                        {
                            Filter();
                        }
                        else
                        {
                            if (keyData == Keys.F5)
                            {
                                RefreshData();
                            }
                        }
                    }
                }
            }

            // The base result is always returned, even after a handler ran, so the key is not
            // marked as handled here and still goes on to normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void VerifyKS()
        {
            SaveSelected();
            // Rows with DocStatus NotExist have no document and are dropped; the other rows are
            // verified whatever their status. _navigator is passed so the operation can relate to
            // the current navigator.
            OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.VerifyToKs, null, GetSelectedDocIDs(x => x.DocStatus != DocumentStatus.NotExist), _navigator, TreeContainerNodeTypes.None);
            RestoreSelected();
        }

        /// <summary>
        /// Sends one document directly rather than through a group operation dialog.
        /// </summary>
        private void SendKEOne()
        {
            SaveSelected();
            // Only selected documents in status Ready qualify; with none, the method ends before
            // any fetch.
            var documentIdList = GetSelectedDocIDs(x => x.DocStatus == DocumentStatus.Ready);
            if (!documentIdList.Any())
                return;

            // Only the first ready id is used. For example, with three ready documents selected,
            // only the first id returned is sent.
            var info = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(documentIdList.FirstOrDefault()));

            var status = new B2KELite().Send_PFR_Document(info);
            // A returned status of Created means there is no status change to store or display, so
            // nothing more is done.
            if (status == DocumentKonStatus.Created)
                return;

            // The stored status moves from the slot's current DocKonStatus to the value returned
            // by the send.
            UpdateDocKonStatusCommand.Execute(info.DocumentId.GetValueOrDefault(), info.DocKonStatus, status);
            // ShowKrutilka = false asks the refresh not to show its busy indicator.
            ea.GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs
            {
                ItemType = NavigatorItemType.ReportSlotOPS,
                NavigatorId = _navigator,
                ShowKrutilka = false
            });

            RestoreSelected();
        }

        private void SendKE()
        {
            SaveSelected();
            // Only Ready documents go into the send dialog; the operation type is SendDocumentKE.
            OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.SendDocumentKE, null, GetSelectedDocIDs(x => x.DocStatus == DocumentStatus.Ready), _navigator, TreeContainerNodeTypes.None);
            RestoreSelected();
        }

        private void Sign(Guid docId)
        {
            // Signing works on the freshly fetched slot info for docId, not on the grid row.
            var signMethod =new Alco_Sign();
            signMethod.Execute(DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(docId)));
        }

        private void VerifyKE()
        {
            SaveSelected();
            // Same Ready filter as SendKE, with the SendToKLite operation type.
            OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.SendToKLite, null, GetSelectedDocIDs(x => x.DocStatus == DocumentStatus.Ready), _navigator, TreeContainerNodeTypes.None);
            RestoreSelected();
        }

        private void SaveWorkflowKE()
        {
            SaveSelected();
            // Any existing document, in any status, is included in the workflow save.
            OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.SaveWorkflow, null, GetSelectedDocIDs(x => x.DocStatus != DocumentStatus.NotExist), _navigator, TreeContainerNodeTypes.None);
            RestoreSelected();
        }

        private void ChangeStatusTKS(Guid docId)
        {
            SaveSelected();
            // The TKS status form is opened for this single document id.
            OuterTKS.ShowForm(docId);
            RestoreSelected();
        }
        
        private void WorkflowKeliteView(Guid docId)
        {
            SaveSelected();

            // The slot is read first so its DocumentId can be passed to get_news.
            var x = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(docId));

            // If the external call returns false, the method stops before anything is fetched or
            // refreshed.
            if (!KELite.ke_outer_call(false))
                return;

                    
            KELite_List_News n = new KELite_List_News();

            // The id is passed as its string form; DocumentId is nullable, and ToString of a null
            // value gives an empty string.
            n.get_news(x.DocumentId.ToString());

            // The slot is read again, so the form choice and get_dc below use the data as stored
            // after get_news.
            x = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(docId));

            var add = ea.GetEvent<B2NodeChildRefreshEvent>();
            add.Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlotOPS, NavigatorId = _navigator });


            // dynamic lets the PFR and FNS info classes be used through one variable; get_dc and
            // execute are bound at run time, and a missing member throws a RuntimeBinderException.
            dynamic kelite = null;
            // Forms whose DocFormNum is in KELite.for_pfr use the PFR variant; all other forms use
            // the FNS one.
            if (KELite.for_pfr.Contains(x.DocFormNum))
            {
                kelite = new KELite_PFR_DC_Info();
               
            }
            else
            {
               
                kelite = new KELite_FNS_DC_Info();
            }

            // The result is cast to byte; a non-numeric result would fail at run time when this
            // line runs.
            byte result = kelite.get_dc(x);
            switch (result)
            {
                // Result 1 triggers one more grid refresh and then goes on to execute.
                case 1:
                    ea.GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlotOPS, NavigatorId = _navigator });
                    break;
                // Result 2 stops the method before execute, so the workflow is not run.
                case 2:
                    return;
            }
            // Any result other than 2, including values besides 1 and 2, reaches execute.
            kelite.execute();
            RestoreSelected();
        }


        private void CopyKLiteDo(DocumentGroupInfo doc)
        {
            // The last argument is false; the grid is refreshed only when the copy reports
            // success.
            if (KELite.CopyKLiteDo(doc.DocumentId.ToString(), doc.DocFormNum, doc.DocKonGuid,false))
            {
                var add = ea.GetEvent<B2NodeChildRefreshEvent>();
                add.Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlotOPS, NavigatorId = _navigator});
            } 
        }

        private void WorkflowView(Guid docId)
        {
            SaveSelected();
            // The grid is refreshed only when the viewer reports true.
            if (WorkflowManager.ViewWorklflow(docId))
            {
                // This refresh gets the EventAggregator from the service locator instead of the ea
                // field, and its args set no NavigatorId.
                var add = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();
                add.Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlotOPS });
            }
            RestoreSelected();
        }

        private void WorkflowExport(Guid docId)
        {
            SaveSelected();
            // Export has no result check and triggers no refresh.
            WorkflowManager.ExportWorkflow(docId);
            RestoreSelected();
        }

        private void WorkflowImport(Guid docId, DocumentStatus ds, short tksStatus)
        {
            SaveSelected();
            // The document's current status and TKS status are passed along with its id; the
            // refresh happens only if the import reports success.
            if (WorkflowManager.ImporWorklflow(docId, ds, tksStatus))
            {
                var add = ea.GetEvent<B2NodeChildRefreshEvent>();
                add.Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlotOPS, NavigatorId = _navigator });
            }
            RestoreSelected();
        }

        /// <summary>
        /// Перемещение документа в другую папку
        /// </summary>
        /// <param name="docId"></param>
        private void SendToTree(Guid docId)
        {
            // Only works when the form is hosted in MainForm; in any other MDI parent, or with
            // none, the method does nothing.
            if (MdiParent is MainForm)
            {
                var mainForm = (MainForm)MdiParent;
                // showNavigator may return null, in which case no slot is shown.
                var nf = mainForm.showNavigator();
                if (nf != null)
                {
                    // The slot is fetched by id and shown in the navigator with false as the
                    // second argument.
                    nf.ShowSlot(DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(docId)), false);
                }
            }
        }

        /// <summary>
        /// Изменение статуса документов 
        /// </summary>
        private void OnChangeStateСommand(DocumentStatus state)
        {
            // Rows without a document (NotCreated) are never re-statused; the filter is applied before
            // counting, so "single document" means a single existing document.
            var docs = GetSelectedDocIDs(x => x.DocStatus != DocumentStatus.NotExist);

            // из выделенных документов отбираются только те, которые представлены в гриде
            var docInfos = ((DocumentGroupInfoList)bindingSource1.DataSource).Where(w => w.DocumentId != null && docs.Contains(w.DocumentId.Value)).ToList();

            //Если документ единственный выбранный, то обработка ведется по старой логике
            if (docs.Count == 1)
            {
                var id = docs.FirstOrDefault();
                // For a single document, an A-type lock is tried first to find out whether the
                // document still exists and is free.
                var lock1 = LockDocumentCommand.Execute(id, LockDocumentCommand.LockDocumentType.LockA);

                switch (lock1.LockResult)
                {
                    // On success the lock is released at once with the current Windows user name,
                    // machine name and lock id, so the probe leaves no lock behind.
                    case LockDocumentCommand.LockDocumentResult.Succesfull:
                        UnlockDocumentCommand.Execute(id, System.Environment.UserName, System.Environment.MachineName, lock1.Id);
                        break;
                    // A missing document, for example one deleted by another user, stops the
                    // change.
                    case LockDocumentCommand.LockDocumentResult.NotFound:
                        XtraMessageBox.Show("Документ не найден, возможно он уже удален другим пользователем.",
                                   "Изменение статуса документа", MessageBoxButtons.OK);
                        return;
                    // If the document is locked, the message built from the lock info is shown and
                    // the change stops.
                    case LockDocumentCommand.LockDocumentResult.Locked:
                        XtraMessageBox.Show(LockDocumentCommand.GetLockMessageStatusChange(lock1.LockInfo),
                                    "Изменение статуса документа", MessageBoxButtons.OK);
                        return;
                }

            }


            // Для ТКС1 проверка на различные ИНН
            if (_opts.FormType == TreeContainerNodeTypes.TKSReportSlot || _opts.FormType == TreeContainerNodeTypes.TKSKOReportSlot)
            {
                // On TKS and TKS-KO forms, switching to Ready is refused when the grid rows of the
                // selection belong to more than one taxpayer. For example, three documents with
                // TaxPayerIds A, A and B give Distinct().Count() = 2, so the message is shown and
                // nothing changes.
                if (state == DocumentStatus.Ready || (state == DocumentStatus.Ready && docInfos.Any(a => a.DocStatus == DocumentStatus.InProgress)))
                {
                    if (docInfos.Select(s => s.TaxPayerId).Distinct().Count() > 1)
                    {
                        XtraMessageBox.Show("Групповое изменение состояния документов различных налогоплательщиков на «Готов к сдаче» недоступно." + Environment.NewLine +
                                            "Изменяйте состояние каждого документа по-отдельности.",
                                    "Изменение статуса документа", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                        return;
                    }
                }
            }

            // This check runs on every form type: a Ready change is refused when the documents are
            // addressed to more than one kind of receiver (DocFormReceiver).
            if (state == DocumentStatus.Ready || (state == DocumentStatus.Ready && docInfos.Any(a => a.DocStatus == DocumentStatus.InProgress)))
            {
                // Both checks count only docInfos, the selected documents found in the grid's data
                // source; docs itself is still what gets processed.
                if (docInfos.Select(d => d.DocFormReceiver).Distinct().Count() > 1)
                {
                    XtraMessageBox.Show("Групповое изменение состояния документов в разные по типу контролирующие органы на «Готов к сдаче» недоступно." + Environment.NewLine +
                                        "Изменяйте состояние каждого документа по-отдельности.",
                                        "Изменение статуса документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            SaveSelected();
            // Recode maps the target status to an operation type; it returns a nullable value, so
            // a status it cannot map makes .Value throw InvalidOperationException.
            OperationGroupManager.GroupOperationShow(Recode(state).Value, null, docs, _navigator, _opts.FormType);
            RestoreSelected();
        }

        /// <summary>
        /// Печать выделенных документов
        /// </summary>
        private void OnPrintCommnand()
        {
            SaveSelected();
            // Print and export use the shorter overload without navigator or node type.
            OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.Print, null, GetSelectedDocIDs(x => x.DocStatus != DocumentStatus.NotExist));
            RestoreSelected();
        }

        /// <summary>
        /// Выгрузка выделенных документов
        /// </summary>
        private void OnExportCommand()
        {
            SaveSelected();
            OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.ExportToDisk, null, GetSelectedDocIDs(x => x.DocStatus != DocumentStatus.NotExist));
            RestoreSelected();
        }

        /// <summary>
        /// Проверка выделенных документов по XSD
        /// </summary>
        private void OnXsdCheckCommand()
        {
            SaveSelected();
            // XSD validation covers existing documents of every status.
            OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.VerifyToXsd, null, GetSelectedDocIDs(x => x.DocStatus != DocumentStatus.NotExist), _navigator, TreeContainerNodeTypes.None);
            RestoreSelected();
        }

        /// <summary>
        /// Удаление документов
        /// </summary>
        private void OnDeleteDocsCommand()
        {
            SaveSelected();
            // The delete dialog gets all selected existing documents; any confirmation is left to
            // the group operation.
            OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.DeleteDocs, null, GetSelectedDocIDs(x => x.DocStatus != DocumentStatus.NotExist), _navigator, TreeContainerNodeTypes.None);
            RestoreSelected();
        }

        #region Обработка получения документов для панели

        private DocumentGroupInfo GetFirstRow()
        {
            // GetSelectedRows returns row handles; the first handle is resolved to its
            // DocumentGroupInfo, and null is returned when nothing is selected.
            return gvOP.GetSelectedRows().Length > 0 ? (DocumentGroupInfo)gvOP.GetRow(gvOP.GetSelectedRows()[0]) : null;
        }

        private List<DocumentGroupInfo> GetRows()
        {
            // With no selection this returns null, not an empty list, so callers must check for
            // null before using the result.
            return gvOP.GetSelectedRows().Length > 0 ? gvOP.GetSelectedRows().Select(one => (DocumentGroupInfo)gvOP.GetRow(one)).ToList() : null;
        }

        #endregion
    }
}
