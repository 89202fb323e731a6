/*
 * Supplies the 2-NDFL (2015) document kind to the host through IPfrDocImplementer: which checker,
 * exporter, recalculator, importers, mass editor and CFOD executor to create, which sub-document
 * types and list columns apply, and which editor menu items to add. GetEditorMenus registers two
 * items, OnEditorOpen enables them only in writable editors, and OnMenuItemClick sends clicks by
 * name to renumbering or merging. Both actions commit pending edits before touching stored
 * sub-documents and then notify the editor that the "main" volume changed. Raw export is reported
 * as unavailable, and no popup menus are offered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraGrid.Columns;

using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.Client.Main.Pfr.Check.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.Ndfl;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import.Ndfl;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2015;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
	/// <summary>
	/// Класс, реализующий методы, характерные только для документов ПФР - 2-НДФЛ (2015)
	/// </summary>
	class ImplDoc : IPfrDocImplementer {

		/// <summary>
		/// These names link the item built in GetEditorMenus, its lookup in OnEditorOpen and its
		/// dispatch in OnMenuItemClick.
		/// </summary>
		public const string cMenuName_RenumSheets = "biNdflRenumSheets";
		public const string cMenuName_MergeSheets = "biNdflMergeSheets";

		/// <summary>
		/// Code of the volume holding the certificates; renumbering, merging, mass editing and CFOD
		/// all work on this volume only.
		/// </summary>
		public const string cMainVolumeCode = "main";

		/// <summary>
		/// The same static array instance is returned on every GetSolvUsableSubDocs call.
		/// </summary>
		static readonly PfrSubDocType[] cSolvUsableSubDocs = new PfrSubDocType[] {
			PfrSubDocType.SubDoc_2NdflCert
		};

		/// <summary>
		/// Колонки, отображаемые в списке субдокументов
		/// </summary>
		public SubDocColumns GetSubDocsListColumns(DrasaVex.Client.Main.Pfr.Volume.IVolumeContext aVolume) {
			SubDocColumns rColumns = new SubDocColumns();
			// The standard caption column is 200 wide, followed by a centred 60-wide certificate
			// number column.
			rColumns.AddStdCaption(200);
			rColumns.Add(new SubDocColumn("Num") { Expr = x => x.Num.StableToString(), Caption = "№ спр", Width = 60, ColumnAlignment = HorzAlignment.Center, HeaderAlignment = HorzAlignment.Center });
			return rColumns;
		}

		/// <summary>
		/// Обработчик события создания нового субдокумента - для обеспечения продолжения нумерации в субдокументах с указанным типом
		/// </summary>
		/// <returns>тип субдокумента для поиска последних номеров или PfrSubDocType.None (0)</returns>
		public PfrSubDocType GetSubDocTypeForNewPersonAdded(DrasaVex.Client.Main.Pfr.Volume.IVolumeContext aVolume) {
			// New persons continue the numbering found in Ndfl2Data2015 sub-documents.
			return PfrSubDocType.Ndfl2Data2015;
		}

		/// <summary>
		/// Получить коды субдокументов, которые могут заниматься решением.
		/// </summary>
		PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs() {
			return cSolvUsableSubDocs;
		}

		/// <summary>
		/// Добавление в состав документа служебных субдокументов
		/// </summary>
		public void AddNecessarySubDocs(PfrDocContext aDocContext) {
			// Adds the "static" options sub-document only if it is absent, so repeated calls
			// create no duplicates.
			aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.Ndfl2Options2017);
		}

		/// <summary>
		/// Вид проверки, производимой перед экспортом
		/// </summary>
		ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod() {
			return ExporterCheckMethod.CheckExportedBySchema;
		}

		public bool CanCheck() {
			return true;
		}

		public IPfrDocChecker GetChecker() {
			return new Check_Ndfl_2015();
		}

		public bool CanExport() {
			return true;
		}

		public IPfrExportMaster GetExporter() {
			return new Master_Ndfl_2015();
		}

		public bool CanXsdCheck() {
			return true;
		}

		public bool CanRecalc() {
			return true;
		}

		public IPfrDocRecalcer GetRecalcer() {
			return new Recalc_Ndfl_2015();
		}

		public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext) {
			return new List<PfrMenuItem>
			{
				new PfrMenuItem {
					// Both items are placed in "@doc" before "biUnitAndRegDate"; only the first
					// starts a group, so the merge item follows it in the same group.
					Name = cMenuName_RenumSheets, Caption = "Перенумеровать справки",
					Links = new List<PfrMenuLink> {
						new PfrMenuLink { Path = "@doc", BeforeItem = "biUnitAndRegDate", BeginGroup = true },
					},
				},
				new PfrMenuItem {
					Name = cMenuName_MergeSheets, Caption = "Слияние справок ...",
					Links = new List<PfrMenuLink> {
						new PfrMenuLink { Path = "@doc", BeforeItem = "biUnitAndRegDate", BeginGroup = false },
					},
				},
			};
		}

		public List<PfrMenuItem> GetPopupMenus(DrasaVex.Client.Main.Pfr.Volume.PopupMenuContext aContext) {
			return null;
		}

		public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled) {
			// Unknown names leave rHandled unchanged, so the caller can see the click was not
			// handled here.
			switch(aName) {
				case cMenuName_RenumSheets:
					DoRenumSheets(aArgs.Editor);
					rHandled = true;
					break;
				case cMenuName_MergeSheets:
					DoMergeSheets(aArgs.Editor);
					rHandled = true;
					break;
			}
		}

		public void OnEditorOpen(Editor.PfrEditorSide aEditor) {
			// Both items must already exist, having been registered by GetEditorMenus.
			aEditor.GetMenuByName(cMenuName_RenumSheets).Enabled = ! aEditor.ReadOnly;
			aEditor.GetMenuByName(cMenuName_MergeSheets).Enabled = ! aEditor.ReadOnly;
		}

		public void OnEditorClosing(Editor.PfrEditorSide aEditor) {
		}

		#region Перенумерация справок 2НДФЛ
		private void DoRenumSheets(Editor.PfrEditorSide aEditor) {
			// This is checked again here because the action can be reached without the menu state.
			if(aEditor.ReadOnly)
				return;
			// Edits still open in the editor are committed so they are stored before sub-documents
			// are read and overwritten.
			aEditor.CommitPfrEditing();

			// Answering No exits without changing anything.
			if(!UserInterface.OiDialogs.YesNoMsgBox("Все справки, имеющие тип \"Исходная\", будут перенумерованы последовательно, начиная с номера 1.\r\n\r\nВыполнить перенумерование исходных справок?", "Перенумерование справок", MessageBoxDefaultButton.Button1)) {
				return;
			}
			/////---- $$$ Опрос всех Свидетельств, имеющих тип "Исходная" (CorrType == 1)
			aEditor.DocContext.FindVolumeByCode(cMainVolumeCode);
			// Queries only Ndfl2Data2015 sub-documents of the main volume.
			PfrDocContext.QuerySubdocsCollection subDocs = aEditor.DocContext.QuerySubdocs(cMainVolumeCode, new List<PfrSubDocType> { PfrSubDocType.Ndfl2Data2015 }, true);
			int i = 0;
			// Source certificates are numbered consecutively in query order, and all others keep
			// their number; for example Source, correction, Source gets 1, unchanged, 2.
			foreach(SubDocBaseItem item in subDocs) {
				if(item.SubDocType == PfrSubDocType.Ndfl2Data2015) {
					RootRec cert = aEditor.DocContext.ReadSubDoc(item.ID, true) as RootRec;
					if(cert.CorrType == PfrCorrType.Source) {
						i++;
						cert.SheetNum = i;
						aEditor.DocContext.SaveExistingSubDoc(item.ID, cert);
					}
				}
			}
			// The change is signalled once, after all saves.
			aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
		}
		#endregion

		#region Слияние справок 2НДФЛ
		private void DoMergeSheets(Editor.PfrEditorSide aEditor) {
			if(aEditor.ReadOnly)
				return;
			aEditor.CommitPfrEditing();

			// The merger does its own asking and merging on the committed document; the volume is
			// then reported changed with true.
			NdflMerger_2015.AskAndMerge(aEditor.Doc, aEditor.DocContext);
			aEditor.NotifyVolumeChanged(cMainVolumeCode, true);
		}
		#endregion

		#region Масс-редактор
		/// <summary>
		/// Может ли данный документ участвовать в групповой правке этого раздела?
		/// </summary>
		public bool CanMassEdit(string aVolumeCode) {
			// Mass editing is offered for the main volume only.
			if(aVolumeCode == cMainVolumeCode)
				return true;
			return false;
		}

		/// <summary>
		/// Получить объект для групповой правки для этого документа.
		/// </summary>
		public IPfrMassEditor GetMassEditor(string aVolumeCode) {
			// This matches CanMassEdit, so any other code yields null.
			if(aVolumeCode == cMainVolumeCode)
				return new MEEditor();
			return null;
		}
		#endregion

		#region ЦФОД
		public bool CanCfod(PfrDocContext aDocContext) {
			return true;
		}

		public IPfrCfodExecutor GetCfodExecutor() {
			// Configured for the main volume. GetSubDocsListColumns ignores its argument, so
			// passing null is harmless.
			GenericCfodExecutor rCfodExec = new GenericCfodExecutor();
			rCfodExec.VolumeCode = cMainVolumeCode;
			rCfodExec.SubDocListColumns = GetSubDocsListColumns(null);
			rCfodExec.MassEditor = GetMassEditor(rCfodExec.VolumeCode);
			return rCfodExec;
		}
		#endregion

		#region Таб с ошибками проверки
		public string GetPfrErrorsTabName() {
			return "Справки 2-НДФЛ";
		}
		#endregion

		#region Загрузка
		public bool CanImportToDocument() {
			return true;
		}

		public void GetFiltersForImport(DrasaVex.Client.Main.Common.Records.DocSlot aDoc, out string rFilterName, out string rFilterMask) {
			// The display name embeds the mask, giving "Файлы сведений 2-НДФЛ (NO_NDFL2_*.xml)".
			rFilterMask = "NO_NDFL2_*.xml";
			rFilterName = "Файлы сведений 2-НДФЛ (" + rFilterMask + ")";
		}

		public IPfrImportBase GetImporterToDocument() {
			return new Import_Ndfl_2015();
		}
		/// <summary>
		/// Получить дату начала фильтрации записей учета по увольнению (для выборки в списке доступных)
		/// </summary>
		public DateTime? GetDismissFilterDate(PfrDocContext aDocContext) {
			// For a period year Y this returns January 1 of Y; it returns null when the context or
			// document is missing, or when the year is not positive.
			if (aDocContext != null && aDocContext.Doc != null && aDocContext.Doc.Period.Year > 0) {
				return new DateTime(aDocContext.Doc.Period.Year, 1, 1);
			}
			return null;
		}

		#region Сырая загрузка
		public bool CanRawImportToDocument() {
			return true;
		}

		public IPfrRawImportBase GetRawImporterToDocument() {
			return new RawImport_Ndfl_2015();
		}
		#endregion
		#endregion

		#region сырэкспорт
		PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking() {
			// None means no sub-document type is used for linking persons.
			return PfrSubDocType.None;
		}

		bool IPfrDocImplementer.CanRawExport() {
			// Because CanRawExport is false, GetRawExporter returns null to match.
			return false;
		}
		/// <summary>
		/// Возвращает экземпляр драйвера сырого экспорта
		/// </summary>
		IPfrRawExportBase IPfrDocImplementer.GetRawExporter() {
			return null;
		}
		#endregion
	}
}
