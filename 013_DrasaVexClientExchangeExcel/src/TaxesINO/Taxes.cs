/*
 * Defines importer types that plug into TemplateImporter but accept any workbook: the format check
 * always passes, execute does no work and returns true, and no sheet descriptors are supplied. The
 * two subclasses add only constructors that forward to TaxesIno, so they behave the same as it
 * does.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Excel.Common;
using Microsoft.Practices.ObjectBuilder2;
using R = DrasaVex.Client.Exchange.Excel.Common.ColRefDBType;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Exchange.Excel.TaxesINO
{
    public class TaxesIno : TemplateImporter
    {
        /// <summary>
        /// One empty array shared by every instance and handed out by setSheetDescriptors, so these
        /// importers describe no sheets.
        /// </summary>
        private static readonly sheetDescriptor[] sheetDescriptors = { };

        public TaxesIno(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        public TaxesIno(SpreadsheetDocument xlDoc)
            : base(xlDoc)
        {
        }

        public override bool execute()
        {
            return true;
        }

        protected override bool formatIsValid()
        {
            return true;
        }

        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return sheetDescriptors;
        }
    }


    public class TaxesIno989 : TaxesIno 
    {
        public TaxesIno989(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        public TaxesIno989(SpreadsheetDocument xlDoc)
            : base(xlDoc)
        {
        }
    }




    public class TaxesIno990 : TaxesIno
    {
        public TaxesIno990(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        public TaxesIno990(SpreadsheetDocument xlDoc)
            : base(xlDoc)
        {
        }
    }

}
