/*
 * Implements a static-caption sub-document of the NdflOpt_2017 form. It hands out a cached root
 * box, creates RootRec records and fills new ones with fixed defaults. It also reports a fixed
 * caption and sort weight, and that the sub-document is special and never clonable.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017
{
    #region class ImplSubDoc
    class ImplSubDoc : Implementers.IPfrSubDocImplementer
    {
        // ----------------------------------------------------------
        public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            // The box is cached under the implementer's class name, so every call with the same
            // cache returns the one RootBox.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox());
        }

        public ISDRootRecord CreateRecord()
        {
            return new RootRec();
        }

        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
        {
            // The as cast yields null for any other record type, and the next line then throws, so
            // callers must pass a record made by CreateRecord.
            var rec = aRecord as RootRec;
            rec.IsReorg = false;
            rec.ReorgType = EnReorgType.Liquidation;
            rec.AutoCalcTax = true;
            rec.TakenTaxSameAsCalc = true;
            rec.TransferredTaxSameAsTaken = true;
            rec.AddOneRate = true;
        }

        public bool IsSpecial()
        {
            return true;
        }

        public Implementers.SubDocCaptionRule CaptionRule()
        {
            return Implementers.SubDocCaptionRule.Static;
        }

        public string GetCaption(ISubDocExItem aItem = null)
        {
            return "Титульный лист, настройки";
        }

        public int GetSortWeight()
        {
            return -50;
        }

        public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
        {
            return false;
        }
        // ----------------------------------------------------------
    }
    #endregion class ImplSubDoc
}
