/*
 * Describes one quarterly report form to the PFR document framework: the columns of its
 * subdocument list, which subdocument types to create and use, and factories for the exporter,
 * recalcer, importers, raw exporter and CFOD executor. Capabilities come in Can/Get pairs: export,
 * XSD check, recalc, CFOD, import and raw import/export are enabled with a new worker created on
 * each Get call, while checking and mass edit are off and their Get methods return null. Editor
 * hooks and menu handling are empty.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.MassEdit.Efs;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;

using ISubDocExItem = DrasaVex.Client.Main.Pfr.SDCore.ISubDocExItem;

#pragma warning disable 0219

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	// *** ImplDoc_Quart ****************************************************
	// Класс предоставляет возможности реализации формы реализации документа конкретным
	// отчетом и его версией
	// *******************************************************************
	
	internal class ImplDoc_Quart
		: Implementers.IPfrDocImplementer
	{
		
		/// <summary>
		/// Volume code passed to the CFOD executor and compared in GetMassEditor.
		/// </summary>
		public const string cMainVolumeCode = "main";


		/// <summary>
		/// The flag columns read ExData1 by position: first character "A" marks ТД, second
		/// character "B" marks Стаж and "C" marks ДСВ, so Стаж and ДСВ exclude each other. For
		/// ExData1 "AB" the row shows ТД "да", Стаж "да", ДСВ blank. aVolume is not read.
		/// </summary>
		public SubDocColumns GetSubDocsListColumns( IVolumeContext aVolume )
		{
			var ret = new SubDocColumns() { Width = 550 };
			ret.AddStdCaption( 210 );
			ret.Add( new SubDocColumn( "Snils" ) { Expr = x => x.Snils, Caption = "СНИЛС", Width = 100 } );
			ret.Add( new SubDocColumn( "Inn" ) { Expr = x => x.Inn, Caption = "ИНН", Width = 100 } );
			ret.Add( new SubDocColumn( "IsTd" ) { Expr = x => x.ExData1.XSubstring( 0, 1 ) == "A" ? "да" : "", Caption = "ТД", Width = 40 } );
			ret.Add( new SubDocColumn( "IsStage" ) { Expr = x => x.ExData1.XSubstring( 1, 1 ) == "B" ? "да" : "", Caption = "Стаж", Width = 40 } );
			ret.Add( new SubDocColumn( "IsDsv" ) { Expr = x => x.ExData1.XSubstring( 1, 1 ) == "C" ? "да" : "", Caption = "ДСВ", Width = 40 } );
			return ret;
		}

		/// <summary>
		/// Same subdocument type as returned for person linking.
		/// </summary>
		public PfrSubDocType GetSubDocTypeForNewPersonAdded( IVolumeContext aVolume )
		{
			return PfrSubDocType.Efs2023;
		}

		
		private static readonly PfrSubDocType[] cSolvUsableSubDocs = new PfrSubDocType[] { PfrSubDocType.Ifl };
		
		PfrSubDocType[] Pfr.Implementers.IPfrDocImplementer.GetSolvUsableSubDocs()
		{
			return cSolvUsableSubDocs;
		}

		#region AddNecessarySubDocs

		/// <summary>
		/// Ensures both static-volume special subdocuments exist; the Orders one is what
		/// DsvOrdersCache loads its orders from.
		/// </summary>
		public void AddNecessarySubDocs( Pfr.SDCore.PfrDocContext aDocContext )
		{
			aDocContext.AddSpecialSubdocIfAbsent( Pfr.SDCore.PfrDocContext.SpecialVolumeCodes.Static, PfrSubDocType.Efs2023_Def );
			aDocContext.AddSpecialSubdocIfAbsent( Pfr.SDCore.PfrDocContext.SpecialVolumeCodes.Static, PfrSubDocType.Efs2023_Orders );
		}

		#endregion
		
		ExporterCheckMethod Pfr.Implementers.IPfrDocImplementer.GetXsdCheckMethod()
		{
			return ExporterCheckMethod.CheckExportedBySchema;
		}

		/// <summary>
		/// Checking is off, matching GetChecker returning null.
		/// </summary>
		public bool CanCheck()
	 	{
	 			return false;
	 	}
	 	
	 	public Pfr.Implementers.IPfrDocChecker GetChecker()
		{
			return null;
		}
		
		public bool CanExport()
		{
			return true;
		}
		
		public Pfr.Export.IPfrExportMaster GetExporter()
		{
			return new Pfr.Export.Efs.Exporter_EfsQuart_2026();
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
			return new Recalc_KprPartOnly();
		}
		
		/// <summary>
		/// Returns an empty, non-null list, whereas GetPopupMenus returns null.
		/// </summary>
		public List< PfrMenuItem > GetEditorMenus( PfrDocContext aDocContext )
		{
			var command = new List< PfrMenuItem >();
			return command;
		}

		public List< PfrMenuItem > GetPopupMenus( PopupMenuContext aContext )
		{
			return null;
		}
		
		public void OnMenuItemClick( string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled )
		{
		}

		public void OnEditorOpen( PfrEditorSide aEditor )
		{
		}
		
		public void OnEditorClosing( PfrEditorSide aEditor )
		{
		}
		
		/// <summary>
		/// Mass edit is off for every volume code.
		/// </summary>
		public bool CanMassEdit( string aVolumeCode )
		{
			return false;
		}

		public IPfrMassEditor GetMassEditor( string aVolumeCode )
		{
			if ( aVolumeCode == cMainVolumeCode )
				return null;
			
			return null;
		}

		public bool CanCfod( Pfr.SDCore.PfrDocContext aDocContext )
		{
			return true;
		}
		
		/// <summary>
		/// Uses the main volume and the same columns as the subdocument list; passing null is
		/// harmless since GetSubDocsListColumns ignores its argument.
		/// </summary>
		public IPfrCfodExecutor GetCfodExecutor()
		{
			return new EfsCfodExecutor() {
				VolumeCode = ImplDoc_Quart.cMainVolumeCode,
				SubDocListColumns = GetSubDocsListColumns( null )
			};
		}
		
		public string GetPfrErrorsTabName()
		{
			return "Персонифицированные сведения";
		}

		public bool CanImportToDocument()
		{
			return true;
		}

		public void GetFiltersForImport( DocSlot aDoc, out string rFilterName, out string rFilterMask )
		{
			// "?" matches one character and "*" any run; the display name embeds the mask, giving
			// "Файлы сведений ЕФС-1 (?ФР_*_ЕФС-1_*.xml)".
			rFilterMask = "?ФР_*_ЕФС-1_*.xml";
			rFilterName = "Файлы сведений ЕФС-1 (" + rFilterMask + ")";
		}

		public IPfrImportBase GetImporterToDocument()
		{
			return new Pfr.Import.Efs.Import_Efs_2026( false );
		}
		
		public DateTime? GetDismissFilterDate( SDCore.PfrDocContext aDocContext )
		{
			// Null when there is no context or document; otherwise the report period's begin date.
			if ( aDocContext == null || aDocContext.Doc == null )
				return null;

			return aDocContext.Doc.Period.BeginDate;
		}

		public bool CanRawImportToDocument()
		{
			return true;
		}
		
		public IPfrRawImportBase GetRawImporterToDocument()
		{
			return new Pfr.Import.Efs.RawImport_Efs_2023( false );
		}

		#region Raw export support

		PfrSubDocType Pfr.Implementers.IPfrDocImplementer.GetSubDocTypeForPersonLinking()
		{
			return PfrSubDocType.Efs2023;
		}

		bool Pfr.Implementers.IPfrDocImplementer.CanRawExport()
		{
			return true;
		}

		Pfr.Export.IPfrRawExportBase Pfr.Implementers.IPfrDocImplementer.GetRawExporter()
		{
			return new Pfr.Export.PfrRawCommonExporter();
		}

		#endregion
	}
}
