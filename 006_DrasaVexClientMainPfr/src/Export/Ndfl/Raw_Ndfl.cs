/*
 * Writes one NDFL sub-document record into an XmlFormer, with one method per record version (2022
 * and 2024) and no state shared between calls. Each method casts the generic record to its
 * version's root record and writes the person's identity fields and correction type as attributes.
 * These record-level attributes are added before any node is opened here. Then, for each sheet, it
 * opens a Sheet node holding the tax totals, with nested month/income/deduction nodes, year
 * deductions and notifications inside. The 2024 layout matches the 2022 one, except that it drops
 * the transferred-tax fields and adds ForeignTax.
 */
using System.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using Ndfl2022 = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using Ndfl2024 = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
  static class Raw_Ndfl
  {
    /// <summary>
    /// The record must be an Ndfl2022.RootRec: with the `as` cast, any other type gives null, and
    /// the first property read then throws.
    /// </summary>
    public static void RawExportSubDoc_Ndfl2022(XmlFormer aXml, ISDRootRecord aRecord)
    {
      var rec = aRecord as Ndfl2022.RootRec;

      aXml.AddAttributeN("type", "6ndfl-2022");
      aXml.AddAttributeN("Surname", rec.Surname);
      aXml.AddAttributeN("Name", rec.Name);
      aXml.AddAttributeN("Patronymic", rec.Patronymic);
      aXml.AddAttributeN("Inn", rec.Inn);
      aXml.AddAttributeN("BirthDate", rec.BirthDate, XmlDateFormat.YmdDefis);
      aXml.AddAttributeN("CitizenshipCode", CountriesDict.GetCodeByID(rec.CitizenshipID));
      // ResidentStatus is written as its integer value only when it is set; when it is null, the
      // attribute is left out entirely.
      if (rec.ResidentStatus.HasValue)
        aXml.AddAttributeN("ResidentStatus", (int)rec.ResidentStatus.Value);
      aXml.AddAttributeN("PassportTypeID", rec.PassportCertType);
      // The passport type is written twice: as the stored ID and as the code that
      // PassportTypesDict maps it to.
      aXml.AddAttributeN("PassportTypeCode", PassportTypesDict.GetCodeByID(rec.PassportCertType));
      aXml.AddAttributeN("PassportSeries", rec.PassportSeries);
      aXml.AddAttributeN("PassportNumber", rec.PassportNumber);
      aXml.AddAttributeN("SheetNum", rec.SheetNum);

      // The three known correction types become short text codes; any other enum value falls back
      // to its integer.
      switch (rec.CorrType)
      {
        case PfrCorrType.Source: aXml.AddAttributeN("CorrType", "src"); break;
        case PfrCorrType.Correcting: aXml.AddAttributeN("CorrType", "corr"); break;
        case PfrCorrType.Cancelling: aXml.AddAttributeN("CorrType", "cancel"); break;
        default: aXml.AddAttributeN("CorrType", (int)rec.CorrType); break;
      }
      
      foreach (var sheet in rec.Sheets)
      {
        aXml.OpenNode("Sheet");
        // Rate10 holds the rate times ten as a decimal; for example, a Rate of 13 is written as
        // 130 and 13.5 as 135.
        aXml.AddAttributeN("Rate10", sheet.Rate * 10M);
        aXml.AddAttributeN("Kbk", sheet.Kbk);
        // Boolean flags are written as the strings "1" and "0".
        aXml.AddAttributeN("AutoCalc", sheet.AutoCalcTax ? "1" : "0");
        aXml.AddAttributeN("TakenTaxSameAsCalc", sheet.TakenTaxSameAsCalc ? "1" : "0");
        aXml.AddAttributeN("TransferredTaxSameAsTaken", sheet.TransferredSameAsTaken ? "1" : "0");
        aXml.AddAttributeN("TotalIncome", sheet.TotalIncomes);
        aXml.AddAttributeN("TaxingIncome", sheet.TaxingIncome);
        aXml.AddAttributeN("CalculTax", sheet.CalculTax);
        aXml.AddAttributeN("TakenTax", sheet.TakenTax);
        aXml.AddAttributeN("OvertakenTax", sheet.OvertakenTax);
        aXml.AddAttributeN("TransferredTax", sheet.TransferredTax);
        aXml.AddAttributeN("NonTakenIncome", sheet.NonTakenIncome);
        aXml.AddAttributeN("NonTakenTax", sheet.NonTakenTax);
        aXml.AddAttributeN("AdvancePayment", sheet.AdvancePayment);
        aXml.AddAttributeN("ProfitTaxCredit", sheet.ProfitTaxCredit);

        foreach (var month in sheet.StructuredIncomes.Months)
        {
          // Months without incomes are skipped, so no empty m node is written.
          if (!month.Incomes.Any())
            continue;

          // The nesting is month (m, with its number n) holding incomes (i), each holding its
          // deductions (d). Each child is closed before its parent, so every d ends up inside its
          // i.
          aXml.OpenNode("m");
          aXml.AddAttributeN("n", month.MonthNum);
          foreach (var income in month.Incomes)
          {
            aXml.OpenNode("i");
            // Incomes and deductions are stored by ID and exported as the codes NdflDicts maps
            // them to.
            aXml.AddAttributeN("c", NdflDicts.IncomeIDToCode(income.ID));
            aXml.AddAttributeN("s", income.Sum);
            foreach (var deduct in income.Deducts)
            {
              aXml.OpenNode("d");
              aXml.AddAttributeN("c", NdflDicts.DeductIDToCode(deduct.ID));
              aXml.AddAttributeN("s", deduct.Sum);
              aXml.CloseNode("d");
            }
            aXml.CloseNode("i");
          }
          aXml.CloseNode("m");
        }

        // Year-level deductions follow all month nodes inside the same Sheet and also carry a
        // category attribute.
        foreach (var yDeduct in sheet.YDeducts)
        {
          aXml.OpenNode("YDeduct");
          aXml.AddAttributeN("c", NdflDicts.DeductIDToCode(yDeduct.DeductID));
          aXml.AddAttributeN("s", yDeduct.Sum);
          aXml.AddAttributeN("cat", yDeduct.Category);
          aXml.CloseNode("YDeduct");
        }

        foreach (var notif in sheet.Notifs)
        {
          aXml.OpenNode("Notif");
          aXml.AddAttributeN("type", (int)notif.DocType);
          aXml.AddAttributeN("num", notif.Number);
          // Notification dates use the same YmdDefis format as BirthDate.
          aXml.AddAttributeN("date", notif.IssueDate, XmlDateFormat.YmdDefis);
          aXml.AddAttributeN("imns", notif.ImnsNum);
          aXml.CloseNode("Notif");
        }
        // Every node opened for a sheet is closed within the same loop pass, so sheets come out as
        // siblings.
        aXml.CloseNode("Sheet");
      }
    }

    /// <summary>
    /// Produces the same attribute and node layout as the 2022 method, with its own type tag and
    /// record class; the record must be an Ndfl2024.RootRec.
    /// </summary>
    public static void RawExportSubDoc_Ndfl2024(XmlFormer aXml, ISDRootRecord aRecord)
    {
      var rec = aRecord as Ndfl2024.RootRec;

      aXml.AddAttributeN("type", "6ndfl-2024");
      aXml.AddAttributeN("Surname", rec.Surname);
      aXml.AddAttributeN("Name", rec.Name);
      aXml.AddAttributeN("Patronymic", rec.Patronymic);
      aXml.AddAttributeN("Inn", rec.Inn);
      aXml.AddAttributeN("BirthDate", rec.BirthDate, XmlDateFormat.YmdDefis);
      aXml.AddAttributeN("CitizenshipCode", CountriesDict.GetCodeByID(rec.CitizenshipID));
      if (rec.ResidentStatus.HasValue)
        aXml.AddAttributeN("ResidentStatus", (int)rec.ResidentStatus.Value);
      aXml.AddAttributeN("PassportTypeID", rec.PassportCertType);
      aXml.AddAttributeN("PassportTypeCode", PassportTypesDict.GetCodeByID(rec.PassportCertType));
      aXml.AddAttributeN("PassportSeries", rec.PassportSeries);
      aXml.AddAttributeN("PassportNumber", rec.PassportNumber);
      aXml.AddAttributeN("SheetNum", rec.SheetNum);

      switch (rec.CorrType)
      {
        case PfrCorrType.Source: aXml.AddAttributeN("CorrType", "src"); break;
        case PfrCorrType.Correcting: aXml.AddAttributeN("CorrType", "corr"); break;
        case PfrCorrType.Cancelling: aXml.AddAttributeN("CorrType", "cancel"); break;
        default: aXml.AddAttributeN("CorrType", (int)rec.CorrType); break;
      }
      
      foreach (var sheet in rec.Sheets)
      {
        aXml.OpenNode("Sheet");
        aXml.AddAttributeN("Rate10", sheet.Rate * 10M);
        aXml.AddAttributeN("Kbk", sheet.Kbk);
        aXml.AddAttributeN("AutoCalc", sheet.AutoCalcTax ? "1" : "0");
        aXml.AddAttributeN("TakenTaxSameAsCalc", sheet.TakenTaxSameAsCalc ? "1" : "0");

        // Unlike the 2022 layout, no TransferredTaxSameAsTaken flag is written here.
        aXml.AddAttributeN("TotalIncome", sheet.TotalIncomes);
        aXml.AddAttributeN("TaxingIncome", sheet.TaxingIncome);
        aXml.AddAttributeN("CalculTax", sheet.CalculTax);
        aXml.AddAttributeN("TakenTax", sheet.TakenTax);
        aXml.AddAttributeN("OvertakenTax", sheet.OvertakenTax);

        // TransferredTax is not written in this layout.
        aXml.AddAttributeN("NonTakenIncome", sheet.NonTakenIncome);
        aXml.AddAttributeN("NonTakenTax", sheet.NonTakenTax);
        aXml.AddAttributeN("AdvancePayment", sheet.AdvancePayment);
        aXml.AddAttributeN("ProfitTaxCredit", sheet.ProfitTaxCredit);
        // ForeignTax is written only by the 2024 version.
        aXml.AddAttributeN("ForeignTax", sheet.ForeignTax);

        // Months, incomes and deductions are nested and skipped exactly as in the 2022 method.
        foreach (var month in sheet.StructuredIncomes.Months)
        {
          if (!month.Incomes.Any())
            continue;

          aXml.OpenNode("m");
          aXml.AddAttributeN("n", month.MonthNum);
          foreach (var income in month.Incomes)
          {
            aXml.OpenNode("i");
            aXml.AddAttributeN("c", NdflDicts.IncomeIDToCode(income.ID));
            aXml.AddAttributeN("s", income.Sum);
            foreach (var deduct in income.Deducts)
            {
              aXml.OpenNode("d");
              aXml.AddAttributeN("c", NdflDicts.DeductIDToCode(deduct.ID));
              aXml.AddAttributeN("s", deduct.Sum);
              aXml.CloseNode("d");
            }
            aXml.CloseNode("i");
          }
          aXml.CloseNode("m");
        }

        foreach (var yDeduct in sheet.YDeducts)
        {
          aXml.OpenNode("YDeduct");
          aXml.AddAttributeN("c", NdflDicts.DeductIDToCode(yDeduct.DeductID));
          aXml.AddAttributeN("s", yDeduct.Sum);
          aXml.AddAttributeN("cat", yDeduct.Category);
          aXml.CloseNode("YDeduct");
        }

        foreach (var notif in sheet.Notifs)
        {
          aXml.OpenNode("Notif");
          aXml.AddAttributeN("type", (int)notif.DocType);
          aXml.AddAttributeN("num", notif.Number);
          aXml.AddAttributeN("date", notif.IssueDate, XmlDateFormat.YmdDefis);
          aXml.AddAttributeN("imns", notif.ImnsNum);
          aXml.CloseNode("Notif");
        }
        aXml.CloseNode("Sheet");
      }
    }

  }
}
