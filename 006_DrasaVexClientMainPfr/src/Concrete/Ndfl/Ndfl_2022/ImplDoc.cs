/*
 * Implements the document-level behaviour of the 6-NDFL report in its 2022 layout: the subdocument
 * list columns, checker, exporter, recalcer, importers, mass editor and four extra editor
 * commands. GetEditorMenus declares the commands by name, OnEditorOpen sets Enabled on three of
 * them from the editor's read-only state, and OnMenuItemClick routes each name to a Do* method.
 * Each Do* method returns at once on a read-only editor and commits pending edits before working
 * through the editor's DocContext. The renumber and recalc commands read and save Ndfl6Data2022
 * subdocuments of the "main" volume one by one, and every Do* method ends by notifying the editor
 * that this volume changed.
 */
using DevExpress.Utils;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.Client.Main.Pfr.Check.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.Ndfl;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import.Ndfl;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2022;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.UserInterface;
using System.Windows.Forms;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
/// <summary>
/// Сведения о доходах и НДФЛ в формате 2022 года
/// (применяется и для последующих периодов до изменения структуры)
/// </summary>
	internal class ImplDoc : IPfrDocImplementer
	{
		/// <summary>
		/// Menu item names shared by GetEditorMenus, OnEditorOpen and the OnMenuItemClick switch,
		/// so each must stay distinct from the others.
		/// </summary>
		public const string cMenuName_RenumSheets = "biNdflRenumSheets";
		public const string cMenuName_MergeSheets = "biNdflMergeSheets";
		public const string cMenuName_RecalcTaxesThreshold = "biNdflRecalcTaxesThreshold";
		public const string cMenuName_ImportExcel = "biNdflExcelImport";

		/// <summary>
		/// Volume code used for subdocument queries, change notifications, mass editing and CFOD;
		/// ImplSubDoc also compares against it when deciding raw export.
		/// </summary>
		public const string cMainVolumeCode = "main";


		public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume)
		{
			var rColumns = new SubDocColumns();
			rColumns.AddStdCaption(200);
			// The sheet number column uses StableToString, with both header and cells centered.
			rColumns.Add(new SubDocColumn("Num") { Expr = x => x.Num.StableToString(), Caption = "№ спр", Width = 60,
				ColumnAlignment = HorzAlignment.Center, HeaderAlignment = HorzAlignment.Center });
			return rColumns;
		}

		public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume) => PfrSubDocType.Ndfl6Data2022;

		PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs() => cSolvUsableSubDocs;

		/// <summary>
		/// Subdocument types offered for this use; only Ndfl2022 is listed here, while new persons
		/// get Ndfl6Data2022.
		/// </summary>
		private static readonly PfrSubDocType[] cSolvUsableSubDocs = {
			PfrSubDocType.Ndfl2022,
		};

		public void AddNecessarySubDocs(PfrDocContext aDocContext)
		{
			// Adds the special subdocument keyed "static" only when it is absent, so repeated
			// calls do not duplicate it.
			aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.Ndfl6Data2022);
		}

		ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod() => ExporterCheckMethod.CheckExportedBySchema;

		public bool CanCheck() => true;
		public IPfrDocChecker GetChecker() => new Check_Ndfl_2022();

		public bool CanExport() => true;
		public IPfrExportMaster GetExporter() => new Master_Ndfl_2022();

		public bool CanXsdCheck() => true;

		public bool CanRecalc() => true;
		public IPfrDocRecalcer GetRecalcer() => new Recalc_Ndfl_2022();


		public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext)
		{
			return new List<PfrMenuItem>()
			{
				new PfrMenuItem()
				{
					Name = cMenuName_RenumSheets,
					Caption = "Перенумеровать справки",
					Links = new List<PfrMenuLink>()
					{
						new PfrMenuLink() { Path = "@doc", BeforeItem = "biUnitAndRegDate", BeginGroup = true },
					},
				},
				new PfrMenuItem()
				{
					Name = cMenuName_MergeSheets,
					Caption = "Слияние справок ...",
					Links = new List<PfrMenuLink>()
					{
						new PfrMenuLink() { Path = "@doc", BeforeItem = "biUnitAndRegDate", BeginGroup = false },
					},
				},
				new PfrMenuItem()
				{
					Name = cMenuName_RecalcTaxesThreshold,
					Caption = "Пересчитать превышение по прогрессивной шкале",
					Links = new List<PfrMenuLink>()
					{
						new PfrMenuLink() { Path = "@doc", BeforeItem = "biUnitAndRegDate", BeginGroup = false },
					},
				},
				new PfrMenuItem()
				{
					Name = cMenuName_ImportExcel,
					Caption = "Импортировать из Excel Разделы 1-2 и Справки о доходах ...",
					Links = new List<PfrMenuLink>()
					{
						new PfrMenuLink() { Path = "@doc", BeforeItem = "biUnitAndRegDate", BeginGroup = true },
					},
				},
			};
		}

		public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext)
		{
			// Null means this document adds no popup menu items.
			return null;
		}


		public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled)
		{
			// rHandled is set only for the four names below; any other name is left unhandled for
			// other handlers.
			switch (aName)
			{
				case cMenuName_RenumSheets:
					DoRenumSheets(aArgs.Editor);
					rHandled = true;
					break;
				case cMenuName_MergeSheets:
					DoMergeSheets(aArgs.Editor);
					rHandled = true;
					break;
				case cMenuName_RecalcTaxesThreshold:
					DoRecalcTaxesThreshold(aArgs.Editor);
					rHandled = true;
					break;
				case cMenuName_ImportExcel:
					DoImportExcel(aArgs.Editor);
					rHandled = true;
					break;
			}
		}

		public void OnEditorOpen(PfrEditorSide aEditor)
		{
			// GetMenuByName relies on the items created by GetEditorMenus being present under
			// these names.
			aEditor.GetMenuByName(cMenuName_RenumSheets).Enabled = !aEditor.ReadOnly;
			aEditor.GetMenuByName(cMenuName_ImportExcel).Enabled = !aEditor.ReadOnly;
			aEditor.GetMenuByName(cMenuName_MergeSheets).Enabled = !aEditor.ReadOnly;
		}

		public void OnEditorClosing(PfrEditorSide aEditor)
		{
		}

		private void DoRenumSheets(PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly) return;

			// Committing first saves in-editor changes, so the subdocuments read from DocContext
			// below are current.
			aEditor.CommitPfrEditing();

			// Последний номер справки в предыдущей корректировке
			int dLastSheetNum = 0;

			Guid? dLastErrCorrId = null;
			// For a correction, numbering continues after the previous adjustment: if its highest
			// sheet number is 12, the dialog proposes 13.
			if (aEditor.Doc.IsCorrection())
			{
				dLastErrCorrId = WcfDocQueries.GetPrevAdjustment_Solo(aEditor.Doc.ID);
			}

			if (dLastErrCorrId != null)
			{
				dLastSheetNum = WcfPfrFormQueries.Ndfl2022_GetMaxSheetNum_Solo(dLastErrCorrId.Value);
			}

			// Диалог
			int dStartNum = RenumSheetOptionsForm.Execute(dLastSheetNum + 1);
			// A zero or negative result from the dialog means the user cancelled.
			if (dStartNum <= 0)
				return;
			// Starts one below the chosen number because it is incremented before each assignment:
			// start 13 gives the first sheet 13 and the next 14.
			int dNumToSet = dStartNum - 1;

			// Обойти все справки
			aEditor.DocContext.FindVolumeByCode(cMainVolumeCode);
			var dCollection = aEditor.DocContext.QuerySubdocs(cMainVolumeCode, new List<PfrSubDocType>()
			{
				PfrSubDocType.Ndfl6Data2022,
			});
			foreach (SubDocBaseItem dEntry in dCollection)
			{
				// Определить тип корректировки нужной справки
				if (dEntry.SubDocType == PfrSubDocType.Ndfl6Data2022)
				{
					var dRec = aEditor.DocContext.ReadSubDoc(dEntry.ID, true) as RootRec;
					// Only sheets with correction type Source get a new number; other sheets keep
					// theirs and do not consume a number.
					if (dRec.CorrType == PfrCorrType.Source)
					{
						// Установить очередной номер
						dNumToSet++;
						dRec.SheetNum = dNumToSet;
						aEditor.DocContext.SaveExistingSubDoc(dEntry.ID, dRec);
					}
				}
			}

			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
		}

		private void DoMergeSheets(PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly) return;

			aEditor.CommitPfrEditing();

			NdflMerger_2022.AskAndMerge(aEditor.Doc, aEditor.DocContext);

			aEditor.NotifyVolumeChanged(cMainVolumeCode, true);
		}

		private void DoRecalcTaxesThreshold(PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly) return;

			aEditor.CommitPfrEditing();

			// The confirmation text states the rule applied: taxable income above 5 million at 13%
			// is moved to 15%, never back.
			string dConfirmText = "Будет произведена проверка всех имеющихся в документе сведений о доходах на превышение суммы облагаемого дохода выше 5 млн. руб. при ставке 13%.\r\n"
				+ "При наличии превышения излишек дохода будет перенесен на ставку 15%. Обратный перенос (со ставки 15% на 13%) не производится."
				;
			if (!OiDialogs.YesNoMsgBox(dConfirmText, "Перерасчет превышения по прогрессивной шкале", MessageBoxDefaultButton.Button1))
				return;

			int dAllSubDocsCount = 0;
			int dAffectedSubDocsCount = 0;
			// Runs the recalculation under a progress window with Stop enabled; the two counts
			// come back through the captured locals and are shown afterwards.
			ProgressManager.Execute((x) => IntRecalcTaxesThreshold(aEditor, x, out dAllSubDocsCount, out dAffectedSubDocsCount),
				"Перерасчет превышения по прогрессивной шкале ...", (Image)null, true);

			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);

			OiDialogs.InfoMsgBox($"Обработано сведений: {dAllSubDocsCount}.\r\nИзменено из-за превышения: {dAffectedSubDocsCount}.",
				"Перерасчет превышения по прогрессивной шкале");
		}

		/// <summary>
		/// Counts every Ndfl6Data2022 subdocument visited and saves a subdocument only when
		/// RecalcTaxesThreshold_DiscreteRates reports a change.
		/// </summary>
		private void IntRecalcTaxesThreshold(PfrEditorSide aEditor, IProgressBlock aProgress, out int rAllSubDocsCount, out int rAffectedSubDocsCount)
		{
			rAllSubDocsCount = 0;
			rAffectedSubDocsCount = 0;

			aEditor.DocContext.FindVolumeByCode(cMainVolumeCode);
			var dCollection = aEditor.DocContext.QuerySubdocs(cMainVolumeCode, new List<PfrSubDocType>()
			{
				PfrSubDocType.Ndfl6Data2022,
			}, false);

			aProgress.IsProgressBarVisible = true;
			aProgress.StopEnabled = true;

			try
			{
				// When the user stops, the exception passed here ends the loop and the catch below
				// swallows it, so subdocuments already saved stay saved and the counts reflect
				// only the processed part.
				foreach (SubDocBaseItem dEntry in ProgressManager.IterateWithProgress<SubDocBaseItem>(dCollection, aProgress, new OiUserBreakException()))
				{
					if (dEntry.SubDocType == PfrSubDocType.Ndfl6Data2022)
					{
						var dRec = aEditor.DocContext.ReadSubDoc(dEntry.ID, true) as RootRec;

						if (dRec.RecalcTaxesThreshold_DiscreteRates())
						{
							rAffectedSubDocsCount++;
							aEditor.DocContext.SaveExistingSubDoc(dEntry.ID, dRec);
						}

						rAllSubDocsCount++;
					}
				}
			}
			catch (OiUserBreakException)
			{
			}
		}

		private void DoImportExcel(PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly) return;

			aEditor.CommitPfrEditing();

			// Импорт
			IExcelImport_Ndfl dImporter = null;
			// Periods of 2023 and later use the 2023 Excel importer; earlier periods use the 2022
			// one.
			if (aEditor.Doc.Period.Year >= 2023)
			{
				dImporter = new ExcelImport_Ndfl_2023();
			}
			else
			{
				dImporter = new ExcelImport_Ndfl_2022();
			}

			ImportResult dResult = dImporter.AskAndImportFileToDocument_Q4(aEditor.Doc, null);
			// A null result is treated as a cancelled import: nothing is reloaded, notified or
			// shown.
			if (dResult == null) return;

			// Мягкий перезачит
			bool dAnyDocImported = dResult != null && dResult.ImportedDocsCount() > 0;
			bool dNeedToReload = dResult != null && dResult.NeedReloadsCount() > 0;
			// The editor reloads the document only when something was imported or a reload was
			// requested, and only if it implements IImportToEditorHost; DoEvents lets pending UI
			// work from the reload run before the volume notification.
			if (dAnyDocImported || dNeedToReload)
			{
				var dImportToEditorHost = aEditor.Editor as IImportToEditorHost;
				if (dImportToEditorHost != null)
				{
					dImportToEditorHost.ReloadDocumentNeeded();
					Application.DoEvents();
				}
			}
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);

			// Только сообщения
			ImportResultsForm.ExecuteFromDocEditor(dResult, ImportResultsForm.Opts.None);
		}


		public bool CanMassEdit(string aVolumeCode)
		{
			if (aVolumeCode == cMainVolumeCode) return true;
			return false;
		}

		public IPfrMassEditor GetMassEditor(string aVolumeCode)
		{
			// A mass editor exists only for the main volume; other codes get null, matching
			// CanMassEdit.
			if (aVolumeCode == cMainVolumeCode) return new MEEditor();
			return null;
		}

		public bool CanCfod(PfrDocContext aDocContext)
		{
			return true;
		}

		public IPfrCfodExecutor GetCfodExecutor()
		{
			var dRes = new GenericCfodExecutor();
			dRes.VolumeCode = cMainVolumeCode;
			// Null is passed because GetSubDocsListColumns does not use its volume argument.
			dRes.SubDocListColumns = GetSubDocsListColumns(null);
			dRes.MassEditor = GetMassEditor(dRes.VolumeCode);
			return dRes;
		}

		public string GetPfrErrorsTabName() => "Справки о доходах";

		public bool CanImportToDocument() => true;

		public void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask)
		{
			// Only files whose names match this pattern are offered for import; the same mask is
			// repeated in the filter caption.
			rFilterMask = "NO_NDFL6.2_*.xml";
			rFilterName = "Файлы сведений 6-НДФЛ (" + rFilterMask + ")";
		}

		public IPfrImportBase GetImporterToDocument() => new Import_Ndfl_2022();

		public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
		{
			// Returns 1 January of the report year, e.g. period year 2023 gives 2023-01-01; null
			// when there is no document or the year is not positive.
			if (aDocContext != null && aDocContext.Doc != null
					&& aDocContext.Doc.Period.Year > 0)
			{
				return new DateTime(aDocContext.Doc.Period.Year, 1, 1);
			}

			return null;
		}

		public bool CanRawImportToDocument() => true;
		public IPfrRawImportBase GetRawImporterToDocument() => new RawImport_Ndfl_2022();


		PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking() => PfrSubDocType.Ndfl6Data2022;

		bool IPfrDocImplementer.CanRawExport() => true;
		IPfrRawExportBase IPfrDocImplementer.GetRawExporter() => new PfrRawCommonExporter();
	}
}
