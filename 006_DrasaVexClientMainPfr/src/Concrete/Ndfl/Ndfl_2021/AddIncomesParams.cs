/*
 * Holds the input for adding or editing an income entry and defines the deduction record stored
 * under it. AddIncomesParams and EditIncomeParams each carry an income code, sum, residency
 * status, rate, date and a bindable list of deductions. The add variant also carries a list of
 * months and the rules for ambiguous incomes and deductions. The edit variant carries a single
 * month and a reference to the full structured income set. YDeductRec keeps a deduction code and
 * sum, maps them to cells through static rules, and derives its read-only code and category values
 * from the deduction code on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DrasaVex.Domain.Enums;
using Ndfl = DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
  /// <summary>Данные для добавления дохода</summary>
  class AddIncomesParams
  {
    public int IncomeID { get; set; }

    public decimal IncomeSum { get; set; }

    public PfrResidentStatus Residentship;

    public decimal Rate;

    public DateTime Date;

    public EnAddIncomeAbigutyActionForIncome AmbigIncome;

    // Если указать "Новая запись", то будут объединены вычеты с одинаковым СВ, иначе каждый вычет запишется как есть
    public EnAddIncomeAbigutyActionForDeduct AmbigDeduct;

    // Описание одного вычета
    internal class TDeduct
    {
      public int ID { get; set; }

      public decimal Sum { get; set; }
    }

    // Список вычетов
    public BindingList<TDeduct> Deducts { get; private set; }

    // Месяцы
    public List<int> Months { get; private set; }

    // Возвращает единственный месяц (или 0 иначе)
    public int OneMonth { get { return (Months.Count > 0) ? Months[0] : 0; } }

    /// <summary>
    /// Both collections start empty rather than null. OneMonth therefore returns 0 until a month is
    /// added, and callers can add deductions or months without a null check.
    /// </summary>
    public AddIncomesParams()
    {
      Deducts = new BindingList<TDeduct>();
      Months = new List<int>();
    }
  }

  /// <summary>Данные для редактирования дохода</summary>
  class EditIncomeParams
  {
    public StructuredIncomes AllIncomes;

    public int Month { get; set; }

    public int IncomeID { get; set; }

    public decimal IncomeSum { get; set; }

    public PfrResidentStatus Residentship;

    public decimal Rate;

    public DateTime Date;

    // Описание одного вычета
    internal class TDeduct
    {
      public int ID { get; set; }

      public decimal Sum { get; set; }
    }

    // Список вычетов
    public BindingList<TDeduct> Deducts { get; private set; }

    public EditIncomeParams()
    {
      Deducts = new BindingList<TDeduct>();
    }
  }

  /// <summary>
  /// One deduction under an income. Its stored fields are read and written only through
  /// GetProperty/SetProperty with their registered property descriptors.
  /// </summary>
  class YDeductRec : SDChildRecord<YDeductRec>, IFieldsHasheable
  {
    // Код в Карте СЧ
    private int fDeductID;
    public static OiPropertyInfo<int> PDeductID = RegisterProperty<int>(x => x.DeductID, "Код вычета");
    public int DeductID
    {
      get { return GetProperty<int>(PDeductID, ref fDeductID); }
      set { SetProperty<int>(PDeductID, ref fDeductID, value); }
    }

    // Сумма
    private decimal fSum;
    public static OiPropertyInfo<decimal> PSum = RegisterProperty<decimal>(x => x.Sum, "Сумма вычета");
    public decimal Sum
    {
      get { return GetProperty<decimal>(PSum, ref fSum); }
      set { SetProperty<decimal>(PSum, ref fSum, value); }
    }

    /// <summary>
    /// Copies only the two stored fields into a new record. The calculated properties need no
    /// copying because they are derived from DeductID.
    /// </summary>
    public YDeductRec Duplicate()
    {
      YDeductRec rec = new YDeductRec()
      {
        DeductID = this.DeductID,
        Sum = this.Sum,
      };
      return rec;
    }

    /// <summary>
    /// There is one rule per stored field, each mapping it to its cell key. The calculated
    /// properties get no rule.
    /// </summary>
    protected static List<PropertyToCellRule> GetCellRules()
    {
      return new List<PropertyToCellRule>()
      {
        Rule_Int(PDeductID, PfrKey.NdflShMDeductDeductID),
        Rule_Decimal(PSum, PfrKey.NdflShMDeductSum),
      };
    }

    public static OiPropertyInfo<string> PCode = RegisterProperty<string>(x => x.Code, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Код вычета");
    public string Code
    {
      // Looked up from DeductID on every read rather than stored.
      get { return NdflDicts.DeductIDToCode(DeductID); }
    }

    public static OiPropertyInfo<int> PCategory = RegisterProperty<int>(x => x.Category, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
    public int Category
    {
      get { return NdflDicts.GetYearDeductCategory(DeductID); }
    }

    public static OiPropertyInfo<string> PCategoryShortName = RegisterProperty<string>(x => x.CategoryShortName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
    public string CategoryShortName
    {
      // Both name properties look up the category from DeductID first, so they always agree with
      // Category.
      get { return NdflDicts.GetYearDeductCategoryName(NdflDicts.GetYearDeductCategory(DeductID), true); }
    }

    public static OiPropertyInfo<string> PCategoryFullName = RegisterProperty<string>(x => x.CategoryFullName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Категория вычета");
    public string CategoryFullName
    {
      get { return NdflDicts.GetYearDeductCategoryName(NdflDicts.GetYearDeductCategory(DeductID), false); }
    }

    /// <summary>
    /// Static field initializers run before this body, so the property descriptors already exist
    /// when the rules and dependencies are registered. All of this happens before the first record
    /// is created.
    /// </summary>
    static YDeductRec() // static constructor
    {
      SetCellRules(GetCellRules());
      BuildDependencies();
    }

    /// <summary>
    /// Makes DeductID the master of each of the four calculated properties, so they follow a change
    /// of the deduction code.
    /// </summary>
    protected static void BuildDependencies()
    {
      RegisterDependency_OnChangeMasterProperty(PCode, PDeductID);
      RegisterDependency_OnChangeMasterProperty(PCategory, PDeductID);
      RegisterDependency_OnChangeMasterProperty(PCategoryShortName, PDeductID);
      RegisterDependency_OnChangeMasterProperty(PCategoryFullName, PDeductID);
    }

    /// <summary>
    /// Only the two stored fields are hashed. The calculated ones add nothing, because they follow
    /// from DeductID.
    /// </summary>
    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
    {
      aHasher.Add(this.DeductID);
      aHasher.Add(this.Sum);
    }
  }
}
