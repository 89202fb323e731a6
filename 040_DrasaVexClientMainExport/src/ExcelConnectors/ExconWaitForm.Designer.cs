namespace DrasaVex.Client.Main.Export.ExcelConnectors
{
	partial class ExconWaitForm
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExconWaitForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theCaption = new DevExpress.XtraEditors.LabelControl();
			this.theInfo = new DevExpress.XtraEditors.LabelControl();
			this.theTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 106);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(1032, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(430, 16);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(169, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Прервать ожидание";
			this.theCancel.Click += new System.EventHandler(this.theCancel_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(1032, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theCaption
			// 
			this.theCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.theCaption.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.theCaption.Appearance.Options.UseFont = true;
			this.theCaption.Appearance.Options.UseTextOptions = true;
			this.theCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theCaption.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theCaption.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theCaption.Location = new System.Drawing.Point(12, 18);
			this.theCaption.Name = "theCaption";
			this.theCaption.Size = new System.Drawing.Size(1008, 34);
			this.theCaption.TabIndex = 3;
			this.theCaption.Text = "Ожидание окончания работы конвертера ...";
			// 
			// theInfo
			// 
			this.theInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.theInfo.Appearance.ForeColor = System.Drawing.Color.Navy;
			this.theInfo.Appearance.Options.UseForeColor = true;
			this.theInfo.Appearance.Options.UseTextOptions = true;
			this.theInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theInfo.Location = new System.Drawing.Point(12, 56);
			this.theInfo.Name = "theInfo";
			this.theInfo.Size = new System.Drawing.Size(1008, 34);
			this.theInfo.TabIndex = 4;
			this.theInfo.Text = "Приложение ожидает, когда конвертер завершит работу. Нажмите \"Прервать ожидание\", чтобы отказаться от загрузки и проигнорировать результат работы конвертера.";
			// 
			// theTimer
			// 
			this.theTimer.Interval = 50;
			this.theTimer.Tick += new System.EventHandler(this.theTimer_Tick);
			// 
			// ExconWaitForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(1032, 165);
			this.ControlBox = false;
			this.Controls.Add(this.theInfo);
			this.Controls.Add(this.theCaption);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Загрузка посредством коннектора Excel";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.LabelControl theCaption;
		private DevExpress.XtraEditors.LabelControl theInfo;
		private System.Windows.Forms.Timer theTimer;
	}
}
