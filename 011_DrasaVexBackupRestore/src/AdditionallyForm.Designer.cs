namespace DrasaVex.Backup_Restore
{
    partial class AdditionallyForm
    {
            /// <summary>
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region Windows Form Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdditionallyForm));
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.colPageName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panUserMapping = new System.Windows.Forms.Panel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnDoUserMapping = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.teDbName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.teLogin = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.panUserMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teDbName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLogin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(519, 324);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Закрыть";
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colPageName});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeList.Location = new System.Drawing.Point(2, 2);
            this.treeList.Name = "treeList";
            this.treeList.BeginUnboundLoad();
            this.treeList.AppendNode(new object[] {
            "Сопоставление пользователей"}, -1);
            this.treeList.EndUnboundLoad();
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowRoot = false;
            this.treeList.SelectImageList = this.imageCollection;
            this.treeList.Size = new System.Drawing.Size(199, 307);
            this.treeList.TabIndex = 1;
            this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
            // 
            // colPageName
            // 
            this.colPageName.Caption = "Выбор страницы";
            this.colPageName.FieldName = "PageName";
            this.colPageName.MinWidth = 52;
            this.colPageName.Name = "colPageName";
            this.colPageName.Visible = true;
            this.colPageName.VisibleIndex = 0;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.InsertGalleryImage("window_16x16.png", "images/ui/window_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/ui/window_16x16.png"), 0);
            this.imageCollection.Images.SetKeyName(0, "window_16x16.png");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.panUserMapping);
            this.panelControl1.Controls.Add(this.treeList);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(631, 311);
            this.panelControl1.TabIndex = 2;
            // 
            // panUserMapping
            // 
            this.panUserMapping.Controls.Add(this.labelControl3);
            this.panUserMapping.Controls.Add(this.btnDoUserMapping);
            this.panUserMapping.Controls.Add(this.groupControl2);
            this.panUserMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panUserMapping.Location = new System.Drawing.Point(201, 2);
            this.panUserMapping.Name = "panUserMapping";
            this.panUserMapping.Size = new System.Drawing.Size(428, 307);
            this.panUserMapping.TabIndex = 2;
            this.panUserMapping.Visible = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl3.Location = new System.Drawing.Point(10, 10);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(408, 65);
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = resources.GetString("labelControl3.Text");
            // 
            // btnDoUserMapping
            // 
            this.btnDoUserMapping.Location = new System.Drawing.Point(232, 205);
            this.btnDoUserMapping.Name = "btnDoUserMapping";
            this.btnDoUserMapping.Size = new System.Drawing.Size(100, 25);
            this.btnDoUserMapping.TabIndex = 14;
            this.btnDoUserMapping.Text = "Выполнить";
            this.btnDoUserMapping.Click += new System.EventHandler(this.btnDoUserMapping_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.teDbName);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.teLogin);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Location = new System.Drawing.Point(71, 104);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(261, 86);
            this.groupControl2.TabIndex = 13;
            this.groupControl2.Text = "Имя входа и база данных для сопоставления";
            this.groupControl2.Paint += new System.Windows.Forms.PaintEventHandler(this.groupControl2_Paint);
            // 
            // teDbName
            // 
            this.teDbName.Location = new System.Drawing.Point(86, 51);
            this.teDbName.Name = "teDbName";
            this.teDbName.Size = new System.Drawing.Size(156, 20);
            this.teDbName.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(15, 54);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(65, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "База данных";
            // 
            // teLogin
            // 
            this.teLogin.Location = new System.Drawing.Point(86, 25);
            this.teLogin.Name = "teLogin";
            this.teLogin.Size = new System.Drawing.Size(156, 20);
            this.teLogin.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(27, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Имя входа";
            // 
            // AdditionallyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 361);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdditionallyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Дополнительно";
            this.Load += new System.EventHandler(this.AdditionallyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panUserMapping.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teDbName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLogin.Properties)).EndInit();
            this.ResumeLayout(false);

            }

            #endregion

            private DevExpress.XtraEditors.SimpleButton btnClose;
            private DevExpress.XtraTreeList.TreeList treeList;
            private DevExpress.XtraTreeList.Columns.TreeListColumn colPageName;
            private DevExpress.Utils.ImageCollection imageCollection;
            private DevExpress.XtraEditors.PanelControl panelControl1;
            private System.Windows.Forms.Panel panUserMapping;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.TextEdit teDbName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit teLogin;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnDoUserMapping;
        private DevExpress.XtraEditors.LabelControl labelControl3;

    }
}
