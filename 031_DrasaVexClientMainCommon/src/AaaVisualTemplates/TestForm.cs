/*
 * Designer-built test form hosting one project grid control with a read-only, non-editable view.
 * Sorting, filtering, grouping, column menus and the group panel are off, and three captioned
 * fixed-width columns are shown in order.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Controls;

namespace DrasaVex.Client.Main.Common.AaaVisualTemplates
{
	public class TestForm : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private OiGridControl oiGridControl1;
		private OiGridView oiGridView1;
		private OiGridColumn oiGridColumn1;
		private OiGridColumn oiGridColumn2;
		private OiGridColumn oiGridColumn3;

		public TestForm()
		{
			InitializeComponent();
		}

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
			this.oiGridControl1 = new OiGridControl();
			this.oiGridView1 = new OiGridView();
			this.oiGridColumn1 = new OiGridColumn();
			this.oiGridColumn2 = new OiGridColumn();
			this.oiGridColumn3 = new OiGridColumn();
			((System.ComponentModel.ISupportInitialize)(this.oiGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oiGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// oiGridControl1
			// 
			this.oiGridControl1.Location = new System.Drawing.Point(325, 101);
			this.oiGridControl1.MainView = this.oiGridView1;
			this.oiGridControl1.Name = "oiGridControl1";
			this.oiGridControl1.Size = new System.Drawing.Size(681, 420);
			this.oiGridControl1.TabIndex = 0;
			this.oiGridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.oiGridView1});
			// 
			// oiGridView1
			// 
			this.oiGridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.oiGridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.oiGridView1.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.oiGridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.oiGridView1.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
			this.oiGridView1.Appearance.HorzLine.Options.UseBackColor = true;
			this.oiGridView1.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
			this.oiGridView1.Appearance.VertLine.Options.UseBackColor = true;
			this.oiGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.oiGridColumn1,
				this.oiGridColumn2,
				this.oiGridColumn3});
			this.oiGridView1.GridControl = this.oiGridControl1;
			this.oiGridView1.Name = "oiGridView1";
			this.oiGridView1.OptionsBehavior.Editable = false;
			this.oiGridView1.OptionsBehavior.ReadOnly = true;
			this.oiGridView1.OptionsCustomization.AllowFilter = false;
			this.oiGridView1.OptionsCustomization.AllowGroup = false;
			this.oiGridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.oiGridView1.OptionsCustomization.AllowSort = false;
			this.oiGridView1.OptionsMenu.EnableColumnMenu = false;
			this.oiGridView1.OptionsMenu.EnableFooterMenu = false;
			this.oiGridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.oiGridView1.OptionsMenu.ShowAutoFilterRowItem = false;
			this.oiGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.oiGridView1.OptionsSelection.EnableAppearanceHideSelection = false;
			this.oiGridView1.OptionsView.ColumnAutoWidth = false;
			this.oiGridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			this.oiGridView1.OptionsView.ShowGroupPanel = false;
			// 
			// oiGridColumn1
			// 
			this.oiGridColumn1.Caption = "oiGridColumn1";
			this.oiGridColumn1.Name = "oiGridColumn1";
			this.oiGridColumn1.Visible = true;
			this.oiGridColumn1.VisibleIndex = 0;
			this.oiGridColumn1.Width = 130;
			// 
			// oiGridColumn2
			// 
			this.oiGridColumn2.Caption = "oiGridColumn2";
			this.oiGridColumn2.Name = "oiGridColumn2";
			this.oiGridColumn2.Visible = true;
			this.oiGridColumn2.VisibleIndex = 1;
			this.oiGridColumn2.Width = 126;
			// 
			// oiGridColumn3
			// 
			this.oiGridColumn3.Caption = "oiGridColumn3";
			this.oiGridColumn3.Name = "oiGridColumn3";
			this.oiGridColumn3.Visible = true;
			this.oiGridColumn3.VisibleIndex = 2;
			this.oiGridColumn3.Width = 146;
			// 
			// TestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1107, 638);
			this.Controls.Add(this.oiGridControl1);
			this.Name = "TestForm";
			this.Text = "TestForm";
			((System.ComponentModel.ISupportInitialize)(this.oiGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oiGridView1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
