namespace DrasaVex.Client.Main.Common.CommonDialogs {
	partial class MultiChoiceDialog {
		private System.ComponentModel.IContainer components=null;

		protected override void Dispose(bool disposing) {
			if(disposing&&(components!=null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(MultiChoiceDialog));
			this.theBottomPanel=new DevExpress.XtraEditors.PanelControl();
			this.theCancel=new DevExpress.XtraEditors.SimpleButton();
			this.theOK=new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator=new DevExpress.XtraEditors.SeparatorControl();
			this.theTitle=new DevExpress.XtraEditors.LabelControl();
			this.theGroup=new DevExpress.XtraEditors.GroupControl();
			this.theOption1=new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theGroup)).BeginInit();
			this.theGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theOption1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle=DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock=System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location=new System.Drawing.Point(0,277);
			this.theBottomPanel.Name="theBottomPanel";
			this.theBottomPanel.Size=new System.Drawing.Size(474,59);
			this.theBottomPanel.TabIndex=2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult=System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image=((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location=new System.Drawing.Point(347,15);
			this.theCancel.Name="theCancel";
			this.theCancel.Size=new System.Drawing.Size(115,32);
			this.theCancel.TabIndex=1;
			this.theCancel.Text="Отмена";
			// 
			// theOK
			// 
			this.theOK.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image=((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location=new System.Drawing.Point(217,15);
			this.theOK.Name="theOK";
			this.theOK.Size=new System.Drawing.Size(115,32);
			this.theOK.TabIndex=0;
			this.theOK.Text="OK";
			this.theOK.Click+=new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock=System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location=new System.Drawing.Point(0,0);
			this.theBottomSeparator.Name="theBottomSeparator";
			this.theBottomSeparator.Padding=new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size=new System.Drawing.Size(474,10);
			this.theBottomSeparator.TabIndex=3;
			this.theBottomSeparator.TabStop=false;
			// 
			// theTitle
			// 
			this.theTitle.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right)));
			this.theTitle.AutoSizeMode=DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.theTitle.Location=new System.Drawing.Point(12,12);
			this.theTitle.Name="theTitle";
			this.theTitle.Size=new System.Drawing.Size(450,13);
			this.theTitle.TabIndex=3;
			this.theTitle.Text="(Title)";
			// 
			// theGroup
			// 
			this.theGroup.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right)));
			this.theGroup.Controls.Add(this.theOption1);
			this.theGroup.Location=new System.Drawing.Point(12,41);
			this.theGroup.Name="theGroup";
			this.theGroup.Size=new System.Drawing.Size(450,230);
			this.theGroup.TabIndex=4;
			// 
			// theOption1
			// 
			this.theOption1.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right)));
			this.theOption1.Location=new System.Drawing.Point(15,34);
			this.theOption1.Name="theOption1";
			this.theOption1.Properties.Caption="";
			this.theOption1.Properties.CheckStyle=DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theOption1.Size=new System.Drawing.Size(416,19);
			this.theOption1.TabIndex=0;
			// 
			// MultiChoiceDialog
			// 
			this.AcceptButton=this.theOK;
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton=this.theCancel;
			this.ClientSize=new System.Drawing.Size(474,336);
			this.Controls.Add(this.theGroup);
			this.Controls.Add(this.theTitle);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.Name=cFormName;
			this.ShowInTaskbar=false;
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text="(Название окна)";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theGroup)).EndInit();
			this.theGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theOption1.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.LabelControl theTitle;
		private DevExpress.XtraEditors.GroupControl theGroup;
		private DevExpress.XtraEditors.CheckEdit theOption1;
	}
}
