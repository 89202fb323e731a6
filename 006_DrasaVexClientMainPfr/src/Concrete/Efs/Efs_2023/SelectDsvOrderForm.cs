/*
 * Shows a modal grid of payment order records and returns the OrderID the user picks, or null.
 * Execute creates the form inside OiDialogs.ExecuteDialogSafe and disposes it when IntExecute
 * returns. IntExecute filters out the excluded IDs. If nothing is left, it shows an explanatory
 * message and returns null without opening the dialog. Otherwise it binds the filtered list to the
 * grid and shows it modally. The OK button, Enter (the form's AcceptButton) and a row double click
 * all go through the same check that a row is selected, and the ID is read from the grid after the
 * dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using Stuff = DrasaVex.CoreLib.Stuff;
using OiDialogs = DrasaVex.Client.UserInterface.OiDialogs;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	internal class SelectDsvOrderForm : XtraForm
	{
		/// <summary>
		/// Built around IntRefreshControls; the constructor suspends it while InitializeComponent
		/// runs, and RefreshControls calls it through DoAction.
		/// </summary>
		private readonly SuspendableAction fRefreshing;
		private List<DsvOrderRec> fAllOrders;
		private List<DsvOrderRec> fVisibleOrders;
		/// <summary>
		/// Order IDs to hide from the grid; BuildVisibleOrders compares them with OrderID after
		/// Denull on both sides.
		/// </summary>
		private List<string> fExcludeIDs;
		private string fCurrendID;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraGrid.GridControl theOrdersList;
		private DevExpress.XtraGrid.Views.Grid.GridView theOrdersView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;

		/// <summary>
		/// Returns the chosen OrderID, or null when the user cancels or there is nothing to choose;
		/// the form is disposed by the using block once the delegate returns.
		/// </summary>
		public static string Execute(List<DsvOrderRec> aOrders, List<string> aExcludeIDs = null, string aCurrendID = null)
		{
			return
				OiDialogs.ExecuteDialogSafe(
					() =>
					{
						using (var form = new SelectDsvOrderForm())
						{
							return form.IntExecute(aOrders, aExcludeIDs, aCurrendID);
						}
					});
		}

		private string IntExecute(List<DsvOrderRec> aOrders, List<string> aExcludeIDs = null,
			string aCurrendID = null)
		{
			fAllOrders = aOrders;
			fExcludeIDs = aExcludeIDs;
			fCurrendID = aCurrendID;
			BuildVisibleOrders();
			if (Stuff.IsNullOrEmpty(fVisibleOrders))
			{
				// Tells apart two empty cases: no orders at all, or every order excluded. For
				// example, three orders whose IDs all appear in aExcludeIDs give the second
				// message.
				if (Stuff.IsNullOrEmpty(fAllOrders))
				{
					OiDialogs.InfoMsgBox(
						"Отсутствуют платежные поручения. Добавить сведения о платежных поручениях можно на вкладке \"Платежные поручения ДСВ\".",
						cStdTitle);
				}
				else
				{
					OiDialogs.InfoMsgBox(
						"Отсутствуют платежные поручения, доступные для выбора (ещё не задействованные для данного застрахованного лица). Добавьте сведения о других платежных поручениях на вкладке \"Платежные поручения ДСВ\" или найдите нужное в списке у данного ЗЛ.",
						cStdTitle);
				}

				return null;
			}

			theOrdersList.DataSource = fVisibleOrders; //Attention!  MUST BE BEFORE RestorePersistent()!!!!
			RestorePersistent();
			DistributeValues();
			RefreshControls();
			DialogResult dr = ShowDialog();
			if (dr == DialogResult.OK)
			{
				AssembleValues();
				StorePersistent();
				// The selection is still readable here because the form is disposed only after
				// IntExecute returns to Execute.
				return GetSelectedOrderID();
			}

			return null;
		}

		private SelectDsvOrderForm()
		{
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void StorePersistent()
		{
			using (SettingsStorage.DialogSettings(cFormName))
			{
			}
		}

		private void RestorePersistent()
		{
			fRefreshing.Suspend();
			using (SettingsStorage.DialogSettings(cFormName))
			{
			}
			fRefreshing.Unsuspend();
		}

		private void DistributeValues()
		{
			fRefreshing.Suspend();
			fRefreshing.Unsuspend();
		}


		private void AssembleValues()
		{
		}

		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		private void IntRefreshControls()
		{
		}

		private void BuildVisibleOrders()
		{
			// With no exclusions, fVisibleOrders is the same list instance as fAllOrders.
			// Otherwise it is a new list of orders whose ID matches none of the excluded IDs, so
			// orders A, B, C with exclusions ["B"] give A, C.
			if (Stuff.IsNullOrEmpty(fExcludeIDs))
				fVisibleOrders = fAllOrders;
			else
				fVisibleOrders = fAllOrders.Where(x => fExcludeIDs.FindIndex(y => y.Denull() == x.OrderID.Denull()) < 0).ToList();
		}

		private void theOK_Click(object sender, EventArgs e)
		{
			// An invalid selection leaves DialogResult unset, so the dialog stays open.
			if (!ValidateForm()) return;
			DialogResult = DialogResult.OK;
			Close();
		}

		private bool ValidateForm()
		{
			if (Stuff.IsNullOrEmpty(GetSelectedOrderID()))
			{
				OiDialogs.ErrorMsgBox("Необходимо указать платежное поручение из списка.", cStdTitle);
				return false;
			}

			return true;
		}

		private DsvOrderRec GetSelectedOrder()
		{
			int handle = DxGridUtils.GetSelectedRowHandle(theOrdersView);
			// The as cast gives null when the row object is not a DsvOrderRec, and
			// GetSelectedOrderID then returns a null ID.
			return DxGridUtils.GetSelectedRowObject(theOrdersView) as DsvOrderRec;
		}

		private string GetSelectedOrderID()
		{
			DsvOrderRec selRec = GetSelectedOrder();
			if (selRec != null) return selRec.OrderID;
			return null;
		}

		private void theOrdersView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
		{
			// A double click goes through theOK_Click, so it gets the same validation as the
			// button.
			if (e.Clicks > 1) theOK_Click(sender, EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDsvOrderForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theOrdersList = new DevExpress.XtraGrid.GridControl();
			this.theOrdersView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theOrdersList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theOrdersView)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 330);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(923, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(796, 15);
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
			this.theOK.Location = new System.Drawing.Point(666, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(115, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "Выбрать";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(923, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theOrdersList
			// 
			this.theOrdersList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.theOrdersList.Location = new System.Drawing.Point(12, 7);
			this.theOrdersList.MainView = this.theOrdersView;
			this.theOrdersList.Name = "theOrdersList";
			this.theOrdersList.Size = new System.Drawing.Size(899, 317);
			this.theOrdersList.TabIndex = 3;
			this.theOrdersList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.theOrdersView});
			// 
			// theOrdersView
			// 
			this.theOrdersView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn8,
			this.gridColumn9,
			this.gridColumn1,
			this.gridColumn10,
			this.gridColumn4});
			this.theOrdersView.GridControl = this.theOrdersList;
			this.theOrdersView.Name = "theOrdersView";
			this.theOrdersView.OptionsBehavior.Editable = false;
			this.theOrdersView.OptionsCustomization.AllowColumnMoving = false;
			this.theOrdersView.OptionsCustomization.AllowFilter = false;
			this.theOrdersView.OptionsCustomization.AllowGroup = false;
			this.theOrdersView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theOrdersView.OptionsCustomization.AllowSort = false;
			this.theOrdersView.OptionsDetail.EnableMasterViewMode = false;
			this.theOrdersView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theOrdersView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theOrdersView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			this.theOrdersView.OptionsView.ShowGroupPanel = false;
			this.theOrdersView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theOrdersView_RowClick);
			// 
			// gridColumn8
			// 
			this.gridColumn8.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn8.Caption = "Номер ПП";
			this.gridColumn8.FieldName = "VOrderNum";
			this.gridColumn8.Name = "gridColumn8";
			this.gridColumn8.Visible = true;
			this.gridColumn8.VisibleIndex = 0;
			// 
			// gridColumn9
			// 
			this.gridColumn9.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn9.Caption = "Дата ПП";
			this.gridColumn9.FieldName = "VOrderDate";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 1;
			// 
			// gridColumn1
			// 
			this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn1.Caption = "Дата исполнения ПП";
			this.gridColumn1.FieldName = "VExecDate";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 2;
			// 
			// gridColumn10
			// 
			this.gridColumn10.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn10.Caption = "Период уплаты";
			this.gridColumn10.FieldName = "VReportPeriod";
			this.gridColumn10.Name = "gridColumn10";
			this.gridColumn10.Visible = true;
			this.gridColumn10.VisibleIndex = 3;
			// 
			// gridColumn4
			// 
			this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn4.Caption = "Реестровый номер";
			this.gridColumn4.FieldName = "VReestrNumber";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 4;
			// 
			// SelectDsvOrderForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(923, 389);
			this.Controls.Add(this.theOrdersList);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Выберите платежное поручение";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theOrdersList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theOrdersView)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Also used as the form's Name and as the key passed to SettingsStorage.DialogSettings.
		/// </summary>
		private const string cFormName = "SelectDsvOrderForm";
		private const string cStdTitle = "Выбор платежного получения";
	}
}
