/*
 * Builds a per-person register and a tariff summary from the RsvData2025 subdocuments of one
 * document, then renders the document-level counts as an HTML table. Calculate resets every
 * counter and collection, streams root records through a buffered reader with progress, and passes
 * each RootRec to ProcessRec. ProcessRec appends one or more TItem rows to ReestrList and feeds
 * the record into a TSummaryDict. All rows of one root share its person data, and the first row of
 * each Main or Add group carries running totals for that group. GetRepresentationList and the HTML
 * report read counters that only Calculate fills, so Calculate must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2025
{


/// <summary>
/// Holds the results of one Calculate pass; its public lists and counters are only meaningful after
/// Calculate has returned.
/// </summary>
internal class Reestr_2025
{
  /// <summary>
  /// The single subdocument type that Calculate queries.
  /// </summary>
  const PfrSubDocType cSubDocType = PfrSubDocType.RsvData2025;

  #region Items

  /// <summary>
  /// Kind of a register row. RootOnly marks a root row that received no sub-record, which is always
  /// the case for cancelling roots. Main and Add mark rows carrying a sub-record from that list.
  /// None is only the default of a freshly constructed TItem before ProcessRec sets the kind.
  /// </summary>
  internal enum EnLineType
  {
    None,
    RootOnly,
    Main,
    Add
  }

  /// <summary>
  /// One display row of the register: person data copied from its root record, plus at most one
  /// Main or Add sub-record, plus group totals when the row is a total row.
  /// </summary>
  internal class TItem
  {
    public Int64 SubDocID;
    public EnLineType LineType;
    public Int32 SubItemIndex;
    public Boolean IsRootItem;
    public Boolean IsTotalItem;
    /// <summary>
    /// A root row's ParentRootItem points to itself, and a total row's ParentTotalItem points to
    /// itself, so every row can reach its root and its group total without null checks.
    /// </summary>
    public TItem ParentRootItem;
    public TItem ParentTotalItem;
    public PfrCorrType CorrType;
    public Boolean IsPDLinked;

    /// <summary>
    /// Only identity and correction data are filled here; the amounts arrive later through
    /// AssignMainData or AssignAddData.
    /// </summary>
    public TItem
    (
      RootRec aRec,
      PfrCorrType aCorrType
    )
    {
      SubDocID = aRec.SubDocID;
      this.AssignRootData(aRec, aCorrType);
    }

    #region Render

    /// <summary>
    /// Copies the person fields shown on every row of a root. Passport is built by
    /// GetPassportCaption, and IsPDLinked is true when the record's PfrPersonID is NotEmpty.
    /// </summary>
    internal void AssignRootData
    (
      RootRec aRec,
      PfrCorrType aCorrType
    )
    {
      Surname = aRec.Surname;
      Name = aRec.Name;
      Patronymic = aRec.Patronymic;
      Snils = aRec.Snils;
      Inn = aRec.Inn;
      BirthDate = aRec.BirthDate;
      Passport = aRec.GetPassportCaption();
      CorrType = aCorrType;
      IsPDLinked = aRec.PfrPersonID.NotEmpty();
    }

    /// <summary>
    /// Copies the tariff code and all twenty amounts (fees, civil fees, base, civil base and tax,
    /// each as 1, 2, 3 and Past) of a Main sub-record.
    /// </summary>
    internal void AssignMainData
    (
      MainRec aRec
    )
    {
      TariffCode = aRec.Code;

      Fees1 = aRec.Fees1;
      Fees2 = aRec.Fees2;
      Fees3 = aRec.Fees3;
      FeesPast = aRec.FeesPast;

      CivilFees1 = aRec.CivilFees1;
      CivilFees2 = aRec.CivilFees2;
      CivilFees3 = aRec.CivilFees3;
      CivilFeesPast = aRec.CivilFeesPast;

      Base1 = aRec.Base1;
      Base2 = aRec.Base2;
      Base3 = aRec.Base3;
      BasePast = aRec.BasePast;

      CivilBase1 = aRec.CivilBase1;
      CivilBase2 = aRec.CivilBase2;
      CivilBase3 = aRec.CivilBase3;
      CivilBasePast = aRec.CivilBasePast;

      Tax1 = aRec.Tax1;
      Tax2 = aRec.Tax2;
      Tax3 = aRec.Tax3;
      TaxPast = aRec.TaxPast;
    }

    /// <summary>
    /// Add sub-records carry only fees and tax, so the civil and base amounts are left untouched.
    /// On a new TItem they remain null, the default for Decimal?.
    /// </summary>
    internal void AssignAddData
    (
      AddRec aRec
    )
    {
      TariffCode = aRec.Code;

      Fees1 = aRec.Fees1;
      Fees2 = aRec.Fees2;
      Fees3 = aRec.Fees3;
      FeesPast = aRec.FeesPast;

      Tax1 = aRec.Tax1;
      Tax2 = aRec.Tax2;
      Tax3 = aRec.Tax3;
      TaxPast = aRec.TaxPast;
    }

    /// <summary>
    /// Called on the group's total row once for every Main row, including the total row itself
    /// right after its own AssignMainData. The group total therefore includes the first row's
    /// amounts: with Fees1 of 100 on the first row and 50 on the second, TotalFees1 accumulates
    /// both values, giving 150.
    /// </summary>
    internal void EnrichMainTotalSum
    (
      TItem aRec
    )
    {
      this.TotalFees1 = Stuff.NullableAdd(this.TotalFees1, aRec.Fees1);
      this.TotalFees2 = Stuff.NullableAdd(this.TotalFees2, aRec.Fees2);
      this.TotalFees3 = Stuff.NullableAdd(this.TotalFees3, aRec.Fees3);
      this.TotalFeesPast = Stuff.NullableAdd(this.TotalFeesPast, aRec.FeesPast);

      this.TotalCivilFees1 = Stuff.NullableAdd(this.TotalCivilFees1, aRec.CivilFees1);
      this.TotalCivilFees2 = Stuff.NullableAdd(this.TotalCivilFees2, aRec.CivilFees2);
      this.TotalCivilFees3 = Stuff.NullableAdd(this.TotalCivilFees3, aRec.CivilFees3);
      this.TotalCivilFeesPast = Stuff.NullableAdd(this.TotalCivilFeesPast, aRec.CivilFeesPast);

      this.TotalBase1 = Stuff.NullableAdd(this.TotalBase1, aRec.Base1);
      this.TotalBase2 = Stuff.NullableAdd(this.TotalBase2, aRec.Base2);
      this.TotalBase3 = Stuff.NullableAdd(this.TotalBase3, aRec.Base3);
      this.TotalBasePast = Stuff.NullableAdd(this.TotalBasePast, aRec.BasePast);

      this.TotalCivilBase1 = Stuff.NullableAdd(this.TotalCivilBase1, aRec.CivilBase1);
      this.TotalCivilBase2 = Stuff.NullableAdd(this.TotalCivilBase2, aRec.CivilBase2);
      this.TotalCivilBase3 = Stuff.NullableAdd(this.TotalCivilBase3, aRec.CivilBase3);
      this.TotalCivilBasePast = Stuff.NullableAdd(this.TotalCivilBasePast, aRec.CivilBasePast);

      this.TotalTax1 = Stuff.NullableAdd(this.TotalTax1, aRec.Tax1);
      this.TotalTax2 = Stuff.NullableAdd(this.TotalTax2, aRec.Tax2);
      this.TotalTax3 = Stuff.NullableAdd(this.TotalTax3, aRec.Tax3);
      this.TotalTaxPast = Stuff.NullableAdd(this.TotalTaxPast, aRec.TaxPast);
    }

    /// <summary>
    /// Add-group counterpart of EnrichMainTotalSum; only the fee and tax totals accumulate.
    /// </summary>
    internal void EnrichAddTotalSum
    (
      TItem aRec
    )
    {
      this.TotalFees1 = Stuff.NullableAdd(this.TotalFees1, aRec.Fees1);
      this.TotalFees2 = Stuff.NullableAdd(this.TotalFees2, aRec.Fees2);
      this.TotalFees3 = Stuff.NullableAdd(this.TotalFees3, aRec.Fees3);
      this.TotalFeesPast = Stuff.NullableAdd(this.TotalFeesPast, aRec.FeesPast);

      this.TotalTax1 = Stuff.NullableAdd(this.TotalTax1, aRec.Tax1);
      this.TotalTax2 = Stuff.NullableAdd(this.TotalTax2, aRec.Tax2);
      this.TotalTax3 = Stuff.NullableAdd(this.TotalTax3, aRec.Tax3);
      this.TotalTaxPast = Stuff.NullableAdd(this.TotalTaxPast, aRec.TaxPast);
    }

    #endregion

    #region Properties

    public Int32? Num { get; set; }

    public String Surname { get; set; }
    public String Name { get; set; }
    public String Patronymic { get; set; }

    public String Snils { get; set; }
    public String Inn { get; set; }

    public DateTime? BirthDate { get; set; }
    public String Passport { get; set; }

    /// <summary>
    /// Shows the marker "(анн)" on cancelling rows and an empty string otherwise.
    /// </summary>
    public String IsCancellingStr { get { return this.CorrType == PfrCorrType.Cancelling ? "(анн)" : ""; } }

    public String TariffCode { get; set; }

    #region Tariffs

    public Decimal? Fees1 { get; set; }
    public Decimal? Fees2 { get; set; }
    public Decimal? Fees3 { get; set; }
    public Decimal? FeesPast { get; set; }

    public Decimal? CivilFees1 { get; set; }
    public Decimal? CivilFees2 { get; set; }
    public Decimal? CivilFees3 { get; set; }
    public Decimal? CivilFeesPast { get; set; }

    public Decimal? Base1 { get; set; }
    public Decimal? Base2 { get; set; }
    public Decimal? Base3 { get; set; }
    public Decimal? BasePast { get; set; }

    public Decimal? CivilBase1 { get; set; }
    public Decimal? CivilBase2 { get; set; }
    public Decimal? CivilBase3 { get; set; }
    public Decimal? CivilBasePast { get; set; }

    public Decimal? Tax1 { get; set; }
    public Decimal? Tax2 { get; set; }
    public Decimal? Tax3 { get; set; }
    public Decimal? TaxPast { get; set; }

    public Decimal? TotalFees1 { get; set; }
    public Decimal? TotalFees2 { get; set; }
    public Decimal? TotalFees3 { get; set; }
    public Decimal? TotalFeesPast { get; set; }

    public Decimal? TotalCivilFees1 { get; set; }
    public Decimal? TotalCivilFees2 { get; set; }
    public Decimal? TotalCivilFees3 { get; set; }
    public Decimal? TotalCivilFeesPast { get; set; }

    public Decimal? TotalBase1 { get; set; }
    public Decimal? TotalBase2 { get; set; }
    public Decimal? TotalBase3 { get; set; }
    public Decimal? TotalBasePast { get; set; }

    public Decimal? TotalCivilBase1 { get; set; }
    public Decimal? TotalCivilBase2 { get; set; }
    public Decimal? TotalCivilBase3 { get; set; }
    public Decimal? TotalCivilBasePast { get; set; }

    public Decimal? TotalTax1 { get; set; }
    public Decimal? TotalTax2 { get; set; }
    public Decimal? TotalTax3 { get; set; }
    public Decimal? TotalTaxPast { get; set; }

    /// <summary>
    /// Each V-total returns a value only on total rows, so detail rows stay blank in these columns.
    /// Q combines the three numbered totals, P is the Past total alone, and Y adds Past to the
    /// three numbered totals.
    /// </summary>
    public Decimal? VTotalFeesQ { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalFees1, this.TotalFees2, this.TotalFees3) : null; } }
    public Decimal? VTotalFeesP { get { return this.IsTotalItem ? this.TotalFeesPast : null; } }
    public Decimal? VTotalFeesY { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalFees1, this.TotalFees2, this.TotalFees3, this.TotalFeesPast) : null; } }

    public Decimal? VTotalCivilFeesQ { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalCivilFees1, this.TotalCivilFees2, this.TotalCivilFees3) : null; } }
    public Decimal? VTotalCivilFeesP { get { return this.IsTotalItem ? this.TotalCivilFeesPast : null; } }
    public Decimal? VTotalCivilFeesY { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalCivilFees1, this.TotalCivilFees2, this.TotalCivilFees3, this.TotalCivilFeesPast) : null; } }

    public Decimal? VTotalBaseQ { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalBase1, this.TotalBase2, this.TotalBase3) : null; } }
    public Decimal? VTotalBaseP { get { return this.IsTotalItem ? this.TotalBasePast : null; } }
    public Decimal? VTotalBaseY { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalBase1, this.TotalBase2, this.TotalBase3, this.TotalBasePast) : null; } }

    public Decimal? VTotalCivilBaseQ { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalCivilBase1, this.TotalCivilBase2, this.TotalCivilBase3) : null; } }
    public Decimal? VTotalCivilBaseP { get { return this.IsTotalItem ? this.TotalCivilBasePast : null; } }
    public Decimal? VTotalCivilBaseY { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalCivilBase1, this.TotalCivilBase2, this.TotalCivilBase3, this.TotalCivilBasePast) : null; } }

    public Decimal? VTotalTaxQ { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalTax1, this.TotalTax2, this.TotalTax3) : null; } }
    public Decimal? VTotalTaxP { get { return this.IsTotalItem ? this.TotalTaxPast : null; } }
    public Decimal? VTotalTaxY { get { return this.IsTotalItem ? Stuff.NullableAdd(this.TotalTax1, this.TotalTax2, this.TotalTax3, this.TotalTaxPast) : null; } }

    #endregion Tariffs

    public Boolean IsAdjusted { get; set; }
    public String IsAdjustedStr { get { return this.IsAdjusted ? "У" : ""; } }

    /// <summary>
    /// Renders IsPDLinked as the text Да or Нет.
    /// </summary>
    public String IsPDLinkedStr { get { return this.IsPDLinked ? "Да" : "Нет"; } }

    #endregion

  }

  #endregion

  #region Summary

  /// <summary>
  /// Summary bucket holding the amounts and counts for one tariff code, for all cancelling
  /// subdocuments, or for all tariffs merged together.
  /// </summary>
  internal class TSummaryItem
  {
    public static TSummaryItem CreateCancelled()
    {
      return new TSummaryItem() { IsCancelling = true };
    }

    public static TSummaryItem CreateAllTariffs()
    {
      return new TSummaryItem() { IsAllTariffs = true };
    }

    public TSummaryItem() { }
    /// <summary>
    /// Copies only the code and the two flags, not the sums or counts. GetRepresentationList adds
    /// those through EnrichWith right after copying, so copying them here as well would count every
    /// value twice.
    /// </summary>
    public TSummaryItem(TSummaryItem aSrc)
    {
      TariffCode = aSrc.TariffCode;
      IsCancelling = aSrc.IsCancelling;
      IsAllTariffs = aSrc.IsAllTariffs;
    }

    /// <summary>
    /// Takes only the code from the record; its amounts are added by a separate EnrichWith call.
    /// </summary>
    public TSummaryItem(MainRec aRec)
    {
      this.TariffCode = aRec.Code;
    }

    public TSummaryItem(AddRec aRec)
    {
      this.TariffCode = aRec.Code;
    }

    /// <summary>
    /// Set only on merged representation buckets, and it takes precedence over IsCancelling in
    /// VTariffOrType.
    /// </summary>
    public Boolean IsAllTariffs;

    public String TariffCode { get; set; }
    public Boolean IsCancelling { get; set; }

    /// <summary>
    /// SubDocsCount is maintained by TSummaryDict and GetRepresentationList, while EnrichWith with
    /// a record only raises SubRecsCount.
    /// </summary>
    public Int32 SubDocsCount { get; set; }
    public Int32 SubRecsCount { get; set; }

    /// <summary>
    /// The display label is "(все)" for a merged bucket, "(анн)" for the cancelling bucket, and the
    /// tariff code otherwise.
    /// </summary>
    public String VTariffOrType { get { return this.IsAllTariffs ? "(все)" : (this.IsCancelling ? "(анн)" : this.TariffCode); } }

    #region Tariffs
    public Decimal? Fees1 { get; set; }
    public Decimal? Fees2 { get; set; }
    public Decimal? Fees3 { get; set; }
    public Decimal? FeesPast { get; set; }

    public Decimal? CivilFees1 { get; set; }
    public Decimal? CivilFees2 { get; set; }
    public Decimal? CivilFees3 { get; set; }
    public Decimal? CivilFeesPast { get; set; }

    public Decimal? Base1 { get; set; }
    public Decimal? Base2 { get; set; }
    public Decimal? Base3 { get; set; }
    public Decimal? BasePast { get; set; }

    public Decimal? CivilBase1 { get; set; }
    public Decimal? CivilBase2 { get; set; }
    public Decimal? CivilBase3 { get; set; }
    public Decimal? CivilBasePast { get; set; }

    public Decimal? Tax1 { get; set; }
    public Decimal? Tax2 { get; set; }
    public Decimal? Tax3 { get; set; }
    public Decimal? TaxPast { get; set; }

    /// <summary>
    /// Q combines the three numbered amounts, and Y also adds the Past amount.
    /// </summary>
    public Decimal? VFeesQ { get { return Stuff.NullableAdd(this.Fees1, this.Fees2, this.Fees3); } }
    public Decimal? VFeesY { get { return Stuff.NullableAdd(this.Fees1, this.Fees2, this.Fees3, this.FeesPast); } }

    public Decimal? VCivilFeesQ { get { return Stuff.NullableAdd(this.CivilFees1, this.CivilFees2, this.CivilFees3); } }
    public Decimal? VCivilFeesY { get { return Stuff.NullableAdd(this.CivilFees1, this.CivilFees2, this.CivilFees3, this.CivilFeesPast); } }

    public Decimal? VBaseQ { get { return Stuff.NullableAdd(this.Base1, this.Base2, this.Base3); } }
    public Decimal? VBaseY { get { return Stuff.NullableAdd(this.Base1, this.Base2, this.Base3, this.BasePast); } }

    public Decimal? VCivilBaseQ { get { return Stuff.NullableAdd(this.CivilBase1, this.CivilBase2, this.CivilBase3); } }
    public Decimal? VCivilBaseY { get { return Stuff.NullableAdd(this.CivilBase1, this.CivilBase2, this.CivilBase3, this.CivilBasePast); } }

    public Decimal? VTaxQ { get { return Stuff.NullableAdd(this.Tax1, this.Tax2, this.Tax3); } }
    public Decimal? VTaxY { get { return Stuff.NullableAdd(this.Tax1, this.Tax2, this.Tax3, this.TaxPast); } }
    #endregion

    /// <summary>
    /// Each Main sub-record adds one to SubRecsCount and adds all twenty of its amounts to the
    /// bucket.
    /// </summary>
    public void EnrichWith(MainRec aRec)
    {
      this.SubRecsCount += 1;

      this.Fees1 = Stuff.NullableAdd(this.Fees1, aRec.Fees1);
      this.Fees2 = Stuff.NullableAdd(this.Fees2, aRec.Fees2);
      this.Fees3 = Stuff.NullableAdd(this.Fees3, aRec.Fees3);
      this.FeesPast = Stuff.NullableAdd(this.FeesPast, aRec.FeesPast);

      this.CivilFees1 = Stuff.NullableAdd(this.CivilFees1, aRec.CivilFees1);
      this.CivilFees2 = Stuff.NullableAdd(this.CivilFees2, aRec.CivilFees2);
      this.CivilFees3 = Stuff.NullableAdd(this.CivilFees3, aRec.CivilFees3);
      this.CivilFeesPast = Stuff.NullableAdd(this.CivilFeesPast, aRec.CivilFeesPast);

      this.Base1 = Stuff.NullableAdd(this.Base1, aRec.Base1);
      this.Base2 = Stuff.NullableAdd(this.Base2, aRec.Base2);
      this.Base3 = Stuff.NullableAdd(this.Base3, aRec.Base3);
      this.BasePast = Stuff.NullableAdd(this.BasePast, aRec.BasePast);

      this.CivilBase1 = Stuff.NullableAdd(this.CivilBase1, aRec.CivilBase1);
      this.CivilBase2 = Stuff.NullableAdd(this.CivilBase2, aRec.CivilBase2);
      this.CivilBase3 = Stuff.NullableAdd(this.CivilBase3, aRec.CivilBase3);
      this.CivilBasePast = Stuff.NullableAdd(this.CivilBasePast, aRec.CivilBasePast);

      this.Tax1 = Stuff.NullableAdd(this.Tax1, aRec.Tax1);
      this.Tax2 = Stuff.NullableAdd(this.Tax2, aRec.Tax2);
      this.Tax3 = Stuff.NullableAdd(this.Tax3, aRec.Tax3);
      this.TaxPast = Stuff.NullableAdd(this.TaxPast, aRec.TaxPast);
    }

    /// <summary>
    /// Each Add sub-record adds one to SubRecsCount and adds only its fee and tax amounts.
    /// </summary>
    public void EnrichWith(AddRec aRec)
    {
      this.SubRecsCount += 1;

      this.Fees1 = Stuff.NullableAdd(this.Fees1, aRec.Fees1);
      this.Fees2 = Stuff.NullableAdd(this.Fees2, aRec.Fees2);
      this.Fees3 = Stuff.NullableAdd(this.Fees3, aRec.Fees3);
      this.FeesPast = Stuff.NullableAdd(this.FeesPast, aRec.FeesPast);

      this.Tax1 = Stuff.NullableAdd(this.Tax1, aRec.Tax1);
      this.Tax2 = Stuff.NullableAdd(this.Tax2, aRec.Tax2);
      this.Tax3 = Stuff.NullableAdd(this.Tax3, aRec.Tax3);
      this.TaxPast = Stuff.NullableAdd(this.TaxPast, aRec.TaxPast);
    }

    /// <summary>
    /// Merges a whole bucket, including both of its counts; GetRepresentationList later overwrites
    /// SubDocsCount on merged and cancelling buckets.
    /// </summary>
    public void EnrichWith(TSummaryItem aItem)
    {
      this.Fees1 = Stuff.NullableAdd(this.Fees1, aItem.Fees1);
      this.Fees2 = Stuff.NullableAdd(this.Fees2, aItem.Fees2);
      this.Fees3 = Stuff.NullableAdd(this.Fees3, aItem.Fees3);
      this.FeesPast = Stuff.NullableAdd(this.FeesPast, aItem.FeesPast);

      this.CivilFees1 = Stuff.NullableAdd(this.CivilFees1, aItem.CivilFees1);
      this.CivilFees2 = Stuff.NullableAdd(this.CivilFees2, aItem.CivilFees2);
      this.CivilFees3 = Stuff.NullableAdd(this.CivilFees3, aItem.CivilFees3);
      this.CivilFeesPast = Stuff.NullableAdd(this.CivilFeesPast, aItem.CivilFeesPast);

      this.Base1 = Stuff.NullableAdd(this.Base1, aItem.Base1);
      this.Base2 = Stuff.NullableAdd(this.Base2, aItem.Base2);
      this.Base3 = Stuff.NullableAdd(this.Base3, aItem.Base3);
      this.BasePast = Stuff.NullableAdd(this.BasePast, aItem.BasePast);

      this.CivilBase1 = Stuff.NullableAdd(this.CivilBase1, aItem.CivilBase1);
      this.CivilBase2 = Stuff.NullableAdd(this.CivilBase2, aItem.CivilBase2);
      this.CivilBase3 = Stuff.NullableAdd(this.CivilBase3, aItem.CivilBase3);
      this.CivilBasePast = Stuff.NullableAdd(this.CivilBasePast, aItem.CivilBasePast);

      this.Tax1 = Stuff.NullableAdd(this.Tax1, aItem.Tax1);
      this.Tax2 = Stuff.NullableAdd(this.Tax2, aItem.Tax2);
      this.Tax3 = Stuff.NullableAdd(this.Tax3, aItem.Tax3);
      this.TaxPast = Stuff.NullableAdd(this.TaxPast, aItem.TaxPast);

      this.SubDocsCount += aItem.SubDocsCount;
      this.SubRecsCount += aItem.SubRecsCount;
    }
  }

  /// <summary>
  /// When DistinctByTariffCode is false, every non-cancelling bucket is merged into a single
  /// all-tariffs line.
  /// </summary>
  internal class TSummaryRepresentationOptions
  {
    public Boolean DistinctByTariffCode;
  }

  /// <summary>
  /// Accumulates summary buckets keyed by the Denull form of the tariff code, with one extra bucket
  /// for cancelling subdocuments.
  /// </summary>
  internal class TSummaryDict
  {
    /// <summary>
    /// Ordinal comparison means codes that differ only in letter case go to separate buckets.
    /// </summary>
    readonly Dictionary<String, TSummaryItem> fItems = new Dictionary<string, TSummaryItem>(StringComparer.Ordinal);

    public void Clear()
    {
      this.fItems.Clear();
    }

    static String GetKey(String aTariffCode)
    {
      return aTariffCode.Denull();
    }

    /// <summary>
    /// Key of the cancelling bucket. It lives in the same dictionary as the tariff-code keys.
    /// </summary>
    static String GetKey_IsCancelled()
    {
      return "@cancelled";
    }

    static String GetKey(MainRec aSubRec)
    {
      return GetKey(aSubRec.Code);
    }

    static String GetKey(AddRec aSubRec)
    {
      return GetKey(aSubRec.Code);
    }

    /// <summary>
    /// A cancelling root only adds one to the cancelling bucket's SubDocsCount, and its sub-records
    /// are ignored. For any other root, each sub-record is added to the bucket for its code, and
    /// SubDocsCount rises only on the first occurrence of that code within the same list. Example:
    /// MainRecs with codes A, B, A give bucket A two sub-records and one subdoc, and bucket B one
    /// of each. A code that appears in both the Main and the Add list of one root is counted once
    /// per list, because each check scans only its own list.
    /// </summary>
    public void EnrichWith(RootRec aRec, PfrCorrType aCorrType)
    {
      String vKey;

      if (aCorrType == PfrCorrType.Cancelling)
      {
        vKey = GetKey_IsCancelled();
        TSummaryItem vSummaryItem;
        if (!this.fItems.TryGetValue(vKey, out vSummaryItem))
        {
          vSummaryItem = TSummaryItem.CreateCancelled();
          this.fItems.Add(vKey, vSummaryItem);
        }
        vSummaryItem.SubDocsCount += 1;
        return;
      }

      foreach (MainRec vSubRec in aRec.MainRecs)
      {
        vKey = GetKey(vSubRec);
        TSummaryItem vSummaryItem;
        if (!this.fItems.TryGetValue(vKey, out vSummaryItem))
        {
          vSummaryItem = new TSummaryItem(vSubRec);
          this.fItems.Add(vKey, vSummaryItem);
        }
        vSummaryItem.EnrichWith(vSubRec);
        if (!WasTariffBefore(aRec, vSubRec))
          vSummaryItem.SubDocsCount += 1;
      }

      foreach (AddRec vSubRec in aRec.AddRecs)
      {
        vKey = GetKey(vSubRec);
        TSummaryItem vSummaryItem;
        if (!this.fItems.TryGetValue(vKey, out vSummaryItem))
        {
          vSummaryItem = new TSummaryItem(vSubRec);
          this.fItems.Add(vKey, vSummaryItem);
        }
        vSummaryItem.EnrichWith(vSubRec);
        if (!WasTariffBefore(aRec, vSubRec))
          vSummaryItem.SubDocsCount += 1;
      }
    }

    /// <summary>
    /// Walks the list in order until it reaches the record itself by reference. It returns true
    /// only if an earlier record in that list has the same Denull code.
    /// </summary>
    static Boolean WasTariffBefore(RootRec aRec, MainRec aSubRec)
    {
      var vCode = Stuff.Denull(aSubRec.Code);
      foreach (MainRec vItem in aRec.MainRecs)
      {
        if (Object.ReferenceEquals(aSubRec, vItem))
          return false;
        if (Stuff.Denull(vItem.Code) == vCode)
          return true;
      }
      return false;
    }

    static Boolean WasTariffBefore(RootRec aRec, AddRec aSubRec)
    {
      var vCode = Stuff.Denull(aSubRec.Code);
      foreach (AddRec vItem in aRec.AddRecs)
      {
        if (Object.ReferenceEquals(aSubRec, vItem))
          return false;
        if (Stuff.Denull(vItem.Code) == vCode)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Regroups the buckets into display lines. The cancelling bucket stays on its own line. Other
    /// buckets stay separate per code, or all share the key "*" when codes are not distinguished.
    /// </summary>
    public List<TSummaryItem> GetRepresentationList(TSummaryRepresentationOptions aOptions, Reestr_2025 aReestr)
    {
      var vTempDict = new Dictionary<String, TSummaryItem>(StringComparer.Ordinal);

      foreach (TSummaryItem vSumItem in this.fItems.Values)
      {
        String vTempKey;

        if (vSumItem.IsCancelling)
          vTempKey = "@cancelling";
        else
          vTempKey = aOptions.DistinctByTariffCode ? Stuff.Denull(vSumItem.TariffCode) : "*";

        TSummaryItem vTemp_SumItem;
        if (!vTempDict.TryGetValue(vTempKey, out vTemp_SumItem))
        {
          // The first bucket for a key is copied without its sums and then enriched, so its
          // amounts enter exactly once; later buckets with the same key are merged further down.
          if (vSumItem.IsCancelling)
            vTemp_SumItem = new TSummaryItem(vSumItem) { IsCancelling = true };
          else
          {
            vTemp_SumItem = new TSummaryItem(vSumItem)
            {
              IsAllTariffs = !aOptions.DistinctByTariffCode,
              TariffCode = aOptions.DistinctByTariffCode ? vSumItem.TariffCode : ""
            };
          }
          vTemp_SumItem.EnrichWith(vSumItem);
          vTempDict.Add(vTempKey, vTemp_SumItem);
          continue;
        }

        vTemp_SumItem.EnrichWith(vSumItem);
      }

      // Summing per-tariff SubDocsCount would count a root once for every distinct tariff it
      // holds. The merged line therefore takes SubDocsCount_Source, which also includes roots
      // without any tariff, and the cancelling line takes SubDocsCount_Cancel. Per-tariff lines
      // keep their own counts.
      foreach (TSummaryItem vTemp_SumItem in vTempDict.Values)
      {
        if (vTemp_SumItem.IsAllTariffs)
          vTemp_SumItem.SubDocsCount = aReestr.SubDocsCount_Source;
        else
          if (vTemp_SumItem.IsCancelling)
            vTemp_SumItem.SubDocsCount = aReestr.SubDocsCount_Cancel;
      }

      // OrderBy is a stable sort, so lines with equal weight keep the order in which the
      // dictionary enumerated them.
      List<TSummaryItem> vSortedList =
        vTempDict.Values
        .OrderBy(x => GetTariffCodeWeight(x.IsCancelling, x.TariffCode))
        .ToList();

      return vSortedList;
    }

    /// <summary>
    /// Sort key for summary lines. НР comes first. Codes without a recognized prefix fall below ten
    /// million, ВЖ codes fall in the band from ten to twenty million, and ВП codes in the next band
    /// up. Empty codes sort after all of those, and the cancelling line comes last.
    /// </summary>
    static Int32 GetTariffCodeWeight(Boolean aIsCancelling, String aCode)
    {
      if (aIsCancelling)
        return 100*1000*1000;
      if (aCode.IsNullOrEmpty())
        return 90*1000*1000;
      if (aCode == "НР")
        return 1;

      // The two-letter prefix selects a band, and vPos1 skips past it so that the characters after
      // the prefix decide the order within the band.
      var vBaseWeight1 = 0;
      const Int32 cShift1 = 10*1000*1000;
      Int32 vPos1 = 0;
      if (aCode.Left(2) == "ВЖ")
      {
        vBaseWeight1 = 1 * cShift1;
        vPos1 = 2;
      }
      else
      if (aCode.Left(2) == "ВП")
      {
        vBaseWeight1 = 2 * cShift1;
        vPos1 = 2;
      }

      // Only the first two characters after the prefix count, each reduced to 11 bits. The largest
      // possible in-band value is 2047*2048+2047 = 4,194,303, which is below the ten-million band
      // step, so bands never overlap. Codes that share those two characters get equal weights.
      var vPartWeight1 = 0;
      var vPartWeight2 = 0;
      if (aCode.XLength() > vPos1)
        vPartWeight1 = (Int32) aCode[vPos1] & 0x07FF;
      if (aCode.XLength() > vPos1 + 1)
        vPartWeight2 = (Int32) aCode[vPos1+1] & 0x07FF;

      // Example: ВЖ01 gives 10,000,000 + 48*2048 + 49 = 10,098,353, where 48 and 49 are the
      // character codes of 0 and 1.
      return vPartWeight2 + vPartWeight1 * 0x0800 + vBaseWeight1;
    }
  }

  #endregion

  /// <summary>
  /// Supplies both the subdocument query and the DocId passed to ProcessRec.
  /// </summary>
  private PfrDocContext fDocContext;
  /// <summary>
  /// Passed unchanged to SDBufferedReader when Calculate reads records.
  /// </summary>
  public Boolean IsUnleashed;

  /// <summary>
  /// Null until Calculate builds it; GetSummaryHtmlReportText returns null while it is null.
  /// </summary>
  public List<TItem> ReestrList;

  public TSummaryDict Summary;
  /// <summary>
  /// SubDocsCount equals SubDocsCount_Source plus SubDocsCount_Cancel. SubRecsCount counts only
  /// sub-records of non-cancelling roots and equals the sum of the Main and Add counters.
  /// </summary>
  public Int32 SubDocsCount;
  public Int32 SubRecsCount;

  public Int32 SubDocsCount_Source;
  public Int32 SubDocsCount_Cancel;
  /// <summary>
  /// A subset of SubDocsCount_Source: non-cancelling roots whose Main and Add lists are both null
  /// or empty.
  /// </summary>
  public Int32 SubDocsCount_NoTariffs;

  public Int32 SubRecsCount_MainRecs;
  public Int32 SubRecsCount_AddRecs;

  HashSet<Guid> fAdjustedPersonIDs;

  /// <summary>
  /// Recreated on each Calculate call, so document info is cached only within one pass.
  /// </summary>
  CalcDocInfoCache fDocInfoCache;

  /// <summary>
  /// One-based running number of root rows in reading order.
  /// </summary>
  Int32 fOrderNum;


  public Reestr_2025(PfrDocContext aDocContext)
  {
    this.fDocContext = aDocContext;
  }


  /// <summary>
  /// Returns true when iteration finished, or false when the progress block reports a stop, in
  /// which case the partly filled results stay in place.
  /// </summary>
  public Boolean Calculate(IProgressBlock aProgress)
  {
    // If the query throws, ReestrList stays null and the report method returns null instead of
    // showing stale rows.
    this.ReestrList = null;

    aProgress.SetAppearance(true, 1, 0);
    aProgress.StopEnabled = true;

    aProgress.Caption = "Сбор сводных данных...";

    var vQuery = fDocContext.QuerySubdocs("main", new List<PfrSubDocType>() { cSubDocType }, true);

    this.ReestrList = new List<TItem>();
    this.Summary = new TSummaryDict();
    this.fDocInfoCache = new CalcDocInfoCache();

    fOrderNum = 0;

    SubDocsCount = 0;
    SubRecsCount = 0;

    SubDocsCount_Source = 0;
    SubDocsCount_Cancel = 0;
    SubDocsCount_NoTariffs = 0;

    SubRecsCount_MainRecs = 0;
    SubRecsCount_AddRecs = 0;

    // Records that are not RootRec are skipped and do not take an order number.
    foreach (ISDRootRecord vRootRec in ProgressManager.IterateWithProgress(new SDBufferedReader(this.fDocContext, vQuery, this.IsUnleashed),aProgress))
    {
      var vOid = vRootRec as RootRec;

      if (vOid != null)
      {
        fOrderNum += 1;
        ProcessRec(this.fDocContext.DocId, vOid, fOrderNum);
      }
    }
    if (aProgress.IsStopPressed(true))
      return false;

    return true;
  }



  /// <summary>
  /// aDocID is always fDocContext.DocId when called from Calculate, so every call reads the same
  /// cached document info.
  /// </summary>
  void ProcessRec(Guid aDocID, RootRec aRec, Int32 aOrderNum)
  {
    var vInfo = this.fDocInfoCache.GetDocInfo(aDocID);

    // The record is recalculated with the cached YearDocCorrections before any of its values are
    // counted or copied.
    aRec.RecalcOnLoad(false, vInfo.YearDocCorrections);

    SubDocsCount += 1;

    // In a document whose CorrectionNumber is zero, every record counts as Source regardless of
    // its own CorrType.
    var vCorrType = PfrCorrType.Source;
    if (vInfo.Doc.CorrectionNumber > 0)
      vCorrType = aRec.CorrType;

    if (vCorrType == PfrCorrType.Cancelling)
      SubDocsCount_Cancel += 1;
    else
    {
      SubDocsCount_Source += 1;
      if
        (aRec.MainRecs.IsNullOrEmpty() && aRec.AddRecs.IsNullOrEmpty())
        SubDocsCount_NoTariffs += 1;
    }

    // Every root gets a row, even one that is cancelling or has no sub-records; that row is then
    // numbered and used as ParentRootItem for all of its rows.
    var vRootItem = new TItem(aRec, vCorrType)
    {
      LineType = EnLineType.RootOnly,
      IsRootItem = true,
      Num = aOrderNum
    };

    vRootItem.ParentRootItem = vRootItem;
    this.ReestrList.Add(vRootItem);

    // The flag is shared by both loops, so the root row absorbs only the very first sub-record
    // overall. Example: two Main records and one Add record give three rows: the root row holding
    // Main 0 as the Main total, a new row for Main 1, and a new row for Add 0 as the Add total.
    Boolean vWasFirstItem = false;
    TItem vLastTotalItem = null;

    // Cancelling roots keep a single RootOnly row and add nothing to the sub-record counters.
    if (vCorrType != PfrCorrType.Cancelling)
    {
      #region Main

      Int32 vIndex = -1;
      vLastTotalItem = null;
      foreach (MainRec vSubRec in aRec.MainRecs)
      {
        vIndex += 1;
        TItem vItem = null;
        SubRecsCount += 1;
        SubRecsCount_MainRecs += 1;

        if (vIndex == 0)
        {
          if (!vWasFirstItem)
          {
            vWasFirstItem = true;
            vItem = vRootItem;
          }
          else
          {
            vItem = new TItem(aRec, vCorrType);
            this.ReestrList.Add(vItem);
          }
          // Index 0 makes the row the total for its group, so vLastTotalItem is always set before
          // the EnrichMainTotalSum call below.
          vItem.IsTotalItem = true;
          vLastTotalItem = vItem;
        }
        else
        {
          vItem = new TItem(aRec, vCorrType);
          this.ReestrList.Add(vItem);
        }

        vItem.LineType = EnLineType.Main;

        vItem.SubItemIndex = vIndex;
        vItem.AssignMainData(vSubRec);

        vItem.ParentRootItem = vRootItem;
        vItem.ParentTotalItem = vLastTotalItem;
        vLastTotalItem.EnrichMainTotalSum(vItem);
      }
      #endregion

      #region Add
      vIndex = -1;
      // Reset so that Add rows total into their own group and never into the Main total.
      vLastTotalItem = null;
      foreach (AddRec vSubRec in aRec.AddRecs)
      {
        vIndex += 1;
        TItem vItem = null;
        SubRecsCount += 1;
        SubRecsCount_AddRecs += 1;

        if (vIndex == 0)
        {
          if (!vWasFirstItem)
          {
            vWasFirstItem = true;
            vItem = vRootItem;
          }
          else
          {
            vItem = new TItem(aRec, vCorrType);
            this.ReestrList.Add(vItem);
          }
          vItem.IsTotalItem = true;
          vLastTotalItem = vItem;
        }
        else
        {
          vItem = new TItem(aRec, vCorrType);
          this.ReestrList.Add(vItem);
        }

        vItem.LineType = EnLineType.Add;

        vItem.SubItemIndex = vIndex;
        vItem.AssignAddData(vSubRec);

        vItem.ParentRootItem = vRootItem;
        vItem.ParentTotalItem = vLastTotalItem;
        vLastTotalItem.EnrichAddTotalSum(vItem);
      }
      #endregion
    }

    // Runs for cancelling roots too; TSummaryDict routes them into the cancelling bucket.
    this.Summary.EnrichWith(aRec, vCorrType);
  }



  /// <summary>
  /// Emits only the document-level counters. The per-tariff summary list is not part of this
  /// report.
  /// </summary>
  public String GetSummaryHtmlReportText()
  {
    if (this.ReestrList == null)
      return null;

    HtmlReportMaker vReportMaker = new HtmlReportMaker(System.Text.Encoding.UTF8);

    vReportMaker.StartReport();

    HtmlReportMaker.ColsDecl vColsDecl;

    {
      // Four columns are declared: a name column, a count column, and two money columns.
      var vDecl = new HtmlReportMaker.ColsDecl();

      vDecl.Add(HtmlReportMaker.ColDecl.NewNameCol());
      vDecl.Add(HtmlReportMaker.ColDecl.NewCountCol());
      vDecl.Add(HtmlReportMaker.ColDecl.NewMoneyWithCentsCol());
      vDecl.Add(HtmlReportMaker.ColDecl.NewMoneyNoCentsCol());

      vColsDecl = vDecl;
    }

    HtmlReportMaker.TableHeader vHeader = new HtmlReportMaker.TableHeader();
    {
      var vFirstRow = new HtmlReportMaker.HeadRow()
      {
        Cells =
        {
          new HtmlReportMaker.HeadCell() {Text="Наименование", RowSpan=2},
          new HtmlReportMaker.HeadCell() {Text="Показатели", ColSpan=3},
        }
      };

      var vSecondRow = new HtmlReportMaker.HeadRow()
      {
        Cells =
        {
          new HtmlReportMaker.HeadCell() {Text="Кол-во"},
          new HtmlReportMaker.HeadCell() {Text="Сумма"},
          new HtmlReportMaker.HeadCell() {Text="Налог"}
        }
      };

      vHeader.Rows.Add(vFirstRow);
      vHeader.Rows.Add(vSecondRow);
    }

    vReportMaker.StartTable(vColsDecl);
    vReportMaker.EmitTableHeader(vHeader);

    vReportMaker.StartTableBody(null, null, null, null);

    // Each row passes a caption and one counter value.
    vReportMaker.EmitSimpleTableRow(new Object[] { "Общее количество сведений", this.SubDocsCount });
    vReportMaker.EmitSimpleTableRow(new Object[] { "Общее количество записей о категориях / доптарифах", this.SubRecsCount });
    vReportMaker.EmitSimpleTableRow(new Object[] { "- из них основных", this.SubRecsCount_MainRecs});
    vReportMaker.EmitSimpleTableRow(new Object[] { "- из них дополнительных", this.SubRecsCount_AddRecs });
    vReportMaker.EmitSimpleTableRow(new Object[] { "Количество исходных сведений", this.SubDocsCount_Source });
    vReportMaker.EmitSimpleTableRow(new Object[] { "Количество аннулирующих сведений", this.SubDocsCount_Cancel });
    vReportMaker.EmitSimpleTableRow(new Object[] { "Количество исходных сведений без единого тарифа", this.SubDocsCount_NoTariffs });

    vReportMaker.EndTableBody();

    vReportMaker.EndTable();

    // A name-value table is opened and then closed with no rows in between.
    vReportMaker.StartNameValueTable();
    vReportMaker.EndNameValueTable();

    vReportMaker.EndReport();

    return vReportMaker.GetText();
  }


  /// <summary>
  /// Collects the non-empty PersonID values returned by the query for the given document into a
  /// set. It returns an empty set when the query yields no table.
  /// </summary>
  HashSet<Guid> LoadAdjustedPersons(Guid aDocID)
  {
    var vResult = new HashSet<Guid>();
    var vTable = WcfPfrFormQueries.Ndfl2022_GetInfoForReestr_Solo(aDocID);
    if (vTable == null)
      return vResult;
    var vPersonIDColumn = vTable.FindColumn("PersonID");
    foreach (var vRow in vTable.Rows)
    {
      var vPersonID = vRow.GetGuid(vPersonIDColumn);
      if (vPersonID.NotEmpty())
        vResult.Add(vPersonID);
    }
    return vResult;
  }


}

}
