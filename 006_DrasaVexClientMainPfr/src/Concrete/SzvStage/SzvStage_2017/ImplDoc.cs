/*
 * Sets up the standard SzvStage 2017 document for the Pfr document framework. Each method answers
 * one capability query, and where the answer is yes it returns a new checker, exporter, importer,
 * raw importer or raw exporter for this variant. A new document gets a "static" options
 * sub-document of type SzvStage2017_Def. People added later get SzvStage2017 sub-documents, and
 * ImplSubDoc_StageData fills each of those from that options record. The check, export and import
 * objects are built with false, while ImplDoc_Pension passes true to the same types, so that flag
 * separates the two variants downstream.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.SzvStage;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import.SzvStage;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    internal class ImplDoc: IPfrDocImplementer
    {
        /// <summary>
        /// ImplSubDoc_StageData compares against this value when it decides whether a record may be
        /// raw-exported, so changing it also changes that decision.
        /// </summary>
        public const string cMainVolumeCode      = "main";
        public const string cMenuName_RenumSheets    = "biRsvRenumSheets";
        public const string cMenuName_RecalcBase     = "biRsvRecalcBaseAndTax";

        //////////////////////////////////////////////////
        // Sub-doc list view

        public SubDocColumns  GetSubDocsListColumns( IVolumeContext aVolume )
        {
            // The list shows only the standard caption column; ImplSubDoc_StageData captions its
            // records by name (its CaptionRule is Fio).
            var result = new SubDocColumns();
            result.AddStdCaption();
            return result;
        }

        public PfrSubDocType  GetSubDocTypeForNewPersonAdded( IVolumeContext aVolume )
        {
            // This must stay the same type as GetSubDocTypeForPersonLinking and the type
            // ImplSubDoc_StageData requires in CanRawExportSubDoc; otherwise added people would
            // not be raw-exported or linked.
            return PfrSubDocType.SzvStage2017;
        }

        //////////////////////////////////////////////////
        // Solv
        static private readonly PfrSubDocType[] cSolvUsableSubDocs = { PfrSubDocType.stzvStage_2017 };
        /// <summary>
        /// The same static array is returned on every call, so a caller that writes into it changes
        /// the result for all later callers.
        /// </summary>
        PfrSubDocType[]  IPfrDocImplementer.GetSolvUsableSubDocs()            { return cSolvUsableSubDocs; }

        //------------------------------------------------
        // Создать необходимые для этой формы начальные подразделы при создании нового дока.

        public void  AddNecessarySubDocs( PfrDocContext aDocContext )
        {
            // The "static" key and the SzvStage2017_Def type must match the pair that
            // ImplSubDoc_StageData.PopulateNewSubDoc looks up when it copies defaults into new
            // person records.
            aDocContext.AddSpecialSubdocIfAbsent( "static", PfrSubDocType.SzvStage2017_Def );
        }

        ///////////////////////////////////
        // Xml check

        ExporterCheckMethod  IPfrDocImplementer.GetXsdCheckMethod()
        {
            return  ExporterCheckMethod.CheckExportedBySchema;
        }

        //////////////////////////////////////////////////
        // Check

        public bool  CanCheck()
        {
            return true;
        }

        public IPfrDocChecker  GetChecker()
        {
            // false selects the standard variant; the pension twin builds the same checker with
            // true.
            return  new Check_SzvStage_2017( false );
        }

        //////////////////////////////////////////////////
        // Export

        public bool  CanExport()
        {
            return true;
        }

        public IPfrExportMaster  GetExporter()
        {
            // The flag has the same meaning as for the checker: false here, true in
            // ImplDoc_Pension.
            return  new Master_SzvStage_2017( false );
        }

        //////////////////////////////////////////////////
        // XSD Chck

        public bool  CanXsdCheck()
        {
            return true;
        }

        //////////////////////////////////////////////////
        // Recalc

        public bool  CanRecalc()
        {
            return true;
        }

        public IPfrDocRecalcer  GetRecalcer()
        {
            // Recalculation is enabled for this variant through Recalc_KprPartOnly; the pension
            // variant reports CanRecalc as false.
            return new Recalc_KprPartOnly();
        }

        //////////////////////////////////////////////////
        // Editor menu

        public List<PfrMenuItem>  GetEditorMenus( PfrDocContext aDocContext )
        {
            List<PfrMenuItem> result = new List<PfrMenuItem>();
            return result;
        }

        public List<PfrMenuItem>  GetPopupMenus( PopupMenuContext aContext )
        {
            return  null;
        }

        public void  OnMenuItemClick( string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled )
        {
        }

        public void  OnEditorOpen( PfrEditorSide aEditor )
        {
        }

        public void  OnEditorClosing( PfrEditorSide aEditor )
        {
        }

        //////////////////////////////////////////////////
        // Массовое редактирование

        public bool  CanMassEdit( string aVolumeCode )
        {
            return aVolumeCode == cMainVolumeCode && false;
        }

        public IPfrMassEditor  GetMassEditor( string aVolumeCode )
        {
            if( aVolumeCode == cMainVolumeCode)
                return null;  
            return null;  
        }

        //////////
        // ЦФОД

        public bool  CanCfod( PfrDocContext aDocContext )
        {
            return false;
        }

        public IPfrCfodExecutor  GetCfodExecutor()
        {
            return  null;
        }

        //////////////////////////////////////////////////
        // Импорт ошибок проверки ПФР

        public string  GetPfrErrorsTabName()
        {
            return "Сведения о страховом стаже";
        }

        //////////////////////////////////////////////////
        // Импорт вложения в док.

        public bool  CanImportToDocument()
        {
            return true;
        }

        public void  GetFiltersForImport( DocSlot aDoc, out string rFilterName, out string rFilterMask )
        {
            // The mask is assigned first because the display name embeds it and ends with the mask
            // in parentheses.
            rFilterMask   = "ПФР_*_СЗВ-СТАЖ_*.xml";
            rFilterName   = "Файлы сведений СЗВ-СТАЖ (" + rFilterMask + ")";
        }


        public IPfrImportBase  GetImporterToDocument()
        {
            // false selects the standard variant of the importer, the same flag used for checking
            // and export.
            return new Import_SzvStage_2017( false );
        }

        public DateTime?  GetDismissFilterDate( PfrDocContext aDocContext )
        {
            // This returns 1 January of the period's year, so any period in year Y gives 1 January
            // Y. The Year > 0 test matters because DateTime throws ArgumentOutOfRangeException for
            // year 0; a missing context, missing document or non-positive year yields null
            // instead.
            if    ( aDocContext != null && aDocContext.Doc != null && aDocContext.Doc.Period.Year > 0 )
                return new DateTime( aDocContext.Doc.Period.Year, 1, 1 );
            else
                return null;
        }

        ///////////////////////////////
        // raw-import

        public bool  CanRawImportToDocument()
        {
            return true;
        }

        public IPfrRawImportBase  GetRawImporterToDocument()
        {
            return  new RawImport_SzvStage_2017();
        }

        /// <summary>
        /// Person linking uses the same sub-document type that is created for newly added people.
        /// </summary>
        PfrSubDocType  IPfrDocImplementer.GetSubDocTypeForPersonLinking() { return PfrSubDocType.SzvStage2017; }
        bool           IPfrDocImplementer.CanRawExport()            { return true; }
        /// <summary>
        /// Raw export is on and uses the shared PfrRawCommonExporter; the pension variant turns raw
        /// export off and returns null here.
        /// </summary>
        IPfrRawExportBase IPfrDocImplementer.GetRawExporter()       { return new PfrRawCommonExporter(); }
    }
}
