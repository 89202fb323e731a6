namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
	partial class NdflIncomesControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.theList = new DevExpress.XtraGrid.GridControl();
			this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theDeleteDeduct = new DevExpress.XtraEditors.SimpleButton();
			this.theDeleteIncome = new DevExpress.XtraEditors.SimpleButton();
			this.theAddDeduct = new DevExpress.XtraEditors.SimpleButton();
			this.theAddIncome = new DevExpress.XtraEditors.SimpleButton();
			this.theEditIncome = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// theList
			// 
			this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theList.Location = new System.Drawing.Point(0, 0);
			this.theList.MainView = this.theListView;
			this.theList.Name = "theList";
			this.theList.Size = new System.Drawing.Size(572, 253);
			this.theList.TabIndex = 0;
			this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
			// 
			// theListView
			// 
			this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn7});
			this.theListView.GridControl = this.theList;
			this.theListView.Name = "theListView";
			this.theListView.OptionsBehavior.Editable = false;
			this.theListView.OptionsCustomization.AllowColumnMoving = false;
			this.theListView.OptionsCustomization.AllowFilter = false;
			this.theListView.OptionsCustomization.AllowGroup = false;
			this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theListView.OptionsCustomization.AllowSort = false;
			this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theListView.OptionsSelection.MultiSelect = true;
			this.theListView.OptionsView.ShowGroupPanel = false;
			this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
			this.theListView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.theListView_SelectionChanged);
			this.theListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theListView_FocusedRowChanged);
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Месяц";
			this.gridColumn1.FieldName = "MonthName";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			// 
			// gridColumn2
			// 
			this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn2.Caption = "Код дохода";
			this.gridColumn2.FieldName = "IncomeCode";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			// 
			// gridColumn3
			// 
			this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.gridColumn3.Caption = "Сумма дохода";
			this.gridColumn3.DisplayFormat.FormatString = "n2";
			this.gridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.gridColumn3.FieldName = "IncomeSum";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 2;
			// 
			// gridColumn4
			// 
			this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn4.Caption = "Код вычета";
			this.gridColumn4.FieldName = "DeductCode";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 3;
			// 
			// gridColumn7
			// 
			this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.gridColumn7.Caption = "Сумма вычета";
			this.gridColumn7.DisplayFormat.FormatString = "n2";
			this.gridColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn7.FieldName = "DeductSum";
			this.gridColumn7.Name = "gridColumn7";
			this.gridColumn7.Visible = true;
			this.gridColumn7.VisibleIndex = 4;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn5,
            this.gridColumn6});
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// gridColumn8
			// 
			this.gridColumn8.Caption = "ID";
			this.gridColumn8.FieldName = "ID";
			this.gridColumn8.Name = "gridColumn8";
			// 
			// gridColumn5
			// 
			this.gridColumn5.Caption = "Код";
			this.gridColumn5.FieldName = "Code";
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.OptionsColumn.FixedWidth = true;
			this.gridColumn5.Visible = true;
			this.gridColumn5.VisibleIndex = 0;
			this.gridColumn5.Width = 60;
			// 
			// gridColumn6
			// 
			this.gridColumn6.Caption = "Наименование";
			this.gridColumn6.FieldName = "ShortName";
			this.gridColumn6.Name = "gridColumn6";
			this.gridColumn6.Visible = true;
			this.gridColumn6.VisibleIndex = 1;
			this.gridColumn6.Width = 600;
			// 
			// theDeleteDeduct
			// 
			this.theDeleteDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theDeleteDeduct.Location = new System.Drawing.Point(583, 205);
			this.theDeleteDeduct.Name = "theDeleteDeduct";
			this.theDeleteDeduct.Size = new System.Drawing.Size(122, 31);
			this.theDeleteDeduct.TabIndex = 5;
			this.theDeleteDeduct.Text = "Удалить вычет(ы)";
			this.theDeleteDeduct.Click += new System.EventHandler(this.theDeleteDeduct_Click);
			// 
			// theDeleteIncome
			// 
			this.theDeleteIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theDeleteIncome.Location = new System.Drawing.Point(583, 168);
			this.theDeleteIncome.Name = "theDeleteIncome";
			this.theDeleteIncome.Size = new System.Drawing.Size(122, 31);
			this.theDeleteIncome.TabIndex = 4;
			this.theDeleteIncome.Text = "Удалить доход(ы)";
			this.theDeleteIncome.Click += new System.EventHandler(this.theDeleteIncome_Click);
			// 
			// theAddDeduct
			// 
			this.theAddDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theAddDeduct.Location = new System.Drawing.Point(583, 57);
			this.theAddDeduct.Name = "theAddDeduct";
			this.theAddDeduct.Size = new System.Drawing.Size(122, 31);
			this.theAddDeduct.TabIndex = 2;
			this.theAddDeduct.Text = "Добавить вычет";
			this.theAddDeduct.Click += new System.EventHandler(this.theAddDeduct_Click);
			// 
			// theAddIncome
			// 
			this.theAddIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theAddIncome.Location = new System.Drawing.Point(583, 20);
			this.theAddIncome.Name = "theAddIncome";
			this.theAddIncome.Size = new System.Drawing.Size(122, 31);
			this.theAddIncome.TabIndex = 1;
			this.theAddIncome.Text = "Добавить доход";
			this.theAddIncome.Click += new System.EventHandler(this.theAddIncome_Click);
			// 
			// theEditIncome
			// 
			this.theEditIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theEditIncome.Location = new System.Drawing.Point(583, 105);
			this.theEditIncome.Name = "theEditIncome";
			this.theEditIncome.Size = new System.Drawing.Size(122, 31);
			this.theEditIncome.TabIndex = 3;
			this.theEditIncome.Text = "Изменить";
			this.theEditIncome.Click += new System.EventHandler(this.theEditIncome_Click);
			// 
			// NdflIncomesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.theEditIncome);
			this.Controls.Add(this.theDeleteDeduct);
			this.Controls.Add(this.theDeleteIncome);
			this.Controls.Add(this.theAddDeduct);
			this.Controls.Add(this.theAddIncome);
			this.Controls.Add(this.theList);
			this.Name = "NdflIncomesControl";
			this.Size = new System.Drawing.Size(708, 256);
			((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraGrid.GridControl theList;
		private DevExpress.XtraGrid.Views.Grid.GridView theListView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
		private DevExpress.XtraEditors.SimpleButton theDeleteDeduct;
		private DevExpress.XtraEditors.SimpleButton theDeleteIncome;
		private DevExpress.XtraEditors.SimpleButton theAddDeduct;
		private DevExpress.XtraEditors.SimpleButton theAddIncome;
		private DevExpress.XtraEditors.SimpleButton theEditIncome;
	}
}
