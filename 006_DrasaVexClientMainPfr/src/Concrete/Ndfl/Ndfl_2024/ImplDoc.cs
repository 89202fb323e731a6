/*
 * Connects one document type to the editor host through IPfrDocImplementer. It supplies the
 * subdocument list layout, the checker, exporter, recalculator, importers and mass editor, and a
 * single subdocument type that all per-person features share. It also adds four editor menu items
 * and sends their clicks to private routines that work on the "main" volume. Each of those
 * routines follows the same order: return if the editor is read-only, commit pending edits, walk
 * the subdocuments through DocContext, save the records that changed, notify the volume and write
 * a mass-operation event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Pfr.Check.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.Ndfl;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import.Ndfl;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2024;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.EventLog;
using DrasaVex.Domain.Queries;
using SubDocImpl = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024.ImplSubDoc;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
	/// <summary>
	/// Has no state of its own: every method either builds a new helper object or works only
	/// through the editor and document context it is given.
	/// </summary>
	internal class ImplDoc : IPfrDocImplementer
	{
		public ImplDoc()
			: base()
		{
		}

		#region Константы
		// Два пункта для перенумерации справок и слияния (с одинаковыми адресами для простоты) 
		public const string cMenuName_RenumSheets = "biNdflRenumSheets";
		/// <summary>
		/// The menu name constants are used both as PfrMenuItem.Name in GetEditorMenus and as case
		/// labels in OnMenuItemClick, so a renamed item must change in both places through the
		/// constant.
		/// </summary>
		public const string cMenuName_MergeSheets= "biNdflMergeSheets";

		/// <summary>
		/// OnEditorOpen checks that this item exists before enabling it, unlike the other three
		/// items.
		/// </summary>
		public const string cMenuName_RecalcTaxesThreshold = "biNdflRecalcTaxesThreshold";

		public const string cMenuName_ImportExcel = "biNdflExcelImport";

		// Для документа решается только объем "main"
		public const string cMainVolumeCode = "main";
		#endregion

		#region Методы, переопределяемые из IPfrDocImplementer

		// Возвращает описание списка (вложенного в volume) деклараций: в первом элементе - Caption,
		// в остальных - аналогично для каждой колонки
		public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume)
		{
			// The caption column (width 200) comes first, then the sheet number column;
			// GetCfodExecutor calls this with a null volume, which works because aVolume is never
			// read.
			SubDocColumns retValue = new SubDocColumns();
			retValue.AddStdCaption(200);
			// The number column shows each row's Num converted with StableToString, centred in
			// both header and cells, 60 wide.
			retValue.Add(new SubDocColumn("Num")
			{
				Expr = ((x) => x.Num.StableToString()),
				Caption = "№ спр",
				Width = 60,
				ColumnAlignment = HorzAlignment.Center,
				HeaderAlignment = HorzAlignment.Center,
			});
			return retValue;
		}

		public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume)
		{
			return ImplSubDoc.cSubDocTypeForNewPersonAdded;
		}

		/// <summary>
		/// A single shared static array with one element, returned as the same instance on every
		/// call.
		/// </summary>
		private static readonly PfrSubDocType[] cSolvUsableSubDocs = { ImplSubDoc.cSubDocTypeForNewPersonAdded };

		PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs()
		{
			return cSolvUsableSubDocs;
		}

		public void AddNecessarySubDocs(PfrDocContext aDocContext)
		{
			// Дополнительно, для упрощения дальнейшего кода - добавили 1 справку в многосправочный объем
			aDocContext.AddSpecialSubdocIfAbsent("static", ImplSubDoc.cSubDocTypeForNewPersonAdded);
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
			return new Check_Ndfl_2024();
		}

		public bool CanExport()
		{
			return true;
		}

		public IPfrExportMaster GetExporter()
		{
			return new Master_Ndfl_2024();
		}

		public bool CanXsdCheck()
		{
			return true; // Признак того, что для рассматриваемого типа документов есть проверка по XSD-схемам
		}

		public bool CanRecalc()
		{
			return true; // Признак того, что доступна кнопка Пересчитываеть F9
		}

		public IPfrDocRecalcer GetRecalcer()
		{
			return new Recalc_Ndfl_2024();
		}

		public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext)
		{
			// All four items link into "@doc" before "biUnitAndRegDate"; BeginGroup is set on the
			// first and last items only, so a group break comes before renumbering and before
			// Excel import.
			return new List<PfrMenuItem> {
				new PfrMenuItem()
				{
					Name = cMenuName_RenumSheets,
					Caption = "Перенумеровать справки",
					Links = new List<PfrMenuLink>() {
						new PfrMenuLink()
						{
							Path = "@doc", 
							BeforeItem = "biUnitAndRegDate",
							BeginGroup = true
						}
					}
				}
				, new PfrMenuItem()
					{
						Name = cMenuName_MergeSheets,
						Caption = "Слияние справок ...",
						Links = new List<PfrMenuLink>() 
						{
							new PfrMenuLink()
							{
								Path = "@doc", 
								BeforeItem = "biUnitAndRegDate"
							}
						}
					}
				, new PfrMenuItem()
					{
						Name = cMenuName_RecalcTaxesThreshold,
						Caption = "Пересчитать превышение по прогрессивной шкале",
						Links = new List<PfrMenuLink>() 
						{
							new PfrMenuLink()
							{
								Path = "@doc", 
								BeforeItem = "biUnitAndRegDate"
							}
						}
					}
				, new PfrMenuItem()
					{
						Name = cMenuName_ImportExcel,
						Caption = "Импортировать из Excel Разделы 1-2 и Справки о доходах ...",
						Links = new List<PfrMenuLink>() 
						{
							new PfrMenuLink()
							{
								Path = "@doc", 
								BeforeItem = "biUnitAndRegDate",
								BeginGroup = true
							}
						}
					}
			};
		}

		public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext)
		{
			// No context-menu items are contributed for this document type.
			return null;
		}

		public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled)
		{
			// dYear stays 0 when the editor or its document is null, which sends the click to the
			// 2024 routine; a period year of 2025 or later selects the 2025 routine with its
			// options form.
			var dYear = 0;
			switch (aName)
			{
				// Names not listed here leave rHandled unchanged, so the click remains unhandled
				// for other handlers.
				case cMenuName_RenumSheets: DoRenumSheets(aArgs.Editor); rHandled = true; break;
				case cMenuName_MergeSheets: DoMergeSheets(aArgs.Editor); rHandled = true; break;
				case cMenuName_RecalcTaxesThreshold:
					if (aArgs.Editor != null && aArgs.Editor.Doc != null)
					  dYear = aArgs.Editor.Doc.Period.Year;
					if (dYear <= 2024)
						DoRecalcTaxesThreshold_2024(aArgs.Editor);
					else 
						DoRecalcTaxesThreshold_2025(aArgs.Editor); 
					rHandled = true; break;
				case cMenuName_ImportExcel: DoImportExcel(aArgs.Editor); rHandled = true; break;
			}
		}

		public void OnEditorOpen(PfrEditorSide aEditor)
		{
			// The first three items are fetched without an existence check, so they must be
			// present in the editor's menus.
			aEditor.GetMenuByName(cMenuName_RenumSheets).Enabled = !aEditor.ReadOnly;
			aEditor.GetMenuByName(cMenuName_ImportExcel).Enabled = !aEditor.ReadOnly;
			aEditor.GetMenuByName(cMenuName_MergeSheets).Enabled = !aEditor.ReadOnly;
			if (aEditor.HasMenuWithName(cMenuName_RecalcTaxesThreshold))
			  aEditor.GetMenuByName(cMenuName_RecalcTaxesThreshold).Enabled = !aEditor.ReadOnly;
		}

		public void OnEditorClosing(PfrEditorSide aEditor)
		{
		}
		#endregion

		#region Реализация команд меню
		private void DoRenumSheets(PfrEditorSide aEditor)
		{
			// For a correction document, numbering continues after the highest sheet number of the
			// previous adjustment. Example: that maximum is 12, so the form proposes 13. If the
			// user accepts 13, dNum drops to 12 and the first Source subdocument gets 13, the next
			// 14.
			if (aEditor.ReadOnly)
				return;
			// Commits what is being edited in the grid before the subdocuments are read and
			// rewritten below.
			aEditor.CommitPfrEditing();
			var dNum = 0;
			Guid? dPrevCorrId = null;
			if (aEditor.Doc.IsCorrection())
				dPrevCorrId = WcfDocQueries.GetPrevAdjustment_Solo(aEditor.Doc.ID);
			if (dPrevCorrId.HasValue)
				dNum = WcfPfrFormQueries.Ndfl2024_GetMaxSheetNum_Solo(dPrevCorrId.Value);
			dNum = RenumSheetOptionsForm.Execute(dNum + 1);
			// A result of zero or less from the options form cancels the whole operation.
			if (dNum <= 0)
				return;
			dNum--;
			aEditor.DocContext.FindVolumeByCode(cMainVolumeCode);
			var dSubdocsIter = aEditor.DocContext.QuerySubdocs(
				cMainVolumeCode
				, new List<PfrSubDocType> { ImplSubDoc.cSubDocTypeForNewPersonAdded }
				, true);
			foreach (var bSubDoc in dSubdocsIter)
			{
				if (bSubDoc.SubDocType != ImplSubDoc.cSubDocTypeForNewPersonAdded)
					continue;
				var bRec = aEditor.DocContext.ReadSubDoc(bSubDoc.ID, true) as RootRec;
				// Only subdocuments with CorrType Source get new numbers; others keep theirs and
				// do not use up a number.
				if (bRec.CorrType == PfrCorrType.Source)
				{
					dNum++;
					bRec.SheetNum = dNum;
					aEditor.DocContext.SaveExistingSubDoc(bSubDoc.ID, bRec);
				}
			}
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
            // The logged count is the number of all queried subdocuments, not only the renumbered
            // ones.
            EventLogUtils.DoLogMassOperation(
                aEditor.Editor
                , EventType.Ndfl2024_RenumberSHOD
                , dSubdocsIter.XCount()
                , "Перенумерация справок");
		}

		private void DoMergeSheets(PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly)
				return;
			aEditor.CommitPfrEditing();
			// AskAndMerge does its own prompting; the merge reports no count back, so the log
			// records -1.
			NdflMerger_2024.AskAndMerge(aEditor.Doc, aEditor.DocContext);
			aEditor.NotifyVolumeChanged(cMainVolumeCode, true);
            EventLogUtils.DoLogMassOperation(
                aEditor.Editor
                , EventType.Ndfl2024_RenumberSHOD
                , -1
                , "Слияние справок");
		}

		private void DoRecalcTaxesThreshold_2024(PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly)
				return;
			aEditor.CommitPfrEditing();
			// The 5 million threshold and the 13%/15% rates appear only in this text; the actual
			// recalculation is in RootRec.RecalcTaxesThreshold_2024.
			string dMsg = "Будет произведена проверка всех имеющихся в документе сведений о доходах на превышение суммы облагаемого дохода выше 5 млн. руб. при ставке 13%.\r\n" +
					"При наличии превышения излишек дохода будет перенесен на ставку 15%. Обратный перенос (со ставки 15% на 13%) не производится.\r\n" +
					"КБК по доходам с дивидендов обрабатывается отдельно от прочих доходов и с независимой пороговой суммой.";
			if (!OiDialogs.YesNoMsgBox(dMsg, "Перерасчет превышения по прогрессивной шкале", MessageBoxDefaultButton.Button1))
				return;
			// The counters need initial values because the compiler cannot prove the lambda runs
			// before they are read; after Execute they hold whatever the worker set.
			int dAllSubDocsCount = 0, dAffectedSubDocsCount = 0, dAmbiguousSubDocsCount = 0;
			ProgressManager.Execute(
				(x) =>
				{
					IntRecalcTaxesThreshold_2024(aEditor, x, out dAllSubDocsCount, out dAffectedSubDocsCount, out dAmbiguousSubDocsCount);
				}
				, "Перерасчет превышения по прогрессивной шкале ..."
				, null // aProgressImage
				, true // aIsProgressBarVisible
				);
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
            EventLogUtils.DoLogMassOperation(
                aEditor.Editor
                , EventType.Ndfl2024_RenumberSHOD
                , dAffectedSubDocsCount
                , "Перерасчет превышения по прогрессивной шкале");
			dMsg = "Обработано сведений: " + dAllSubDocsCount + ".\r\nИзменено из-за превышения: " + dAffectedSubDocsCount + ".";
			if (dAmbiguousSubDocsCount > 0)
				dMsg = dMsg + "\r\nПо некоторым ФЛ пересчет не был выполнен, т.к. имеется более одного КБК (кроме дивидендов) по ставке 13%.\r\n" +
				  "Рекомендуем выполнить проверку F8 после пересчета для выявления таких ФЛ. Число таких сведений: " + dAmbiguousSubDocsCount + ".";
			OiDialogs.InfoMsgBox(dMsg, "Перерасчет превышения по прогрессивной шкале");
		}

		private void IntRecalcTaxesThreshold_2024(PfrEditorSide aEditor, IProgressBlock aProgress
			, out int rAllSubDocsCount
			, out int rAffectedSubDocsCount
			, out int rAmbiguousSubDocsCount
			)
		{
			// The out counters are zeroed first so they stay defined even when the loop is stopped
			// before its first item.
			rAllSubDocsCount = 0;
			rAffectedSubDocsCount = 0;
			rAmbiguousSubDocsCount = 0;
			aEditor.DocContext.FindVolumeByCode(cMainVolumeCode);
			var dSubdocsIter = aEditor.DocContext.QuerySubdocs(
				cMainVolumeCode
				, new List<PfrSubDocType> { ImplSubDoc.cSubDocTypeForNewPersonAdded }
				, false);
			aProgress.IsProgressBarVisible = true;
			aProgress.StopEnabled = true;
			try
			{
				// The exception object passed in is the type caught below, so a user stop ends the
				// loop quietly. Records already saved stay saved, and the counts cover only the
				// subdocuments processed so far.
				foreach (var bSubDoc in ProgressManager.IterateWithProgress(dSubdocsIter, aProgress, new OiUserBreakException()))
				{
					if (bSubDoc.SubDocType != ImplSubDoc.cSubDocTypeForNewPersonAdded)
						continue;
					var bRec = aEditor.DocContext.ReadSubDoc(bSubDoc.ID, true) as RootRec;
					var dRes = bRec.RecalcTaxesThreshold_2024();
					// OK_SaveNeed saves the record and counts it as affected; Error_Ambiguity only
					// counts it; any other result changes nothing except the total.
					if (dRes == EnThresholdResult.OK_SaveNeed)
					{
						rAffectedSubDocsCount++;
						aEditor.DocContext.SaveExistingSubDoc(bSubDoc.ID, bRec);
					}
					else if (dRes == EnThresholdResult.Error_Ambiguity)
						rAmbiguousSubDocsCount++;
					// The total counts only subdocuments of the per-person type, because other
					// types are skipped before this point.
					rAllSubDocsCount++;
				}
			}
			catch (OiUserBreakException) { }
		}

		private void DoRecalcTaxesThreshold_2025(PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly)
				return;
			aEditor.CommitPfrEditing();
			// A null result means the options form was cancelled; otherwise the options are passed
			// unchanged to each record's 2025 recalculation.
			var dOptions = ThresholdIncomesOptionsForm.Execute(); 
			if (dOptions == null)
				return;
			int dAllSubDocsCount = 0, dAffectedSubDocsCount = 0, dAmbiguousSubDocsCount = 0;
			ProgressManager.Execute(
				(x) =>
				{
					IntRecalcTaxesThreshold_2025(aEditor, x, dOptions, out dAllSubDocsCount, out dAffectedSubDocsCount, out dAmbiguousSubDocsCount);
				}
				, "Перерасчет превышения по прогрессивной шкале ..."
				, null // aProgressImage
				, true // aIsProgressBarVisible
				);
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
            EventLogUtils.DoLogMassOperation(
                aEditor.Editor
                , EventType.Ndfl2024_RenumberSHOD
                , dAffectedSubDocsCount
                , "Перерасчет превышения по прогрессивной шкале");
			// Uses the same summary and ambiguity wording as the 2024 routine, with counts from
			// the 2025 run.
			var dMsg = "Обработано сведений: " + dAllSubDocsCount + ".\r\nИзменено из-за превышения: " + dAffectedSubDocsCount + ".";
			if (dAmbiguousSubDocsCount > 0)
				dMsg = dMsg + "\r\nПо некоторым ФЛ пересчет не был выполнен, т.к. имеется более одного КБК (кроме дивидендов) по ставке 13%.\r\n" +
				  "Рекомендуем выполнить проверку F8 после пересчета для выявления таких ФЛ. Число таких сведений: " + dAmbiguousSubDocsCount + ".";
			OiDialogs.InfoMsgBox(dMsg, "Перерасчет превышения по прогрессивной шкале");
		}

		private void IntRecalcTaxesThreshold_2025(PfrEditorSide aEditor, IProgressBlock aProgress
			, ThresholdIncomesParams aParams
			, out int rAllSubDocsCount
			, out int rAffectedSubDocsCount
			, out int rAmbiguousSubDocsCount
			)
		{
			rAllSubDocsCount = 0;
			rAffectedSubDocsCount = 0;
			rAmbiguousSubDocsCount = 0;
			aEditor.DocContext.FindVolumeByCode(cMainVolumeCode);
			var dSubdocsIter = aEditor.DocContext.QuerySubdocs(
				cMainVolumeCode
				, new List<PfrSubDocType> { ImplSubDoc.cSubDocTypeForNewPersonAdded }
				, false);
			aProgress.IsProgressBarVisible = true;
			aProgress.StopEnabled = true;
			try
			{
				foreach (var bSubDoc in ProgressManager.IterateWithProgress(dSubdocsIter, aProgress, new OiUserBreakException()))
				{
					if (bSubDoc.SubDocType != ImplSubDoc.cSubDocTypeForNewPersonAdded)
						continue;
					var bRec = aEditor.DocContext.ReadSubDoc(bSubDoc.ID, true) as RootRec;
					var dRes = bRec.RecalcTaxesThreshold_2025(aParams);
					if (dRes == EnThresholdResult.OK_SaveNeed)
					{
						rAffectedSubDocsCount++;
						aEditor.DocContext.SaveExistingSubDoc(bSubDoc.ID, bRec);
					}
					else if (dRes == EnThresholdResult.Error_Ambiguity)
						rAmbiguousSubDocsCount++;
					rAllSubDocsCount++;
				}
			}
			catch (OiUserBreakException) { }
		}

		private void DoImportExcel(PfrEditorSide aEditor)
		{
			if (aEditor.ReadOnly)
				return;
			aEditor.CommitPfrEditing();
			IExcelImport_Ndfl dImporter = null;
			dImporter = new ExcelImport_Ndfl_2024();
			// The second argument is passed as null; a null result means no import took place, and
			// the method returns without reloading, notifying or showing results.
			var dResult = dImporter.AskAndImportFileToDocument_Q4(aEditor.Doc, null);
			if (dResult == null)
			{
			  return;
			}

			var dAnyDocsProcessed = dResult != null && dResult.ImportedDocsCount() > 0;
			var dNeedReloadsCount = dResult != null && dResult.NeedReloadsCount() > 0;
			// The editor reloads when documents were imported or reloads were requested, but only
			// if it implements IImportToEditorHost.
			if (dAnyDocsProcessed || dNeedReloadsCount) // Были произведены изменения, редактор нужно перезагрузить
			{
				var dEditorHost = aEditor.Editor as IImportToEditorHost;
				if (dEditorHost != null)
				{
					dEditorHost.ReloadDocumentNeeded();
					// Processes pending window messages after the reload request and before the
					// results form opens.
					Application.DoEvents();
				}
			}
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
			ImportResultsForm.ExecuteFromDocEditor(dResult, ImportResultsForm.Opts.None);
		}
		#endregion

		#region Обоснование необходимости (так проще) ...
		// Массовое редактирование и интерфейс для него

		#region Методы, переопределяемые из IPfrDocImplementer
		public bool CanMassEdit(string aVolumeCode)
		{
			// Only the "main" volume supports mass editing; GetMassEditor below returns null for
			// any other code.
			if (aVolumeCode==cMainVolumeCode)
				return true;
			return false;
		}

		public IPfrMassEditor GetMassEditor(string aVolumeCode)
		{
			if (aVolumeCode == cMainVolumeCode)
				return new MEEditor();
			return null;
		}
		#endregion
		#endregion

		#region Обоснование необходимости (так проще) ...
		// ЦФО - доустановление (нормализация) КПП. Реализован как ведущий + редактор масс. изменений 

		#region Методы, переопределяемые из IPfrDocImplementer
		public bool CanCfod(PfrDocContext aDocContext)
		{
			return true;
		}

		/// <summary>
		/// The CFOD executor reuses this document's list columns and mass editor, so changes to
		/// either also affect the CFOD screen.
		/// </summary>
		public IPfrCfodExecutor GetCfodExecutor()
		{
			// Вызов элементарный - сделаем вспомогательный класс
			GenericCfodExecutor dResult = new GenericCfodExecutor();
			dResult.VolumeCode = cMainVolumeCode;
			dResult.SubDocListColumns = GetSubDocsListColumns(null);
			dResult.MassEditor = GetMassEditor(dResult.VolumeCode);
			return dResult;
		}
		#endregion
		#endregion

		#region Ошибки на вкладке. Крохотное решение.

		public string GetPfrErrorsTabName()
		{
			return "Справки о доходах";
		}

		#endregion

		#region Импорт из 6-НДФЛ

		#region Методы, переопределяемые из IPfrDocImplementer

		public bool CanImportToDocument()
		{
			return true;
		}

		public void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask)
		{
			// The display name embeds the mask, giving "Файлы сведений 6-НДФЛ (NO_NDFL6.2_*.xml)".
			rFilterMask = "NO_NDFL6.2_*.xml";
			rFilterName = "Файлы сведений 6-НДФЛ (" + rFilterMask + ")";
		}

		public IPfrImportBase GetImporterToDocument()
		{
			return new Import_Ndfl_2024();
		}

        /// <summary>
        /// Returns January 1 of the document's period year; it returns null when the context or
        /// document is missing or the year is not positive.
        /// </summary>
        public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
        {
            if (aDocContext != null && aDocContext.Doc != null && 
                    aDocContext.Doc.Period.Year > 0)
                    return new DateTime(aDocContext.Doc.Period.Year, 1, 1);
            return null;
        }

        #region сырой импорт
        public bool CanRawImportToDocument()
        {
            return true;
        }

        public IPfrRawImportBase GetRawImporterToDocument()
        {
            return new RawImport_Ndfl_2024();
        }
        #endregion

        #endregion
        #endregion

        #region Привязка сотрудника
		#region Методы, переопределяемые из IPfrDocImplementer

        /// <summary>
        /// Linking an employee uses the same per-person subdocument type as new persons and
        /// renumbering.
        /// </summary>
        PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking()
		{
			return ImplSubDoc.cSubDocTypeForNewPersonAdded;
		}
		#endregion

		#endregion

        #region Выгрузка сырых данных

        #region Методы, переопределяемые из IPfrDocImplementer

        bool IPfrDocImplementer.CanRawExport()
        { 
           return true;
        }

        /// <summary>
        /// Raw export uses the common exporter rather than one specific to this document type.
        /// </summary>
        IPfrRawExportBase IPfrDocImplementer.GetRawExporter()
        {
            return new PfrRawCommonExporter();
        }

        #endregion
        #endregion
    }
}
