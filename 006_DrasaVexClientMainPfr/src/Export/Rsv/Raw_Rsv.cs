/*
 * Writes one person's RSV subdocument as raw XML, with one method per layout year. Each method
 * casts the record to that year's RootRec, adds a "type" attribute and the personal attributes to
 * the node the XmlFormer has open. It then appends one MainRate child per main record and one
 * AddRate child per additional record, in collection order. The 2023, 2022 and 2020 writers emit
 * the same attribute set and differ only in the type value and record classes. The 2025 writer
 * adds a civil-fees group to MainRate, and 2026 also adds disabled flags to both child kinds.
 */
using Rsv_2020 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020;
using Rsv_2022 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022;
using Rsv_2023 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
using Rsv_2025 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;
using Rsv_2026 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026;
namespace DrasaVex.Client.Main.Pfr.Export.Rsv
{
  using DrasaVex.Client.Main.Common.Dicts;
  using DrasaVex.CoreLib.Xml;
  using DrasaVex.Client.Main.Pfr.SDCore;
  using DrasaVex.Client.Main.Pfr.Concrete.Rsv;

  /// <summary>
  /// Holds no state: every method writes only through its XmlFormer argument, so the writers can be
  /// called in any order and for any number of records.
  /// </summary>
  internal static class Raw_Rsv
  {
    #region 2026

    /// <summary>
    /// The 2026 layout adds IsDisabled1..3 to both MainRate and AddRate nodes. These flags use
    /// XmlBoolFormat.B10, while the root flags are written as "1"/"0" strings by hand.
    /// </summary>
    public static void RawExportSubDoc_Rsv_2026(XmlFormer aXml, ISDRootRecord aRecord)
    {
      // aRecord must be a Rsv_2026.RootRec, because any other type makes rec null. The type
      // attribute below does not read rec, so it is already written when the first rec access
      // throws NullReferenceException.
      Rsv_2026.RootRec rec = aRecord as Rsv_2026.RootRec;

      // This value is the only written attribute that separates this output from the 2025 writer,
      // whose personal attribute names and root layout are identical.
      aXml.AddAttributeN("type", "rsv-2026");

      aXml.AddAttributeN("Surname", rec.Surname);
      aXml.AddAttributeN("Name", rec.Name);
      aXml.AddAttributeN("Patronymic", rec.Patronymic);
      // Snils goes out under the name PfrNumber, so XML names do not follow property names here,
      // and renaming either side must keep this mapping.
      aXml.AddAttributeN("PfrNumber", rec.Snils);
      aXml.AddAttributeN("Inn", rec.Inn);
      aXml.AddAttributeN("BirthDate", rec.BirthDate, XmlDateFormat.YmdDefis);
      // The stored CitizenshipID is turned into a country code through CountriesDict, so the XML
      // carries the dictionary code, not the internal ID.
      aXml.AddAttributeN("CitizenshipCode", CountriesDict.GetCodeByID(rec.CitizenshipID));
      // Gender is mapped to a raw code by PfrExportUtils.GenderToRawCode instead of being written
      // as the stored value.
      aXml.AddAttributeN("Gender", PfrExportUtils.GenderToRawCode(rec.Gender));
      aXml.AddAttributeN("PassportTypeID", rec.CertType);
      aXml.AddAttributeN("PassportSeriesNumber", rec.SeriesNumber);
      aXml.AddAttributeN("IsCancelling", rec.IsCancelling ? "1" : "0");
      // AutoCalc is written under the name AutoCalcTax; true becomes "1" and false "0".
      aXml.AddAttributeN("AutoCalcTax", rec.AutoCalc ? "1" : "0");

      // An empty MainRecs writes no MainRate node at all, leaving only the root attributes.
      foreach (Rsv_2026.MainRec mainRec in rec.MainRecs)
      {
        // The child node and its code attribute share the name MainRate. OpenNode and CloseNode
        // stay paired inside each iteration so that every rate's attributes land on its own node.
        aXml.OpenNode("MainRate");
        aXml.AddAttributeN("MainRate", mainRec.Code);
        // The three flags sit straight after the code, so from the second attribute on, the 2026
        // MainRate order differs from 2025.
        aXml.AddAttributeN("IsDisabled1", mainRec.IsDisabled1, XmlBoolFormat.B10);
        aXml.AddAttributeN("IsDisabled2", mainRec.IsDisabled2, XmlBoolFormat.B10);
        aXml.AddAttributeN("IsDisabled3", mainRec.IsDisabled3, XmlBoolFormat.B10);
        // Each amount group has the form 1, 2, 3, Past, Accum. Accum is taken from the AllYear
        // property as stored; this writer does no arithmetic to derive it.
        aXml.AddAttributeN("MainFees1", mainRec.Fees1);
        aXml.AddAttributeN("MainFees2", mainRec.Fees2);
        aXml.AddAttributeN("MainFees3", mainRec.Fees3);
        aXml.AddAttributeN("MainFeesPast", mainRec.FeesPast);
        aXml.AddAttributeN("MainFeesAccum", mainRec.AllYearFees);
        // The civil-fees group appears only in the 2025 and 2026 writers and sits between the fees
        // and base groups.
        aXml.AddAttributeN("MainCivilFees1", mainRec.CivilFees1);
        aXml.AddAttributeN("MainCivilFees2", mainRec.CivilFees2);
        aXml.AddAttributeN("MainCivilFees3", mainRec.CivilFees3);
        aXml.AddAttributeN("MainCivilFeesPast", mainRec.CivilFeesPast);
        aXml.AddAttributeN("MainCivilFeesAccum", mainRec.AllYearCivilFees);
        aXml.AddAttributeN("MainBase1", mainRec.Base1);
        aXml.AddAttributeN("MainBase2", mainRec.Base2);
        aXml.AddAttributeN("MainBase3", mainRec.Base3);
        aXml.AddAttributeN("MainBasePast", mainRec.BasePast);
        aXml.AddAttributeN("MainBaseAccum", mainRec.AllYearBase);
        aXml.AddAttributeN("MainCivilBase1", mainRec.CivilBase1);
        aXml.AddAttributeN("MainCivilBase2", mainRec.CivilBase2);
        aXml.AddAttributeN("MainCivilBase3", mainRec.CivilBase3);
        aXml.AddAttributeN("MainCivilBasePast", mainRec.CivilBasePast);
        aXml.AddAttributeN("MainCivilBaseAccum", mainRec.AllYearCivilBase);
        // The tax group closes the node, so in every layout the last MainRate attribute is
        // MainTaxAccum.
        aXml.AddAttributeN("MainTax1", mainRec.Tax1);
        aXml.AddAttributeN("MainTax2", mainRec.Tax2);
        aXml.AddAttributeN("MainTax3", mainRec.Tax3);
        aXml.AddAttributeN("MainTaxPast", mainRec.TaxPast);
        aXml.AddAttributeN("MainTaxAccum", mainRec.AllYearTax);
        aXml.CloseNode("MainRate");
      }

      // All AddRate children follow all MainRate children rather than being interleaved. They
      // carry only fees and tax groups, with no base or civil groups.
      foreach (Rsv_2026.AddRec addRec in rec.AddRecs)
      {
        aXml.OpenNode("AddRate");
        aXml.AddAttributeN("AddRate", addRec.Code);
        // These are the same three flags as on MainRate, placed right after the code in the same
        // way.
        aXml.AddAttributeN("IsDisabled1", addRec.IsDisabled1, XmlBoolFormat.B10);
        aXml.AddAttributeN("IsDisabled2", addRec.IsDisabled2, XmlBoolFormat.B10);
        aXml.AddAttributeN("IsDisabled3", addRec.IsDisabled3, XmlBoolFormat.B10);
        aXml.AddAttributeN("AddFees1", addRec.Fees1);
        aXml.AddAttributeN("AddFees2", addRec.Fees2);
        aXml.AddAttributeN("AddFees3", addRec.Fees3);
        aXml.AddAttributeN("AddFeesPast", addRec.FeesPast);
        aXml.AddAttributeN("AddFeesAccum", addRec.AllYearFees);
        aXml.AddAttributeN("AddTax1", addRec.Tax1);
        aXml.AddAttributeN("AddTax2", addRec.Tax2);
        aXml.AddAttributeN("AddTax3", addRec.Tax3);
        aXml.AddAttributeN("AddTaxPast", addRec.TaxPast);
        aXml.AddAttributeN("AddTaxAccum", addRec.AllYearTax);
        aXml.CloseNode("AddRate");
      }
    }

    #endregion 2026

    #region 2025

    public static void RawExportSubDoc_Rsv_2025(XmlFormer aXml, ISDRootRecord aRecord)
    {
      // This has the same cast requirement as the 2026 writer: a record of another type leaves rec
      // null, and the first rec access throws.
      Rsv_2025.RootRec rec = aRecord as Rsv_2025.RootRec;

      // The rsv-2025 value is the only written attribute that separates this output from 2026 at
      // root level, since the personal attributes match exactly.
      aXml.AddAttributeN("type", "rsv-2025");

      aXml.AddAttributeN("Surname", rec.Surname);
      aXml.AddAttributeN("Name", rec.Name);
      aXml.AddAttributeN("Patronymic", rec.Patronymic);
      aXml.AddAttributeN("PfrNumber", rec.Snils);
      aXml.AddAttributeN("Inn", rec.Inn);
      aXml.AddAttributeN("BirthDate", rec.BirthDate, XmlDateFormat.YmdDefis);
      aXml.AddAttributeN("CitizenshipCode", CountriesDict.GetCodeByID(rec.CitizenshipID));
      aXml.AddAttributeN("Gender", PfrExportUtils.GenderToRawCode(rec.Gender));
      aXml.AddAttributeN("PassportTypeID", rec.CertType);
      aXml.AddAttributeN("PassportSeriesNumber", rec.SeriesNumber);
      aXml.AddAttributeN("IsCancelling", rec.IsCancelling ? "1" : "0");
      aXml.AddAttributeN("AutoCalcTax", rec.AutoCalc ? "1" : "0");

      // This MainRate matches the 2026 one without IsDisabled1..3, so the fees group follows the
      // code directly.
      foreach (Rsv_2025.MainRec mainRec in rec.MainRecs)
      {
        aXml.OpenNode("MainRate");
        aXml.AddAttributeN("MainRate", mainRec.Code);
        aXml.AddAttributeN("MainFees1", mainRec.Fees1);
        aXml.AddAttributeN("MainFees2", mainRec.Fees2);
        aXml.AddAttributeN("MainFees3", mainRec.Fees3);
        aXml.AddAttributeN("MainFeesPast", mainRec.FeesPast);
        aXml.AddAttributeN("MainFeesAccum", mainRec.AllYearFees);
        // The civil-fees group is what separates this MainRate from the 2023, 2022 and 2020
        // writers.
        aXml.AddAttributeN("MainCivilFees1", mainRec.CivilFees1);
        aXml.AddAttributeN("MainCivilFees2", mainRec.CivilFees2);
        aXml.AddAttributeN("MainCivilFees3", mainRec.CivilFees3);
        aXml.AddAttributeN("MainCivilFeesPast", mainRec.CivilFeesPast);
        aXml.AddAttributeN("MainCivilFeesAccum", mainRec.AllYearCivilFees);
        aXml.AddAttributeN("MainBase1", mainRec.Base1);
        aXml.AddAttributeN("MainBase2", mainRec.Base2);
        aXml.AddAttributeN("MainBase3", mainRec.Base3);
        aXml.AddAttributeN("MainBasePast", mainRec.BasePast);
        aXml.AddAttributeN("MainBaseAccum", mainRec.AllYearBase);
        aXml.AddAttributeN("MainCivilBase1", mainRec.CivilBase1);
        aXml.AddAttributeN("MainCivilBase2", mainRec.CivilBase2);
        aXml.AddAttributeN("MainCivilBase3", mainRec.CivilBase3);
        aXml.AddAttributeN("MainCivilBasePast", mainRec.CivilBasePast);
        aXml.AddAttributeN("MainCivilBaseAccum", mainRec.AllYearCivilBase);
        aXml.AddAttributeN("MainTax1", mainRec.Tax1);
        aXml.AddAttributeN("MainTax2", mainRec.Tax2);
        aXml.AddAttributeN("MainTax3", mainRec.Tax3);
        aXml.AddAttributeN("MainTaxPast", mainRec.TaxPast);
        aXml.AddAttributeN("MainTaxAccum", mainRec.AllYearTax);
        aXml.CloseNode("MainRate");
      }

      // AddRate here equals the 2026 one minus its disabled flags: code, fees group, tax group.
      foreach (Rsv_2025.AddRec addRec in rec.AddRecs)
      {
        aXml.OpenNode("AddRate");
        aXml.AddAttributeN("AddRate", addRec.Code);
        aXml.AddAttributeN("AddFees1", addRec.Fees1);
        aXml.AddAttributeN("AddFees2", addRec.Fees2);
        aXml.AddAttributeN("AddFees3", addRec.Fees3);
        aXml.AddAttributeN("AddFeesPast", addRec.FeesPast);
        aXml.AddAttributeN("AddFeesAccum", addRec.AllYearFees);
        aXml.AddAttributeN("AddTax1", addRec.Tax1);
        aXml.AddAttributeN("AddTax2", addRec.Tax2);
        aXml.AddAttributeN("AddTax3", addRec.Tax3);
        aXml.AddAttributeN("AddTaxPast", addRec.TaxPast);
        aXml.AddAttributeN("AddTaxAccum", addRec.AllYearTax);
        aXml.CloseNode("AddRate");
      }
    }

    #endregion 2025

    #region 2023

    public static void RawExportSubDoc_Rsv_2023(XmlFormer aXml, ISDRootRecord aRecord)
    {
      // aRecord must be a Rsv_2023.RootRec. Otherwise rec is null, and the exception comes after
      // the type attribute has been written.
      Rsv_2023.RootRec rec = aRecord as Rsv_2023.RootRec;

      // The 2022 and 2020 writers emit exactly the same attribute names in the same order, so this
      // value is all that tells the three outputs apart.
      aXml.AddAttributeN("type", "rsv-2023");

      aXml.AddAttributeN("Surname", rec.Surname);
      aXml.AddAttributeN("Name", rec.Name);
      aXml.AddAttributeN("Patronymic", rec.Patronymic);
      aXml.AddAttributeN("PfrNumber", rec.Snils);
      aXml.AddAttributeN("Inn", rec.Inn);
      aXml.AddAttributeN("BirthDate", rec.BirthDate, XmlDateFormat.YmdDefis);
      aXml.AddAttributeN("CitizenshipCode", CountriesDict.GetCodeByID(rec.CitizenshipID));
      aXml.AddAttributeN("Gender", PfrExportUtils.GenderToRawCode(rec.Gender));
      aXml.AddAttributeN("PassportTypeID", rec.CertType);
      aXml.AddAttributeN("PassportSeriesNumber", rec.SeriesNumber);
      aXml.AddAttributeN("IsCancelling", rec.IsCancelling ? "1" : "0");
      aXml.AddAttributeN("AutoCalcTax", rec.AutoCalc ? "1" : "0");

      foreach (Rsv_2023.MainRec mainRec in rec.MainRecs)
      {
        aXml.OpenNode("MainRate");
        aXml.AddAttributeN("MainRate", mainRec.Code);
        // There is no civil-fees group in this layout: after MainFeesAccum the base group starts
        // at once, while the civil base group is still written.
        aXml.AddAttributeN("MainFees1", mainRec.Fees1);
        aXml.AddAttributeN("MainFees2", mainRec.Fees2);
        aXml.AddAttributeN("MainFees3", mainRec.Fees3);
        aXml.AddAttributeN("MainFeesPast", mainRec.FeesPast);
        aXml.AddAttributeN("MainFeesAccum", mainRec.AllYearFees);
        aXml.AddAttributeN("MainBase1", mainRec.Base1);
        aXml.AddAttributeN("MainBase2", mainRec.Base2);
        aXml.AddAttributeN("MainBase3", mainRec.Base3);
        aXml.AddAttributeN("MainBasePast", mainRec.BasePast);
        aXml.AddAttributeN("MainBaseAccum", mainRec.AllYearBase);
        aXml.AddAttributeN("MainCivilBase1", mainRec.CivilBase1);
        aXml.AddAttributeN("MainCivilBase2", mainRec.CivilBase2);
        aXml.AddAttributeN("MainCivilBase3", mainRec.CivilBase3);
        aXml.AddAttributeN("MainCivilBasePast", mainRec.CivilBasePast);
        aXml.AddAttributeN("MainCivilBaseAccum", mainRec.AllYearCivilBase);
        aXml.AddAttributeN("MainTax1", mainRec.Tax1);
        aXml.AddAttributeN("MainTax2", mainRec.Tax2);
        aXml.AddAttributeN("MainTax3", mainRec.Tax3);
        aXml.AddAttributeN("MainTaxPast", mainRec.TaxPast);
        aXml.AddAttributeN("MainTaxAccum", mainRec.AllYearTax);
        aXml.CloseNode("MainRate");
      }

      // The AddRate layout is unchanged from 2020 through 2025.
      foreach (Rsv_2023.AddRec addRec in rec.AddRecs)
      {
        aXml.OpenNode("AddRate");
        aXml.AddAttributeN("AddRate", addRec.Code);
        aXml.AddAttributeN("AddFees1", addRec.Fees1);
        aXml.AddAttributeN("AddFees2", addRec.Fees2);
        aXml.AddAttributeN("AddFees3", addRec.Fees3);
        aXml.AddAttributeN("AddFeesPast", addRec.FeesPast);
        aXml.AddAttributeN("AddFeesAccum", addRec.AllYearFees);
        aXml.AddAttributeN("AddTax1", addRec.Tax1);
        aXml.AddAttributeN("AddTax2", addRec.Tax2);
        aXml.AddAttributeN("AddTax3", addRec.Tax3);
        aXml.AddAttributeN("AddTaxPast", addRec.TaxPast);
        aXml.AddAttributeN("AddTaxAccum", addRec.AllYearTax);
        aXml.CloseNode("AddRate");
      }
    }

    #endregion 2023

    #region 2022

    public static void RawExportSubDoc_Rsv_2022(XmlFormer aXml, ISDRootRecord aRecord)
    {
      // This requires a Rsv_2022.RootRec, with the same null-cast behaviour as the other writers.
      Rsv_2022.RootRec rec = aRecord as Rsv_2022.RootRec;

      // Apart from this value and the 2022 record classes, the output is the same as the 2023
      // writer.
      aXml.AddAttributeN("type", "rsv-2022");

      aXml.AddAttributeN("Surname", rec.Surname);
      aXml.AddAttributeN("Name", rec.Name);
      aXml.AddAttributeN("Patronymic", rec.Patronymic);
      aXml.AddAttributeN("PfrNumber", rec.Snils);
      aXml.AddAttributeN("Inn", rec.Inn);
      aXml.AddAttributeN("BirthDate", rec.BirthDate, XmlDateFormat.YmdDefis);
      aXml.AddAttributeN("CitizenshipCode", CountriesDict.GetCodeByID(rec.CitizenshipID));
      aXml.AddAttributeN("Gender", PfrExportUtils.GenderToRawCode(rec.Gender));
      aXml.AddAttributeN("PassportTypeID", rec.CertType);
      aXml.AddAttributeN("PassportSeriesNumber", rec.SeriesNumber);
      aXml.AddAttributeN("IsCancelling", rec.IsCancelling ? "1" : "0");
      aXml.AddAttributeN("AutoCalcTax", rec.AutoCalc ? "1" : "0");

      // MainRate attributes run in the order code, fees, base, civil base, tax, each group as 1,
      // 2, 3, Past, Accum.
      foreach (Rsv_2022.MainRec mainRec in rec.MainRecs)
      {
        aXml.OpenNode("MainRate");
        aXml.AddAttributeN("MainRate", mainRec.Code);
        aXml.AddAttributeN("MainFees1", mainRec.Fees1);
        aXml.AddAttributeN("MainFees2", mainRec.Fees2);
        aXml.AddAttributeN("MainFees3", mainRec.Fees3);
        aXml.AddAttributeN("MainFeesPast", mainRec.FeesPast);
        aXml.AddAttributeN("MainFeesAccum", mainRec.AllYearFees);
        aXml.AddAttributeN("MainBase1", mainRec.Base1);
        aXml.AddAttributeN("MainBase2", mainRec.Base2);
        aXml.AddAttributeN("MainBase3", mainRec.Base3);
        aXml.AddAttributeN("MainBasePast", mainRec.BasePast);
        aXml.AddAttributeN("MainBaseAccum", mainRec.AllYearBase);
        aXml.AddAttributeN("MainCivilBase1", mainRec.CivilBase1);
        aXml.AddAttributeN("MainCivilBase2", mainRec.CivilBase2);
        aXml.AddAttributeN("MainCivilBase3", mainRec.CivilBase3);
        aXml.AddAttributeN("MainCivilBasePast", mainRec.CivilBasePast);
        aXml.AddAttributeN("MainCivilBaseAccum", mainRec.AllYearCivilBase);
        aXml.AddAttributeN("MainTax1", mainRec.Tax1);
        aXml.AddAttributeN("MainTax2", mainRec.Tax2);
        aXml.AddAttributeN("MainTax3", mainRec.Tax3);
        aXml.AddAttributeN("MainTaxPast", mainRec.TaxPast);
        aXml.AddAttributeN("MainTaxAccum", mainRec.AllYearTax);
        aXml.CloseNode("MainRate");
      }

      // Every AddRate entry repeats the pattern: code, then fees and tax groups of five values
      // each.
      foreach (Rsv_2022.AddRec addRec in rec.AddRecs)
      {
        aXml.OpenNode("AddRate");
        aXml.AddAttributeN("AddRate", addRec.Code);
        aXml.AddAttributeN("AddFees1", addRec.Fees1);
        aXml.AddAttributeN("AddFees2", addRec.Fees2);
        aXml.AddAttributeN("AddFees3", addRec.Fees3);
        aXml.AddAttributeN("AddFeesPast", addRec.FeesPast);
        aXml.AddAttributeN("AddFeesAccum", addRec.AllYearFees);
        aXml.AddAttributeN("AddTax1", addRec.Tax1);
        aXml.AddAttributeN("AddTax2", addRec.Tax2);
        aXml.AddAttributeN("AddTax3", addRec.Tax3);
        aXml.AddAttributeN("AddTaxPast", addRec.TaxPast);
        aXml.AddAttributeN("AddTaxAccum", addRec.AllYearTax);
        aXml.CloseNode("AddRate");
      }
    }

    #endregion 2022

    #region 2020

    public static void RawExportSubDoc_Rsv_2020(XmlFormer aXml, ISDRootRecord aRecord)
    {
      // This requires a Rsv_2020.RootRec; a record of any other type leaves rec null.
      Rsv_2020.RootRec rec = aRecord as Rsv_2020.RootRec;

      // This is the oldest layout tag, and it carries the same attribute set as 2022 and 2023.
      aXml.AddAttributeN("type", "rsv-2020");

      aXml.AddAttributeN("Surname", rec.Surname);
      aXml.AddAttributeN("Name", rec.Name);
      aXml.AddAttributeN("Patronymic", rec.Patronymic);
      aXml.AddAttributeN("PfrNumber", rec.Snils);
      aXml.AddAttributeN("Inn", rec.Inn);
      aXml.AddAttributeN("BirthDate", rec.BirthDate, XmlDateFormat.YmdDefis);
      aXml.AddAttributeN("CitizenshipCode", CountriesDict.GetCodeByID(rec.CitizenshipID));
      aXml.AddAttributeN("Gender", PfrExportUtils.GenderToRawCode(rec.Gender));
      aXml.AddAttributeN("PassportTypeID", rec.CertType);
      aXml.AddAttributeN("PassportSeriesNumber", rec.SeriesNumber);
      aXml.AddAttributeN("IsCancelling", rec.IsCancelling ? "1" : "0");
      aXml.AddAttributeN("AutoCalcTax", rec.AutoCalc ? "1" : "0");

      // Without civil fees or disabled flags, each MainRate here holds the code plus twenty amount
      // attributes.
      foreach (Rsv_2020.MainRec mainRec in rec.MainRecs)
      {
        aXml.OpenNode("MainRate");
        aXml.AddAttributeN("MainRate", mainRec.Code);
        aXml.AddAttributeN("MainFees1", mainRec.Fees1);
        aXml.AddAttributeN("MainFees2", mainRec.Fees2);
        aXml.AddAttributeN("MainFees3", mainRec.Fees3);
        aXml.AddAttributeN("MainFeesPast", mainRec.FeesPast);
        aXml.AddAttributeN("MainFeesAccum", mainRec.AllYearFees);
        aXml.AddAttributeN("MainBase1", mainRec.Base1);
        aXml.AddAttributeN("MainBase2", mainRec.Base2);
        aXml.AddAttributeN("MainBase3", mainRec.Base3);
        aXml.AddAttributeN("MainBasePast", mainRec.BasePast);
        aXml.AddAttributeN("MainBaseAccum", mainRec.AllYearBase);
        aXml.AddAttributeN("MainCivilBase1", mainRec.CivilBase1);
        aXml.AddAttributeN("MainCivilBase2", mainRec.CivilBase2);
        aXml.AddAttributeN("MainCivilBase3", mainRec.CivilBase3);
        aXml.AddAttributeN("MainCivilBasePast", mainRec.CivilBasePast);
        aXml.AddAttributeN("MainCivilBaseAccum", mainRec.AllYearCivilBase);
        aXml.AddAttributeN("MainTax1", mainRec.Tax1);
        aXml.AddAttributeN("MainTax2", mainRec.Tax2);
        aXml.AddAttributeN("MainTax3", mainRec.Tax3);
        aXml.AddAttributeN("MainTaxPast", mainRec.TaxPast);
        aXml.AddAttributeN("MainTaxAccum", mainRec.AllYearTax);
        aXml.CloseNode("MainRate");
      }

      // Each AddRate holds the code plus ten amount attributes, the same count as in every later
      // layout except 2026, which adds three flags.
      foreach (Rsv_2020.AddRec addRec in rec.AddRecs)
      {
        aXml.OpenNode("AddRate");
        aXml.AddAttributeN("AddRate", addRec.Code);
        aXml.AddAttributeN("AddFees1", addRec.Fees1);
        aXml.AddAttributeN("AddFees2", addRec.Fees2);
        aXml.AddAttributeN("AddFees3", addRec.Fees3);
        aXml.AddAttributeN("AddFeesPast", addRec.FeesPast);
        aXml.AddAttributeN("AddFeesAccum", addRec.AllYearFees);
        aXml.AddAttributeN("AddTax1", addRec.Tax1);
        aXml.AddAttributeN("AddTax2", addRec.Tax2);
        aXml.AddAttributeN("AddTax3", addRec.Tax3);
        aXml.AddAttributeN("AddTaxPast", addRec.TaxPast);
        aXml.AddAttributeN("AddTaxAccum", addRec.AllYearTax);
        aXml.CloseNode("AddRate");
      }
    }

    #endregion 2020
  }
}
