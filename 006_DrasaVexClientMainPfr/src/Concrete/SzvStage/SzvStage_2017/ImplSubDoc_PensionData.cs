/*
 * Defines the per-person pension sub-document of the SzvStage 2017 form. Its records and box are
 * built as RootRec/RootBox with the flags (false, true). A new record is first filled from the
 * "static" SzvStagePension2017_Def options sub-document, then gets CorrType PensionSetting, and
 * then receives the person's name and SNILS. In batch mode the options record is looked up once
 * and kept in a private TPopulateCache that travels through aBatchCache. For linking to the person
 * register, only the SzvStageSnils cell is loaded; FillPerson takes the names from the express
 * fields and the SNILS from that cell.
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

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    internal class ImplSubDoc_PensionData : IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer
    {
        public ISDRootBox GetBox( IVolumeContext aVolume, SDBoxesCache aCache )
        {
            // Boxes are cached under the class name, so each SDBoxesCache holds one box for this
            // implementer; the flags must match those in CreateRecord.
            return aCache.GetOrCreateBox( GetType().Name, () => new RootBox( false, true) );
        }

        public ISDRootRecord CreateRecord()
        {
            var result = new RootRec( false, true); 
            return result;
        }

        public void PopulateNewSubDoc( ISDRootRecord aRecord, PfrDocContext aDocContext, TrPfrPerson aPfrPerson, Boolean aBatchMode, ref object aBatchCache )
        {
            var entryRecord = (RootRec)aRecord;
            // pc can carry over between calls through aBatchCache, which is why OptionsRec is
            // fetched below only while it is still null.
            var pc          = TPopulateCache.GetPopulateCache( aBatchMode, ref aBatchCache );

            //---------------------------------------------
            // Копируем атрибуты из  сервисного подраздела

            if( pc.OptionsRec == null )
                pc.OptionsRec = aDocContext.GetSpecialSubdoc( "static", PfrSubDocType.SzvStagePension2017_Def, false ) as RootRec;

            // If no options sub-document exists, the record keeps its defaults and only the steps
            // below apply.
            if( pc.OptionsRec != null )
                entryRecord.AssignFrom( pc.OptionsRec );

            // This is set after AssignFrom so that the value copied from the options record cannot
            // replace it.
            entryRecord.CorrType           = PfrCorrType.PensionSetting;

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
            // Linking works by SNILS, and FillPerson fills that field from the cells.
            return PersonLinkFieldSet.HasSnils;
        }

        List<PfrKey>  IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord()
        {
            return c__CellKeysForLoadPersonRecord;
        }

        /// <summary>
        /// The only cell loaded for linking; FillPerson reads exactly this key, so the list and
        /// FillPerson must change together.
        /// </summary>
        private static readonly List<PfrKey> c__CellKeysForLoadPersonRecord = new List<PfrKey> {
                                                                                                    PfrKey.SzvStageSnils,
                                                                                               };

        void IPfrSubDocPersonLinkingImplementer.FillPerson( PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson )
        {
            aResPerson.Surname    = aExFields.Surname;
            aResPerson.Name       = aExFields.Name;
            aResPerson.Patronymic = aExFields.Patronymic;
            aResPerson.Snils      = aCells.GetString( PfrKey.SzvStageSnils );
        }

        //--------------------------------------------------------
        // Кэш для ускорения пакетного создания новых подразделов.

        private class TPopulateCache : PopulateNewSubdocCacheBase<TPopulateCache>
        {
            /// <summary>
            /// This holds the options record found on the first populate of a batch and is reused
            /// by later ones.
            /// </summary>
            public RootRec  OptionsRec;

            protected override void MakeNonLoaded()
            {
                // Clearing the field makes the next populate look the options sub-document up
                // again.
                OptionsRec = null;
            }
        }
    }
}
