/*
 * Fills the sheets of a FATCA Excel template from the document held by docMan. It writes one
 * sender row first. For each dynamic page it then writes either an individual client row, or an
 * organisation row plus that organisation's beneficiary rows, and finally the grouped-account
 * rows. insertData drives this flow and sets the pageIndex field before each page; cellValue,
 * cellValues, getTin and getCountryCode all read that field, so they return data for whichever
 * page was set last. The nil-report flag is set while the sender row is built, and it decides
 * whether the client and account sheets are written at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Exchange.Excel.ExcelReport;

namespace DrasaVex.Client.Exchange.Excel.Templates.FATCA
{
    sealed public class FatcaData : SharedData
    {
        private static readonly int lenBenefitors = 15 - 4;
        private static readonly int lenFL = 29;
        private static readonly int lenYL = 28;
        private static readonly int lenAccounts = 6;
        const string yes = "yes";

        ExcelRepParams rp;

        int pageIndex;

        /// <summary>
        /// Accepts only writers whose name appears in FatcaReport.sheetNames; each name passed to
        /// WriterByName in insertData is an entry of that list.
        /// </summary>
        override protected bool needThisWriter(Common.Templater.dataWriter dw)
        {
            return FatcaReport.sheetNames.Contains(dw.writerName);
        }

        public FatcaData(ExcelRepParams rp)
            : base(rp.docFormNum, rp.docID)
        {
            this.rp = rp;
        }

        public override void insertData()
        {
            var wrIndiv = WriterByName("Клиент-физ. лицо (Individual)");
            var wrOrg = WriterByName("Клиент-юр. лицо (Organisation)");
            var wrBeni = WriterByName("Часть III - Бенефициары");
            var wrAcc = WriterByName("Часть V  Сгруппированные счета");

            var aboutSenderWriter = WriterByName("Об Отправителе");

            var noIndiv = 0;
            var noOrg = 0;

            var pageIndexess = docMan.getDynamicPagesIndexes("010000000000");
            // The progress block has one step for the sender row plus one step per page;
            // finallProgressBlock closes it even when the nil-report branch skips the page steps.
            setBrogressBlock(1+pageIndexess.Count());

            // This must run before the _isNilReport check below, because aboutSender calls
            // isNilReport, which is the only place that flag is assigned.
            aboutSenderWriter.WriteRow(aboutSender());

            if (!_isNilReport)
            {
                foreach (var xx in pageIndexess)
                {
                    // Stored in the field so the cell helpers read this page; for example, pages 0
                    // and 3, one individual and one not, give one individual row numbered 1 and
                    // one organisation row numbered 1.
                    pageIndex = xx;
                    if (isFL("010000500003"))
                    {
                        wrIndiv.WriteRow(assignFL(++noIndiv));
                    }
                    else
                    {
                        // Individuals and organisations are numbered separately, each starting at
                        // 1; the organisation number is also written into each of its beneficiary
                        // rows, which links them.
                        noOrg++;
                        wrOrg.WriteRow(assignYL(noOrg));
                        wrBeni.WriteRows(assignBenefitors(noOrg));
                    }
                    stepProgressBlock();
                }

                wrAcc.WriteRows(groupedAcc());
            }
            finallProgressBlock();
        }

        private bool isFL(string cellKey)
        {
            var value = docMan.getStaticRowCellValue(cellKey, pageIndex);
            return isIndividual(value);
        }

        private bool isIndividual(string value)
        {
            // This is an exact, case-sensitive match: null, or "individual" in lower case, is
            // treated as not an individual.
            return "Individual" == value;
        }

        /// <summary>
        /// Yields one row per dynamic beneficiary row of the current page; pageIndex is read only
        /// when the sequence is enumerated, so the rows come from this page only if they are
        /// enumerated before pageIndex changes.
        /// </summary>
        IEnumerable<string[]> assignBenefitors(int noYL)
        {
            foreach (var xx in docMan.getDynamicRowsIndexes("010001600000", pageIndex))
            {
                var ssFLIndividual = cellValue(xx, "010001600001");
                // The third column takes the key ending 0003 when the type cell is exactly
                // "Individual", and the key ending 0002 otherwise.
                yield return createStr(
                    noYL.ToString(),
                    ssFLIndividual,
                    isIndividual(ssFLIndividual) ? cellValue(xx, "010001600003") : cellValue(xx, "010001600002"),
                    cellValue(xx, "010001600004"),
                    cellValue(xx, "010001600005"),
                    cellValue(xx, "010001600006"),
                    cellValue(xx, "010001600007"),
                    cellValue(xx, "010001600008"),
                    cellValue(xx, "010001600009"),
                    cellValue(xx, "010001600010"),
                    cellValue(xx, "010001600011")
                );
            }
        }

        /// <summary>
        /// Reads a cell of a dynamic row on the current page; the overload below reads a static
        /// cell of the same page.
        /// </summary>
        private string cellValue(int rowIdx, string cellKey)
        {
            return docMan.getDynaRowCellValue(cellKey, rowIdx, pageIndex);
        }

        private string cellValue(string cellKey)
        {
            return docMan.getStaticRowCellValue(cellKey, pageIndex);
        }

        private string[] assignFL(int noFL)
        {
            // The argument order here sets the column order of the individual sheet; getTin(1)
            // must come before getTin(2), since C# evaluates arguments left to right.
            var results = createStr(
            noFL.ToString(),
            cellValue("010011700003"),
            cellValue("010000700002"),
            nationalityCodes(),
            cellValue("010001100002"),
            getTin(1),
            getTin(2),
            getCountryCode(),
            cellValue("010011900003"),
            cellValue("010000900002"),
            cellValue("010010800002"),
            cellValue("010000800002"),
            cellValue("010010900003"),
            cellValue("010002600002"),
            cellValue("010012600002"),
            cellValue("010002700003"),
            cellValue("010002800002"),
            cellValue("010002900003"),
            cellValue("010012900002"),
            cellValue("010003000002"),
            cellValue("010003200002"),
            cellValue("010003400002"),
            cellValue("010003600002"),
            cellValue("010006700003"),
            cellValue("010006800002"),
            cellValue("010006900002"),
            cellValue("010010000002"),
            cellValue("010009800002"),
            cellValue("010009700002")
            );
            return results;
        }

        private string[] assignYL(int noYL)
        {
            // Same shape as assignFL, with different leading columns; every key from the city
            // onward is shared with the individual row.
            var results = createStr(
            noYL.ToString(),
            cellValue("010002000003"),
            cellValue("010010600003"),
            cellValue("010000600002"),
            getTin(1),
            getTin(2),
            getCountryCode(),
            cellValue("010011900003"),
            cellValue("010000900002"),
            cellValue("010010800002"),
            cellValue("010000800002"),
            cellValue("010010900003"),
            cellValue("010002600002"),
            cellValue("010012600002"),
            cellValue("010002700003"),
            cellValue("010002800002"),
            cellValue("010002900003"),
            cellValue("010012900002"),
            cellValue("010003000002"),
            cellValue("010003200002"),
            cellValue("010003400002"),
            cellValue("010003600002"),
            cellValue("010006700003"),
            cellValue("010006800002"),
            cellValue("010006900002"),
            cellValue("010010000002"),
            cellValue("010009800002"),
            cellValue("010009700002")
            );
            return results;
        }
        private string nationalityCodes()
        {
            // Joins all values with ";"; with no dynamic rows the result is an empty string.
            return string.Join(";", cellValues("010001000003"));
        }

        /// <summary>
        /// Lazy, so pageIndex is read at enumeration; the string.Join callers enumerate at once, on
        /// the page that is current.
        /// </summary>
        private IEnumerable<string> cellValues(string cellCode)
        {
            foreach (var dynIdx in docMan.getDynamicRowsIndexes(cellCode, pageIndex))
            {
                var cellValue = docMan.getDynaRowCellValue(cellCode, dynIdx, pageIndex);
                yield return cellValue;
            }
        }

        private string getTin(int idx)
        {
            // Calling with 1 rebuilds both TIN lists for the current page into the tins field and
            // returns the first; calling with 2 only returns the stored second list, so it must
            // follow getTin(1) on the same page.
            if (1 == idx)
            {
                tins = new string[2];
                tins[0] = string.Join(";", cellValues("010001200002"));
                tins[1] = string.Join(";", cellValues("010001200004"));
            }
            return tins[idx - 1];
        }

        private string getCountryCode()
        {
            return string.Join(";", cellValues("010001300003"));
        }

        private string[] tins;

        private IEnumerable<string[]> groupedAcc()
        {
            var x = 0;

            // Accounts are not per page: the indexes span the whole document, and numbering runs
            // 1, 2, 3 across all of them.
            foreach (var indx in docMan.getDynaIndexes("020000000000"))
            {
                yield return createStr(
                  (++x).ToString(),
                  extractCellValue("020000200003", indx),
                  extractCellValue("020000900002", indx),
                  extractCellValue("020001000002", indx),
                  extractCellValue("020001100002", indx),
                  extractCellValue("020001200003", indx)
                );
            }
        }

        private string extractCellValue(string cellKey, int idx)
        {
            // In byCol mode the index is passed as the page with row 0, otherwise as the row with
            // page 0; for example, idx 2 reads (row 0, page 2) or (row 2, page 0).
            return rp.turnMode == TurnOver.byCol
               ? docMan.getDynaRowCellValue(cellKey, 0, idx)
               : docMan.getDynaRowCellValue(cellKey, idx, 0);
        }

        private string[] aboutSender()
        {
            // The last column is the nil-report marker, and computing it here also sets
            // _isNilReport.
            return createStr(
                cv("600000500003"),
                cv("700010800003"),
                cv("700000300002"),
                cv("700002600003"),
                cv("700000700002"),
                cv("700000600003"),
                cv("700011100003"),
                cv("700000500002"),
                cv("700001200002"),
                cv("700000400002"),
                cv("700001300003"),
                isNilReport());
        }

        //--- get template cell value
        private string cv(string cellKey)
        {
            // Page -1 is passed for these sender cells instead of a client page index.
            return docMan.getStaticRowCellValue(cellKey, -1);
        }

        private string isNilReport()
        {
            var cellValue = cv("600000100003");
            // Only the exact lowercase "yes" counts, and the column receives either "yes" or an
            // empty string.
            _isNilReport = yes == cellValue;
            return _isNilReport ? yes : string.Empty;
        }

        bool _isNilReport;
    }
}
