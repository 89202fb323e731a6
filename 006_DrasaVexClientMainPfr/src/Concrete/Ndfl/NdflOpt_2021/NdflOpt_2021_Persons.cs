/*
 * Supplies the handler for a special sub-document with a static caption: it serves a cached record
 * box, creates records, and switches on four tax flags in each new record. The handler refuses to
 * clone sub-documents of this kind.
 */
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2021
{
    internal class ImplSubDoc : IPfrSubDocImplementer
    {
        public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            // One box per implementer type name is kept in the cache and created on first request.
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox());
        }

        public ISDRootRecord CreateRecord()
        {
            return new RootRec();
        }

        public void PopulateNewSubDoc(DrasaVex.Client.Main.Pfr.SDCore.ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
        {
            // Only the four flags are set; the document context, person and batch arguments go
            // unused.
            RootRec lRec = aRecord as RootRec;
            lRec.AutoCalcTax = true;
            lRec.TakenTaxSameAsCalc = true;
            lRec.TransferredTaxSameAsTaken = true;
            lRec.AddOneRate = true;
        }

        public bool IsSpecial()
        {
            return true;
        }

        public SubDocCaptionRule CaptionRule()
        {
            return SubDocCaptionRule.Static;
        }

        public string GetCaption(ISubDocExItem aItem = null)
        {
            return "Титульный лист, настройки";
        }

        public int GetSortWeight()
        {
            return -50;
        }


        /// <summary>
        /// Cloning is refused for every volume and item.
        /// </summary>
        public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
        {
            return false;
        }
    }

    internal class RootBox_Base : SDRootBox<RootRec>
    {
    }
}
