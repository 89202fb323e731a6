/*
 * Imports an Excel workbook through this template importer. execImport opens the first file in the
 * parameters, builds an importer over the opened document and returns what exec reports, closing
 * the stream and document afterwards. An empty file list makes First throw. The importer's own
 * execute always returns false, formatIsValid always passes, and setSheetDescriptors supplies
 * null.
 */
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;
using RENBERIO.SysLib;
using System.IO;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.NDFL6
{
    public class NDFL6_2024 : TemplateImporter
    {
        #region Public methods

        public static bool execImport(ExcelRepParams Rp)
        {
            bool retVal = false;

            FileStream fs;
            var f = ExcelImporter.TryOpenXlDocument(Rp.fileNames.First(), out fs);

            // Import runs only when a document came back and its stream is readable; otherwise
            // false is returned without attempting it.
            if (f != null && fs is {CanRead: true})
            {
                try
                {
                    TemplateImporter importer;
                    importer = new NDFL6_2024(f, Rp);
                    retVal = importer.exec();
                }
                finally
                {
                    // The finally block releases the stream, then the document, even when exec
                    // throws.
                    fs.Dispose();
                    f.Dispose();
                }
            }

            return retVal;
        }
        #endregion

        #region Constructors
        public NDFL6_2024(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
        }
        public NDFL6_2024(SpreadsheetDocument xlDoc) : base(xlDoc)
        {
        }
        #endregion

        #region Not Implemented public overrides
        public override bool execute()
        {
            bool retVal = false;

            return retVal;
        }
        #endregion

        #region Not Implemented protected overrides
        protected override bool formatIsValid()
        {
            return (true);
        }
        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return null;
        }
        #endregion
    }
}
