/*
 * Shows linking results as a read-only grid of LinkItem rows, with a severity icon per row, group
 * and file-person counts per severity and per decision, and check boxes that filter the grid.
 * Execute creates and disposes the form around IntExecute, which copies TData into fields, binds
 * the items through DistributeValues and shows the dialog modally. The bulk link buttons select
 * rows by decision and severity and send them through LinkThis and ExecuteBatch, which replace the
 * grid contents with what the linker returns. A double-click opens LinkItemForm for one row, then
 * either repaints it or links it at once. The fFilter_* flags mirror the check boxes, and
 * fFilterLocked stops handlers from re-entering each other when one handler changes another box.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
	//////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Окно со результатами первого пробного связывания файлов со справочником
	/// </summary>
	internal partial class LinkFirstResultsForm: DevExpress.XtraEditors.XtraForm
	{
		#region Классы, константы, типы

		/// <summary>
		/// Key under which SettingsStorage.DialogSettings opens this dialog's settings.
		/// </summary>
		private const string cFormName = "LinkFirstResultsForm";
		/// <summary>
		/// Caption for the confirmation and information message boxes shown by the bulk link
		/// buttons.
		/// </summary>
		private const string cStdTitle = "Связывание со справочником сотрудников";
		
		/// <summary>
		/// Input passed to Execute. IntExecute copies Linker, EmployerID, DbName and FieldSet into
		/// fields. Items only seeds the grid, because its entries are added to a new BindingList
		/// that the form owns.
		/// </summary>
		internal class TData
		{
			public PfrLinker Linker;
			public PersonLinkFieldSet FieldSet;
			public Guid EmployerID;
			public string DbName;
			public List<LinkItem> Items;
		}

		/// <summary>
		/// Loads each 16-pixel image from the project resources on its first request and keeps it
		/// in a static field, so repeated cell painting reuses one Image instance.
		/// </summary>
		internal static class PicsCache
		{
			private static Image fEmpty16;
			private static Image fOk16;
			private static Image fLightWarning16;
			private static Image fWarning16;
			private static Image fSevereWarning16;

			public static Image GetEmpty16()
			{
				if (fEmpty16 == null) fEmpty16 = GetBitmapFromResource("empty_16");
				return fEmpty16;
			}

			public static Image GetOk16()
			{
				if (fOk16 == null) fOk16 = GetBitmapFromResource("ok_check_16");
				return fOk16;
			}

			public static Image GetLightWarning16()
			{
				if (fLightWarning16 == null) fLightWarning16 = GetBitmapFromResource("light_warning_16");
				return fLightWarning16;
			}

			public static Image GetWarning16()
			{
				if (fWarning16 == null) fWarning16 = GetBitmapFromResource("warning_16");
				return fWarning16;
			}

			public static Image GetSevereWarning16()
			{
				if (fSevereWarning16 == null) fSevereWarning16 = GetBitmapFromResource("severe_warning_16");
				return fSevereWarning16;
			}

			/// <summary>
			/// ResourceManager.GetObject returns null for an unknown name, so a getter then keeps a
			/// null field and tries the resource again on its next call.
			/// </summary>
			private static Bitmap GetBitmapFromResource(string aName)
			{
				object lBmpObj = Properties.Resources.ResourceManager.GetObject(aName);
				return (Bitmap)lBmpObj;
			}

			private static Icon GetIconFromResource(string aName)
			{
				object lBmpObj = Properties.Resources.ResourceManager.GetObject(aName);
				return (Icon)lBmpObj;
			}
		}  //class PicsCache
		#endregion

		#region Поля, свойства, конструкторы

		/// <summary>
		/// Wraps IntRefreshControls. It is suspended during construction and bulk loading, and each
		/// Suspend is paired with an Unsuspend.
		/// </summary>
		private SuspendableAction fRefreshing;

		PfrLinker fLinker;
		/// <summary>
		/// Grid data source. The counts, the bulk link buttons and the custom row filter all read
		/// this list, and the filter indexes it by ListSourceRow, so it must stay the object bound
		/// to theList.
		/// </summary>
		BindingList<LinkItem> fItems;
		Guid fEmployerID;
		string fDbName;
		PersonLinkFieldSet fFieldSet;

		/// <summary>
		/// True while code sets check boxes itself, so their CheckedChanged handlers return at once
		/// instead of recursing or recomputing the filter halfway through.
		/// </summary>
		bool fFilterLocked;
		/// <summary>
		/// Filter state mirrored from the check boxes. Both "Off" flags start true, so every row is
		/// visible on first display.
		/// </summary>
		bool fFilter_OffWarnings = true;
		bool fFilter_NoWarnings;
		bool fFilter_LightWarnings;
		bool fFilter_MidWarnings;
		bool fFilter_HeavyWarnings;
		bool fFilter_OffDecision = true;
		bool fFilter_LinkDecision;
		bool fFilter_NewDecision;
		bool fFilter_NoLinkDecision;

		#endregion
		
		///////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Процедура для того, чтобы уход в Dispose не мешал переход к чтению Result;
		/// именно для этого используется Execute(), а не просто ShowDialog().
		/// </summary>
		public static bool Execute(TData aData)
		{
			return OiDialogs.ExecuteDialogSafe<bool>(() =>
			{
				using (LinkFirstResultsForm lDlg = new LinkFirstResultsForm())
				{
					return lDlg.IntExecute(aData);
				}
			}
			);
		}
		/// <summary>
		/// Fields are set before anything reads them. Then saved settings are restored, the items
		/// are bound and counted, and the dialog is shown modally. Settings are stored after it
		/// closes, and the method returns true however the dialog was closed.
		/// </summary>
		private bool IntExecute(TData aData)
		{
			fLinker = aData.Linker;
			fEmployerID = aData.EmployerID;
			fDbName = aData.DbName;
			fFieldSet = aData.FieldSet;

			RestorePersistent();

			DistributeValues(aData.Items);
			RefreshControls();

			this.ShowDialog();

			StorePersistent();

			return true;
		}
		///////////////////////////////////////////////////////////////////////////
		private LinkFirstResultsForm()
		{
			// Created and suspended before InitializeComponent, so the refresh action does not run
			// while the designer controls are still being built.
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();

			InitializeComponent();			

			fRefreshing.Unsuspend();
		}
		///////////////////////////////////////////////////////////////////////////

		#region Запоминание в конфигурации и извлечение
		private void StorePersistent()
		{
			using (SettingsStorage lSettingsStorage = SettingsStorage.DialogSettings(cFormName))
			{
			}
		}
		private void RestorePersistent()
		{
			SuspendableAction lSpdAct = fRefreshing;
			lSpdAct.Suspend();
			using (SettingsStorage lSettingsStorage = SettingsStorage.DialogSettings(cFormName))
			{
			}
			fRefreshing.Unsuspend();
		}		
		#endregion

		///////////////////////////////////////////////////////////////////////////
		private void DistributeValues(List<LinkItem> aItems)
		{
			SuspendableAction lSpdAct = fRefreshing;
			lSpdAct.Suspend();

			// The lock matters here. Without it, checking theOffWarning would fire its handler,
			// and RefreshFilter would copy the still-unchecked theOffDecision into
			// fFilter_OffDecision before that value had been pushed to its box.
			fFilterLocked = true;
			theOffWarning.Checked = fFilter_OffWarnings;
			theNoWarningsCount.Checked = fFilter_NoWarnings;
			theLightWarningsCount.Checked = fFilter_LightWarnings;
			theMidWarningsCount.Checked = fFilter_MidWarnings;
			theHeavyWarningsCount.Checked = fFilter_HeavyWarnings;
			theOffDecision.Checked = fFilter_OffDecision;
			theDecLinkCount.Checked = fFilter_LinkDecision;
			theDecNew.Checked = fFilter_NewDecision;
			theDecNoLink.Checked = fFilter_NoLinkDecision;			
			fFilterLocked = false;

			// The list is bound inside Begin/EndUpdate so the grid rebuilds once. The counts are
			// then computed from the bound list.
			theList.BeginUpdate();
			fItems = new BindingList<LinkItem>();
			fItems.AddRange(aItems);
			theList.DataSource = fItems;
			theList.EndUpdate();
			theList.RefreshDataSource();

			RefreshCountsInfo();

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
		///////////////////////////////////////////////////////////////////////////
		private void theOK_Click(object sender, EventArgs e)
		{
			if (ValidateForm())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		private bool ValidateForm()
		{
			return true;
		}
		//////////////////////////////////////////////////////////////////////////////

		#region Манипуляции со списком
		private void theListView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			Color lAddColor = Color.Empty;
			Image lImage = null;

			// Negative row handles do not point at data rows, so those cells get no icon.
			if (e.RowHandle >= 0)
			{
				LinkItem lItem = (LinkItem)theListView.GetRow(e.RowHandle);
				if (lItem != null)
				{
					// Bad and any unlisted severity leave lImage null, so the icon column paints
					// the empty image to keep rows aligned.
					switch (lItem.Severity)
					{
						case EnLinkSeverity.OK: lImage = PicsCache.GetOk16(); break;
						case EnLinkSeverity.LightWarning: lImage = PicsCache.GetLightWarning16(); break;
						case EnLinkSeverity.Warning: lImage = PicsCache.GetWarning16(); break;
						case EnLinkSeverity.HeavyWarning: lImage = PicsCache.GetSevereWarning16(); break;
						default: break;
					}
				}

				if (lAddColor != Color.Empty)
				{
					e.SetColor(lAddColor);
				}

				// Only the icon column receives an image; other cells paint their bound text.
				if (e.Column == theRowIcon)
				{
					if (lImage != null)
					{
						e.SetImage(lImage);
					}
					else
					{
						e.SetImage(PicsCache.GetEmpty16());
					}
				}
			}
		}
		#endregion

		///////////////////////////////////////////////////////////////////////////
		private void ExecuteBatch(PfrLinker.LinkBatch aBatch)
		{
			// выполняем связывание файлов с записями низкоуровневого справочника
			List<LinkItem> lLinkedItems = null;
			// The linker runs under a progress window, and the result is captured through the
			// closure. If no list comes back, the grid and the counts stay unchanged.
			ProgressManager.Execute
			(
				(x) =>
				{
					lLinkedItems = fLinker.ExecuteLinkBatch(aBatch, x);
				}
				, "Выполнение связывания со справочником сотрудников ..."
				, null
				, true
			);

			// передаём полученные связанные записи
			if (lLinkedItems != null)
			{
				theList.BeginUpdate();

				bool lUpd = fItems.RaiseListChangedEvents;
				// List-change events are suppressed during Clear and AddRange so the grid is not
				// notified once per item; ResetBindings below issues one full refresh. The list
				// becomes exactly the returned items, so any row the linker does not return leaves
				// the grid.
				fItems.RaiseListChangedEvents = false;
				fItems.Clear();
				fItems.AddRange(lLinkedItems);
				fItems.RaiseListChangedEvents = true;

				theList.EndUpdate();
				fItems.ResetBindings();
				theList.RefreshDataSource();

				RefreshCountsInfo();
			}
		}
		
		private void theListView_RowClick(object sender, RowClickEventArgs e)
		{
			// Only a double-click with a selected row opens the editor; a single click just
			// selects the row.
			if (e.Clicks > 1 && GetSelectedItem() != null)
			{
				EditSelectedItem();
			}
		}

		private LinkItem GetSelectedItem()
		{
			return DxGridUtils.GetSelectedRowObject(theListView) as LinkItem;
		}
		private void EditSelectedItem()
		{
			LinkItem lItem = GetSelectedItem();
			if (lItem == null) return;

			// LinkItemForm edits the item in place. OK repaints the grid and recounts, because the
			// decision or severity may have changed. Link sends this one item to the linker
			// immediately.
			LinkItemForm.TData lData = new LinkItemForm.TData()
			{
				Item = lItem
				, Linker = fLinker
			};
			LinkItemForm.Execute(lData);
			switch (lData.Result)
			{
				case LinkItemForm.EnResult.OK:
					theListView.RefreshData();
					RefreshCountsInfo();
					break;

				case LinkItemForm.EnResult.Link:
					LinkItemImmediate(lItem);
					break;

				default:
					break;
			}
		}
		/// <summary>
		/// Runs a one-item batch with no progress window and ignores the returned list. A row with
		/// no file persons left to link is removed; otherwise it is repainted. The counts are
		/// recomputed in both cases.
		/// </summary>
		private void LinkItemImmediate(LinkItem aItem)
		{
			if (aItem == null) return;

			LinkItem[] lItems = new LinkItem[] { aItem };
			PfrLinker.LinkBatch lBatch = fLinker.MakeLinkBatch(lItems);
			fLinker.ExecuteLinkBatch(lBatch, null);
			if (!aItem.HasAnyFilePersonsToLink())
			{
				RemoveItemFromVisualList(aItem);
			}
			else
			{
				theListView.RefreshData();
			}
			RefreshCountsInfo();
		}
		private void RemoveItemFromVisualList(LinkItem aItem)
		{
			if (aItem == null) return;

			// The item is removed only if it is found, so an item that is already gone is ignored.
			int lIndx = fItems.XIndexOfRef(aItem);
			if (lIndx >= 0)
			{
				fItems.RemoveAt(lIndx);
			}
		}

		private void LinkThis(IEnumerable<LinkItem> aItems)
		{
			PfrLinker.LinkBatch lBatch = fLinker.MakeLinkBatch(aItems);
			ExecuteBatch(lBatch);
		}

		private void theLinkAllOK_Click(object sender, EventArgs e)
		{
			// Takes every row whose decision is neither DontLink nor None and whose severity
			// compares no higher than OK. This button links at once, with no confirmation and no
			// message when nothing qualifies.
			List<LinkItem> lItems = fItems.Where
			(
				(x) => x.Decision != EnLinkDecision.DontLink 
				&& x.Decision != EnLinkDecision.None
				&& LinkItem.CompareSeverity(x.Severity, EnLinkSeverity.OK) <= 0
			).ToList();

			LinkThis(lItems);
		}
		private void theLinkAllLightWarnings_Click(object sender, EventArgs e)
		{
			// Same selection as the OK button, but the threshold is LightWarning, so rows at OK
			// and at LightWarning both qualify.
			List<LinkItem> lItems = fItems.Where
			(
				(x) => x.Decision != EnLinkDecision.DontLink
				&& x.Decision != EnLinkDecision.None
				&& LinkItem.CompareSeverity(x.Severity, EnLinkSeverity.LightWarning) <= 0
			).ToList();

			int lCnt = lItems.Count;
			if (lCnt > 0)
			{
				// The count is worded through Lingua's unit forms, for example 1 элемент, 3
				// элемента, 5 элементов. Answering No cancels; an empty selection shows an
				// information box and links nothing.
				if (!OiDialogs.YesNoMsgBox("Связывать " + Lingua.ToStringWithUnit(lCnt, "элемент", "элемента", "элементов") + " со справочником сотрудников?", cStdTitle, MessageBoxDefaultButton.Button1))
				{
					return;
				}
			}
			else
			{
				OiDialogs.InfoMsgBox("Элементы, пригодные для связывания по указанным условиям, отсутствуют.", cStdTitle);
				return;
			}

			LinkThis(lItems);
		}
		private void theLinkAllWarnings_Click(object sender, EventArgs e)
		{
			// The threshold is Warning, so rows at OK, LightWarning and Warning qualify; the
			// confirmation flow matches the light-warning button.
			List<LinkItem> lItems = fItems.Where
			(
				(x) => x.Decision != EnLinkDecision.DontLink
				&& x.Decision != EnLinkDecision.None
				&& LinkItem.CompareSeverity(x.Severity, EnLinkSeverity.Warning) <= 0
			).ToList();

			int lCnt = lItems.Count;
			if (lCnt > 0)
			{
				if (!OiDialogs.YesNoMsgBox("Связывать " + Lingua.ToStringWithUnit(lCnt, "элемент", "элемента", "элементов") + " со справочником сотрудников?", cStdTitle, MessageBoxDefaultButton.Button1))
				{
					return;
				}
			}
			else
			{
				OiDialogs.InfoMsgBox("Элементы, пригодные для связывания по указанным условиям, отсутствуют.", cStdTitle);
				return;
			}

			LinkThis(lItems);
		}

		private void theLinkAll2_Click(object sender, EventArgs e)
		{
			// No severity limit: every row with a decision other than DontLink or None qualifies.
			List<LinkItem> lItems = fItems.Where
			(
				(x) => x.Decision != EnLinkDecision.DontLink
				&& x.Decision != EnLinkDecision.None
			).ToList();

			int lCnt = lItems.Count;
			if (lCnt > 0)
			{
				if (!OiDialogs.YesNoMsgBox("Связывать " + Lingua.ToStringWithUnit(lCnt, "элемент", "элемента", "элементов") + " со справочником сотрудников?", cStdTitle, MessageBoxDefaultButton.Button1))
				{
					return;
				}
			}
			else
			{
				OiDialogs.InfoMsgBox("Элементы, пригодные для связывания по указанным условиям, отсутствуют.", cStdTitle);
				return;
			}

			LinkThis(lItems);
		}
		
		/// <summary>
		/// Each label shows groups / file persons over all of fItems, whatever the filter. For
		/// example, a Warning item with Decision Link and 3 FilePersons adds 1/3 to the total, to
		/// the mid-warning label and to the link label. Bad counts as heavy, and None counts as not
		/// linked. A severity outside the listed cases counts only in the total.
		/// </summary>
		private void RefreshCountsInfo()
		{
			int lCnt = 0;
			int lFileCnt = 0;
			int lCntOK = 0;
			int lCntLightWarns = 0;
			int lCntMidWarns = 0;
			int lCntHeavyWarns = 0;
			int lFileCntOK = 0;
			int lFileCntLightWarns = 0;
			int lFileCntMidWarns = 0;
			int lFileCntHeavyWarns = 0;
			int lCntDecLink = 0;
			int lCntDecNew = 0;
			int lCntDecNoLink = 0;
			int lFileCntDecLink = 0;
			int lFileCntDecNew = 0;
			int lFileCntDecNoLink = 0;

			foreach (LinkItem lItem in fItems)
			{
				lCnt++;
				lFileCnt += lItem.FilePersons.Count;
				
				switch (lItem.Severity)
				{
					case EnLinkSeverity.OK:
						lCntOK++;
						lFileCntOK += lItem.FilePersons.Count;
						break;

					case EnLinkSeverity.LightWarning:
						lCntLightWarns++;
						lFileCntLightWarns += lItem.FilePersons.Count;
						break;

					case EnLinkSeverity.Warning:
						lCntMidWarns++;
						lFileCntMidWarns += lItem.FilePersons.Count;
						break;

					case EnLinkSeverity.HeavyWarning:
					case EnLinkSeverity.Bad:
						lCntHeavyWarns++;
						lFileCntHeavyWarns += lItem.FilePersons.Count;
						break;

					default:
						break;
				}

				switch (lItem.Decision)
				{
					case EnLinkDecision.Link:
						lCntDecLink++;
						lFileCntDecLink += lItem.FilePersons.Count;
						break;

					case EnLinkDecision.CreateNew:
						lCntDecNew++;
						lFileCntDecNew += lItem.FilePersons.Count;
						break;

					case EnLinkDecision.DontLink:
					default:
						lCntDecNoLink++;
						lFileCntDecNoLink += lItem.FilePersons.Count;
						break;
				}
			}


			theAllCount.Text = "Всего: " + lCnt + " / " + lFileCnt;
			theNoWarningsCount.Text = "Без замечаний: " + lCntOK + " / " + lFileCntOK;
			theLightWarningsCount.Text = "С лёгкими замечаниями: " + lCntLightWarns + " / " + lFileCntLightWarns;
			theMidWarningsCount.Text = "Со средними замечаниями: " + lCntMidWarns + " / " + lFileCntMidWarns;
			theHeavyWarningsCount.Text = "С серьёзными замечаниями: " + lCntHeavyWarns + " / " + lFileCntHeavyWarns;

			theDecLinkCount.Text = "Связывать: " + lCntDecLink + " / " + lFileCntDecLink;
			theDecNew.Text = "Новая запись: " + lCntDecNew + " / " + lFileCntDecNew;
			theDecNoLink.Text = "Не связывать: " + lCntDecNoLink + " / " + lFileCntDecNoLink;
		}

		/// <summary>
		/// The fast path shows every row when both "Все" boxes are checked. Otherwise the severity
		/// test and the decision test are ANDed. For example, with only light warnings and Link
		/// checked, a LightWarning row whose decision is CreateNew is hidden. If "Все" is unchecked
		/// by hand and no severity box is checked, every row with a listed severity is hidden. A
		/// decision of None passes the decision test.
		/// </summary>
		private void theListView_CustomRowFilter(object sender, RowFilterEventArgs e)
		{
			if (fFilter_OffWarnings && fFilter_OffDecision)
			{
				e.Visible = true;
				e.Handled = true;
				return;
			}

			bool lVisible = true;
			// A source row outside fItems is shown rather than read, which avoids an index error.
			if (e.ListSourceRow < 0 || e.ListSourceRow >= fItems.Count)
			{
				e.Visible = true;
				e.Handled = true;
				return;
			}
			LinkItem lItem = fItems[e.ListSourceRow];

			if (!fFilter_OffWarnings)
			{
				switch (lItem.Severity)
				{
					case EnLinkSeverity.OK:
						lVisible &= fFilter_NoWarnings;
						break;

					case EnLinkSeverity.LightWarning:
						lVisible &= fFilter_LightWarnings;
						break;

					case EnLinkSeverity.Warning:
						lVisible &= fFilter_MidWarnings;
						break;

					case EnLinkSeverity.Bad:
					case EnLinkSeverity.HeavyWarning:
						lVisible &= fFilter_HeavyWarnings;
						break;

					default:
						break;
				}
			}

			if (lVisible && !fFilter_OffDecision)
			{
				switch (lItem.Decision)
				{
					case EnLinkDecision.Link:
						lVisible &= fFilter_LinkDecision;
						break;

					case EnLinkDecision.CreateNew:
						lVisible &= fFilter_NewDecision;
						break;

					case EnLinkDecision.DontLink:
						lVisible &= fFilter_NoLinkDecision;
						break;

					default:
						break;
				}
			}

			e.Visible = lVisible;
			e.Handled = true;
		}

		/// <summary>
		/// Checking a specific severity box unchecks "Все". Unchecking a box never re-checks "Все",
		/// so the filter can end up selecting nothing.
		/// </summary>
		private void theNoWarningsCount_CheckedChanged(object sender, EventArgs e)
		{
			if (fFilterLocked) return;

			fFilterLocked = true;
			if (theNoWarningsCount.Checked)
			{ 
				theOffWarning.Checked = false;
			}
			fFilterLocked = false;

			RefreshFilter();
		}
		/// <summary>
		/// Copies every box into the fields read by CustomRowFilter, then RefreshData makes the
		/// grid apply the filter again.
		/// </summary>
		private void RefreshFilter()
		{
			fFilter_OffWarnings = theOffWarning.Checked;
			fFilter_NoWarnings = theNoWarningsCount.Checked;
			fFilter_LightWarnings = theLightWarningsCount.Checked;
			fFilter_MidWarnings = theMidWarningsCount.Checked;
			fFilter_HeavyWarnings = theHeavyWarningsCount.Checked;
			fFilter_OffDecision = theOffDecision.Checked;
			fFilter_LinkDecision = theDecLinkCount.Checked;
			fFilter_NewDecision = theDecNew.Checked;
			fFilter_NoLinkDecision = theDecNoLink.Checked;
			
			theListView.RefreshData();
		}
		/// <summary>
		/// Checking "Все" clears the four severity boxes under the lock, so their handlers skip,
		/// and the filter is rebuilt once at the end.
		/// </summary>
		private void theOffWarning_CheckedChanged(object sender, EventArgs e)
		{
			if (fFilterLocked) return;

			fFilterLocked = true;
			if (theOffWarning.Checked)
			{
				theNoWarningsCount.Checked = false;
				theLightWarningsCount.Checked = false;
				theMidWarningsCount.Checked = false;
				theHeavyWarningsCount.Checked = false;
			}
			fFilterLocked = false;

			RefreshFilter();
		}
		/// <summary>
		/// Same rule as the other severity boxes: checking this box turns off "Все" for severity.
		/// </summary>
		private void theLightWarningsCount_CheckedChanged(object sender, EventArgs e)
		{
			if (fFilterLocked) return;

			fFilterLocked = true;
			if (theLightWarningsCount.Checked)
			{
				theOffWarning.Checked = false;
			}
			fFilterLocked = false;

			RefreshFilter();
		}
		private void theMidWarningsCount_CheckedChanged(object sender, EventArgs e)
		{
			if (fFilterLocked) return;

			fFilterLocked = true;
			if (theMidWarningsCount.Checked)
			{
				theOffWarning.Checked = false;
			}
			fFilterLocked = false;

			RefreshFilter();
		}
		private void theHeavyWarningsCount_CheckedChanged(object sender, EventArgs e)
		{
			if (fFilterLocked) return;

			fFilterLocked = true;
			if (theHeavyWarningsCount.Checked)
			{
				theOffWarning.Checked = false;
			}
			fFilterLocked = false;

			RefreshFilter();
		}
		/// <summary>
		/// Checking "Все" for decisions clears the three decision boxes under the lock, then
		/// rebuilds the filter once.
		/// </summary>
		private void theOffDecision_CheckedChanged(object sender, EventArgs e)
		{
			if (fFilterLocked) return;

			fFilterLocked = true;
			if (theOffDecision.Checked)
			{
				theDecLinkCount.Checked = false;
				theDecNew.Checked = false;
				theDecNoLink.Checked = false;
			}
			fFilterLocked = false;

			RefreshFilter();
		}
		/// <summary>
		/// Checking a specific decision box turns off the decision "Все" box.
		/// </summary>
		private void theDecLinkCount_CheckedChanged(object sender, EventArgs e)
		{
			if (fFilterLocked) return;

			fFilterLocked = true;
			if (theDecLinkCount.Checked)
			{
				theOffDecision.Checked = false;
			}
			fFilterLocked = false;

			RefreshFilter();
		}
		private void theDecNew_CheckedChanged(object sender, EventArgs e)
		{
			if (fFilterLocked) return;

			fFilterLocked = true;
			if (theDecNew.Checked)
			{
				theOffDecision.Checked = false;
			}
			fFilterLocked = false;

			RefreshFilter();
		}
		/// <summary>
		/// Same rule for the "do not link" decision box.
		/// </summary>
		private void theDecNoLink_CheckedChanged(object sender, EventArgs e)
		{
			if (fFilterLocked) return;

			fFilterLocked = true;
			if (theDecNoLink.Checked)
			{
				theOffDecision.Checked = false;
			}
			fFilterLocked = false;

			RefreshFilter();
		}
	}  //class LinkFirstResultsForm : DevExpress.XtraEditors.XtraForm
}
