/*
 * Sets up the pension variant of the SzvStage 2017 document. It mirrors ImplDoc, but new people
 * get SzvStagePension2017 sub-documents, and the options sub-document is SzvStagePension2017_Def
 * under the same "static" key. The checker, exporter and importer are built with true instead of
 * false. Recalculation, raw import and raw export are reported as unavailable. The dismiss filter
 * date comes straight from the period start. ImplSubDoc_PensionData reads the options record that
 * AddNecessarySubDocs requests, so the key and type used in both places must stay paired.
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
    internal class ImplDoc_Pension: IPfrDocImplementer
    {
        /// <summary>
        /// This constant duplicates ImplDoc's value; ImplSubDoc_StageData compares against
        /// ImplDoc.cMainVolumeCode, not this one.
        /// </summary>
        public const string cMainVolumeCode      = "main";
        public const string cMenuName_RenumSheets    = "biRsvRenumSheets";
        public const string cMenuName_RecalcBase     = "biRsvRecalcBaseAndTax";

        //////////////////////////////////////////////////
        // Sub-doc list view

        public SubDocColumns  GetSubDocsListColumns( IVolumeContext aVolume )
        {
            var result = new SubDocColumns();
            result.AddStdCaption();
            return result;
        }

        public PfrSubDocType  GetSubDocTypeForNewPersonAdded( IVolumeContext aVolume )
        {
            // The pension data type; it must match GetSubDocTypeForPersonLinking below so that
            // added people can be linked to the person register.
            return PfrSubDocType.SzvStagePension2017;
        }

        //////////////////////////////////////////////////
        // Solv
        static private readonly PfrSubDocType[] cSolvUsableSubDocs = { PfrSubDocType.stzvStage_2017pension };
        /// <summary>
        /// The shared static array is handed out on every call, so callers must not write into it.
        /// </summary>
        PfrSubDocType[]  IPfrDocImplementer.GetSolvUsableSubDocs()            { return cSolvUsableSubDocs; }

        //------------------------------------------------
        // Создать необходимые для этой формы начальные подразделы при создании нового дока.

        public void  AddNecessarySubDocs( PfrDocContext aDocContext )
        {
            // ImplSubDoc_PensionData.PopulateNewSubDoc looks up exactly this "static" key with
            // SzvStagePension2017_Def, so the two places must change together.
            aDocContext.AddSpecialSubdocIfAbsent( "static", PfrSubDocType.SzvStagePension2017_Def );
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
            // true selects the pension variant of the same checker class that ImplDoc builds with
            // false.
            return  new Check_SzvStage_2017( true );
        }

        //////////////////////////////////////////////////
        // Export

        public bool  CanExport()
        {
            return true;
        }

        public IPfrExportMaster  GetExporter()
        {
            // true selects the pension variant of the exporter, matching the checker and importer
            // flags.
            return  new Master_SzvStage_2017( true );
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
            // Unlike the standard variant, this one reports recalculation as unavailable.
            return false;
        }

        public IPfrDocRecalcer  GetRecalcer()
        {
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
            // The mask and display name are the same as the standard variant's, so both import the
            // same file pattern.
            rFilterMask   = "ПФР_*_СЗВ-СТАЖ_*.xml";
            rFilterName   = "Файлы сведений СЗВ-СТАЖ (" + rFilterMask + ")";
        }


        public IPfrImportBase  GetImporterToDocument()
        {
            // true selects the pension variant of the importer.
            return new Import_SzvStage_2017( true );
        }

        public DateTime?  GetDismissFilterDate( PfrDocContext aDocContext )
        {
            // The period's begin date is returned unchanged, not moved back to 1 January as
            // ImplDoc does. There is no year check, so whatever value the period holds is passed
            // through, and a missing context or document gives null.
            if    ( aDocContext != null && aDocContext.Doc != null )
                return aDocContext.Doc.Period.BeginDate;
            else
                return null;
        }

        ///////////////////////////////
        // raw-import

        public bool  CanRawImportToDocument()
        {
            // Raw import is off for this variant.
            return false;
        }

        public IPfrRawImportBase  GetRawImporterToDocument()
        {
            return  null;
        }

        /// <summary>
        /// Linking uses the same type that is created for new people. Raw export is reported as
        /// unavailable, and its exporter getter returns null.
        /// </summary>
        PfrSubDocType     IPfrDocImplementer.GetSubDocTypeForPersonLinking() { return PfrSubDocType.SzvStagePension2017; }
        bool              IPfrDocImplementer.CanRawExport()                  { return false; }
        IPfrRawExportBase IPfrDocImplementer.GetRawExporter()                { return null; }
    }
}
