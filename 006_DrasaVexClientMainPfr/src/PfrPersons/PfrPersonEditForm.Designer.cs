namespace DrasaVex.Client.Main.Pfr.PfrPersons {
	partial class PfrPersonEditForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// Disposes components only on an explicit Dispose, not when called from a finalizer.
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PfrPersonEditForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theTest2 = new System.Windows.Forms.Button();
			this.theTest = new System.Windows.Forms.Button();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theRecord = new DrasaVex.Client.Main.Pfr.PfrPersons.PfrPersonControl();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theTest2);
			this.theBottomPanel.Controls.Add(this.theTest);
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 579);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(631, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theTest2
			// 
			this.theTest2.Location = new System.Drawing.Point(116, 16);
			this.theTest2.Name = "theTest2";
			this.theTest2.Size = new System.Drawing.Size(74, 31);
			this.theTest2.TabIndex = 5;
			this.theTest2.Text = "Test-2";
			this.theTest2.UseVisualStyleBackColor = true;
			this.theTest2.Visible = false;
			this.theTest2.Click += new System.EventHandler(this.theTest2_Click);
			// 
			// theTest
			// 
			this.theTest.Location = new System.Drawing.Point(36, 15);
			this.theTest.Name = "theTest";
			this.theTest.Size = new System.Drawing.Size(74, 31);
			this.theTest.TabIndex = 4;
			this.theTest.Text = "Test";
			this.theTest.UseVisualStyleBackColor = true;
			this.theTest.Visible = false;
			this.theTest.Click += new System.EventHandler(this.theTest_Click);
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(504, 15);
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
			this.theOK.Location = new System.Drawing.Point(374, 15);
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
			this.theBottomSeparator.Size = new System.Drawing.Size(631, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theRecord
			// 
			this.theRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theRecord.IsReadOnly = false;
			this.theRecord.Location = new System.Drawing.Point(0, 1);
			this.theRecord.Name = "theRecord";
			this.theRecord.Size = new System.Drawing.Size(631, 572);
			this.theRecord.TabIndex = 3;
			// 
			// PfrPersonEditForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(631, 638);
			this.Controls.Add(this.theRecord);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PfrPersonEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Сведения о сотруднике";
			this.Load += new System.EventHandler(this.PfrPersonEditForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private PfrPersonControl theRecord;
		private System.Windows.Forms.Button theTest;
		private System.Windows.Forms.Button theTest2;
	}
}
