/*
 * Plugs the options sub-document into the volume. It supplies a cached RootBox editor, creates
 * RootRec records, turns three flags on in each new record, and fixes the caption, sort weight and
 * clone rule.
 */
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Domain.QueryRecords.TrRecords;


#pragma warning disable 108

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024
{
  internal class ImplSubDoc : IPfrSubDocImplementer
  {
    #region IPfrSubDocImplementer

    /// <summary>
    /// The box is looked up in aCache under this implementer's type name, and the lambda builds a
    /// new RootBox.
    /// </summary>
    public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache) => aCache.GetOrCreateBox(GetType().Name, () => new RootBox());
    public ISDRootRecord CreateRecord() => new RootRec();
    public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
    {
      // aRecord must be a RootRec: otherwise the as cast yields null and the next assignment
      // throws a NullReferenceException.
      var x = aRecord as RootRec;
      x.AutoCalcTax = true;
      x.TakenTaxSameAsCalc = true;
      x.AddOneRate = true;
    }

    public bool IsSpecial() => true;

    public SubDocCaptionRule CaptionRule() => SubDocCaptionRule.Static;
    public string GetCaption(ISubDocExItem aItem = null) => "Титульный лист, настройки";

    public int GetSortWeight() => -50;

    public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem) => false;
    #endregion IPfrSubDocImplementer

  }
}
