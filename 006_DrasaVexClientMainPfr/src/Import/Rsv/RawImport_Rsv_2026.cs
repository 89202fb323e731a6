/*
 * Reads one person's 2026 Rsv subdocument, or the shared 2026 Rsv options subdocument, from an XML
 * data node. CanReadSubDocType accepts three raw kinds. ReadSubDocFromDataNode sends the plain and
 * _Def kinds into Read_Rsv2026, which fills a RootRec with MainRec and AddRec rows while
 * property-changed events are suspended. Unlike the 2025 reader, each rate row here carries
 * IsDisabled1, IsDisabled2 and IsDisabled3 flags, and the money for a disabled period is not read
 * from the XML. The finished record is stored either as the "static" RsvOptions2026 special
 * subdocument or as an imported RsvData2026 subdocument for the person.
 */
using System;
using System.Xml.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.Import.Rsv {
  class RawImport_Rsv_2026 : PfrRawImportBase {
    /// <summary>
    /// pstRsv0_2026 is accepted here, but ReadSubDocFromDataNode builds nothing for it.
    /// </summary>
    protected override Boolean CanReadSubDocType(EnB2WPfrSubDocType aSubDocType) {
      switch (aSubDocType) {
        case EnB2WPfrSubDocType.pstRsv2026:
        case EnB2WPfrSubDocType.pstRsv2026_Def:
        case EnB2WPfrSubDocType.pstRsv0_2026:
          return true;
      }
      return false;
    }

    protected override void ReadSubDocFromDataNode(EnB2WPfrSubDocType aSubDocType,
        XElement aDataNode, string aDataType, ImPfrPerson aImPerson) {
      switch (aSubDocType) {
        case EnB2WPfrSubDocType.pstRsv2026:
          Read_Rsv2026(aDataNode, aDataType, aImPerson, false);
          break;
        // The _Def kind is read as options and the plain kind as person data.
        case EnB2WPfrSubDocType.pstRsv2026_Def:
          Read_Rsv2026(aDataNode, aDataType, aImPerson, true);
          break;
        case EnB2WPfrSubDocType.pstRsv0_2026:
          break;
      }
    }

    /// <summary>
    /// aIsDef picks where the record comes from and where it goes: the existing "static" options
    /// subdocument, edited and written back, or a fresh data record saved for aImPerson.
    /// </summary>
    private void Read_Rsv2026(XElement aDataNode, string aDataType, ImPfrPerson aImPerson, Boolean aIsDef) {
      RootRec record = null;
      if (aIsDef) {
        // Because the existing special subdocument is edited, properties not assigned below keep
        // their current values. Rows read below are appended to its existing lists, which this
        // method never clears.
        record = GetSpecialSubdocForEditing(
          "static",
          PfrSubDocType.RsvOptions2026
        ) as RootRec;
        record.SuspendPropertyChangedEvents();
      } else {
        record = new RootRec();
        // Events are suspended before the first assignment so that all fields are set before
        // ResumePropertyChangedEvents runs at the end.
        record.SuspendPropertyChangedEvents();
        record.Doc = fDoc;
        record.SubDocType = PfrSubDocType.RsvData2026;
        record.SubDocID = 0;
      }

      if (aIsDef) {
        record.CopyCorrOrigin = XmlTools.BoolAttribute(aDataNode, "CopyCorrOrigin", false);
        record.ExportAllMonths = XmlTools.BoolAttribute(aDataNode, "ExportAllMonths", false);
      } else {
        record.Surname       = XmlTools.StringAttribute(aDataNode, "Surname", "");
        record.Name          = XmlTools.StringAttribute(aDataNode, "Name", "");
        record.Patronymic    = XmlTools.StringAttribute(aDataNode, "Patronymic", "");
        record.Inn           = XmlTools.StringAttribute(aDataNode, "Inn", "");
        // PfrNumber is unpacked and normalized into Snils, and the citizenship code is stored as
        // its dictionary ID rather than as the code.
        record.Snils         = (String)B2Validators.UnpackAndNormalizeSnils(XmlTools.StringAttribute(aDataNode, "PfrNumber", ""));
        record.BirthDate     = XmlTools.DateAttribute(aDataNode, "BirthDate");
        record.CitizenshipID = (Int32)CountriesDict.FindByCodeAndGetID(XmlTools.StringAttribute(aDataNode, "CitizenshipCode", ""));
        record.Gender        = RawGenderCodeToGender(XmlTools.StringAttribute(aDataNode, "Gender", "")).Denull();
        record.CertType      = RawCertTypeIDToCertTypeID(XmlTools.NuIntAttribute(aDataNode, "PassportTypeID"));
        record.SeriesNumber  = XmlTools.StringAttribute(aDataNode, "PassportSeriesNumber", "");
      }

      record.IsCancelling  = XmlTools.BoolAttribute(aDataNode, "IsCancelling", false);
      record.AutoCalc      = XmlTools.BoolAttribute(aDataNode, "AutoCalcTax", false);

      // A cancelling record reads no MainRate or AddRate elements, even if they are present.
      if (!record.IsCancelling) {
        foreach (var el in aDataNode.Elements("MainRate")) {
          var mr = new MainRec();
          mr.SuspendPropertyChangedEvents();
          mr.Code         = XmlTools.StringAttribute(el, "MainRate", "");
          // The three flags are assigned before any money is read, because the blocks below test
          // them to decide which period amounts to read.
          mr.IsDisabled1  = XmlTools.BoolAttribute(el, "IsDisabled1", false);
          mr.IsDisabled2  = XmlTools.BoolAttribute(el, "IsDisabled2", false);
          mr.IsDisabled3  = XmlTools.BoolAttribute(el, "IsDisabled3", false);

          // The five amounts of a disabled period are skipped entirely. For example,
          // IsDisabled2="true" with MainFees2="500" leaves Fees2 as the new MainRec holds it, and
          // the 500 is ignored. Missing attributes in an enabled period become 0M.
          if (!mr.IsDisabled1) {
            mr.Fees1      = XmlTools.MoneyAttribute(el,  "MainFees1", 0M);
            mr.CivilFees1 = XmlTools.MoneyAttribute(el,  "MainCivilFees1", 0M);
            mr.Base1      = XmlTools.MoneyAttribute(el,  "MainBase1", 0M);
            mr.CivilBase1 = XmlTools.MoneyAttribute(el,  "MainCivilBase1", 0M);
            mr.Tax1       = XmlTools.MoneyAttribute(el,  "MainTax1", 0M);
          }
          if (!mr.IsDisabled2) {
            mr.Fees2      = XmlTools.MoneyAttribute(el,  "MainFees2", 0M);
            mr.CivilFees2 = XmlTools.MoneyAttribute(el,  "MainCivilFees2", 0M);
            mr.Base2      = XmlTools.MoneyAttribute(el,  "MainBase2", 0M);
            mr.CivilBase2 = XmlTools.MoneyAttribute(el,  "MainCivilBase2", 0M);
            mr.Tax2       = XmlTools.MoneyAttribute(el,  "MainTax2", 0M);
          }
          if (!mr.IsDisabled3) {
            mr.Fees3      = XmlTools.MoneyAttribute(el,  "MainFees3", 0M);
            mr.CivilFees3 = XmlTools.MoneyAttribute(el,  "MainCivilFees3", 0M);
            mr.Base3      = XmlTools.MoneyAttribute(el,  "MainBase3", 0M);
            mr.CivilBase3 = XmlTools.MoneyAttribute(el,  "MainCivilBase3", 0M);
            mr.Tax3       = XmlTools.MoneyAttribute(el,  "MainTax3", 0M);
          }
          // Past-period amounts are read whatever the flags say.
          mr.FeesPast      = XmlTools.MoneyAttribute(el,  "MainFeesPast", 0M);
          mr.CivilFeesPast = XmlTools.MoneyAttribute(el,  "MainCivilFeesPast", 0M);
          mr.BasePast      = XmlTools.MoneyAttribute(el,  "MainBasePast", 0M);
          mr.CivilBasePast = XmlTools.MoneyAttribute(el,  "MainCivilBasePast", 0M);
          mr.TaxPast       = XmlTools.MoneyAttribute(el,  "MainTaxPast", 0M);

          mr.ResumePropertyChangedEvents(true);
          record.MainRecs.Add(mr);
        }

        foreach (var el in aDataNode.Elements("AddRate")) {
          var ar = new AddRec();
          ar.SuspendPropertyChangedEvents();
          ar.Code        = XmlTools.StringAttribute(el, "AddRate", "");
          // AddRec uses the same flag scheme, but with only fees and tax for each period.
          ar.IsDisabled1 = XmlTools.BoolAttribute(el, "IsDisabled1", false);
          ar.IsDisabled2 = XmlTools.BoolAttribute(el, "IsDisabled2", false);
          ar.IsDisabled3 = XmlTools.BoolAttribute(el, "IsDisabled3", false);

          if (!ar.IsDisabled1) {
            ar.Fees1     = XmlTools.MoneyAttribute(el,  "AddFees1", 0M);
            ar.Tax1      = XmlTools.MoneyAttribute(el,  "AddTax1", 0M);
          }
          if (!ar.IsDisabled2) {
            ar.Fees2     = XmlTools.MoneyAttribute(el,  "AddFees2", 0M);
            ar.Tax2      = XmlTools.MoneyAttribute(el,  "AddTax2", 0M);
          }
          if (!ar.IsDisabled3) {
            ar.Fees3     = XmlTools.MoneyAttribute(el,  "AddFees3", 0M);
            ar.Tax3      = XmlTools.MoneyAttribute(el,  "AddTax3", 0M);
          }
          // As with MainRec, the past-period amounts ignore the disabled flags.
          ar.FeesPast    = XmlTools.MoneyAttribute(el,  "AddFeesPast", 0M);
          ar.TaxPast     = XmlTools.MoneyAttribute(el,  "AddTaxPast", 0M);

          // Each row is resumed before it joins the root's list.
          ar.ResumePropertyChangedEvents(true);
          record.AddRecs.Add(ar);
        }
      }

      // The root is resumed only after all rows are attached.
      record.ResumePropertyChangedEvents(false);
      // Options are written back as the "static" RsvOptions2026 subdocument; person data is saved
      // with aImPerson in the main volume fMainVolumeID.
      if (aIsDef)
        SetSpecialSubdoc("static", PfrSubDocType.RsvOptions2026, record);
      else
        SaveImportedSubdoc(PfrSubDocType.RsvData2026, record, aImPerson, fMainVolumeID);
    }
  }
}
