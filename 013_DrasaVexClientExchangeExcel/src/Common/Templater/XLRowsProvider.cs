/*
 * Defines row providers that each carry a worksheet name and an untyped data source, with getRow
 * returning null unless overridden. Four nested subclasses only set a fixed sheet name in their
 * constructors, and crsXLRowsProvider exposes one shared instance of each through a static array.
 */
using DS = DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using X = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using A_Office = DocumentFormat.OpenXml.Office.Drawing;
using X_Vml = DocumentFormat.OpenXml.Vml.Spreadsheet;


namespace DrasaVex.Client.Exchange.Excel.Common.Templater
{
    /// <summary>
    /// корневой класс данных, дополняется в конкретных реализациях свойствами для хранения скидываемых данных 
    /// </summary>
    public abstract class XLRowsProvider
    {
        public string sheetName { get; protected set; }
        public object dataSource;

        public XLRowsProvider() {  }
        public virtual DS.Row getRow() { return null; } 

    
        public abstract class crsXLRowsProvider : XLRowsProvider
        {
            /// <summary>
            /// The array holds one instance per sheet, created once for the type, so a dataSource
            /// set on an element is seen by every caller that reads the array.
            /// </summary>
            public static crsXLRowsProvider[] providers =
                {
                    new YurL(),
                    new YurOvers(),
                    new FizL(),
                    new FizOvers()
                };
        }
        public class YurL : crsXLRowsProvider
        {
            public YurL() : base()
            {
                // The name is fixed here rather than passed in, so each subclass stands for one
                // worksheet.
                sheetName = "Счета ЮЛ";
            }
        }
        public class YurOvers : crsXLRowsProvider
        {
            public YurOvers() : base()
            {
                sheetName = "Контролирующие лица ЮЛ";
            }
        }
        public class FizL : crsXLRowsProvider
        {
            public FizL() : base()
            {
                sheetName = "Счета ФЛ";
            }
        }
        public class FizOvers : crsXLRowsProvider
        {
            public FizOvers() : base()
            {
                sheetName = "Контролирующие лица ФЛ";
            }
        }

    }
}
