/*
 * Tests the export of cells to XML by exchange template, its schema checks, re-import into cells,
 * and nearby features: escaping, «Форма 3» recognition, FATCA output, formula functions and the
 * form registry. The static constructor writes a small report form of the test's own (main
 * template, exchange template, XSD) under the form number Num before any test runs. Export fills a
 * cell storage, opens the root node and lets KprExporter write the listed sub tags. Check
 * validates a written file against that XSD. Most tests chain Export into Check or into
 * KprImporter, so all of them lean on the files the static constructor wrote.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.KprImport;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;
using Xunit;

namespace DrasaVex.Tests
{
    // A report form of the test's own (main template, exchange template, XSD) goes where the program
    // reads them (Templates and Xml\B2W beside the program); the document is a cell storage the test fills.
    public class ExportTests
    {
        /// <summary>
        /// Num names all three of the test's files (Templates\Num.xml, ExpImpTemplate\Numx.xml,
        /// Test_Num.xsd) and is passed as the template number to the exporter, the importer and
        /// GetMainTemplate, so they must stay in step.
        /// </summary>
        const int Num = 99001;
        /// <summary>
        /// Each key appears twice: as a cell of the main template's row and as the key of an
        /// exchange attribute. That is how a value stored under InnKey ends up in the ИНН attribute
        /// and SumKey's value in Сумма.
        /// </summary>
        const string InnKey = "010000100001", SumKey = "010000100002";

        /// <summary>
        /// Gives a subfolder of Xml\B2W beside the program and creates it first, so callers can
        /// write or copy into it at once; CreateDirectory does nothing when it already exists. An
        /// empty aSub gives the Xml\B2W folder itself.
        /// </summary>
        static string B2W(string aSub)
        {
            string dir = Path.Combine(Application.StartupPath, "Xml", "B2W", aSub);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A static field initializer runs before the static constructor's body, so the
        /// ExpImpSchemata folder already exists when the schema is written below.
        /// </summary>
        static readonly string Xsd = Path.Combine(B2W("ExpImpSchemata"), "Test_" + Num + ".xsd");

        /// <summary>
        /// Runs once, before the first test instance, and overwrites any earlier copies. The main
        /// template holds one template '01' with one row whose two cells are typed S (string) and N
        /// (number). The exchange template nests the Документ tag under the root Файл and binds its
        /// two attributes to those cells by key.
        /// </summary>
        static ExportTests()
        {
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Templates"));
            File.WriteAllText(Path.Combine(Application.StartupPath, "Templates", Num + ".xml"),
                "<package><templates><template key='01' name='Сведения'><rows><row key='0100001'>" +
                "<cell key='" + InnKey + "' value_type='S'/><cell key='" + SumKey + "' value_type='N'/></row></rows></template></templates></package>");
            File.WriteAllText(Path.Combine(B2W("ExpImpTemplate"), Num + "x.xml"),
                "<exchange><root name='Файл' encode='utf-8'><tag name='Документ'>" +
                "<attr name='ИНН' key='" + InnKey + "'/><attr name='Сумма' key='" + SumKey + "'/></tag></root></exchange>");
            // The schema wants exactly one Документ in Файл, with a required ИНН of exactly ten
            // digits and a required decimal Сумма. The failing inputs the tests use break these
            // rules one each: "77012" breaks the pattern, "много" the decimal type, and an empty
            // Файл the required element.
            File.WriteAllText(Xsd,
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='Файл'><xs:complexType><xs:sequence>" +
                "<xs:element name='Документ'><xs:complexType>" +
                "<xs:attribute name='ИНН' use='required'><xs:simpleType><xs:restriction base='xs:string'><xs:pattern value='[0-9]{10}'/></xs:restriction></xs:simpleType></xs:attribute>" +
                "<xs:attribute name='Сумма' type='xs:decimal' use='required'/>" +
                "</xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:schema>");
        }

        /// <summary>
        /// The order matters. PosProvider is set before anything is written so the file's map takes
        /// positions from this writer. The root Файл is opened here because ExportSubTags writes
        /// only the tags named in TagsToExport inside whatever node is open. CloseNode and EndXml
        /// then finish the document before the writer is disposed.
        /// </summary>
        static string Export(string aInn)
        {
            var cells = new ImpCellsStorage();
            cells.SetString(new CellKey(InnKey), aInn);
            // Stored as a decimal; the import test reads it back as a string and parses it with
            // the invariant culture.
            cells.SetDecimal(new CellKey(SumKey), 1234.5m);
            string fileName = Path.Combine(Programs.TempDir(), "doc.xml");
            // The result entry has no document record behind it; only the file entry is used, as
            // ResFile and through its Map.
            var file = new ExportResult().AddDocument(null).AddFile(FileType.MainFile, fileName);
            using (var xml = XmlFormer.CreateForFileWriting(fileName, Encoding.UTF8))
            {
                file.Map.PosProvider = xml;
                xml.StartXml();
                xml.OpenNode("Файл");
                // Subjects and Sender are empty because the test's exchange template reads nothing
                // but cells.
                new KprExporter().ExportSubTags(new Exporter.ExportSubTagParams
                {
                    CellsStorage = cells, ExportTemplateNum = Num, TagsToExport = new List<string> { "Документ" }, ResFile = file, Xml = xml,
                    Subjects = new ExchangeSubjects(), Sender = new SenderProperties(), MainTemplate = TemplateProvider.GetMainTemplate(Num, false)
                });
                xml.CloseNode();
                xml.EndXml();
            }
            return fileName;
        }

        /// <summary>
        /// Schema errors are collected into the list rather than thrown; GetErrorsCount(true) is
        /// what the tests compare. A missing schema file is the exception: it throws, as shown
        /// further down.
        /// </summary>
        static ExchangeErrorsList Check(string aFileName)
        {
            var errors = new ExchangeErrorsList(100);
            SchemaChecker.CheckFileByVsax(aFileName, Xsd, false, errors);
            return errors;
        }

        [Fact]
        public void ADocumentExportsToXmlThatItsSchemaAccepts()
        {
            // Ten digits match the pattern [0-9]{10}, and 1234.5 is a valid decimal, so the file
            // must pass with zero errors.
            string fileName = Export("7701234567");
            Assert.Contains("ИНН=\"7701234567\"", File.ReadAllText(fileName));
            Assert.Equal(0, Check(fileName).GetErrorsCount(true));
        }

        /// <summary>A waybill register entry (668, НомАВН) whose number holds an ampersand is written escaped once.</summary>
        [Fact]
        public void AWaybillNumberIsEscapedOnceInItsAttribute()
        {
            // The waybill number "12/А&Б" holds the ampersand. Escaped once it reads 12/А&amp;Б;
            // escaped twice the & in &amp; would be escaped again.
            var svd = DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.СведАВН.создайСведАВН("1", "12/А&Б", "100.00", "",
                true, "7701234567", "ООО Ромашка", "Москва", true, "7701234568", "ООО Агент", "Москва", true, "7701234569", "ООО Получатель", "Казань",
                "643", "643", "Внуково", "VKO", "Казань", "KZN", "SU1234", "01.02.2025");
            // Print(null) yields the entry's output lines; the attribute is looked for in the
            // first one.
            string first = new DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.СведАВН(svd).Print(null).First();
            Assert.Contains("НомАВН=\"12/А&amp;Б\"", first);
        }

        [Fact]
        public void TheSchemaCheckReportsAWrongValue()
        {
            // "77012" has five digits, so the ИНН pattern fails and the error message must name
            // the attribute.
            var errors = Check(Export("77012"));
            Assert.True(errors.GetErrorsCount(true) > 0);
            Assert.Contains(errors, e => e.Message.Contains("ИНН"));
        }

        /// <summary>A schema file that is not there is reported as the exchange's critical error, which the export's schema check
        /// (Exporter.CheckFilesBySchema) logs on the file, instead of a FileNotFoundException that ended the export.</summary>
        [Fact]
        public void TheSchemaCheckReportsAMissingSchemaAsACriticalError()
        {
            string fileName = Export("7701234567");
            // The schema path points to a file that does not exist in the real schema folder; the
            // checker must throw ExchangeCriticalErrorException instead of returning errors.
            Assert.Throws<DrasaVex.Client.Main.ExchangeCriticalErrorException>(() =>
                SchemaChecker.CheckFileByVsax(fileName, Path.Combine(Path.GetDirectoryName(Xsd), "Test_none.xsd"), false, new ExchangeErrorsList(100)));
        }

        [Fact]
        public void TheMenusFileCheckReportsAMissingElementAndAWrongType()
        {
            // Сервис ▸ «Проверить файл по XSD-схеме» asks for the Schematron rules too.
            string dir = Programs.TempDir();
            // Each call writes its XML to a random file name in the temp folder, so calls do not
            // overwrite one another. The light check is run with its flag set to true and a limit
            // of 200, and its Errors list is returned.
            System.Func<string, List<SchemaCheckResult.ErrorItem>> check = aXml =>
            {
                string fileName = Path.Combine(dir, Path.GetRandomFileName());
                File.WriteAllText(fileName, aXml);
                return SchemaChecker.CheckFileByVsaxLight(fileName, Xsd, true, 200).Errors;
            };
            // The valid case must give an empty list. The next two cases give a non-decimal Сумма
            // (the error carries the bad value) and a Файл with no Документ (the message names the
            // missing element).
            Assert.Empty(check("<Файл><Документ ИНН='7701234567' Сумма='1.5'/></Файл>"));
            Assert.Contains(check("<Файл><Документ ИНН='7701234567' Сумма='много'/></Файл>"), e => e.Value == "много");
            Assert.Contains(check("<Файл/>"), e => e.Message.Contains("Документ"));
        }

        [Fact]
        public void AnExportedFileImportsBackIntoDocumentCells()
        {
            // Round trip: the file written by Export is added to a new import unit and read back
            // with the same template number as both arguments.
            var file = new ImportResult().AddUnit().AddFile(Export("7701234567"));
            var importer = new KprImporter();
            importer.ImportFileToMemory(file, Num, Num);
            Assert.Equal(0, file.Errors.GetErrorsCount(true));
            Assert.Equal("7701234567", importer.Cells.GetString(new CellKey(InnKey)));
            // The sum comes back as text; parsing with the invariant culture keeps '.' as the
            // decimal separator whatever the current culture. Decimal equality treats 1234.5 and
            // 1234.50 as equal.
            Assert.Equal(1234.5m, decimal.Parse(importer.Cells.GetString(new CellKey(SumKey)), System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>The file recognition of an import (Recognizer's ExtraImport.prepareExtraImport) reads a «Форма 3» exchange file that another
        /// program holds open for reading, as it reads a read-only one (it asked for write access: IOException).</summary>
        [Fact]
        public void AForm3FileOpenElsewhereIsRecognized()
        {
            // The provider is set only when none is set yet, so one installed earlier in the
            // process is kept.
            if (!CommonServiceLocator.ServiceLocator.IsLocationProviderSet)   // the desktop's bootstrapper sets it; the importer resolves through it
                CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => new Unity.ServiceLocation.UnityServiceLocator(new Unity.UnityContainer()));
            string fileName = Path.Combine(Programs.TempDir(), "form3.txt");
            // The file is written in code page 866 as key:value lines ending with a ### line; the
            // recognizer must parse ИдФайл, КНД, ГодПериодОтч and КолПокФОтч from it.
            File.WriteAllText(fileName, "ИдФайл:F1\r\nКНД:1151024\r\nГодПериодОтч:2026\r\nКолПокФОтч:1\r\n###\r\n", Encoding.GetEncoding(866));
            // FileShare.Read lets others open the file for reading only, so the recognizer
            // succeeds only if it asks for read access while this stream stays open.
            using (new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                var importer = DrasaVex.Client.Main.Export.ExtraImpExp.Import.ExtraImport.prepareExtraImport(fileName);
                Assert.Equal(163, importer.docFormNum);
                Assert.Equal("2026", importer.GodPeriodOtch);
            }
        }

        /// <summary>«Создать пакет FATCA» and the consolidated 1028 export a FATCA 739 document by its shipped exchange template (040
        /// Xml\B2W\ExpImpTemplate\739x.xml, the KPR exporter): the FATCA message, one account report per filled sheet of section 01.</summary>
        [Fact]
        public void AFatcaDocumentExportsToItsFatcaMessage()
        {
            // The shipped FATCA exchange template is copied, with overwrite, into the
            // ExpImpTemplate folder the exporter reads.
            Programs.CopyTemplates();
            File.Copy(Path.Combine(Programs.Bin, "Xml", "B2W", "ExpImpTemplate", "739x.xml"), Path.Combine(B2W("ExpImpTemplate"), "739x.xml"), true);
            var cells = new ImpCellsStorage();
            // Each entry is "key=value": the first 12 characters are the cell key, character 12 is
            // '=' and the value starts at 13. For example, "010002600001=ACC-1" gives key
            // 010002600001 and value ACC-1. The first five keys have "00" and the last five "01"
            // in their third and fourth digits; the test expects them as two AccountReport
            // elements, ACC-1 first.
            foreach (var c in new[] { "010002600001=ACC-1", "010000700001=Smith", "010001000001=John", "010002800001=150.00", "010002700001=USD",
                "010102600001=ACC-2", "010100600001=Acme Inc", "010102000001=FATCA101", "010101200001=US", "010101200002=1 Main St, Dover" })
                cells.SetString(new CellKey(c.Substring(0, 12)), c.Substring(13));
            var subjects = new ExchangeSubjects();
            // The GIIN set on the tax payer's subjects is expected to come out as
            // SendingCompanyIN.
            subjects.Tp.OfrGiin = "98Q96B.00000.LE.643";
            string folder = Programs.TempDir(), fileName = Path.Combine(folder, "fatca.xml");
            var file = new ExportResult().AddDocument(null).AddFile(FileType.MainFile, fileName);
            using (var xml = XmlFormer.CreateForFileWriting(fileName, Encoding.UTF8))
            {
                file.Map.PosProvider = xml;
                xml.StartXml();
                // The namespace declarations are added as plain attributes on the prefixed root;
                // XDocument.Load later resolves the ftc: and sfa: names through them.
                xml.OpenNode("ftc:FATCA_OECD");
                xml.AddAttribute("xmlns:ftc", "urn:oecd:ties:fatca:v2");
                xml.AddAttribute("xmlns:sfa", "urn:oecd:ties:stffatcatypes:v2");
                // Unlike Export, Folder is set here, and the real subjects object carries the
                // GIIN.
                new KprExporter().ExportSubTags(new Exporter.ExportSubTagParams
                {
                    CellsStorage = cells, Folder = folder, ExportTemplateNum = 739, TagsToExport = new List<string> { "ftc:MessageSpec", "ftc:FATCA" }, ResFile = file, Xml = xml,
                    Subjects = subjects, Sender = new SenderProperties(), MainTemplate = TemplateProvider.GetMainTemplate(739, false)
                });
                xml.CloseNode();
                xml.EndXml();
            }
            var ftc = System.Xml.Linq.XNamespace.Get("urn:oecd:ties:fatca:v2");
            var sfa = System.Xml.Linq.XNamespace.Get("urn:oecd:ties:stffatcatypes:v2");
            var doc = System.Xml.Linq.XDocument.Load(fileName);
            Assert.Equal("98Q96B.00000.LE.643", doc.Descendants(sfa + "SendingCompanyIN").Single().Value);
            var reports = doc.Descendants(ftc + "AccountReport").ToList();
            Assert.Equal(new[] { "ACC-1", "ACC-2" }, reports.Select(r => r.Element(ftc + "AccountNumber").Value));
            Assert.Equal("Smith", reports[0].Descendants(sfa + "LastName").Single().Value);
            Assert.Equal("USD", (string)reports[0].Element(ftc + "AccountBalance").Attribute("currCode"));
            // The first account (a surname and first name) must have no Organisation; the second
            // (a company name) must have one, with its name and AcctHolderType.
            Assert.Empty(reports[0].Descendants(ftc + "Organisation"));
            Assert.Equal("Acme Inc", reports[1].Descendants(ftc + "Organisation").Single().Element(sfa + "Name").Value);
            Assert.Equal("FATCA101", reports[1].Descendants(ftc + "AcctHolderType").Single().Value);
        }

        /// <summary>ValueFind with a row-masked find key of the second sheet copy looks through that copy's rows.</summary>
        [Fact]
        public void ValueFindSearchesTheRowsOfTheKeysSheetCopy()
        {
            var cells = new ImpCellsStorage();
            // Same key=value split. A/a sit in the first sheet's row and B/b in the second copy's
            // row, in the two columns 01 and 02.
            foreach (var c in new[] { "010000100001=A", "010000100002=a", "010100100001=B", "010100100002=b" })
                cells.SetString(new CellKey(c.Substring(0, 12)), c.Substring(13));
            var calc = DrasaVex.Client.Main.Export.Formula.FormulaCalculator.CreateForKprExport(cells, new ExchangeSubjects());
            // The find key's xxx part masks the row. The value B is looked for in column 01 of the
            // '0101' copy's rows, and that row's column 02, "b", is returned.
            Assert.Equal("b", calc.EvaluateFormula("ValueFind('0';#B;#0101001xxx01;#0101001xxx02)").AsString());
        }

        /// <summary>The exchange templates' DateStr(date;type;format) formats by its third argument; the FATCA template's
        /// sfa:Timestamp gives the format as the second one (DateStr(DATETIME('0');#yyyy-mm-ddThh:nn:ss)).</summary>
        [Fact]
        public void DateStrFormatsByTheFormatArgument()
        {
            var calc = DrasaVex.Client.Main.Export.Formula.FormulaCalculator.CreateForKprExport(new ImpCellsStorage(), new ExchangeSubjects());
            // DateSerial('2026';'3';'5') is 5 March 2026. In the three-argument form the format is
            // third; in the two-argument form it is second. The time shows as 00:00:00 because
            // DateSerial sets none, and nn stands for minutes.
            Assert.Equal("2026-03-05", calc.EvaluateFormula("DateStr(DateSerial('2026';'3';'5');'2';#yyyy-mm-dd)").AsString());
            Assert.Equal("2026-03-05T00:00:00", calc.EvaluateFormula("DateStr(DateSerial('2026';'3';'5');#yyyy-mm-ddThh:nn:ss)").AsString());
        }

        /// <summary>The print check every document's context menu asks (PrintDocCanExecute) reads 040's shipped form registry:
        /// a form it does not list has no print images (the registry's 825 record that 040's code extends was missing: NullReferenceException).</summary>
        [Fact]
        public void TheShippedFormRegistryAnswersThePrintCheck()
        {
            // The shipped form registry is copied over the one in Xml\B2W (B2W("") gives that
            // folder). A form it does not list must answer false rather than throw.
            File.Copy(Path.Combine(Programs.Bin, "Xml", "B2W", "MainTemplatesDict.xml"), Path.Combine(B2W(""), "MainTemplatesDict.xml"), true);
            Assert.False(TemplateProvider.Has417Template("99026", System.DateTime.Today));
        }
    }
}
