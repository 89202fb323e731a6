/*
 * A modal window that lists every registered license in a grid and lets the user import licenses
 * from files, delete, export and filter them. Licenses are fetched from the server, wrapped in
 * TLic rows and kept in one bound list. The import and delete paths share the same follow-up
 * sequence: reload the list, rebuild the INN filter choices, then run the application-wide
 * refresh. Filtering is done in the grid's CustomRowFilter callback. That callback reads filter
 * values cached in fields, which the filter editors update through FilterChanged unless
 * fIsFilterLocked is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using DrasaVex.Client.Solver.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Solver.LicsCommon;
using License = DrasaVex.Solver.LicsCommon.License;

namespace DrasaVex.Client.Solver.LicList
{
	//============================================================================================
	internal class LicListForm : DevExpress.XtraEditors.XtraForm
	{
	//============================================
		private readonly BindingList<TLic> fList = new BindingList<TLic>();
		
		/// <summary>
		/// Wraps IntRefreshControls so refreshes can be held back while the form is being built or
		/// reloaded.
		/// </summary>
		private readonly SuspendableAction fRefreshing;

		/// <summary>
		/// Cached filter values read by theListView_CustomRowFilter for every row; null or empty
		/// INN, Unknown type and year 0 each mean that criterion is off.
		/// </summary>
		private String           fFilterInn      = null;
		private SolvMainType     fFilterLicType  = SolvMainType.Unknown;
		private int              fFilterMinYear  = 0;
		/// <summary>
		/// While true, the filter editors' change handlers skip FilterChanged, so editors can be
		/// refilled or cleared without refiltering on each step.
		/// </summary>
		private Boolean          fIsFilterLocked = false;
	//------------------------------------------------------------------------------------------
		private const String cFormName = "LicListForm";
	//------------------------------------------------------------------------------------------
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraGrid.GridControl theList;
		private DevExpress.XtraGrid.Views.Grid.GridView theListView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
		private DevExpress.XtraEditors.SimpleButton theImportLicenses;
		private DevExpress.XtraEditors.SimpleButton theRefreshList;
		private DevExpress.XtraEditors.SimpleButton theDelete;
		private DevExpress.XtraEditors.SimpleButton theMap;
		private DevExpress.XtraEditors.SimpleButton theSerialNums;
		private DevExpress.XtraEditors.SimpleButton theExportLicenses;
		private DevExpress.XtraEditors.SimpleButton theObsoleteUser;
		private DevExpress.XtraEditors.ComboBoxEdit theFilterInn;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.ComboBoxEdit theFilterLicType;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.ComboBoxEdit theFilterYear;
		private DevExpress.XtraEditors.SimpleButton theClearFilter;
	//============================================
		internal class TLic
		{
			/// <summary>
			/// The license shown in this row; every property below returns null or Unknown when it
			/// is null.
			/// </summary>
			public License Rec;

			public TLic() {}
			public TLic(License aSrc) { Rec = aSrc; }
			public TLic(SolvRecord aSrc) { Rec = new License(aSrc); }

			public SolvMainType MainType { get { return (Rec == null) ? SolvMainType.Unknown : Rec.MainType ; } }
			public SolvSubType  SubType  { get { return (Rec == null) ? SolvSubType.Unknown  : Rec.SubType  ; } }

			/// <summary>
			/// The V-prefixed properties are the grid columns' FieldName values, so renaming one
			/// breaks its column binding and the switch in theListView_CustomColumnSort.
			/// </summary>
			public String VMainType { get { return (Rec == null) ? null : Rec.VMainType ; } }
			public String VSubType  { get { return (Rec == null) ? null : Rec.VSubTypeDecor  ; } }
			public String VYear     { get { return (Rec == null) ? null : Rec.VTermYear.ToString() ; } }
			public String VQuart    { get { return (Rec == null) ? null : Rec.VTermQuartal.ToString() ; } }
			public String VInn      { get { return (Rec == null) ? null : Rec.VInn ; } }
			public String VKpp      { get { return (Rec == null) ? null : Rec.VKppDecor ; } }
			public String VUsersCount { get { return (Rec == null) ? null : Rec.VUsersCountDecor ; } }
			public String VAnchor   { get { return (Rec == null) ? null : Rec.VAnchor ; } }
			public String VInfo     { get { return (Rec == null) ? null : Rec.VInfo ; } }
		}
	//============================================================================================
	//============================================
		public static void Execute()
		{
			// The form is created and disposed inside the lambda, so it is released even when
			// IntExecute throws.
			OiDialogs.ExecuteDialogSafe
			(
				() =>
				{
					using (var dlg = new LicListForm())
					{
						dlg.IntExecute();
					}
				}
			);
		}
	//============================================
		private void IntExecute()
		{
			// Order matters: PopulateFilters builds the INN choices from fList, so the list must
			// be loaded first.
			DistributeValues();
			PopulateFilters();
			RefreshControls();
			ShowDialog();

			// Runs only after the modal dialog has closed, whatever the user changed.
			FufloSupport.InvalidateCache();
		}
	//============================================
		private LicListForm()
		{
			// Suspended before InitializeComponent so any refresh requested while controls are
			// being created is held by SuspendableAction rather than run on half-built controls.
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();

			InitializeComponent();

			// The grid is bound to this same BindingList instance for the form's lifetime; reloads
			// change its contents and never replace it.
			theList.DataSource = fList;
			
			fRefreshing.Unsuspend();
		}
	//============================================
		private void DistributeValues()
		{
			// Refreshing is suspended around the reload so filling the list does not trigger
			// IntRefreshControls.
			fRefreshing.Suspend();
			ReloadLicsList();
			fRefreshing.Unsuspend();
		}
	//--------------------------------------------
		private void AssembleValues()
		{
		}
	//--------------------------------------------
		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}
	//--------------------------------------------
		private void IntRefreshControls()
		{
		}
	//============================================
		private void ReloadLicsList()
		{
			// ClearAndAddRange refills the bound list in place, so the grid keeps its binding.
			var lics = WcfLicsQueries.GetAllLics_Solo(false);
			fList.ClearAndAddRange(lics.Select(x => new TLic(x)));
		}
	//============================================
		private void theImportLicenses_Click(object sender, EventArgs e)
		{
			String[] fileNames = OiDialogs.AskFileNamesForOpening
			(
				"Укажите файл(ы) с лицензиями Баланса-2Н",
				"Файлы лицензий Баланса-2Н (*.oilic.xml;*.oilic)|*.oilic.xml;*.oilic|Все файлы|*",
				"OiLicenses"
			);
			// A null result means the user cancelled the file dialog.
			if (fileNames == null) return;

			String errMsg;
			var lics1 = LoadLicensesFromFiles(fileNames, out errMsg);
			// A null list means a file failed to load; errMsg then carries the loader's message.
			if (lics1 == null)
			{
				OiDialogs.ErrorMsgBox(errMsg, "Загрузка лицензий");
				return;
			}

			// Licenses that the server rejects with a null record are dropped here; the rest come
			// back rebuilt from the server's records.
			var lics2 = ValidateImportedLicenses(lics1);
			// The user reviews the checked licenses in ImportingLicsForm; a false result aborts
			// the import with nothing saved.
			if (!ImportingLicsForm.Execute(lics2, fileNames.Length)) return;

			// Only licenses not marked IsBad go to the server.
			List<License> lics3 = lics2.Where(x => !x.IsBad ).ToList();
			List<License> lics4 = lics2.Where(x =>  x.IsMutedBad() ).ToList();

			Int32 cnt3 = SaveValidatedLicenses(lics3);
			// The reported total adds the IsMutedBad licenses to the saved count; those are not
			// passed to SaveValidatedLicenses. For example, 3 saved and 1 muted gives "Добавлено
			// лицензий: 4."
			Int32 cnt = cnt3 + lics4.Count;

			// Same post-change sequence as delete: reload rows, rebuild INN choices, then refresh
			// the rest of the application.
			ReloadLicsList();
			InnListChanged();
			TotalRefresher.TotalRefresh();

			OiDialogs.InfoMsgBox("Добавлено лицензий: " + cnt.ToString() + ".", "Добавление лицензий");
		}
	//--------------------------------------------
		private List<License> LoadLicensesFromFiles(IReadOnlyCollection<String> aFileNames, out String rErrorMessage)
		{
			rErrorMessage = null;

			int n = aFileNames.Count;
			// With a single file the loader's error message is returned as is; with several files
			// it is prefixed with the failing file name.
			if (n == 1) return OiLicFile.LoadFromFile(aFileNames.First(), out rErrorMessage);

			var a = new List<License>();
			// Stops at the first file that fails and returns null, discarding licenses already
			// read from earlier files.
			foreach (String fn in aFileNames)
			{
				var b = OiLicFile.LoadFromFile(fn, out rErrorMessage);
				if (b == null)
				{
					rErrorMessage = "Ошибка при чтении файла " + fn + ":\r\n" + rErrorMessage;
					return null;
				}
				a.AddRange(b);
			}
			return a;
		}
	//--------------------------------------------
		private List<License> ValidateImportedLicenses(List<License> aLics)
		{
			var r = new List<License>();
			foreach (var lic in aLics)
			{
				// Each license is converted to a SolvRecord and checked by a separate server call.
				var rec = lic.ToSolvRec();
				rec = WcfLicsQueries.ValidateLic_Solo(rec);
				if (rec != null)
				{
					r.Add(new License(rec));
				}
			}
			return r;
		}
	//--------------------------------------------
		private Int32 SaveValidatedLicenses(List<License> aLics)
		{
			var lics = aLics.Select(x => x.ToSolvRec()).ToList();
			// The returned count is whatever the server reports as added.
			Int32 r = WcfLicsQueries.AddLics_Solo(lics);

			// Solver caches are invalidated before the permanent-system activation check, so the
			// check sees the new license set.
			SolverEngine.InvalidateSolverCaches();
			new SolverRequest().CheckForPermSystemActivation();
			return r;
		}
	//============================================
		private void theDelete_Click(object sender, EventArgs e)
		{
			// Multi-select is on, so several rows can be deleted at once; only their License
			// records are kept.
			var itemsSelected = theListView.GetSelectedRowsObjects<TLic>().Select(x => x.Rec).ToList();
			if (itemsSelected.Count == 0)
			{
				OiDialogs.InfoMsgBox("Необходимо указать лицензии, подлежащие удалению.", "Удаление лицензий");
				return;
			}

			// The single and multiple cases differ only in wording; the multiple case shows the
			// count with the noun form chosen by Lingua.ToStringWithUnit.
			if (itemsSelected.Count == 1)
			{
				if (!OiDialogs.YesNoMsgBox
				(
					"Удалить выделенную лицензию?\r\n\r\nВнимание! После удаления лицензии часть функциональности программы может оказаться недоступной.",
					"Удаление лицензий",
					MessageBoxDefaultButton.Button1
				))
				{
					return;
				}
			}
			else
			{
				if (!OiDialogs.YesNoMsgBox
				(
					"Выделено " + Lingua.ToStringWithUnit(itemsSelected.Count, "лицензия", "лицензии", "лицензий")
					+ ". Удалить все выделенные лицензии?\r\n\r\nВнимание! После удаления лицензий часть функциональности программы может оказаться недоступной.",
					"Удаление лицензий",
					MessageBoxDefaultButton.Button1
				))
				{
					return;
				}
			}

			// Deletion is by license ID; afterwards caches and activation are rechecked exactly as
			// after an import.
			var ids = itemsSelected.Select(x => x.ID).ToList();
			WcfLicsQueries.DeleteLics_Solo(ids);
			SolverEngine.InvalidateSolverCaches();
			new SolverRequest().CheckForPermSystemActivation();

			ReloadLicsList();
			InnListChanged();
			TotalRefresher.TotalRefresh();
		}
	//============================================
		private void theRefreshList_Click(object sender, EventArgs e)
		{
			// Caches are cleared before reloading, unlike the import and delete paths, where this
			// happens inside the save or delete step.
			SolverEngine.InvalidateSolverCaches();
			ReloadLicsList();
			InnListChanged();
			TotalRefresher.TotalRefresh();
		}
	//============================================
		private void theMap_Click(object sender, EventArgs e)
		{
			LicMapForm.Execute();
		}
	//============================================
		private void theSerialNums_Click(object sender, EventArgs e)
		{
			SerialNumsForm.Execute();
		}
	//============================================
		private void theExportLicenses_Click(object sender, EventArgs e)
		{
			// The check uses the whole list, not the filtered rows.
			if (fList.Count == 0)
			{
				OiDialogs.InfoMsgBox("Зарегистрированные лицензии отсутствуют.", "Выгрузка лицензий");
				return;
			}

			String dFileName = OiDialogs.AskFileNameForSaving
			(
				"Укажите файл для выгрузки лицензий",
				"Файлы лицензий Баланса-2Н (*.oilic)|*.oilic|Все файлы|*",
				null, "OiLicenses"
			);
			if (String.IsNullOrEmpty(dFileName)) return;

			// Every loaded license is exported, including rows hidden by the current filter.
			var dLics = fList.Select(x => x.Rec).ToList();
			// SafeIO returns true only when the write finished, so the success message is skipped
			// on failure.
			if (Stuff.SafeIO
			(
				() =>
				{
					OiLicFile.SaveToFile(dFileName, dLics);
				},
				true
			))
			{
				OiDialogs.InfoMsgBox("Лицензии выгружены.", "Выгрузка лицензий");
			}
		}
	//============================================
		private void theObsoleteUser_Click(object sender, EventArgs e)
		{
			ObsoleteWorkplaceForm.Execute();
		}
	//============================================
		private void theListView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			var x = (TLic)e.RowObject1;
			var y = (TLic)e.RowObject2;
			var xLic = (x == null) ? null : x.Rec;
			var yLic = (y == null) ? null : y.Rec;
			// When either row has no license, e.Handled stays false and the grid falls back to its
			// default ordering.
			if (xLic == null || yLic == null) return;

			// Each case orders by the clicked column's key first and uses the other keys only to
			// break ties.
			switch (e.Column.FieldName)
			{
				case "VMainType":
				case "VSubType":
					// Type, then tariff, then INN, then KPP, then term.
					e.Result = xLic.SortMainType.Compare(yLic.SortMainType).ThenCompare
								(
									xLic.SortSubType
									, yLic.SortSubType
								)
								.ThenComparator
								(
									String.Compare(xLic.SortInn, yLic.SortInn, StringComparison.OrdinalIgnoreCase)
								).ThenComparator
								(
									String.Compare(xLic.SortKpp, yLic.SortKpp, StringComparison.OrdinalIgnoreCase)
								).ThenCompare
								(
									xLic.SortYearAndMonth
									, yLic.SortYearAndMonth
									, true
								);
					e.Handled = true;
					break;

				case "VYear":
				case "VQuart":
					// Term first, then type, tariff and KPP.
					e.Result = xLic.SortYearAndMonth.Compare(yLic.SortYearAndMonth, true)
								.ThenCompare
								(
									xLic.SortMainType
									, yLic.SortMainType
								).ThenCompare
								(
									xLic.SortSubType
									, yLic.SortSubType
								).ThenComparator
								(
									String.Compare(xLic.SortKpp, yLic.SortKpp, StringComparison.OrdinalIgnoreCase)
								);
					e.Handled = true;
					break;

				case "VInn":
				case "VKpp":
					// INN first, then KPP, type, tariff and term.
					e.Result = String.Compare(xLic.SortInn, yLic.SortInn, StringComparison.OrdinalIgnoreCase)
								.ThenComparator
								(
									String.Compare(xLic.SortInn, yLic.SortInn, StringComparison.OrdinalIgnoreCase)
								).ThenComparator
								(
									String.Compare(xLic.SortKpp, yLic.SortKpp, StringComparison.OrdinalIgnoreCase)
								).ThenCompare
								(
									xLic.SortMainType
									, yLic.SortMainType
								).ThenCompare
								(
									xLic.SortSubType
									, yLic.SortSubType
								).ThenCompare
								(
									xLic.SortYearAndMonth
									, yLic.SortYearAndMonth
									, true
								);
					e.Handled = true;
					break;
			}
		}
	//============================================
	// Filter
	//============================================
		private void PopulateFilters()
		{
			PopulateFilter_Inn();
			PopulateFilter_LicType();
			PopulateFilter_Years();
		}

		private void PopulateFilter_Inn()
		{
			// Only values that pass IsInn become choices, sorted and without duplicates.
			var inns = fList.Select(x => x.Rec.Inn).Where(x => IsInn(x)).Distinct().ToList();
			inns.Sort();

			theFilterInn.Properties.Items.BeginUpdate();
			theFilterInn.Properties.Items.Clear();
			// The empty first entry lets the user select "no INN filter".
			theFilterInn.Properties.Items.Add("");
			foreach (var inn in inns)
			{
				theFilterInn.Properties.Items.Add(inn);
			}
			// Dropdown height follows the item count within 2..15 rows; for example, 5 INNs plus
			// the blank entry show 6 rows.
			theFilterInn.Properties.DropDownRows = theFilterInn.Properties.Items.Count.LimitToRange(2, 15);
			theFilterInn.Properties.Items.EndUpdate();
		}

		private void PopulateFilter_LicType()
		{
			var d = SolvDicts.MainTypes;

			theFilterLicType.Properties.Items.BeginUpdate();
			theFilterLicType.Properties.Items.Clear();
			// The blank entry carries Unknown, which GetFilterLicType treats as no type filter.
			theFilterLicType.Properties.Items.Add(DxComboItem.Create(SolvMainType.Unknown, ""));
			foreach (SolvMainType menumonic in d.Keys)
			{
				// Unknown is skipped in the loop because it is already added as the blank entry.
				if (menumonic == SolvMainType.Unknown) { continue; }
				String s = SolvDicts.GetMainTypeName(menumonic);
				theFilterLicType.Properties.Items.Add(DxComboItem.Create(menumonic, s));
			}
			theFilterLicType.Properties.DropDownRows = theFilterLicType.Properties.Items.Count.LimitToRange(2, 15);
			theFilterLicType.Properties.Items.EndUpdate();
		}

		private void PopulateFilter_Years()
		{
			// The choices run from three years back to two years ahead of today: six years plus
			// the blank entry, 7 items.
			int thisYear = DateTime.Today.Year;

			theFilterYear.Properties.Items.BeginUpdate();
			theFilterYear.Properties.Items.Clear();
			theFilterYear.Properties.Items.Add("");
			for (int year = thisYear - 3; year <= thisYear + 2; year++)
			{
				theFilterYear.Properties.Items.Add(year.StableToString());
			}
			theFilterYear.Properties.DropDownRows = theFilterYear.Properties.Items.Count.LimitToRange(2, 15);
			theFilterYear.Properties.Items.EndUpdate();
		}

		private void theListView_CustomRowFilter(object sender, RowFilterEventArgs e)
		{
			Boolean visible = true;
			// Out-of-range rows and rows without a license stay visible.
			if (e.ListSourceRow >= 0 && e.ListSourceRow < fList.Count)
			{
				TLic item = fList[e.ListSourceRow];
				License    lic  = (item == null) ? null : item.Rec;
				if (lic != null)
				{
					// The else-if chain hides a row as soon as one criterion fails, so all active
					// criteria must match. A license with TermYear below fFilterMinYear is hidden.
					if (String.IsNullOrEmpty(fFilterInn) == false && lic.Inn != fFilterInn) visible = false;
					else if (fFilterLicType != SolvMainType.Unknown && lic.MainType != fFilterLicType) visible = false;
					else if (fFilterMinYear > 0 && lic.TermYear < fFilterMinYear) visible = false;
				}
			}
			// Handled is always set, so the grid's own filter never applies to these rows.
			e.Visible  = visible;
			e.Handled  = true;
		}

		private void FilterChanged()
		{
			// Each editor is read back into the cached fields before the grid is told to refilter.
			fFilterInn = theFilterInn.Text.XTrim();
			fFilterLicType = GetFilterLicType();
			// Empty or unparsable year text yields 0, which turns the year criterion off.
			fFilterMinYear = theFilterYear.Text.XTrim().StableToInt(0);
			theList.RefreshDataSource();
		}

		private void InnListChanged()
		{
			var backup = fIsFilterLocked;
			// The previous lock state is restored rather than reset to false, so nested locked
			// sections still work.
			fIsFilterLocked = true;
			PopulateFilter_Inn();
			fIsFilterLocked = backup;
		}

		private SolvMainType GetFilterLicType()
		{
			// SelectedIndex is -1 after theClearFilter_Click, which maps to no type filter.
			if (theFilterLicType.SelectedIndex < 0) return SolvMainType.Unknown;
			var item = theFilterLicType.SelectedItem as DxComboItem<SolvMainType>;
			if (item != null) return item.Value;

			return SolvMainType.Unknown;
		}
	// ------- // ------- // ------- // ------- // ------- // ------- // ------- //
		private static Boolean IsInn(String aValue)
		{
			if (String.IsNullOrEmpty(aValue)) return false;
			// A value counts as an INN only if it is all digits and 10 or 12 characters long;
			// "7701234567" passes, "77012" does not.
			if (aValue.Length != 10 && aValue.Length != 12) return false;
			if (!aValue.IsDigitalString()) return false;
			return true;
		}

		private void theClearFilter_Click(object sender, EventArgs e)
		{
			var backup = fIsFilterLocked;
			// The three editors are cleared under the lock, and then FilterChanged runs once
			// instead of once per editor.
			fIsFilterLocked = true;
			theFilterInn.Text = "";
			theFilterLicType.SelectedIndex = -1;
			theFilterYear.Text = "";
			fIsFilterLocked = backup;

			FilterChanged();
		}

		private void theFilterInn_TextChanged(object sender, EventArgs e)
		{
			// The three editor handlers share this guard, so programmatic edits made under the
			// lock are ignored.
			if (!fIsFilterLocked) FilterChanged();
		}

		private void theFilterLicType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!fIsFilterLocked) FilterChanged();
		}

		private void theFilterYear_TextChanged(object sender, EventArgs e)
		{
			if (!fIsFilterLocked) FilterChanged();
		}
	//============================================
		protected override void Dispose(bool disposing)
		{
			// Releases the designer's component container before base disposal.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	//============================================
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicListForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theObsoleteUser = new DevExpress.XtraEditors.SimpleButton();
			this.theExportLicenses = new DevExpress.XtraEditors.SimpleButton();
			this.theSerialNums = new DevExpress.XtraEditors.SimpleButton();
			this.theMap = new DevExpress.XtraEditors.SimpleButton();
			this.theDelete = new DevExpress.XtraEditors.SimpleButton();
			this.theRefreshList = new DevExpress.XtraEditors.SimpleButton();
			this.theImportLicenses = new DevExpress.XtraEditors.SimpleButton();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.theList = new DevExpress.XtraGrid.GridControl();
			this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theFilterInn = new DevExpress.XtraEditors.ComboBoxEdit();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.theClearFilter = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.theFilterYear = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.theFilterLicType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theFilterInn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theFilterYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theFilterLicType.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theObsoleteUser);
			this.theBottomPanel.Controls.Add(this.theExportLicenses);
			this.theBottomPanel.Controls.Add(this.theSerialNums);
			this.theBottomPanel.Controls.Add(this.theMap);
			this.theBottomPanel.Controls.Add(this.theDelete);
			this.theBottomPanel.Controls.Add(this.theRefreshList);
			this.theBottomPanel.Controls.Add(this.theImportLicenses);
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 509);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(1251, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theObsoleteUser
			// 
			this.theObsoleteUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.theObsoleteUser.Location = new System.Drawing.Point(940, 15);
			this.theObsoleteUser.Name = "theObsoleteUser";
			this.theObsoleteUser.Size = new System.Drawing.Size(167, 32);
			this.theObsoleteUser.TabIndex = 10;
			this.theObsoleteUser.Text = "Устаревшее рабочее место";
			this.theObsoleteUser.Click += new System.EventHandler(this.theObsoleteUser_Click);
			// 
			// theExportLicenses
			// 
			this.theExportLicenses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.theExportLicenses.Location = new System.Drawing.Point(790, 15);
			this.theExportLicenses.Name = "theExportLicenses";
			this.theExportLicenses.Size = new System.Drawing.Size(131, 32);
			this.theExportLicenses.TabIndex = 9;
			this.theExportLicenses.Text = "Выгрузить в файл";
			this.theExportLicenses.Click += new System.EventHandler(this.theExportLicenses_Click);
			// 
			// theSerialNums
			// 
			this.theSerialNums.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.theSerialNums.Location = new System.Drawing.Point(653, 15);
			this.theSerialNums.Name = "theSerialNums";
			this.theSerialNums.Size = new System.Drawing.Size(131, 32);
			this.theSerialNums.TabIndex = 8;
			this.theSerialNums.Text = "Серийные номера";
			this.theSerialNums.Click += new System.EventHandler(this.theSerialNums_Click);
			// 
			// theMap
			// 
			this.theMap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.theMap.Image = ((System.Drawing.Image)(resources.GetObject("theMap.Image")));
			this.theMap.Location = new System.Drawing.Point(505, 15);
			this.theMap.Name = "theMap";
			this.theMap.Size = new System.Drawing.Size(142, 32);
			this.theMap.TabIndex = 7;
			this.theMap.Text = "Карта лицензий";
			this.theMap.Click += new System.EventHandler(this.theMap_Click);
			// 
			// theDelete
			// 
			this.theDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.theDelete.Image = ((System.Drawing.Image)(resources.GetObject("theDelete.Image")));
			this.theDelete.Location = new System.Drawing.Point(333, 15);
			this.theDelete.Name = "theDelete";
			this.theDelete.Size = new System.Drawing.Size(151, 32);
			this.theDelete.TabIndex = 6;
			this.theDelete.Text = "Удалить лицензию";
			this.theDelete.Click += new System.EventHandler(this.theDelete_Click);
			// 
			// theRefreshList
			// 
			this.theRefreshList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.theRefreshList.Image = ((System.Drawing.Image)(resources.GetObject("theRefreshList.Image")));
			this.theRefreshList.Location = new System.Drawing.Point(185, 15);
			this.theRefreshList.Name = "theRefreshList";
			this.theRefreshList.Size = new System.Drawing.Size(142, 32);
			this.theRefreshList.TabIndex = 5;
			this.theRefreshList.Text = "Обновить список";
			this.theRefreshList.Click += new System.EventHandler(this.theRefreshList_Click);
			// 
			// theImportLicenses
			// 
			this.theImportLicenses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.theImportLicenses.Image = ((System.Drawing.Image)(resources.GetObject("theImportLicenses.Image")));
			this.theImportLicenses.Location = new System.Drawing.Point(12, 15);
			this.theImportLicenses.Name = "theImportLicenses";
			this.theImportLicenses.Size = new System.Drawing.Size(167, 32);
			this.theImportLicenses.TabIndex = 4;
			this.theImportLicenses.Text = "Добавить из файла...";
			this.theImportLicenses.Click += new System.EventHandler(this.theImportLicenses_Click);
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(1124, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Закрыть";
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(1251, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// theList
			// 
			this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theList.Location = new System.Drawing.Point(12, 57);
			this.theList.MainView = this.theListView;
			this.theList.Name = "theList";
			this.theList.Size = new System.Drawing.Size(1227, 446);
			this.theList.TabIndex = 3;
			this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.theListView});
			// 
			// theListView
			// 
			this.theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.theListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.theListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn1,
			this.gridColumn2,
			this.gridColumn3,
			this.gridColumn4,
			this.gridColumn5,
			this.gridColumn6,
			this.gridColumn7,
			this.gridColumn8,
			this.gridColumn9});
			this.theListView.GridControl = this.theList;
			this.theListView.Name = "theListView";
			this.theListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.theListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.theListView.OptionsBehavior.Editable = false;
			this.theListView.OptionsCustomization.AllowColumnMoving = false;
			this.theListView.OptionsCustomization.AllowFilter = false;
			this.theListView.OptionsCustomization.AllowGroup = false;
			this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
			this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
			this.theListView.OptionsSelection.MultiSelect = true;
			this.theListView.OptionsView.ColumnAutoWidth = false;
			this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			this.theListView.OptionsView.ShowGroupPanel = false;
			this.theListView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.theListView_CustomColumnSort);
			this.theListView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.theListView_CustomRowFilter);
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Тип лицензии";
			this.gridColumn1.FieldName = "VMainType";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn1.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			this.gridColumn1.Width = 194;
			// 
			// gridColumn2
			// 
			this.gridColumn2.Caption = "Тариф";
			this.gridColumn2.FieldName = "VSubType";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			this.gridColumn2.Width = 183;
			// 
			// gridColumn3
			// 
			this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn3.Caption = "Год";
			this.gridColumn3.FieldName = "VYear";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn3.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 2;
			// 
			// gridColumn4
			// 
			this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn4.Caption = "Квартал";
			this.gridColumn4.FieldName = "VQuart";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 3;
			this.gridColumn4.Width = 63;
			// 
			// gridColumn5
			// 
			this.gridColumn5.Caption = "ИНН";
			this.gridColumn5.FieldName = "VInn";
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn5.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.gridColumn5.Visible = true;
			this.gridColumn5.VisibleIndex = 4;
			this.gridColumn5.Width = 102;
			// 
			// gridColumn6
			// 
			this.gridColumn6.Caption = "КПП / GIIN / прочее";
			this.gridColumn6.FieldName = "VKpp";
			this.gridColumn6.Name = "gridColumn6";
			this.gridColumn6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn6.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.gridColumn6.Visible = true;
			this.gridColumn6.VisibleIndex = 5;
			this.gridColumn6.Width = 119;
			// 
			// gridColumn7
			// 
			this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn7.Caption = "Рабочих мест";
			this.gridColumn7.FieldName = "VUsersCount";
			this.gridColumn7.Name = "gridColumn7";
			this.gridColumn7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn7.Visible = true;
			this.gridColumn7.VisibleIndex = 6;
			// 
			// gridColumn8
			// 
			this.gridColumn8.Caption = "Привязка";
			this.gridColumn8.FieldName = "VAnchor";
			this.gridColumn8.Name = "gridColumn8";
			this.gridColumn8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn8.Visible = true;
			this.gridColumn8.VisibleIndex = 7;
			this.gridColumn8.Width = 101;
			// 
			// gridColumn9
			// 
			this.gridColumn9.Caption = "Комментарий";
			this.gridColumn9.FieldName = "VInfo";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 8;
			this.gridColumn9.Width = 269;
			// 
			// theFilterInn
			// 
			this.theFilterInn.Location = new System.Drawing.Point(114, 9);
			this.theFilterInn.Name = "theFilterInn";
			this.theFilterInn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theFilterInn.Size = new System.Drawing.Size(160, 20);
			this.theFilterInn.TabIndex = 4;
			this.theFilterInn.TextChanged += new System.EventHandler(this.theFilterInn_TextChanged);
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.theClearFilter);
			this.groupControl1.Controls.Add(this.labelControl4);
			this.groupControl1.Controls.Add(this.theFilterYear);
			this.groupControl1.Controls.Add(this.labelControl3);
			this.groupControl1.Controls.Add(this.theFilterLicType);
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Controls.Add(this.labelControl1);
			this.groupControl1.Controls.Add(this.theFilterInn);
			this.groupControl1.Location = new System.Drawing.Point(12, 8);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.ShowCaption = false;
			this.groupControl1.Size = new System.Drawing.Size(1227, 40);
			this.groupControl1.TabIndex = 5;
			this.groupControl1.Text = "groupControl1";
			// 
			// theClearFilter
			// 
			this.theClearFilter.Location = new System.Drawing.Point(881, 5);
			this.theClearFilter.Name = "theClearFilter";
			this.theClearFilter.Size = new System.Drawing.Size(131, 28);
			this.theClearFilter.TabIndex = 11;
			this.theClearFilter.Text = "Очистить фильтр";
			this.theClearFilter.Click += new System.EventHandler(this.theClearFilter_Click);
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl4.Location = new System.Drawing.Point(677, 11);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(102, 13);
			this.labelControl4.TabIndex = 10;
			this.labelControl4.Text = "Начиная с года:";
			// 
			// theFilterYear
			// 
			this.theFilterYear.Location = new System.Drawing.Point(785, 8);
			this.theFilterYear.Name = "theFilterYear";
			this.theFilterYear.Properties.AutoComplete = false;
			this.theFilterYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theFilterYear.Size = new System.Drawing.Size(72, 20);
			this.theFilterYear.TabIndex = 9;
			this.theFilterYear.TextChanged += new System.EventHandler(this.theFilterYear_TextChanged);
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl3.Location = new System.Drawing.Point(280, 12);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(92, 13);
			this.labelControl3.TabIndex = 8;
			this.labelControl3.Text = "Тип лицензии:";
			// 
			// theFilterLicType
			// 
			this.theFilterLicType.Location = new System.Drawing.Point(378, 9);
			this.theFilterLicType.Name = "theFilterLicType";
			this.theFilterLicType.Properties.AutoComplete = false;
			this.theFilterLicType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theFilterLicType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.theFilterLicType.Size = new System.Drawing.Size(293, 20);
			this.theFilterLicType.TabIndex = 7;
			this.theFilterLicType.SelectedIndexChanged += new System.EventHandler(this.theFilterLicType_SelectedIndexChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl2.Location = new System.Drawing.Point(68, 12);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(40, 13);
			this.labelControl2.TabIndex = 6;
			this.labelControl2.Text = "ИНН:";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(16, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(46, 13);
			this.labelControl1.TabIndex = 5;
			this.labelControl1.Text = "Фильтр:";
			// 
			// LicListForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(1251, 568);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.theList);
			this.Controls.Add(this.theBottomPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(1267, 338);
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Список лицензий";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theFilterInn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.theFilterYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theFilterLicType.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
