#define TESTFORM

#if TESTFORM
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_Common;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace DrasaVex.Client.Main.Pfr.Forms {
	public class TestForm : XtraForm {

		private System.ComponentModel.IContainer components;
		IncomesNavigationPane incomesNavigationPane1;
		IncomesNavigationPage incomesNavigationPage1;
		IncomesNavigationPage incomesNavigationPage2;
		IncomesNavigationPage incomesNavigationPage3;
		IncomesNavigationPage incomesNavigationPage4;
		TextEdit textEdit1;
		LabelControl labelControl1;
		BarAndDockingController barAndDockingController1;
		DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		DevExpress.XtraTab.XtraTabPage xtraTabPage3;
		DevExpress.XtraTab.XtraTabPage xtraTabPage4;

		public TestForm() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.incomesNavigationPane1 = new DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_Common.IncomesNavigationPane();
			this.incomesNavigationPage1 = new DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_Common.IncomesNavigationPage();
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.incomesNavigationPage2 = new DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_Common.IncomesNavigationPage();
			this.incomesNavigationPage3 = new DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_Common.IncomesNavigationPage();
			this.incomesNavigationPage4 = new DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_Common.IncomesNavigationPage();
			this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)(this.incomesNavigationPane1)).BeginInit();
			this.incomesNavigationPane1.SuspendLayout();
			this.incomesNavigationPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// incomesNavigationPane1
			// 
			this.incomesNavigationPane1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
			this.incomesNavigationPane1.Appearance.Options.UseBackColor = true;
			this.incomesNavigationPane1.Appearance.Options.UseTextOptions = true;
			this.incomesNavigationPane1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.incomesNavigationPane1.AppearanceButton.Normal.BackColor = Color.FromArgb(192, 255, 255);
			this.incomesNavigationPane1.AppearanceButton.Normal.Options.UseBackColor = true;
			this.incomesNavigationPane1.AppearanceButton.Normal.Options.UseTextOptions = true;
			this.incomesNavigationPane1.AppearanceButton.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

			this.incomesNavigationPane1.Controls.Add(this.incomesNavigationPage1);
			this.incomesNavigationPane1.Controls.Add(this.incomesNavigationPage2);
			this.incomesNavigationPane1.Controls.Add(this.incomesNavigationPage3);
			this.incomesNavigationPane1.Controls.Add(this.incomesNavigationPage4);
			this.incomesNavigationPane1.Location = new System.Drawing.Point(12, 12);
			this.incomesNavigationPane1.Name = "incomesNavigationPane1";
			this.incomesNavigationPane1.PageProperties.AppearanceCaption.BackColor = Color.Fuchsia;
			this.incomesNavigationPane1.PageProperties.AppearanceCaption.Options.UseBackColor = true;
			this.incomesNavigationPane1.PageProperties.AppearanceCaption.Options.UseTextOptions = true;
			this.incomesNavigationPane1.PageProperties.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.incomesNavigationPane1.PageProperties.ShowCollapseButton = false;
			this.incomesNavigationPane1.PageProperties.ShowExpandButton = false;
			this.incomesNavigationPane1.PageProperties.ShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndText;
			this.incomesNavigationPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.incomesNavigationPage1,
            this.incomesNavigationPage2,
            this.incomesNavigationPage3,
            this.incomesNavigationPage4});
			this.incomesNavigationPane1.RegularSize = new System.Drawing.Size(265, 141);
			this.incomesNavigationPane1.SelectedPage = this.incomesNavigationPage1;
			this.incomesNavigationPane1.Size = new System.Drawing.Size(265, 141);
			this.incomesNavigationPane1.TabIndex = 0;
			this.incomesNavigationPane1.Text = "incomesNavigationPane1";
			// 
			// incomesNavigationPage1
			// 
			this.incomesNavigationPage1.Caption = "incomesNavigationPage1";
			this.incomesNavigationPage1.Controls.Add(this.textEdit1);
			this.incomesNavigationPage1.Controls.Add(this.labelControl1);
			this.incomesNavigationPage1.Name = "incomesNavigationPage1";
			this.incomesNavigationPage1.Properties.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.incomesNavigationPage1.Properties.AppearanceCaption.Options.UseBackColor = true;
			this.incomesNavigationPage1.Properties.AppearanceCaption.Options.UseTextOptions = true;
			this.incomesNavigationPage1.Properties.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.incomesNavigationPage1.Properties.AppearanceCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.incomesNavigationPage1.Size = new System.Drawing.Size(72, 125);
			// 
			// textEdit1
			// 
			this.textEdit1.EditValue = "123423";
			this.textEdit1.Location = new System.Drawing.Point(75, 154);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Size = new System.Drawing.Size(199, 20);
			this.textEdit1.TabIndex = 1;
			// 
			// labelControl1
			// 
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(75, 89);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(199, 45);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "labelControl1";
			// 
			// incomesNavigationPage2
			// 
			this.incomesNavigationPage2.Caption = "incomesNavigationPage2";
			this.incomesNavigationPage2.Name = "incomesNavigationPage2";
			this.incomesNavigationPage2.Size = new System.Drawing.Size(617, 460);
			// 
			// incomesNavigationPage3
			// 
			this.incomesNavigationPage3.Caption = "incomesNavigationPage3";
			this.incomesNavigationPage3.Name = "incomesNavigationPage3";
			this.incomesNavigationPage3.Size = new System.Drawing.Size(617, 460);
			// 
			// incomesNavigationPage4
			// 
			this.incomesNavigationPage4.Caption = "incomesNavigationPage4";
			this.incomesNavigationPage4.Name = "incomesNavigationPage4";
			this.incomesNavigationPage4.Size = new System.Drawing.Size(617, 460);
			// 
			// barAndDockingController1
			// 
			this.barAndDockingController1.AppearancesDocking.PanelCaption.Options.UseTextOptions = true;
			this.barAndDockingController1.AppearancesDocking.PanelCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.barAndDockingController1.AppearancesDocking.PanelCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.barAndDockingController1.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
			this.barAndDockingController1.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.AppearancePage.Header.Options.UseTextOptions = true;
			this.xtraTabControl1.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.xtraTabControl1.AppearancePage.Header.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.xtraTabControl1.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.True;
			this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
			this.xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
			this.xtraTabControl1.Location = new System.Drawing.Point(323, 75);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.Size = new System.Drawing.Size(529, 397);
			this.xtraTabControl1.TabIndex = 1;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4});
			this.xtraTabControl1.TabPageWidth = 85;
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(424, 391);
			this.xtraTabPage1.Text = "Доходы";
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(424, 391);
			this.xtraTabPage2.Text = "Вычеты";
			// 
			// xtraTabPage3
			// 
			this.xtraTabPage3.Name = "xtraTabPage3";
			this.xtraTabPage3.Size = new System.Drawing.Size(424, 391);
			this.xtraTabPage3.Text = "Уведомления";
			// 
			// xtraTabPage4
			// 
			this.xtraTabPage4.Name = "xtraTabPage4";
			this.xtraTabPage4.Size = new System.Drawing.Size(424, 391);
			this.xtraTabPage4.Text = "Общие суммы";
			// 
			// TestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(934, 653);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.incomesNavigationPane1);
			this.Name = "TestForm";
			this.Text = "TestForm";
			((System.ComponentModel.ISupportInitialize)(this.incomesNavigationPane1)).EndInit();
			this.incomesNavigationPane1.ResumeLayout(false);
			this.incomesNavigationPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
#endif
