/*
 * Holds the four boolean settings of an NDFL options record and maps each one to a PfrKey cell for
 * serialization. Each setting is a static registered descriptor with grid layout metadata plus a
 * private backing field, and both are passed to the base GetProperty and SetProperty calls. The
 * static constructor installs the cell rules once per type, after the static descriptor fields
 * have been initialized.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022
{
  internal class RootRec: SDRootRecord<RootRec>
  {
    #region Fields and Props

    #region AutoCalcTax flag aka Авторасчет




    /// <summary>
    /// In this class the field is only read and written by passing it by ref to GetProperty and
    /// SetProperty together with PAutoCalcTax.
    /// </summary>
    bool fAutoCalcTax;

    /// <summary>
    /// Grid metadata puts this flag in the "Общие" group as a checkbox with one text per value. The
    /// descriptor is static, so it is registered once per type and shared by all records.
    /// </summary>
    [GridLayout("Общие", "Авторасчет", ggViewCtlType = GGViewCtlTypes.CheckBox, UpdateCaptionByText = true, TextForTrue = "Авторасчет определяется программой", TextForFalse = "Ревим ввода данных")]
    public static OiPropertyInfo<bool> PAutoCalcTax = RegisterProperty<bool>(x => x.AutoCalcTax, "Флаг \"Авторасчет\"");

    public bool AutoCalcTax
    {
      get { return GetProperty<bool>(PAutoCalcTax, ref fAutoCalcTax); }
      set { SetProperty<bool>(PAutoCalcTax, ref fAutoCalcTax, value); }
    }
    #endregion


    #region TakenTaxSameAsCalc flag aka Выплачен равен исчислен




    bool fTakenTaxSameAsCalc;

    /// <summary>
    /// Both equality flags use the same caption, "Равенство атрибутов", and differ only in their
    /// false-state text.
    /// </summary>
    [GridLayout("Общие", "Равенство атрибутов", ggViewCtlType = GGViewCtlTypes.CheckBox, UpdateCaptionByText = true, TextForTrue = "взаимосвязаны", TextForFalse = "Удержано налога не равно Исчислено налога")]
    public static OiPropertyInfo<bool> PTakenTaxSameAsCalc = RegisterProperty<bool>(x =>
                                                                                      x.TakenTaxSameAsCalc,
                                                                                    "Флаг \"Удержанный налог равен начисленному\"");
    public bool TakenTaxSameAsCalc
    {
      get { return GetProperty<bool>(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc); }
      set { SetProperty<bool>(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc, value); }
    }



    #endregion
    #region TransferredTaxSameAsTaken flag aka Перечислено равно Удержано


    bool fTransferredTaxSameAsTaken;
    [GridLayout("Общие", "Равенство атрибутов", ggViewCtlType = GGViewCtlTypes.CheckBox, UpdateCaptionByText = true, TextForTrue = "взаимосвязаны", TextForFalse = "Перечислено налога не равно Удержано налога`")]
    public static OiPropertyInfo<bool> PTransferredTaxSameAsTaken = RegisterProperty<bool>(x =>
                                                                                             x.TransferredTaxSameAsTaken,
                                                                                           "Флаг \"Перечисленный налог равен удержанному\"");
    public bool TransferredTaxSameAsTaken
    {
      get { return GetProperty<bool>(PTransferredTaxSameAsTaken, ref fTransferredTaxSameAsTaken); }
      set { SetProperty<bool>(PTransferredTaxSameAsTaken, ref fTransferredTaxSameAsTaken, value); }
    }




    #endregion

    #region AddOneRate flag aka Добавлять одну ставку

    bool fAddOneRate;
    [GridLayout("Общие", "Добавлять одну ставку", ggViewCtlType = GGViewCtlTypes.CheckBox, UpdateCaptionByText = true, TextForTrue = "Добавляетсяодна наиболее распространенная ставка", TextForFalse = "Не добавляется ставка по умолчанию")]
    public static OiPropertyInfo<bool> PAddOneRate = RegisterProperty<bool>(x => x.AddOneRate, "Добавлять одну ставку с наиболее частым значением");
    public bool AddOneRate
    {
      get { return GetProperty<bool>(PAddOneRate, ref fAddOneRate); }
      set { SetProperty<bool>(PAddOneRate, ref fAddOneRate, value); }
    }
    #endregion




    #endregion Fields and Props

    #region Serialization

    /// <summary>
    /// Each entry pairs one flag's descriptor with its PfrKey cell key. The list holds four
    /// entries, one for every flag declared above, so a new flag needs its own Rule_Bool entry
    /// here.
    /// </summary>
    protected static List<PropertyToCellRule> GetCellRules()
    {
      return new List<PropertyToCellRule> {
                                            Rule_Bool(PAutoCalcTax, PfrKey.NdflOptAutoCalcTax),
                                            Rule_Bool(PTakenTaxSameAsCalc, PfrKey.NdflOptTakenTaxSameAsCalc),
                                            Rule_Bool(PTransferredTaxSameAsTaken, PfrKey.NdflOptTransferredTaxSameAsTaken),
                                            Rule_Bool(PAddOneRate, PfrKey.NdflOptAddOneRate),
                                          };

    }

    /// <summary>
    /// Static field initializers run before this body, so the descriptors are already registered
    /// when GetCellRules reads them. The rules are set once, before any instance is created or any
    /// static member is used.
    /// </summary>
    static RootRec()
    {
      SetCellRules(GetCellRules());
    }

    #endregion Serialization
  }
}
