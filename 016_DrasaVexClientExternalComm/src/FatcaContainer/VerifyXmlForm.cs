/*
 * Reads a FATCA report from start to end with DTDs and external resolution off, collecting every
 * problem as a line of text. When the Xsd\FATCA folder exists, every .xsd in it is loaded and
 * schema validation runs during the same read. The result is true only when nothing was recorded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.ExternalComm.FatcaContainer
{
    /// <summary>
    /// Checks a FATCA report file: that it is well-formed XML and, when the schemas are installed
    /// (Xsd\FATCA under the program folder), that it fits them; the form lists what was found.
    /// </summary>
    public class VerifyXmlForm : XtraForm
    {
        private readonly MemoEdit _errors = new MemoEdit { Dock = DockStyle.Fill };

        public VerifyXmlForm()
        {
            Text = "Проверка XML-файла с отчетом по FATCA 8966";
            ClientSize = new System.Drawing.Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            _errors.Properties.ReadOnly = true;
            Controls.Add(_errors);
        }

        public bool VerifyFatcaXml(string xmlPath)
        {
            var messages = new System.Collections.Generic.List<string>();
            // With DTDs prohibited and no resolver, a DOCTYPE stops the read with an XmlException,
            // which is then reported as an error.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            var xsdFolder = Path.Combine(Application.StartupPath, "Xsd", "FATCA");
            if (Directory.Exists(xsdFolder))
            {
                foreach (var xsd in Directory.GetFiles(xsdFolder, "*.xsd"))
                    settings.Schemas.Add(null, xsd);
                settings.ValidationType = ValidationType.Schema;
                // With a handler attached, validation problems are collected rather than thrown,
                // so the read continues and records them all.
                settings.ValidationEventHandler += (s, e) =>
                    messages.Add((e.Severity == XmlSeverityType.Error ? "Ошибка" : "Предупреждение") + $" (строка {e.Exception?.LineNumber}): {e.Message}");
            }
            try
            {
                // Reading every node is what drives the validation; a malformed document ends the
                // read at the first such error.
                using (var reader = XmlReader.Create(xmlPath, settings))
                    while (reader.Read()) { }
            }
            catch (Exception ex) when (ex is XmlException || ex is XmlSchemaException || ex is IOException)
            {
                messages.Add("Ошибка: " + ex.Message);
            }
            _errors.Lines = messages.ToArray();
            // Warnings also count, so a file that draws only warnings returns false.
            return messages.Count == 0;
        }
    }
}
