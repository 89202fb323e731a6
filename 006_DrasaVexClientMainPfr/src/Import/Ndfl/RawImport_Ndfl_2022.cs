/*
 * Reads an income tax data sub-document from an XML node into the Ndfl_2022 RootRec tree and saves
 * it through the base importer. It accepts the raw 2021b data and KPR types and stores the data
 * under Ndfl6Data2022. The base class checks CanReadSubDocType, then calls ReadSubDocFromDataNode,
 * which routes the data node to Read_6NdflData2022 and the KPR node to the inherited cell loader.
 * Each Sheet element becomes a SheetRec with its incomes, deductions, notifications and totals,
 * and each sheet also carries a Kbk string and a ProfitTaxCredit amount.
 */
using System.Xml.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
  internal class RawImport_Ndfl_2022 : PfrRawImportBase
  {

    /// <summary>
    /// Only the 2021b data and KPR types are claimed. Every other type returns false and is left to
    /// other importers.
    /// </summary>
    protected override bool CanReadSubDocType(EnB2WPfrSubDocType aSubDocType)
    {
      switch (aSubDocType)
      {
        case EnB2WPfrSubDocType.pst6NdflData2021b:
          return true;
        case EnB2WPfrSubDocType.pst6NdflKpr2021b:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// An unlisted type falls through and reads nothing. The KPR node goes unchanged to
    /// LoadKprCellsFromPfrSubDocDataNode.
    /// </summary>
    protected override void ReadSubDocFromDataNode(EnB2WPfrSubDocType aSubDocType, XElement aDataNode, string aDataType, ImPfrPerson aImPerson)
    {
      switch (aSubDocType)
      {
        case EnB2WPfrSubDocType.pst6NdflData2021b:
          Read_6NdflData2022(aDataNode, aDataType, aImPerson);
          break;
        case EnB2WPfrSubDocType.pst6NdflKpr2021b:
          LoadKprCellsFromPfrSubDocDataNode(aDataNode);
          break;
      }
    }

    private void Read_6NdflData2022(XElement aDataNode, string aDataType, ImPfrPerson aImPerson)
    {
      // Events on the root are suspended here and resumed only once, after all sheets are added.
      RootRec rootRec = new RootRec();
      rootRec.SuspendPropertyChangedEvents();
      rootRec.Doc = fDoc;
      rootRec.SubDocType = PfrSubDocType.Ndfl6Data2022;
      rootRec.SubDocID = 0;
      rootRec.Surname = XmlTools.StringAttribute(aDataNode, "Surname", "");
      rootRec.Name = XmlTools.StringAttribute(aDataNode, "Name", "");
      rootRec.Patronymic = XmlTools.StringAttribute(aDataNode, "Patronymic", "");
      rootRec.Inn = XmlTools.StringAttribute(aDataNode, "Inn", "");
      rootRec.BirthDate = XmlTools.DateAttribute(aDataNode, "BirthDate");
      rootRec.CitizenshipID = CountriesDict.FindByCodeAndGetID(XmlTools.StringAttribute(aDataNode, "CitizenshipCode", ""));
      // A missing attribute reads as 0, which maps to None. Codes 5 and 6 both give NRRefugee. Any
      // value above 7 or below 0 leaves the root's initial status untouched.
      int iRawResidentStatus = XmlTools.IntAttribute(aDataNode, "ResidentStatus", 0);
      switch (iRawResidentStatus)
      {
        case 0: rootRec.ResidentStatus = PfrResidentStatus.None; break;
        case 1: rootRec.ResidentStatus = PfrResidentStatus.Resident; break;
        case 2: rootRec.ResidentStatus = PfrResidentStatus.NonResident; break;
        case 3: rootRec.ResidentStatus = PfrResidentStatus.NRSpecialist; break;
        case 4: rootRec.ResidentStatus = PfrResidentStatus.NRAssistant; break;
        case 5: rootRec.ResidentStatus = PfrResidentStatus.NRRefugee; break;
        case 6: rootRec.ResidentStatus = PfrResidentStatus.NRRefugee; break;
        case 7: rootRec.ResidentStatus = PfrResidentStatus.ResSpecialist; break;
            //не известное значение ResidentStatus будет проигнорировано
      }
      rootRec.PassportCertType = RawCertTypeIDToCertTypeID(XmlTools.NuIntAttribute(aDataNode, "PassportTypeID"));
      rootRec.PassportSeries = XmlTools.StringAttribute(aDataNode, "PassportSeries", "");
      rootRec.PassportNumber = XmlTools.StringAttribute(aDataNode, "PassportNumber", "");
      rootRec.SheetNum = XmlTools.IntAttribute(aDataNode, "SheetNum", 0).ZeroToNull();
      rootRec.CorrType = RawNdflCorrTypeToCorrType(XmlTools.StringAttribute(aDataNode, "CorrType", ""));
      // CorrNum is taken only when CorrType maps to Correcting, so a CorrNum attribute on a
      // primary document is ignored.
      if (rootRec.CorrType == PfrCorrType.Correcting)
      {
        rootRec.CorrNum = XmlTools.IntAttribute(aDataNode, "CorrNum", 0);
      }


      foreach (XElement sheetNode in aDataNode.Elements(@"Sheet"))
      {
        SheetRec sheetRec = new SheetRec();
        sheetRec.SuspendPropertyChangedEvents();
        // These flags are cleared before amounts are filled in. The values from the XML are
        // applied after the totals, just before CommitCaches.
        sheetRec.AutoCalcTax = false;
        sheetRec.TakenTaxSameAsCalc = false;
        sheetRec.TransferredSameAsTaken = false;

        // For example, Rate10="150" yields 15.
        decimal rate = XmlTools.DecimalAttribute(sheetNode, "Rate10", 0.0m) / 10; //Ставка налогообложения. Корректное значение хранится как Процент * 10!
        sheetRec.Rate = rate;
                // Kbk is copied as a plain string, and a missing attribute gives an empty string.
                sheetRec.Kbk = XmlTools.StringAttribute(sheetNode, "Kbk", "");

        sheetRec.StructuredIncomes.BeginUpdate();
        foreach (XElement monthNode in sheetNode.Elements("m"))
        {
          int month = XmlTools.IntAttribute(monthNode, "n", 0);
          // Month comes from n. Zero, including a missing attribute, or anything above 12 skips
          // that month and every income inside it.
          if ((month < 1) || (month > 12)) { continue; }
          foreach (XElement incomeNode in monthNode.Elements("i"))
          {
            // Every i element adds a separate income to its month. Its d children become
            // deductions of that income only.
            StructuredIncomes.TIncome dstStructuredIncome = sheetRec.StructuredIncomes.AddIncome(month);
            dstStructuredIncome.ID = NdflDicts.IncomeCodeToID(XmlTools.StringAttribute(incomeNode, "c", ""));
            dstStructuredIncome.Sum = XmlTools.MoneyAttribute(incomeNode, "s", 0.0M);
            foreach (XElement deductionNode in incomeNode.Elements("d"))
            {
              StructuredIncomes.TDeduct dstStructuredDeduction = dstStructuredIncome.AddDeduct();
              dstStructuredDeduction.ID = NdflDicts.DeductCodeToID(XmlTools.StringAttribute(deductionNode, "c", ""));
              dstStructuredDeduction.Sum = XmlTools.MoneyAttribute(deductionNode, "s", 0.0M);
            }
          }
        }
        sheetRec.StructuredIncomes.EndUpdate();


        // Deductions under YDeduct belong to the sheet as a whole and are kept apart from the
        // per-month deductions above.
        foreach (XElement deductionNode in sheetNode.Elements("YDeduct"))
        {
          YDeductRec dstStructuredDeduction = new YDeductRec();
          dstStructuredDeduction.DeductID = NdflDicts.DeductCodeToID(XmlTools.StringAttribute(deductionNode, "c", ""));
          dstStructuredDeduction.Sum = XmlTools.MoneyAttribute(deductionNode, "s", 0.0M);
          sheetRec.YDeducts.Add(dstStructuredDeduction);
        }


        foreach (XElement notifNode in sheetNode.Elements("Notif"))
        {
          NotifRec dstNotifRec = new NotifRec();

          // Only types 1 to 3 set DocType. Other values still add the notification with its
          // number, date and imns, but DocType keeps its initial value.
          switch (XmlTools.IntAttribute(notifNode, "type", 0))
          {
            case 1: dstNotifRec.DocType = EnNdflNotifType.SocialNotif; break;
            case 2: dstNotifRec.DocType = EnNdflNotifType.PropertyNotif; break;
            case 3: dstNotifRec.DocType = EnNdflNotifType.AdvancesNotif; break;
          }
          dstNotifRec.Number = XmlTools.StringAttribute(notifNode, "num", "");
          dstNotifRec.IssueDate = XmlTools.DateAttribute(notifNode, "date");
          dstNotifRec.ImnsNum = XmlTools.StringAttribute(notifNode, "imns", "");
          sheetRec.Notifs.Add(dstNotifRec);
        }


        sheetRec.TotalIncomes = XmlTools.MoneyAttribute(sheetNode, "TotalIncome", 0.0M);
        sheetRec.TaxingIncome = XmlTools.MoneyAttribute(sheetNode, "TaxingIncome", 0.0M);
        sheetRec.CalculTax = XmlTools.MoneyAttribute(sheetNode, "CalculTax", 0.0M);
        sheetRec.TakenTax = XmlTools.MoneyAttribute(sheetNode, "TakenTax", 0.0M);
        sheetRec.OvertakenTax = XmlTools.MoneyAttribute(sheetNode, "OvertakenTax", 0.0M);
        sheetRec.TransferredTax = XmlTools.MoneyAttribute(sheetNode, "TransferredTax", 0.0M);
        sheetRec.NonTakenIncome = XmlTools.MoneyAttribute(sheetNode, "NonTakenIncome", 0.0M);
        sheetRec.NonTakenTax = XmlTools.MoneyAttribute(sheetNode, "NonTakenTax", 0.0M);
        sheetRec.AdvancePayment = XmlTools.MoneyAttribute(sheetNode, "AdvancePayment", 0.0M);
                // ProfitTaxCredit is read with the other totals and is 0 when absent.
                sheetRec.ProfitTaxCredit = XmlTools.MoneyAttribute(sheetNode, "ProfitTaxCredit", 0.0M);
                sheetRec.TakenTaxSameAsCalc = XmlTools.BoolAttribute(sheetNode, "TakenTaxSameAsCalc", false);
        sheetRec.TransferredSameAsTaken = XmlTools.BoolAttribute(sheetNode, "TransferredTaxSameAsTaken", false);
        sheetRec.AutoCalcTax = XmlTools.BoolAttribute(sheetNode, "AutoCalc", false);

        // CommitCaches runs while events are still suspended, then the sheet resumes and is
        // attached to the root.
        sheetRec.CommitCaches();
        sheetRec.ResumePropertyChangedEvents(true);
        rootRec.Sheets.Add(sheetRec);
      }

      rootRec.ResumePropertyChangedEvents(false);
      // The record is saved under Ndfl6Data2022, although the raw type accepted above is the 2021b
      // one.
      SaveImportedSubdoc(PfrSubDocType.Ndfl6Data2022, rootRec, aImPerson, fMainVolumeID);

    }


  }
}
