namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
	partial class PfrPersonDismissingForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PfrPersonDismissingForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.theDismissDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
			this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
			this.theWarning = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 114);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(394, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(267, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 2;
			this.theCancel.Text = "Отменить";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point(137, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(115, 32);
			this.theOK.TabIndex = 1;
			this.theOK.Text = "Сохранить";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(394, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl2.Location = new System.Drawing.Point(17, 31);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(111, 13);
			this.labelControl2.TabIndex = 14;
			this.labelControl2.Text = "Дата увольнения:";
			// 
			// theDismissDate
			// 
			this.theDismissDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DismissDate", true));
			this.theDismissDate.EditValue = null;
			this.theDismissDate.Location = new System.Drawing.Point(134, 28);
			this.theDismissDate.Name = "theDismissDate";
			this.theDismissDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theDismissDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theDismissDate.Size = new System.Drawing.Size(122, 20);
			this.theDismissDate.TabIndex = 0;
			// 
			// theRecordBS
			// 
			this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.PfrPersons.PfrPersonDismissingForm.Record);
			// 
			// theWarning
			// 
			this.theWarning.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.theWarning.Appearance.Options.UseFont = true;
			this.theWarning.Appearance.Options.UseTextOptions = true;
			this.theWarning.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theWarning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.theWarning.Location = new System.Drawing.Point(17, 54);
			this.theWarning.Name = "theWarning";
			this.theWarning.Size = new System.Drawing.Size(365, 51);
			this.theWarning.TabIndex = 15;
			this.theWarning.Text = "Внимание! Указанная дата увольнения будет проставлена во ВСЕХ 100 записях о сотру" +
    "дниках.";
			this.theWarning.Visible = false;
			// 
			// PfrPersonDismissingForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(394, 173);
			this.Controls.Add(this.theWarning);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.theDismissDate);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PfrPersonDismissingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Увольнение сотрудника";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theDismissDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private Common.Controls.OiDateEdit theDismissDate;
        private System.Windows.Forms.BindingSource theRecordBS;
        private DevExpress.XtraEditors.LabelControl theWarning;
    }
}
