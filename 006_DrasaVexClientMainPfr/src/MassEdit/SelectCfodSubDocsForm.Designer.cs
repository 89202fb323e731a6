namespace DrasaVex.Client.Main.Pfr.MassEdit {
    partial class SelectCfodSubDocsForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCfodSubDocsForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theCheckSelected = new DevExpress.XtraEditors.SimpleButton();
            this.theUncheckSelected = new DevExpress.XtraEditors.SimpleButton();
            this.theUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.theCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.theSelInfo = new DevExpress.XtraEditors.LabelControl();
            this.theList = new DrasaVex.Client.Main.Pfr.Volume.SubDocsListControl();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 716);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(906, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(21, 16);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 5;
            this.theCancel.Text = "Отмена";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.theOK.Location = new System.Drawing.Point(775, 16);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(110, 32);
            this.theOK.TabIndex = 4;
            this.theOK.Text = "Далее";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(906, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(456, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Отметьте сведения, которые необходимо скопировать в текущий документ:";
            // 
            // theCheckSelected
            // 
            this.theCheckSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.theCheckSelected.Location = new System.Drawing.Point(12, 640);
            this.theCheckSelected.Name = "theCheckSelected";
            this.theCheckSelected.Size = new System.Drawing.Size(140, 35);
            this.theCheckSelected.TabIndex = 6;
            this.theCheckSelected.Text = "Пометить выделенные";
            this.theCheckSelected.Click += new System.EventHandler(this.theCheckSelected_Click);
            // 
            // theUncheckSelected
            // 
            this.theUncheckSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.theUncheckSelected.Location = new System.Drawing.Point(158, 640);
            this.theUncheckSelected.Name = "theUncheckSelected";
            this.theUncheckSelected.Size = new System.Drawing.Size(192, 35);
            this.theUncheckSelected.TabIndex = 7;
            this.theUncheckSelected.Text = "Снять отметки с выделенных";
            this.theUncheckSelected.Click += new System.EventHandler(this.theUncheckSelected_Click);
            // 
            // theUncheckAll
            // 
            this.theUncheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.theUncheckAll.Location = new System.Drawing.Point(519, 640);
            this.theUncheckAll.Name = "theUncheckAll";
            this.theUncheckAll.Size = new System.Drawing.Size(140, 35);
            this.theUncheckAll.TabIndex = 9;
            this.theUncheckAll.Text = "Снять все отметки";
            this.theUncheckAll.Click += new System.EventHandler(this.theUncheckAll_Click);
            // 
            // theCheckAll
            // 
            this.theCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.theCheckAll.Location = new System.Drawing.Point(373, 640);
            this.theCheckAll.Name = "theCheckAll";
            this.theCheckAll.Size = new System.Drawing.Size(140, 35);
            this.theCheckAll.TabIndex = 8;
            this.theCheckAll.Text = "Пометить все";
            this.theCheckAll.Click += new System.EventHandler(this.theCheckAll_Click);
            // 
            // theSelInfo
            // 
            this.theSelInfo.AllowHtmlString = true;
            this.theSelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.theSelInfo.Appearance.Options.UseTextOptions = true;
            this.theSelInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theSelInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theSelInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theSelInfo.Location = new System.Drawing.Point(677, 640);
            this.theSelInfo.Name = "theSelInfo";
            this.theSelInfo.Size = new System.Drawing.Size(217, 35);
            this.theSelInfo.TabIndex = 10;
            this.theSelInfo.Text = "Всего сведений: <b>0</b><br>Помечено сведений: <b>0</b>";
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(12, 31);
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(882, 603);
            this.theList.TabIndex = 5;
            this.theList.XCheckBoxes = true;
            this.theList.XFindPanel = true;
            this.theList.XMultiSelect = false;
            this.theList.OnCheckedChanged += new System.EventHandler(this.theList_OnCheckedChanged);
            // 
            // SelectCfodSubDocsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 775);
            this.Controls.Add(this.theSelInfo);
            this.Controls.Add(this.theUncheckAll);
            this.Controls.Add(this.theCheckAll);
            this.Controls.Add(this.theUncheckSelected);
            this.Controls.Add(this.theCheckSelected);
            this.Controls.Add(this.theList);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Список сведений для копирования";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DrasaVex.Client.Main.Pfr.Volume.SubDocsListControl theList;
        private DevExpress.XtraEditors.SimpleButton theCheckSelected;
        private DevExpress.XtraEditors.SimpleButton theUncheckSelected;
        private DevExpress.XtraEditors.SimpleButton theUncheckAll;
        private DevExpress.XtraEditors.SimpleButton theCheckAll;
        private DevExpress.XtraEditors.LabelControl theSelInfo;
    }
}
