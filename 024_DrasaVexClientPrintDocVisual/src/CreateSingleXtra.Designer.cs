namespace DrasaVex.Client.PrintDoc.Visual
{
    partial class CreateSingleXtra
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateSingleXtra));
            this.theStop = new DevExpress.XtraEditors.SimpleButton();
            this.theProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.theTimer = new System.Windows.Forms.Timer(this.components);
            this.theLblPageCount = new System.Windows.Forms.Label();
            this.thePageCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.theProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theStop
            // 
            this.theStop.Image = ((System.Drawing.Image)(resources.GetObject("theStop.Image")));
            this.theStop.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theStop.ImageToTextIndent = 5;
            this.theStop.Location = new System.Drawing.Point(281, 48);
            this.theStop.Name = "theStop";
            this.theStop.Size = new System.Drawing.Size(114, 34);
            this.theStop.TabIndex = 0;
            this.theStop.Text = "Остановить";
            this.theStop.Click += new System.EventHandler(this.theStop_Click);
            // 
            // theProgressBar
            // 
            this.theProgressBar.Location = new System.Drawing.Point(6, 19);
            this.theProgressBar.Name = "theProgressBar";
            this.theProgressBar.Size = new System.Drawing.Size(664, 15);
            this.theProgressBar.TabIndex = 2;
            this.theProgressBar.Visible = false;
            // 
            // theTimer
            // 
            this.theTimer.Enabled = true;
            this.theTimer.Tick += new System.EventHandler(this.theTimer_Tick);
            // 
            // theLblPageCount
            // 
            this.theLblPageCount.AutoSize = true;
            this.theLblPageCount.Location = new System.Drawing.Point(12, 48);
            this.theLblPageCount.Name = "theLblPageCount";
            this.theLblPageCount.Size = new System.Drawing.Size(115, 13);
            this.theLblPageCount.TabIndex = 3;
            this.theLblPageCount.Text = "Количество страниц:";
            // 
            // thePageCount
            // 
            this.thePageCount.AutoSize = true;
            this.thePageCount.Location = new System.Drawing.Point(133, 48);
            this.thePageCount.Name = "thePageCount";
            this.thePageCount.Size = new System.Drawing.Size(13, 13);
            this.thePageCount.TabIndex = 4;
            this.thePageCount.Text = "0";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(664, 34);
            this.label1.TabIndex = 5;
            this.label1.Text = "Идёт создание печатной формы";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CreateSingleXtra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(677, 94);
            this.Controls.Add(this.theProgressBar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.thePageCount);
            this.Controls.Add(this.theLblPageCount);
            this.Controls.Add(this.theStop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateSingleXtra";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Формирование документа для печати";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateSingleXtra_FormClosing);
            this.Load += new System.EventHandler(this.CreateSingleXtra_Load);
            ((System.ComponentModel.ISupportInitialize)(this.theProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton theStop;
        private DevExpress.XtraEditors.ProgressBarControl theProgressBar;
        private System.Windows.Forms.Timer theTimer;
        private System.Windows.Forms.Label theLblPageCount;
        private System.Windows.Forms.Label thePageCount;
        private System.Windows.Forms.Label label1;
    }
}
