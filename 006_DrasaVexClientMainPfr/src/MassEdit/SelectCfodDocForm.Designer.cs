namespace DrasaVex.Client.Main.Pfr.MassEdit
{
    partial class SelectCfodDocForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCfodDocForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theList = new DevExpress.XtraGrid.GridControl();
            this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theAutoCalcFrame = new DevExpress.XtraEditors.PanelControl();
            this.theAllPeriods = new DevExpress.XtraEditors.CheckEdit();
            this.theCurrentYear = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalcFrame)).BeginInit();
            this.theAutoCalcFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAllPeriods.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCurrentYear.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 581);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(789, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)); 
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(27, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Отмена";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.theOK.Location = new System.Drawing.Point(652, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(110, 32);
            this.theOK.TabIndex = 0;
            this.theOK.Text = "Далее";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(789, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(12, 44);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(765, 486);
            this.theList.TabIndex = 3;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn0,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.Editable = false;
            this.theListView.OptionsCustomization.AllowColumnMoving = false;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
            // 
            // gridColumn0
            // 
            this.gridColumn0.Caption = "Период";
            this.gridColumn0.FieldName = "PeriodName";
            this.gridColumn0.Name = "gridColumn0";
            this.gridColumn0.OptionsColumn.FixedWidth = true;
            this.gridColumn0.Visible = true;
            this.gridColumn0.VisibleIndex = 0;
            this.gridColumn0.Width = 150;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Документ";
            this.gridColumn1.FieldName = "DocName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 422;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.Caption = "№ экземпляра";
            this.gridColumn2.FieldName = "InstanceNum";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 100;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.Caption = "№ уточнения";
            this.gridColumn3.FieldName = "AdjustNum";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 100;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(531, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Укажите документ, из которого необходимо скопировать сведения в текущий документ" +
    ":";
            // 
            // theAutoCalcFrame
            // 
            this.theAutoCalcFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theAutoCalcFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theAutoCalcFrame.Controls.Add(this.theAllPeriods);
            this.theAutoCalcFrame.Controls.Add(this.theCurrentYear);
            this.theAutoCalcFrame.Location = new System.Drawing.Point(12, 544);
            this.theAutoCalcFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theAutoCalcFrame.Name = "theAutoCalcFrame";
            this.theAutoCalcFrame.Size = new System.Drawing.Size(765, 37);
            this.theAutoCalcFrame.TabIndex = 9;
            // 
            // theAllPeriods
            // 
            this.theAllPeriods.Location = new System.Drawing.Point(172, 10);
            this.theAllPeriods.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theAllPeriods.Name = "theAllPeriods";
            this.theAllPeriods.Properties.Appearance.Options.UseTextOptions = true;
            this.theAllPeriods.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theAllPeriods.Properties.Caption = "Все периоды";
            this.theAllPeriods.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theAllPeriods.Properties.RadioGroupIndex = 1;
            this.theAllPeriods.Size = new System.Drawing.Size(126, 19);
            this.theAllPeriods.TabIndex = 9;
            this.theAllPeriods.TabStop = false;
            this.theAllPeriods.CheckedChanged += new System.EventHandler(this.theAllPeriods_CheckedChanged);
            // 
            // theCurrentYear
            // 
            this.theCurrentYear.Location = new System.Drawing.Point(13, 10);
            this.theCurrentYear.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theCurrentYear.Name = "theCurrentYear";
            this.theCurrentYear.Properties.Appearance.Options.UseTextOptions = true;
            this.theCurrentYear.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCurrentYear.Properties.Caption = "Только текущий год";
            this.theCurrentYear.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theCurrentYear.Properties.RadioGroupIndex = 1;
            this.theCurrentYear.Size = new System.Drawing.Size(153, 19);
            this.theCurrentYear.TabIndex = 8;
            this.theCurrentYear.TabStop = false;
            this.theCurrentYear.CheckedChanged += new System.EventHandler(this.theCurrentYear_CheckedChanged);
            // 
            // SelectCfodDocForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(789, 640);
            this.Controls.Add(this.theAutoCalcFrame);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.theList);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectCfodDocForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Список документов - источников данных для копирования";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalcFrame)).EndInit();
            this.theAutoCalcFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAllPeriods.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCurrentYear.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraGrid.GridControl theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl theAutoCalcFrame;
        private DevExpress.XtraEditors.CheckEdit theAllPeriods;
        private DevExpress.XtraEditors.CheckEdit theCurrentYear;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn0;
    }
}
