/*
 * Supplies the navigator's report-slot commands: KELite exchange actions (fetch news, send, check,
 * info, save), moving a document to Ready or Passed, creating a report instance, and deleting an
 * executive or envoy. Each can-execute predicate reads SelectedReportSlot, KELite's static flags
 * and form-number lists, IsGrOp/IsNotGrOp and User.SC.Obj permissions. Handlers work through
 * B2KELite and its helper classes, the document commands and DocStatusChanger. After changing data
 * they refresh the ReportSlotListViewModel held as the first control of NavigatorDetails and call
 * RaiseCanExecute so buttons re-evaluate. Most handlers also publish B2NodeChildRefreshEvent so
 * other views reload.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Unity;
using CommonServiceLocator;
using Prism.Commands;
using Prism.Events;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Domain.Employee.Command;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info;
using DrasaVex.Domain.Envoy.Command;
using NLog;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Client.Desktop.DocumentSigning;
using System.Collections.Generic;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.ExternalComm;
using DrasaVex.Client.Security;
using System.Linq;
using RENBERIO.Report;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.Security.Context;
using DrasaVex.Domain.Security.Enum;
using User = DrasaVex.Domain.Security.Context.User;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        #region KELite

        private void OnKELite_News()
        {
            // Passes false to Get_New_Documents; the effect of that flag is decided inside
            // B2KELite.
            new B2KELite().Get_New_Documents(false);
            // The list view model is expected as the first control of the details panel; the
            // as-cast gives null when another view is shown there, so the refresh and
            // RaiseCanExecute are skipped.
            var v = ((NavigatorDetails).Controls[0] as ReportSlotListViewModel);
            if (v != null)
            {
                v.RefreshData();
                // Re-evaluating the commands after the reload makes button availability follow the
                // slot states that were just fetched.
                RaiseCanExecute();
            }
        }

        private bool KELite_News_CanExecute()
        {
            // Fetching news depends only on KELite being installed, not on the selection.
            return KELite.installed;
        }

        /// <summary>
        /// With IsGrOp true this returns true without looking at the selection, because
        /// OnKELite_DCSave works on SelectedReportSlots. Otherwise it needs a single report slot
        /// with a DocKonGuid other than "", a DocKonStatus other than NotExist, a form not matched
        /// by IsOfrAll or IsOfrfatcaAll, and either an Fns stream or a form number in for_pfr or
        /// for_fns_dop. Example: a non-Fns slot whose form is in for_pfr, with guid "x" and a sent
        /// status, returns true.
        /// </summary>
        private bool KELite_DCSave_CanExecute()
        {
            if(KELite.installed)
            {
                if (!(IsGrOp())) 
                {
                    if (IsNotGrOp() && SelectedReportSlot != null &&
                    SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot &&
                    SelectedReportSlot.DocKonGuid != "" &&
                    SelectedReportSlot.DocKonStatus != DocumentKonStatus.NotExist &&
                    !TemplateUtils.IsOfrAll(SelectedReportSlot.DocFormNum) &&
                    !TemplateUtils.IsOfrfatcaAll(SelectedReportSlot.DocFormNum) &&
                    (SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns ||
                    KELite.for_pfr.Contains(SelectedReportSlot.DocFormNum) ||
                    KELite.for_fns_dop.Contains(SelectedReportSlot.DocFormNum)
                    ))
                        return true;
                }
                else
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike the save predicate, this one never allows group mode, accepts forms in for_sfr as
        /// well, and does not exclude the IsOfrAll or IsOfrfatcaAll forms.
        /// </summary>
        private bool KELite_Info_CanExecute()
        {
            return IsNotGrOp() && KELite.installed && SelectedReportSlot != null &&
                SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot &&
                SelectedReportSlot.DocKonGuid != "" && SelectedReportSlot.DocKonStatus != DocumentKonStatus.NotExist &&     //был отправлен
                (SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns || SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns || 
                    KELite.for_pfr.Contains(SelectedReportSlot.DocFormNum) ||  
                    KELite.for_fns_dop.Contains(SelectedReportSlot.DocFormNum) || 
                    KELite.for_sfr.Contains(SelectedReportSlot.DocFormNum));               
                    
        }

        /// <summary>
        /// Отправка отчетов в СФР
        /// </summary>
        private void OnKELite_Send_SFR()
        {
            // Only a message is shown; nothing is sent and no status or view is changed.
            MessageBox.Show("Отправка отчетов из Баланс-2Н в СФР сейчас недоступна. " +
                "Для отправки таких отчетов воспользуйтесь сервисами вашего оператора ЭДО.", "Отправить в СФР через КЭ-Лайт");
        }

        private void OnKELite_Send_PFR()
        {
            // Send_PFR_Document returns the resulting exchange status. NotExist means nothing was
            // sent, so the handler leaves without updating the status or publishing an event.
            DocumentKonStatus st = new B2KELite().Send_PFR_Document(SelectedReportSlot);
            if (st == DocumentKonStatus.NotExist)
                return;
            // The slot's current DocKonStatus is passed as the old value and st as the new one.
            // GetValueOrDefault gives the default Guid when DocumentId is null.
            UpdateDocKonStatusCommand.Execute(SelectedReportSlot.DocumentId.GetValueOrDefault(), SelectedReportSlot.DocKonStatus, st);
            eventPublish();
            // Unlike the other handlers, this one does not call RefreshData here; it only
            // re-evaluates the commands.
            var v = ((NavigatorDetails).Controls[0] as ReportSlotListViewModel);
            if (v != null)
            {
                RaiseCanExecute();
            }

        }

        /// <summary>
        /// Asks dependent views to refresh at Documents level for the selected document, with
        /// docLifeCycleState None. When nothing is selected, the id falls back to new Guid().
        /// </summary>
        private void eventPublish()
        {
            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs()
            {
                ItemType = NavigatorItemType.Documents,
                Details = new StructSlotDetailsRefresh
                {
                    documentID = SelectedReportSlot?.DocumentId ?? new Guid(),
                    docLifeCycleState = DocLifeCycleState.None
                }
            });
        }

        private void OnKELite_Check()
        {
            // The flag is cleared before the check and read after it, so only a value set during
            // Check_Document or the refresh below triggers the immediate send at the end.
            KELite.send_fns_now = false;
            DocumentKonStatus st = new B2KELite().Check_Document(SelectedReportSlot);
            // The status is stored only when the check produced one; the event and the list
            // refresh run in either case.
            if (st != DocumentKonStatus.NotExist)
                UpdateDocKonStatusCommand.Execute(SelectedReportSlot.DocumentId.GetValueOrDefault(), SelectedReportSlot.DocKonStatus, st);
            eventPublish();
            var v = ((NavigatorDetails).Controls[0] as ReportSlotListViewModel);
            if (v != null)
            {
                v.RefreshData();
                RaiseCanExecute();
            }
            // When the check has set send_fns_now, the document is sent to FNS straight away and
            // the list is refreshed a second time.
            if (KELite.send_fns_now)
            {
                new B2KELite().Send_Document(SelectedReportSlot, false);
                // The first control is looked up again, so this refresh applies to whatever the
                // panel holds after the first refresh.
                v = ((NavigatorDetails).Controls[0] as ReportSlotListViewModel);
                if (v != null)
                {
                    v.RefreshData();
                    RaiseCanExecute();
                }
            }
        }

        private void OnKELite_Info()
        {
            // In API mode, ke_outer_call(false) must succeed before anything else runs; a false
            // result aborts the whole handler.
            if (KELite.use_ke_api())
            {
                if (!KELite.ke_outer_call(false))
                    return;

                KELite_List_News l = new KELite_List_News();
                // DocumentId is a nullable Guid, so ToString yields an empty string when it has no
                // value.
                l.get_news(SelectedReportSlot.DocumentId.ToString());

                var v = ((NavigatorDetails).Controls[0] as ReportSlotListViewModel);
                if (v != null)
                {
                    v.RefreshData();
                    RaiseCanExecute();
                }
            }

            // dynamic lets the PFR and FNS info classes be used through the same get_dc and
            // execute calls without a shared type; the form number chooses between them.
            dynamic kelite = null;
            if (KELite.for_pfr.Contains(SelectedReportSlot.DocFormNum))
            {
                kelite = new KELite_PFR_DC_Info();
            } else
            {
                kelite = new KELite_FNS_DC_Info();
            }

            // The byte result matters only outside API mode: 2 stops before execute, 1 refreshes
            // the list first, and any other value goes straight to execute. In API mode it is
            // ignored and execute always runs.
            byte r = kelite.get_dc(SelectedReportSlot);
            if (!KELite.use_ke_api())
            {
                if (r == 2)     
                    return;

                if (r == 1)
                {
                    var v = ((NavigatorDetails).Controls[0] as ReportSlotListViewModel);
                    if (v != null)
                    {
                        v.RefreshData();
                        RaiseCanExecute();
                    }
                }
            }
            kelite.execute();
        }

        private void OnKELite_DCSave()
        {
            // Same API-mode gate as the info handler; the save then runs over all selected slots,
            // which matches the group branch of its predicate.
            if (KELite.use_ke_api())
            {
                if (!KELite.ke_outer_call(false))
                    return;
            }
            new KELite_Group_Save().execute(SelectedReportSlots);
        }

        private void OnKELite_Options()
        {
            // Opens KELite's program window with true; the meaning of the flag lies in B2KELite.
            new B2KELite().Show_Program(true);
        }

        #region KELite.Packet

        /// <summary>
        /// Available only in debug builds and when KELite is installed. In group mode it is always
        /// true. For a single slot it needs a non-damaged document with a sent status, an Fns
        /// stream or a form in for_fns_dop, an export format, a document id, no folder name, and a
        /// form number not in prohibited.
        /// </summary>
        private bool Packet_Bank_CanExecute()
        {
            // Только для разработчика
            if (!B2LocalContext.IsDebug)
                return false;

            if (!KELite.installed)
                return false;

            if (IsGrOp())
                return true;

            if (SelectedReportSlot != null &&
                SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot &&
                SelectedReportSlot.DocStatus != DocumentStatus.Damaged && SelectedReportSlot.DocKonStatus != DocumentKonStatus.NotExist &&
                SelectedReportSlot.DocKonStatus != DocumentKonStatus.NotExist
                )
            {
                if (SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns ||
                    KELite.for_fns_dop.Contains(SelectedReportSlot.DocFormNum)
                    )
                {
                    if (SelectedReportSlot.ExportFormatType != null)
                    {
                        if (SelectedReportSlot.DocumentId != null && string.IsNullOrWhiteSpace(SelectedReportSlot.FolderName))
                        {
                            return !KELite.prohibited.Contains(SelectedReportSlot.DocFormNum);
                        }
                    }
                }
            }

            return false;
        }


        #endregion


        #region KE_Lite.Check_RIGHTS

        private bool KELite_Check_CanExecute()
        {
            // Checking applies to one report slot outside group mode with KELite installed;
            // anything else falls through to false.
            if (IsNotGrOp() && KELite.installed && SelectedReportSlot != null &&
                SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot)
            {
                // Requires a Ready document whose status is NotExist or BrokenDc, so a broken one
                // can be checked again. It also needs an Fns stream or a for_fns_dop form, an
                // export format, a document id, StateChange permission, and a form not in
                // prohibited. The folder must be blank or one of the two named folders; for
                // example "Реестры документов по НДС" passes and any other non-blank name returns
                // false. DocumentId.Value is read only after the null test, because && stops at
                // the first false operand.
                if (SelectedReportSlot.DocStatus == DocumentStatus.Ready &&
                    (
                      SelectedReportSlot.DocKonStatus == DocumentKonStatus.NotExist || 
                      SelectedReportSlot.DocKonStatus == DocumentKonStatus.NotExist || 
                      SelectedReportSlot.DocKonStatus == DocumentKonStatus.BrokenDc
                    ) &&
                     (SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns ||
                     SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns ||
                     KELite.for_fns_dop.Contains(SelectedReportSlot.DocFormNum)) &&
                    SelectedReportSlot.ExportFormatType != null &&
                    SelectedReportSlot.DocumentId != null &&
                    (string.IsNullOrWhiteSpace(SelectedReportSlot.FolderName) ||
                    SelectedReportSlot.FolderName == "Прослеживаемость товаров" ||
                    SelectedReportSlot.FolderName == "Реестры документов по НДС"
                    ) &&
                    User.SC.Obj.IsGrantForDoc(DocPermissions.StateChange, SelectedReportSlot.DocumentId.Value))
                    return !KELite.prohibited.Contains(SelectedReportSlot.DocFormNum);
            }
            return false;
        }


        #endregion


        #region KELite.Send.PFR_RIGHTS  

        private bool KELite_Send_PFR_CanExecute()
        {
            // Sending to PFR needs a Ready slot not yet sent, a form number in for_pfr, an export
            // format, a document id and StateChange permission; the (Guid) cast runs only after
            // the null test because && short-circuits.
            if (IsNotGrOp() && KELite.installed && SelectedReportSlot != null &&
                SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot)
            {
                if (SelectedReportSlot.DocStatus == DocumentStatus.Ready &&
                    (SelectedReportSlot.DocKonStatus == DocumentKonStatus.NotExist || SelectedReportSlot.DocKonStatus == DocumentKonStatus.NotExist) &&
                    KELite.for_pfr.Contains(SelectedReportSlot.DocFormNum) &&
                    SelectedReportSlot.ExportFormatType != null &&
                    SelectedReportSlot.DocumentId != null &&
                    User.SC.Obj.IsGrantForDoc(DocPermissions.StateChange, (Guid)SelectedReportSlot.DocumentId))
                    return true;
            }
            return false;
        }


        #endregion


        #region KELite.Send.SFR_RIGHTS  

        private bool KELite_Send_SFR_CanExecute()
        {
            // Same rules as the PFR predicate but with the for_sfr list. Its handler only shows a
            // notice.
            if (IsNotGrOp() && KELite.installed && SelectedReportSlot != null &&
                SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot)
            {
                if (SelectedReportSlot.DocStatus == DocumentStatus.Ready &&
                    (SelectedReportSlot.DocKonStatus == DocumentKonStatus.NotExist || SelectedReportSlot.DocKonStatus == DocumentKonStatus.NotExist) &&
                    KELite.for_sfr.Contains(SelectedReportSlot.DocFormNum) &&
                    SelectedReportSlot.ExportFormatType != null &&
                    SelectedReportSlot.DocumentId != null &&
                    User.SC.Obj.IsGrantForDoc(DocPermissions.StateChange, (Guid)SelectedReportSlot.DocumentId))
                    return true;
            }
            return false;
        }


        #endregion


        #region KELite.OPTIONS_RIGHTS  

        private bool KELite_Options_CanExecute()
        {
            // The options window depends only on KELite being installed.
            return KELite.installed;
        }


        #endregion

        #endregion KELite

        #region PassedStatusCommand

        public DelegateCommand PassedStatusCommand
        {
            get
            {
                // Created lazily on first read and reused, so the same instance is the one whose
                // CanExecute gets raised later.
                return _passedStatusCommand ?? (_passedStatusCommand = new DelegateCommand(OnPassedStatus, PassedStatusCanExecute));
            }
        }

        /// <summary> Доступность перевода в статус Сдан!!! </summary>
        private bool PassedStatusCanExecute()
        {
            // Only a Ready document can be marked Passed, outside group mode, and the check uses
            // EditContent rather than StateChange permission.
            if (IsNotGrOp())
            {
                if (SelectedReportSlot != null)
                {
                    if (SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot)
                    {
                        if (SelectedReportSlot.DocStatus == DocumentStatus.Ready)
                        {
                            return User.SC.Obj.IsGrantForDoc(DocPermissions.EditContent, SelectedReportSlot.DocumentId.Value);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary> Перевод в статус Сдан!!! </summary>
        private void OnPassedStatus()
        {
            // Lock failures go to showLockErrorMsg. EnableChangeDocStatus always approves, so
            // unlike the Ready transition no signing or cleanup runs. AfterDocumentStateSet runs
            // once the status is stored.
            var ds = new B2DocumentManager.DocStatusChanger(SelectedReportSlot.DocumentId.Value)
            {
                OnLockError = S => showLockErrorMsg(S),
                EnableChangeDocStatus = nris => true,
                AfterSet = docID => AfterDocumentStateSet(docID)
            };

            // The boolean result of Set is not used here; follow-up work happens only through
            // AfterSet.
            ds.Set(DocumentStatus.Passed);
        }
        #endregion

        #region InstantiateDocCommand

        public DelegateCommand InstantiateDocCommand
        {
            get
            {
                // Same lazy create-once pattern as PassedStatusCommand.
                return _instantiateDocCommand ?? (_instantiateDocCommand = new DelegateCommand(OnInstantiateDoc, InstantiateDocCanExecute));
            }
        }

        private bool InstantiateDocCanExecute()
        {
            // Creating an instance requires a non-damaged slot flagged CanInstantiate, outside
            // group mode, and CreateDoc permission for the slot's form type and report stream.
            return IsNotGrOp() && SelectedReportSlot != null && SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot && SelectedReportSlot.DocStatus != DocumentStatus.Damaged && SelectedReportSlot.CanInstantiate
                && User.SC.Obj.IsGrantForDocType(DocPermissions.CreateDoc, SelectedReportSlot.DocFormTypeId, SelectedReportSlot.ReportStreamId);
        }

        private void OnInstantiateDoc()
        {
            try
            {
                // InstantiateReport always receives false here.
                bool isSpendingCoupleCorrect = false;
                // The wait cursor is restored in finally, whether creation succeeds or throws.
                Cursor.Current = Cursors.WaitCursor;

                var b2DocumentManager = _container.Resolve<IB2DocumentManager>();
                var instantiatedDocId = b2DocumentManager.InstantiateReport(SelectedReportSlot, isSpendingCoupleCorrect);

                // The list is refreshed with the new id before the lookup below, so the new slot
                // is already in the view model when it is searched.
                RefreshReportSlotListView(instantiatedDocId);

                var instantiatedDoc = GetReportSlotFromVmByDocId(instantiatedDocId);
                if (instantiatedDoc != null)
                {
                    // The document form opens only when the new slot was found in the list view
                    // model.
                    ShowDocumentForm(instantiatedDoc, MdiParent, false, true);
                }

                ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs()
                {
                    ItemType = NavigatorItemType.Documents
                });
            }
            catch (Exception ex)
            {
                // Any failure from resolving, creating, refreshing or opening is logged and
                // reported with the same generic message.
                _logger.Error(ex, "Ошибка при создании экземпляра документа.");
                XtraMessageBox.Show("Ошибка при создании экземпляра документа.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private NavigatorReportSlotInfo GetReportSlotFromVmByDocId(Guid docId)
        {
            // Returns null when the details panel does not hold the report-slot list.
            var v = ((NavigatorDetails).Controls[0] as ReportSlotListViewModel);
            if (v != null)
            {
                return v.GetReportSlotByDocId(docId);
            }
            return null;
        }
        #endregion

        #region DeleteExecutiveCommand

        private bool DeleteExecutiveCanExecute()
        {
            bool res = false;
            // Report slots never qualify. A branch needs BranchPermissions.List on its taxpayer;
            // any other executive or envoy needs TaxPayerPermissions.StructEdit.
            if (SelectedExecOrEnvoy != null && SelectedExecOrEnvoy.ItemType != NavigatorItemType.ReportSlot)
            {
                if (SelectedExecOrEnvoy.IsBranch)
                {
                    res = User.SC.Obj.IsGrantForTaxPayer(BranchPermissions.List, SelectedExecOrEnvoy.TaxPayerId);
                }
                else
                {
                    res = User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.StructEdit, SelectedExecOrEnvoy.TaxPayerId);
                }
            }
            return res;
        }

        /// <summary> Удаление должностного лица. </summary>
        private void OnDeleteExecutive()
        {
            // Executives are deleted by Id; envoy organisations are deleted by SubjectId.
            if (SelectedExecOrEnvoy.IsExecutive)
            {
                if (  XtraMessageBox.Show("Удалить должностное лицо из списка должностных лиц организации?"
                                        , "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == 
                                        DialogResult.Yes)
                {
                    try
                    {
                        DeleteEmployeeCommand.Execute(SelectedExecOrEnvoy.Id);
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show("Указанное должностное лицо нельзя удалить, так как на него ссылается комплект отчетности или документ."
                                           , "Удалить должностное лицо", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _logger.Error(ex, "Ошибка при удалении должностного лица.");
                    }
                }
            }
            else
            {
                if (XtraMessageBox.Show("Удалить организацию-представителя из списка\nпредставителей организации?"
                                        , "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // An envoy without SubjectId is confirmed but not deleted.
                    if (SelectedExecOrEnvoy.SubjectId != null)
                    {
                        try
                        {
                            DeleteInvoyCommand.Execute(SelectedExecOrEnvoy.SubjectId.Value);
                        }
                        catch (Exception ex)
                        {
                            XtraMessageBox.Show("Данную организацию - представителя нельзя удалить, так как на нее ссылается комплект отчетности или документ."
                                               , "Удалить организацию - представителя", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            _logger.Error(ex, "Ошибка при удалении организации - представителя.");
                        }
                    }
                }
            }

            // The list refresh and the OneExecutive event run whatever the answer or outcome of
            // the deletion.
            RefreshExecOrEnvoyListViewModel();

            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs()
            {
                ItemType = NavigatorItemType.OneExecutive
            });
        }

        #endregion

        #region ReadyStatusCommand

        private bool ReadyStatusCanExecute()
        {
            // Only InProgress documents can move to Ready, outside group mode and with EditContent
            // permission.
            if (IsNotGrOp())
            {
                if (SelectedReportSlot != null)
                {
                    if (SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot)
                    {
                        if (SelectedReportSlot.DocStatus == DocumentStatus.InProgress)
                        {
                            return User.SC.Obj.IsGrantForDoc(DocPermissions.EditContent, SelectedReportSlot.DocumentId.Value);
                        }
                    }
                }
            }
            return false;
        }

        private void OnReadyStatus()
        {
            // Without a document id there is nothing to change, so the handler leaves before
            // building the status changer.
            if (SelectedReportSlot.DocumentId == null)
            {
                return;
            }

            // EnableChangeDocStatus runs before the new status is stored; returning false cancels
            // the change. Lock errors are shown as a warning with the status-change caption.
            var ds = new B2DocumentManager.DocStatusChanger(SelectedReportSlot.DocumentId.Value)
            {
                OnLockError = msg => { XtraMessageBox.Show(msg, @"Изменение статуса документа", MessageBoxButtons.OK, MessageBoxIcon.Warning); },
                AfterSet = AfterDocumentStateSet,
                EnableChangeDocStatus = nris =>
                {
                    var sysSigningService = new DocumentSigningService();
                    // Signing is required when the document has an id: any dialog result other
                    // than OK cancels the Ready transition. Without an id this step is skipped.
                    if (nris.DocumentId != null && sysSigningService.ShowSigningDialog(nris.DocumentId.Value, false) != DialogResult.OK)
                    {
                        return false;
                    }
                    // Отзываем регистрационную карту 
                    if (KELite.installed)
                    {
                        try
                        {
                            // Remove_DC is called only for a document that has a DocKonGuid. Any
                            // exception is caught and dropped, so the status change continues.
                            if (!string.IsNullOrEmpty(nris.DocKonGuid))
                            {
                                new B2KELite().Remove_DC(nris, true, true);
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Удаляем квитанцию ФСС при переключении статуса
                    if (nris.DocFssStatus != DocumentFssStatus.NotSent)
                    {
                        try
                        {
                            if (nris.DocumentId != null)
                            {
                                // The FSS status is reset from WasCreated to NotSent before the
                                // related circle rows and files are deleted.
                                UpdateDocFssStatusCommand.Execute(nris.DocumentId.Value, DocumentFssStatus.WasCreated, DocumentFssStatus.NotSent);

                                string sqlCommand = "delete from B2N_FSS_DOC_CIRCLES where Doc_Id = '" + nris.DocumentId + "'";
                                DrasaVex.Domain.SQLCommand.DML.DMLCommand.Execute(sqlCommand);

                                // Files are deleted when FILE_TYPE is strictly between 3 and 8 (4
                                // to 7) or equals Applic2 or Applic2_98pr. For example, type 5 is
                                // removed and type 3 is kept.
                                sqlCommand = string.Format("delete from B2N_FILE where Document_Id = '" + nris.DocumentId + "' and (FILE_TYPE>3 and FILE_TYPE<8 or FILE_TYPE in ({0},{1}))",
                                                        (int)DocCircleTypeEnum.Applic2, (int)DocCircleTypeEnum.Applic2_98pr);
                                DrasaVex.Domain.SQLCommand.DML.DMLCommand.Execute(sqlCommand);
                            }
                        }
                        catch
                        {
                        }
                    }

                    // For the OECD CRS forms and form number "730", the user is offered a
                    // transport container. This check reads SelectedReportSlot rather than nris.
                    // The callback then returns true whatever the answer, so declining does not
                    // block the status change.
                    if ((TemplateUtils.IsOfrcrsMain(SelectedReportSlot.DocFormNum) || TemplateUtils.IsOfrCrsBigData(SelectedReportSlot.DocFormNum) || SelectedReportSlot.DocFormNum == "730") &&
                         (OiDialogs.YesNoMsgBox("Для отправки документа в ФНС РФ через сервис" +
                                             Environment.NewLine + "\"Отчёт об иностранных клиентах по стандарту ОЭСР\"" +
                                             Environment.NewLine + "необходимо сформировать транспортный контейнер." +
                                             Environment.NewLine + "Это можно сделать, не выходя из программы." +
                                             Environment.NewLine + "Для этого на компьютере должен быть установлен ключ" +
                                             Environment.NewLine + "квалифицированной электронной подписи руководителя или " +
                                             Environment.NewLine + "уполномоченного представителя организации." +
                                             Environment.NewLine + Environment.NewLine + "Сформировать транспортный контейнер?", "Формирование транспортного контейнера отчета по Стандарту ОЭСР", MessageBoxDefaultButton.Button1)))
                    {
                        CreateCRSTransportContainer();
                    }

                    return true;
                }
            };
            // Set returns whether the Ready status was stored; the prompt and the refresh event
            // below run only when it was.
            bool isSet = ds.Set(DocumentStatus.Ready);
            //после установки статуса, вторая подсветка 
            if (isSet)
            {
                // For form types listed in B2Constants.TrustB2B, the user may sign the file at
                // once through Alco_Sign; declining still publishes the refresh.
                if (B2Constants.TrustB2B.Contains(SelectedReportSlot.DocFormTypeId))
                {
                    if (OiDialogs.YesNoMsgBox("Для отправки МЧД в ФНС, СФР, Росстат и ФСКАТР(ФСРАР) через ЦПРР необходимо: " +
                                             Environment.NewLine + "- подписать файл МЧД подписью доверителя (обычно им является руководитель), " +
                                             Environment.NewLine + "- загрузить файлы МЧД и его электронной подписи в единое блокчейн хранилище ФНС – ЦПРР." +
                                             Environment.NewLine + "Соответствующие элементы найдете в контекстном меню. " +
                                             Environment.NewLine + Environment.NewLine + "Подписать файл МЧД сертификатом доверителя?", "Как подписать и отправить МЧД", MessageBoxDefaultButton.Button1))
                    {
                        new Alco_Sign().Execute(SelectedReportSlot);
                    }
                }

                ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs()
                {
                    ItemType = NavigatorItemType.Documents
                });
            }
        }


        #endregion

    }  
}
