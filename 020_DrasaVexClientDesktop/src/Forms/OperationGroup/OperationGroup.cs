/*
 * Lets the user review a batch of documents, tick the ones a group operation should act on, and
 * then run it: a status change, a control-ratio check, a schema check, a deletion, or a hand-off
 * to export or print. The constructor copies the incoming document infos into an editable list
 * bound to the grid, filtering and preselecting rows by operation type. It then shapes the signer
 * panel for that type. The OK handler checks the ticks and signer choices and dispatches on the
 * type. The check and delete paths loop over ticked rows under a progress block, write each
 * outcome onto the row, and then show a summary or a results form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVex.Domain.Signers.Info;
using DrasaVex.Domain.Signers.Criteria;
using DrasaVex.Domain.Enums;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using DrasaVex.Domain.DocumentGroup.Edit;
using Csla;
using DrasaVex.Client.Main.Module.Interface;
using CommonServiceLocator;
using Unity;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;

namespace DrasaVex.Client.Desktop.Forms.OperationGroup
{
    public partial class OperationGroup : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Caller's options. OperType drives filtering, panel layout and the OK dispatch; DocList
        /// supplies the rows.
        /// </summary>
        private OperationGroupOptions _opts { get; set; }
        /// <summary>
        /// Rows bound to the grid. Remake builds them, and every select, check and delete step
        /// reads them.
        /// </summary>
        private DrasaVex.Domain.DocumentGroup.Edit.DocumentGroupEditList _listDoc;
        /// <summary>
        /// Signers loaded by FullList for the head, chief accountant and executor lookups.
        /// </summary>
        SignerInfoList _list;
        /// <summary>
        /// Signers loaded separately for the envoy lookup, with a different second criteria
        /// argument.
        /// </summary>
        SignerInfoList _listEnvoy;


        /// <summary>
        /// True when the status change needs a signature block. InitPanel sets it;
        /// VerifyChangeStatus reads it.
        /// </summary>
        bool _isNeedSign; 
        /// <summary>
        /// Set by the OK handler once a dispatched operation has run; GetResult returns it.
        /// </summary>
        bool _result;

        public OperationGroup(OperationGroupOptions opts)
        {
            InitializeComponent();
            _opts = opts;
            // Must run before InitPanel, because InitPanel queries _listDoc for InProgress rows to
            // decide whether signing is needed.
            Binding();
            InitPanel();
        }
        /// <summary>
        /// Reports whether the OK handler ran an operation. It stays false after Cancel, after a
        /// declined delete, and for export and print, which only hand off ids.
        /// </summary>
        public bool GetResult()
        {
            return _result;
        }
        /// <summary>
        /// Declared async void and started without await from InitPanel. The code before the first
        /// await (combo defaults and the taxpayer fetch) runs synchronously inside the constructor.
        /// The signer lists are assigned later, when each fetch completes.
        /// </summary>
        async void FullList()
        {
            // Index 1 means no signature. Setting it raises each combo's EditValueChanged handler,
            // which disables and clears the matching lookup.
            cbHead.SelectedIndex = 1;
            cbAccGeneral.SelectedIndex = 1;
            cbEnvoy.SelectedIndex = 1;
            cbExecutor.SelectedIndex = 1;

            // Signers are looked up for the taxpayer of the first document only. The receiver
            // passed to the criteria also comes from the first document.
            Guid? TaxPayerId = _opts.DocList.FirstOrDefault().TaxPayerId;
            // Synchronous fetch, used only to turn the taxpayer id into the subject id that the
            // signer criteria need.
            var subjectId = DataPortal.Fetch<DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo>(TaxPayerId.Value).SubjectId;

            // Replaces the designer's binding source as the data source of three lookups. The
            // lookups show Name and return Id as EditValue.
            _list = await DataPortal.FetchAsync<SignerInfoList>(new SignersCriteria(subjectId, 1, _opts.DocList.Select(s => s.DocFormReceiver).FirstOrDefault()));
            this.slueHead.Properties.DataSource = this._list;
            this.slueAccGeneral.Properties.DataSource = this._list;
            this.slueExecutor.Properties.DataSource = this._list;

            _listEnvoy = await DataPortal.FetchAsync<SignerInfoList>(new SignersCriteria(subjectId, 0, _opts.DocList.Select(s => s.DocFormReceiver).FirstOrDefault()));
            this.slueEnvoy.Properties.DataSource = this._listEnvoy;
        }

        /// <summary>
        /// For the caller to check after construction. It shows a notice and returns true when the
        /// filtering in Remake left no rows.
        /// </summary>
        public bool EmptyList()
        {
            if (_listDoc.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Документы, подходящие для выбранной операции, отсутствуют.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            return false;
        }

        private void InitPanel()
        {
            // The caption comes from the shared static map, so an operation type it does not list
            // gets an empty title.
            this.Text = GetTextOpername(_opts.OperType);

            switch (_opts.OperType)
            {
                case OperationGroupTypeEnum.ChangeStatusWork:
                case OperationGroupTypeEnum.ChangeStatusReady:
                case OperationGroupTypeEnum.ChangeStatusSend:
                    // The signer panel is hidden in the designer and only made visible for the
                    // three status changes.
                    pnlChangeStatus.Visible = true;

                    FullList();
                    // Ready always needs signing. Send needs it only if some listed row is
                    // InProgress; for example, a Send batch holding one Ready and one InProgress
                    // row sets it true. Work never needs it.
                    _isNeedSign = _opts.OperType == OperationGroupTypeEnum.ChangeStatusReady ||
                                  (_opts.OperType == OperationGroupTypeEnum.ChangeStatusSend && _listDoc.Any(d => d.State == (int)DocumentStatus.InProgress));

                    // Defaults the signing date to today, so VerifyChangeStatus passes its date
                    // check unless the user changes the date.
                    if (_isNeedSign) dE.EditValue = DateTime.Now;

                    if (!_isNeedSign)
                    {
                        cbHead.Enabled = false;
                        cbAccGeneral.Enabled = false;
                        cbEnvoy.Enabled = false;
                        cbExecutor.Enabled = false;
                        slueHead.Enabled = false;
                        slueAccGeneral.Enabled = false;
                        slueEnvoy.Enabled = false;
                        slueExecutor.Enabled = false;
                        dE.Enabled = false;
                        labelControl1.Enabled = false;
                        labelControl2.Enabled = false;
                        labelControl3.Enabled = false;
                        labelControl4.Enabled = false;
                        labelControl5.Enabled = false;

                        // The panel's height is read before hiding it and then taken off the form.
                        // The grid and button rows then keep their place without an empty band.
                        var hgt = pnlChangeStatus.Height;
                        pnlChangeStatus.Visible = false;

                        this.Height -= hgt;
                    }
                    break;
                case OperationGroupTypeEnum.VerifyToKs:
                case OperationGroupTypeEnum.DeleteDocs:
                    {
                        var hgt = pnlChangeStatus.Height;
                        pnlChangeStatus.Visible = false;

                        this.Height -= hgt;
                    }
                    break;
                // Export, Print and any type not listed leave the panel hidden as designed, and
                // the form keeps its full height.
                case OperationGroupTypeEnum.ExportToDisk:
                case OperationGroupTypeEnum.Print:
                    break;
            }
        }

        private void Binding()
        {
            if (_opts.DocList != null)
            {
                Remake(_opts.DocList);
            }
        }

        /// <summary>
        /// Rebuilds _listDoc in place when it already exists, so the same list instance stays
        /// bound. Each source info becomes a new edit object, and only rows accepted by
        /// IsIncludeList are added.
        /// </summary>
        void Remake(List<DrasaVex.Domain.DocumentGroup.Info.DocumentGroupInfo> inList = null)
        {
            if (this._listDoc != null)
            {
                this._listDoc.Clear();
            }
            else
            {
                this._listDoc = new DrasaVex.Domain.DocumentGroup.Edit.DocumentGroupEditList();
            }
            
            foreach (var l in inList)
            {
                DrasaVex.Domain.DocumentGroup.Edit.DocumentGroupEdit d = DataPortal.Create<DrasaVex.Domain.DocumentGroup.Edit.DocumentGroupEdit>();

                d.CorrectionNumber                         = l.CorrectionNumber;
                d.InstanceNumber                           = l.InstanceNumber;
                d.DocFormTypeName                          = l.DocFormTypeName;               
                d.DocumentId                                = l.DocumentId;
                d.Inn                                      = l.PayerInn;
                d.Kpp                                      = l.Kpp;
                d.IsSelected                               = true;
                // KoName is assigned again from l.KoName further down. The later assignment is the
                // value the row keeps.
                d.KoName                                   = l.StateAgencyOfficeCode;
                d.Name                                     = l.PayerName;
                d.Period                                   = l.Period;
                d.KoName                                   = l.KoName;
                d.ReportSlotName                           = l.ReportSlotName;
                d.State                                    = (int)l.DocStatus;
                d.RowId                                    = l.RowId;
                d.ImageIndex                               = l.ImageIndex;

                //примечание
                d.Note                                  = l.Note;
   
                //комплект отчётности
                d.ReportStreamName = DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.GetReportStream(l.ReportStreamId).ReportStreamName;

                d.DocFormReceiver                       = l.DocFormReceiver;

                // Starts true, so rows are ticked unless the operation type sets the flag
                // otherwise.
                bool isSel = true;
                if (IsIncludeList(l, ref isSel))
                {
                    d.IsSelected = isSel;
                    this._listDoc.Add(d);
                }
            }
            // Button states depend on the rebuilt rows (any Corrected row enables that pair), so
            // they are refreshed before rebinding.
            EnableButtonRefresh();
            bindingSource1.DataSource = this._listDoc;
        }

        /// <summary>
        /// Decides which documents the operation can act on and which start selected. "Work" lists
        /// Ready and Passed and preselects Ready. "Submitted" lists Ready and Create and
        /// preselects Ready. "Ready" lists only Create. Check skips Sended, and Delete skips
        /// Sended and Extended. Save and Print keep all.
        /// </summary>
        private bool IsIncludeList(DrasaVex.Domain.DocumentGroup.Info.DocumentGroupInfo elem, ref bool isSelected)
        {
            // Starts true, so types without a case (export, print, and any other) accept every
            // row. Example: for ChangeStatusSend, an InProgress row is accepted but left unticked,
            // while a Ready row is accepted and ticked.
            var rez = true;
            switch (_opts.OperType)
            {
                case OperationGroupTypeEnum.ChangeStatusWork:
                    rez = elem.DocStatus == DocumentStatus.Ready || elem.DocStatus == DocumentStatus.Passed;
                    isSelected = elem.DocStatus == DocumentStatus.Ready;
                    break;
                case OperationGroupTypeEnum.ChangeStatusSend:
                    rez = elem.DocStatus == DocumentStatus.Ready || elem.DocStatus == DocumentStatus.InProgress;
                    isSelected = elem.DocStatus == DocumentStatus.Ready;
                    break;
                case OperationGroupTypeEnum.ChangeStatusReady:
                    rez = elem.DocStatus == DocumentStatus.InProgress;
                    break;
                case OperationGroupTypeEnum.VerifyToKs:
                    rez = (elem.DocStatus != DocumentStatus.Passed);
                    break;
                case OperationGroupTypeEnum.DeleteDocs:
                    rez = (elem.DocStatus != DocumentStatus.Corrected && elem.DocStatus != DocumentStatus.Passed);
                    break;
                case OperationGroupTypeEnum.ExportToDisk:
                    break;
                case OperationGroupTypeEnum.Print:
                    break;
            }
            return rez;
        }

        /// <summary>
        /// Disables the select/unselect pair whose state matches the operation's own type. The
        /// Corrected pair is enabled only when at least one row is Corrected.
        /// </summary>
        private void EnableButtonRefresh()
        {
            btnSelectWork.Enabled = !(_opts.OperType == OperationGroupTypeEnum.ChangeStatusWork);
            btnUnselectWork.Enabled = !(_opts.OperType == OperationGroupTypeEnum.ChangeStatusWork);

            btnSelectReady.Enabled = !(_opts.OperType == OperationGroupTypeEnum.ChangeStatusReady);
            btnUnselectReady.Enabled = !(_opts.OperType == OperationGroupTypeEnum.ChangeStatusReady);

            btnSelectSend.Enabled = !(_opts.OperType == OperationGroupTypeEnum.ChangeStatusSend);
            btnUnselectSend.Enabled = !(_opts.OperType == OperationGroupTypeEnum.ChangeStatusSend);

            btnSelectUtoch.Enabled = _listDoc.Any(l => l.State == (int)DocumentStatus.Corrected);
            btnUnSelectUtoch.Enabled = _listDoc.Any(l => l.State == (int)DocumentStatus.Corrected);
        }

        /// <summary>
        /// A null status applies the flag to every row; otherwise it applies only to rows whose
        /// State equals that status.
        /// </summary>
        private void SetCheck(DocumentStatus? status, bool isCheck)
        {
            foreach (var l in _listDoc)
                if ((status != null && l.State == (int)status) || status == null)
                {
                    l.IsSelected = isCheck;
                }

            // The rows are changed directly, so the grid is told to redraw them.
            gV.RefreshData();
        }

        /// <summary>
        /// The "work" buttons act on Create documents, "ready" on Ready and "send" on Passed, as
        /// mapped in these handlers.
        /// </summary>
        private void btnSelectWork_Click(object sender, EventArgs e)
        {
            SetCheck(DocumentStatus.InProgress, true);
        }

        private void btnUnselectWork_Click(object sender, EventArgs e)
        {
            SetCheck(DocumentStatus.InProgress, false);
        }

        private void btnSelectReady_Click(object sender, EventArgs e)
        {
            SetCheck(DocumentStatus.Ready, true);
        }

        private void btnUnselectReady_Click(object sender, EventArgs e)
        {
            SetCheck(DocumentStatus.Ready, false);
        }

        private void btnSelectSend_Click(object sender, EventArgs e)
        {

            SetCheck(DocumentStatus.Passed, true);
        }

        private void btnUnselectSend_Click(object sender, EventArgs e)
        {
            SetCheck(DocumentStatus.Passed, false);
        }

        private void btnSelectUtoch_Click(object sender, EventArgs e)
        {
            SetCheck(DocumentStatus.Corrected, true);
        }

        private void btnUnSelectUtoch_Click(object sender, EventArgs e)
        {
            SetCheck(DocumentStatus.Corrected, false);
        }

        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            SetCheck(null, true);
        }

        private void btnUnSelectAll_Click(object sender, EventArgs e)
        {
            SetCheck(null, false);
        }

        /// <summary>
        /// Both branches clear the lookup, so each change of choice forces a fresh pick. Only index
        /// 2 ("sign with the following person") enables the lookup.
        /// </summary>
        private void cbHead_EditValueChanged(object sender, EventArgs e)
        {
            if (cbHead.SelectedIndex == 2)
            {
                slueHead.Enabled = true;
                slueHead.EditValue = null;
            }
            else
            {
                slueHead.Enabled = false;
                slueHead.EditValue = null;
            }
        }

        /// <summary>
        /// Same rule as the head combo, applied to the envoy lookup.
        /// </summary>
        private void cbEnvoy_EditValueChanged(object sender, EventArgs e)
        {
            if (cbEnvoy.SelectedIndex == 2)
            {
                slueEnvoy.Enabled = true;
                slueEnvoy.EditValue = null;
            }
            else
            {
                slueEnvoy.Enabled = false;
                slueEnvoy.EditValue = null;
            }
        }

        /// <summary>
        /// Same rule, applied to the executor lookup.
        /// </summary>
        private void cbExecutor_EditValueChanged(object sender, EventArgs e)
        {
            if (cbExecutor.SelectedIndex == 2)
            {
                slueExecutor.Enabled = true;
                slueExecutor.EditValue = null;
            }
            else
            {
                slueExecutor.Enabled = false;
                slueExecutor.EditValue = null;
            }
        }

        /// <summary>
        /// Same rule, applied to the chief accountant lookup.
        /// </summary>
        private void cbAccGeneral_EditValueChanged(object sender, EventArgs e)
        {
            if (cbAccGeneral.SelectedIndex == 2)
            {
                slueAccGeneral.Enabled = true;
                slueAccGeneral.EditValue = null;
            }
            else
            {
                slueAccGeneral.Enabled = false;
                slueAccGeneral.EditValue = null;
            }
        }

        /// <summary>
        /// OK handler. It requires at least one ticked row, then the signer checks, then dispatches
        /// on OperType.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (!_listDoc.Any(ld => ld.IsSelected))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Необходимо выбрать хотя бы один документ для операции.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Returns true at once for any operation that does not need signing, so only status
            // changes can be blocked here.
            if (!VerifyChangeStatus()) return;

            switch (_opts.OperType)
            {
                case OperationGroupTypeEnum.ChangeStatusWork:
                case OperationGroupTypeEnum.ChangeStatusReady:
                case OperationGroupTypeEnum.ChangeStatusSend:
                    ChangeStatus();
                    _result = true;
                    break;
                case OperationGroupTypeEnum.VerifyToKs:
                    VerifyToKs();
                    _result = true;
                    break;
                case OperationGroupTypeEnum.DeleteDocs :
                    if (OiDialogs.YesNoMsgBox("Подтвердите операцию удаления документов.", Text, System.Windows.Forms.MessageBoxDefaultButton.Button1))
                    {
                        DeleteDocs();
                        _result = true;
                    }
                    break;
                case OperationGroupTypeEnum.ExportToDisk:
                    // Export only passes the ticked document ids to the manager. _result stays
                    // false here.
                    OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.StartExportGroup, null, _listDoc.Where(d => d.IsSelected).Select(d => d.DocumentId.Value).ToList());
                    break;
                case OperationGroupTypeEnum.VerifyToXsd:
                    VerifyToXsd();
                    _result = true;
                    break;
                case OperationGroupTypeEnum.Print:
                    // Print hands off in the same way, asking for group images of the ticked ids.
                    OperationGroupManager.GroupOperationShow(OperationGroupTypeEnum.CreateGroupImage, null, _listDoc.Where(d => d.IsSelected).Select(d => d.DocumentId.Value).ToList());
                    break;
            }
            // Reached for every dispatched type, including a declined delete. Setting DialogResult
            // closes a form shown modally.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Hides this form while the progress window runs the deletions. It then shows either a
        /// success notice or the per-row results form.
        /// </summary>
        private void DeleteDocs()
        {
            this.Hide();

            bool rez = true;
            ProgressManager.Execute(x => rez = DeleteDocsProcess(x), "Удаление группы документов ...", null, true);

            // False means the user pressed stop; no summary is shown.
            if (!rez)
            {
                return;
            }

            // Each processed row's Result was set by DeleteDocsProcess: true on success, false on
            // failure.
            if (_listDoc.All(a => a.Result))
            {
                OiDialogs.GreenInfoMsgBox("Удаление группы документов успешно завершено.", this.Text);
            }
            else
            {
                // The results form gets only the ticked rows, with no status-change options.
                var frrm = new OperationGroupProcForm(_opts, _listDoc.Where(d => d.IsSelected).ToList(),this.Text,null);
                frrm.Owner = this;
                frrm.ShowDialog(Application.OpenForms[0]);
            }
        }

        /// <summary>
        /// Applies only when signing is needed and at least one ticked row is InProgress; otherwise
        /// it returns true.
        /// </summary>
        private bool VerifyChangeStatus()
        {
            if (_isNeedSign)
            {
                if (_listDoc.Any(d => d.State == (int)DocumentStatus.InProgress && d.IsSelected))
                {
                    // Index 2 promises a named signer, so an empty lookup beside it is rejected.
                    if ((cbHead.SelectedIndex == 2 && slueHead.EditValue == null) ||
                         (cbAccGeneral.SelectedIndex == 2 && slueAccGeneral.EditValue == null) ||
                         (cbEnvoy.SelectedIndex == 2 && slueEnvoy.EditValue == null) ||
                         (cbExecutor.SelectedIndex == 2 && slueExecutor.EditValue == null)
                        )
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Выберите всех лиц, подписавших документы, или измените параметры операций.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (dE.EditValue == null)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Необходимо ввести дату подписания.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    // The first check already ensures index 2 has a value. This condition
                    // therefore fires when head and envoy are both at index 1 (no signature),
                    // which leaves the document with neither.
                    if (cbHead.SelectedIndex != 0 && slueHead.EditValue == null &&
                        cbEnvoy.SelectedIndex != 0 && slueEnvoy.EditValue == null)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("В списке подписывающих документ лиц должен быть руководитель или представитель.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Turns the four combo and lookup pairs into ids and flags. It then hands them, with the
        /// date, to the processing form for the ticked rows.
        /// </summary>
        private void ChangeStatus()
        {
            Guid? head_sign;
            Guid? head_warr;
            bool signHeadFromRS;
            GetSign(cbHead, slueHead, out head_sign, out head_warr, out signHeadFromRS);

            Guid? acc_sign;
            Guid? acc_warr;
            bool signAccFromRS;
            GetSign(cbAccGeneral, slueAccGeneral, out acc_sign, out acc_warr, out signAccFromRS);

            Guid? env_sign;
            Guid? env_warr;
            bool signEnvFromRS;
            // Only the envoy call passes true, so an envoy-type signer contributes its EnvoyId
            // instead of its Id.
            GetSign(cbEnvoy, slueEnvoy, out env_sign, out env_warr, out signEnvFromRS, true);

            Guid? exe_sign;
            Guid? exe_warr;
            bool signExeFromRS;
            GetSign(cbExecutor, slueExecutor, out exe_sign, out exe_warr, out signExeFromRS);


            var frrm = new OperationGroupProcForm(_opts, _listDoc.Where(d => d.IsSelected).ToList(),this.Text,
                new ChangeStatusOption(head_sign, acc_sign, acc_warr, env_sign, env_warr, exe_sign, signHeadFromRS, signAccFromRS, signEnvFromRS, signExeFromRS, (DateTime?)dE.EditValue));
            frrm.Owner = this;
            // Shown modeless, owned by this form and parented to the first open form. Process is
            // then called on it directly.
            frrm.Show(Application.OpenForms[0]);
            frrm.Process();
        }

        /// <summary>
        /// Hides this form, runs VerifyKSProcess under a progress window, and then shows either a
        /// clean-result notice or the results form for the ticked rows.
        /// </summary>
        public void VerifyToKs(bool isOne = false)
        {
            this.Hide();
            bool rez = true;
            ProgressManager.Execute(x => rez = VerifyKSProcess(x), "Проверка по контрольным соотношениям ...", null, true);

            if (!rez)
            {
                return;
            }

            // Results form only when at least one row received a ResultLog, which VerifyKSProcess
            // sets for results with errors.
            if (_listDoc.ToList().All(a => a.ResultLog == null))
            {
                OiDialogs.GreenInfoMsgBox("Проверка документа по контрольным соотношениям завершена. Ошибок и предупреждений не обнаружено.", "Проверка документа по контрольным соотношениям");
            }
            else
            {
                var frrm = new OperationGroupProcForm(_opts, _listDoc.Where(d => d.IsSelected).ToList(),this.Text,null);
                frrm.Owner = this;
                frrm.ShowDialog(Application.OpenForms[0]);
            }
        }

        /// <summary>
        /// The editor's F9 on each ticked document: the solver's leave (its notice where refused), the check by the
        /// schemas (the exporter's results window) and the result stored for the lists' XSD column.
        /// </summary>
        private void VerifyToXsd()
        {
            // Keeps ticked rows whose document the solver allows for format-logic control. The
            // request is not silent here, so a refusal can show its own notice. Nothing more
            // happens if no row qualifies.
            var ids = _listDoc.Where(d => d.IsSelected && new SolverRequest().IsOperationAllowedForDocument(d.DocumentId.Value, SolvOperation.FormatLogicControl)).Select(d => d.DocumentId.Value).ToList();
            if (ids.Count == 0) return;
            var exporter = new DrasaVex.Client.Main.Export.Exporter();
            exporter.CheckDocumentsAndShowResults(ids);
            // Maps each document's highest error level to a status: below Warning gives YesOk,
            // below Error gives YesWarning, otherwise YesError. The status is stored through the
            // xsdCheckStatus argument.
            foreach (var doc in exporter.ExportResult.Documents)
                SetCheckStatusCommand.Execute(doc.Doc.ID, xsdCheckStatus: doc.MaxErrorLevel() < DrasaVex.Enums.ErrorLevel.Warning ? DocCheckStatus.YesOk
                    : doc.MaxErrorLevel() < DrasaVex.Enums.ErrorLevel.Error ? DocCheckStatus.YesWarning : DocCheckStatus.YesError);
        }

        /// <summary>
        /// Deletes each ticked document in turn and records the outcome on its row. Returns false
        /// as soon as stop is pressed, and true after the last row.
        /// </summary>
        private bool DeleteDocsProcess(IProgressBlock iBlock)
        {
            // Falls back to a stub block when called without one, so the later property sets still
            // have a target.
            if (iBlock == null)
            {
                iBlock = DrasaVex.Client.UserInterface.ProgressManager.CreateStubProgressBlock();
            }
            iBlock.SetAppearance(true, 1);
            iBlock.Caption = "Удаление группы документов";
            iBlock.StopEnabled = true;

            var allcount = _listDoc.Count(d => d.IsSelected);
            var cord = 0;

            // The document manager is resolved from the Unity container through the service
            // locator once, before the loop.
            IB2DocumentManager p = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IB2DocumentManager>();

            foreach (var doc in _listDoc.Where(d => d.IsSelected).ToList())
            {
                cord++;

                iBlock.SubCaption = doc.Inn + ", " + doc.Kpp + ", " + doc.Name + ", " + doc.KoName + ", " + doc.ReportSlotName;

                string rezTxt = null;
                // The manager reports failure by returning false and passes its message out
                // through the ref string.
                var rez = p.DeleteReportPacket(doc.DocumentId.Value, true, ref rezTxt);

                if (!rez)
                {
                    // Row fields are written through the block's Invoke. A failure counts as one
                    // error and keeps the manager's message as the log.
                    iBlock.Invoke(new Action(
                        () =>
                        {
                            doc.ResultLog = rezTxt;
                            doc.ErrorCount = 1;
                            doc.WarningCount = 0;
                            doc.Result = false;
                        }));
                }
                else
                {
                    iBlock.Invoke(new Action(
                        () =>
                        {
                            doc.ResultLog = null;
                            doc.ErrorCount = 0;
                            doc.WarningCount = 0;
                            doc.Result = true;
                        }));
                }

                // Integer division makes cord / allcount 0 until the last row and then 1. Both 0
                // and 200 are even, so the test holds on every row. For example, with 3 rows, cord
                // 1 gives 0 * 200 % 2 == 0, and the position and stop check run after each
                // deletion.
                if (cord / allcount * 200 % 2 == 0)
                {
                    iBlock.Position = (double)cord / allcount;
                    if (iBlock.IsStopPressed())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the control-ratio check for each ticked row as a sub-action. It stores the verify
        /// status and writes error and warning counts onto rows whose result has errors.
        /// </summary>
        bool VerifyKSProcess(IProgressBlock iBlock)
        {
            var allcount = _listDoc.Count(d => d.IsSelected);
            var cord = 0;
            
            if (iBlock == null)
            {
                iBlock = DrasaVex.Client.UserInterface.ProgressManager.CreateStubProgressBlock();
            }

            iBlock.SetAppearance(true, 1);

            // The caption switches to the singular form when only one row is ticked.
            iBlock.Caption = allcount > 1 ? "Проверка группы документов" : "Проверка документа" ;
            iBlock.StopEnabled = true;

            foreach (DocumentGroupEdit doc in _listDoc.Where(d => d.IsSelected).ToList())
            {
                cord++;
                B2VerProcessResult rez = null;

                string subCaption = doc.Inn + ", " 
                                    + doc.Kpp + ", " 
                                    + doc.Name + ", " 
                                    + doc.KoName + ", " 
                                    + doc.ReportSlotName;

                iBlock.ExecuteSubAction(delegate(IProgressBlock x)
                    {
                        // Silent mode keeps the solver from showing its own notice. A refusal is
                        // instead turned into a fatal result carrying the solver's caption and
                        // message.
                        var solverReq = new SolverRequest { SilentMode = true };

                        if (doc.DocumentId != null && !solverReq.IsOperationAllowedForDocument(doc.DocumentId.Value, SolvOperation.VerifyKS))
                        {
                            var templateError = new B2TemplateError(string.Empty, solverReq.ErrorCaption, solverReq.ErrorMessage);
                            rez = new B2VerProcessResult() { Rez = B2VerifyProcessResultEnum.RcFatalError };
                            rez.TemplateErrors.Add(templateError);
                        }
                        else
                        {
                            rez = new B2VerifyProcess().Process(true, doc.DocumentId, null, x, true, subCaption);
                        }
                    }, String.Empty);

                // The status is saved before the success shortcut below, so successful documents
                // are recorded too.
                if(doc.DocumentId != null)
                    SetValidateStatus(rez,doc.DocumentId.Value);

                // Successful rows skip both the result write-back and the progress update and stop
                // check at the end of the loop.
                if (rez.Rez == B2VerifyProcessResultEnum.RcSucces)
                {
                    continue;
                }


                DrasaVex.Client.Main.Controller.UserInterface.UserControl.VerifyUk ssControl = null;

                // Only results with errors build the verification control, whose text and counts
                // are copied onto the row.
                if (rez.AllErrorCount > 0)
                {
                    var params_rep = new DrasaVex.Client.Main.Controller.StandardReport.ReportParams(doc.DocumentId.ToString(), null, false);

                    ssControl = new DrasaVex.Client.Main.Controller.UserInterface.UserControl.VerifyUk(rez, params_rep, true);


                    // The row is bound to the grid, so the write is marshalled onto the form named
                    // "MainForm" through its Invoke.
                    Form m = Application.OpenForms["MainForm"];
                    m.Invoke(new Action(
                        () =>
                        {
                            doc.ResultLog = ssControl.Rez;
                            doc.ErrorCount = ssControl.ErrorCount;
                            doc.WarningCount = ssControl.WarningCount;
                        }));
                }


                if (cord / allcount * 200 % 2 == 0)
                {
                    iBlock.Position = (double)cord / allcount;
                    if (iBlock.IsStopPressed())
                    {
                        return false;
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Marks the document as verified. It then stores a check status mapped from the
        /// verification result in the second status argument, with the first and third passed as
        /// No.
        /// </summary>
        private void SetValidateStatus(B2VerProcessResult rez, Guid documentId)
        {
            SetVerifyDocCommand.Execute(documentId, true);

            DocCheckStatus valStat = DocCheckStatus.No;
            switch (rez.Rez)
            {
                case B2VerifyProcessResultEnum.RcSucces:
                    valStat = DocCheckStatus.YesOk;
                    break;
                case B2VerifyProcessResultEnum.RcWarning:
                    valStat = DocCheckStatus.YesWarning;
                    break;
                case B2VerifyProcessResultEnum.RcError:
                    valStat = DocCheckStatus.YesError;
                    break;
                // A fatal error (including a solver refusal) and a cancel are both recorded as
                // YesError.
                case B2VerifyProcessResultEnum.RcFatalError:
                case B2VerifyProcessResultEnum.RcCancel:
                    valStat = DocCheckStatus.YesError;
                    break;
                // Any result value not listed is recorded as YesOk.
                default:
                    valStat = DocCheckStatus.YesOk;
                    break;
            }

            SetCheckStatusCommand.Execute(documentId, DocCheckStatus.No, valStat, DocCheckStatus.No);
        }  

        /// <summary>
        /// Reads one combo and lookup pair. Index 2 takes the ids from the selected row, index 0
        /// sets signFromRS ("default for the report set"), and index 1 leaves everything null and
        /// false.
        /// </summary>
        private void GetSign(DevExpress.XtraEditors.ComboBoxEdit cb,
                             DevExpress.XtraEditors.SearchLookUpEdit slue,
                             out Guid? sign,
                             out Guid? warr,
                             out bool signFromRS,
                             bool isEnvoy = false)
        {
            sign = null;
            warr = null;
            signFromRS = false;

            if (cb.SelectedIndex == 2)
            {
                // VerifyChangeStatus has already required a value when index 2 is chosen, so a
                // selected row is expected here.
                var cur = (SignerInfo)slue.GetSelectedDataRow();

                sign = cur.Type == (int)SignerType.Envoy && isEnvoy ? cur.EnvoyId : cur.Id;
                warr = cur.WarrantId;
            }
            else if (cb.SelectedIndex == 0)
            {
                signFromRS = true;
            }
        }

        /// <summary>
        /// Cancel button. Setting the result closes the dialog without running anything, so _result
        /// stays false.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void OperationGroup_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Blocks the Delete key so the signing date cannot be wiped from the keyboard.
        /// </summary>
        private void dE_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Empties the date editor's context menu, so no menu commands are offered.
        /// </summary>
        private void dE_Properties_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Clear();
        }

        /// <summary>
        /// Escape closes the form directly and then still passes the key on to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shared map from operation type to the window caption. Types without a case get an empty
        /// string.
        /// </summary>
        public static string GetTextOpername(OperationGroupTypeEnum typ)
        {
            var rez = "";
            switch (typ)
            {
                case OperationGroupTypeEnum.ChangeStatusReady:
                    rez = "Перевод документов в состояние <Готов к сдаче>";
                    break;
                case OperationGroupTypeEnum.ChangeStatusSend:
                    rez = "Перевод документов в состояние <Сдан>";
                    break;
                case OperationGroupTypeEnum.ChangeStatusWork:
                    rez = "Перевод документов в состояние <В работе>";
                    break;
                case OperationGroupTypeEnum.VerifyToKs:
                    rez = "Проверка документов по контрольным соотношениям";
                    break;
                case OperationGroupTypeEnum.ExportToDisk:
                    rez = "Сохранение документов на диск";
                    break;
                case OperationGroupTypeEnum.Print:
                    rez = "Печать документов";
                    break;
                case OperationGroupTypeEnum.VerifyToXsd:
                    rez = "Форматно-логический документов";
                    break;
                case OperationGroupTypeEnum.VerifyToKLite:
                    rez = "Проверка документов на сервере Контур.Экстерн";
                    break;
                case OperationGroupTypeEnum.SendToKLite:
                    rez = "Отправка документов через сервер Контур.Экстерн";
                    break;
                case OperationGroupTypeEnum.DeleteDocs:
                    rez = "Удаление группы документов";
                    break;
            }

            return rez;
        }
    }
}
