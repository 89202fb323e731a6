namespace DrasaVex.Client.Main.Controller.UserInterface
{
    partial class DebugDocumentForm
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
            this.tc = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.dn1 = new DevExpress.XtraEditors.DataNavigator();
            this.gc1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.dataNavigator1 = new DevExpress.XtraEditors.DataNavigator();
            this.gc3 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.dn3 = new DevExpress.XtraEditors.DataNavigator();
            this.gc4 = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.dn4 = new DevExpress.XtraEditors.DataNavigator();
            this.gc5 = new DevExpress.XtraGrid.GridControl();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.dn5 = new DevExpress.XtraEditors.DataNavigator();
            this.gc6 = new DevExpress.XtraGrid.GridControl();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.dn6 = new DevExpress.XtraEditors.DataNavigator();
            this.gc7 = new DevExpress.XtraGrid.GridControl();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            this.lb = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.tc)).BeginInit();
            this.tc.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.xtraTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            this.xtraTabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lb)).BeginInit();
            this.SuspendLayout();
            // 
            // tc
            // 
            this.tc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.tc.Location = new System.Drawing.Point(0, 0);
            this.tc.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.tc.Name = "tc";
            this.tc.SelectedTabPage = this.xtraTabPage1;
            this.tc.Size = new System.Drawing.Size(784, 562);
            this.tc.TabIndex = 0;
            this.tc.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5,
            this.xtraTabPage6,
            this.xtraTabPage7});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.dn1);
            this.xtraTabPage1.Controls.Add(this.gc1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(778, 534);
            this.xtraTabPage1.Text = "Таблица значений ячеек";
            // 
            // dn1
            // 
            this.dn1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dn1.Buttons.Append.Enabled = false;
            this.dn1.Buttons.Append.Visible = false;
            this.dn1.Buttons.CancelEdit.Visible = false;
            this.dn1.Buttons.EndEdit.Visible = false;
            this.dn1.Buttons.Remove.Visible = false;
            this.dn1.Location = new System.Drawing.Point(520, 3);
            this.dn1.Name = "dn1";
            this.dn1.Size = new System.Drawing.Size(258, 24);
            this.dn1.TabIndex = 1;
            // 
            // gc1
            // 
            this.gc1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc1.Location = new System.Drawing.Point(0, 0);
            this.gc1.MainView = this.gridView1;
            this.gc1.Name = "gc1";
            this.gc1.Size = new System.Drawing.Size(778, 534);
            this.gc1.TabIndex = 0;
            this.gc1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gc1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.ReadOnly = true;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.dataNavigator1);
            this.xtraTabPage2.Controls.Add(this.gc3);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(778, 534);
            this.xtraTabPage2.Text = "Общий бандинг";
            // 
            // dataNavigator1
            // 
            this.dataNavigator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dataNavigator1.Buttons.Append.Enabled = false;
            this.dataNavigator1.Buttons.Append.Visible = false;
            this.dataNavigator1.Buttons.CancelEdit.Visible = false;
            this.dataNavigator1.Buttons.EndEdit.Visible = false;
            this.dataNavigator1.Buttons.Remove.Visible = false;
            this.dataNavigator1.Location = new System.Drawing.Point(521, 3);
            this.dataNavigator1.Name = "dataNavigator1";
            this.dataNavigator1.Size = new System.Drawing.Size(257, 24);
            this.dataNavigator1.TabIndex = 2;
            // 
            // gc3
            // 
            this.gc3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc3.Location = new System.Drawing.Point(0, 0);
            this.gc3.MainView = this.gridView2;
            this.gc3.Name = "gc3";
            this.gc3.Size = new System.Drawing.Size(778, 534);
            this.gc3.TabIndex = 0;
            this.gc3.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gc3;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.ReadOnly = true;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.dn3);
            this.xtraTabPage3.Controls.Add(this.gc4);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(778, 534);
            this.xtraTabPage3.Text = "Локальный кэш";
            // 
            // dn3
            // 
            this.dn3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dn3.Buttons.Append.Enabled = false;
            this.dn3.Buttons.Append.Visible = false;
            this.dn3.Buttons.CancelEdit.Visible = false;
            this.dn3.Buttons.EndEdit.Visible = false;
            this.dn3.Buttons.Remove.Visible = false;
            this.dn3.Location = new System.Drawing.Point(520, 3);
            this.dn3.Name = "dn3";
            this.dn3.Size = new System.Drawing.Size(258, 24);
            this.dn3.TabIndex = 3;
            // 
            // gc4
            // 
            this.gc4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc4.Location = new System.Drawing.Point(0, 0);
            this.gc4.MainView = this.gridView3;
            this.gc4.Name = "gc4";
            this.gc4.Size = new System.Drawing.Size(778, 534);
            this.gc4.TabIndex = 0;
            this.gc4.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gc4;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsBehavior.ReadOnly = true;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.dn4);
            this.xtraTabPage4.Controls.Add(this.gc5);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(778, 534);
            this.xtraTabPage4.Text = "Формулы";
            // 
            // dn4
            // 
            this.dn4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dn4.Buttons.Append.Enabled = false;
            this.dn4.Buttons.Append.Visible = false;
            this.dn4.Buttons.CancelEdit.Visible = false;
            this.dn4.Buttons.EndEdit.Visible = false;
            this.dn4.Buttons.Remove.Visible = false;
            this.dn4.Location = new System.Drawing.Point(521, 3);
            this.dn4.Name = "dn4";
            this.dn4.Size = new System.Drawing.Size(257, 24);
            this.dn4.TabIndex = 4;
            // 
            // gc5
            // 
            this.gc5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc5.Location = new System.Drawing.Point(0, 0);
            this.gc5.MainView = this.gridView4;
            this.gc5.Name = "gc5";
            this.gc5.Size = new System.Drawing.Size(778, 534);
            this.gc5.TabIndex = 0;
            this.gc5.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView4});
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gc5;
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsBehavior.ReadOnly = true;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.dn5);
            this.xtraTabPage5.Controls.Add(this.gc6);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(778, 534);
            this.xtraTabPage5.Text = "Динамика";
            // 
            // dn5
            // 
            this.dn5.Buttons.Append.Visible = false;
            this.dn5.Buttons.CancelEdit.Visible = false;
            this.dn5.Buttons.EndEdit.Visible = false;
            this.dn5.Buttons.Remove.Visible = false;
            this.dn5.Location = new System.Drawing.Point(519, 3);
            this.dn5.Name = "dn5";
            this.dn5.Size = new System.Drawing.Size(259, 24);
            this.dn5.TabIndex = 1;
            this.dn5.Text = "dataNavigator2";
            // 
            // gc6
            // 
            this.gc6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc6.Location = new System.Drawing.Point(0, 0);
            this.gc6.MainView = this.gridView5;
            this.gc6.Name = "gc6";
            this.gc6.Size = new System.Drawing.Size(778, 534);
            this.gc6.TabIndex = 0;
            this.gc6.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView5});
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.gc6;
            this.gridView5.Name = "gridView5";
            this.gridView5.OptionsBehavior.ReadOnly = true;
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.dn6);
            this.xtraTabPage6.Controls.Add(this.gc7);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Size = new System.Drawing.Size(778, 534);
            this.xtraTabPage6.Text = "Динамика (протокол)";
            // 
            // dn6
            // 
            this.dn6.Buttons.Append.Visible = false;
            this.dn6.Buttons.CancelEdit.Visible = false;
            this.dn6.Buttons.EndEdit.Visible = false;
            this.dn6.Buttons.Remove.Visible = false;
            this.dn6.Location = new System.Drawing.Point(519, 3);
            this.dn6.Name = "dn6";
            this.dn6.Size = new System.Drawing.Size(259, 24);
            this.dn6.TabIndex = 1;
            this.dn6.Text = "dataNavigator2";
            // 
            // gc7
            // 
            this.gc7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc7.Location = new System.Drawing.Point(0, 0);
            this.gc7.MainView = this.gridView6;
            this.gc7.Name = "gc7";
            this.gc7.Size = new System.Drawing.Size(778, 534);
            this.gc7.TabIndex = 0;
            this.gc7.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView6});
            // 
            // gridView6
            // 
            this.gridView6.GridControl = this.gc7;
            this.gridView6.Name = "gridView6";
            this.gridView6.OptionsBehavior.ReadOnly = true;
            // 
            // xtraTabPage7
            // 
            this.xtraTabPage7.Controls.Add(this.lb);
            this.xtraTabPage7.Name = "xtraTabPage7";
            this.xtraTabPage7.Size = new System.Drawing.Size(778, 534);
            this.xtraTabPage7.Text = "Динамика (группы)";
            // 
            // lb
            // 
            this.lb.Cursor = System.Windows.Forms.Cursors.Default;
            this.lb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb.Location = new System.Drawing.Point(0, 0);
            this.lb.Name = "lb";
            this.lb.Size = new System.Drawing.Size(778, 534);
            this.lb.TabIndex = 0;
            // 
            // DebugDocumentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tc);
            this.Name = "DebugDocumentForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отладка";
            ((System.ComponentModel.ISupportInitialize)(this.tc)).EndInit();
            this.tc.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.xtraTabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            this.xtraTabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lb)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl tc;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraGrid.GridControl gc1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.DataNavigator dn1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gc3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.DataNavigator dataNavigator1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.DataNavigator dn3;
        private DevExpress.XtraGrid.GridControl gc4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.DataNavigator dn4;
        private DevExpress.XtraGrid.GridControl gc5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.DataNavigator dn5;
        private DevExpress.XtraGrid.GridControl gc6;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraEditors.DataNavigator dn6;
        private DevExpress.XtraGrid.GridControl gc7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private DevExpress.XtraEditors.ListBoxControl lb;
    }
}
