/*
 * Builds the "static" options sub-document of the standard SzvStage 2017 form, using
 * RootRec/RootBox with the flags (true, false). A new options record gets CorrType Source and one
 * stage entry covering 1 January to 31 December of the document period's year.
 * ImplSubDoc_StageData copies this record into each new person record.
 */
using System;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    internal class ImplSubDoc_StageOptions : IPfrSubDocImplementer
    {
        public ISDRootBox GetBox( IVolumeContext aVolume, SDBoxesCache aCache )
        {
            // The first flag separates this box from the data box (false, false), and CreateRecord
            // uses the same pair.
            return aCache.GetOrCreateBox( GetType().Name, () => new RootBox( true, false ) );
        }

        public ISDRootRecord CreateRecord()
        {
            var result = new RootRec( true, false );
            return result;
        }

        public void PopulateNewSubDoc( ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, Boolean aBatchMode, ref object aBatchCache )
        {
            var entryRecord = (RootRec)aRecord;
            entryRecord.CorrType         = PfrCorrType.Source;
            // The year comes from the period's begin date, so a begin date in year Y gives a stage
            // running from 1 January Y to 31 December Y; aDocCtx.Doc is read without a null check.
            var stageRec = new StageRec()
                           {
                               BegDate = new DateTime(Stuff.Denull(aDocCtx.Doc.Period.BeginDate).Year, 1, 1),
                               EndDate = new DateTime(Stuff.Denull(aDocCtx.Doc.Period.BeginDate).Year, 12, 31)
                           };
            entryRecord.StageRecs.Add(stageRec);
        }

        public bool  IsSpecial()
        {
            return false;
        }
      
        public SubDocCaptionRule  CaptionRule()
        {
            return SubDocCaptionRule.Static;
        }

        public string GetCaption( ISubDocExItem aItem=null )
        {
            // The caption is fixed text because CaptionRule returns Static.
            return "Начальные данные";
        }

        public int GetSortWeight()
        {
            // The weight of -70 is lower than the 0 used by ImplSubDoc_StageData.
            return -70;
        }

        public bool  CanCloneSubDoc( IVolumeContext aVolume, ISubDocExItem aItem )
        {
            // Cloning is refused, keeping a single options record per document.
            return false;
        }
        
    }
}
