namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
  partial class ThresholdIncomesOptionsForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdIncomesOptionsForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.theDeselectAll = new DevExpress.XtraEditors.SimpleButton();
      this.theSelectAll = new DevExpress.XtraEditors.SimpleButton();
      this.theLh62 = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.theLh61 = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.theDivs = new DevExpress.XtraEditors.CheckEdit();
      this.theTd20 = new DevExpress.XtraEditors.CheckEdit();
      this.theTd18 = new DevExpress.XtraEditors.CheckEdit();
      this.theTd15 = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.theTd13 = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theLh62.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theLh61.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDivs.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTd20.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTd18.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTd15.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTd13.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 497);
      this.theBottomPanel.Name = "theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(894, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(767, 15);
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
      this.theOK.Location = new System.Drawing.Point(622, 15);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(130, 32);
      this.theOK.TabIndex = 0;
      this.theOK.Text = "Пересчитать";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(894, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // labelControl1
      // 
      this.labelControl1.AllowHtmlString = true;
      this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
      this.labelControl1.Appearance.Options.UseForeColor = true;
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl1.Location = new System.Drawing.Point(12, 8);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(870, 93);
      this.labelControl1.TabIndex = 7;
      this.labelControl1.Text = resources.GetString("labelControl1.Text");
      // 
      // groupControl1
      // 
      this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControl1.Controls.Add(this.theDeselectAll);
      this.groupControl1.Controls.Add(this.theSelectAll);
      this.groupControl1.Controls.Add(this.theLh62);
      this.groupControl1.Controls.Add(this.labelControl4);
      this.groupControl1.Controls.Add(this.theLh61);
      this.groupControl1.Controls.Add(this.labelControl3);
      this.groupControl1.Controls.Add(this.theDivs);
      this.groupControl1.Controls.Add(this.theTd20);
      this.groupControl1.Controls.Add(this.theTd18);
      this.groupControl1.Controls.Add(this.theTd15);
      this.groupControl1.Controls.Add(this.labelControl2);
      this.groupControl1.Controls.Add(this.theTd13);
      this.groupControl1.Location = new System.Drawing.Point(12, 114);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(870, 382);
      this.groupControl1.TabIndex = 8;
      this.groupControl1.Text = "Ставки и КБК, по которым производится перерасчет превышения по прогрессивной шкале";
      // 
      // theDeselectAll
      // 
      this.theDeselectAll.Location = new System.Drawing.Point(172, 328);
      this.theDeselectAll.Name = "theDeselectAll";
      this.theDeselectAll.Size = new System.Drawing.Size(147, 29);
      this.theDeselectAll.TabIndex = 11;
      this.theDeselectAll.Text = "Снять все отметки";
      this.theDeselectAll.Click += new System.EventHandler(this.theDeselectAll_Click);
      // 
      // theSelectAll
      // 
      this.theSelectAll.Location = new System.Drawing.Point(19, 328);
      this.theSelectAll.Name = "theSelectAll";
      this.theSelectAll.Size = new System.Drawing.Size(147, 29);
      this.theSelectAll.TabIndex = 10;
      this.theSelectAll.Text = "Отметить всё";
      this.theSelectAll.Click += new System.EventHandler(this.theSelectAll_Click);
      // 
      // theLh62
      // 
      this.theLh62.Location = new System.Drawing.Point(42, 278);
      this.theLh62.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.theLh62.Name = "theLh62";
      this.theLh62.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
      this.theLh62.Properties.Caption = "Ставка <b>13</b>%, КБК 1821010<b>221</b>0011000110, при превышении <b>5</b> млн. руб.  <b>→</b>  Ставка <b>15</b>%, КБК 1821010<b>223</b>0011000110     (п.6.2)";
      this.theLh62.Size = new System.Drawing.Size(810, 19);
      this.theLh62.TabIndex = 9;
      // 
      // labelControl4
      // 
      this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.labelControl4.Appearance.Options.UseFont = true;
      this.labelControl4.Location = new System.Drawing.Point(19, 231);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(157, 13);
      this.labelControl4.TabIndex = 8;
      this.labelControl4.Text = "Льготники п.6.1, 6.2 ст.210:";
      // 
      // theLh61
      // 
      this.theLh61.Location = new System.Drawing.Point(42, 250);
      this.theLh61.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.theLh61.Name = "theLh61";
      this.theLh61.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
      this.theLh61.Properties.Caption = "Ставка <b>13</b>%, КБК 1821010<b>220</b>0011000110, при превышении <b>5</b> млн. руб.  <b>→</b>  Ставка <b>15</b>%, КБК 1821010<b>222</b>0011000110     (п.6.1)";
      this.theLh61.Size = new System.Drawing.Size(810, 19);
      this.theLh61.TabIndex = 7;
      // 
      // labelControl3
      // 
      this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.labelControl3.Appearance.Options.UseFont = true;
      this.labelControl3.Location = new System.Drawing.Point(19, 174);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(147, 13);
      this.labelControl3.TabIndex = 6;
      this.labelControl3.Text = "Дивиденды резидентов:";
      // 
      // theDivs
      // 
      this.theDivs.Location = new System.Drawing.Point(42, 193);
      this.theDivs.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.theDivs.Name = "theDivs";
      this.theDivs.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
      this.theDivs.Properties.Caption = "Ставка <b>13</b>%, КБК 1821010<b>213</b>0011000110, при превышении <b>2.4</b> млн. руб.  <b>→</b>  Ставка <b>15</b>%, КБК 1821010<b>214</b>0011000110";
      this.theDivs.Size = new System.Drawing.Size(660, 19);
      this.theDivs.TabIndex = 5;
      // 
      // theTd20
      // 
      this.theTd20.Location = new System.Drawing.Point(42, 136);
      this.theTd20.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.theTd20.Name = "theTd20";
      this.theTd20.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
      this.theTd20.Properties.Caption = "Ставка <b>20</b>%, КБК 1821010<b>216</b>0011000110, при превышении <b>30</b> млн. руб.  <b>→</b>  Ставка <b>22</b>%, КБК 1821010<b>217</b>0011000110     (20 + 30 = 50 млн. руб.)";
      this.theTd20.Size = new System.Drawing.Size(810, 19);
      this.theTd20.TabIndex = 4;
      // 
      // theTd18
      // 
      this.theTd18.Location = new System.Drawing.Point(42, 108);
      this.theTd18.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.theTd18.Name = "theTd18";
      this.theTd18.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
      this.theTd18.Properties.Caption = "Ставка <b>18</b>%, КБК 1821010<b>215</b>0011000110, при превышении <b>15</b> млн. руб.  <b>→</b>  Ставка <b>20</b>%, КБК 1821010<b>216</b>0011000110     (5 + 15 = 20 млн. руб.)";
      this.theTd18.Size = new System.Drawing.Size(810, 19);
      this.theTd18.TabIndex = 3;
      // 
      // theTd15
      // 
      this.theTd15.Location = new System.Drawing.Point(42, 80);
      this.theTd15.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.theTd15.Name = "theTd15";
      this.theTd15.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
      this.theTd15.Properties.Caption = "Ставка <b>15</b>%, КБК 1821010<b>208</b>0011000110, при превышении <b>2.6</b> млн. руб.  <b>→</b>  Ставка <b>18</b>%, КБК 1821010<b>215</b>0011000110     (2.4 + 2.6 = 5 млн. руб.)";
      this.theTd15.Size = new System.Drawing.Size(810, 19);
      this.theTd15.TabIndex = 2;
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.labelControl2.Appearance.Options.UseFont = true;
      this.labelControl2.Location = new System.Drawing.Point(19, 33);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(116, 13);
      this.labelControl2.TabIndex = 1;
      this.labelControl2.Text = "Трудовые доходы:";
      // 
      // theTd13
      // 
      this.theTd13.Location = new System.Drawing.Point(42, 52);
      this.theTd13.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
      this.theTd13.Name = "theTd13";
      this.theTd13.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
      this.theTd13.Properties.Caption = "Ставка <b>13</b>%, КБК 1821010<b>201</b>0011000110, при превышении <b>2.4</b> млн. руб.  <b>→</b>  Ставка <b>15</b>%, КБК 1821010<b>208</b>0011000110";
      this.theTd13.Size = new System.Drawing.Size(660, 19);
      this.theTd13.TabIndex = 0;
      // 
      // ThresholdIncomesOptionsForm
      // 
      this.AcceptButton = this.theOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.theCancel;
      this.ClientSize = new System.Drawing.Size(894, 556);
      this.Controls.Add(this.groupControl1);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.theBottomPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ThresholdIncomesOptionsForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Перерасчет превышения по прогрессивной шкале";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      this.groupControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theLh62.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theLh61.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDivs.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTd20.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTd18.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTd15.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTd13.Properties)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    private DevExpress.XtraEditors.PanelControl theBottomPanel;
    private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
    private DevExpress.XtraEditors.SimpleButton theCancel;
    private DevExpress.XtraEditors.SimpleButton theOK;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.CheckEdit theTd20;
    private DevExpress.XtraEditors.CheckEdit theTd18;
    private DevExpress.XtraEditors.CheckEdit theTd15;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.CheckEdit theTd13;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.CheckEdit theDivs;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.CheckEdit theLh61;
    private DevExpress.XtraEditors.SimpleButton theDeselectAll;
    private DevExpress.XtraEditors.SimpleButton theSelectAll;
    private DevExpress.XtraEditors.CheckEdit theLh62;
  }
}
