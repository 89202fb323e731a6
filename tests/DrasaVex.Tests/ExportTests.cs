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
        const int Num = 99001;
        const string InnKey = "010000100001", SumKey = "010000100002";

        static string B2W(string aSub)
        {
            string dir = Path.Combine(Application.StartupPath, "Xml", "B2W", aSub);
            Directory.CreateDirectory(dir);
            return dir;
        }

        static readonly string Xsd = Path.Combine(B2W("ExpImpSchemata"), "Test_" + Num + ".xsd");

        static ExportTests()
        {
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Templates"));
            File.WriteAllText(Path.Combine(Application.StartupPath, "Templates", Num + ".xml"),
                "<package><templates><template key='01' name='Сведения'><rows><row key='0100001'>" +
                "<cell key='" + InnKey + "' value_type='S'/><cell key='" + SumKey + "' value_type='N'/></row></rows></template></templates></package>");
            File.WriteAllText(Path.Combine(B2W("ExpImpTemplate"), Num + "x.xml"),
                "<exchange><root name='Файл' encode='utf-8'><tag name='Документ'>" +
                "<attr name='ИНН' key='" + InnKey + "'/><attr name='Сумма' key='" + SumKey + "'/></tag></root></exchange>");
            File.WriteAllText(Xsd,
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='Файл'><xs:complexType><xs:sequence>" +
                "<xs:element name='Документ'><xs:complexType>" +
                "<xs:attribute name='ИНН' use='required'><xs:simpleType><xs:restriction base='xs:string'><xs:pattern value='[0-9]{10}'/></xs:restriction></xs:simpleType></xs:attribute>" +
                "<xs:attribute name='Сумма' type='xs:decimal' use='required'/>" +
                "</xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:schema>");
        }

        static string Export(string aInn)
        {
            var cells = new ImpCellsStorage();
            cells.SetString(new CellKey(InnKey), aInn);
            cells.SetDecimal(new CellKey(SumKey), 1234.5m);
            string fileName = Path.Combine(Programs.TempDir(), "doc.xml");
            var file = new ExportResult().AddDocument(null).AddFile(FileType.MainFile, fileName);
            using (var xml = XmlFormer.CreateForFileWriting(fileName, Encoding.UTF8))
            {
                file.Map.PosProvider = xml;
                xml.StartXml();
                xml.OpenNode("Файл");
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

        static ExchangeErrorsList Check(string aFileName)
        {
            var errors = new ExchangeErrorsList(100);
            SchemaChecker.CheckFileByVsax(aFileName, Xsd, false, errors);
            return errors;
        }

        [Fact]
        public void ADocumentExportsToXmlThatItsSchemaAccepts()
        {
            string fileName = Export("7701234567");
            Assert.Contains("ИНН=\"7701234567\"", File.ReadAllText(fileName));
            Assert.Equal(0, Check(fileName).GetErrorsCount(true));
        }

        [Fact]
        public void TheSchemaCheckReportsAWrongValue()
        {
            var errors = Check(Export("77012"));
            Assert.True(errors.GetErrorsCount(true) > 0);
            Assert.Contains(errors, e => e.Message.Contains("ИНН"));
        }

        [Fact]
        public void AnExportedFileImportsBackIntoDocumentCells()
        {
            var file = new ImportResult().AddUnit().AddFile(Export("7701234567"));
            var importer = new KprImporter();
            importer.ImportFileToMemory(file, Num, Num);
            Assert.Equal(0, file.Errors.GetErrorsCount(true));
            Assert.Equal("7701234567", importer.Cells.GetString(new CellKey(InnKey)));
            Assert.Equal(1234.5m, decimal.Parse(importer.Cells.GetString(new CellKey(SumKey)), System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>The print check every document's context menu asks (PrintDocCanExecute) reads 040's shipped form registry:
        /// a form it does not list has no print images (the registry's 825 record that 040's code extends was missing: NullReferenceException).</summary>
        [Fact]
        public void TheShippedFormRegistryAnswersThePrintCheck()
        {
            File.Copy(Path.Combine(Programs.Bin, "Xml", "B2W", "MainTemplatesDict.xml"), Path.Combine(B2W(""), "MainTemplatesDict.xml"), true);
            Assert.False(TemplateProvider.Has417Template("99026", System.DateTime.Today));
        }
    }
}
