namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    partial class RenumSheetOptionsForm
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.GroupControl theGroup;
        private DevExpress.XtraEditors.CheckEdit theFromNumber;
        private DevExpress.XtraEditors.CheckEdit theFromFirst;
        private DevExpress.XtraEditors.TextEdit theNumber;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenumSheetOptionsForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theGroup = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theNumber = new DevExpress.XtraEditors.TextEdit();
            this.theFromNumber = new DevExpress.XtraEditors.CheckEdit();
            this.theFromFirst = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGroup)).BeginInit();
            this.theGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFromNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFromFirst.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 160);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(577, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(450, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(320, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 0;
            this.theOK.Text = "Сохранить";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(577, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theGroup
            // 
            this.theGroup.Controls.Add(this.labelControl1);
            this.theGroup.Controls.Add(this.theNumber);
            this.theGroup.Controls.Add(this.theFromNumber);
            this.theGroup.Controls.Add(this.theFromFirst);
            this.theGroup.Location = new System.Drawing.Point(12, 12);
            this.theGroup.Name = "theGroup";
            this.theGroup.Size = new System.Drawing.Size(553, 141);
            this.theGroup.TabIndex = 3;
            this.theGroup.Text = "Перенумеровать справки в документе";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Location = new System.Drawing.Point(16, 27);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(511, 29);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "Все справки, имеющие тип \"Исходная\", будут перенумерованы последовательно...";
            // 
            // theNumber
            // 
            this.theNumber.Location = new System.Drawing.Point(218, 98);
            this.theNumber.Name = "theNumber";
            this.theNumber.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.theNumber.Properties.Mask.EditMask = "########0";
            this.theNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theNumber.Size = new System.Drawing.Size(140, 20);
            this.theNumber.TabIndex = 21;
            // 
            // theFromNumber
            // 
            this.theFromNumber.Location = new System.Drawing.Point(16, 99);
            this.theFromNumber.Name = "theFromNumber";
            this.theFromNumber.Properties.Caption = "начиная с указанного номера:";
            this.theFromNumber.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theFromNumber.Properties.RadioGroupIndex = 1;
            this.theFromNumber.Size = new System.Drawing.Size(196, 19);
            this.theFromNumber.TabIndex = 6;
            this.theFromNumber.TabStop = false;
            this.theFromNumber.CheckedChanged += new System.EventHandler(this.theFromNumber_CheckedChanged);
            // 
            // theFromFirst
            // 
            this.theFromFirst.Location = new System.Drawing.Point(16, 64);
            this.theFromFirst.Name = "theFromFirst";
            this.theFromFirst.Properties.Caption = "начиная с 1";
            this.theFromFirst.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theFromFirst.Properties.RadioGroupIndex = 1;
            this.theFromFirst.Size = new System.Drawing.Size(511, 19);
            this.theFromFirst.TabIndex = 5;
            this.theFromFirst.TabStop = false;
            this.theFromFirst.CheckedChanged += new System.EventHandler(this.theFromFirst_CheckedChanged);
            // 
            // RenumSheetOptionsForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(577, 219);
            this.Controls.Add(this.theGroup);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Перенумерация справок в документе";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGroup)).EndInit();
            this.theGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFromNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFromFirst.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
