/*
 * Shows a document's workflow file entries in a read-only DevExpress grid and works in one of two
 * modes chosen by the constructor: loading files from disk, or viewing and deleting the stored
 * workflow. In load mode, the Load button checks the file set with the caller's former, asks
 * before wiping any existing workflow and attached files, then builds a new former over the listed
 * file names and saves it. Grid events colour rows by file type and code, put a type icon next to
 * file names, and open a file on double-click. In debug mode the context menu can also open a
 * signature in CryptoArm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Desktop.Workflow.Utils;
using DrasaVex.Client.PrintDoc.Cooperation;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.File.Command;
using DrasaVex.Domain.Workflow.Command;
using DrasaVex.Domain.Workflow.Edit;

namespace DrasaVex.Client.Desktop.Workflow
{
    /// <summary>
    /// Форма просмотра и загрузки файлов документооборота
    /// </summary>
    public class WorkflowForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Identifies the document whose workflow and attached files every command in this form
        /// checks, clears or saves.
        /// </summary>
        private readonly Guid _docId;
        /// <summary>
        /// Supplied by the caller. It is used to validate before loading, to resolve temporary file
        /// paths on double-click and to prepare CryptoArm files; this form never disposes it.
        /// </summary>
        private readonly WorkflowListFormer _former;
        /// <summary>
        /// Passed unchanged to the former that is built at save time; it may be null.
        /// </summary>
        private readonly string _directory;
        private readonly bool _possibleSave;

        private IContainer components;
        private GridControl gc;
        private GridView gv;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private BindingSource workflowEditBindingSource;
        private GridColumn colIsSave;
        private GridColumn colId;
        private GridColumn colWorkflowCode;
        private GridColumn colDocumentCode;
        private GridColumn colDocumentName;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private GridColumn colDocId;
        private GridColumn colParentId;
        private GridColumn colLinkType;
        private GridColumn colFile;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private LabelControl labelControl1;
        private GridColumn gridColumn1;
        private ImageList imageList1;
        private ImageCollection imageCollection1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private SimpleButton simpleButton3;
        private GridColumn gridColumn9;
        private LabelControl lCount;

        public WorkflowForm(WorkflowEditList list, string caption, Guid docId, WorkflowListFormer former,
            bool possibleSave = true, string directory = null)
        {
            InitializeComponent();
            // Takes the open form named "MainForm" as owner; Owner stays null if no form with that
            // name is open.
            Owner = Application.OpenForms["MainForm"]; 
            _docId = docId;
            _former = former;
            _directory = directory;
            _possibleSave = possibleSave;

            labelControl1.Text = caption;

            // In view-only mode the Load button is replaced by the Delete button, which the
            // designer leaves hidden.
            if (!possibleSave)
            {
                simpleButton1.Visible = false;
                simpleButton3.Visible = true;
            }

            workflowEditBindingSource.DataSource = list;
            Text = possibleSave ? "Загрузка файлов документооборота с диска" : "Файлы документооборота по отправке документа";
            // The designer shows the OrderNo, Id, ParentId, SubFolder and EcpTime columns; outside
            // the IsLanin context they are hidden, looked up by field name.
            if (!B2LocalContext.IsLanin)
            {
                gv.Columns["OrderNo"].Visible = false;
                gv.Columns["Id"].Visible = false;
                gv.Columns["ParentId"].Visible = false;
                gv.Columns["File.SubFolder"].Visible = false;
                gv.Columns["EcpTime"].Visible = false;
            }

            // Appends the count to the designer caption, so a list of 12 entries shows "Всего
            // файлов: 12".
            lCount.Text += list.Count;
        }

        /// <summary>
        /// Sealed so that the constructor's assignment to Text cannot reach an override in a
        /// derived class.
        /// </summary>
        public sealed override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // A failed validation stops the load before anything is deleted.
            if (!_former.Valid())
            {
                return;
            }

            // Any existing workflow record, or any attached Doc or DocTransaction file, triggers
            // the confirmation. Declining leaves the stored data untouched; accepting deletes all
            // three before the new load starts.
            if (!IsEmptyWorkflowCommand.Execute(_docId) || IsExistFilesCommand.Execute(_docId, AttachedFileType.Doc)
                || IsExistFilesCommand.Execute(_docId, AttachedFileType.DocTransaction))
            {
                if (OiDialogs.YesNoMsgBox("Для данного документа уже есть документоооборот, который будет удалён. Продолжить?", "Загрузка документооборота с диска", MessageBoxDefaultButton.Button1) == false)
                    return;

                ClearWorkflowCommand.Execute(_docId);
                DeleteFilesCommand.Execute(_docId, AttachedFileType.Doc);
                DeleteFilesCommand.Execute(_docId, AttachedFileType.DocTransaction);
            }

            using (WaitFormManager.Show("... Идет загрузка документооборота", "", default(EnWait)))
            {
                try
                {
                    // Rebuilds a former from the FullFileName of every bound row plus the stored
                    // directory, then saves its edit list. The using block disposes this former
                    // after saving.
                    using (var list = new WorkflowListFormer(_docId, ((WorkflowEditList) workflowEditBindingSource.DataSource).Select(s => s.FullFileName).ToList(),
                        _directory, false, false))
                    {
                        list.GetEditList(true).Save();
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and shown, and execution then falls through, so the
                    // dialog closes with OK whether or not the save succeeded.
                    NLog.LogManager.GetCurrentClassLogger().Error(ex);
                    OiDialogs.ErrorMsgBox(ex.Message, "Загрузка файлов документооборота с диска");
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Only the File.FileName column gets a custom editor. Doc maps to image 0, EcpXml to 1 and
        /// any other type to 2; a row that is not a WorkflowEdit keeps index 0. A new memo item
        /// carrying the icon is created per cell, and any exception leaves the column's default
        /// editor in place.
        /// </summary>
        private void gv_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == "File.FileName")
            {
                try
                {
                    // пиктограмма в колонке с текстом
                    var row = gv.GetRow(e.RowHandle) as WorkflowEdit;
                    int nIndex = 0;
                    if (row != null)
                    {
                        switch (row.File.FileType)
                        {
                            case AttachedFileType.Doc:
                                nIndex = 0;
                                break;
                            case AttachedFileType.EcpXml:
                                nIndex = 1;
                                break;
                            default:
                                nIndex = 2;
                                break;
                        }

                    }
                    RepositoryItemMemoEdit rximemo = new RepositoryItemMemoEdit();
                    Image image = imageCollection1.Images[nIndex];
                    if (image != null)
                    {
                        rximemo.ContextImage = image;
                        e.RepositoryItem = rximemo;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reacts only to clicks on a row or cell with a valid focused row. The file path falls
        /// back from FullFileName to the former's temporary copy of the file Id. The built-in
        /// preview is tried first, and the shell opens the file if the preview returns false or
        /// throws.
        /// </summary>
        private void gv_DoubleClick(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            Point pt = view.GridControl.PointToClient(Control.MousePosition);

            GridHitInfo info = view.CalcHitInfo(pt);
            if (info.InRowCell || info.InRow)
            {
                if (view.FocusedRowHandle >= 0 && view.RowCount > 0)
                {
                    object obj = view.GetRow(view.FocusedRowHandle);
                    if (obj == null)
                        return;

                    WorkflowEdit curr = (WorkflowEdit)obj;

                    string fileName = curr.FullFileName;
                    if (!File.Exists(fileName))
                    {
                        fileName = _former.GetTempFileName(curr.File.Id);
                    }
                    
                    if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                    {
                        bool isComplete = false;
                        try
                        {
                            isComplete = new B2Printing().ImportAndPreviewDocument(fileName);
                        }
                        catch
                        {
                            isComplete = false;
                        }
                        if (!isComplete)
                        {
                            System.Diagnostics.Process.Start(fileName);
                        }
                    }
                }
            }
        }

        private void WorkflowForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Suspends binding and drops the list, so the grid no longer refers to it after
            // closing.
            workflowEditBindingSource.SuspendBinding();
            workflowEditBindingSource.DataSource = null;
        }

        // выделяет цветом строки документов и квитанций
        private void gv_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Checks run in a fixed order and the first match wins. Doc and DocTransaction rows
            // are yellow, then the listed codes are green, then the row's own colour applies; for
            // example, a Doc row whose code is 1166002 stays yellow.
            var row = gv.GetRow(e.RowHandle);
            if (row == null) return;

            var fileRow = (WorkflowEdit)row;
            if (fileRow.File.FileType == AttachedFileType.Doc
                || fileRow.File.FileType == AttachedFileType.DocTransaction)
            {
                e.Appearance.BackColor = Color.LightYellow;
                return;
            }

            // The codes are compared as exact strings.
            if (fileRow.Knd_Code == "1166002" || fileRow.Knd_Code == "1167001")
            {
                e.Appearance.BackColor = Color.PaleGreen;
                return;
            }
            if (fileRow.Knd_Code == "1166007")
            {
                e.Appearance.BackColor = Color.LimeGreen;
                return;
            }

            // A null IsColor leaves the normal even/odd row appearance.
            if (fileRow.IsColor != null)
            {
                e.Appearance.BackColor = fileRow.IsColor.Value;
            }
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            // Clears only the workflow records, not the attached files that the load path deletes.
            // The dialog closes with OK only after confirmation.
            if (OiDialogs.YesNoMsgBox("Удалить документооборот из базы данных?", Text, MessageBoxDefaultButton.Button1))
            {
                ClearWorkflowCommand.Execute(_docId);
                DialogResult = DialogResult.OK;
            }
        }

        private void gv_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The standard menu items are always removed, so outside debug mode no menu items are
            // offered.
            var view = sender as GridView;
            // Делает грид активным (фокус выбранной строки становится ярко выделеным)
            if (view != null && !view.IsFocusedView)
                view.Focus();
            if ((e.Menu != null) && (e.Menu.Items != null))
                e.Menu.Items.Clear();// удаляет все стандартные пункты меню
            if (!B2LocalContext.IsDebug)
                return;
            if (e.MenuType == GridMenuType.Row)
            {
                if ((e.HitInfo.HitTest == GridHitTest.Row) || (e.HitInfo.HitTest == GridHitTest.RowCell))
                {
                    // Accepts clicks inside the row's data bounds horizontally, or clicks with no
                    // row info at all.
                    if (((e.HitInfo.RowInfo != null) && (e.Point.X <= (e.HitInfo.RowInfo.DataBounds.X + e.HitInfo.RowInfo.DataBounds.Width))) || (e.HitInfo.RowInfo == null))
                    {
                        // Selects the clicked row only when nothing is selected. The data used
                        // afterwards comes from the focused row, not necessarily the row that was
                        // clicked.
                        if (view.SelectedRowsCount == 0 && e.HitInfo.RowHandle >= 0)
                            view.SelectRow(e.HitInfo.RowHandle);
                        var row = view.GetRow(view.FocusedRowHandle);
                        if (row == null)
                            return;

                        var data = (WorkflowEdit)row;
                        // The CryptoArm item is added only for EcpXml (signature) rows.
                        if (data.File.FileType != AttachedFileType.EcpXml)
                            return;

                        e.Menu.Items.Add(new DXMenuItem("Открыть окно со свойствами подписи в Крипто АРМ", (o, args) =>View(data)));
                    }
                }
            }
        }

        /// <summary>
        /// Просмотр выбранной подписи в криптоАрм
        /// </summary>
        /// <param name="doc">
        /// Документ
        /// </param>
        private void View(WorkflowEdit doc)
        {
            // Does nothing unless CryptoArm is found; otherwise the former prepares the file for
            // the row's Id.
            if (CryptoArmView.FindCryptoArm())
            CryptoArmView.PrepareFile(doc.Id, _former);
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the binding source, the image list and the image collection
            // created in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid is read-only and has no sorting, filtering or grouping. The
        /// order of imageCollection1 (indices 0, 1 and 2) must match the index switch in
        /// gv_CustomRowCellEdit. Columns with VisibleIndex 5–9 are the ones the constructor hides,
        /// and IsSave is never shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WorkflowForm));
            this.gc = new GridControl();
            this.workflowEditBindingSource = new BindingSource(this.components);
            this.gv = new GridView();
            this.gridColumn2 = new GridColumn();
            this.colIsSave = new GridColumn();
            this.colId = new GridColumn();
            this.colWorkflowCode = new GridColumn();
            this.colDocumentCode = new GridColumn();
            this.colDocumentName = new GridColumn();
            this.repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            this.colDocId = new GridColumn();
            this.colParentId = new GridColumn();
            this.colLinkType = new GridColumn();
            this.colFile = new GridColumn();
            this.gridColumn1 = new GridColumn();
            this.repositoryItemDateEdit1 = new RepositoryItemDateEdit();
            this.gridColumn3 = new GridColumn();
            this.gridColumn4 = new GridColumn();
            this.gridColumn5 = new GridColumn();
            this.gridColumn6 = new GridColumn();
            this.gridColumn7 = new GridColumn();
            this.gridColumn8 = new GridColumn();
            this.gridColumn9 = new GridColumn();
            this.panelControl1 = new PanelControl();
            this.simpleButton3 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.simpleButton1 = new SimpleButton();
            this.panelControl2 = new PanelControl();
            this.labelControl1 = new LabelControl();
            this.imageList1 = new ImageList(this.components);
            this.imageCollection1 = new ImageCollection(this.components);
            this.lCount = new LabelControl();
            ((ISupportInitialize)(this.gc)).BeginInit();
            ((ISupportInitialize)(this.workflowEditBindingSource)).BeginInit();
            ((ISupportInitialize)(this.gv)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // gc
            // 
            this.gc.DataSource = this.workflowEditBindingSource;
            this.gc.Dock = DockStyle.Fill;
            this.gc.EmbeddedNavigator.Margin = new Padding(3, 4, 3, 4);
            this.gc.Location = new Point(0, 59);
            this.gc.MainView = this.gv;
            this.gc.Margin = new Padding(3, 4, 3, 4);
            this.gc.Name = "gc";
            this.gc.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemDateEdit1});
            this.gc.Size = new Size(1179, 429);
            this.gc.TabIndex = 0;
            this.gc.ViewCollection.AddRange(new BaseView[] {
            this.gv});
            // 
            // workflowEditBindingSource
            // 
            this.workflowEditBindingSource.DataSource = typeof(WorkflowEdit);
            // 
            // gv
            // 
            this.gv.Appearance.HeaderPanel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.gv.Appearance.HeaderPanel.Options.UseFont = true;
            this.gv.Columns.AddRange(new GridColumn[] {
            this.gridColumn2,
            this.colIsSave,
            this.colId,
            this.colWorkflowCode,
            this.colDocumentCode,
            this.colDocumentName,
            this.colDocId,
            this.colParentId,
            this.colLinkType,
            this.colFile,
            this.gridColumn1,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9});
            this.gv.GridControl = this.gc;
            this.gv.Name = "gv";
            this.gv.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gv.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.gv.OptionsBehavior.Editable = false;
            this.gv.OptionsBehavior.ReadOnly = true;
            this.gv.OptionsCustomization.AllowColumnMoving = false;
            this.gv.OptionsCustomization.AllowFilter = false;
            this.gv.OptionsCustomization.AllowGroup = false;
            this.gv.OptionsCustomization.AllowQuickHideColumns = false;
            this.gv.OptionsCustomization.AllowSort = false;
            this.gv.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gv.OptionsFilter.AllowFilterEditor = false;
            this.gv.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gv.OptionsFind.AllowFindPanel = false;
            this.gv.OptionsMenu.EnableColumnMenu = false;
            this.gv.OptionsMenu.EnableFooterMenu = false;
            this.gv.OptionsMenu.EnableGroupPanelMenu = false;
            this.gv.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gv.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gv.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gv.OptionsMenu.ShowSplitItem = false;
            this.gv.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
            this.gv.OptionsView.EnableAppearanceEvenRow = true;
            this.gv.OptionsView.EnableAppearanceOddRow = true;
            this.gv.OptionsView.RowAutoHeight = true;
            this.gv.OptionsView.ShowGroupPanel = false;
            this.gv.OptionsView.ShowIndicator = false;
            this.gv.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gv_CustomDrawCell);
            this.gv.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gv_CustomRowCellEdit);
            this.gv.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gv_PopupMenuShowing);
            this.gv.DoubleClick += new EventHandler(this.gv_DoubleClick);
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn2.Caption = "Файл";
            this.gridColumn2.FieldName = "File.FileName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 241;
            // 
            // colIsSave
            // 
            this.colIsSave.AppearanceHeader.Options.UseTextOptions = true;
            this.colIsSave.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colIsSave.Caption = "Сохранить";
            this.colIsSave.FieldName = "IsSave";
            this.colIsSave.Name = "colIsSave";
            this.colIsSave.OptionsColumn.FixedWidth = true;
            this.colIsSave.Width = 93;
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // colWorkflowCode
            // 
            this.colWorkflowCode.FieldName = "WorkflowCode";
            this.colWorkflowCode.Name = "colWorkflowCode";
            // 
            // colDocumentCode
            // 
            this.colDocumentCode.FieldName = "DocumentCode";
            this.colDocumentCode.Name = "colDocumentCode";
            // 
            // colDocumentName
            // 
            this.colDocumentName.AppearanceHeader.Options.UseTextOptions = true;
            this.colDocumentName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colDocumentName.Caption = "Описание";
            this.colDocumentName.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colDocumentName.FieldName = "DocumentName";
            this.colDocumentName.Name = "colDocumentName";
            this.colDocumentName.OptionsColumn.ReadOnly = true;
            this.colDocumentName.Visible = true;
            this.colDocumentName.VisibleIndex = 4;
            this.colDocumentName.Width = 331;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // colDocId
            // 
            this.colDocId.FieldName = "DocId";
            this.colDocId.Name = "colDocId";
            // 
            // colParentId
            // 
            this.colParentId.FieldName = "ParentId";
            this.colParentId.Name = "colParentId";
            // 
            // colLinkType
            // 
            this.colLinkType.FieldName = "LinkType";
            this.colLinkType.Name = "colLinkType";
            // 
            // colFile
            // 
            this.colFile.FieldName = "File";
            this.colFile.Name = "colFile";
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn1.Caption = "Дата";
            this.gridColumn1.ColumnEdit = this.repositoryItemDateEdit1;
            this.gridColumn1.FieldName = "ReceiverDate";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 120;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Mask.EditMask = "dd.MM.yyyy HH:mm:ss";
            this.repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.ShowToday = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn3.Caption = "КНД/код";
            this.gridColumn3.FieldName = "Knd_Code";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 83;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn4.Caption = "Размер, байт";
            this.gridColumn4.FieldName = "Size";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 81;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Порядок";
            this.gridColumn5.FieldName = "OrderNo";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 5;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Id";
            this.gridColumn6.FieldName = "Id";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 6;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "ParentId";
            this.gridColumn7.FieldName = "ParentId";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 7;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Подкаталог";
            this.gridColumn8.FieldName = "File.SubFolder";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 8;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Дата и время";
            this.gridColumn9.ColumnEdit = this.repositoryItemDateEdit1;
            this.gridColumn9.FieldName = "EcpTime";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 9;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lCount);
            this.panelControl1.Controls.Add(this.simpleButton3);
            this.panelControl1.Controls.Add(this.simpleButton2);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new Point(0, 488);
            this.panelControl1.Margin = new Padding(3, 4, 3, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(1179, 66);
            this.panelControl1.TabIndex = 1;
            // 
            // simpleButton3
            // 
            this.simpleButton3.Image = ((Image)(resources.GetObject("simpleButton3.Image")));
            this.simpleButton3.Location = new Point(487, 23);
            this.simpleButton3.Margin = new Padding(3, 4, 3, 4);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new Size(205, 28);
            this.simpleButton3.TabIndex = 2;
            this.simpleButton3.Text = "Удалить документооборот";
            this.simpleButton3.ToolTip = "Удалить документооборот";
            this.simpleButton3.Visible = false;
            this.simpleButton3.Click += new EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.simpleButton2.Image = ((Image)(resources.GetObject("simpleButton2.Image")));
            this.simpleButton2.Location = new Point(867, 23);
            this.simpleButton2.Margin = new Padding(3, 4, 3, 4);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new Size(122, 28);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "Выход";
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Image = ((Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.Location = new Point(167, 23);
            this.simpleButton1.Margin = new Padding(3, 4, 3, 4);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(122, 28);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Загрузить";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new Point(0, 0);
            this.panelControl2.Margin = new Padding(3, 4, 3, 4);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(1179, 59);
            this.panelControl2.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.labelControl1.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl1.Dock = DockStyle.Fill;
            this.labelControl1.Location = new Point(2, 2);
            this.labelControl1.Margin = new Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new Padding(6);
            this.labelControl1.Size = new Size(1175, 55);
            this.labelControl1.TabIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.InsertGalleryImage("exporttoxml_16x16.png", "images/export/exporttoxml_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/export/exporttoxml_16x16.png"), 0);
            this.imageCollection1.Images.SetKeyName(0, "exporttoxml_16x16.png");
            this.imageCollection1.InsertGalleryImage("tag_16x16.png", "images/programming/tag_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/programming/tag_16x16.png"), 1);
            this.imageCollection1.Images.SetKeyName(1, "tag_16x16.png");
            this.imageCollection1.InsertGalleryImage("listbox_16x16.png", "images/filter%20elements/listbox_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/filter%20elements/listbox_16x16.png"), 2);
            this.imageCollection1.Images.SetKeyName(2, "listbox_16x16.png");
            // 
            // lCount
            // 
            this.lCount.Appearance.Font = new Font("Tahoma", 7.8F, FontStyle.Bold);
            this.lCount.Appearance.Options.UseFont = true;
            this.lCount.Location = new Point(12, 29);
            this.lCount.Name = "lCount";
            this.lCount.Size = new Size(101, 16);
            this.lCount.TabIndex = 3;
            this.lCount.Text = "Всего файлов: ";
            // 
            // WorkflowForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1179, 554);
            this.Controls.Add(this.gc);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.Name = "WorkflowForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Файлы документооборота по отправке отчетности";
            this.FormClosed += new FormClosedEventHandler(this.WorkflowForm_FormClosed);
            ((ISupportInitialize)(this.gc)).EndInit();
            ((ISupportInitialize)(this.workflowEditBindingSource)).EndInit();
            ((ISupportInitialize)(this.gv)).EndInit();
            ((ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
