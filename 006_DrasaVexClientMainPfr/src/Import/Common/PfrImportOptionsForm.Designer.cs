namespace DrasaVex.Client.Main.Pfr.Import.Common {
	partial class PfrImportOptionsForm {
    
    /// <summary>
    /// Designer variables
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Dispose /delete/ used resources.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PfrImportOptionsForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theUsePersonsDictFrame = new DevExpress.XtraEditors.GroupControl();
      this.theLIsAppendingImport = new DevExpress.XtraEditors.LabelControl();
      this.theIsAppendingImport = new DevExpress.XtraEditors.CheckEdit();
      this.theLUPDDontLink = new DevExpress.XtraEditors.LabelControl();
      this.theUPDDontLink = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.theUPDLink = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theUsePersonsDictFrame)).BeginInit();
      this.theUsePersonsDictFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theIsAppendingImport.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theUPDDontLink.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theUPDLink.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 390);
      this.theBottomPanel.Name = "theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(941, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(814, 15);
      this.theCancel.Name = "theCancel";
      this.theCancel.Size = new System.Drawing.Size(115, 32);
      this.theCancel.TabIndex = 1;
      this.theCancel.Text = "Отмена";
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(684, 15);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(115, 32);
      this.theOK.TabIndex = 0;
      this.theOK.Text = "OK";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(941, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // theUsePersonsDictFrame
      // 
      this.theUsePersonsDictFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theUsePersonsDictFrame.Controls.Add(this.theLIsAppendingImport);
      this.theUsePersonsDictFrame.Controls.Add(this.theIsAppendingImport);
      this.theUsePersonsDictFrame.Controls.Add(this.theLUPDDontLink);
      this.theUsePersonsDictFrame.Controls.Add(this.theUPDDontLink);
      this.theUsePersonsDictFrame.Controls.Add(this.labelControl1);
      this.theUsePersonsDictFrame.Controls.Add(this.theUPDLink);
      this.theUsePersonsDictFrame.Location = new System.Drawing.Point(12, 12);
      this.theUsePersonsDictFrame.Name = "theUsePersonsDictFrame";
      this.theUsePersonsDictFrame.Size = new System.Drawing.Size(917, 376);
      this.theUsePersonsDictFrame.TabIndex = 3;
      this.theUsePersonsDictFrame.Text = "Связывание персональных данных из загружаемых файлов со справочником сотрудников" +
    "";
      // 
      // theLIsAppendingImport
      // 
      this.theLIsAppendingImport.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theLIsAppendingImport.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
      this.theLIsAppendingImport.Appearance.Options.UseFont = true;
      this.theLIsAppendingImport.Appearance.Options.UseForeColor = true;
      this.theLIsAppendingImport.Appearance.Options.UseTextOptions = true;
      this.theLIsAppendingImport.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
      this.theLIsAppendingImport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.theLIsAppendingImport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theLIsAppendingImport.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theLIsAppendingImport.Location = new System.Drawing.Point(50, 342);
      this.theLIsAppendingImport.Name = "theLIsAppendingImport";
      this.theLIsAppendingImport.Size = new System.Drawing.Size(852, 29);
      this.theLIsAppendingImport.TabIndex = 7;
      this.theLIsAppendingImport.Text = "Сведения из файлов будут добавлены к имеющимся в документе. Эта возможность дост" +
    "упна только в режиме \"без связывания со справочником сотрудников\".";
      // 
      // theIsAppendingImport
      // 
      this.theIsAppendingImport.Location = new System.Drawing.Point(35, 317);
      this.theIsAppendingImport.Name = "theIsAppendingImport";
      this.theIsAppendingImport.Properties.Caption = "Дозагрузить сведения из указанных файлов в дополнение к имеющимся в документе (вм" +
    "есто очистки документа перед загрузкой)";
      this.theIsAppendingImport.Size = new System.Drawing.Size(699, 19);
      this.theIsAppendingImport.TabIndex = 6;
      // 
      // theLUPDDontLink
      // 
      this.theLUPDDontLink.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theLUPDDontLink.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
      this.theLUPDDontLink.Appearance.Options.UseFont = true;
      this.theLUPDDontLink.Appearance.Options.UseForeColor = true;
      this.theLUPDDontLink.Appearance.Options.UseTextOptions = true;
      this.theLUPDDontLink.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
      this.theLUPDDontLink.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.theLUPDDontLink.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theLUPDDontLink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theLUPDDontLink.Location = new System.Drawing.Point(35, 195);
      this.theLUPDDontLink.Name = "theLUPDDontLink";
      this.theLUPDDontLink.Size = new System.Drawing.Size(867, 121);
      this.theLUPDDontLink.TabIndex = 5;
      this.theLUPDDontLink.Text = resources.GetString("theLUPDDontLink.Text");
      // 
      // theUPDDontLink
      // 
      this.theUPDDontLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theUPDDontLink.Location = new System.Drawing.Point(18, 170);
      this.theUPDDontLink.Name = "theUPDDontLink";
      this.theUPDDontLink.Properties.Caption = "Не производить связывание загружаемых лиц со справочником сотрудников";
      this.theUPDDontLink.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theUPDDontLink.Properties.RadioGroupIndex = 1;
      this.theUPDDontLink.Size = new System.Drawing.Size(733, 19);
      this.theUPDDontLink.TabIndex = 4;
      this.theUPDDontLink.TabStop = false;
      this.theUPDDontLink.CheckedChanged += new System.EventHandler(this.theUPDDontLink_CheckedChanged);
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
      this.labelControl1.Appearance.Options.UseFont = true;
      this.labelControl1.Appearance.Options.UseForeColor = true;
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
      this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl1.Location = new System.Drawing.Point(35, 57);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(867, 107);
      this.labelControl1.TabIndex = 3;
      this.labelControl1.Text = resources.GetString("labelControl1.Text");
      // 
      // theUPDLink
      // 
      this.theUPDLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theUPDLink.Location = new System.Drawing.Point(18, 32);
      this.theUPDLink.Name = "theUPDLink";
      this.theUPDLink.Properties.Caption = "Связывать загружаемых лиц (сотрудников) со справочником сотрудников налогоплател" +
    "ьщика";
      this.theUPDLink.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.theUPDLink.Properties.RadioGroupIndex = 1;
      this.theUPDLink.Size = new System.Drawing.Size(733, 19);
      this.theUPDLink.TabIndex = 2;
      this.theUPDLink.TabStop = false;
      this.theUPDLink.CheckedChanged += new System.EventHandler(this.theUPDLink_CheckedChanged);
      // 
      // PfrImportOptionsForm
      // 
      this.AcceptButton = this.theOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.theCancel;
      this.ClientSize = new System.Drawing.Size(941, 449);
      this.Controls.Add(this.theUsePersonsDictFrame);
      this.Controls.Add(this.theBottomPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PfrImportOptionsForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Дополнительные параметры загрузки";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theUsePersonsDictFrame)).EndInit();
      this.theUsePersonsDictFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theIsAppendingImport.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theUPDDontLink.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theUPDLink.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    
    #endregion
    
    private DevExpress.XtraEditors.PanelControl theBottomPanel;
    private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
    private DevExpress.XtraEditors.SimpleButton theCancel;
    private DevExpress.XtraEditors.SimpleButton theOK;
    private DevExpress.XtraEditors.GroupControl theUsePersonsDictFrame;
         private DevExpress.XtraEditors.CheckEdit theUPDLink;
    private DevExpress.XtraEditors.LabelControl theLUPDDontLink;
    private DevExpress.XtraEditors.CheckEdit theUPDDontLink;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.CheckEdit theIsAppendingImport;
    private DevExpress.XtraEditors.LabelControl theLIsAppendingImport;






	}
}
