/*
 * Imports a 6-NDFL XML file into the current document. LoadDataFromFile builds a tree of element
 * handlers and runs an XML scanner over it, so each matched element calls its handler in file
 * order. The header handlers check the file identifier, format version, form code and reporting
 * period. The taxpayer and section handlers write into the KPR cell storage c, adding sums into
 * matched or new rows. Each income certificate becomes a RootRec with SheetRec children, saved as
 * an imported subdocument that CanFillFilePerson and FillFilePerson later read back. The handlers
 * rely on c and the period fields set in PrepareImport.
 */
using System;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
    internal class Import_Ndfl_2024 : PfrImportBase2
    {
        #region Constants

        protected const string cFormName = "6-НДФЛ";

        protected int fTemplateNum = 994;
        /// <summary>
        /// The same value filters records in CanFillFilePerson and tags the records saved by
        /// Node_SubDoc, so both sides stay matched only while they share this field.
        /// </summary>
        protected PfrSubDocType fSubDocType = PfrSubDocType.Ndfl6Data2024;

        #endregion
        /// <summary>
        /// Set by Node_File from ВерсФорм and used in the version-mismatch message.
        /// </summary>
        protected string fFileVerStr;
        /// <summary>
        /// fRepYear, fRepMonth and fRepDate are copied from the target document's period in
        /// PrepareImport, not from the file.
        /// </summary>
        protected int fRepYear;
        protected B2WMonth fRepMonth;
        protected DateTime fRepDate = DateTime.MinValue;
        /// <summary>
        /// Empty when the file's ПоМесту attribute is absent, because Node_FileDoc passes "" as the
        /// default.
        /// </summary>
        protected string fPlaceCode;
        /// <summary>
        /// Assigned fKprCells in PrepareImport after EnsureKprCellsCreated. Every handler that
        /// writes KPR cells goes through this field, so it is null until PrepareImport has run.
        /// </summary>
        protected IKprCellsStorage c; // cursor

        #region FormName

        protected override string FormName()
        {
            return cFormName;
        }

        #endregion

        #region HasKprPartImport

        /// <summary>
        /// Returns true on every call. Whether KPR cells are actually written is decided per
        /// handler by fActionForKpr.
        /// </summary>
        protected override bool HasKprPartImport()
        {
            return true;
        }

        #endregion

        #region PrepareImport

        protected override void PrepareImport()
        {
            fRepYear = fDoc.Period.Year;
            fRepMonth = fDoc.Period.Month;
            fRepDate = fDoc.Period.BeginDate.Denull();

            // The storage has to exist before it is aliased, otherwise c would hold a null
            // reference.
            EnsureKprCellsCreated();
            c = fKprCells;
        }
        #endregion

        #region CanFillFilePerson, FillFilePerson

        protected override bool CanFillFilePerson(ISDRootRecord aRecord)
        {
            return aRecord.SubDocType == fSubDocType;
        }

        /// <summary>
        /// Uses an as-cast, so a record that is not a RootRec leaves aFilePerson unchanged instead
        /// of throwing.
        /// </summary>
        protected override void FillFilePerson(ISDRootRecord aRecord, ImpFilePerson aFilePerson)
        {
            RootRec r = aRecord as RootRec;
            if (r == null)
            {
                return;
            }

            aFilePerson.Surname = r.Surname;
            aFilePerson.Name = r.Name;
            aFilePerson.Patronymic = r.Patronymic;
            aFilePerson.Inn = r.Inn;
            aFilePerson.BirthDate = r.BirthDate;
            aFilePerson.ResidentStatus = r.ResidentStatus;
            aFilePerson.CizizenshipID = r.CitizenshipID;
            // ParseIncomerNode stores a zero passport type as null, and Denull turns it back into
            // a plain value for the file person.
            aFilePerson.PassportType = r.PassportCertType.Denull();
            aFilePerson.PaspSeries = r.PassportSeries;
            aFilePerson.PaspNumber = r.PassportNumber;
            // Series and number are stored in separate fields, because ParseIncomerNode splits
            // СерНомДок with SplitPaspSeriesNumber.
            aFilePerson.IsPassportSeparated = true;
        }

        #endregion

        #region LoadDataFromFile
        protected override void LoadDataFromFile(string aFileName)
        {
            XglModel model = BuildModel();

            // The using block disposes the scanner even when a handler throws CriticalError
            // partway through the file.
            using (XmlScanner scanner = XmlScanner.Create(aFileName))
            {
                XglRunner runner = new XglRunner();
                runner.Run(scanner, model);
            }
        }

        /// <summary>
        /// Builds the expected element tree Файл/Документ/НДФЛ6.2. НДФЛ6.2 has no handler and only
        /// groups its children. The nodes flagged LoadAsDom hand their handler a loaded subtree
        /// through aContext.DomNode. Node_SubDoc runs once for each СправДох element, and the
        /// section handlers run once for each ОбязНА or РасчСумНал element.
        /// </summary>
        protected XglModel BuildModel()
        {
            XglModel result = new XglModel();

            result.Root =
                new XglModelNode("Файл", Node_File) {
                    new XglModelNode("Документ", Node_FileDoc) {
                        new XglModelNode("СвНП", XglNodeFlags.LoadAsDom, Node_Taxpayer),
                        new XglModelNode("Подписант", XglNodeFlags.LoadAsDom, Node_Signer),
                        new XglModelNode("НДФЛ6.2") {
                            new XglModelNode("ОбязНА", XglNodeFlags.LoadAsDom, Node_Section1),
                            new XglModelNode("РасчСумНал", XglNodeFlags.LoadAsDom, Node_Section2),
                            new XglModelNode("СправДох", XglNodeFlags.LoadAsDom, Node_SubDoc)
                        }
                    }
                };

            return result;
        }

        protected void Node_File(XglModelContext aContext)
        {
            // The base class reads this flag to tell whether the root element was found.
            fIsRootFound = true;
            HeaderCheck_IdFileAttributeWithPrefixRequired(aContext, "NO_NDFL6.2_");
            fFileVerStr = HeaderCheck_AttributeNotEmptyRequired(aContext, "ВерсФорм");
            // The version has to equal "5.05" exactly. Any other value, including a missing one,
            // stops the import with a critical error.
            string versForm = fFileVerStr.Denull();
            if (versForm != "5.05")
            {
                throw CriticalError(PossiblyVersFormMismatchMessage(fFileVerStr));
            }
        }

        protected void Node_FileDoc(XglModelContext aContext)
        {
            // КНД has to match the fixed value, and the year and the period code are both
            // required.
            fIsDocumentNodeFound = true;
            HeaderCheck_AttributeValueRequired(aContext, "КНД", "1151100");

            int reportYear = HeaderCheck_AttributeNotEmptyRequired(aContext, "ОтчетГод").StableToInt();
            string sPeriod = HeaderCheck_AttributeNotEmptyRequired(aContext, "Период");
            // An unknown code maps to None. For example, "31" gives Quartal2, while "99" gives
            // None and triggers the error below.
            B2WMonth reportMonth = PeriodCodeToMonthID(sPeriod); 

            if ((reportYear <= 0) || (reportMonth == B2WMonth.None))
            {
                throw CriticalError(PossiblyFormatMismatchMessage("Не удалось определить отчетный период сведений, находящихся в файле."));
            }

            // A period that differs from the target document only raises a warning, so the user
            // can still continue with the import.
            if ((fDoc.Period.Year != reportYear) || (fDoc.Period.Month != reportMonth))
            {
                string msg = $"Отчетный период загружаемого файла ({fDoc.Period.Caption()}) отличается от отчетного" +
                             $" периода документа, в который идет загрузка ({Period.YearAndMonthToString(reportYear, reportMonth)}).";
                AskBreakingWarning(msg, cContunieImportStrongQuestion);
            }

            fPlaceCode = aContext.StringAttribute("ПоМесту", "");

            // Header cells are written only for the Load action. The section handlers below, by
            // contrast, run for every action except None.
            if (fActionForKpr == EnKprPartImportAction.Load)
            {
                c.SetValue("600061000003", fPlaceCode);

                
                // Only the listed period codes are copied into the cell. Any other code, such as
                // "21", leaves the cell untouched.
                switch (sPeriod.Denull())
                {
                    case "51":
                    case "52":
                    case "53":
                    case "90":
                        c.SetValue("600062000003", sPeriod);
                        break;
                    case "83":
                    case "84":
                    case "85":
                    case "86":
                        c.SetValue("600062000003", sPeriod);
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Maps the file's period code to a quarter. Every code in the second group, for example
        /// "34" or "90", gives Quartal4. A null, empty or unlisted code gives None, which the
        /// caller treats as fatal.
        /// </summary>
        private B2WMonth PeriodCodeToMonthID(string aCode)
        {
            if (aCode.IsNullOrEmpty())
                return B2WMonth.None;

            switch (aCode)
            {
                case "21":
                    return B2WMonth.Quartal1;
                case "31":
                    return B2WMonth.Quartal2;
                case "33":
                    return B2WMonth.Quartal3;
                case "34":
                case "51":
                case "52":
                case "53":
                case "90":
                case "83":
                case "84":
                case "85":
                case "86":
                    return B2WMonth.Quartal4;
                default:
                    return B2WMonth.None;
            }
        }

        /// <summary>
        /// Requires either НПЮЛ or НПФЛ, and throws a critical error when neither is present. Only
        /// the legal-entity branch can write reorganisation cells, and only under Load.
        /// </summary>
        protected void Node_Taxpayer(XglModelContext aContext)
        {
            XglNode el = aContext.DomNode;

            if (fActionForKpr == EnKprPartImportAction.Load)
            {
                c.SetValue("600092100003", el.StringAttribute("Тлф"));
            }
            XglNode np = el.Element("НПЮЛ");
            if (np != null)
            {
                HeaderCheck_AttributeNotEmptyRequired(np, "ИННЮЛ");
                np.StringAttribute("КПП");
                if (fActionForKpr == EnKprPartImportAction.Load)
                {
                    // Stays "" when there is no СвРеоргЮЛ element, so the ОКТМО cell below is
                    // written only when the element is present and its ФормРеорг equals "9".
                    string formReorg = "";
                    XglNode reorg = np.Element("СвРеоргЮЛ");
                    if (reorg != null)
                    {
                        formReorg = reorg.StringAttribute("ФормРеорг");
                        c.SetValue("600001000003", formReorg);
                        c.SetValue("600001200003", reorg.StringAttribute("ИННЮЛ"));
                        c.SetValue("600001400003", reorg.StringAttribute("КПП"));
                    }

                    if (formReorg == "9")
                    {
                        c.SetValue("600001500003", el.StringAttribute("ОКТМО"));
                    }
                }
            }
            else
            {
                np = el.Element("НПФЛ");
                if (np != null)
                {
                    // An individual taxpayer is only checked for ИННФЛ, and nothing is written to
                    // cells.
                    HeaderCheck_AttributeNotEmptyRequired(np, "ИННФЛ");
                }
                else
                {
                    throw CriticalError(PossiblyFormatMismatchMessage("Ожидается узел Файл/Документ/СвНП/НПЮЛ или Файл/Документ/СвНП/НПФЛ."));
                }
            }
        }

        protected void Node_Signer(XglModelContext aContext)
        {
        }

        /// <summary>
        /// Accumulates one ОбязНА element into a section-1 row keyed by КБК.
        /// FindAppendingPlaceForSheet either finds the row whose stored КБК equals this one or
        /// supplies a new row, and a false result skips the element. Because IncreaseValue adds,
        /// repeated elements with the same КБК sum into one row. For example, two elements with
        /// СумНалУд 100 and 50 give 150.
        /// </summary>
        protected void Node_Section1(XglModelContext aContext)
        {
            XglNode el = aContext.DomNode;
            if (el == null)
                return;

            if (fActionForKpr == EnKprPartImportAction.None)
                return;

            string kbk = el.StringAttribute("КБК");

            int availableRow = -1;
            bool isNew = true;
            if (!FindAppendingPlaceForSheet(1, kbk.NotNullOrEmpty(),
                  x => c.GetString("01nn00200004", x) == kbk
                , out availableRow, out isNew))
            {
                return;
            }

            // The key is written only into a newly supplied row. A matched row already holds it.
            if (isNew)
            {
                c.SetValue("01nn00200004", el.StringAttribute("КБК"), availableRow);
            }
            c.IncreaseValue("01nn00300004", el.NuMoneyAttribute("СумНалУд"), availableRow);
            c.IncreaseValue("01nn00800004", el.NuMoneyAttribute("СумНалВоз"), availableRow);

            // в узле по одному элементу СведСумНалУд и СведСумНалВоз
            XglNode svedSumNal = el.Element("СведСумНалУд");
            // The detail element may be absent, in which case its six term cells are left as they
            // were.
            if (svedSumNal != null)
            {
                c.IncreaseValue("01nn01700004", svedSumNal.NuMoneyAttribute("СумНал1Срок"), availableRow);
                c.IncreaseValue("01nn01800004", svedSumNal.NuMoneyAttribute("СумНал2Срок"), availableRow);
                c.IncreaseValue("01nn01900004", svedSumNal.NuMoneyAttribute("СумНал3Срок"), availableRow);
                c.IncreaseValue("01nn02000004", svedSumNal.NuMoneyAttribute("СумНал4Срок"), availableRow);
                c.IncreaseValue("01nn02200004", svedSumNal.NuMoneyAttribute("СумНал5Срок"), availableRow);
                c.IncreaseValue("01nn02300004", svedSumNal.NuMoneyAttribute("СумНал6Срок"), availableRow);
            }

            // в узле по одному элементу СведСумНалУд и СведСумНалВоз
            XglNode svedSumNalV = el.Element("СведСумНалВоз");
            // Same as above for the refund terms. A missing СведСумНалВоз leaves those cells
            // unchanged.
            if (svedSumNalV != null)
            {
                c.IncreaseValue("01nn00900004", svedSumNalV.NuMoneyAttribute("СумНалВоз1Срок"), availableRow);
                c.IncreaseValue("01nn01000004", svedSumNalV.NuMoneyAttribute("СумНалВоз2Срок"), availableRow);
                c.IncreaseValue("01nn01200004", svedSumNalV.NuMoneyAttribute("СумНалВоз3Срок"), availableRow);
                c.IncreaseValue("01nn01300004", svedSumNalV.NuMoneyAttribute("СумНалВоз4Срок"), availableRow);
                c.IncreaseValue("01nn02400004", svedSumNalV.NuMoneyAttribute("СумНалВоз5Срок"), availableRow);
                c.IncreaseValue("01nn02500004", svedSumNalV.NuMoneyAttribute("СумНалВоз6Срок"), availableRow);
            }
        }

        /// <summary>
        /// Accumulates one РасчСумНал element into a section-2 row keyed by the pair of rate and
        /// КБК. Both sides of the comparison go through Denull. For example, rate 13 and rate 15
        /// under the same КБК land in two rows, while a second element with rate 13 and the same
        /// КБК adds into the first row. Only the presence of a rate is passed as the key condition.
        /// </summary>
        protected void Node_Section2(XglModelContext aContext)
        {
            XglNode el = aContext.DomNode;
            if (el == null)
                return;

            if (fActionForKpr == EnKprPartImportAction.None)
                return;

            int availableRow = -1;
            bool isNew = true;
            decimal? dRate = el.NuDecimalAttribute("Ставка");
            string dKbk = el.StringAttribute("КБК");
            if (!FindAppendingPlaceForSheet(2, dRate.NotNullOrEmpty(), x
                  => (c.GetDecimal("02nn00100003", x) == dRate.Denull())
                     && (c.GetString("02nn00200003", x).Denull() == dKbk.Denull())
                , out availableRow, out isNew))
            {
                return;
            }

            // Only a new row receives its key values. Every attribute below is then added to
            // whatever the row already holds.
            if (isNew)
            {
                c.SetValue("02nn00100003", el.NuDecimalAttribute("Ставка"), availableRow);
                c.SetValue("02nn00200003", el.StringAttribute("КБК"), availableRow);
            }

            c.IncreaseValue("02nn01000003", el.NuIntAttribute("КолФЛ"), availableRow);
            c.IncreaseValue("02nn02000003", el.NuIntAttribute("КолКвал"), availableRow);
            c.IncreaseValue("02nn00500003", el.NuMoneyAttribute("СумНачислНач"), availableRow);
            c.IncreaseValue("02nn02400003", el.NuMoneyAttribute("СумНачислКвал"), availableRow);
            c.IncreaseValue("02nn01100003", el.NuMoneyAttribute("СумВыч"), availableRow);
            c.IncreaseValue("02nn02800003", el.NuMoneyAttribute("НалБаза"), availableRow);
            c.IncreaseValue("02nn01200003", el.NuMoneyAttribute("СумНалИсч"), availableRow);
            c.IncreaseValue("02nn02200003", el.NuMoneyAttribute("СумНалИсчКвал"), availableRow);
            c.IncreaseValue("02nn01400003", el.NuMoneyAttribute("СумФикс"), availableRow);
            c.IncreaseValue("02nn02300003", el.NuMoneyAttribute("СумНалПриб"), availableRow);
            c.IncreaseValue("02nn03700003", el.NuMoneyAttribute("СумНалИнГос"), availableRow);
            c.IncreaseValue("02nn01500003", el.NuMoneyAttribute("СумНалУдерж"), availableRow);
            c.IncreaseValue("02nn00600003", el.NuMoneyAttribute("СумНалУдерж1Мес"), availableRow);
            c.IncreaseValue("02nn00700003", el.NuMoneyAttribute("СумНалУдерж23_1Мес"), availableRow);
            c.IncreaseValue("02nn00800003", el.NuMoneyAttribute("СумНалУдерж2Мес"), availableRow);
            c.IncreaseValue("02nn00900003", el.NuMoneyAttribute("СумНалУдерж23_2Мес"), availableRow);
            c.IncreaseValue("02nn03300003", el.NuMoneyAttribute("СумНалУдерж3Мес"), availableRow);
            c.IncreaseValue("02nn03400003", el.NuMoneyAttribute("СумНалУдерж23_3Мес"), availableRow);
            c.IncreaseValue("02nn01600003", el.NuMoneyAttribute("СумНалНеУдерж"), availableRow);
            c.IncreaseValue("02nn01700003", el.NuMoneyAttribute("СумНалИзлУдерж"), availableRow);
            c.IncreaseValue("02nn01800003", el.NuMoneyAttribute("СумНалВозвр"), availableRow);
            c.IncreaseValue("02nn02900003", el.NuMoneyAttribute("СумНалВозвр1Мес"), availableRow);
            c.IncreaseValue("02nn03000003", el.NuMoneyAttribute("СумНалВозвр23_1Мес"), availableRow);
            c.IncreaseValue("02nn03100003", el.NuMoneyAttribute("СумНалВозвр2Мес"), availableRow);
            c.IncreaseValue("02nn03200003", el.NuMoneyAttribute("СумНалВозвр23_2Мес"), availableRow);
            c.IncreaseValue("02nn03500003", el.NuMoneyAttribute("СумНалВозвр3Мес"), availableRow);
            c.IncreaseValue("02nn03600003", el.NuMoneyAttribute("СумНалВозвр23_3Мес"), availableRow);
        }

        /// <summary>
        /// Builds one RootRec for each СправДох element. Property-changed events are suspended
        /// while it is filled and resumed before the record is saved into the main volume under
        /// fSubDocType.
        /// </summary>
        protected void Node_SubDoc(XglModelContext aContext)
        {
            XglNode el = aContext.DomNode;
            if (el == null)
                return;

            RootRec rootRec = new RootRec();
            rootRec.SuspendPropertyChangedEvents();

            rootRec.SheetNum = el.IntAttribute("НомСпр");

            // НомКорр maps as follows: empty, "0" or "00" mean a source certificate, and "99"
            // means a cancelling one. Any other value marks a correcting certificate whose number
            // is parsed, so "01" gives CorrNum 1.
            string correctionNum = el.StringAttribute("НомКорр").Denull();
            switch (correctionNum)
            {
                case "":
                case "0":
                case "00":
                    rootRec.CorrType = PfrCorrType.Source;
                    break;
                case "99":
                    rootRec.CorrType = PfrCorrType.Cancelling;
                    break;
                default:
                    rootRec.CorrType = PfrCorrType.Correcting;
                    rootRec.CorrNum = correctionNum.StableToInt();
                    break;
            }

            XglNode n = el.Element("ПолучДох");
            if (n != null)
            {
                ParseIncomerNode(n, rootRec);
            }
            // A cancelling certificate is saved without sheets, even if the file lists СведДох
            // elements for it.
            if (rootRec.CorrType != PfrCorrType.Cancelling)
            {
                foreach (XglNode sheetNode in el.Elements("СведДох"))
                {
                    SheetRec sheet = ParseSheetNode(sheetNode, rootRec);
                    if (sheet != null)
                    {
                        rootRec.Sheets.Add(sheet);
                    }
                }
            }
            rootRec.ResumePropertyChangedEvents(true);

            SaveImportedSubdoc(fSubDocType, rootRec, fMainVolumeID, true);
        }

        /// <summary>
        /// Copies the recipient's name, INN, resident status, birth date and citizenship into the
        /// root record. The passport fields are set only when УдЛичнФЛ is present.
        /// </summary>
        private void ParseIncomerNode(XglNode aNode, RootRec aRootRec)
        {
            ParseImnsFioNode(aNode.Element("ФИО"), aRootRec);
            aRootRec.Inn = aNode.StringAttribute("ИННФЛ");
            aRootRec.ResidentStatus = NdflResidentStatusCodeToEnum(aNode.StringAttribute("Статус"));
            aRootRec.BirthDate = aNode.DateAttribute("ДатаРожд", XmlDateFormat.Russian);
            aRootRec.CitizenshipID = ConvertImnsCountryCodeToCountryId(aNode.StringAttribute("Гражд"), false);
            XglNode n = aNode.Element("УдЛичнФЛ");
            if (n != null)
            {
                // A converted passport type of 0 is stored as null.
                aRootRec.PassportCertType = ConvertImnsPassportCodeToPaspType(n.StringAttribute("КодУдЛичн")).ZeroToNull();
                ValueTuple<string, string> pasp = SplitPaspSeriesNumber(n.StringAttribute("СерНомДок"));
                aRootRec.PassportSeries = pasp.Item1;
                aRootRec.PassportNumber = pasp.Item2;
            }
        }

        /// <summary>
        /// Builds one sheet from a СведДох element: its rate, КБК, monthly incomes with their
        /// deductions, standard deductions, notifications and totals. Events stay suspended until
        /// CommitCaches has run, and then they are resumed.
        /// </summary>
        private SheetRec ParseSheetNode(XglNode aSheetNode, RootRec aRootRec)
        {
            SheetRec result = new SheetRec();
            result.SuspendPropertyChangedEvents();

            // Both flags are cleared before any values are filled in from the file.
            result.AutoCalcTax = false;
            result.TakenTaxSameAsCalc = false;

            decimal rate = aSheetNode.DecimalAttribute("Ставка");
            result.Rate = rate;

            result.Kbk = aSheetNode.StringAttribute("КБК");

            // The income additions are bracketed by BeginUpdate and EndUpdate.
            result.StructuredIncomes.BeginUpdate();

            XglNode dv = aSheetNode.Element("ДохВыч");
            if (dv != null)
            {
                foreach (XglNode n in dv.Elements("СвСумДох"))
                {
                    int month = n.IntAttribute("Месяц");
                    string incomeCode = n.StringAttribute("КодДоход");
                    int internalIncomeCode = NdflDicts.IncomeCodeToID(incomeCode);

                    // A month outside 1 to 12, for example 13, adds a personal warning to the
                    // certificate and drops that income together with its deductions. The rest of
                    // the sheet is still read.
                    if ((month < 1) || (month > 12))
                    {
                        AddPersonalError(ErrorLevel.Warning, 
                                       $"Месяц отсутствует или указан неверно: ({n.StringAttribute("Месяц")}).", 
                                        aRootRec);
                    }
                    else
                    {
                        StructuredIncomes.TIncome income = result.StructuredIncomes.AddIncome(month);
                        income.ID = internalIncomeCode;
                        income.Sum = n.DecimalAttribute("СумДоход");
                        // Each СвСумВыч becomes a deduction attached to the income just added,
                        // with its code mapped through NdflDicts.
                        foreach (XglNode cn in n.Elements("СвСумВыч"))
                        {
                            StructuredIncomes.TDeduct deduct = income.AddDeduct();
                            deduct.ID = NdflDicts.DeductCodeToID(cn.StringAttribute("КодВычет"));
                            deduct.Sum = cn.MoneyAttribute("СумВычет");
                        }
                    }
                }
            }
            result.StructuredIncomes.EndUpdate();

            XglNode availableDeductsNodes = aSheetNode.Element("НалВычССИ");
            if (availableDeductsNodes != null)
            {
                foreach (XglNode availableDeduct in availableDeductsNodes.Elements("ПредВычССИ"))
                {
                    result.YDeducts.Add(new YDeductRec()
                    {
                        DeductID = NdflDicts.DeductCodeToID(availableDeduct.StringAttribute("КодВычет")),
                        Sum = availableDeduct.MoneyAttribute("СумВычет")
                    });
                }

                // КодВидУвед 1, 2 and 3 map to notification types. Any other value leaves the type
                // as None, but the notification is still added.
                foreach (XglNode nm in availableDeductsNodes.Elements("УведВыч"))
                {
                    EnNdflNotifType docType = EnNdflNotifType.None;
                    switch (nm.StringAttribute("КодВидУвед").StableToInt())
                    {
                        case 1: 
                            docType = EnNdflNotifType.PropertyNotif; 
                            break;
                        case 2: 
                            docType = EnNdflNotifType.SocialNotif; 
                            break;
                        case 3: 
                            docType = EnNdflNotifType.AdvancesNotif; 
                            break;
                    }

                    result.Notifs.Add(new NotifRec()
                    {
                        DocType = docType, 
                        Number = nm.StringAttribute("НомерУвед"), 
                        IssueDate = nm.DateAttribute("ДатаУвед"), 
                        ImnsNum = nm.StringAttribute("НОУвед"), 
                    });
                }

            }

            // The totals are filled only when СумИтНалПер is present. Otherwise these sheet fields
            // keep their initial values.
            XglNode sumIt = aSheetNode.Element("СумИтНалПер");
            if (sumIt != null)
            {
                result.TotalIncomes = sumIt.MoneyAttribute("СумДохОбщ");
                result.TaxingIncome = sumIt.MoneyAttribute("НалБаза");
                result.CalculTax = sumIt.MoneyAttribute("НалИсчисл");
                result.TakenTax = sumIt.MoneyAttribute("НалУдерж");
                result.AdvancePayment = sumIt.MoneyAttribute("АвансПлатФикс");
                result.ProfitTaxCredit = sumIt.MoneyAttribute("СумНалПрибЗач");
                result.ForeignTax = sumIt.MoneyAttribute("СумНалИнГос");
                result.OvertakenTax = sumIt.MoneyAttribute("НалУдержЛиш");
            }

            // The same applies to the untaken-tax fields, which are set only when СумДохНеУд
            // exists.
            XglNode sumND = aSheetNode.Element("СумДохНеУд");
            if (sumND != null)
            {
                result.NonTakenTax = sumND.MoneyAttribute("СумНеУдНал");
                result.NonTakenIncome = sumND.MoneyAttribute("СумДохНеУдерж");
            }
            result.CommitCaches();
            result.ResumePropertyChangedEvents(true);

            return result;
        }

        #endregion
    }
}
