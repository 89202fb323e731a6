namespace DrasaVex.Client.UserInterface.ProgressInternal {
  partial class ProgressForm {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
      this.theStop = new DevExpress.XtraEditors.SimpleButton();
      this.theFirstTimer = new System.Windows.Forms.Timer(this.components);
      this.theBlock1 = new DrasaVex.Client.UserInterface.ProgressInternal.ProgressBlockControl();
      this.theImage = new System.Windows.Forms.PictureBox();
      this.theBlock2 = new DrasaVex.Client.UserInterface.ProgressInternal.ProgressBlockControl();
      this.theBlock3 = new DrasaVex.Client.UserInterface.ProgressInternal.ProgressBlockControl();
      this.theCaption = new DevExpress.XtraEditors.LabelControl();
      this.theWaitForCompleteTimer = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.theImage)).BeginInit();
      this.SuspendLayout();
      // 
      // theStop
      // 
      this.theStop.Location = new System.Drawing.Point(345, 426);
      this.theStop.Name = "theStop";
      this.theStop.Size = new System.Drawing.Size(151, 32);
      this.theStop.TabIndex = 0;
      this.theStop.Text = "Остановить";
      this.theStop.Visible = false;
      this.theStop.Click += new System.EventHandler(this.theStop_Click);
      // 
      // theFirstTimer
      // 
      this.theFirstTimer.Interval = 50;
      this.theFirstTimer.Tick += new System.EventHandler(this.theFirstTimer_Tick);
      // 
      // theBlock1
      // 
      this.theBlock1.CaptionText = "Подождите ...";
      this.theBlock1.Location = new System.Drawing.Point(106, 20);
      this.theBlock1.Name = "theBlock1";
      this.theBlock1.ProgressValue = 0D;
      this.theBlock1.Size = new System.Drawing.Size(636, 82);
      this.theBlock1.SubCaptionText = "Подождите ...";
      this.theBlock1.TabIndex = 3;
      this.theBlock1.Visible = false;
      this.theBlock1.XCaptionRowsCount = 1;
      this.theBlock1.XCaptionVisible = true;
      this.theBlock1.XProgressBarVisible = true;
      this.theBlock1.XSubCaptionRowsCount = 1;
      this.theBlock1.XSubCaptionVisible = true;
      this.theBlock1.LayoutHeightChanged += new System.EventHandler(this.theBlock1_LayoutHeightChanged);
      // 
      // theImage
      // 
      this.theImage.Image = ((System.Drawing.Image)(resources.GetObject("theImage.Image")));
      this.theImage.Location = new System.Drawing.Point(20, 25);
      this.theImage.Name = "theImage";
      this.theImage.Size = new System.Drawing.Size(64, 64);
      this.theImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.theImage.TabIndex = 4;
      this.theImage.TabStop = false;
      this.theImage.Visible = false;
      // 
      // theBlock2
      // 
      this.theBlock2.CaptionText = "Подождите ...";
      this.theBlock2.Location = new System.Drawing.Point(106, 152);
      this.theBlock2.Name = "theBlock2";
      this.theBlock2.ProgressValue = 0D;
      this.theBlock2.Size = new System.Drawing.Size(636, 82);
      this.theBlock2.SubCaptionText = "Подождите ...";
      this.theBlock2.TabIndex = 5;
      this.theBlock2.Visible = false;
      this.theBlock2.XCaptionRowsCount = 1;
      this.theBlock2.XCaptionVisible = true;
      this.theBlock2.XProgressBarVisible = true;
      this.theBlock2.XSubCaptionRowsCount = 1;
      this.theBlock2.XSubCaptionVisible = true;
      this.theBlock2.LayoutHeightChanged += new System.EventHandler(this.theBlock2_LayoutHeightChanged);
      // 
      // theBlock3
      // 
      this.theBlock3.CaptionText = "Подождите ...";
      this.theBlock3.Location = new System.Drawing.Point(106, 278);
      this.theBlock3.Name = "theBlock3";
      this.theBlock3.ProgressValue = 0D;
      this.theBlock3.Size = new System.Drawing.Size(634, 82);
      this.theBlock3.SubCaptionText = "Подождите ...";
      this.theBlock3.TabIndex = 6;
      this.theBlock3.Visible = false;
      this.theBlock3.XCaptionRowsCount = 1;
      this.theBlock3.XCaptionVisible = true;
      this.theBlock3.XProgressBarVisible = true;
      this.theBlock3.XSubCaptionRowsCount = 1;
      this.theBlock3.XSubCaptionVisible = true;
      this.theBlock3.LayoutHeightChanged += new System.EventHandler(this.theBlock3_LayoutHeightChanged);
      // 
      // theCaption
      // 
      this.theCaption.Appearance.FontSizeDelta = 2;
      this.theCaption.Appearance.Options.UseFont = true;
      this.theCaption.Appearance.Options.UseTextOptions = true;
      this.theCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.theCaption.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.theCaption.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theCaption.Location = new System.Drawing.Point(138, 12);
      this.theCaption.Name = "theCaption";
      this.theCaption.Size = new System.Drawing.Size(602, 80);
      this.theCaption.TabIndex = 7;
      this.theCaption.Text = "Подождите ...";
      // 
      // theWaitForCompleteTimer
      // 
      this.theWaitForCompleteTimer.Tick += new System.EventHandler(this.theWaitForCompleteTimer_Tick);
      // 
      // ProgressForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(800, 506);
      this.Controls.Add(this.theBlock3);
      this.Controls.Add(this.theBlock2);
      this.Controls.Add(this.theImage);
      this.Controls.Add(this.theBlock1);
      this.Controls.Add(this.theStop);
      this.Controls.Add(this.theCaption);
      this.DoubleBuffered = true;
      this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ProgressForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "ProgressForm";
      ((System.ComponentModel.ISupportInitialize)(this.theImage)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.SimpleButton theStop;
    private System.Windows.Forms.Timer theFirstTimer;
    private ProgressBlockControl theBlock1;
    private System.Windows.Forms.PictureBox theImage;
    private ProgressBlockControl theBlock2;
    private ProgressBlockControl theBlock3;
    private DevExpress.XtraEditors.LabelControl theCaption;
    private System.Windows.Forms.Timer theWaitForCompleteTimer;
  }
}
