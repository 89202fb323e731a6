/*
 * Reads a multi-sheet Excel workbook through the TemplateImporter base and writes its cells into
 * the database as fixed cells, dynamic rows and per-row pages. execImport opens the file and lets
 * the caller's dialog pick options. It then runs execute and saves only when execute reports
 * success. execute visits the sheet descriptors in tag order and hands each sheet's rows to one
 * loader. The loaders for tags 4 and 7 also collect, per row, a set of field values keyed by a
 * code column into dict_11 and dict_21; the loaders for tags 5, 6 and 8 look those sets up by
 * their own column A value and copy them onto each new page under remapped keys, so those sheets
 * depend on the earlier ones being loaded first.
 */
namespace DrasaVex.Client.Exchange.Excel.MGK
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DocumentFormat.OpenXml.Packaging;
    using Microsoft.Practices.ObjectBuilder2;
    using DrasaVex.Core.Utils;
    using DocumentFormat.OpenXml.Spreadsheet;
    using DrasaVex.Client.Exchange.Excel.Common;
    using DrasaVex.Client.Main.Common;

    /// <summary>
    /// An instance keeps per-run state in the fields below, and dict_11 and dict_21 are never
    /// cleared, so one instance serves one import.
    /// </summary>
    public class MgkCashFlow_1112552: TemplateImporter
    {
        /// <summary>
        /// Taken from the dialog's clearPart flag; when true, execute erases several parts before
        /// loading anything.
        /// </summary>
        private bool clearBeforeLoad;
        private MgkCashFlow_1112552_Helper _helper;

        /// <summary>
        /// Page number returned by newPage for the current row of the tag 6 sheet; reset to -1 when
        /// that sheet starts.
        /// </summary>
        private int currPageNo_13;

        /// <summary>
        /// Page that continuation rows of the tag 5 sheet attach to; -1 until a row with a value in
        /// column A opens a page.
        /// </summary>
        private int currPageNo_12=-1;

        /// <summary>
        /// Same role as currPageNo_12, for the tag 8 sheet.
        /// </summary>
        private int currPageNo22;

        private readonly Dictionary<string, Dictionary<string, string>> dict_21;
        /// <summary>
        /// Maps the code from column S of each tag 4 row to that row's values keyed by source cell
        /// key; read by setCellValues_12 and setCellValues_13.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> dict_11;
        
        /// <summary>
        /// Values of the tag 7 row being loaded; a fresh set exists only between beforeNewPage21
        /// and afterNewPage21, otherwise null.
        /// </summary>
        private Dictionary<string, string> curr_dict_21;
        /// <summary>
        /// Values of the tag 4 row being loaded; a fresh set exists only between beforeNewPage11
        /// and afterNewPage11, otherwise null.
        /// </summary>
        private Dictionary<string, string> curr_dict_11;
        /// <summary>
        /// Code of the tag 4 row being loaded, set by newDict11; left empty, the row is not stored.
        /// </summary>
        private string curr_dict_11_code;
        /// <summary>
        /// Code of the tag 7 row being loaded, set by newDict21; left empty, the row is not stored.
        /// </summary>
        private string curr_dict_21_code;

        /// <summary>
        /// Column A value of the latest tag 8 page, used as the dict_21 lookup key.
        /// </summary>
        private string currPageMediaID;
        /// <summary>
        /// Column A value of the latest tag 5 page, used as the dict_11 lookup key.
        /// </summary>
        private string curAccNo12;
        /// <summary>
        /// Column A value of the latest tag 6 page, used as the dict_11 lookup key.
        /// </summary>
        private string curAccNo_13;

        /// <summary>
        /// Main entry for import PP8250 (Excel)
        /// </summary>
        /// <param name="Rp"></param>
        /// <param name="importDialog"></param>
        /// <returns></returns>
        public static bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog)
        {
            // Stays null when the workbook cannot be opened or the dialog is dismissed, so callers
            // can tell a run that never started from one that returned false.
            bool? allOk = null;

            FileStream fs;
            SpreadsheetDocument xlDoc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out fs);

            if (xlDoc != null && fs != null && fs.CanRead)
            {
                try
                {
                    var imp = new MgkCashFlow_1112552(xlDoc, Rp);

                    var ds = new DialogSetting { xlFileName = Rp.fileNames.First(), OwnerForm = Rp.mainMenuForm, activeKey = Rp.activeKey };

                    imp.assignDialogSetting(ds);

                    if (importDialog(ds))
                    {
                        imp.getFromDialogSetting(ds);
                        allOk = imp.execute();
                        // Saving happens only when execute loaded at least one sheet with rows.
                        if (allOk.Value)
                            imp.saveImport();
                    }
                }
                finally
                {
                    // Both are released even when the dialog or the import throws; the exception
                    // still propagates.
                    fs.Dispose();
                    xlDoc.Dispose();
                }
            }
            return allOk;
        }

        public MgkCashFlow_1112552(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) 
        {
            dict_11 = new Dictionary<string, Dictionary<string, string>>();
            dict_21 = new Dictionary<string, Dictionary<string, string>>();
        }

        protected override sheetDescriptor[] setSheetDescriptors() => MgkCashFlow_1112552_Helper.shDescriptors;


        public override void assignDialogSetting(DialogSetting ds)
        {
            base.assignDialogSetting(ds);
            ds.descXlBooks = sheetDescriptors;

            // Copies the helper's tab and sheet name lists into the dialog for display.
            MgkCashFlow_1112552_Helper.tabNames.ForEach(ds.b2nTabNames.Add);
            MgkCashFlow_1112552_Helper.xlSheetNames.ForEach(ds.xlSheetNames.Add);
        }

        public override void getFromDialogSetting(DialogSetting ds)
        {
            base.getFromDialogSetting(ds);
            clearBeforeLoad = ds.clearPart;
        }

        /// <summary>
        /// Accepts every workbook; no layout check is made here.
        /// </summary>
        protected override bool formatIsValid()
        {
            return true;
        }

        private MgkCashFlow_1112552_Helper createHelper()
        {
            return new MgkCashFlow_1112552_Helper();
        }

        /// <summary>
        /// Built on first read and reused afterwards.
        /// </summary>
        protected MgkCashFlow_1112552_Helper H
        {
            get
            {
                if (null == this._helper)
                {
                    this._helper = this.createHelper();
                }
                return this._helper;
            }
        }

        public override bool execute()
        {
            bool done = false;

            // Clearing runs once, before any sheet is read; the numbers are part identifiers
            // handed to the base class.
            if (clearBeforeLoad)
                clearParts(60, 5, 6, 70, 1, 2, 3, 4);

            // Tags are sorted as strings and parsed as integers below; the order matters because
            // the tag 4 and tag 7 sheets fill dict_11 and dict_21, which the tag 5, 6 and 8 sheets
            // read, and for single-digit tags string and numeric order agree.
            foreach (var sD in sheetDescriptors.OrderBy(o => o.tag))
            {
                var rows = xlRowsBySheetName(sD.Name, sD.startRowNo, sD.lastRowNo);
                // A sheet with no rows in its range is skipped and does not count towards the
                // result.
                if (!rows.Any()) // no data for this sheet
                    continue;
                // int.Parse throws on a tag that is not an integer; a numeric tag with no case
                // below loads nothing but still sets done.
                switch (int.Parse(sD.tag))
                {
                    case 1:
                        loadCommon(rows);
                        break;
                    case 2:
                        loadResidents(rows);
                        break;
                    case 3:
                        loadNonResidents(rows);
                        break;
                    case 4:
                        loadP_1_1(rows);
                        break;
                    case 5:
                        loadP_1_2(rows);
                        break;
                    case 6:
                        loadP_1_3(rows);
                        break;
                    case 7:
                        loadP_2_1(rows);
                        break;
                    case 8:
                        loadP_2_2(rows);
                        break;

                }
                done = true;
            }
            return done;
        }


        private void loadCommon(IEnumerable<Row> rows)
        {
            // For each row, takes the first cell whose column reference starts with B, or null
            // when there is none, so the list has exactly one entry per row before fullRefJunction
            // pairs it with the helper's common descriptors.
            IList<Cell> cells = rows.Select
            (r => r.OfType<Cell>().FirstOrDefault( c => c.fullColumnReference().StartsWith("B"))).ToList();

            var cts = fullRefJunction(cells, MgkCashFlow_1112552_Helper.getCommon());

            cts.ForEach(ct => CellDataToDB(ct));
        }

        private void loadResidents(IEnumerable<Row> rows)
        {

            var R = MgkCashFlow_1112552_Helper.getResidents();
            rows.ForEach(r => writeDynRow(r, R));
        }

        private void writeDynRow(Row R, ColRefDBType[] crts, int pageNo = 0)
        {
            // The dynamic-row code is the first seven characters of the first descriptor's key; an
            // empty descriptor array or a key shorter than seven characters throws.
            var code = crts.First().cellKey.Substring(0, 7);

            // A row whose cells are all empty adds nothing.
            var cells = R.OfType<Cell>().Where(cellHasValue).ToList();
            if (cells.Any())
            {
                writeNewDynaRow(code, cells, crts, pageNo);
            }
        }

        private void loadNonResidents(IEnumerable<Row> rows)
        {
            var R = MgkCashFlow_1112552_Helper.getNonResidents();
            rows.ForEach(r => writeDynRow(r, R));
        }

        private void loadP_1_1(IEnumerable<Row> rows)
        {
            var crts = getP11();
            foreach (var row in rows)
            {
                // Each row is bracketed so that the updDict11 and newDict11 callbacks from getP11
                // fill a fresh curr_dict_11 and curr_dict_11_code, which afterNewPage11 then
                // stores.
                beforeNewPage11();
                newPage(row.OfType<Cell>().Where(cellHasValue).ToList(), crts, "");
                afterNewPage11();
            }
        }

        private void beforeNewPage11()
        {
            curr_dict_11_code = string.Empty;
            curr_dict_11 = new Dictionary<string, string>();
        }

        private void afterNewPage11()
        {
            // A row is kept only when column S gave a code and at least one tracked column had a
            // value; Dictionary.Add throws if two rows carry the same code.
            if (!string.IsNullOrEmpty(curr_dict_11_code) && curr_dict_11.Any())
            {
                dict_11.Add(curr_dict_11_code, curr_dict_11);
            }
            // With the set cleared, later updDict11 calls change nothing, since updDSS ignores a
            // null set.
            curr_dict_11 = null;
        }

        private void loadP_1_2(IEnumerable<Row> rows)
        {
            var crts = getP_1_2();
            // Columns A to F form the page header; the other four groups are chosen by key prefix,
            // so columns G and L, which appear under two keys each, feed both of their groups.
            var colsPage = crts.Where(p=> p.colRef.First() <= 'F').ToArray();
            var colsTrans = crts.Where(p => p.cellKey.StartsWith("01000090000")).ToArray();
            var colsLeg1 = crts.Where(p => p.cellKey.StartsWith("01000160000")).ToArray();
            var colsEffDate = crts.Where(p => p.cellKey.StartsWith("01000120000")).ToArray();
            var colsLeg2 = crts.Where(p => p.cellKey.StartsWith("01000190000")).ToArray();

            cellType extT = null;
            cellType extP = null;

            // -1 marks that no page is open yet; rows before the first non-empty column A are
            // passed page -1.
            currPageNo_12 = -1;
            foreach (var row in rows)
            {
                var cells = row.OfType<Cell>().Where(cellHasValue).ToList();
                var A = extractColumnValue(cells, "A");
                if (!string.IsNullOrEmpty(A))
                {
                    // A value in column A starts a new page: the header columns go to newPage,
                    // setCellValues_12 copies the dict_11 values matching the column A value, and
                    // the carried G and L cells are dropped so they never reach another page.
                    currPageNo_12 =  newPage(cells, colsPage, "");
                    setCellValues_12();
                    extT=extP=null;
                }
                IList<cellType> cts = getJunction(cells, colsTrans);
                if (cts.Any())
                {
                    newDynRowFromCellTypes(cts, currPageNo_12);
                }

                // Only pairs whose cell has a value are kept, so a row with nothing in G, I, J or
                // K adds no row for this group.
                cts = getJunction(cells, colsLeg1).Where(j=>cellHasValue(j.c)).ToList();
                if (cts.Any())
                {
                    var ct = cts.FirstOrDefault(j => "G" == j.p.colRef);
                    if (null != ct)
                    {
                        extT = ct;
                    }
                    else
                    {
                        if (null != extT)
                            cts.Insert(0, extT);
                    }
                    newDynRowFromCellTypes(cts, currPageNo_12);
                }

                cts = getJunction(cells, colsEffDate);
                if (cts.Any())
                {
                    newDynRowFromCellTypes(cts, currPageNo_12);
                }

                cts = getJunction(cells, colsLeg2).Where(j=>cellHasValue(j.c)).ToList();

                if (cts.Any())
                {
                    // Same carry-over as the previous group, with column L and extP.
                    var ct = cts.FirstOrDefault(j => "L" == j.p.colRef);
                    if (null != ct)
                    {
                        extP = ct;
                    }
                    else
                    {
                        if (null != extP)
                            cts.Insert(0, extP);
                    }
                    newDynRowFromCellTypes(cts, currPageNo_12);
                }
            }
        }

        private void loadP_1_3(IEnumerable<Row> rows)
        {
            currPageNo_13 = -1;
            var crts = getP_1_3();
            foreach (var row in rows)
            {
                // Every row of this sheet opens its own page.
                currPageNo_13 = newPage(row.OfType<Cell>().Where(cellHasValue).ToList(), crts, "");
                // Runs right after newPage so that curAccNo_13, set from column A by
                // getCurAccNo_13, selects the dict_11 entry for this page.
                setCellValues_13();
            }
        }

        private void loadP_2_1(IEnumerable<Row> rows)
        {
            var crts = getP_2_1();
            foreach (var row in rows)
            {
                // Same per-row bracket as the tag 4 sheet, filling dict_21 keyed by column I.
                beforeNewPage21();
                newPage(row.OfType<Cell>().Where(cellHasValue).ToList(), crts, "");
                afterNewPage21();
            }
        }

        private void beforeNewPage21()
        {
            curr_dict_21_code = string.Empty;
            curr_dict_21 = new Dictionary<string, string>();
        }

        private void afterNewPage21()
        {
            if (!string.IsNullOrEmpty(curr_dict_21_code) && curr_dict_21.Any())
            {
                dict_21.Add(curr_dict_21_code, curr_dict_21);
            }
            curr_dict_21 = null;
        }


        private void loadP_2_2(IEnumerable<Row> rows)
        {
            currPageNo22 = -1;
            var crts = getP_2_2();
            var colsPage = crts.Where(p => p.colRef.First() <= 'F').ToArray();
            var colsLeg1 = crts.Where(p => "GH".Contains(p.colRef.First())).ToArray();
            var colsLeg2 = crts.Where(p => "IJ".Contains(p.colRef.First())).ToArray();

            foreach (var row in rows)
            {
                var cells = row.OfType<Cell>().Where(cellHasValue).ToList();
                var A = extractColumnValue(cells, "A");
                // A value in column A starts a new page, and setCellValues22 then copies the
                // dict_21 values stored under that value.
                if (!string.IsNullOrEmpty(A))
                {
                    currPageNo22 =  newPage(cells, colsPage, "");
                    setCellValues22();
                }
                IList<cellType> cts = getJunction(cells, colsLeg1);
                if (cts.Any())
                {
                    newDynRowFromCellTypes(cts, currPageNo22);
                }
                cts = getJunction(cells, colsLeg2);
                if (cts.Any())
                {
                    newDynRowFromCellTypes(cts, currPageNo22);
                }

            }
        }


        /// <summary>
        /// Column S (newDict11) supplies the row's code and columns A, B, C, N, Q, R and T
        /// (updDict11) the values stored under it; the other columns only go to the page.
        /// </summary>
        private ColRefDBType[] getP11()
        {
            return new[]{
 crt("A", "700000200002", "", "d", null, updDict11),
 crt("B", "700000700002", "", "d", null, updDict11),
 crt("C", "700001500002", "", "", null, updDict11),
 crt("D", "700002200002"),
 crt("E", "700002300002"),
 crt("F", "700002400002"),
 crt("G", "700002500002"),
 crt("H", "700002600002"),
 crt("I", "700002700002"),
 crt("J", "700002800002"),
 crt("K", "700002900002"),
 crt("L", "700003000002"),
 crt("M", "700003100002"),
 crt("N", "700000400002", "", "", null, updDict11),
 crt("O", "700000500002"),
 crt("P", "700001000002"),
 crt("Q", "700000600002", "", "", null, updDict11),
 crt("R", "700000800002", "", "", null, updDict11),
 crt("S", "700000900002", "", "", null, newDict11),
 crt("T", "700001300002", "", "d", null, updDict11),
 crt("U", "700001400002", "", "d"),
 crt("V", "700001600002", "", "d"),
 crt("W", "700001700002")
            };
        }

        /// <summary>
        /// Creates a value set and registers it in master under code; returns null for an empty
        /// code, and Dictionary.Add throws if the code is already present.
        /// </summary>
        private Dictionary<string, string> newDSS(string code, Dictionary<string, Dictionary<string, string>> master)
        {
            Dictionary<string, string> dss = null;
            if (!string.IsNullOrEmpty(code))
            {
                dss = new Dictionary<string, string>();
                master.Add(code, dss);
            }
            return dss;
        }

        /// <summary>
        /// Skips a null set and empty values; Dictionary.Add throws on a repeated key, which the
        /// distinct keys in getP11 and getP_2_1 avoid within one row.
        /// </summary>
        private void updDSS(Dictionary<string, string> dss, string key, string value)
        {
            if (null != dss && !string.IsNullOrEmpty(value))
            {
                dss.Add(key, value);
            }
        }

        /// <summary>
        /// Records the cell value as the current row's code and returns it unchanged.
        /// </summary>
        private string newDict11(cellType ct)
        {
            var v = extractValue(ct);
            curr_dict_11_code = v;
            return v;
        }

        /// <summary>
        /// Adds the value to the current row's set under the cell's own key and returns it
        /// unchanged.
        /// </summary>
        private string updDict11(cellType ct)
        {
            var v = extractValue(ct);
            updDSS(curr_dict_11, ct.p.cellKey, v);
            return v;
        }
        private string newDict21(cellType ct)
        {
            var v = extractValue(ct);
            curr_dict_21_code = v;
            return v;
        }

        private string updDict21(cellType ct)
        {
            var v = extractValue(ct);
            updDSS(curr_dict_21, ct.p.cellKey, v);
            return v;
        }


        /// <summary>
        /// Column I (newDict21) and columns A, B, C, D, G, H and J (updDict21) play the same roles
        /// as S and the updDict11 columns in getP11.
        /// </summary>
        private ColRefDBType[] getP_2_1()
        {
            return new[]
            {
                crt("A", "030000200002", "", "d", null, updDict21),
                crt("B", "030000700002", "", "d", null, updDict21),
                crt("C", "030001500002", "", "", null, updDict21),
                crt("D", "030000400002", "", "", null, updDict21),
                crt("E", "030000500002"),
                crt("F", "030001000002"),
                crt("G", "030000600002", "", "", null, updDict21),
                crt("H", "030000800002", "", "", null, updDict21),
                crt("I", "030000900002", "", "", null, newDict21),
                crt("J", "030001400002", "", "d", null, updDict21),
                crt("K", "030001600002", "", "d")
            };
        }

        private ColRefDBType[] getP_2_2()
        {
            // currMediaID on column A records the value that links each page of this sheet to
            // dict_21.
            return new[]{
                crt("A", "040002000002","", "", null, currMediaID),
                crt("B", "040000100002"),
                crt("C", "040000300002", "", "n"),
                crt("D", "040000500002", "", "n"),
                crt("E", "040000600002", "", "n"),
                crt("F", "040000400002", "", "n"),
                crt("G", "040000900001"),
                crt("H", "040000900002", "", "n"),
                crt("I", "040001200001"),
                crt("J", "040001200002", "", "n")
            };
        }

        private string currMediaID(cellType ct)
        {
            var v = extractValue(ct);
            currPageMediaID = v;
            return v;
        }

        /// <summary>
        /// Returns null when dictKey is not in master; a null dictKey makes ContainsKey throw.
        /// </summary>
        private Dictionary<string, string> extractDSS(Dictionary<string, Dictionary<string, string>> master, string dictKey)
        {
            Dictionary<string, string> dss = null;
            if (master.ContainsKey(dictKey))
            {
                dss = master[dictKey];
            }
            return dss;
        }


        private void setCellValues22()
        {
            var dict = extractDSS(dict_21, currPageMediaID);
            if (null == dict) return;
            // Each stored key is renamed by map21_22; every key updDict21 can store has a case
            // there, while a key without one would become an empty string, and a second such key
            // would make ToDictionary throw.
            setCellValues(currPageNo22, 0, dict.ToDictionary(k => map21_22(k.Key), v => v.Value));
        }

        /// <summary>
        /// Example: a value from column A of the tag 7 sheet, stored under 030000200002, is written
        /// to 040001400002 on the tag 8 page.
        /// </summary>
        private string map21_22(string cellKey)
        {
            switch (cellKey)
            {
                case "030000200002": return "040001400002";
                case "030000700002": return "040001500002";
                case "030001500002": return "040001600002";
                case "030000400002": return "040001700002";
                case "030000600002": return "040001800002";
                case "030000800002": return "040001900002";
                case "030000900002": return "040002000002";
                case "030001400002": return "040002100002";

                default: return string.Empty;
            }
        }

        private ColRefDBType[] getP_1_2()
        {
            // G and L each appear twice, once per dynamic-row group, so one cell feeds two keys.
            return new[]
           {
                crt("A", "010002600002", "", "", null, getCurAccNo12),
                crt("B", "010000100002"),
                crt("C", "010000300002", "", "n"),
                crt("D", "010000500002", "", "n"),
                crt("E", "010000600002", "", "n"),
                crt("F", "010000400002", "", "n"),
                crt("G", "010000900001"),
                crt("H", "010000900002", "", "n"),
                crt("G", "010001600001"),
                crt("I", "010001600002"),
                crt("J", "010001600003", "", "n"),
                crt("K", "010001600004", "", "n"),
                crt("L", "010001200001"),
                crt("M", "010001200002", "", "n"),
                crt("L", "010001900001"),
                crt("N", "010001900002"),
                crt("O", "010001900003", "", "n")
            };
        }

        /// <summary>
        /// Records the column A value, the key for the dict_11 lookup in setCellValues_12.
        /// </summary>
        private string getCurAccNo12(cellType ct)
        {
            var v = extractValue(ct);
            curAccNo12 = v;
            return v;
        }

        private void setCellValues_12()
        {
            var dict = extractDSS(dict_11, curAccNo12);
            if (null == dict) return;
            // Every key updDict11 stores (columns A, B, C, N, Q, R and T) has a case in map11_12,
            // so the renamed keys stay distinct.
            setCellValues(currPageNo_12, 0, dict.ToDictionary(k => map11_12(k.Key), v => v.Value));
        }

        /// <summary>
        /// Example: column B of the tag 4 sheet, key 700000700002, lands in 010002100002 on the tag
        /// 5 page.
        /// </summary>
        private string map11_12(string cellKey)
        {
            switch (cellKey)
            {
                case "700000200002": return "010002000002";
                case "700000700002": return "010002100002";
                case "700001500002": return "010002200002";
                case "700000400002": return "010002300002";
                case "700000600002": return "010002400002";
                case "700000800002": return "010002500002";
                case "700000900002": return "010002600002";
                case "700001300002": return "010002700002";

                default: return string.Empty;
            }
        }

        private ColRefDBType[] getP_1_3()
        {
            return new[]
           {
                crt("A", "020002200002", "", "", null, getCurAccNo_13),
                crt("B", "020000100002"),
                crt("C", "020000300002", "", "n"),
                crt("D", "020000500002", "", "n"),
                crt("E", "020000600002", "", "n"),
                crt("F", "020000400002", "", "n"),
                crt("G", "020001000002"),
                crt("H", "020001100002"),
                crt("I", "020001200002"),
                crt("J", "020001300002"),
                crt("K", "020001400002"),
                crt("L", "020001500002")
            };
        }

        /// <summary>
        /// Records the column A value, the key for the dict_11 lookup in setCellValues_13.
        /// </summary>
        private string getCurAccNo_13(cellType ct)
        {
            var v = extractValue(ct);
            curAccNo_13 = v;
            return v;
        }

        private void setCellValues_13()
        {
            var dict = extractDSS(dict_11, curAccNo_13);
            if (null == dict) return;
            // Same renaming rule as setCellValues_12, through map11_13.
            setCellValues(currPageNo_13, 0, dict.ToDictionary(k => map11_13(k.Key), v => v.Value));
        }

        /// <summary>
        /// Example: column T of the tag 4 sheet, key 700001300002, lands in 020002300002 on the tag
        /// 6 page.
        /// </summary>
        private string map11_13(string cellKey)
        {
            switch (cellKey)
            {
                case "700000200002": return "020001600002";
                case "700000700002": return "020001700002";
                case "700001500002": return "020001800002";
                case "700000400002": return "020001900002";
                case "700000600002": return "020002000002";
                case "700000800002": return "020002100002";
                case "700000900002": return "020002200002";
                case "700001300002": return "020002300002";

                default: return string.Empty;
            }
        }
    }
}
