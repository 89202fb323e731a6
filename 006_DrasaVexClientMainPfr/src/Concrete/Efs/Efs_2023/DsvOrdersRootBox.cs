/*
 * Shows a document's list of payment orders in a read-only grid, with a detail box (theOrder) that
 * edits whichever single row is selected. Add, delete and recalc buttons change the record's
 * Orders list, and add and delete also update the orders cache kept on the volume's document
 * context. Selection changes flow through OnOrdersSelectionChanged, which sets fCurrOrder and the
 * detail box's record and then calls RefreshControls to enable buttons from the read-only state,
 * the record and the current order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	/// <summary>
	/// Список платежных поручений ДСВ.
	/// </summary>
	internal class DsvOrdersRootBox : DsvOrdersRootBox_Base
	{
		/// <summary>
		/// Order shown in the detail box; null when no single order row is selected, which also
		/// hides the box and disables Delete.
		/// </summary>
		private DsvOrderRec fCurrOrder;
		
		public DsvOrdersRootBox()
		{
			// Must run first: it creates the binding sources and the detail box that the next
			// calls register.
			InitializeComponent();
			CorrectDataBindingMode();
			RegisterBindSources(theControlBS, theRecordBS);
			RegisterChildBox(theOrder, true);
		}
		
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && (components != null)) components.Dispose();
			base.Dispose(aDisposing);
		}
		
		protected override void PrepareSelfControls()
		{
			RefreshControls();
		}
		
		protected override void OnIsReadOnlyChanged()
		{
			theAddOrder.Enabled = !IsReadOnly;
			theDeleteOrder.Enabled = !IsReadOnly;
			base.OnIsReadOnlyChanged();
		}
		
		/// <summary>
		/// Rebinds the grid, limits the detail box's period to the document year but never earlier
		/// than 2023 (2022 gives 2023, 2025 stays 2025), and refreshes the cache from the new
		/// orders before resyncing the selection.
		/// </summary>
		protected override void OnRecordChanged(DsvOrdersRootRec aValue)
		{
			if (aValue != null) {
				theOrdersList.DataSource = aValue.Orders;
				
				theOrder.SetPeriodBounds(Math.Max(2023, aValue.Doc.Period.Year));
				
				if ((Volume != null) && (Volume.DocContext != null))
					DsvOrdersCache.GetAndRefreshOrdersCacheFromDocContext(Volume.DocContext, aValue.Orders);
				
			} else theOrdersList.DataSource = typeof(DsvOrderRec);
			
			// The grid now shows a different list, so the previous current order must be replaced
			// by whatever row is selected now.
			OnOrdersSelectionChanged();
			RefreshControls();
			
			base.OnRecordChanged(aValue);
		}
		
		protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnRecordPropertyChanged(e);
		}
		
		/// <summary>
		/// With no record every button is disabled and the detail box hidden; otherwise Add and
		/// Recalc follow IsReadOnly, and Delete also needs a current order.
		/// </summary>
		private void RefreshControls()
		{
			if (Record == null) {
				theAddOrder.Enabled = false;
				theDeleteOrder.Enabled = false;
				theRecalcSums.Enabled = false;
				
				theOrder.Visible = false;
				return;
			}
			
			theAddOrder.Enabled = !IsReadOnly;
			theDeleteOrder.Enabled = !IsReadOnly && (fCurrOrder != null);
			
			theOrder.Visible = (fCurrOrder != null);
			
			theRecalcSums.Enabled = !IsReadOnly;
		}
		
		private void OnOrdersSelectionChanged()
		{
			var hasSelection = false;
			
			// Only one selected row that casts to DsvOrderRec becomes current; no selection,
			// several rows or another type clears it.
			if (theOrdersView.IsOneRowSelected()) {
				var dOrder = theOrdersView.GetSelectedRowObject() as DsvOrderRec;
				fCurrOrder = dOrder;
				
				if (dOrder != null) {
					theOrder.Record = fCurrOrder;
					hasSelection = true;
				}
			}
			
			if (!hasSelection) {
				fCurrOrder = null;
				theOrder.Record = null;
			}
			
			RefreshControls();
		}
		
		private void theOrdersView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			OnOrdersSelectionChanged();
		}
		
		private void theAddOrder_Click(object sender, EventArgs e)
		{
			if (IsReadOnly || (Record == null)) return;
			
			// The new row gets a fresh ID and the document's year before being committed; if the
			// row can't be read back as an order, nothing is set or cached.
			theOrdersView.AddNewRow();
			var dOrder = theOrdersView.GetRow(-2147483647) as DsvOrderRec;
			if (dOrder != null) {
				dOrder.OrderID = DsvOrderRec.CreateNewID();
				if (Volume != null) 
					dOrder.PeriodYear = Volume.Doc.Period.Year;
			}
			theOrdersView.UpdateCurrentRow();
			
			var dOrdersCache = GetOrdersCache();
			if ((dOrdersCache != null) && (dOrder != null))
				dOrdersCache.AddOrReplace(dOrder);
		}
		
		private void theDeleteOrder_Click(object sender, EventArgs e)
		{
			if (IsReadOnly || (Record == null)) return;
			
			// Captured before the dialogs, so the handle deleted is the row that was checked and
			// confirmed.
			var iRow = theOrdersView.GetSelectedRowHandle();
			
			var dOrder = theOrdersView.GetSelectedRowObject() as DsvOrderRec;
			if (dOrder == null) return;
			
			// Orders without an ID are deleted without asking the server about references from
			// person records.
			if (dOrder.OrderID.NotNullOrEmpty()) {
				var hasRef = false;
				var iRef = 0;
				WcfPfrFormQueries.Efs2023_CanDeleteDsvOrder(Volume.DocContext.DocId, Volume.DocContext.DbName,
				                                            dOrder.OrderID, out hasRef, out iRef);
				if (hasRef) {
					OiDialogs.InfoMsgBox("В данном документе имеется " + iRef.ToStringWithUnit("ссылка", "ссылки", "ссылок") +
					                     " на данное платежное поручение из сведений об уплате взносов ЗЛ.\r\n" +
					                     "Удаление платежного поручения невозможно без предварительного удаления всех ссылающихся на него данных.",
					                     "Удаление платежного поручения");
					return;
				}
			}
			
			var strOrder = "платежное поручение № " + dOrder.Number + " от " + dOrder.Date.SafeToString();
			if (!OiDialogs.YesNoMsgBox("Удалить " + strOrder + " из списка?", "Удаление платежного поручения",
			                           MessageBoxDefaultButton.Button1)) return;
			
			theOrdersView.DeleteRow(iRow);
			
			var dOrdersCache = GetOrdersCache();
			if ((dOrdersCache != null) && (dOrder != null))
				dOrdersCache.Delete(dOrder.OrderID);
			
			// After the row is removed, the detail box must follow the newly selected row or be
			// cleared.
			OnOrdersSelectionChanged();
		}
		
		private void theRecalcSums_Click(object sender, EventArgs e)
		{
			if (IsReadOnly || (Record == null)) return;
			
			// The button stays disabled and is repainted while the server call runs, then gets
			// back its earlier state.
			var wasEnabled = theRecalcSums.Enabled;
			theRecalcSums.Enabled = false;
			theRecalcSums.Refresh();
			
			// A null result leaves every order's sums untouched. Orders absent from the result (all
			// of them when it is empty) are reset.
			var dtTotals = WcfPfrFormQueries.Efs2023_GetDsvOrdersTotalSums(Volume.DocContext.DocId, Volume.DocContext.DbName);
			if (dtTotals != null) {
				foreach (var dOrder in Record.Orders) {
					// Orders are matched by OrderID; Sum is recomputed from the two stored sums
					// rather than taken from the server.
					var dOrderTotal = dtTotals.Find(x => x.OrderID == dOrder.OrderID);
					
					if (dOrderTotal != null) {
						dOrder.WorkerSum 	 = dOrderTotal.WorkerSum.ZeroToNull();
						dOrder.EmployerSum = dOrderTotal.EmployerSum.ZeroToNull();
						dOrder.PersonsCount = dOrderTotal.EntriesCount;
						dOrder.Sum = dOrder.WorkerSum.Denull() + dOrder.EmployerSum.Denull();
					} else {
						dOrder.WorkerSum 	 = null;
						dOrder.EmployerSum = null;
						dOrder.PersonsCount = 0;
						dOrder.Sum = 0;
					}
				}
			}
			
			theRecalcSums.Enabled = wasEnabled;
		}
		
		/// <summary>
		/// Returns null with no record or no document context; callers then skip cache updates.
		/// </summary>
		private DsvOrdersCache GetOrdersCache()
		{
			if (Record == null) return null;
			if ((Volume == null) || (Volume.DocContext == null)) return null;
			return DsvOrdersCache.GetOrdersFromDocContext(Volume.DocContext);
		}
		
		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			theRecordBS = new BindingSource(components);
			theControlBS = new BindingSource(components);
			theFrameOfList = new GroupControl();
			theRecalcSums = new SimpleButton();
			theDeleteOrder = new SimpleButton();
			theAddOrder = new SimpleButton();
			theOrdersList = new DevExpress.XtraGrid.GridControl();
			theOrdersView = new GridView();
			gridColumn8 = new GridColumn();
			gridColumn9 = new GridColumn();
			gridColumn1 = new GridColumn();
			gridColumn10 = new GridColumn();
			gridColumn2 = new GridColumn();
			gridColumn11 = new GridColumn();
			gridColumn12 = new GridColumn();
			gridColumn3 = new GridColumn();
			gridColumn4 = new GridColumn();
			theOrder = new DsvOrderBox();
			(theRecordBS as ISupportInitialize).BeginInit();
			(theControlBS as ISupportInitialize).BeginInit();
			(theFrameOfList as ISupportInitialize).BeginInit();
			theFrameOfList.SuspendLayout();
			(theOrdersList as ISupportInitialize).BeginInit();
			(theOrdersView as ISupportInitialize).BeginInit();
			SuspendLayout();
			// 
			// theRecordBS
			// 
			theRecordBS.DataSource = typeof(DsvOrdersRootRec);
			// 
			// theControlBS
			// 
			theControlBS.DataSource = typeof(BindableRecordBoxBase);
			// 
			// theFrameOfList
			// 
			theFrameOfList.Controls.Add(theRecalcSums);
			theFrameOfList.Controls.Add(theDeleteOrder);
			theFrameOfList.Controls.Add(theAddOrder);
			theFrameOfList.Controls.Add(theOrdersList);
			theFrameOfList.Location = new Point(3, 17);
			theFrameOfList.Name = "theFrameOfList";
			theFrameOfList.Size = new Size(1094, 316);
			theFrameOfList.TabIndex = 0;
			theFrameOfList.Text = "Список платежных поручений ДСВ";
			// 
			// theRecalcSums
			// 
			theRecalcSums.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			theRecalcSums.Location = new Point(971, 281);
			theRecalcSums.Name = "theRecalcSums";
			theRecalcSums.Size = new Size(118, 30);
			theRecalcSums.TabIndex = 3;
			theRecalcSums.Text = "Пересчитать суммы";
			theRecalcSums.Click += new EventHandler(this.theRecalcSums_Click);
			// 
			// theDeleteOrder
			// 
			theDeleteOrder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			theDeleteOrder.Location = new Point(971, 108);
			theDeleteOrder.Name = "theDeleteOrder";
			theDeleteOrder.Size = new Size(118, 30);
			theDeleteOrder.TabIndex = 2;
			theDeleteOrder.Text = "Удалить";
			theDeleteOrder.Click += new EventHandler(this.theDeleteOrder_Click);
			// 
			// theAddOrder
			// 
			theAddOrder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			theAddOrder.Location = new Point(971, 48);
			theAddOrder.Name = "theAddOrder";
			theAddOrder.Size = new Size(118, 30);
			theAddOrder.TabIndex = 1;
			theAddOrder.Text = "Добавить";
			theAddOrder.Click += new EventHandler(this.theAddOrder_Click);
			// 
			// theOrdersList
			// 
			theOrdersList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			theOrdersList.Location = new Point(5, 23);
			theOrdersList.MainView = theOrdersView;
			theOrdersList.Name = "theOrdersList";
			theOrdersList.Size = new Size(960, 288);
			theOrdersList.TabIndex = 0;
			theOrdersList.ViewCollection.AddRange(new BaseView[] {theOrdersView});
			// 
			// theOrdersView
			// 
			theOrdersView.Columns.AddRange(new[] {gridColumn8, gridColumn9, gridColumn1, gridColumn10,
					gridColumn2, gridColumn11, gridColumn12, gridColumn3, gridColumn4});
			theOrdersView.GridControl = theOrdersList;
			theOrdersView.Name = "theOrdersView";
			theOrdersView.OptionsBehavior.Editable = false;
			theOrdersView.OptionsCustomization.AllowColumnMoving = false;
			theOrdersView.OptionsCustomization.AllowFilter = false;
			theOrdersView.OptionsCustomization.AllowGroup = false;
			theOrdersView.OptionsCustomization.AllowQuickHideColumns = false;
			theOrdersView.OptionsCustomization.AllowSort = false;
			theOrdersView.OptionsDetail.EnableMasterViewMode = false;
			theOrdersView.OptionsSelection.EnableAppearanceFocusedCell = false;
			theOrdersView.OptionsSelection.EnableAppearanceHideSelection = false;
			theOrdersView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
			theOrdersView.OptionsView.ShowGroupPanel = false;
			theOrdersView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.theOrdersView_FocusedRowChanged);
			// 
			// gridColumn8
			// 
			gridColumn8.AppearanceCell.Options.UseTextOptions = true;
			gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn8.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn8.Caption = "Номер ПП";
			gridColumn8.FieldName = "VOrderNum";
			gridColumn8.Name = "gridColumn8";
			gridColumn8.Visible = true;
			gridColumn8.VisibleIndex = 0;
			// 
			// gridColumn9
			// 
			gridColumn9.AppearanceCell.Options.UseTextOptions = true;
			gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn9.Caption = "Дата ПП";
			gridColumn9.FieldName = "VOrderDate";
			gridColumn9.Name = "gridColumn9";
			gridColumn9.Visible = true;
			gridColumn9.VisibleIndex = 1;
			// 
			// gridColumn1
			// 
			gridColumn1.AppearanceCell.Options.UseTextOptions = true;
			gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn1.Caption = "Дата исполнения ПП";
			gridColumn1.FieldName = "VExecDate";
			gridColumn1.Name = "gridColumn1";
			gridColumn1.Visible = true;
			gridColumn1.VisibleIndex = 2;
			// 
			// gridColumn10
			// 
			gridColumn10.AppearanceCell.Options.UseTextOptions = true;
			gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn10.Caption = "Период уплаты";
			gridColumn10.FieldName = "VReportPeriod";
			gridColumn10.Name = "gridColumn10";
			gridColumn10.Visible = true;
			gridColumn10.VisibleIndex = 3;
			// 
			// gridColumn2
			// 
			gridColumn2.AppearanceCell.Options.UseTextOptions = true;
			gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn2.Caption = "Общая сумма";
			gridColumn2.DisplayFormat.FormatString = "0.00";
			gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			gridColumn2.FieldName = "VSum";
			gridColumn2.Name = "gridColumn2";
			gridColumn2.Visible = true;
			gridColumn2.VisibleIndex = 4;
			// 
			// gridColumn11
			// 
			gridColumn11.AppearanceCell.Options.UseTextOptions = true;
			gridColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			gridColumn11.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn11.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn11.Caption = "Перечислено ДСВ";
			gridColumn11.DisplayFormat.FormatString = "0.00";
			gridColumn11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			gridColumn11.FieldName = "VWorkerSum";
			gridColumn11.Name = "gridColumn11";
			gridColumn11.Visible = true;
			gridColumn11.VisibleIndex = 5;
			// 
			// gridColumn12
			// 
			gridColumn12.AppearanceCell.Options.UseTextOptions = true;
			gridColumn12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			gridColumn12.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn12.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn12.Caption = "Перечислено работодателем";
			gridColumn12.DisplayFormat.FormatString = "0.00";
			gridColumn12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			gridColumn12.FieldName = "VEmployerSum";
			gridColumn12.Name = "gridColumn12";
			gridColumn12.Visible = true;
			gridColumn12.VisibleIndex = 6;
			// 
			// gridColumn3
			// 
			gridColumn3.AppearanceCell.Options.UseTextOptions = true;
			gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn3.Caption = "Количество ЗЛ";
			gridColumn3.FieldName = "VPersonsCount";
			gridColumn3.Name = "gridColumn3";
			gridColumn3.Visible = true;
			gridColumn3.VisibleIndex = 7;
			// 
			// gridColumn4
			// 
			gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
			gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridColumn4.Caption = "Реестровый номер";
			gridColumn4.FieldName = "VReestrNumber";
			gridColumn4.Name = "gridColumn4";
			gridColumn4.Visible = true;
			gridColumn4.VisibleIndex = 8;
			// 
			// theOrder
			// 
			theOrder.IsReadOnly = false;
			theOrder.Location = new Point(3, 339);
			theOrder.Name = "theOrder";
			theOrder.ReadOnly = false;
			theOrder.Size = new Size(965, 341);
			theOrder.TabIndex = 4;
			// 
			// DsvOrdersRootBox
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(theOrder);
			Controls.Add(theFrameOfList);
			Name = "DsvOrdersRootBox";
			Size = new Size(1100, 741);
			(theRecordBS as ISupportInitialize).EndInit();
			(theControlBS as ISupportInitialize).EndInit();
			(theFrameOfList as ISupportInitialize).EndInit();
			theFrameOfList.ResumeLayout(false);
			(theOrdersList as ISupportInitialize).EndInit();
			(theOrdersView as ISupportInitialize).EndInit();
			ResumeLayout(false);
		}
		
		private IContainer components;
		private BindingSource theRecordBS;
		private BindingSource theControlBS;
		private GroupControl theFrameOfList;
		private SimpleButton theDeleteOrder;
		private SimpleButton theAddOrder;
		private DevExpress.XtraGrid.GridControl theOrdersList;
		private GridView theOrdersView;
		private GridColumn gridColumn8;
		private GridColumn gridColumn9;
		private GridColumn gridColumn10;
		private GridColumn gridColumn11;
		private GridColumn gridColumn12;
		private SimpleButton theRecalcSums;
		private GridColumn gridColumn1;
		private GridColumn gridColumn2;
		private GridColumn gridColumn3;
		private GridColumn gridColumn4;
		private DsvOrderBox theOrder;
		#endregion
	}
}
