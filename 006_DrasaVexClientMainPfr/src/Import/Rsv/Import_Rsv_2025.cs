/*
 * Loads an RSV XML file into a 2025 document by reusing the 2026 loader and replacing only what
 * differs: the template and sub-document type, the element tree, the root-element check and the
 * per-person handler. BuildModel maps XML elements to handlers. Node_File2025 handles the root and
 * stops the load with a critical error unless the form version is 5.07. Each per-person element
 * becomes a RootRec saved as a sub-document of the main volume. FillFilePerson copies identity
 * fields from such a record into an ImpFilePerson.
 */
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;

namespace DrasaVex.Client.Main.Pfr.Import.Rsv
{
    /// <summary>
    /// Loads an RSV file of format 5.07 into a 2025 document: the header, taxpayer, signer and section 1
    /// cells as the 2026 loader reads them, and section 3 into the 2025 person records.
    /// </summary>
    internal class Import_Rsv_2025 : Import_Rsv_2026
    {
        public Import_Rsv_2025()
        {
            // These values are assigned after the base constructor has run, so they replace the
            // 2026 ones; fSubDocType is the type SaveImportedSubdoc stores each person under.
            fTemplateNum = 1035;
            fSubDocType = PfrSubDocType.RsvData2025;
        }

        protected override void FillFilePerson(ISDRootRecord aRecord, ImpFilePerson aFilePerson)
        {
            // Records of any other type are skipped silently, leaving aFilePerson unchanged.
            var r = aRecord as RootRec;
            if (r == null)
                return;
            aFilePerson.Surname = r.Surname;
            aFilePerson.Name = r.Name;
            aFilePerson.Patronymic = r.Patronymic;
            aFilePerson.Snils = r.Snils;
            aFilePerson.Inn = r.Inn;
            aFilePerson.BirthDate = r.BirthDate;
            aFilePerson.CizizenshipID = r.CitizenshipID;
            aFilePerson.Gender = r.Gender;
            aFilePerson.PassportType = r.CertType.Denull();
            aFilePerson.SerNum = r.SeriesNumber;
            // Series and number are copied together into SerNum, so the separated-passport flag is
            // cleared to match.
            aFilePerson.IsPassportSeparated = false;
        }

        protected override XglModel BuildModel()
        {
            var result = new XglModel();
            // Only elements named in this tree get handlers; LoadAsDom hands the element's subtree
            // to its handler as a DOM. Handlers not defined here, such as Node_FileDoc and
            // Node_Section12, are inherited from the 2026 loader.
            result.Root = new XglModelNode("Файл", Node_File2025, null, null).Add(
                            new XglModelNode("Документ", Node_FileDoc, null, null).Add(
                                new XglModelNode("СвНП", XglNodeFlags.LoadAsDom, Node_Taxpayer, null, null),
                                new XglModelNode("Подписант", XglNodeFlags.LoadAsDom, Node_Signer, null, null),
                                new XglModelNode("РасчетСВ", null, null, null).Add(
                                    new XglModelNode("ОбязПлатСВ", XglNodeFlags.LoadAsDom, Node_Section12, null, null),
                                    new XglModelNode("ОбязПлатСВ_КФХ", XglNodeFlags.LoadAsDom, Node_Section12_Farmers, null, null),
                                    new XglModelNode("ПерсСвСтрахЛиц", XglNodeFlags.LoadAsDom, Node_SubDoc2025, null, null),
                                    new XglModelNode("ОбязПлатСВ_6.1.431", XglNodeFlags.LoadAsDom, Node_Section12_4, null, null))));
            return result;
        }

        private void Node_File2025(XglModelContext aContext)
        {
            fIsRootFound = true;
            // The file identifier must carry the NO_RASCHSV_ prefix before the version is read.
            HeaderCheck_IdFileAttributeWithPrefixRequired(aContext, "NO_RASCHSV_");
            // The version attribute must be present and non-empty; its text is kept in fFileVerStr
            // for the exact comparison below.
            fFileVerStr = HeaderCheck_AttributeNotEmptyRequired(aContext, "ВерсФорм");
            // The 2025 document takes format 5.07 only.
            if (fFileVerStr.Denull() != "5.07")
                throw CriticalError(PossiblyVersFormMismatchMessage(fFileVerStr));
        }

        private void Node_SubDoc2025(XglModelContext aContext)
        {
            // Without a loaded subtree there is nothing to read, so no record is saved for this
            // element.
            if (aContext.DomNode == null)
                return;
            var r = new RootRec();
            // Change events stay suspended while the fields are filled and are resumed just before
            // the record is saved.
            r.SuspendPropertyChangedEvents();
            var incc = aContext.Element("ДанФЛПолуч");
            if (incc != null)
            {
                r.Inn = incc.StringAttribute("ИННФЛ", null).XTrim();
                r.Snils = incc.StringAttribute("СНИЛС", null).NormalizeSnils();
                ParseImnsFioNode(incc.Element("ФИО"), r);
                r.BirthDate = incc.DateAttribute("ДатаРожд");
                // A missing Гражд attribute reads as 0; a code the country dictionary does not
                // recognize leaves CitizenshipID unset.
                var c = CountriesDict.RecognizeCountry(incc.IntAttribute("Гражд", 0).ToNumCode(3));
                if (c != null)
                    r.CitizenshipID = c.Id;
                // Any value other than "1" or "2", or a missing attribute, leaves Gender unset.
                switch (incc.StringAttribute("Пол", null))
                {
                    case "1": r.Gender = BioGender.Male; break;
                    case "2": r.Gender = BioGender.Female; break;
                }
                var docType = incc.IntAttribute("КодВидДок", 0);
                // Zero means no document type was given; an unknown nonzero code falls back to the
                // other-documents type instead of being dropped.
                if (docType != 0)
                {
                    var info = PassportTypesDict.GetByCode(docType.ToNumCode(2));
                    r.CertType = info != null ? info.Id : PassportTypesDict.OtherDocsPassportTypeId;
                }
                r.SeriesNumber = incc.StringAttribute("СерНомДок", null).XTrim();
            }
            // Computed after ФИО is parsed, so every warning for this person starts with the name.
            string place = Stuff.Fio(r.Surname, r.Name, r.Patronymic);
            bool isCancelling = false;
            // Cancelling records count only in a correction document; elsewhere the flag is dropped.
            if (aContext.IntAttribute("ПрАннулир", 0) == 1)
            {
                if (fIsCorrection)
                    isCancelling = true;
                else
                    AddError(ErrorLevel.Warning, place + ": Загружаемые сведения являются аннулирующими. Аннулирующие сведения допускаются только в уточняющем документе. Признак аннулирования проигнорирован.");
            }
            r.IsCancelling = isCancelling;
            r.AutoCalc = false;
            // A cancelling record loads no payments: fees stays null, so it is saved with identity
            // fields only.
            var fees = isCancelling ? null : aContext.Element("СвВыплСВОПС");
            if (fees != null)
            {
                var pays = fees.Element("СвВыпл");
                if (pays != null)
                    foreach (var mp in pays.Elements("СвВыплМК"))
                    {
                        int m = mp.IntAttribute("Месяц", 0);
                        string code = mp.StringAttribute("КодКатЛиц", null);
                        // Each entry is checked on its own: month 4, or a code missing from every
                        // year's main rate list, gives one warning and skips only that entry.
                        if (m < 1 || m > 3 || code.IsNullOrEmpty() || !PfrRatesDicts.IsMainRateExistsInAnyYear(code))
                        {
                            AddError(ErrorLevel.Warning, place + ": Выплаты по основному тарифу (месяц " + m.ToString() + ", код " + code + ") не загружены: месяц должен быть от 1 до 3, код тарифа - известным.");
                            continue;
                        }
                        // Entries with the same code write into the record FindMainRec returns for
                        // it, each filling its own month m; absent money attributes are stored as
                        // 0.
                        var rec = r.FindMainRec(code, true);
                        rec.SetFees(m, mp.MoneyAttribute("СумВыпл", 0));
                        rec.SetCivilFees(m, mp.MoneyAttribute("СумВыплДог", 0));
                        rec.SetBase(m, mp.MoneyAttribute("ВыплОПС", 0));
                        rec.SetCivilBase(m, mp.MoneyAttribute("ВыплОПСДог", 0));
                        rec.SetTax(m, mp.MoneyAttribute("НачислСВ", 0));
                    }
                // Additional-tariff entries are validated the same way against the additional rate
                // list and carry only fees and tax.
                pays = fees.Element("ВыплСВДоп");
                if (pays != null)
                    foreach (var mp in pays.Elements("ВыплСВДопМТ"))
                    {
                        int m = mp.IntAttribute("Месяц", 0);
                        string code = mp.StringAttribute("КодСтрахЛиц", null);
                        if (m < 1 || m > 3 || code.IsNullOrEmpty() || !PfrRatesDicts.IsAddRateExistsInAnyYear(code))
                        {
                            AddError(ErrorLevel.Warning, place + ": Выплаты по дополнительному тарифу (месяц " + m.ToString() + ", код " + code + ") не загружены: месяц должен быть от 1 до 3, код тарифа - известным.");
                            continue;
                        }
                        var rec = r.FindAddRec(code, true);
                        rec.SetFees(m, mp.MoneyAttribute("ВыплСВ", 0));
                        rec.SetTax(m, mp.MoneyAttribute("НачислСВ", 0));
                    }
            }
            r.ResumePropertyChangedEvents(true);
            // The record goes into the main volume under the 2025 sub-document type.
            SaveImportedSubdoc(fSubDocType, r, fMainVolumeID, true);
        }
    }
}
