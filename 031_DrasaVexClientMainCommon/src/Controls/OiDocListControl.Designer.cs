namespace DrasaVex.Client.Main.Common.Controls {
    partial class OiDocListControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OiDocListControl));
            this.theList = new OiDocListGrid();
            this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theBottomFrame = new DevExpress.XtraEditors.GroupControl();
            this.theInfo = new DevExpress.XtraEditors.LabelControl();
            this.theUncheckArch = new DevExpress.XtraEditors.SimpleButton();
            this.theCheckArch = new DevExpress.XtraEditors.SimpleButton();
            this.theUncheckBlue = new DevExpress.XtraEditors.SimpleButton();
            this.theCheckBlue = new DevExpress.XtraEditors.SimpleButton();
            this.theUncheckGreen = new DevExpress.XtraEditors.SimpleButton();
            this.theCheckGreen = new DevExpress.XtraEditors.SimpleButton();
            this.theUncheckRed = new DevExpress.XtraEditors.SimpleButton();
            this.theCheckRed = new DevExpress.XtraEditors.SimpleButton();
            this.theUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.theCheckAll = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomFrame)).BeginInit();
            this.theBottomFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // theList
            // 
            this.theList.Location = new System.Drawing.Point(0, 0);
            this.theList.MainView = this.theListView;
            this.theList.Margin = new System.Windows.Forms.Padding(0);
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(900, 271);
            this.theList.TabIndex = 0;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            this.theList.OnCheckedChanged += new System.EventHandler(this.theList_OnCheckedChanged);
            // 
            // theListView
            // 
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.col0,
            this.col1,
            this.col2,
            this.col3,
            this.col4,
            this.col5,
            this.col6,
            this.col7,
            this.col8,
            this.col9});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsCustomization.AllowColumnMoving = false;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsSelection.MultiSelect = true;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.theListView_CustomDrawCell);
            // 
            // colCheck
            // 
            this.colCheck.Caption = " ";
            this.colCheck.FieldName = "Checked";
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.FixedWidth = true;
            this.colCheck.Visible = true;
            this.colCheck.VisibleIndex = 0;
            this.colCheck.Width = 20;
            // 
            // col0
            // 
            this.col0.Caption = "Документ";
            this.col0.FieldName = "DocName";
            this.col0.MinWidth = 300;
            this.col0.Name = "col0";
            this.col0.OptionsColumn.AllowEdit = false;
            this.col0.Visible = true;
            this.col0.VisibleIndex = 1;
            this.col0.Width = 400;
            // 
            // col1
            // 
            this.col1.AppearanceCell.Options.UseTextOptions = true;
            this.col1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col1.Caption = "№ экз";
            this.col1.FieldName = "InstanceNum";
            this.col1.MaxWidth = 100;
            this.col1.MinWidth = 40;
            this.col1.Name = "col1";
            this.col1.OptionsColumn.AllowEdit = false;
            this.col1.Visible = true;
            this.col1.VisibleIndex = 2;
            this.col1.Width = 40;
            // 
            // col2
            // 
            this.col2.AppearanceCell.Options.UseTextOptions = true;
            this.col2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col2.Caption = "№ ут";
            this.col2.FieldName = "AdjustNum";
            this.col2.MaxWidth = 100;
            this.col2.MinWidth = 40;
            this.col2.Name = "col2";
            this.col2.OptionsColumn.AllowEdit = false;
            this.col2.Visible = true;
            this.col2.VisibleIndex = 3;
            this.col2.Width = 40;
            // 
            // col3
            // 
            this.col3.Caption = "Период";
            this.col3.FieldName = "PeriodName";
            this.col3.MaxWidth = 150;
            this.col3.MinWidth = 150;
            this.col3.Name = "col3";
            this.col3.OptionsColumn.AllowEdit = false;
            this.col3.Visible = true;
            this.col3.VisibleIndex = 4;
            this.col3.Width = 150;
            // 
            // col4
            // 
            this.col4.Caption = "ИНН";
            this.col4.FieldName = "Inn";
            this.col4.Name = "col4";
            this.col4.OptionsColumn.AllowEdit = false;
            this.col4.OptionsColumn.FixedWidth = true;
            this.col4.Visible = true;
            this.col4.VisibleIndex = 5;
            this.col4.Width = 90;
            // 
            // col5
            // 
            this.col5.Caption = "КПП";
            this.col5.FieldName = "Kpp";
            this.col5.Name = "col5";
            this.col5.OptionsColumn.AllowEdit = false;
            this.col5.OptionsColumn.FixedWidth = true;
            this.col5.Visible = true;
            this.col5.VisibleIndex = 6;
            this.col5.Width = 70;
            // 
            // col6
            // 
            this.col6.Caption = "Наименование/ФИО";
            this.col6.FieldName = "OrgName";
            this.col6.MinWidth = 150;
            this.col6.Name = "col6";
            this.col6.OptionsColumn.AllowEdit = false;
            this.col6.Visible = true;
            this.col6.VisibleIndex = 7;
            this.col6.Width = 150;
            // 
            // col7
            // 
            this.col7.Caption = "Комплект отчетности";
            this.col7.FieldName = "AccStream";
            this.col7.MinWidth = 150;
            this.col7.Name = "col7";
            this.col7.OptionsColumn.AllowEdit = false;
            this.col7.Visible = true;
            this.col7.VisibleIndex = 8;
            this.col7.Width = 150;
            // 
            // col8
            // 
            this.col8.Caption = "К.орг.";
            this.col8.FieldName = "Contora";
            this.col8.MinWidth = 50;
            this.col8.Name = "col8";
            this.col8.OptionsColumn.AllowEdit = false;
            this.col8.Visible = true;
            this.col8.VisibleIndex = 9;
            this.col8.Width = 50;
            // 
            // col9
            // 
            this.col9.Caption = "Головная организация";
            this.col9.FieldName = "MainOrg";
            this.col9.MinWidth = 150;
            this.col9.Name = "col9";
            this.col9.OptionsColumn.AllowEdit = false;
            this.col9.Visible = true;
            this.col9.VisibleIndex = 10;
            this.col9.Width = 150;
            // 
            // theBottomFrame
            // 
            this.theBottomFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomFrame.Controls.Add(this.theInfo);
            this.theBottomFrame.Controls.Add(this.theUncheckArch);
            this.theBottomFrame.Controls.Add(this.theCheckArch);
            this.theBottomFrame.Controls.Add(this.theUncheckBlue);
            this.theBottomFrame.Controls.Add(this.theCheckBlue);
            this.theBottomFrame.Controls.Add(this.theUncheckGreen);
            this.theBottomFrame.Controls.Add(this.theCheckGreen);
            this.theBottomFrame.Controls.Add(this.theUncheckRed);
            this.theBottomFrame.Controls.Add(this.theCheckRed);
            this.theBottomFrame.Controls.Add(this.theUncheckAll);
            this.theBottomFrame.Controls.Add(this.theCheckAll);
            this.theBottomFrame.Location = new System.Drawing.Point(0, 271);
            this.theBottomFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theBottomFrame.Name = "theBottomFrame";
            this.theBottomFrame.ShowCaption = false;
            this.theBottomFrame.Size = new System.Drawing.Size(900, 63);
            this.theBottomFrame.TabIndex = 6;
            // 
            // theInfo
            // 
            this.theInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theInfo.Appearance.Options.UseTextOptions = true;
            this.theInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theInfo.Location = new System.Drawing.Point(766, 15);
            this.theInfo.Name = "theInfo";
            this.theInfo.Size = new System.Drawing.Size(117, 32);
            this.theInfo.TabIndex = 10;
            this.theInfo.Text = "Помечено: 100 / 100";
            // 
            // theUncheckArch
            // 
            this.theUncheckArch.Image = ((System.Drawing.Image)(resources.GetObject("theUncheckArch.Image")));
            this.theUncheckArch.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theUncheckArch.ImageToTextIndent = 6;
            this.theUncheckArch.Location = new System.Drawing.Point(692, 15);
            this.theUncheckArch.Name = "theUncheckArch";
            this.theUncheckArch.Size = new System.Drawing.Size(56, 32);
            this.theUncheckArch.TabIndex = 10;
            this.theUncheckArch.Text = "–";
            this.theUncheckArch.Click += new System.EventHandler(this.theUncheckArch_Click);
            // 
            // theCheckArch
            // 
            this.theCheckArch.Image = ((System.Drawing.Image)(resources.GetObject("theCheckArch.Image")));
            this.theCheckArch.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theCheckArch.ImageToTextIndent = 6;
            this.theCheckArch.Location = new System.Drawing.Point(630, 15);
            this.theCheckArch.Name = "theCheckArch";
            this.theCheckArch.Size = new System.Drawing.Size(56, 32);
            this.theCheckArch.TabIndex = 9;
            this.theCheckArch.Text = "+";
            this.theCheckArch.Click += new System.EventHandler(this.theCheckArch_Click);
            // 
            // theUncheckBlue
            // 
            this.theUncheckBlue.Image = ((System.Drawing.Image)(resources.GetObject("theUncheckBlue.Image")));
            this.theUncheckBlue.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theUncheckBlue.ImageToTextIndent = 6;
            this.theUncheckBlue.Location = new System.Drawing.Point(564, 15);
            this.theUncheckBlue.Name = "theUncheckBlue";
            this.theUncheckBlue.Size = new System.Drawing.Size(56, 32);
            this.theUncheckBlue.TabIndex = 8;
            this.theUncheckBlue.Text = "–";
            this.theUncheckBlue.Click += new System.EventHandler(this.theUncheckBlue_Click);
            // 
            // theCheckBlue
            // 
            this.theCheckBlue.Image = ((System.Drawing.Image)(resources.GetObject("theCheckBlue.Image")));
            this.theCheckBlue.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theCheckBlue.ImageToTextIndent = 6;
            this.theCheckBlue.Location = new System.Drawing.Point(502, 15);
            this.theCheckBlue.Name = "theCheckBlue";
            this.theCheckBlue.Size = new System.Drawing.Size(56, 32);
            this.theCheckBlue.TabIndex = 7;
            this.theCheckBlue.Text = "+";
            this.theCheckBlue.Click += new System.EventHandler(this.theCheckBlue_Click);
            // 
            // theUncheckGreen
            // 
            this.theUncheckGreen.Image = ((System.Drawing.Image)(resources.GetObject("theUncheckGreen.Image")));
            this.theUncheckGreen.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theUncheckGreen.ImageToTextIndent = 6;
            this.theUncheckGreen.Location = new System.Drawing.Point(436, 15);
            this.theUncheckGreen.Name = "theUncheckGreen";
            this.theUncheckGreen.Size = new System.Drawing.Size(56, 32);
            this.theUncheckGreen.TabIndex = 6;
            this.theUncheckGreen.Text = "–";
            this.theUncheckGreen.Click += new System.EventHandler(this.theUncheckGreen_Click);
            // 
            // theCheckGreen
            // 
            this.theCheckGreen.Image = ((System.Drawing.Image)(resources.GetObject("theCheckGreen.Image")));
            this.theCheckGreen.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theCheckGreen.ImageToTextIndent = 6;
            this.theCheckGreen.Location = new System.Drawing.Point(374, 15);
            this.theCheckGreen.Name = "theCheckGreen";
            this.theCheckGreen.Size = new System.Drawing.Size(56, 32);
            this.theCheckGreen.TabIndex = 5;
            this.theCheckGreen.Text = "+";
            this.theCheckGreen.Click += new System.EventHandler(this.theCheckGreen_Click);
            // 
            // theUncheckRed
            // 
            this.theUncheckRed.Image = ((System.Drawing.Image)(resources.GetObject("theUncheckRed.Image")));
            this.theUncheckRed.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theUncheckRed.ImageToTextIndent = 6;
            this.theUncheckRed.Location = new System.Drawing.Point(308, 15);
            this.theUncheckRed.Name = "theUncheckRed";
            this.theUncheckRed.Size = new System.Drawing.Size(56, 32);
            this.theUncheckRed.TabIndex = 4;
            this.theUncheckRed.Text = "–";
            this.theUncheckRed.Click += new System.EventHandler(this.theUncheckRed_Click);
            // 
            // theCheckRed
            // 
            this.theCheckRed.Image = ((System.Drawing.Image)(resources.GetObject("theCheckRed.Image")));
            this.theCheckRed.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theCheckRed.ImageToTextIndent = 6;
            this.theCheckRed.Location = new System.Drawing.Point(246, 15);
            this.theCheckRed.Name = "theCheckRed";
            this.theCheckRed.Size = new System.Drawing.Size(56, 32);
            this.theCheckRed.TabIndex = 3;
            this.theCheckRed.Text = "+";
            this.theCheckRed.Click += new System.EventHandler(this.theCheckRed_Click);
            // 
            // theUncheckAll
            // 
            this.theUncheckAll.Location = new System.Drawing.Point(114, 15);
            this.theUncheckAll.Name = "theUncheckAll";
            this.theUncheckAll.Size = new System.Drawing.Size(122, 32);
            this.theUncheckAll.TabIndex = 2;
            this.theUncheckAll.Text = "Снять все отметки";
            this.theUncheckAll.Click += new System.EventHandler(this.theUncheckAll_Click);
            // 
            // theCheckAll
            // 
            this.theCheckAll.Location = new System.Drawing.Point(10, 15);
            this.theCheckAll.Name = "theCheckAll";
            this.theCheckAll.Size = new System.Drawing.Size(98, 32);
            this.theCheckAll.TabIndex = 1;
            this.theCheckAll.Text = "Отметить все";
            this.theCheckAll.Click += new System.EventHandler(this.theCheckAll_Click);
            // 
            // OiDocListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theBottomFrame);
            this.Controls.Add(this.theList);
            this.MinimumSize = new System.Drawing.Size(900, 180);
            this.Name = "OiDocListControl";
            this.Size = new System.Drawing.Size(900, 353);
            this.Resize += new System.EventHandler(this.OiDocListControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomFrame)).EndInit();
            this.theBottomFrame.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private OiDocListGrid theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn col0;
        private DevExpress.XtraGrid.Columns.GridColumn col1;
        private DevExpress.XtraGrid.Columns.GridColumn col2;
        private DevExpress.XtraGrid.Columns.GridColumn col3;
        private DevExpress.XtraGrid.Columns.GridColumn col4;
        private DevExpress.XtraGrid.Columns.GridColumn col5;
        private DevExpress.XtraGrid.Columns.GridColumn col6;
        private DevExpress.XtraGrid.Columns.GridColumn col7;
        private DevExpress.XtraGrid.Columns.GridColumn col8;
        private DevExpress.XtraGrid.Columns.GridColumn col9;
        private DevExpress.XtraEditors.GroupControl theBottomFrame;
        private DevExpress.XtraEditors.SimpleButton theUncheckAll;
        private DevExpress.XtraEditors.SimpleButton theCheckAll;
        private DevExpress.XtraEditors.SimpleButton theUncheckRed;
        private DevExpress.XtraEditors.SimpleButton theCheckRed;
        private DevExpress.XtraEditors.SimpleButton theUncheckArch;
        private DevExpress.XtraEditors.SimpleButton theCheckArch;
        private DevExpress.XtraEditors.SimpleButton theUncheckBlue;
        private DevExpress.XtraEditors.SimpleButton theCheckBlue;
        private DevExpress.XtraEditors.SimpleButton theUncheckGreen;
        private DevExpress.XtraEditors.SimpleButton theCheckGreen;
        private DevExpress.XtraEditors.LabelControl theInfo;
    }
}
