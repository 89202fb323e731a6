/*
 * Defines the single options subdoc of the 2022 RSV, which holds defaults that ImplSubDoc_Data
 * copies into new person subdocs. Its record and box carry the options flag. A new options subdoc
 * is seeded with CopyCorrOrigin and AutoCalc switched on and one main record coded "НР". It has a
 * fixed caption and a sort weight of -70, it cannot be cloned, and it reports no person linking.
 */
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Module.Interface;


namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
  {
  class ImplSubDoc_Options : IPfrSubDocImplementer
    {
    #region Описатели

    public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
      {
      return aCache.GetOrCreateBox(GetType().Name, () => new RootBox(aIsOptions: true));
      }

    public ISDRootRecord CreateRecord()
      {
      return new RootRec(aIsOptions: true);
      }

    public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx,
      DrasaVex.Domain.QueryRecords.TrRecords.TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
      {
      RootRec dRec = aRecord as RootRec;

      // Установки по умолчанию для записей
      dRec.CopyCorrOrigin = true;
      dRec.AutoCalc = true;
      // This starting main record is passed to new data subdocs through AssignFrom in
      // ImplSubDoc_Data.
      MainRec dMainRec = new MainRec();
      dRec.MainRecs.Add(dMainRec);
      dMainRec.Code = "НР";
      }

    #endregion

    #region Другое

    public bool IsSpecial()
      {
      return false;
      }

    public SubDocCaptionRule CaptionRule()
      {
      return SubDocCaptionRule.Static;
      }

    public string GetCaption(ISubDocExItem aItem = null)
      {
      return "Начальные данные, настройки";
      }

    public int GetSortWeight()
      {
      // Sorts relative to data subdocs, which return 0.
      return -70; // Для сортировки
      }

    public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
      {
      return false; // Клонировать подчиненные отчеты запрещено
      }

    #endregion

    #region IPfrSubDocPersonLinkingImplementer Members

    /// <summary>
    /// Options hold no person, so linking to the persons dictionary is off and the field set is
    /// None.
    /// </summary>
    public bool CanLinkToPersonsDict()
      {
      return false;
      }

    public PersonLinkFieldSet GetFieldSetForLinkToPersonsDict()
      {
      return PersonLinkFieldSet.None;
      }

    #endregion
    }
  }
