using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using Snp.VSAX3.Contract.Xml.Schema;
using Xunit;

namespace DrasaVex.Tests
{
    // The schema 040 ships for format 4.31 of form 12, checked the way 040's SchemaChecker runs the validator (XSD, no Schematron).
    // SchemaChecker itself is still out of 040's build; switch Check to SchemaChecker.CheckFileByVsax once it is in.
    public class ExportTests
    {
        static string Xsd => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xml", "B2W", "ExpImpSchemata", "Alk_12_4_31.xsd");

        static int Check(string aDate)
        {
            string f = Path.Combine(Path.GetTempPath(), "exp-" + Path.GetRandomFileName() + ".xml");
            File.WriteAllText(f, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Файл ДатаДок=\"" + aDate + "\" ВерсФорм=\"4.31\" НаимПрог=\"test\">" +
                "<ФормаОтч НомФорм=\"12\"/><Справочники/><Документ><Оборот ПN=\"1\"/></Документ></Файл>", Encoding.UTF8);
            try
            {
                var set = new XmlSchemaSet();
                set.Add(null, Xsd);
                var v = new SnpXmlValidator(new SnpXmlValidatorSettings
                {
                    ValidatingType = EValidateType.IgnoreSchematron, ErrorsLimit = 400,
                    Settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = set }
                });
                return v.Validate(new Uri(f)).Errors.Count;
            }
            finally { File.Delete(f); }
        }

        [Fact]
        public void SchemaCheckAcceptsValidFile() => Assert.Equal(0, Check("14.12.2026"));

        [Fact]
        public void SchemaCheckReportsBadValue() => Assert.Equal(1, Check("2026-12-14"));
    }
}
