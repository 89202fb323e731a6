/*
 * Lets the user choose which branch offices a role's permission block applies to, and writes that
 * choice back into the block. On load it fetches branch offices through the CSLA DataPortal, using
 * the role and block ids. It turns them into rows sorted by name, pre-checks the rows already
 * referenced by the block's PermObjects, and binds the list to the grid. Rows already used in
 * other rights of the role are drawn in lilac. On confirm it validates the selection, then
 * reconciles PermObjects with the checkboxes and closes with OK. The grid's DataSource list is the
 * shared state that every handler reads or mutates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Domain.Security.BranchOffice.Criteria;
using DrasaVex.Domain.Security.BranchOffice.Info;
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.PermObject.Edit;
using DrasaVex.Client.Security.Properties;

namespace DrasaVex.Client.Security.Admin.Dialog
{
    public class SelectBranchOfficeDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// One grid row: Check is bound to the check-box column and is the only value the user
        /// edits, while IsUseInRole only drives row colouring and the confirmation prompt.
        /// </summary>
        public class BranchOfficeData
        {
            public Guid Id { get; set; }
            public bool Check { get; set; }
            public string Name { get; set; }
            public string HeadName { get; set; }
            public bool IsUseInRole { get; set; }
        }
        /// <summary>
        /// The block is edited in place: SetBranchOffice adds and removes its PermObjects directly,
        /// so the caller's object already holds the changes when the dialog returns OK.
        /// </summary>
        private readonly PermBlockEdit _edit;

        /// <param name="permBlock">Права для Роли</param>
        public SelectBranchOfficeDialog(PermBlockEdit permBlock)
        {
            _edit = permBlock;
            InitializeComponent();
            // Only the button caption changes; the same click handler runs whether the block is
            // new or already has objects.
            if (_edit.PermObjects.Any())
            {
                btnNext.Text = @"OK";
            }
            Text = @"Выбор обособленных подразделений роли " + _edit.RoleName;
            labelControl2.Text = @"* Сиреневым цветом выделены обособленные подразделения, которые уже встречаются в других правах роли " + _edit.RoleName;
        }

        private void SelectBranchOfficeDialog_Load(object sender, EventArgs e)
        {
            var list1 = DataPortal.Fetch<BranchOfficeInfoList>(
                new SelectForCheckBoxCriteria(_edit.RoleId, _edit.Id));
            var list2 = list1.Select(t => new BranchOfficeData()
                {
                    Id = t.Id,
                    Name = t.ComplexName,
                    HeadName = t.HeadComplexName,
                    IsUseInRole = t.IsUseInRole,
                })
                .OrderBy(t => t.Name).ToList();
            // PermObjects whose ObjectId is not in the fetched list yield null and are skipped;
            // SetBranchOffice walks only the grid rows, so such objects are also never removed.
            var useList = _edit.PermObjects.Select(p => list2.FirstOrDefault(l => l.Id == p.ObjectId)).Where(obj => obj != null);
            foreach (var boRecord in useList)
            {
                boRecord.Check = true;
            }
            // The grid is bound to a List<BranchOfficeData>, and btnNext_Click and
            // BatchCheckChange cast DataSource back to that type.
            gcBranches.DataSource = list2;
            gcBranches.Focus();
        }

        private void gvBranches_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are not data rows in a DevExpress grid, so they have no IsUseInRole
            // value to read.
            if (e.RowHandle >= 0)
            {
                // colIsUseInRole is hidden but still in Columns, so its value can be read; the
                // cast expects a non-null bool.
                bool use = (bool)gvBranches.GetRowCellValue(e.RowHandle, gvBranches.Columns[colIsUseInRole.FieldName]);
                if (use)
                {
                    e.Appearance.ForeColor = Color.FromArgb(200, 162, 200);
                }
            }
        }

        private void gvBranches_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // colPic is unbound because BranchOfficeData has no Icon property, so every row is
            // given the same resource image here.
            if (e.Column.FieldName == colPic.FieldName && e.IsGetData)
            {
                e.Value = Resources.home;
            }
        }


        /// <summary>
        /// Установка Прав и Обособленных подразделений
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            var list = (List<BranchOfficeData>)gcBranches.DataSource;
            // With nothing checked, the handler returns and the dialog stays open.
            if (list.Count(l => l.Check) == 0)
            {
                XtraMessageBox.Show("Необходимо указать (отметить галочкой) хотя бы одно обособленное подразделение", "Выбор обособленных подразделений",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Choosing No keeps the dialog open so the selection can be changed.
            if (list.Count(l => (l.Check && l.IsUseInRole)) > 0)
            {
                var dr = XtraMessageBox.Show(
"Среди помеченных обособленных подразделений имеются те, которые уже\n" +
"присутствуют в других записях о правах роли.\n\n" +
"Принимать такой список обособленных подразделений?",
@"Выбор обособленных подразделений",
        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.No)
                {
                    return;
                }

            }

            // The block is updated before DialogResult is set, because setting it closes the modal
            // form.
            SetBranchOffice();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Установка Обособленных подразделений
        /// </summary>
        private void SetBranchOffice()
        {
            var list = (IEnumerable<BranchOfficeData>)gcBranches.DataSource;
            var add = new List<BranchOfficeData>();
            var remove = new List<BranchOfficeData>();

            foreach (var branchOffice in list)
            {
                var tmp = branchOffice;
                // Row state and block state are compared per row: checked with no PermObject means
                // add, unchecked with an existing PermObject means remove, and matching states are
                // left as they are.
                var p = _edit.PermObjects.FirstOrDefault(p1 => p1.ObjectId == tmp.Id);

                if (tmp.Check && p == null)
                {
                    add.Add(tmp);
                }
                else if (!tmp.Check && p != null)
                {
                    remove.Add(tmp);
                }
            }

            foreach (var del in remove)
            {
                // First cannot throw here, since a row reaches remove only when a matching
                // PermObject was found above.
                _edit.PermObjects.Remove(_edit.PermObjects.First(p => p.ObjectId == del.Id));
            }

            foreach (var addBranch in add)
            {
                // The new child gets a fresh Guid and is tied to this block through PermBlockId.
                var newPermObj = DataPortal.CreateChild<PermObjectEdit>();
                newPermObj.Id = Guid.NewGuid();
                newPermObj.ObjectId = addBranch.Id;
                newPermObj.PermBlockId = _edit.Id;
                _edit.PermObjects.Add(newPermObj);
            }
        }

        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            BatchCheckChange(true);
        }

        private void BatchCheckChange(bool val)
        {
            var list = gcBranches.DataSource as List<BranchOfficeData>;
            if (list != null)
            {
                foreach (var rec in list)
                {
                    rec.Check = val;
                }
                // BranchOfficeData raises no change notifications, so the grid must be refreshed
                // to show the new check states.
                gcBranches.RefreshDataSource();
            }
        }

        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            BatchCheckChange(false);
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private GridControl gcBranches;
        private GridView gvBranches;
        private GridColumn colPic;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private GridColumn colId;
        private GridColumn gridColumn1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn gridColumn2;
        private GridColumn colIsUseInRole;
        private LabelControl labelControl2;
        private SimpleButton btnCancel;
        private SimpleButton btnNext;
        private SimpleButton btnUncheckAll;
        private SimpleButton btnCheckAll;
        private LabelControl labelControl1;
        private GridColumn gridColumn3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is sorted by Name, then HeadName, while user sorting, filtering and grouping
        /// are off; Id and IsUseInRole are not visible, and Cancel closes the form through its
        /// DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SelectBranchOfficeDialog));
            gcBranches = new GridControl();
            gvBranches = new GridView();
            gridColumn1 = new GridColumn();
            repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            colPic = new GridColumn();
            repositoryItemPictureEdit1 = new RepositoryItemPictureEdit();
            colId = new GridColumn();
            gridColumn2 = new GridColumn();
            colIsUseInRole = new GridColumn();
            gridColumn3 = new GridColumn();
            labelControl2 = new LabelControl();
            btnCancel = new SimpleButton();
            btnNext = new SimpleButton();
            btnUncheckAll = new SimpleButton();
            btnCheckAll = new SimpleButton();
            labelControl1 = new LabelControl();
            ((ISupportInitialize)gcBranches).BeginInit();
            ((ISupportInitialize)gvBranches).BeginInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((ISupportInitialize)repositoryItemPictureEdit1).BeginInit();
            SuspendLayout();
            // 
            // gcBranches
            // 
            gcBranches.Location = new Point(12, 29);
            gcBranches.MainView = gvBranches;
            gcBranches.Name = "gcBranches";
            gcBranches.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit1, repositoryItemPictureEdit1 });
            gcBranches.Size = new Size(698, 358);
            gcBranches.TabIndex = 32;
            gcBranches.ViewCollection.AddRange(new BaseView[] { gvBranches });
            // 
            // gvBranches
            // 
            gvBranches.Columns.AddRange(new GridColumn[] { gridColumn1, colPic, colId, gridColumn2, colIsUseInRole, gridColumn3 });
            gvBranches.GridControl = gcBranches;
            gvBranches.Name = "gvBranches";
            gvBranches.OptionsCustomization.AllowColumnMoving = false;
            gvBranches.OptionsCustomization.AllowFilter = false;
            gvBranches.OptionsCustomization.AllowGroup = false;
            gvBranches.OptionsCustomization.AllowQuickHideColumns = false;
            gvBranches.OptionsCustomization.AllowSort = false;
            gvBranches.OptionsMenu.EnableColumnMenu = false;
            gvBranches.OptionsSelection.EnableAppearanceFocusedCell = false;
            gvBranches.OptionsView.ColumnAutoWidth = false;
            gvBranches.OptionsView.EnableAppearanceEvenRow = true;
            gvBranches.OptionsView.ShowGroupPanel = false;
            gvBranches.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gvBranches.OptionsView.ShowIndicator = false;
            gvBranches.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gvBranches.SortInfo.AddRange(new GridColumnSortInfo[]
            {
                new GridColumnSortInfo(gridColumn2, ColumnSortOrder.Ascending),
                new GridColumnSortInfo(gridColumn3, ColumnSortOrder.Ascending)
            });
            gvBranches.RowStyle += gvBranches_RowStyle;
            gvBranches.CustomUnboundColumnData += gvBranches_CustomUnboundColumnData;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = " ";
            gridColumn1.ColumnEdit = repositoryItemCheckEdit1;
            gridColumn1.FieldName = "Check";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowSize = false;
            gridColumn1.OptionsColumn.FixedWidth = true;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colPic
            // 
            colPic.Caption = " ";
            colPic.ColumnEdit = repositoryItemPictureEdit1;
            colPic.FieldName = "Icon";
            colPic.Name = "colPic";
            colPic.OptionsColumn.AllowSize = false;
            colPic.OptionsColumn.FixedWidth = true;
            colPic.UnboundType = UnboundColumnType.Object;
            colPic.Visible = true;
            colPic.VisibleIndex = 1;
            colPic.Width = 20;
            // 
            // repositoryItemPictureEdit1
            // 
            repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            repositoryItemPictureEdit1.ZoomAccelerationFactor = 1d;
            // 
            // colId
            // 
            colId.Caption = "gridColumn3";
            colId.FieldName = "Id";
            colId.Name = "colId";
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "Обособленное подразделение";
            gridColumn2.FieldName = "Name";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.OptionsColumn.AllowEdit = false;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 2;
            gridColumn2.Width = 380;
            // 
            // colIsUseInRole
            // 
            colIsUseInRole.Caption = " ";
            colIsUseInRole.FieldName = "IsUseInRole";
            colIsUseInRole.Name = "colIsUseInRole";
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "Головная организация";
            gridColumn3.FieldName = "HeadName";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.OptionsColumn.AllowEdit = false;
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 3;
            gridColumn3.Width = 380;
            // 
            // labelControl2
            // 
            labelControl2.Location = new Point(12, 393);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(603, 13);
            labelControl2.TabIndex = 31;
            labelControl2.Text = "* Сиреневым цветом выделены обособленные подразделения, которые уже встречаются в других правах этой роли";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.ImageToTextAlignment = ImageAlignToText.LeftCenter;
            btnCancel.Location = new Point(610, 420);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 25);
            btnCancel.TabIndex = 30;
            btnCancel.Text = "Отмена";
            // 
            // btnNext
            // 
            btnNext.ImageToTextAlignment = ImageAlignToText.LeftCenter;
            btnNext.Location = new Point(504, 420);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(100, 25);
            btnNext.TabIndex = 29;
            btnNext.Text = "Далее >";
            btnNext.Click += btnNext_Click;
            // 
            // btnUncheckAll
            // 
            btnUncheckAll.Location = new Point(123, 420);
            btnUncheckAll.Name = "btnUncheckAll";
            btnUncheckAll.Size = new Size(105, 25);
            btnUncheckAll.TabIndex = 28;
            btnUncheckAll.Text = "Снять все отметки";
            btnUncheckAll.Click += btnUncheckAll_Click;
            // 
            // btnCheckAll
            // 
            btnCheckAll.Location = new Point(12, 420);
            btnCheckAll.Name = "btnCheckAll";
            btnCheckAll.Size = new Size(105, 25);
            btnCheckAll.TabIndex = 27;
            btnCheckAll.Text = "Пометить всё";
            btnCheckAll.Click += btnCheckAll_Click;
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(12, 10);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(403, 13);
            labelControl1.TabIndex = 26;
            labelControl1.Text = "Выберите обособленные подразделения, к которым будут применяться права";
            // 
            // SelectBranchOfficeDialog
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(722, 459);
            Controls.Add(gcBranches);
            Controls.Add(labelControl2);
            Controls.Add(btnCancel);
            Controls.Add(btnNext);
            Controls.Add(btnUncheckAll);
            Controls.Add(btnCheckAll);
            Controls.Add(labelControl1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectBranchOfficeDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Выбор обособленных подразделений";
            Load += SelectBranchOfficeDialog_Load;
            ((ISupportInitialize)gcBranches).EndInit();
            ((ISupportInitialize)gvBranches).EndInit();
            ((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((ISupportInitialize)repositoryItemPictureEdit1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
