/*
 * Supplies the document-level behaviour of the 2023 РСВ report to the PFR document framework: the
 * subdocument types it uses and the checker, exporter, recalcer, importers, mass editor and CFOD
 * executor it hands out. GetEditorMenus and GetPopupMenus declare two menu items by name, and
 * OnMenuItemClick dispatches on those same names. A base and tax recalculation runs in this order:
 * DoRecalcBase commits edits and asks for options, IntRecalcBase reads every RsvData2023 subdoc of
 * the "main" volume under a progress bar and buffers the changed ones for saving, and then the
 * editor is notified. The volume code "main" ties mass edit, CFOD and recalculation together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.Client.Main.Pfr.Import.Rsv;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2023;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023 {
	/// <summary>Реализация документа РСВ (формат 2023).
	/// </summary>
	internal class ImplDoc : IPfrDocImplementer {
		
		/// <summary>
		/// Volume code shared by mass edit, CFOD, the recalc query and the change notification; it
		/// is compared by exact string equality.
		/// </summary>
		public const string cMainVolumeCode = "main";
		
		public const string cMenuName_RecalcBase = "biRsvRecalcBaseAndTax";
		
		public const string cMenuName_GetSumsFromSzvM = "Popup_GetSumsFromSzvM";
			
		
		/// <summary>
		/// Returned as is by GetSolvUsableSubDocs, so it holds the single subdoc type listed here.
		/// </summary>
		private static readonly PfrSubDocType[] cSolvUsableSubDocs = new PfrSubDocType[] { PfrSubDocType.DataPJ_NDFL_5_184 /*56*/ };

		
		public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume) {
			SubDocColumns lRes = new SubDocColumns();
			lRes.AddStdCaption();
			// The column shows "анн." only for subdocs whose correction type is Cancelling; for
			// every other subdoc the cell is empty.
			lRes.Add(new SubDocColumn("Cancel") { 
				Expr = (x => x.CorrType == PfrCorrType.Cancelling ? "анн." : ""), 
				Caption = "анн.",
				Width = 60, 
				ColumnAlignment = DevExpress.Utils.HorzAlignment.Center, 
				HeaderAlignment = DevExpress.Utils.HorzAlignment.Center 
			});
			return lRes;
		}

		public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume) {
			// 56. Раздел 3. Сведения о застрахованных лицах
			return PfrSubDocType.RsvData2023;
		}

		PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs() {
			return cSolvUsableSubDocs;
		}

		public void AddNecessarySubDocs(PfrDocContext aDocContext) {
			// Creates the options subdoc under the key "static" only when it is absent;
			// ImplSubDoc_Data.PopulateNewSubDoc reads it back through the same key and type.
			aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.RsvOptions2023);
		}
		
		ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod() {
			return ExporterCheckMethod.CheckExportedBySchema;
		}

		public bool CanCheck() {
			return true;
		}

		public IPfrDocChecker GetChecker() {
			return new Check_Rsv_2023();
		}

		public bool CanExport() {
			return true;
		}

		public IPfrExportMaster GetExporter() {
			return new Master_Rsv_2023();
		}

		public bool CanXsdCheck() {
			return true;
		}
		
		public bool CanRecalc() {
			return true;
		}

		public IPfrDocRecalcer GetRecalcer() {
			return new Recalc_Rsv2023();
		}

		public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext) {
			return new List<PfrMenuItem>() {
				new PfrMenuItem() { 
					Name = cMenuName_RecalcBase, Caption = "Пересчитать базу и сумму взносов",
					Links = new List<PfrMenuLink>() { 
						new PfrMenuLink() { Path = "@doc", BeforeItem = "biUnitAndRegDate" },
					}
				},
        };
		}

		public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext) {
			// With nothing selected the method returns null rather than an empty list.
			if(aContext.Selection.SelType == PfrVolumeControl.SelectionType.None) {
				return null;
			}
			
			var lList = new List<PfrMenuItem>();
			// A read-only control gets no fill item, so the result can be an empty, non-null list.
			if(!aContext.Control.ReadOnly) {
				lList.Add(new PfrMenuItem() {
					Name = cMenuName_GetSumsFromSzvM, Caption = "Заполнить суммы доходов из документа \"Персонифицированные сведения\"",
					Links = new List<PfrMenuLink>() { new PfrMenuLink { BeginGroup = true } }
				});
			}
		
			return lList;	
		}
		
		
		/// <summary>
		/// Names that match neither case leave rHandled as the caller passed it.
		/// </summary>
		public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled) {
			switch(aName) {
				case cMenuName_RecalcBase:
					DoRecalcBase(aArgs.Editor);
					rHandled = true;
					break;
					
				case cMenuName_GetSumsFromSzvM:
					Rsv_SzvM_Interact_2023.TransferFromSzvMToRsv(aArgs.PopupContext.Control.DocId, aArgs.PopupContext.Control);
					rHandled = true;
					break;
			}
		}
		

		public void OnEditorOpen(PfrEditorSide aEditor) {			
			// Relies on GetEditorMenus having added an item with this name; the recalc item is
			// disabled in a read-only editor.
			aEditor.GetMenuByName(cMenuName_RecalcBase).Enabled = !aEditor.ReadOnly;
		}
		
		public void OnEditorClosing(PfrEditorSide aEditor) {
		}

		public bool CanMassEdit(string aVolumeCode) {
			if(aVolumeCode == cMainVolumeCode) return true;
			return false;
		}

		public IPfrMassEditor GetMassEditor(string aVolumeCode) {
			// Any volume other than "main" gets null, in line with CanMassEdit returning false for
			// it.
			if(aVolumeCode == cMainVolumeCode) return new MEEditor();
			return null;
		}

		public bool CanCfod(PfrDocContext aDocContext) {
			return true;
		}

		public IPfrCfodExecutor GetCfodExecutor() {
			var lExec = new GenericCfodExecutor();
			lExec.VolumeCode = cMainVolumeCode;
			// Passing null is harmless because GetSubDocsListColumns never reads its volume
			// argument.
			lExec.SubDocListColumns = GetSubDocsListColumns(null);
			lExec.MassEditor = GetMassEditor(lExec.VolumeCode);
			return lExec;
		}
		
		public string GetPfrErrorsTabName() {
			return "Раздел 3";
		}

		public bool CanImportToDocument() {
			return true;
		}
		
		public void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask) {
			rFilterMask = "NO_RASCHSV_*.xml";
			rFilterName = "Файлы сведений РСВ (" + rFilterMask + ")";
		}

		public IPfrImportBase GetImporterToDocument() {
			return new Import_Rsv_2023();
		}
		
		#region Пересчет базы и суммы взносов 
		private void DoRecalcBase(PfrEditorSide aEditor) {
			// Repeats the read-only guard because this method is reached from the menu handler as
			// well.
			if(aEditor.ReadOnly) return;
			// Pending edits are committed before the subdocs are read back from the document
			// context.
			aEditor.CommitPfrEditing();
		
			var lOptions = RecalcBaseOptionsForm_2017.Execute();
			// A null result means the options dialog was cancelled, and nothing is recalculated.
			if(lOptions == null) return;
			
			bool lRes = false;
			ProgressManager.Execute( 	
				aProgress => { 
					lRes = IntRecalcBase(aEditor, lOptions.RecalcType, aProgress);
				},
				"Пересчет базы и суммы взносов",
				(Image)null,
				true
			);

			// The notification is sent even after a stop, because subdocs processed before the
			// stop have already been flushed.
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
			if(lRes) OiDialogs.InfoMsgBox("Пересчет произведен.", "Пересчет базы и суммы взносов");
		}
		
		private bool IntRecalcBase(PfrEditorSide aEditor, EnRsvRecalcBase aRecalcType, IProgressBlock aProgress) {
			// Progress runs from 0 to 0.1 for the query and from 0.1 to 0.9 while the records are
			// iterated.
			aProgress.SetAppearance(true, 1, 0);
			aProgress.Caption = "Пересчет базы и суммы взносов";
			aProgress.StopEnabled = true;
			PfrDocContext lDocContext = aEditor.DocContext;
			// The cache is invalidated so that the query and the calculations start from fresh
			// state.
			lDocContext.InvalidateCache();
			
			PfrDocContext.QuerySubdocsCollection lCollSubDocs = lDocContext.QuerySubdocs(cMainVolumeCode, new List<PfrSubDocType> { PfrSubDocType.RsvData2023 }, true);
			aProgress.Position = 0.1;
			SDBufferedWriter lSaver = new SDBufferedWriter(lDocContext, 0); // Внести изменения в БД
			RootRec lRoot;
			foreach(var x in ProgressManager.IterateWithProgressInRange<ISDRootRecord>(new SDBufferedReader(lDocContext, lCollSubDocs, true), aProgress, 0.1, 0.9)) {
				// Records that are not RootRec are skipped and never saved.
				lRoot = x as RootRec;
				if(lRoot != null) {
					lRoot.CalculateAfterLoading(lDocContext.CalcCache);
					// BaseOrTax recalculates the bases and then the taxes, and TaxOnly
					// recalculates only the taxes. Any other value still runs
					// CalculateAfterLoading and the save-if-changed step.
					if(aRecalcType == EnRsvRecalcBase.BaseOrTax) {
						lRoot.RecalcMainBases();
						lRoot.RecalcTaxes();
					} else if(aRecalcType == EnRsvRecalcBase.TaxOnly) {
						lRoot.RecalcTaxes();
					}
					lSaver.SaveExistingSubDocIfChanged(lRoot, false);
				}
			}
			// The flush runs after the loop even when the user stopped it, so changes made up to
			// that point are written.
			lSaver.Flush();
			
			// Returns false after a stop, which suppresses the success message in DoRecalcBase.
			if(aProgress.IsStopPressed(true)) {
				return false;
			} else {
				return true;
			}		
		}
		#endregion Пересчет базы и суммы взносов
		
		public DateTime? GetDismissFilterDate(PfrDocContext aDocContext) {
			// Yields null when the context or its document is null.
			return aDocContext?.Doc?.Period.BeginDate;
		}

		#region Импорт загруженных из ПФР протоколов 
		public bool CanRawImportToDocument() {
			return true;
		}
		
		public IPfrRawImportBase GetRawImporterToDocument() {
			return new RawImport_Rsv_2023();
		}		
		#endregion Импорт загруженных из ПФР протоколов 
		
		PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking() {
			return PfrSubDocType.RsvData2023;
		}
		
		bool IPfrDocImplementer.CanRawExport() { return true; }
		IPfrRawExportBase IPfrDocImplementer.GetRawExporter() { return new PfrRawCommonExporter(); }
	}
}
