/*
 * Defines the options record with three boolean flags and maps each one to a PfrKey cell for
 * serialization. Each flag is a static registered descriptor with grid layout metadata plus a
 * backing field, and both are passed to the base accessors. The static constructor installs the
 * three cell rules once per type, after the descriptors exist. The backing fields start false, and
 * the sub-document implementer in this namespace sets all three to true for new sub-documents.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024
{
  internal class RootRec: SDRootRecord<RootRec>
  {
    #region Fields and Props

    #region AutoCalcTax flag aka Авторасчет




    /// <summary>
    /// Read and written only by passing it by ref to GetProperty and SetProperty together with the
    /// matching descriptor.
    /// </summary>
    bool fAutoCalcTax;

    /// <summary>
    /// The grid captions carry the prefixes 1 to 3 across the three flags, in the same order the
    /// flags are declared and serialized.
    /// </summary>
    [GridLayout("Общие", "1. Авторасчет сумм налога",
                ggViewCtlType = GGViewCtlTypes.CheckBox, UpdateCaptionByText = true,
                TextForTrue = "Авторасчет",
                TextForFalse = "Сумма НДФЛ удержанная перечисленная не в ручную")
    ]
    public static OiPropertyInfo<bool> PAutoCalcTax = RegisterProperty<bool>(x => x.AutoCalcTax, "Флаг \"Авторасчет\"");

    public bool AutoCalcTax
    {
      get { return GetProperty<bool>(PAutoCalcTax, ref fAutoCalcTax); }
      set { SetProperty<bool>(PAutoCalcTax, ref fAutoCalcTax, value); }
    }
    #endregion


    #region TakenTaxSameAsCalc flag aka Выплачен равен исчислен




    bool fTakenTaxSameAsCalc;

    [GridLayout("Общие", "2. \"Удержано налога\" такое же, как \"Исчислено налога\"",
                ggViewCtlType = GGViewCtlTypes.CheckBox, UpdateCaptionByText = true,
                TextForTrue = "Удержанный налог равен исчисленному",
                TextForFalse = "Удержанный налог не равен исчисленному")
    ]
    public static OiPropertyInfo<bool> PTakenTaxSameAsCalc = RegisterProperty<bool>(x =>
                                                                                      x.TakenTaxSameAsCalc,
                                                                                    "Флаг \"Удержанный налог равен начисленному\"");
    public bool TakenTaxSameAsCalc
    {
      get { return GetProperty<bool>(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc); }
      set { SetProperty<bool>(PTakenTaxSameAsCalc, ref fTakenTaxSameAsCalc, value); }
    }



    #endregion
    #region AddOneRate flag aka Добавлять одну ставку

    bool fAddOneRate;
    [GridLayout("Общие", "3. Добавлять одну наиболее распространенную ставку",
                ggViewCtlType = GGViewCtlTypes.CheckBox,
                UpdateCaptionByText = true,
                TextForTrue = "Добавляетсяодна наиболее распространенная ставка",
                TextForFalse = "Не добавляется ставка по умолчанию")
    ]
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
    /// Each of the three entries pairs one flag's descriptor with its PfrKey cell key, one entry
    /// per declared flag.
    /// </summary>
    protected static List<PropertyToCellRule> GetCellRules()
    {
      return new List<PropertyToCellRule> {
                                            Rule_Bool(PAutoCalcTax, PfrKey.NdflOptAutoCalcTax),
                                            Rule_Bool(PTakenTaxSameAsCalc, PfrKey.NdflOptTakenTaxSameAsCalc),
                                            Rule_Bool(PAddOneRate, PfrKey.NdflOptAddOneRate),
                                          };

    }

    /// <summary>
    /// Static field initializers run before this body, so GetCellRules sees registered descriptors.
    /// The rules are set once, before any instance is created or any static member is used.
    /// </summary>
    static RootRec()
    {
      SetCellRules(GetCellRules());
    }

    #endregion Serialization
  }
}
