/*
 * Declares part 7 of the nds752 spreadsheet import, which supplies no book loader and no column
 * mappings, unlike the other parts.
 */
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.NDS_752 {
    public sealed class nds752_12 : nds752 {
        public nds752_12(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) {

        }

        override protected int bigPartID { get { return 7; } }

        // Создать загрузчик книги
        override protected BookHelper createBookHelper() {
            return null;
        }

        override protected ColRefDBType[] initColDescriptors() {
            // With this array empty, no sheet column is bound to any field.
            return new ColRefDBType[] {
            };
        }
    }
}
