/*
 * A child record for one deduction. Only its ID and sum are stored, serialized and mapped to
 * cells. Its code and category values are read-only and are computed from the ID through
 * NdflDicts. The static constructor registers every property, installs the cell rules and ties the
 * four computed properties to DeductID as their master property. The ID and sum also feed the
 * field hasher.
 */
using DrasaVex.Client.Main.Pfr.Dicts;

using DrasaVex.Client.Main.Pfr.SDCore;

using DrasaVex.CoreLib.Crypto;

using DrasaVex.Domain.Enums;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
  //==========================================================================
  internal class YDeductRec : SDChildRecord<YDeductRec>, IFieldsHasheable
  {
    #region Serilization
    /// <summary>
    /// Only these two fields carry the serializer attribute, and the code and category properties
    /// have no backing field.
    /// </summary>
    [_SDStructSerilizerOff(501)]
    private int fDeductID;
    [_SDStructSerilizerOff(502)]
    private decimal fSum;
    #endregion

    #region Public properties
    //------------------------------------------------------------------------
    public static OiPropertyInfo<int> PDeductID;
    public int DeductID
    {
      // Reads and writes go through the registered descriptor PDeductID rather than touching the
      // field directly.
      get { return GetProperty(PDeductID, ref fDeductID); }
      set { SetProperty(PDeductID, ref fDeductID, value); }
    }
    //------------------------------------------------------------------------
    public static OiPropertyInfo<decimal> PSum;
    public decimal Sum
    {
      get { return GetProperty(PSum, ref fSum); }
      set { SetProperty(PSum, ref fSum, value); }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Copies only the two stored values, and since the computed properties follow from DeductID,
    /// the copy shows the same code and category.
    /// </summary>
    public YDeductRec Duplicate()
    {
      return new YDeductRec
        {
          DeductID = DeductID,
          Sum = Sum
        };
    }
    #endregion

    #region Private methods

    public static OiPropertyInfo<string> PCode;
    public static OiPropertyInfo<int> PCategory;
    public static OiPropertyInfo<string> PCategoryShortName;
    public static OiPropertyInfo<string> PCategoryFullName;

    /// <summary>
    /// Order matters here: each property must be registered before GetCellRules and
    /// BuildDependencies read its static descriptor, which stays null until then.
    /// </summary>
    static YDeductRec()
    {
      PDeductID = RegisterProperty<int>(x => x.DeductID, "Код вычета");
      PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма вычета");
      PCode = RegisterProperty<string>(x => x.Code, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Код вычета");
      PCategory = RegisterProperty<int>(x => x.Category, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
      PCategoryShortName = RegisterProperty<string>(x => x.CategoryShortName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
      PCategoryFullName = RegisterProperty<string>(x => x.CategoryFullName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
      SetCellRules(GetCellRules());
      BuildDependencies();
    }

    /// <summary>
    /// Only the ID and the sum map to cells, both with no options, and the computed properties get
    /// no cell rule.
    /// </summary>
    protected static System.Collections.Generic.List<PropertyToCellRule> GetCellRules()
    {
      return new System.Collections.Generic.List<PropertyToCellRule>
        {
          Rule_Int(PDeductID, PfrKey.NdflShYDeductDeductID, CellRuleOptions.None),
          Rule_Decimal(PSum, PfrKey.NdflShYDeductSum, CellRuleOptions.None),
        };
    }

    public string Code
    {
      get { return NdflDicts.DeductIDToCode(DeductID); }
    }

    public int Category
    {
      get { return NdflDicts.GetYearDeductCategory(DeductID); }
    }

    public string CategoryShortName
    {
      // Passing true gives the short category name and false gives the full one, as the two
      // properties show.
      get { return NdflDicts.GetYearDeductCategoryName(NdflDicts.GetYearDeductCategory(DeductID), true); }
    }

    public string CategoryFullName
    {
      get { return NdflDicts.GetYearDeductCategoryName(NdflDicts.GetYearDeductCategory(DeductID), false); }
    }

    protected static void BuildDependencies()
    {
      RegisterDependency_OnChangeMasterProperty(PCode, PDeductID);
      RegisterDependency_OnChangeMasterProperty(PCategory, PDeductID);
      RegisterDependency_OnChangeMasterProperty(PCategoryShortName, PDeductID);
      RegisterDependency_OnChangeMasterProperty(PCategoryFullName, PDeductID);
    }
    #endregion

    #region IFieldsHasheable Members
    /// <summary>
    /// Hashes the ID and then the sum, in that order, and leaves out the computed values because
    /// they follow from the ID.
    /// </summary>
    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
    {
      aHasher.Add(DeductID);
      aHasher.Add(Sum);
    }
    #endregion
  }
}
