/*
 * Fills a Word template with warrant data and writes the result to a file. Parse copies the
 * template at dotx into a shared memory stream and opens it as an editable package. It then walks
 * every paragraph of the body and swaps each text element whose whole text is a key of Transpon
 * for that key's value; subclasses build that table in getTranspon from the warrant, mostly
 * through the formatting helpers here. The methods rely on shared state in a set order: Parse
 * fills ms, save writes ms to a free file name from createResultFileName and sets _saved, and
 * wordStart opens that file only after a successful save. Country and certificate-type lookups are
 * cached per instance, so helpers called many times for one document fetch each record once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using System.Globalization;
using DevExpress.XtraPrinting.Native;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.Certificate.Edit;
using Csla;
using DrasaVex.Domain.Certificate.Info;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Word
{
    /// <summary>
    /// Subclasses supply only the result file name and the key-to-value table. This base class
    /// handles loading the template, replacing text, saving the output and the shared
    /// value-formatting helpers.
    /// </summary>
    public abstract class Word
    {
        protected abstract string createResultFileName(string suffix);

        protected abstract Dictionary<string, string> getTranspon();

        /// <summary>
        /// Returns the same fixed marker text on every call, so a subclass can put it in the table
        /// where it has no real value yet.
        /// </summary>
        protected static string notRedyYet()
        {
            return "NotRedyYet";
        }

        /// <summary>
        /// Formats the date as two-digit day, two-digit month and four-digit year, separated by
        /// dots. A null date gives an empty string rather than throwing.
        /// </summary>
        protected static string dateToStr(DateTime? dt)
        {
            if (dt.HasValue)
                return dt.Value.ToString("dd.MM.yyyy");
            else
                return string.Empty;
        }

        /// <summary>
        /// Builds the document line one part at a time. Each non-empty field adds its label, its
        /// value and a trailing space, and missing fields are skipped. A certificate with only
        /// series and number gives just those two labelled parts, and the result ends with a space.
        /// A null certificate gives an empty string.
        /// </summary>
        protected string passport(CertificateEdit cert)
        {
            if (cert != null)
            {
                var r = (!string.IsNullOrEmpty(cert.Series) ? string.Format("серия {0} ", cert.Series) : string.Empty) +
                      (!string.IsNullOrEmpty(cert.CertificateNumber) ? string.Format("номер {0} ", cert.CertificateNumber) : string.Empty) +
                      (cert.IssueDate.HasValue ? string.Format("от {0} ", dateToStr(cert.IssueDate)) : string.Empty) +
                      (!string.IsNullOrEmpty(cert.IssueOrg) ? string.Format("выдан {0} ", cert.IssueOrg) : string.Empty) +
                      (!string.IsNullOrEmpty(cert.IssueOrgCode) ? string.Format("код подразделения {0} ", cert.IssueOrgCode) : string.Empty);
                return r;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Reads the Leader* fields, not the subject's own name fields. subj is dereferenced
        /// directly here; wsubjLeaderFIO is the variant that checks for null first.
        /// </summary>
        protected string leaderFIO(WarrantSubjectEdit subj)
        {
            return fioToStr(subj.LeaderSurname, subj.LeaderName, subj.LeaderPatronymic);
        }

        /// <summary>
        /// Joins all ten address parts with bare commas, and empty parts still keep their commas.
        /// An address with only a zip code and a city therefore gives the zip, four commas, the
        /// city and five more commas.
        /// </summary>
        protected static string addrToStr(DrasaVex.Domain.Address.Edit.AddressEdit addr)
        {
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}", addr.ZipCode, addr.CountryCode, addr.RegionName, addr.Area, addr.City, addr.Locality, addr.Street,
                               addr.Building, addr.Block, addr.Apartment);
        }

        /// <summary>
        /// Joins the parts with single spaces. O is added only when it is non-empty, so a missing
        /// third part leaves no trailing space.
        /// </summary>
        protected static string fioToStr(string F, string I, string O)
        {
            return F + " " + I + (string.IsNullOrEmpty(O) ? string.Empty : " " + O);
        }

        private Dictionary<int, CountryInfo> _countries;
        /// <summary>
        /// Created on first access. This is the per-instance cache that getCountryInfo uses for
        /// every citizenship helper.
        /// </summary>
        protected Dictionary<int, CountryInfo> Countries
        {
            get
            {
                if (_countries == null)
                    _countries = new Dictionary<int, CountryInfo>();
                return _countries;
            }
        }

        /// <summary>
        /// Returns null when no id is given. Otherwise it checks the cache first, and only on a
        /// miss does it fetch the country through the data portal and store it under the id.
        /// Repeated calls for the same citizenship within one document then skip the fetch.
        /// </summary>
        protected CountryInfo getCountryInfo(int? CitizenshipId)
        {
            CountryInfo r = null;
            if (CitizenshipId.HasValue)
            {
                r = Countries.GetValueOrDefault(CitizenshipId.Value, null);
                if (r == null)
                {
                    r = DataPortal.Fetch<CountryInfo>(CitizenshipId.Value);
                    Countries.Add(CitizenshipId.Value, r);
                }
            }
            return r; ;
        }

        /// <summary>
        /// Series and number separated by one space, taken from the warrant's W object.
        /// </summary>
        protected string warrantNum()
        {
            return string.Format("{0} {1}", warrant.W.WarrantSeries, warrant.W.WarrantyNumber);
        }
        
        /// <summary>
        /// Set by save to the name actually written, which may carry a numeric suffix. wordStart
        /// reads it.
        /// </summary>
        private string resultFileName = string.Empty;

        protected static string resultExt = ".docx";

        private string _dotx;
        /// <summary>
        /// Path of the template file. Parse and ParceFields open it read-only, so changing it takes
        /// effect only if done before one of them runs.
        /// </summary>
        public string dotx
        {
            get { return _dotx; }
            set { _dotx = value; }
        }

        /// <summary>
        /// Holds the copied template and, after parsing, the edited package. save writes its
        /// contents out, so it must be filled before save is called.
        /// </summary>
        MemoryStream ms;

        /// <summary>
        /// Assigned inside the using blocks of Parse and ParceFields and disposed when they end.
        /// Disposing it is what writes the edits back into ms.
        /// </summary>
        WordprocessingDocument document;

        protected Warrant warrant;

        /// <summary>
        /// Builds the warrant from the id and creates the empty stream that Parse later fills. No
        /// file is touched until Parse runs.
        /// </summary>
        public Word(Guid warrantID, string dotx)
        {
            warrant = new Warrant(warrantID);
            _dotx = dotx;
            ms = new MemoryStream();
        }

        /// <summary>
        /// Returns true when the file is absent or was deleted. Any exception, such as the file
        /// being open in another program, is swallowed and gives false, which save treats as "pick
        /// another name".
        /// </summary>
        protected bool tryDelete(string fileName)
        {
            var r = false;
            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                r = true;
            }
            catch { }

            return r;
        }


        /// <summary>
        /// Runs the same work as Parse.
        /// </summary>
        public void Parse2()
        {
            Parse();
        }

        /// <summary>
        /// Becomes true only after the output file has been fully copied, so wordStart never opens
        /// a file that save did not finish.
        /// </summary>
        private bool _saved = false;

        /// <summary>
        /// Opens the template the same way Parse does, but fills legacy text form fields instead of
        /// replacing plain text. Every text form field that declares a default-text element is
        /// given the same fixed text through SetFormFieldValue. The changes reach ms when the
        /// document is disposed.
        /// </summary>
        public void ParceFields()
        {
            using (FileStream fs = System.IO.File.Open(dotx, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                fs.CopyTo(ms);

                using (document = WordprocessingDocument.Open(ms, true))
                {
                    if (WordprocessingDocumentType.Document != document.DocumentType)
                        document.ChangeDocumentType(WordprocessingDocumentType.Document);

                    var formFields = document.MainDocumentPart.Document.Body.Descendants<FormFieldData>();
                    foreach (var oxmlFormField in formFields)
                    {
                        // Обработка тектовых полей

                        var oxmlTextInput = oxmlFormField.Descendants<TextInput>().FirstOrDefault();
                        // Only text-input form fields are handled here; fields without a TextInput
                        // element are passed over.
                        if (oxmlTextInput != null)
                        {
                            var defaultTextBoxFormFieldString = oxmlTextInput.DefaultTextBoxFormFieldString;
                            if (defaultTextBoxFormFieldString != null)
                            {
                                string defaultTextBoxFormFieldStringVal = defaultTextBoxFormFieldString.Val;
                                String value = "Put some text inside the field";
                                SetFormFieldValue(oxmlTextInput, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A legacy form field spans several runs: a begin run that holds the field data, a
        /// separate run, the result runs and an end run. This method rewrites only the result runs,
        /// between separate and end, merging paragraphs where the field spans more than one. It
        /// throws an ApplicationException carrying the field's XML whenever that layout cannot be
        /// found.
        /// </summary>
        private static void SetFormFieldValue(TextInput textInput, string value)
        {
            // If value was null, write default value.
            if (value == null && textInput.DefaultTextBoxFormFieldString != null && textInput.DefaultTextBoxFormFieldString.Val.HasValue)
            {
                value = textInput.DefaultTextBoxFormFieldString.Val.Value;
            }
            // get max length, if any, and see if value length exceeds it
            short maxLength = 0;
            // Truncation follows the field's maximum length. For example, a maximum of 3 turns
            // "abcdef" into "abc", while a maximum of 0 or none means no limit.
            if (textInput.MaxLength != null && textInput.MaxLength.Val.HasValue)
            {
                maxLength = textInput.MaxLength.Val.Value;
            }
            if (value != null && maxLength > 0 && value.Length > maxLength)
            {
                value = value.Substring(0, maxLength);
            }

            // Only support regular text box form fields.
            if (textInput.TextBoxFormFieldType != null && textInput.TextBoxFormFieldType.Val.HasValue
                && textInput.TextBoxFormFieldType.Val.Value != TextBoxFormFieldValues.Regular)
            {
                // Field types such as number or date are rejected, because the formatting and
                // layout handling below assume plain text.
                throw new ApplicationException("SetFormField: Unsupported textboxformfieldtype, only regular is handled.\r\n" + textInput.Parent.OuterXml);
            }
            // Apply formatting rules to value
            if (!string.IsNullOrWhiteSpace(value) && textInput.Format != null
               && textInput.Format.Val.HasValue)
            {
                // Examples: "Uppercase" turns "abc" into "ABC", "First capital" turns "abc" into
                // "Abc", and "Title case" turns "john smith" into "John Smith". Unknown format
                // names leave the value unchanged.
                switch (textInput.Format.Val.Value)
                {
                    case "Uppercase":
                        value = value.ToUpperInvariant();
                        break;
                    case "Lowercase":
                        value = value.ToLowerInvariant();
                        break;
                    case "First capital":
                        value = value[0].ToString().ToUpperInvariant() + value.Substring(1);
                        break;
                    case "Title case":
                        value = System.Globalization.CultureInfo.InvariantCulture.TextInfo.ToTitleCase(value);
                        break;
                    default: break;
                }
            }

            // Locate the run that contains the text input
            var containingRun = textInput.Ancestors<Run>().FirstOrDefault();
            // The run found is the begin run that contains the TextInput. The separate and end
            // runs are searched for among its later siblings.
            if (containingRun == null)
            {
                throw new ApplicationException("SetFormField: Did not find run containing textinput.\r\n" + textInput.Parent.OuterXml);
            }

            // Find separate (it seems there should be a more straightforward way to do this
            Run separateRun = containingRun.ElementsAfter().FirstOrDefault(ru => ru.GetType() == typeof(Run)
                && ru.Elements<FieldChar>().FirstOrDefault(fc => fc.FieldCharType == FieldCharValues.Separate) != null) as Run;
            // ElementsAfter looks only at siblings in the same paragraph, so the separate run must
            // sit in the begin run's paragraph.
            if (separateRun == null)
            {
                throw new ApplicationException("SetFormField: Did not find run containing separate.\r\n" + textInput.Parent.OuterXml);
            }

            // Find end
            Run endRun = containingRun.ElementsAfter().FirstOrDefault(ru => ru.GetType() == typeof(Run)
                && ru.Elements<FieldChar>().FirstOrDefault(fc => fc.FieldCharType == FieldCharValues.End) != null) as Run;
            // When the end marker is not in this paragraph, the search moves to the following
            // sibling paragraphs.
            if (endRun == null)
            {
                // end might be in a different paragraph
                var separatePara = separateRun.Parent as Paragraph;
                // Takes the first later paragraph that has a direct child run holding an end field
                // character.
                var endPara = separatePara.ElementsAfter().FirstOrDefault(pa => pa.GetType() == typeof(Paragraph) 
                    && pa.Elements<Run>().FirstOrDefault(
                    ru => ru.Elements<FieldChar>().FirstOrDefault(fc => fc.FieldCharType == FieldCharValues.End) != null) != null) as Paragraph;

                if (endPara == null)
                {
                    throw new ApplicationException("SetFormField: Did not find paragraph containing end.\r\n" + textInput.Parent.OuterXml);
                }
                endRun = endPara.Elements<Run>().FirstOrDefault(
                    ru => ru.Elements<FieldChar>().FirstOrDefault(fc => fc.FieldCharType == FieldCharValues.End) != null);
            }


            // The run right after separate holds the current result. If it is missing or is
            // already the end run, the field had no result text and one run is created.
            var textRun = separateRun.NextSibling<Run>();
            // Create text run if had been empty.
            if (textRun == null || textRun == endRun)
            {
                // Create a new text run with cloned properties from the input (needed for bold flag or other settings).
                RunProperties runProperties = containingRun.GetFirstChild<RunProperties>();
                // The properties are cloned deeply because one element can have only one parent;
                // the clone lets the new run share the begin run's formatting.
                if (runProperties != null)
                {
                    runProperties = runProperties.CloneNode(true) as RunProperties;
                }

               textRun = separateRun.InsertAfterSelf<Run>(new Run(runProperties));
            }

            // Remove any existing old texts
            textRun.RemoveAllChildren<Text>();
            // And remove any extra paragraphs that intervene
            Run oldRun = textRun.NextSibling<Run>();
            // Deletes every run between the result run and the end run. When the current paragraph
            // runs out of runs, the first run of the next paragraph becomes the next candidate and
            // is removed unless it is the end run. A next paragraph with no runs is taken apart,
            // and its content, except paragraph properties, is appended to the separate run's
            // paragraph.
            while (oldRun != endRun)
            {
                if (oldRun != null)
                {
                    oldRun.Remove();
                    oldRun = textRun.NextSibling<Run>();
                }
                else
                {
                    // paragraph ended before reaching end - append next paragraph to this one, then remove
                    Paragraph nextPara = textRun.Parent.NextSibling<Paragraph>();
                    if (nextPara == null)
                    {
                        throw new ApplicationException("SetFormField: Did not find next paragraph prior to or containing end.\r\n" + textInput.Parent.OuterXml);
                    }
                    oldRun = nextPara.GetFirstChild<Run>();
                    if (oldRun == null)
                    {
                        // The paragraph is detached first and then emptied child by child, so each
                        // child can be re-attached elsewhere.
                        nextPara.Remove();
                        while (nextPara.FirstChild != null)
                        {
                            OpenXmlElement s = nextPara.FirstChild;
                            s.Remove();
                            if (s.GetType() != typeof(ParagraphProperties))
                            {
                                separateRun.Parent.AppendChild(s);
                            }
                        }
                    }
                }
            }
            // Once the result runs are gone, the end run's paragraph is merged into the separate
            // run's paragraph, leaving the whole field inside one paragraph.
            if (endRun.Parent != separateRun.Parent)
            {
                // End is in a different paragraph - move it to current
                Paragraph endPara = endRun.Parent as Paragraph;
                endPara.Remove();
                while (endPara.FirstChild != null)
                {
                    OpenXmlElement s = endPara.FirstChild;
                    s.Remove();
                    if (s.GetType() != typeof(ParagraphProperties))
                    {
                        separateRun.Parent.AppendChild(s);
                    }
                }
            }
            // Insert text (preserving linebreaks)
            if (value != null)
            {
                // Line breaks become Break elements. For example, "a\r\nb\rc" becomes "a\nb\rc"
                // and then ["a","b","c"], giving Text a, Break, Text b, Break, Text c.
                string[] toinsert = value.Replace("\r\n", "\n").Split(new char[] { '\n', '\r', '\v' });
                string tinsert = toinsert[0];
                Text t = textRun.AppendChild(new Text(tinsert));
                // Without xml:space="preserve", leading and trailing spaces in the text element
                // may be dropped when the document is read.
                if (tinsert.StartsWith(" ") || tinsert.EndsWith(" "))
                {
                    t.SetAttribute(new OpenXmlAttribute("xml:space", null, "preserve"));
                }
                for (int i = 1; i < toinsert.Length; i++)
                {
                    textRun.AppendChild(new Break());
                    tinsert = toinsert[i];
                    t = textRun.AppendChild(new Text(toinsert[i]));
                    if (tinsert.StartsWith(" ") || tinsert.EndsWith(" "))
                    {
                        t.SetAttribute(new OpenXmlAttribute("xml:space", null, "preserve"));
                    }
                }
            }
            else // Choose a number of empty character to insert
            {
                // A null value gives blank runs instead of text: a maximum length of 3 gives 3
                // runs, and a maximum of 0 or above 5 gives 5 runs.
                short charlength = maxLength;
                if (charlength == 0 || charlength > 5)
                {
                    charlength = 5;
                }
                textRun.AppendChild(new Text(((Char)((short)0x2002)).ToString()));
                // repeating last run charlength - 1 times takes care of the differences in run properties
                Run currentRun = textRun;
                for (int i = 1; i < charlength; i++)
                {
                    // Each clone goes right after the previous one, so the runs stay in order and
                    // end up charlength in total.
                    currentRun = currentRun.InsertAfterSelf(currentRun.CloneNode(true) as Run);
                }
            }
        }

        /// <summary>
        /// Depth-first walk over the tree that yields a Paragraph without looking inside it.
        /// Paragraphs inside tables and other containers are reached, but paragraphs nested within
        /// another paragraph's content are not.
        /// </summary>
        private IEnumerable<Paragraph> allParagraphs(IEnumerable<OpenXmlElement> elements)
        {
            foreach (var element in elements)
            {
                if (element is Paragraph)
                {
                    yield return element as Paragraph;
                }
                else
                {
                    foreach (var r in allParagraphs(element.Elements()))
                    {
                        yield return r;
                    }
                }
            }
        }

        /// <summary>
        /// Main entry point. It copies the template into ms, replaces matching text in every
        /// paragraph, and leaves the edited package in ms for save.
        /// </summary>
        public void Parse()
        {
            using (FileStream fs = System.IO.File.Open(dotx, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                fs.CopyTo(ms);

                using (document = WordprocessingDocument.Open(ms, true))
                {
                    // A template package is turned into a normal document, so the saved file opens
                    // as a regular .docx rather than as a template.
                    if (WordprocessingDocumentType.Document != document.DocumentType)
                        document.ChangeDocumentType(WordprocessingDocumentType.Document);

                    // The enumeration is lazy. Replacement only changes text content, so the tree
                    // being walked keeps its shape.
                    var paragraphs = allParagraphs(document.MainDocumentPart.Document.Body.Elements());

                    foreach (var paragraph in paragraphs)
                    {
                        execParagraph(paragraph);
                    }

                    // Save writes the main part's XML; disposing the document at the end of the
                    // using then flushes the whole package into ms.
                    document.MainDocumentPart.Document.Save();
                }
            }
        }

        /// <summary>
        /// Only runs directly under the paragraph are visited. A text element is replaced only when
        /// its entire text is a key, so a key split across several runs or mixed with other text
        /// stays unchanged.
        /// </summary>
        private void execParagraph(Paragraph paragraph)
        {
            if (paragraph == null)
                return;

            string newText;
            string value;

            foreach (Run run in paragraph.Elements<Run>())
                {
                    foreach (Text text in run.Elements<Text>())
                    {
                        if (!string.IsNullOrEmpty(text.Text))
                        {
                            value = text.Text;
                            if (tryGetValue(value, out newText))
                                text.Text = newText;
                        }
                    }
                }
        }

        /// <summary>
        /// Looks the whole text up in Transpon, which builds the table on its first use.
        /// </summary>
        protected bool tryGetValue(string key, out string value)
        {
            if (Transpon.TryGetValue(key, out value))
                return true;
            return false;
        }

        /// <summary>
        /// Tries the plain name first, then suffixes "1", "2" and so on until tryDelete succeeds.
        /// If the plain name is locked by an open copy, the file is written under the "1" name
        /// instead. An existing file of the chosen name is overwritten.
        /// </summary>
        public void save()
        {
            int index = 0;
            string suffix = string.Empty;
            resultFileName = createResultFileName(suffix); ;
            while (!tryDelete(resultFileName))
            {
                suffix = (++index).ToString();
                resultFileName = createResultFileName(suffix);
            }

            // Rewinds the stream, because after Parse its position is not at the start, and
            // copying from there would write an incomplete file.
            ms.Seek(0, SeekOrigin.Begin);
            using (FileStream fs = System.IO.File.Create(resultFileName))
            {
                ms.CopyTo(fs);
                _saved = true;
            }
        }

        /// <summary>
        /// Passes the result path to Process.Start only after save completed and the file still
        /// exists; otherwise it does nothing.
        /// </summary>
        public void wordStart()
        {
            if (_saved && System.IO.File.Exists(resultFileName))
            {
                Process.Start(resultFileName);
            }

        }

        private Dictionary<string, string> _transpon;
        /// <summary>
        /// getTranspon is called once, on first access. Later calls reuse the same table, so its
        /// values reflect the warrant as it was at that moment.
        /// </summary>
        public Dictionary<string, string> Transpon
        {
            get
            {
                if (_transpon == null)
                    _transpon = getTranspon();
                return _transpon;
            }
        }


        /// <summary>
        /// The origin* helpers return LegalRepresent data only when the origin subject's type is
        /// SubjectType.LegalPerson, a legal person. For any other type they return an empty string.
        /// </summary>
        protected string originLeaderINN()
        {
            if (DrasaVex.Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
                return warrant.LegalRepresent.LeaderInn;
            return string.Empty;
        }

        protected string originLeaderFIO()
        {
            if (DrasaVex.Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
                return leaderFIO(warrant.LegalRepresent);
            return string.Empty;
        }
        
        protected string originLeaderPost()
        {
            if (DrasaVex.Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
                return warrant.LegalRepresent.LeaderPost;
            return string.Empty;
        }

        protected string originAddress()
        {
            if (DrasaVex.Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
                return addrToStr(warrant.LegalRepresent.Address);
            return string.Empty;
        }

        protected string originFullName()
        {
            if (DrasaVex.Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
                return warrant.LegalRepresent.FullName;
            return string.Empty;
        }
        
        protected string originOgrn()
        {
            if (DrasaVex.Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
                return warrant.LegalRepresent.Ogrn;
            return string.Empty;
        }
        
        protected string originInn()
        {
            if (DrasaVex.Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
                return warrant.LegalRepresent.Inn;
            return string.Empty;
        }
        
        protected string originKpp()
        {
            if (DrasaVex.Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
                return warrant.LegalRepresent.Kpp;
            return string.Empty;
        }

        /// <summary>
        /// Returns the country's NumberCode. It is empty for non-legal-person origins, a missing
        /// citizenship, or a country the fetch did not find.
        /// </summary>
        protected string originCiizenshipCode()
        {
            if (DrasaVex.Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
            {
                var С = getCountryInfo(warrant.LegalRepresent.CitizenshipId);
                if (С != null)
                    return С.NumberCode;
            }
            return string.Empty;
        }

        protected string originBirthDate()
        {
            if (Domain.Enums.SubjectType.LegalPerson == warrant.OriginSubjectInfo.Type)
                return dateToStr(warrant.LegalRepresent.BirthDate);
            return string.Empty;
        }

        /// <summary>
        /// Unlike the other origin helpers, this one has no subject-type check and formats the
        /// representative's certificate whatever the subject type.
        /// </summary>
        protected string originPassport()
        {
            return passport(warrant.LegalRepresent.Certificate);
        }

        /// <summary>
        /// The certificate record is fetched anew on every call; unlike countries and certificate
        /// types, it is not cached.
        /// </summary>
        protected string originPassportIdentityTypeCode()
        {
            if (warrant.LegalRepresent != null && warrant.LegalRepresent.Certificate != null)
            {
                var crt = DataPortal.Fetch<CertificateInfo>(warrant.LegalRepresent.Certificate.Id);
                if (crt != null)
                    return crt.CertificateCode;
            }
            return string.Empty;
        }


        /// <summary>
        /// Every wsubj* helper returns an empty string for a null subject, so subclasses can pass
        /// optional subjects straight through.
        /// </summary>
        protected string wsubjFIO(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            return fioToStr(subj.Surname, subj.Name, subj.Patronymic);
        }

        protected string wsubjFullName(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            return subj.FullName;
        }

        protected string wsubjInn(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            return subj.Inn;
        }

        protected string wsubjKpp(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            return subj.Kpp;
        }

        protected string wsubjOgrn(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            return subj.Ogrn;
        }

        protected string wsubjAddress(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            return addrToStr(subj.Address);
        }

        protected string wsubjLeaderFIO(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            return leaderFIO(subj);
        }

        protected string wsubjBirthDate(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            return dateToStr(subj.BirthDate);
        }

        /// <summary>
        /// Like originPassportIdentityTypeCode, this fetches the certificate record on each call.
        /// </summary>
        protected string wsubjPassportIdentityTypeCode(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            var cert = subj.Certificate;
            if (cert != null)
            {
                var crt = DataPortal.Fetch<CertificateInfo>(cert.Id);
                if (crt != null)
                    return crt.CertificateCode;
            }
            return string.Empty;
        }

        protected string wsubjPassport(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            var cert = subj.Certificate;
            return passport(cert);
        }

        /// <summary>
        /// Shares the Countries cache with wsubjCitizenship, so asking for both code and name of
        /// one subject fetches the country once.
        /// </summary>
        protected string wsubjCitizenshipCode(WarrantSubjectEdit subj)
        {
            if (subj == null || !subj.CitizenshipId.HasValue)
                return string.Empty;
            var С = getCountryInfo(subj.CitizenshipId);
            if (С != null)
                return С.NumberCode;
            return string.Empty;
        }
        
        /// <summary>
        /// Same lookup as wsubjCitizenshipCode, but returns the country's full name.
        /// </summary>
        protected string wsubjCitizenship(WarrantSubjectEdit subj)
        {
            if (subj == null || !subj.CitizenshipId.HasValue)
                return string.Empty;
            var С = getCountryInfo(subj.CitizenshipId);
                if (С != null)
                    return С.FullName;
            return string.Empty;
        }



        private Dictionary<int, CertificateTypeInfo> _certTypes;
        /// <summary>
        /// Created on first access; maps a certificate type id to its record for getCertTypeName.
        /// </summary>
        protected Dictionary<int, CertificateTypeInfo> CertTypes
        {
            get
            {
                if (_certTypes == null)
                    _certTypes = new Dictionary<int, CertificateTypeInfo>();
                return _certTypes;
            }
        }

        /// <summary>
        /// Resolves the certificate's type id to its name. A found record is cached, while a null
        /// result is not stored, so the next call tries again. Any missing subject, certificate or
        /// type id gives an empty string.
        /// </summary>
        protected string getCertTypeName(WarrantSubjectEdit subj)
        {
            string r = string.Empty;
            if (subj != null)
            {
                if (subj.Certificate != null)
                {
                    if (subj.Certificate.CertificateType.HasValue)
                    {
                        int certType = subj.Certificate.CertificateType.Value;
                        CertificateTypeInfo t = CertTypes.GetValueOrDefault(certType, null);
                        if (t == null)
                        {
                            t = CertificateTypeInfo.GetRecord(certType);
                            if (t != null)
                                CertTypes.Add(certType, t);
                        }
                        if (t != null)
                            r = t.Name;
                    }
                }
            }

            return r;
        }

        protected string wsubjCertTypeName(WarrantSubjectEdit subj)
        {
            if (subj == null)
                return string.Empty;
            return getCertTypeName(subj);
        }



        private DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfoList _lstPerms;
        /// <summary>
        /// Fetched once per instance using the warrant's W.Id and reused afterwards.
        /// </summary>
        protected DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfoList lstPermissions
        {
            get
            {
                if (_lstPerms == null)
                    _lstPerms = DataPortal.Fetch<DrasaVex.Domain.Warrant.Info.WarrantPowerTypeInfoList>(warrant.W.Id);
                return _lstPerms;
            }
        }

    }
}
