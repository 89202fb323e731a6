/*
 * Reads one person's 2025 Rsv subdocument, or the shared 2025 Rsv options subdocument, from an XML
 * data node. CanReadSubDocType accepts three raw subdocument kinds. ReadSubDocFromDataNode sends
 * the plain and _Def kinds into Read_Rsv2025, with a flag saying whether the node holds options or
 * person data. Read_Rsv2025 fills a RootRec while its property-changed events are suspended, adds
 * one MainRec per MainRate element and one AddRec per AddRate element, and resumes events. It then
 * stores the record either as the "static" options subdocument or as an imported subdocument for
 * the person.
 */
using System;
using System.Xml.Linq;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.Import.Rsv {
  class RawImport_Rsv_2025 : PfrRawImportBase {

    protected override bool CanReadSubDocType(EnB2WPfrSubDocType aSubDocType) {
      switch (aSubDocType) {
        case EnB2WPfrSubDocType.pstRsv2025:
        case EnB2WPfrSubDocType.pstRsv2025_Def:
        case EnB2WPfrSubDocType.pstRsv0_2025:
          return true;
      }
      return false;
    }

    protected override void ReadSubDocFromDataNode(EnB2WPfrSubDocType aSubDocType,
        XElement aDataNode, string aDataType, ImPfrPerson aImPerson) {
      switch (aSubDocType) {
        case EnB2WPfrSubDocType.pstRsv2025:
          Read_Rsv2025(aDataNode, aDataType, aImPerson, false);
          break;
        // The _Def kind is read as options (aIsDef true); the plain kind is read as person data.
        case EnB2WPfrSubDocType.pstRsv2025_Def:
          Read_Rsv2025(aDataNode, aDataType, aImPerson, true);
          break;
        // pstRsv0_2025 passes CanReadSubDocType but creates and stores nothing.
        case EnB2WPfrSubDocType.pstRsv0_2025:
          break;
      }
    }

    /// <summary>
    /// aIsDef picks both the source and the destination of the record: options edit the existing
    /// "static" RsvOptions2025 subdocument and write it back, while person data gets a fresh
    /// RsvData2025 record saved for aImPerson.
    /// </summary>
    private void Read_Rsv2025(XElement aDataNode, string aDataType, ImPfrPerson aImPerson, bool aIsDef) {
      RootRec record = null;

      if (aIsDef) {
        // Because an existing record is edited, properties not assigned below keep their current
        // values.
        record = GetSpecialSubdocForEditing("static",
        PfrSubDocType.RsvOptions2025) as RootRec;
        // Events are suspended before the first assignment and resumed only at the end, after all
        // rows are attached.
        record.SuspendPropertyChangedEvents();
      } else {
        record = new RootRec();
        record.SuspendPropertyChangedEvents();
        // A new record is bound to the document being imported into before any data is read.
        record.Doc = fDoc;
        record.SubDocType = PfrSubDocType.RsvData2025;
        record.SubDocID = 0;
      }

      // Options nodes supply only the two export flags and person nodes only the identity fields;
      // both kinds then share the cancelling and auto-calc flags below.
      if (aIsDef) {
        record.CopyCorrOrigin = XmlTools.BoolAttribute(aDataNode, "CopyCorrOrigin", false);
        record.ExportAllMonths = XmlTools.BoolAttribute(aDataNode, "ExportAllMonths", false);
      } else {
        record.Surname       = XmlTools.StringAttribute(aDataNode, "Surname", "");
        record.Name          = XmlTools.StringAttribute(aDataNode, "Name", "");
        record.Patronymic    = XmlTools.StringAttribute(aDataNode, "Patronymic", "");
        record.Inn           = XmlTools.StringAttribute(aDataNode, "Inn", "");
        // The PfrNumber attribute is unpacked and normalized before it is stored as Snils.
        record.Snils         = (String)B2Validators.UnpackAndNormalizeSnils(XmlTools.StringAttribute(aDataNode, "PfrNumber", ""));
        record.BirthDate     = XmlTools.DateAttribute(aDataNode, "BirthDate");
        // The citizenship code is looked up in the countries dictionary, and the record keeps the
        // found ID, not the code.
        record.CitizenshipID = (Int32)CountriesDict.FindByCodeAndGetID(XmlTools.StringAttribute(aDataNode, "CitizenshipCode", ""));
        record.Gender        = RawGenderCodeToGender(XmlTools.StringAttribute(aDataNode, "Gender", "")).Denull();
        record.CertType      = RawCertTypeIDToCertTypeID(XmlTools.NuIntAttribute(aDataNode, "PassportTypeID"));
        record.SeriesNumber  = XmlTools.StringAttribute(aDataNode, "PassportSeriesNumber", "");
      }

      record.IsCancelling = XmlTools.BoolAttribute(aDataNode, "IsCancelling", false);
      record.AutoCalc     = XmlTools.BoolAttribute(aDataNode, "AutoCalcTax", false);

      // A cancelling record reads no rate rows: with IsCancelling="true", two MainRate children
      // add nothing.
      if (!record.IsCancelling) {
        // Rows are appended to the record's existing lists, and nothing here clears them first,
        // which matters when an options record is edited.
        foreach (XElement el in aDataNode.Elements("MainRate")) {
          MainRec mr = new MainRec();
          mr.SuspendPropertyChangedEvents();
          // Each missing money attribute falls back to 0M, so a MainRate element without MainFees3
          // yields Fees3 = 0.
          mr.Code          = XmlTools.StringAttribute(el, "MainRate", "");
          mr.Fees1         = XmlTools.MoneyAttribute(el,  "MainFees1",      0M);
          mr.Fees2         = XmlTools.MoneyAttribute(el,  "MainFees2",      0M);
          mr.Fees3         = XmlTools.MoneyAttribute(el,  "MainFees3",      0M);
          mr.FeesPast      = XmlTools.MoneyAttribute(el, "MainFeesPast",    0M);
          mr.CivilFees1    = XmlTools.MoneyAttribute(el,  "MainCivilFees1", 0M);
          mr.CivilFees2    = XmlTools.MoneyAttribute(el,  "MainCivilFees2", 0M);
          mr.CivilFees3    = XmlTools.MoneyAttribute(el,  "MainCivilFees3", 0M);
          mr.CivilFeesPast = XmlTools.MoneyAttribute(el,  "MainCivilFeesPast", 0M);
          mr.Base1         = XmlTools.MoneyAttribute(el,  "MainBase1",      0M);
          mr.Base2         = XmlTools.MoneyAttribute(el,  "MainBase2",      0M);
          mr.Base3         = XmlTools.MoneyAttribute(el,  "MainBase3",      0M);
          mr.BasePast      = XmlTools.MoneyAttribute(el, "MainBasePast",    0M);
          mr.CivilBase1    = XmlTools.MoneyAttribute(el, "MainCivilBase1",  0M);
          mr.CivilBase2    = XmlTools.MoneyAttribute(el, "MainCivilBase2",  0M);
          mr.CivilBase3    = XmlTools.MoneyAttribute(el, "MainCivilBase3",  0M);
          mr.CivilBasePast = XmlTools.MoneyAttribute(el, "MainCivilBasePast", 0M);
          mr.Tax1          = XmlTools.MoneyAttribute(el, "MainTax1",       0M);
          mr.Tax2          = XmlTools.MoneyAttribute(el, "MainTax2",       0M);
          mr.Tax3          = XmlTools.MoneyAttribute(el, "MainTax3",       0M);
          mr.TaxPast       = XmlTools.MoneyAttribute(el, "MainTaxPast",    0M);

          // Each row's events are resumed before the row is added to the root's list.
          mr.ResumePropertyChangedEvents(true);
          record.MainRecs.Add(mr);
        }

        // AddRate rows carry only fees and tax for each period, with no civil or base amounts.
        foreach (XElement el in aDataNode.Elements("AddRate")) {
          AddRec ar = new AddRec();
          ar.SuspendPropertyChangedEvents();
          ar.Code        = XmlTools.StringAttribute(el, "AddRate", "");
          ar.Fees1       = XmlTools.MoneyAttribute(el, "AddFees1",    0M);
          ar.Fees2       = XmlTools.MoneyAttribute(el, "AddFees2",    0M);
          ar.Fees3       = XmlTools.MoneyAttribute(el, "AddFees3",    0M);
          ar.FeesPast    = XmlTools.MoneyAttribute(el, "AddFeesPast", 0M);
          ar.Tax1        = XmlTools.MoneyAttribute(el, "AddTax1",    0M);
          ar.Tax2        = XmlTools.MoneyAttribute(el, "AddTax2",    0M);
          ar.Tax3        = XmlTools.MoneyAttribute(el, "AddTax3",    0M);
          ar.TaxPast     = XmlTools.MoneyAttribute(el, "AddTaxPast", 0M);

          ar.ResumePropertyChangedEvents(true);
          record.AddRecs.Add(ar);
        }
      }

      // The root is resumed only after every row is attached.
      record.ResumePropertyChangedEvents(false);

      // Options go back as the "static" special subdocument; person data is saved with aImPerson
      // in the main volume fMainVolumeID.
      if (aIsDef)
        SetSpecialSubdoc("static", PfrSubDocType.RsvOptions2025, record);
      else
        SaveImportedSubdoc(PfrSubDocType.RsvData2025, record, aImPerson, fMainVolumeID);
    }
  }
}
