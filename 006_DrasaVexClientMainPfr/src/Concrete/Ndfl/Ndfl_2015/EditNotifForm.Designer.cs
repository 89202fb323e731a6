namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    internal partial class EditNotifForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNotifForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theDocType = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theDocTypeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theImnsNum = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.theIssueDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDocType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDocTypeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theImnsNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 113);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(700, 59);
            this.theBottomPanel.TabIndex = 100;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(573, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 5;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(443, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 4;
            this.theOK.Text = "Сохранить";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(700, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(Record);
            // 
            // theDocType
            // 
            this.theDocType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DocType", true));
            this.theDocType.Location = new System.Drawing.Point(75, 22);
            this.theDocType.Name = "theDocType";
            this.theDocType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDocType.Properties.NullText = "";
            this.theDocType.Properties.PopupFormSize = new System.Drawing.Size(700, 350);
            this.theDocType.Properties.View = this.theDocTypeView;
            this.theDocType.Properties.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
            this.theDocType.Size = new System.Drawing.Size(604, 20);
            this.theDocType.TabIndex = 0;
            // 
            // theDocTypeView
            // 
            this.theDocTypeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn4});
            this.theDocTypeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theDocTypeView.Name = "theDocTypeView";
            this.theDocTypeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theDocTypeView.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "ID";
            this.gridColumn7.FieldName = "ID";
            this.gridColumn7.Name = "gridColumn7";
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Тип документа";
            this.gridColumn4.FieldName = "FullName";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            this.gridColumn4.Width = 249;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(14, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 56;
            this.labelControl1.Text = "Тип:";
            // 
            // theNumber
            // 
            this.theNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Number", true));
            this.theNumber.Location = new System.Drawing.Point(75, 61);
            this.theNumber.Name = "theNumber";
            this.theNumber.Size = new System.Drawing.Size(140, 20);
            this.theNumber.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(14, 64);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(55, 13);
            this.labelControl2.TabIndex = 58;
            this.labelControl2.Text = "Номер:";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(240, 64);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 13);
            this.labelControl3.TabIndex = 60;
            this.labelControl3.Text = "Дата:";
            // 
            // theImnsNum
            // 
            this.theImnsNum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ImnsNum", true));
            this.theImnsNum.Location = new System.Drawing.Point(539, 61);
            this.theImnsNum.Name = "theImnsNum";
            this.theImnsNum.Size = new System.Drawing.Size(140, 20);
            this.theImnsNum.TabIndex = 3;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Location = new System.Drawing.Point(462, 64);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(71, 13);
            this.labelControl4.TabIndex = 62;
            this.labelControl4.Text = "Код ИФНС:";
            // 
            // theIssueDate
            // 
            this.theIssueDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "IssueDate", true));
            this.theIssueDate.EditValue = null;
            this.theIssueDate.Location = new System.Drawing.Point(301, 61);
            this.theIssueDate.Name = "theIssueDate";
            this.theIssueDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theIssueDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theIssueDate.Size = new System.Drawing.Size(135, 20);
            this.theIssueDate.TabIndex = 2;
            // 
            // EditNotifForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(700, 172);
            this.Controls.Add(this.theIssueDate);
            this.Controls.Add(this.theImnsNum);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.theNumber);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.theDocType);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Сведения об уведомлении";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDocType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDocTypeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theImnsNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIssueDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private System.Windows.Forms.BindingSource theRecordBS;
        private DevExpress.XtraEditors.GridLookUpEdit theDocType;
        private DevExpress.XtraGrid.Views.Grid.GridView theDocTypeView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit theNumber;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit theImnsNum;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private Main.Common.Controls.OiDateEdit theIssueDate;
    }
}
