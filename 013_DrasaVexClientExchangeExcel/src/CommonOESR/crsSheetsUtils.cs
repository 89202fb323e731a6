/*
 * Produces the row sequence for a document according to its form. For form 777 it loads the sheet
 * list from the store, fetches cells in batches of sheets and creates one Row777 subclass per
 * sheet that has cells. For form 716 it reads dynamic page indexes from DocMan and creates one
 * Row716 subclass per page. The version string chooses the subclass. Both sequences are lazy
 * iterators, so batches are fetched only as the caller enumerates, and the held list or indexes
 * are released once enumeration reaches the end.
 */
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Massive;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.CommonOESR
{
    public class CrsSheetsUtils {
        private Guid docID;
        private string docFormNum;
        private DocMan docMan;
        private Action<IProgressBlock> progressAction;
        CrsSheetList sheetList;
        IEnumerable<int> dynaPagesIndexes;

        /// <summary>
        /// maxCount is the sheet count for 777 and the dynamic page count for 716; any other form
        /// gives null and 0.
        /// </summary>
        public static IEnumerable<crsRow> getAllRows(string docFormNum, Guid docID, out int maxCount, DocMan docMan = null, string version = "4") {
            if ("777".Equals(docFormNum)) {
                var gtr = new CrsSheetsUtils(docID);
                maxCount = gtr.sheetList.Sheets.Count;
                return gtr.extractRows777(version);
            }
            if ("716".Equals(docFormNum)) {
                var gtr = new CrsSheetsUtils(docID, docMan);
                maxCount = gtr.dynaPagesIndexes.Count();
                return gtr.extractRows716(version);
            }

            maxCount = 0;
            return null;
        }

        /// <summary>
        /// Takes the key's characters 0-1, 4-6 and 10-11 as numbers, which drops leading zeros. For
        /// example, 010005300012 gives 1:53:12, then 1:53:12:3:2 with page 3 and row 2, and
        /// 1:53:12::2 with row 2 and no page. The key needs at least 12 characters.
        /// </summary>
        public static string crsCellKey(string b2wCellKey, int pageNo = -1, int rowNo = -1) {
            var blockCode = int.Parse(b2wCellKey.Substring(0, 2));
            var sectionCode = int.Parse(b2wCellKey.Substring(4, 3));
            var fieldCode = int.Parse(b2wCellKey.Substring(10, 2));

            var pageAddress = string.Format("{0}:{1}:{2}", blockCode, sectionCode, fieldCode);
            var rowAddress = rowNo > 0 ? ":" + rowNo : string.Empty;
            var pageAP = pageNo > 0 ? ":" + pageNo : rowNo > 0 ? ":" : string.Empty;
            return pageAddress + pageAP + rowAddress;
        }

        private CrsSheetsUtils(Guid docID, DocMan docMan) {
            this.docID = docID;
            this.docMan = docMan;
            progressAction = progressAction;
            dynaPagesIndexes = docMan.getDynamicPagesIndexes("010000000000");
        }

        /// <summary>
        /// Loads the whole sheet list at construction, so getAllRows queries the store before any
        /// row is enumerated.
        /// </summary>
        private CrsSheetsUtils(Guid docID) {
            this.docID = docID;
            progressAction = progressAction;
            this.sheetList = SelectCrsDocCommand.Execute(this.docID);
        }

        /// <summary>
        /// Clamps the last index to the list, fetches cells for the range between the two sheets'
        /// ids with one command, and groups them into lists keyed by sheet id.
        /// </summary>
        private Dictionary<int, List<CrsCell>> getPortionCrsSheetCells(int firstSheetIdx, int lastSheetIdx) {
            lastSheetIdx = Math.Min(lastSheetIdx, sheetList.Sheets.Count - 1);
            var lastSheetID = sheetList.Sheets[lastSheetIdx].Id;
            var firstSheetID = sheetList.Sheets[firstSheetIdx].Id;
            var lst = GetCrsListCommand.Execute(docID, firstSheetID, lastSheetID);
            var dict = lst.Rows.Select(s => new CrsCell {
                SheetId = s.GetInt32("sheetId"),
                CellKey = s.GetString("cellKey"),
                CellValue = s.GetString("cellValue")
            }).GroupBy(x => new { x.SheetId }).Select(group => new { Key = group.Key.SheetId, Group = group.ToList() }).ToDictionary(k => k.Key, v => v.Group);
            return dict;
        }

        private IEnumerable<crsRow> extractRows777(string version) {

            var createRow777 =
                "7".Equals(version) ? new Row777.CreateRow777((SheetNo, crsCells) => new Row777_7(SheetNo, crsCells))
                : "6".Equals(version) ? new Row777.CreateRow777((SheetNo, crsCells) => new Row777_6(SheetNo, crsCells))
                : "5".Equals(version) ? new Row777.CreateRow777((SheetNo, crsCells) => new Row777_5(SheetNo, crsCells))
                : "4".Equals(version) ? new Row777.CreateRow777((SheetNo, crsCells) => new Row777_4(SheetNo, crsCells))
                : null;

            var cnt = this.sheetList.Sheets;
            if (cnt.Any()) {
                // Each batch spans from startIdx to 2000 + startIdx, clamped to the list. For 4500
                // sheets the batches are 0-2000, 2001-4001 and 4002-4499.
                var first = 2000;
                for (var startIdx = 0; startIdx < cnt.Count;) {
                    int last = first + startIdx;
                    last = Math.Min(last, sheetList.Sheets.Count - 1);
                    var dict = getPortionCrsSheetCells(startIdx, last);
                    for (var idx = startIdx; idx <= last; idx++) {
                        // Matches dictionary entries to sheets by sheet id; a sheet without
                        // stored cells gives no row.
                        var cur = cnt[idx];
                        List<CrsCell> cells;
                        if (dict.TryGetValue(Convert.ToInt32(cur.Id), out cells))
                            yield return createRow777(cur.NumSheet, cells);
                    }
                    startIdx = last + 1;
                }
            }
            sheetList = null;
            yield break;
        }

        private IEnumerable<crsRow> extractRows716(string version) {
            // Only versions 7, 6, 5 and 4 map to a factory.
            var createRow716 = "7".Equals(version) ? new Row716.CreateRow716(newRow716_7)
                             : "6".Equals(version) ? new Row716.CreateRow716(newRow716_6)
                             : "5".Equals(version) ? new Row716.CreateRow716(newRow716_5) : "4".Equals(version) ? new Row716.CreateRow716(newRow716_4) 
                             : null;

            foreach (var SheetNo in dynaPagesIndexes) {
                yield return createRow716(SheetNo, docMan);
            }
            dynaPagesIndexes = null;
            yield break;
        }

        /// <summary>
        /// These factories ignore their DocMan argument and pass the instance's docMan field;
        /// extractRows716 passes that same field, so both refer to one object.
        /// </summary>
        Row716 newRow716_7(int SheetNo, DocMan crsCells) => new Row716_7(SheetNo, docMan);
        Row716 newRow716_6(int SheetNo, DocMan crsCells) => new Row716_6(SheetNo, docMan);
        Row716 newRow716_5(int SheetNo, DocMan crsCells) => new Row716_5(SheetNo, docMan);
        Row716 newRow716_4(int SheetNo, DocMan crsCells) => new Row716_4(SheetNo, docMan);
    }
}
