/*
 * Applies page settings to an OpenXML worksheet. PageMargin and PageSetup each hold values and
 * write them into the sheet's PageMargins or pageSetup element. assignProps takes the first item
 * of each kind from a mixed list and applies margins before setup, because a new pageSetup element
 * is inserted right after the sheet's PageMargins.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.pageProps
{
    /// <summary>
    /// Основа классов свойств текущего листа
    /// </summary>
    public abstract class PageProps
    {
        /// <summary>
        /// Базовый метод применения свойств страницы к текущему листу
        /// </summary>
        /// <param name="worksheet"></param>
        protected abstract void assignWorksheet(Worksheet worksheet);
        /// <summary>
        /// Применение набора свойств к Worksheet
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="props"></param>
        public static void assignProps(Worksheet worksheet, IEnumerable<PageProps> props)
        {
            // An empty list leaves the worksheet untouched, and later items of the same kind are
            // ignored because only the first match is used.
            if (!props.Any()) return;
            PageMargin pgMargins;
            if (null != (pgMargins = props.Where(pp => pp is PageMargin).Cast<PageMargin>().FirstOrDefault()))
                pgMargins.assignWorksheet(worksheet);

            // This runs after the margins step, so that a PageMargins element, possibly just
            // appended, is there for a new pageSetup to follow.
            PageSetup pgSetup;
            if (null != (pgSetup = props.Where(pp => pp is PageSetup).Cast<PageSetup>().FirstOrDefault()))
                pgSetup.assignWorksheet(worksheet);

        }
    }
    /// <summary>
    /// Задает размер полей страницы
    /// </summary>
    public class PageMargin : PageProps
    {
        public DoubleValue Top;
        public DoubleValue Left;
        public DoubleValue Right;
        public DoubleValue Bottom;
        public DoubleValue Header;
        public DoubleValue Footer;

        protected override void assignWorksheet(Worksheet worksheet)
        {
            PageMargins pgMargins = worksheet.Descendants<PageMargins>().FirstOrDefault();
            if (null == pgMargins)
            {
                pgMargins = new PageMargins();   
                worksheet.AppendChild(pgMargins);   // В конец после чтения электронной таблицы
            }
            // Задаем поля
            pgMargins.Top       = Top;
            pgMargins.Left      = Left;
            pgMargins.Right     = Right;
            pgMargins.Bottom    = Bottom;
            pgMargins.Header    = Header;
            pgMargins.Footer    = Footer;
        }
    }

    /// <summary>
    /// Задает параметры метода печати страниц электронной таблицы
    /// печать в несколько страниц, порядок нумерации страниц, масштаб использования и т.д.
    /// </summary>
    public class PageSetup : PageProps
    {
        OrientationValues  _orientation;

        /// <summary>
        /// Read-only; it is set through PgOrientation, which maps the local enum to the OpenXML
        /// value.
        /// </summary>
        public OrientationValues Orientation { get { return _orientation; } }

        public enum pgOrientation { pgDefault, pgLandscape, pgPortait }

        public pgOrientation PgOrientation
        {
            set
            {
                // pgLandscape and pgPortait map directly, while pgDefault and any other value give
                // OrientationValues.Default.
                if (pgOrientation.pgLandscape == value) _orientation = OrientationValues.Landscape;
                else if (pgOrientation.pgPortait == value) _orientation = OrientationValues.Portrait;
                else _orientation = OrientationValues.Default;
            }
        }
        
        /// <summary>
        /// Written to the sheet as is, so a Scale that was never set writes 0.
        /// </summary>
        public uint Scale;

        protected override void assignWorksheet(Worksheet worksheet)
        {
            // Fully qualified because this class's own name, PageSetup, hides the OpenXML element
            // type.
            DocumentFormat.OpenXml.Spreadsheet.PageSetup pgSetup = worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.PageSetup>().FirstOrDefault();
            if (null == pgSetup)
            {
                pgSetup = new DocumentFormat.OpenXml.Spreadsheet.PageSetup();  
                PageMargins pgMargins = worksheet.Descendants<PageMargins>().FirstOrDefault();
                // A new element is attached only after an existing PageMargins. If there is none,
                // it stays detached and the values set below do not reach the worksheet.
                if (null != pgMargins)
                    worksheet.InsertAfter(pgSetup, pgMargins);
            }
            pgSetup.Orientation = Orientation;
            pgSetup.Scale       = Scale;
        }
    }


}
