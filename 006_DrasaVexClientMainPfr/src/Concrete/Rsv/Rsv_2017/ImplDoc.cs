/*
 * Defines how the editor handles documents built from RsvData2017 sub-documents. It supplies the
 * list columns, the sub-document types, the checker, exporter, recalculator, importer, mass editor
 * and CFOD executor, and two editor menu actions. GetEditorMenus adds the menu items, OnEditorOpen
 * enables them only in writable editors, and OnMenuItemClick sends each item name to DoRenumSheets
 * or DoRecalcBase. Each action first commits pending edits. It then queries the RsvData2017
 * sub-documents of the "main" volume, reads and saves each one through the document context, and
 * finally notifies the editor that the volume changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Y2017;
using DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2017;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
	/// <remarks>Класс только для внутреннего использования</remarks>
	internal class ImplDoc : IPfrDocImplementer
	{
		/// <summary>
		/// Volume code used for mass editing, CFOD and both menu actions; CanMassEdit and
		/// GetMassEditor accept only this value.
		/// </summary>
		public const string cMainVolumeCode = "main";
		/// <summary>
		/// GetSolvUsableSubDocs returns this same array instance on every call.
		/// </summary>
		private static readonly PfrSubDocType[] cSolvUsableSubDocs = new PfrSubDocType[]
		{
			PfrSubDocType.Rsv17_Main,
		};

		/// <summary>
		/// These names link the items built in GetEditorMenus to the lookups in OnEditorOpen and
		/// the switch in OnMenuItemClick.
		/// </summary>
		public const string cMenuName_RenumSheets = "biRsvRenumSheets";
		public const string cMenuName_RecalcBase = "biRsvRecalcBaseAndTax";

		#region IPfrDocImplementer Members

		/// <summary>
		/// Описание колонок для таблицы МЭ
		/// </summary>
		public SubDocColumns GetSubDocsListColumns(DrasaVex.Client.Main.Pfr.Volume.IVolumeContext aVolume)
		{
			// The standard caption column comes first, then the sheet number and the correction
			// number, both 60 wide and centred. Each row is cast to ISubDocExItem, so every row
			// must implement it.
			var rCols = new SubDocColumns();
			rCols.AddStdCaption();
			rCols.Add(new SubDocColumn("Num")
			{
				Expr = x => ((ISubDocExItem)x).Num.StableToString(),
				Caption = "№ свед",
				Width = 60,
				ColumnAlignment = DevExpress.Utils.HorzAlignment.Center,
				HeaderAlignment = DevExpress.Utils.HorzAlignment.Center,
			});
			rCols.Add(new SubDocColumn("Corr")
			{
				Expr = x => ((ISubDocExItem)x).ExData1,
				Caption = "№ корр",
				Width = 60,
				ColumnAlignment = DevExpress.Utils.HorzAlignment.Center,
				HeaderAlignment = DevExpress.Utils.HorzAlignment.Center,
			});

			return rCols;
		}

		/// <summary>
		/// Тип подотчета, создаваемого по личному ЛС.
		/// </summary>
		public PfrSubDocType GetSubDocTypeForNewPersonAdded(DrasaVex.Client.Main.Pfr.Volume.IVolumeContext aVolume)
		{
			return PfrSubDocType.RsvData2017;
		}

		PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs()
		{
			return cSolvUsableSubDocs;
		}

		public void AddNecessarySubDocs(PfrDocContext aDocContext)
		{
			// The key "static" must match the one ImplSubDoc_Data.PopulateNewSubDoc uses to read
			// this options sub-document when it prefills new records.
			aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.RsvOptions2017);
		}

		ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod()
		{
			return ExporterCheckMethod.CheckExportedBySchema;
		}

		public bool CanCheck()
		{
			return true;
		}

		public IPfrDocChecker GetChecker()
		{
			return new Check_Rsv_2017();
		}

		public bool CanExport()
		{
			return true;
		}

		public Export.IPfrExportMaster GetExporter()
		{
			return new DrasaVex.Client.Main.Pfr.Export.Rsv.Master_Rsv_2017();
		}

		public bool CanXsdCheck()
		{
			return true;
		}

		public bool CanRecalc()
		{
			return true;
		}

		public IPfrDocRecalcer GetRecalcer()
		{
			return new Check.Rsv.Y2017.Recalc_Rsv2017();
		}

		public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext)
		{
			// Both items are linked into the document menu ahead of biUnitAndRegDate; only the
			// first one starts a new group.
			return new List<PfrMenuItem>()
			{
				new PfrMenuItem()
				{
					Name = cMenuName_RenumSheets,
					Caption = "Перенумеровать сведения",
					Links = new List<PfrMenuLink>()
						{
							new PfrMenuLink()
							{
								Path = "@doc",
								BeforeItem = "biUnitAndRegDate",
								BeginGroup = true,
							},
						},
				},
				new PfrMenuItem()
				{
					Name = cMenuName_RecalcBase,
					Caption = "Пересчитать базу и сумму взносов",
					Links = new List<PfrMenuLink>()
						{
							new PfrMenuLink()
							{
								Path = "@doc",
								BeforeItem = "biUnitAndRegDate",
							},
						},
				},
			};
		}

		public List<PfrMenuItem> GetPopupMenus(Volume.PopupMenuContext aContext)
		{
			return null;
		}

		public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled)
		{
			// Any other name leaves rHandled as it was passed in.
			switch (aName)
			{
				case cMenuName_RenumSheets:
					this.DoRenumSheets(aArgs.Editor);
					rHandled = true;
					break;
				case cMenuName_RecalcBase:
					this.DoRecalcBase(aArgs.Editor);
					rHandled = true;
					break;
			}
		}

		public void OnEditorOpen(PfrEditorSide aEditor)
		{
			// The GetMenuByName results are used without a null check, so both items from
			// GetEditorMenus must exist in the editor.
			aEditor.GetMenuByName(cMenuName_RenumSheets).Enabled = !aEditor.ReadOnly;
			aEditor.GetMenuByName(cMenuName_RecalcBase).Enabled = !aEditor.ReadOnly;
		}

		public void OnEditorClosing(PfrEditorSide aEditor)
		{
		}

		public bool CanMassEdit(string aVolumeCode)
		{
			if (aVolumeCode == cMainVolumeCode)
				return true;
			else
				return false;
		}

		public IPfrMassEditor GetMassEditor(string aVolumeCode)
		{
			if (aVolumeCode == cMainVolumeCode)
				return new MEEditor();
			else
				return null;
		}

		public bool CanCfod(DrasaVex.Client.Main.Pfr.SDCore.PfrDocContext aDocContext)
		{
			return true;
		}

		public IPfrCfodExecutor GetCfodExecutor()
		{
			// The executor reuses the document's own volume code, columns and mass editor. Passing
			// null as the volume works because GetSubDocsListColumns never reads it.
			var rCfod = new GenericCfodExecutor();
			rCfod.VolumeCode = cMainVolumeCode;
			rCfod.SubDocListColumns = GetSubDocsListColumns(null);
			rCfod.MassEditor = GetMassEditor(rCfod.VolumeCode);
			return rCfod;
		}

		public string GetPfrErrorsTabName()
		{
			return "Раздел 3";
		}

		public bool CanImportToDocument()
		{
			return true;
		}

		/// <summary>
		/// Фильтры для выбора файлов для импорта в документ, соотв. этой отчетной форме (и, возможно, дате)
		/// </summary>
		public void GetFiltersForImport(DrasaVex.Client.Main.Common.Records.DocSlot aDoc,
			out String rFilterName, out String rFilterMask)
		{
			rFilterMask = "NO_RASCHSV_*.xml";
			rFilterName = "Файлы сведений РСВ (" + rFilterMask + ")";
		}

		public IPfrImportBase GetImporterToDocument()
		{
			return new DrasaVex.Client.Main.Pfr.Import.Rsv.Import_Rsv_2017();
		}

		private void DoRenumSheets(PfrEditorSide aEditor)
		{
			// This matches the disabled menu state that OnEditorOpen sets for read-only editors.
			if (aEditor.ReadOnly)
				return;

			// Pending editor changes are committed before any sub-document is read or saved.
			aEditor.CommitPfrEditing();

			bool dIsCorrection = aEditor.Doc.IsCorrection();
			string tMsg = null;
			// A correction renumbers only sheets whose correction number is zero and keeps the
			// rest. Otherwise every sheet is renumbered from 1.
			if (dIsCorrection)
				tMsg = "Все сведения, имеющие нулевой номер корректировки, будут перенумерованы последовательно, начиная с первого свободного номера (определяется по предыдущим уточнениям)."
					+ "\r\n\r\nСведения с ненулевым номером корректировки изменены не будут."
					+ "\r\n\r\nВыполнить перенумерование сведений?";
			else
				tMsg = "Все сведения будут перенумерованы последовательно, начиная с номера 1."
					+ "\r\n\r\nВыполнить перенумерование сведений?";

			if (!OiDialogs.YesNoMsgBox(tMsg, "Перенумерование сведений", MessageBoxDefaultButton.Button1))
				return;

			var tQueryRes =
				aEditor.DocContext.QuerySubdocs(cMainVolumeCode, new List<PfrSubDocType>() { PfrSubDocType.RsvData2017 }, true);

			int dStartNum;
			int dInitialStartNum = 1;
			if (dIsCorrection)
			{
				// Only for a correction is the first free number taken from a server query for
				// this stream, period and document; otherwise numbering starts at 1.
				dInitialStartNum = WcfPfrFormQueries.Rsv2017_GetStartSheetNumForRenumbering_Solo(
					aEditor.Doc.Stream.ID, aEditor.Doc.Period.ID, aEditor.Doc.ID, true);
			}

			dStartNum = dInitialStartNum;
			int dCount = 0;
			// Example: in a correction whose start number is 5, sheets with CorrNum 0, 2, 0 are
			// handled so that the first gets 5, the second is kept and the third gets 6. dCount
			// ends at 2 and the message reports numbers 5 to 6.
			foreach (var item in tQueryRes)
			{
				if (item.SubDocType == PfrSubDocType.RsvData2017)
				{
					var tSubdoc = aEditor.DocContext.ReadSubDoc(item.ID, true) as RootRec;
					if (dIsCorrection && tSubdoc.CorrNum == 0
						|| !dIsCorrection)
					{
						tSubdoc.SheetNum = dStartNum;
						aEditor.DocContext.SaveExistingSubDoc(item.ID, tSubdoc);
						dStartNum++;
						dCount++;
					}
				}
			}

			// The volume is refreshed even when no sheet was renumbered.
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
			if (dCount > 0)
				OiDialogs.InfoMsgBox("Перенумеровано сведений: " + dCount.ToString()
					+ ". Использованы номера с " + dInitialStartNum.ToString()
					+ " по " + (dStartNum - 1).ToString() + ".", "Перенумерование сведений");
			else
				OiDialogs.InfoMsgBox("Сведения, доступные для перенумерации, отсутствуют.", "Перенумерование сведений");
		}

		private void DoRecalcBase(PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly)
				return;

			aEditor.CommitPfrEditing();

			// A null result ends the action before anything is recalculated.
			var tOptions = RecalcBaseOptionsForm_2017.Execute();
			if (tOptions == null)
				return;

			bool dRes = false;
			// dRes is set inside the lambda, and it stays false when IntRecalcBase returns false
			// after a stop, so no success message is shown.
			ProgressManager.Execute((x) => { dRes = IntRecalcBase(aEditor, tOptions.RecalcType, x); }, "Пересчет базы и суммы взносов", null, true);

			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
			if (dRes)
				OiDialogs.InfoMsgBox("Пересчет произведен.", "Пересчет базы и суммы взносов");
		}

		private bool IntRecalcBase(PfrEditorSide aEditor, EnRsvRecalcBase aRecalcType, UserInterface.IProgressBlock aProgress)
		{
			aProgress.SetAppearance(true, 1, 0);
			aProgress.Caption = "Пересчет базы и суммы взносов";
			aProgress.StopEnabled = true;

			var tDocContext = aEditor.DocContext;
			tDocContext.InvalidateCache();

			var tQueryRes =
				tDocContext.QuerySubdocs(cMainVolumeCode, new List<PfrSubDocType>() { PfrSubDocType.RsvData2017 }, true);

			aProgress.Position = 0.1;
			// The +1 keeps the last position below 1.0, and 0.9 * tCount is computed as a double,
			// so no integer division occurs. With 3 items the positions are 0.325, 0.55 and 0.775.
			int tTotalCount = tQueryRes.Count + 1;
			int tCount = 0;
			foreach (var item in tQueryRes)
			{
				tCount++;
				aProgress.Position = 0.1 + 0.9 * tCount / tTotalCount;
				// The stop check runs before each item, so sub-documents saved before the stop
				// keep their recalculated values when false is returned.
				if (aProgress.IsStopPressed(true))
					return false;

				if (item.SubDocType == PfrSubDocType.RsvData2017)
				{
					var tSubdoc = tDocContext.ReadSubDoc(item.ID, true) as RootRec;
					// Derived values are rebuilt from the calc cache first. For any recalc type
					// other than BaseAndTax or TaxOnly, only the changes made by
					// CalculateAfterLoading are saved.
					tSubdoc.CalculateAfterLoading(tDocContext.CalcCache);
					if (aRecalcType == EnRsvRecalcBase.BaseAndTax)
					{
						tSubdoc.RecalcMainBases();
						tSubdoc.RecalcTaxes();
					}
					else if (aRecalcType == EnRsvRecalcBase.TaxOnly)
					{
						tSubdoc.RecalcTaxes();
					}
					tDocContext.SaveExistingSubDocIfChanged(item.ID, tSubdoc, false);
				}
			}

			return true;
		}

		public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
		{
			// Returns null when the context or its document is missing.
			if (aDocContext != null && aDocContext.Doc != null)
				return aDocContext.Doc.Period.BeginDate;
			else
				return null;
		}

		#endregion IPfrDocImplementer Members

		#region IPfrDocImplementer Members N/U RAW

		/// <summary>
		/// (N/U)
		/// </summary>
		PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking()
		{
			return PfrSubDocType.None;
		}

		/// <summary>
		/// (Не используется)
		/// </summary>
		bool IPfrDocImplementer.CanRawExport()
		{
			return false;
		}

		/// <summary>
		/// (Не используется)
		/// </summary>
		DrasaVex.Client.Main.Pfr.Export.IPfrRawExportBase IPfrDocImplementer.GetRawExporter()
		{
			return null;
		}

		public bool CanRawImportToDocument()
		{
			return false;
		}

		public IPfrRawImportBase GetRawImporterToDocument()
		{
			return null;
		}

		#endregion IPfrDocImplementer N/U RAW

	}
}
