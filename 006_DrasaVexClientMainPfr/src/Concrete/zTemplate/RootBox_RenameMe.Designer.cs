namespace DrasaVex.Client.Main.Pfr.Concrete.zTemplate {
	partial class RootBox_RenameMe {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
			this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
			this.theTab = new DevExpress.XtraBars.Navigation.TabPane();
			this.theTabCommon = new DevExpress.XtraBars.Navigation.TabNavigationPage();
			this.theTabStages = new DevExpress.XtraBars.Navigation.TabNavigationPage();

			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();

			((System.ComponentModel.ISupportInitialize)(this.theTab)).BeginInit();
			this.theTab.SuspendLayout();
			this.SuspendLayout();

			//
			// BindingSource: theRecordBS
			//
			this.theRecordBS.DataSource = typeof(RootRec);

			//
			// BindingSource: theControlBS
			//
			this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);

			//
			// theTab
			//
			this.theTab.Controls.Add(this.theTabCommon);
			this.theTab.Controls.Add(this.theTabStages);
			this.theTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.theTab.Location = new System.Drawing.Point(0, 0);
			this.theTab.Name = "theTab";
			this.theTab.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[]{this.theTabCommon, this.theTabStages});
			this.theTab.RegularSize = new System.Drawing.Size(1011, 797);
			this.theTab.SelectedPage = this.theTabCommon;
			this.theTab.Size = new System.Drawing.Size(1011, 797);
			this.theTab.TabIndex = 78;
			this.theTab.Text = "tabPane1";

			//
			// theTabCommon
			//
			this.theTabCommon.Caption = "Общие сведения";
			this.theTabCommon.Name = "theTabCommon";
			this.theTabCommon.Size = new System.Drawing.Size(993, 752);

			//
			// theTabStages
			//
			this.theTabStages.Caption = "Какие-то данные";
			this.theTabStages.Name = "theTabStages";
			this.theTabStages.Size = new System.Drawing.Size(993, 752);

			//
			// RootBox
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Controls.Add(this.theTab);

			this.Name = "RootBox";
			this.Size = new System.Drawing.Size(1011, 797);

			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTab)).EndInit();
			this.theTab.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.BindingSource theRecordBS;
		private System.Windows.Forms.BindingSource theControlBS;

		private DevExpress.XtraBars.Navigation.TabPane theTab;
		private DevExpress.XtraBars.Navigation.TabNavigationPage theTabCommon;
		private DevExpress.XtraBars.Navigation.TabNavigationPage theTabStages;

	}

}
