/*
 * Describes how the host handles this document kind: which sub-document types it uses, which
 * checker, exporter and importers it builds, and which features it turns off. New and linked
 * persons become SzvMData sub-documents, an SzvMHeader special sub-document is requested under the
 * key "static", and SzvMPri is the one type listed as solv-usable. The factory methods that build
 * objects return a new instance on every call, and the matching Can... flags tell callers whether
 * to ask for them. Recalc and mass edit report false and return null, and editor menus are empty.
 * The sub-document list shows Snils from ExData1 and Inn from ExData2, the slots RootRec writes
 * those values into.
 */
using System;
using System.Collections.Generic;

using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.SzvM;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import.SzvM;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2016
{
	//========================================
	internal class ImplDoc : IPfrDocImplementer
	{
		//----------------------------------------
		private static readonly PfrSubDocType[] cSolvUsableSubDocs =
		{
			PfrSubDocType.SzvMPri,
		};

		//----------------------------------------
		public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume)
		{
			SubDocColumns cols = new SubDocColumns();
			// The total width is set directly and is not summed from the columns added below.
			cols.Width = 430;
			cols.AddStdCaption(210);
			// ExData1 carries Snils because RootRec.WriteExpressFieldsToStorage stores it there,
			// and ExData2 carries Inn. Moving a slot means changing RootRec and
			// ImplSubDoc.FillPerson too.
			cols.Add(new SubDocColumn("Snils") { Expr = x => x.ExData1, Caption = "СНИЛС", Width = 100 });
			cols.Add(new SubDocColumn("Inn") { Expr = x => x.ExData2, Caption = "ИНН", Width = 100 });

			return cols;
		}

		//----------------------------------------
		public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume)
		{
			// This is the same type as RootRec.TheSubDocType, so a newly added person gets a
			// record of the RootRec shape.
			return PfrSubDocType.SzvMData;
		}

		//----------------------------------------
		PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs()
		{
			// The shared static array is returned itself, so a caller that writes into it changes
			// it for every ImplDoc.
			return cSolvUsableSubDocs;
		}

		//----------------------------------------
		public void AddNecessarySubDocs(PfrDocContext aDocContext)
		{
			// This asks for the header sub-document under the key "static" on each call that
			// ensures the document's required sub-documents.
			aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.SzvMHeader);
		}

		//----------------------------------------
		ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod()
		{
			return ExporterCheckMethod.CheckExportedBySchema;
		}

		//----------------------------------------
		public bool CanCheck()
		{
			return true;
		}

		//----------------------------------------
		public IPfrDocChecker GetChecker()
		{
			return new Check_SzvM_2016();
		}

		//----------------------------------------
		public bool CanExport()
		{
			return true;
		}

		//----------------------------------------
		public IPfrExportMaster GetExporter()
		{
			return new Master_SzvM_2016();
		}

		//----------------------------------------
		public bool CanXsdCheck()
		{
			return true;
		}

		//----------------------------------------
		public bool CanRecalc()
		{
			return false;
		}

		//----------------------------------------
		public IPfrDocRecalcer GetRecalcer()
		{
			// Null matches CanRecalc returning false, so callers should check that flag before
			// using the result.
			return null;
		}

		//----------------------------------------
		public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext)
		{
			// An empty list is returned here, while GetPopupMenus returns null, so callers must
			// handle both shapes.
			List<PfrMenuItem> menus = new List<PfrMenuItem>();
			return menus;
		}

		//----------------------------------------
		public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext)
		{
			return null;
		}

		//----------------------------------------
		public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled)
		{
		}

		//----------------------------------------
		public void OnEditorOpen(PfrEditorSide aEditor)
		{
		}

		//----------------------------------------
		public void OnEditorClosing(PfrEditorSide aEditor)
		{
		}

		//----------------------------------------
		public bool CanMassEdit(string aVolumeCode)
		{
			return false;
		}

		//----------------------------------------
		public IPfrMassEditor GetMassEditor(string aVolumeCode)
		{
			return null;
		}

		//----------------------------------------
		public bool CanCfod(PfrDocContext aDocContext)
		{
			return true;
		}

		//----------------------------------------
		public IPfrCfodExecutor GetCfodExecutor()
		{
			// Passing null for the volume works because GetSubDocsListColumns never reads its
			// argument.
			return new GenericCfodExecutor()
				{
					SubDocListColumns = GetSubDocsListColumns(null),
				};
		}

		//----------------------------------------
		public string GetPfrErrorsTabName()
		{
			return "Сведения о застрахованных лицах";
		}

		//----------------------------------------
		#region Polymorphing "from yesterday"

		//----------------------------------------
		public bool CanImportToDocument()
		{
			return true;
		}

		//----------------------------------------
		public void GetFiltersForImport(DrasaVex.Client.Main.Common.Records.DocSlot aDoc, out string rFilterName, out string rFilterMask)
		{
			// The mask is set first because the filter name embeds it, giving "Файлы сведений
			// СЗВ-М (ПФР_*_СЗВ-М_*.xml)".
			rFilterMask = "ПФР_*_СЗВ-М_*.xml";
			rFilterName = "Файлы сведений СЗВ-М (" + rFilterMask + ")";
		}

		//----------------------------------------
		public IPfrImportBase GetImporterToDocument()
		{
			return new Import_SzvM_2016();
		}

		//========================================
		// bug 85804
		public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
		{
			// This returns the begin date of the document's period, or null when either the
			// context or its Doc is missing.
			if (aDocContext != null && aDocContext.Doc != null)
				return aDocContext.Doc.Period.BeginDate;
			else
				return null;
		}
		//========================================

		//----------------------------------------
		public bool CanRawImportToDocument()
		{
			return true;
		}

		//----------------------------------------
		public IPfrRawImportBase GetRawImporterToDocument()
		{
			return new RawImport_SzvM_2016();
		}

		//========================================
		PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking()
		{
			// Person linking uses the same sub-document type as new persons, so linked and added
			// persons are both RootRec records.
			return PfrSubDocType.SzvMData;
		}

		#endregion Polymorphing "from yesterday"

		bool IPfrDocImplementer.CanRawExport()
		{
			return true;
		}

		//========================================
		IPfrRawExportBase IPfrDocImplementer.GetRawExporter()
		{
			// Which records go through this exporter is decided per record by
			// ImplSubDoc.CanRawExportSubDoc.
			return new PfrRawCommonExporter();
		}
		//========================================
	}
}
