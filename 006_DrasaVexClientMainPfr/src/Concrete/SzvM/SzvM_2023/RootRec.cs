/*
 * Record of one person in the form, adding SNILS, INN, an amount and a cancel flag to the name
 * fields handled by the base class. Each property stores its value in a private field through the
 * base GetProperty and SetProperty with its registered property info. The amount and flag reach
 * storage through cell rules set up in the static constructor, while SNILS and INN go through the
 * express fields ExData1 and ExData2. All seven values feed the hash, and the person-link data it
 * has no source for is returned as null.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023
  {
  // ****************************** class RootRec ********************************
  internal class RootRec : SDRootRecord<RootRec>,
                           IFieldsHasheable,
                           ISDPersonLinkSource,
                           ISDPersonFioSource
    {
    /// <summary>
    /// All four properties follow the same pattern: the base helpers are given the registered info
    /// and a ref to the matching backing field.
    /// </summary>
    public string Snils
      {
      get { return GetProperty(PSnils, ref fSnils); }
      set { SetProperty(PSnils, ref fSnils, value); }
      }

    public string Inn
      {
      get { return GetProperty(PInn, ref fInn); }
      set { SetProperty(PInn, ref fInn, value); }
      }

    public decimal Income
      {
      get { return GetProperty(PIncome, ref fIncome); }
      set { SetProperty(PIncome, ref fIncome, value); }
      }

    public bool IsCancelling
      {
      get { return GetProperty(PIsCancelling, ref fIsCancelling); }
      set { SetProperty(PIsCancelling, ref fIsCancelling, value); }
      }

    /// <summary>
    /// Only Income and IsCancelling get cell rules; SNILS and INN have none here and travel through
    /// the express fields below.
    /// </summary>
    protected static List<PropertyToCellRule> GetCellRules()
      {
      return new List<PropertyToCellRule>
        {
          Rule_Decimal(PIncome, PfrKey.SzvMIncome, CellRuleOptions.None),
          Rule_Bool(PIsCancelling, PfrKey.SzvMIsCancelling, CellRuleOptions.None)
        };
      }

    /// <summary>
    /// The slots must match WriteExpressFieldsToStorage: ExData1 holds SNILS and ExData2 holds INN,
    /// so swapping them on one side only would swap the values on a save and reload.
    /// </summary>
    protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
      {
      ReadFioFieldsFromStorage(aExFields);
      Snils = aExFields.ExData1;
      Inn = aExFields.ExData2;
      }

    protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
      {
      WriteFioFieldsToStorage(aExFields);
      aExFields.ExData1 = Snils;
      aExFields.ExData2 = Inn;
      }

    /// <summary>
    /// The numbers, amount and flag are copied here; the base class is relied on for the remaining
    /// fields.
    /// </summary>
    public override void AssignFrom(RootRec aSrc)
      {
      // The four fields are copied directly, so SetProperty is not called for them during the
      // copy.
      base.AssignFrom(aSrc);

      fSnils = aSrc.fSnils;
      fInn = aSrc.fInn;
      fIncome = aSrc.fIncome;
      fIsCancelling = aSrc.fIsCancelling;
      }

    public override String GetInn()
      {
      return Inn;
      }

    public override String GetSnils()
      {
      return Snils;
      }
    #region IFieldsHasheable Members

    /// <summary>
    /// Hashes the three name parts, both numbers, the amount and the flag; a value left out here
    /// would not change the hash when edited.
    /// </summary>
    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
      {
      aHasher.Add(Surname);
      aHasher.Add(Name);
      aHasher.Add(Patronymic);
      aHasher.Add(Snils);
      aHasher.Add(Inn);
      aHasher.Add(Income);
      aHasher.Add(IsCancelling);
      } //void IFieldsHasheable.AddToHasher

    #endregion

    #region ISDPersonLinkSource Members

    /// <summary>
    /// The record holds no birth date, passport, residence or citizenship data, so each of these
    /// members returns null.
    /// </summary>
    DateTime? ISDPersonLinkSource.PersonBirthDate { get { return null; } }

    int? ISDPersonLinkSource.PersonPassportCertType { get { return null; } }

    string ISDPersonLinkSource.PersonPassportSeries { get { return null; } }

    string ISDPersonLinkSource.PersonPassportNumber { get { return null; } }

    string ISDPersonLinkSource.PersonPassportSeriesAndNumber { get { return null; } }

    PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus { get { return null; } }

    int? ISDPersonLinkSource.PersonCitizenshipID { get { return null; } }

    #endregion

    #region Properties

    private string fSnils;
    /// <summary>
    /// Static field initializers run before the static constructor body, so PIncome and
    /// PIsCancelling are already registered when GetCellRules uses them.
    /// </summary>
    public static OiPropertyInfo<string> PSnils = RegisterProperty(x => x.Snils, "СНИЛС");

    private string fInn;
    public static OiPropertyInfo<string> PInn = RegisterProperty(x => x.Inn, "ИНН");

    private decimal fIncome;
    public static OiPropertyInfo<decimal> PIncome = RegisterProperty(x => x.Income, "Сумма выплат и иных вознаграждений");

    private bool fIsCancelling;
    public static OiPropertyInfo<bool> PIsCancelling = RegisterProperty(x => x.IsCancelling, "Справка является аннулирующей");

    #endregion Properties

    static RootRec()
      {
      // Runs once per type, so the rules are set a single time for all instances.
      SetCellRules(GetCellRules());
      } //static RootRec()


    }//class RootRec
  }
