/*
 * Abstract TemplateImporter subtype that adds nothing of its own; both constructors pass their
 * arguments straight to the base.
 */
using DrasaVex.Domain;
using DrasaVex.Domain.CrsDocument;
using Excel = DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    public abstract class bigTemplateImporter : TemplateImporter
    {
        public bigTemplateImporter(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }

        public bigTemplateImporter(SpreadsheetDocument xlDoc) : base(xlDoc) { }

    }
}
