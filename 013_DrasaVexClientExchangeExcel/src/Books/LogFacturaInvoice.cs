/*
 * Builds an invoice-register Excel book whose layout is picked by a two-digit load code taken from
 * the dialog. getFromDialogSetting parses the code, stores it on the LogFacturaInvoiceHelper and
 * derives the active key. keyDynRow then uses the same code to find the matching book description.
 */
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Exchange.Excel.Books
{
    /// <summary>
    /// Создание реестра-счетов-фактур
    /// </summary>
    public class LogFacturaInvoice : Books
    {
        /// <summary>
        /// Класс для рапорта "Создание реестра-счетов-фактур"
        /// </summary>
        /// <param name="xlDoc"></param>
        /// <param name="Rp"></param>
        public LogFacturaInvoice(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// Создание реестра-счетов-фактур
        /// </summary>
        /// <param name="xlDoc"></param>
        public LogFacturaInvoice(SpreadsheetDocument xlDoc) : base(xlDoc)
        { }

        protected override bool formatIsValid()
        {
            return true;
        }

        /// <summary>
        /// The value lives on the helper, so this only works while createBookHelper returns a
        /// LogFacturaInvoiceHelper. For any other helper the 'as' cast yields null and the access
        /// throws.
        /// </summary>
        private int loadCode
        {
            get { return (BH as LogFacturaInvoiceHelper).loadCode; }
            set { (BH as LogFacturaInvoiceHelper).loadCode = value; }
        }

        public override void getFromDialogSetting(DialogSetting ds)
        {
            // The first two characters of the first code name are parsed, so "05..." gives 5. A
            // code shorter than two characters, or one that does not start with digits, throws.
            loadCode = int.Parse(ds.codeNames.First().code.Substring(0, 2));
            // With 5, the active key becomes "05" padded with zeros to twelve characters:
            // "050000000000". A zero code leaves activeKey unchanged.
            if (loadCode > 0 && null != xlRp) xlRp.activeKey = loadCode.ToString("00").PadRight(12, '0');

            // The base settings are applied only after loadCode and activeKey have been set.
            base.getFromDialogSetting(ds);
        }

        protected override string keyDynRow
        {
            // A negative code returns an empty key. Otherwise the result is the first cell key of
            // the first description whose first key starts with the two-digit code; code 5 matches
            // "05...". If nothing matches, First throws.
            get { return loadCode < 0 ? string.Empty : BH.bookInfos.First(bi => bi.crts.First().cellKey.StartsWith(loadCode.ToString("00"))).crts.First().cellKey; }
        }

        protected override BookHelper createBookHelper()
        {
            // The helper receives the book's formatting routines as callbacks.
            return new LogFacturaInvoiceHelper()
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyNameCode = moneyNameCode,
            };
        }
    }
}
