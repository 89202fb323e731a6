/*
 * Supplies the options sub-document: one RootBox cached and reused under the class name, a fresh
 * RootRec marked as a source form, a fixed caption, special status, a sort weight of -50, and no
 * cloning.
 */
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvMOpt_2016
{
    /// <summary>The options sub-document of the 2016 monthly report: one per document, ahead of the persons.</summary>
    internal class ImplSubDoc : IPfrSubDocImplementer
    {
        public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
        {
            return aCache.GetOrCreateBox(GetType().Name, () => new RootBox());
        }

        public ISDRootRecord CreateRecord()
        {
            return new RootRec();
        }

        /// <summary>
        /// Only the form type is set; year and month stay 0, and the record's cell rules store them
        /// as empty.
        /// </summary>
        public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
        {
            ((RootRec)aRecord).CorrType = PfrCorrType.Source;
        }

        public bool IsSpecial() { return true; }

        public SubDocCaptionRule CaptionRule() { return SubDocCaptionRule.Static; }

        public string GetCaption(ISubDocExItem aItem = null) { return "Тип формы"; }

        public int GetSortWeight() { return -50; }

        public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem) { return false; }
    }
}
