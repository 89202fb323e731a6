namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport {
    partial class MassImportResultForm {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraGrid.GridControl theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        private DevExpress.XtraGrid.Columns.GridColumn theColFiles;
        private DevExpress.XtraGrid.Columns.GridColumn theIsImported;
        private DevExpress.XtraGrid.Columns.GridColumn theColConclusion;
        private DevExpress.XtraGrid.Columns.GridColumn theErrorsCount;
        private DevExpress.XtraGrid.Columns.GridColumn theWarningsCount;
        private DevExpress.XtraGrid.Columns.GridColumn theColPeriod;
        private DevExpress.XtraGrid.Columns.GridColumn theColASInn;
        private DevExpress.XtraGrid.Columns.GridColumn theColASKpp;
        private DevExpress.XtraGrid.Columns.GridColumn theColASImns;
        private DevExpress.XtraGrid.Columns.GridColumn theColASName;
        private DevExpress.XtraGrid.Columns.GridColumn theColOrg;
        private DevExpress.XtraGrid.Columns.GridColumn theColParentOrg;
        private DevExpress.XtraEditors.SimpleButton theOpenSelectedFileLog;
        private DevExpress.XtraEditors.SimpleButton theOpenLogReport;
        private DevExpress.XtraGrid.Columns.GridColumn theColASOktmo;
        private DevExpress.XtraEditors.GroupControl theCommonErrorFrame;
        private DevExpress.XtraEditors.MemoEdit theCommonError;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassImportResultForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theOpenSelectedFileLog = new DevExpress.XtraEditors.SimpleButton();
            this.theOpenLogReport = new DevExpress.XtraEditors.SimpleButton();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theList = new DevExpress.XtraGrid.GridControl();
            this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColFiles = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theIsImported = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColConclusion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theErrorsCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theWarningsCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColASInn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColASKpp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColASImns = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColASOktmo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColASName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOrg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColParentOrg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theCommonErrorFrame = new DevExpress.XtraEditors.GroupControl();
            this.theCommonError = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCommonErrorFrame)).BeginInit();
            this.theCommonErrorFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theCommonError.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theOpenSelectedFileLog);
            this.theBottomPanel.Controls.Add(this.theOpenLogReport);
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 602);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1407, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theOpenSelectedFileLog
            // 
            this.theOpenSelectedFileLog.Location = new System.Drawing.Point(279, 15);
            this.theOpenSelectedFileLog.Name = "theOpenSelectedFileLog";
            this.theOpenSelectedFileLog.Size = new System.Drawing.Size(266, 31);
            this.theOpenSelectedFileLog.TabIndex = 5;
            this.theOpenSelectedFileLog.Text = "Открыть протокол по выделенной строке";
            this.theOpenSelectedFileLog.Click += new System.EventHandler(this.theOpenSelectedFileLog_Click);
            // 
            // theOpenLogReport
            // 
            this.theOpenLogReport.Image = ((System.Drawing.Image)(resources.GetObject("theOpenLogReport.Image")));
            this.theOpenLogReport.Location = new System.Drawing.Point(12, 15);
            this.theOpenLogReport.Name = "theOpenLogReport";
            this.theOpenLogReport.Size = new System.Drawing.Size(250, 31);
            this.theOpenLogReport.TabIndex = 4;
            this.theOpenLogReport.Text = "Открыть весь протокол загрузки";
            this.theOpenLogReport.Click += new System.EventHandler(this.theOpenLogReport_Click);
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(1280, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Закрыть";
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1407, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(12, 12);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(1383, 584);
            this.theList.TabIndex = 4;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theListView.Appearance.HorzLine.Options.UseBackColor = true;
            this.theListView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theListView.Appearance.VertLine.Options.UseBackColor = true;
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColFiles,
            this.theIsImported,
            this.theColConclusion,
            this.theErrorsCount,
            this.theWarningsCount,
            this.theColPeriod,
            this.theColASInn,
            this.theColASKpp,
            this.theColASImns,
            this.theColASOktmo,
            this.theColASName,
            this.theColOrg,
            this.theColParentOrg});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.Editable = false;
            this.theListView.OptionsBehavior.ReadOnly = true;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsMenu.EnableColumnMenu = false;
            this.theListView.OptionsMenu.EnableFooterMenu = false;
            this.theListView.OptionsMenu.EnableGroupPanelMenu = false;
            this.theListView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
            this.theListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theListView_FocusedRowChanged);
            this.theListView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.theListView_CustomDrawCell);
            // 
            // theColFiles
            // 
            this.theColFiles.AppearanceHeader.Options.UseTextOptions = true;
            this.theColFiles.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColFiles.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColFiles.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColFiles.Caption = "Файл(ы)";
            this.theColFiles.FieldName = "FilesStr";
            this.theColFiles.Name = "theColFiles";
            this.theColFiles.Visible = true;
            this.theColFiles.VisibleIndex = 0;
            this.theColFiles.Width = 135;
            // 
            // theIsImported
            // 
            this.theIsImported.AppearanceCell.Options.UseTextOptions = true;
            this.theIsImported.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theIsImported.AppearanceHeader.Options.UseTextOptions = true;
            this.theIsImported.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theIsImported.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theIsImported.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theIsImported.Caption = "Загружен?";
            this.theIsImported.FieldName = "IsImportedStr";
            this.theIsImported.Name = "theIsImported";
            this.theIsImported.Visible = true;
            this.theIsImported.VisibleIndex = 1;
            // 
            // theColConclusion
            // 
            this.theColConclusion.AppearanceHeader.Options.UseTextOptions = true;
            this.theColConclusion.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColConclusion.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColConclusion.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColConclusion.Caption = "Причина отказа загрузки / Комментарий";
            this.theColConclusion.FieldName = "Conclusion";
            this.theColConclusion.Name = "theColConclusion";
            this.theColConclusion.Visible = true;
            this.theColConclusion.VisibleIndex = 2;
            this.theColConclusion.Width = 231;
            // 
            // theErrorsCount
            // 
            this.theErrorsCount.AppearanceCell.Options.UseTextOptions = true;
            this.theErrorsCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theErrorsCount.AppearanceHeader.Options.UseTextOptions = true;
            this.theErrorsCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theErrorsCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theErrorsCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theErrorsCount.Caption = "Ошибок";
            this.theErrorsCount.FieldName = "ErrorsCount";
            this.theErrorsCount.Name = "theErrorsCount";
            this.theErrorsCount.Visible = true;
            this.theErrorsCount.VisibleIndex = 3;
            this.theErrorsCount.Width = 73;
            // 
            // theWarningsCount
            // 
            this.theWarningsCount.AppearanceCell.Options.UseTextOptions = true;
            this.theWarningsCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theWarningsCount.AppearanceHeader.Options.UseTextOptions = true;
            this.theWarningsCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theWarningsCount.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theWarningsCount.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theWarningsCount.Caption = "Преду- преждений";
            this.theWarningsCount.FieldName = "WarningsCount";
            this.theWarningsCount.Name = "theWarningsCount";
            this.theWarningsCount.Visible = true;
            this.theWarningsCount.VisibleIndex = 4;
            this.theWarningsCount.Width = 72;
            // 
            // theColPeriod
            // 
            this.theColPeriod.AppearanceHeader.Options.UseTextOptions = true;
            this.theColPeriod.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColPeriod.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColPeriod.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColPeriod.Caption = "Период";
            this.theColPeriod.FieldName = "PeriodStr";
            this.theColPeriod.Name = "theColPeriod";
            this.theColPeriod.Visible = true;
            this.theColPeriod.VisibleIndex = 5;
            this.theColPeriod.Width = 90;
            // 
            // theColASInn
            // 
            this.theColASInn.AppearanceHeader.Options.UseTextOptions = true;
            this.theColASInn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColASInn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColASInn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColASInn.Caption = "ИНН";
            this.theColASInn.FieldName = "ASInn";
            this.theColASInn.Name = "theColASInn";
            this.theColASInn.Visible = true;
            this.theColASInn.VisibleIndex = 6;
            this.theColASInn.Width = 100;
            // 
            // theColASKpp
            // 
            this.theColASKpp.AppearanceHeader.Options.UseTextOptions = true;
            this.theColASKpp.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColASKpp.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColASKpp.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColASKpp.Caption = "КПП";
            this.theColASKpp.FieldName = "ASKpp";
            this.theColASKpp.Name = "theColASKpp";
            this.theColASKpp.Visible = true;
            this.theColASKpp.VisibleIndex = 7;
            // 
            // theColASImns
            // 
            this.theColASImns.AppearanceHeader.Options.UseTextOptions = true;
            this.theColASImns.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColASImns.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColASImns.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColASImns.Caption = "ИФНС";
            this.theColASImns.FieldName = "ASImns";
            this.theColASImns.Name = "theColASImns";
            this.theColASImns.Visible = true;
            this.theColASImns.VisibleIndex = 8;
            // 
            // theColASOktmo
            // 
            this.theColASOktmo.AppearanceHeader.Options.UseTextOptions = true;
            this.theColASOktmo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColASOktmo.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColASOktmo.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColASOktmo.Caption = "ОКТМО или ОКАТО";
            this.theColASOktmo.FieldName = "ASOktmo";
            this.theColASOktmo.Name = "theColASOktmo";
            this.theColASOktmo.Visible = true;
            this.theColASOktmo.VisibleIndex = 9;
            this.theColASOktmo.Width = 118;
            // 
            // theColASName
            // 
            this.theColASName.AppearanceHeader.Options.UseTextOptions = true;
            this.theColASName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColASName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColASName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColASName.Caption = "Наименование комплекта отчетности";
            this.theColASName.FieldName = "ASName";
            this.theColASName.Name = "theColASName";
            this.theColASName.Visible = true;
            this.theColASName.VisibleIndex = 10;
            this.theColASName.Width = 125;
            // 
            // theColOrg
            // 
            this.theColOrg.AppearanceHeader.Options.UseTextOptions = true;
            this.theColOrg.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColOrg.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColOrg.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColOrg.Caption = "Наименование налогоплательщика/ ФИО";
            this.theColOrg.FieldName = "OrgName";
            this.theColOrg.Name = "theColOrg";
            this.theColOrg.Visible = true;
            this.theColOrg.VisibleIndex = 11;
            this.theColOrg.Width = 139;
            // 
            // theColParentOrg
            // 
            this.theColParentOrg.AppearanceHeader.Options.UseTextOptions = true;
            this.theColParentOrg.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColParentOrg.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theColParentOrg.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theColParentOrg.Caption = "Головная организация";
            this.theColParentOrg.FieldName = "ParentOrg";
            this.theColParentOrg.Name = "theColParentOrg";
            this.theColParentOrg.Visible = true;
            this.theColParentOrg.VisibleIndex = 12;
            this.theColParentOrg.Width = 215;
            // 
            // theCommonErrorFrame
            // 
            this.theCommonErrorFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theCommonErrorFrame.Controls.Add(this.theCommonError);
            this.theCommonErrorFrame.Location = new System.Drawing.Point(12, 296);
            this.theCommonErrorFrame.Name = "theCommonErrorFrame";
            this.theCommonErrorFrame.ShowCaption = false;
            this.theCommonErrorFrame.Size = new System.Drawing.Size(1383, 45);
            this.theCommonErrorFrame.TabIndex = 5;
            this.theCommonErrorFrame.Text = "groupControl1";
            this.theCommonErrorFrame.Visible = false;
            // 
            // theCommonError
            // 
            this.theCommonError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theCommonError.EditValue = "";
            this.theCommonError.Location = new System.Drawing.Point(5, 5);
            this.theCommonError.Name = "theCommonError";
            this.theCommonError.Properties.Appearance.BackColor = System.Drawing.Color.LightYellow;
            this.theCommonError.Properties.Appearance.Options.UseBackColor = true;
            this.theCommonError.Properties.Appearance.Options.UseTextOptions = true;
            this.theCommonError.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theCommonError.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCommonError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theCommonError.Properties.ReadOnly = true;
            this.theCommonError.Properties.UseReadOnlyAppearance = false;
            this.theCommonError.Size = new System.Drawing.Size(1373, 35);
            this.theCommonError.TabIndex = 0;
            // 
            // MassImportResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(1407, 661);
            this.Controls.Add(this.theCommonErrorFrame);
            this.Controls.Add(this.theList);
            this.Controls.Add(this.theBottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(850, 340);
            this.Name = "MassImportResultForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Результаты загрузки";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCommonErrorFrame)).EndInit();
            this.theCommonErrorFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theCommonError.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
