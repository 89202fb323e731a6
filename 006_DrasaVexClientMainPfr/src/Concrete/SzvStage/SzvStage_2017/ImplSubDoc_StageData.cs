/*
 * Defines the per-person sub-document of the standard SzvStage 2017 form. Its records and box use
 * RootRec/RootBox with the flags (false, false). A new record is filled from the "static"
 * SzvStage2017_Def options sub-document, then receives the person's name and SNILS. Unlike the
 * pension data sub-document, no CorrType is set here. Linking to the person register loads only
 * the SzvStageSnils cell. The class also exports raw XML for SzvStage2017 records in the "main"
 * volume by handing them to Raw_SzvStage.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.Export.SzvStage;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    internal class ImplSubDoc_StageData : IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer, IPfrRawSubDocExporter
    {
        public ISDRootBox GetBox( IVolumeContext aVolume, SDBoxesCache aCache )
        {
            // Boxes are cached under the class name; the flags (false, false) must match those in
            // CreateRecord.
            return aCache.GetOrCreateBox( GetType().Name, () => new RootBox( false, false ) );
        }

        public ISDRootRecord CreateRecord()
        {
            var result = new RootRec( false, false); 
            return result;
        }

        public void PopulateNewSubDoc( ISDRootRecord aRecord, PfrDocContext aDocContext, TrPfrPerson aPfrPerson, Boolean aBatchMode, ref object aBatchCache )
        {
            var entryRecord = (RootRec)aRecord;
            // The cache may persist across calls through aBatchCache, so the options lookup below
            // runs only while OptionsRec is still null.
            var pc          = TPopulateCache.GetPopulateCache( aBatchMode, ref aBatchCache );

            //---------------------------------------------
            // Копируем атрибуты из  сервисного подраздела

            if( pc.OptionsRec == null )
                pc.OptionsRec = aDocContext.GetSpecialSubdoc( "static", PfrSubDocType.SzvStage2017_Def, false ) as RootRec;

            // Without an options sub-document the record keeps its defaults; nothing after this
            // point depends on the copy.
            if( pc.OptionsRec != null )
                entryRecord.AssignFrom( pc.OptionsRec );

            //---------------------------------------------
            // Заполнить данные о персоне

            if( aPfrPerson != null )
            {
                entryRecord.Surname        = aPfrPerson.Surname;
                entryRecord.Name           = aPfrPerson.Name;
                entryRecord.Patronymic     = aPfrPerson.Patronymic;
                entryRecord.Snils          = aPfrPerson.Snils;
            }
        }

        public bool  IsSpecial()
        {
            return false;
        }
      
        public SubDocCaptionRule  CaptionRule()
        {
            return SubDocCaptionRule.Fio;
        }

        public string GetCaption( ISubDocExItem aItem=null )
        {
            return null;
        }

        public int GetSortWeight()
        {
            return 0;
        }

        public bool  CanCloneSubDoc( IVolumeContext aVolume, ISubDocExItem aItem )
        {
            return true;
        }

        //////////////////////////////////////
        // Связывание с картотекой персонифицированного учета.
        PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
        {
            // Linking works by SNILS, which FillPerson reads from the cells.
            return PersonLinkFieldSet.HasSnils;
        }

        List<PfrKey>  IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord()
        {
            return c__CellKeysForLoadPersonRecord;
        }

        /// <summary>
        /// The only cell loaded for linking; FillPerson reads exactly this key, so the two must
        /// change together.
        /// </summary>
        private static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey> {
                                                                                                    PfrKey.SzvStageSnils,
                                                                                               };

        /// <summary>
        /// Names come from the express fields already on the sub-document, while SNILS comes from
        /// the loaded cells.
        /// </summary>
        void IPfrSubDocPersonLinkingImplementer.FillPerson( PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson )
        {
            aResPerson.Surname    = aExFields.Surname;
            aResPerson.Name       = aExFields.Name;
            aResPerson.Patronymic = aExFields.Patronymic;
            aResPerson.Snils      = aCells.GetString( PfrKey.SzvStageSnils );
        }

        // IPfrRawSubDocExporter
        bool IPfrRawSubDocExporter.CanRawExportSubDoc( ISDRootRecord aRecord, string aVolumeCode )
        {
            // Both conditions must hold: the record must be the SzvStage2017 type that ImplDoc
            // creates for new people, and it must lie in the volume whose code is
            // ImplDoc.cMainVolumeCode. Any other type or volume is skipped.
            return aRecord.SubDocType == PfrSubDocType.SzvStage2017 &&
                    aVolumeCode == ImplDoc.cMainVolumeCode;
        }
        void IPfrRawSubDocExporter.RawExportSubDoc( XmlFormer aXml, ISDRootRecord aRecord )
        {
            // All XML writing is delegated to the shared SzvStage 2017 raw routine.
            Raw_SzvStage.RawExportSubDoc_SzvStage_2017( aXml, aRecord );
        }

        //--------------------------------------------------------
        // Кэш для ускорения пакетного создания новых подразделов.

        private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
        {
            /// <summary>
            /// This holds the options record found on the first populate of a batch so later
            /// populates skip the lookup.
            /// </summary>
            public RootRec  OptionsRec;

            protected override void MakeNonLoaded()
            {
                // Clearing the field makes the next populate fetch the options sub-document again.
                OptionsRec = null;
            }
        }
    }
}
