/*
 * Imports a workbook into one of several NDS_1083 books, chosen by the first two digits of the
 * active part's KeyTemplate. execImport opens the template file and builds the concrete book
 * through codePageBinds. It fills a DialogSetting from that book, and only when the dialog is
 * confirmed does it read the settings back and run execWithSplash. Each subclass differs mainly in
 * the BookHelper it creates, and most of them wire the base class's value-parsing methods into
 * that helper. The Part_2 subclass also replaces execute so that each row of its first descriptor
 * becomes a page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Books._2026.NDS
{
    public abstract class NDS_1083 : Books
    {
        #region создать "конкретную" книгу в зависимости от первых двух цифр номера листа

        /// <summary>
        /// Maps the two-digit prefix of KeyTemplate to the constructor of the matching book. For
        /// example, KeyTemplate "1201" gives 12 and builds nds_1083_9, and a prefix of 71 builds
        /// nds_1083_Part_2; only these eight keys are known.
        /// </summary>
        private static readonly Dictionary<int, Func<SpreadsheetDocument, ExcelRepParams, NDS_1083>> codePageBinds
            = new Dictionary<int, Func<SpreadsheetDocument, ExcelRepParams, NDS_1083>>
                {
                    {10, (doc, rp) => new nds_1083_8(doc, rp)},
                    {11, (doc, rp) => new nds_1083_81(doc, rp)},
                    {12, (doc, rp) => new nds_1083_9(doc, rp)},
                    {13, (doc, rp) => new nds_1083_91(doc, rp)},
                    {14, (doc, rp) => new nds_1083_10(doc, rp)},
                    {15, (doc, rp) => new nds_1083_11(doc, rp)},
                    {16, (doc, rp) => new nds_1083_12(doc, rp)},
                    {71, (doc, rp) => new nds_1083_Part_2(doc, rp)},
                };

        protected static Func<SpreadsheetDocument, ExcelRepParams, NDS_1083> ndsFactory(int formNo,
                                                                                        int keyTemplate)
        {
            // A prefix that is not in the table throws KeyNotFoundException, which the catch in
            // execImport logs, so the result stays false.
            return codePageBinds[keyTemplate];
        }
        #endregion
        #region execImport
        /// <summary>
        /// Returns false if the file cannot be opened or something fails before the dialog step.
        /// Returns null if the dialog is cancelled or a later step throws, and otherwise whatever
        /// execWithSplash returns.
        /// </summary>
        public static bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog)
        {
            bool? result = false;
            var stream = (System.IO.FileStream)null;
            var xlDoc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out stream);
            if ((xlDoc != null) && (stream != null) && (stream.CanRead))
            {
                try
                {
                    // Substring throws for a KeyTemplate shorter than two characters and int.Parse
                    // throws for non-digits; both end up in the catch below.
                    var keyTemplate = int.Parse(Rp.activePart.KeyTemplate.Substring(0, 2));
                    var formNum = int.Parse(Rp.docFormNum);

                    var book = ndsFactory(formNum, keyTemplate)(xlDoc, Rp);
                    // The dialog gets the first selected file name (First throws on an empty
                    // list), the book's column separators and a callback it can use to ask the
                    // book whether a part is empty.
                    var ds = new DialogSetting
                             {
                                 xlFileName = Rp.fileNames.First(),
                                 activeKey = Rp.activeKey,
                                 colSeparators = book.BH.ColumnSeparators,
                                 isPartEmpty = s => book.IsDynRowEmpty(s),
                                 clearPart = true
                             };
                    
                    // The book writes its current values into the settings before the dialog shows
                    // them.
                    book.assignDialogSetting(ds);
                    // From here on, null marks a cancelled or unfinished run rather than a failed
                    // open.
                    result = null;

                    if (importDialog(ds))
                    {
                        book.getFromDialogSetting(ds);
                        result = book.execWithSplash();
                    }


                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown; the caller only sees the result
                    // value.
                    ExcelExchange.errorToLogger(ex, "Ошибка загрузки документа НДС из Excel - файла ");
                }
                finally
                {
                    // This runs on success and on failure alike; setting stream to null keeps the
                    // check after the block from disposing it a second time.
                    stream.Dispose();
                    xlDoc.Dispose();
                    stream = null;
                }
            }
            // Covers the path where the guard above failed but a stream was still returned.
            if (null != stream)
            { stream.Dispose(); }
            return result;
        }
        #endregion
        protected NDS_1083(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// The part to clear comes from the first two digits of the active part's KeyTemplate, so
        /// "14…" gives 14. With clearBeforeLoad set, that whole part is cleared; otherwise only an
        /// empty first row is deleted.
        /// </summary>
        protected override void clearParts(params int[] Parts)
        {
            var keyTemplate = int.Parse(xlRp.activePart.KeyTemplate.Substring(0, 2));
            if (BH.clearBeforeLoad)
                base.clearParts(keyTemplate);
            else
                docManager.deleteFirstRowIfEmpty(keyTemplate);
        }

        /// <summary>
        /// No layout check is made for these books, so every workbook passes.
        /// </summary>
        protected override bool formatIsValid()
        {
            return true;
        }

        private static readonly Dictionary<int, string> partsIdCode =
            new Dictionary<int, string>
                {
                        {1, "8"},
                        {2, "8.1"},
                        {3, "9"},
                        {4, "9.1"},
                        {5, "10"},
                        {6, "11"},
                        {7, "12"},
                };
    }

    /// <summary>
    /// Book built for KeyTemplate prefix 71; it reads its rows in its own execute.
    /// </summary>
    public class nds_1083_Part_2 : NDS_1083
    {

        public nds_1083_Part_2(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// This helper gets none of the parsing callbacks that the other subclasses wire in.
        /// </summary>
        protected override BookHelper createBookHelper()
        {
            return new Helpers.NdsHelper_Part2();
        }
        public override bool execute()
        {
            const int formIndex = 0; //часть 2

            var result = false;
            var nfo = BH.bookInfos[formIndex];

            // Clearing happens before any row is added, so the new pages are never mixed with data
            // that is about to be cleared.
            clearParts(int.Parse(keyDynRow.Substring(0, 2))); //first part

            var rows = this.RowsByDescriptorIndex(formIndex); //разбираем часть 2

            rows.ForEach(
                r =>
                    {
                        // Only cells that hold a value are passed, and they are matched against
                        // nfo.crts; every page gets an empty string as the third argument.
                        newPage(r.OfType<Cell>().Where(cellHasValue).ToList(), nfo.crts, "");
                        // result becomes true after the first row, so a sheet with no rows returns
                        // false.
                        result = true;
                    });
            assignErrorMessages();
            return result;
        }

    }

    public sealed class nds_1083_8 : NDS_1083
    {

        public nds_1083_8(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// Hands the base class's parsing methods to the helper as callbacks; nds_1083_81,
        /// nds_1083_9, nds_1083_91 and nds_1083_10 wire the same six.
        /// </summary>
        protected override BookHelper createBookHelper()
        {
            return new Helpers.NdsBookHelper_8
                       {
                           onNumDat = numDat,
                           onInnKpp = innKpp,
                           onMultNumDat = multNumDat,
                           onMoneyOnlyCode = moneyOnlyCode,
                           onMultDate = multDate,
                           onMultNum = multNum
                       };
        }
    }
    public sealed class nds_1083_81 : NDS_1083
    {

        public nds_1083_81(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        protected override BookHelper createBookHelper()
        {
            return new Helpers.NdsBookHelper_8_1
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyOnlyCode = moneyOnlyCode,
                onMultDate = multDate,
                onMultNum = multNum
            };
        }
    }
    public sealed class nds_1083_9 : NDS_1083
    {

        public nds_1083_9(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        protected override BookHelper createBookHelper()
        {
            return new Helpers.NdsBookHelper_9
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyOnlyCode = moneyOnlyCode,
                onMultDate = multDate,
                onMultNum = multNum
            };
        }
    }
    public sealed class nds_1083_91 : NDS_1083
    {

        public nds_1083_91(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        protected override BookHelper createBookHelper()
        {
            return new Helpers.NdsBookHelper_9_1
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyOnlyCode = moneyOnlyCode,
                onMultDate = multDate,
                onMultNum = multNum
            };
        }
    }
    public sealed class nds_1083_10 : NDS_1083
    {

        public nds_1083_10(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        protected override BookHelper createBookHelper()
        {
            return new Helpers.NdsBookHelper_10
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyOnlyCode = moneyOnlyCode,
                onMultDate = multDate,
                onMultNum = multNum
            };
        }
    }
    public sealed class nds_1083_11 : NDS_1083
    {

        public nds_1083_11(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        protected override BookHelper createBookHelper()
        {
            // Unlike the books wired above, this helper takes moneyNameCode in place of
            // moneyOnlyCode.
            return new Helpers.NdsBookHelper_11
            {
                onNumDat = numDat,
                onInnKpp = innKpp,
                onMultNumDat = multNumDat,
                onMoneyNameCode = moneyNameCode,
                onMultDate = multDate,
                onMultNum = multNum
            };
        }
    }
    public class nds_1083_12 : NDS_1083
    {

        public nds_1083_12(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        protected override BookHelper createBookHelper()
        {
            // Only innKpp is wired here.
            return new Helpers.NdsBookHelper_12
            {
                onInnKpp = innKpp
            };
        }
    }
}
