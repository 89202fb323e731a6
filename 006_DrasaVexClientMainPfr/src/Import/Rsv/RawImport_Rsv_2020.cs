/*
 * Turns parsed RSV 2020 data nodes into subdocuments of the document being imported, and picks the
 * path by sub-document type. CanReadSubDocType accepts three types, and ReadSubDocFromDataNode
 * dispatches them. The per-person type builds a new RootRec that is stored through
 * SaveImportedSubdoc. The _Def type edits the shared "static" RsvOptions2020 subdocument and
 * writes it back with SetSpecialSubdoc. The Rsv0 type goes to LoadKprCellsFromPfrSubDocDataNode.
 * Read_Rsv2020 fills records while their property-changed events are suspended, and resumes the
 * root's events only after every rate row is attached.
 */
using System.Xml.Linq;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Pfr.Import;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.Import.Rsv
{
    // Сырой импорт документа РСВ на 2020 год
    // (Создает и заполняет субдокументы на основе специальных записей полученных после разбора значения DataNode РСВ на 2020 год).
    internal class RawImport_Rsv_2020 : PfrRawImportBase
    {
        /// <summary>
        /// Accepts the per-person RSV 2020 type, its _Def options variant and the Rsv0 variant;
        /// every other type returns false.
        /// </summary>
        protected override bool CanReadSubDocType(EnB2WPfrSubDocType aSubDocType)
        {
            switch (aSubDocType)
            {
                case EnB2WPfrSubDocType.pstRsv2020:
                    return true;
                case EnB2WPfrSubDocType.pstRsv2020_Def:
                    return true;
                case EnB2WPfrSubDocType.pstRsv0_2020:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The person type and the _Def type share Read_Rsv2020 and differ only in the aIsDef flag,
        /// while the Rsv0 type builds no record at all. Any type outside the three that
        /// CanReadSubDocType accepts falls to the default branch and is ignored.
        /// </summary>
        protected override void ReadSubDocFromDataNode(EnB2WPfrSubDocType aSubDocType, XElement aDataNode, string aDataType, ImPfrPerson aImPerson)
        {
            switch (aSubDocType)
            {
                case EnB2WPfrSubDocType.pstRsv2020:
                    Read_Rsv2020(aDataNode, aDataType, aImPerson, false);
                    return;
                case EnB2WPfrSubDocType.pstRsv2020_Def:
                    Read_Rsv2020(aDataNode, aDataType, aImPerson, aIsDef: true);
                    return;
                case EnB2WPfrSubDocType.pstRsv0_2020:
                    LoadKprCellsFromPfrSubDocDataNode(aDataNode);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Fills one RSV 2020 RootRec from the attributes and child elements of aDataNode. With
        /// aIsDef true it edits the existing options subdocument; with aIsDef false it creates a
        /// person record.
        /// </summary>
        private void Read_Rsv2020(XElement aDataNode, string aDataType, ImPfrPerson aImPerson, bool aIsDef)
        {
            RootRec NewRec = null;
            if (aIsDef)
            {
                // The fetched subdocument is cast with as, so it must be a RootRec; any other type
                // leaves NewRec null, and the call on the next line then throws.
                NewRec = GetSpecialSubdocForEditing("static", PfrSubDocType.RsvOptions2020) as RootRec;
                NewRec.SuspendPropertyChangedEvents();
            }
            else
            {
                NewRec = new RootRec();
                // Events are suspended before any property is set, so the assignments below raise
                // no change notifications one at a time.
                NewRec.SuspendPropertyChangedEvents();
                NewRec.Doc = fDoc;
                NewRec.SubDocType = PfrSubDocType.RsvData2020;
                NewRec.SubDocID = 0;
            }

            // The options path sets only the two option flags and never touches the person fields;
            // false is passed as the fallback for both flags.
            if (aIsDef)
            {
                NewRec.CopyCorrOrigin = XmlTools.BoolAttribute(aDataNode, "CopyCorrOrigin", false);
                NewRec.ExportAllMonths = XmlTools.BoolAttribute(aDataNode, "ExportAllMonths", false);
            }
            else
            {
                NewRec.Surname = XmlTools.StringAttribute(aDataNode, "Surname", "");
                NewRec.Name = XmlTools.StringAttribute(aDataNode, "Name", "");
                NewRec.Patronymic = XmlTools.StringAttribute(aDataNode, "Patronymic", "");
                NewRec.Inn = XmlTools.StringAttribute(aDataNode, "Inn", "");
                // The SNILS comes from the PfrNumber attribute and passes through
                // UnpackAndNormalizeSnils before it is stored.
                NewRec.Snils = B2Validators.UnpackAndNormalizeSnils(XmlTools.StringAttribute(aDataNode, "PfrNumber", ""));
                NewRec.BirthDate = XmlTools.DateAttribute(aDataNode, "BirthDate");
                // The citizenship code is looked up in CountriesDict, and the record stores the ID
                // it returns, not the code.
                NewRec.CitizenshipID = CountriesDict.FindByCodeAndGetID(XmlTools.StringAttribute(aDataNode, "CitizenshipCode", ""));
                // A gender code that maps to nothing is stored as BioGender.None, so Gender is
                // never left unset.
                NewRec.Gender = Stuff.Denull(RawGenderCodeToGender(XmlTools.StringAttribute(aDataNode, "Gender", "")), BioGender.None);
                // The passport type from PassportTypeID is converted by RawCertTypeIDToCertTypeID,
                // while series and number are kept together as one string.
                NewRec.CertType = RawCertTypeIDToCertTypeID(XmlTools.NuIntAttribute(aDataNode, "PassportTypeID"));
                NewRec.SeriesNumber = XmlTools.StringAttribute(aDataNode, "PassportSeriesNumber", "");
            }
            // Both paths read these flags, and IsCancelling must be set before the check below
            // because it decides whether any rate rows are read.
            NewRec.IsCancelling = XmlTools.BoolAttribute(aDataNode, "IsCancelling", false);
            NewRec.AutoCalc = XmlTools.BoolAttribute(aDataNode, "AutoCalcTax", false);
            // A cancelling record gets no rate rows. A new record then keeps empty lists, while on
            // the options path the rows the fetched subdocument already holds stay as they are.
            if (!NewRec.IsCancelling)
            {
                // Each MainRate child element, in document order, becomes one MainRec, and 0 is
                // the fallback for every money attribute. For example, an element with only
                // MainRate and MainFees1="100" gives Fees1 100 and every other sum 0.
                foreach (var MainRateNode in aDataNode.Elements("MainRate"))
                {
                    MainRec NewMainRec = new MainRec();
                    NewMainRec.SuspendPropertyChangedEvents();
                    NewMainRec.Code = XmlTools.StringAttribute(MainRateNode, "MainRate", "");
                    NewMainRec.Fees1 = XmlTools.MoneyAttribute(MainRateNode, "MainFees1", 0);
                    NewMainRec.Fees2 = XmlTools.MoneyAttribute(MainRateNode, "MainFees2", 0);
                    NewMainRec.Fees3 = XmlTools.MoneyAttribute(MainRateNode, "MainFees3", 0);
                    NewMainRec.FeesPast = XmlTools.MoneyAttribute(MainRateNode, "MainFeesPast", 0);
                    NewMainRec.Base1 = XmlTools.MoneyAttribute(MainRateNode, "MainBase1", 0);
                    NewMainRec.Base2 = XmlTools.MoneyAttribute(MainRateNode, "MainBase2", 0);
                    NewMainRec.Base3 = XmlTools.MoneyAttribute(MainRateNode, "MainBase3", 0);
                    NewMainRec.BasePast = XmlTools.MoneyAttribute(MainRateNode, "MainBasePast", 0);
                    NewMainRec.CivilBase1 = XmlTools.MoneyAttribute(MainRateNode, "MainCivilBase1", 0);
                    NewMainRec.CivilBase2 = XmlTools.MoneyAttribute(MainRateNode, "MainCivilBase2", 0);
                    NewMainRec.CivilBase3 = XmlTools.MoneyAttribute(MainRateNode, "MainCivilBase3", 0);
                    NewMainRec.CivilBasePast = XmlTools.MoneyAttribute(MainRateNode, "MainCivilBasePast", 0);
                    NewMainRec.Tax1 = XmlTools.MoneyAttribute(MainRateNode, "MainTax1", 0);
                    NewMainRec.Tax2 = XmlTools.MoneyAttribute(MainRateNode, "MainTax2", 0);
                    NewMainRec.Tax3 = XmlTools.MoneyAttribute(MainRateNode, "MainTax3", 0);
                    NewMainRec.TaxPast = XmlTools.MoneyAttribute(MainRateNode, "MainTaxPast", 0);
                    // The row's events resume before it is added to MainRecs, so the collection
                    // only ever receives a fully filled row.
                    NewMainRec.ResumePropertyChangedEvents(true);
                    NewRec.MainRecs.Add(NewMainRec);
                }
                // Each AddRate element becomes one AddRec that carries fees and taxes but no base
                // columns; its attribute names use the Add prefix in place of Main.
                foreach (var MainRateNode in aDataNode.Elements("AddRate"))
                {
                    AddRec NewAddRec = new AddRec();
                    NewAddRec.SuspendPropertyChangedEvents();
                    NewAddRec.Code = XmlTools.StringAttribute(MainRateNode, "AddRate", "");
                    NewAddRec.Fees1 = XmlTools.MoneyAttribute(MainRateNode, "AddFees1", 0);
                    NewAddRec.Fees2 = XmlTools.MoneyAttribute(MainRateNode, "AddFees2", 0);
                    NewAddRec.Fees3 = XmlTools.MoneyAttribute(MainRateNode, "AddFees3", 0);
                    NewAddRec.FeesPast = XmlTools.MoneyAttribute(MainRateNode, "AddFeesPast", 0);
                    NewAddRec.Tax1 = XmlTools.MoneyAttribute(MainRateNode, "AddTax1", 0);
                    NewAddRec.Tax2 = XmlTools.MoneyAttribute(MainRateNode, "AddTax2", 0);
                    NewAddRec.Tax3 = XmlTools.MoneyAttribute(MainRateNode, "AddTax3", 0);
                    NewAddRec.TaxPast = XmlTools.MoneyAttribute(MainRateNode, "AddTaxPast", 0);
                    NewAddRec.ResumePropertyChangedEvents(true);
                    NewRec.AddRecs.Add(NewAddRec);
                }
            }
            // The root's events resume only after all rows are attached. Rows resume with true,
            // and the root resumes with false.
            NewRec.ResumePropertyChangedEvents(false);

            // Options go back under the "static" key, and a person record is saved together with
            // aImPerson and fMainVolumeID.
            if (aIsDef)
                SetSpecialSubdoc("static", PfrSubDocType.RsvOptions2020, NewRec);
            else
                SaveImportedSubdoc(PfrSubDocType.RsvData2020, NewRec, aImPerson, fMainVolumeID);
        }
    }
}
