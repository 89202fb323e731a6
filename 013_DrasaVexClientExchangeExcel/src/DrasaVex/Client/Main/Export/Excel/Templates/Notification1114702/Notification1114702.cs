/*
 * Reads a five-sheet Excel workbook of clients, accounts and foreign founders and writes its
 * values into DocMan documents, one document per individual row or organisation row. The
 * constructor loads each sheet's rows and splits the organisation sheet into two groups by column
 * C. ImportEnumerator walks AllRows, which sets currentRow and currentWriter, and yields
 * fillDocFromRow for the caller to run against a DocMan before asking for the next item. Each
 * writer pairs the row's cells with a column table of cell keys and handlers. It stores the column
 * A key in _ID and then uses it to pull matching rows from the account and founder sheets into
 * dynamic rows or pages. execImport is a second path that fills one document from the first
 * individual row and saves it.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.Module.Interface;

#endregion

namespace DrasaVex.Client.Main.Export.Excel.Templates.Notification1114702
{
    public class Notification1114702 : TemplateImporter
    {
        /// <summary>
        /// Document-type name checked in founderDulDoc; when a founder's document equals it, the
        /// residence-permit flag cells on that founder's page are set to yes.
        /// </summary>
        private const string vng = "Вид на жительство в РФ";
        /// <summary>
        /// Number of delegates ImportEnumerator will yield: individual rows plus both organisation
        /// groups. Only the single-argument constructor assigns it, so it stays 0 on the execImport
        /// path.
        /// </summary>
        public readonly int RowsCount;
        private readonly IList<Row> flData;
        private readonly IList<Row> ylData;
        /// <summary>
        /// Organisation-sheet rows whose column C is exactly "RU"; writeFounder writes them instead
        /// of writeYurLic, and the constructor removes them from ylData.
        /// </summary>
        private readonly IList<Row> founderData;

        /// <summary>
        /// Account-sheet rows, matched to the current client when column A equals _ID.
        /// </summary>
        private readonly IList<Row> cliAcc;
        /// <summary>
        /// Founder sheets; like cliAcc, they are keyed on column A against _ID.
        /// </summary>
        private readonly IList<Row> ylFounder;
        private readonly IList<Row> flFounder;

        /// <summary>
        /// Set by AllRows and read by fillDocFromRow, so each yielded delegate acts on the row that
        /// is current when it runs, not when it was yielded.
        /// </summary>
        private Row currentRow;
        private Func<Row, bool> currentWriter;

        /// <summary>
        /// Page and row of the WriteData call in progress. Handlers receive only the cellType, so
        /// they read these to put companion values on the same page and row.
        /// </summary>
        private int _internal_idxRow;
        private int _internal_idxPage;
        /// <summary>
        /// Dynamic row index for each identity-document position: entry i is the row for the i-th
        /// ';'-separated item across every document column.
        /// </summary>
        private IList<int> _dulRowIdxs;

        /// <summary>
        /// Column tables, each built on first use by its property and then reused for all later
        /// rows of this instance.
        /// </summary>
        private ColRefDBType[] _partFL;
        private ColRefDBType[] _partACC01;
        private ColRefDBType[] _partYL;
        private ColRefDBType[] _partFounder;
        private ColRefDBType[] _partACCFounder;
        private ColRefDBType[] _accFounderFLPart;
        private ColRefDBType[] _accFounderYLPart;

        /// <summary>
        /// Yields one delegate per row. The caller must invoke each one with a DocMan before moving
        /// on, because advancing the enumerator changes currentRow. The finally block disposes the
        /// stream and workbook when enumeration ends or the enumerator is disposed, so a caller
        /// that stops early should dispose it.
        /// </summary>
        public static IEnumerable<Func<DocMan, bool>> ImportEnumerator(ImportParams ip)
        {
            FileStream tmpFileStream;
            var xlDoc = TryOpenXlDocument(ip.FilePath, out tmpFileStream);
            // A file that can't be opened or read yields nothing and leaves ip.rowCount unchanged;
            // an invalid format below does the same.
            if (null == xlDoc || null == tmpFileStream || !tmpFileStream.CanRead) yield break;

            try
            {
                var tmpl = new Notification1114702(xlDoc);
                if (tmpl.formatIsValid())
                {
                    ip.rowCount = tmpl.RowsCount;
                    // The loop variable is not used; the yielded method reads the row from the
                    // shared currentRow that AllRows has just set.
                    foreach (var row in tmpl.AllRows())
                    {
                        yield return tmpl.fillDocFromRow;
                    }
                }
            }
            finally
            {
                tmpFileStream.Dispose();
                xlDoc.Dispose();
            }
        }


        /// <summary>
        /// Returns true only when the template opens, passes formatIsValid and execute runs. On an
        /// invalid format, FormatErrorMSG reports it and the result is false.
        /// </summary>
        public static bool execImport(ExcelRepParams Rp)
        {
            var ok = false;

            var xlDoc = TryOpenXlDocument(Rp.templatePath, out FileStream tmpFileStream);
            if (null != xlDoc && null != tmpFileStream && tmpFileStream.CanRead)
                try
                {
                    var tmpl = new Notification1114702(xlDoc, Rp);
                    ok = tmpl.formatIsValid();
                    if (ok)
                        ok = tmpl.execute();
                    else
                        FormatErrorMSG(Rp);
                }
                finally
                {
                    tmpFileStream.Dispose();
                    xlDoc.Dispose();
                }
            return ok;
        }


        /// <summary>
        /// Sheet indexes follow setSheetDescriptors: 0 individuals, 1 organisations, 2 accounts, 3
        /// individual founders, 4 organisation founders.
        /// </summary>
        public Notification1114702(SpreadsheetDocument xlDoc) : base(xlDoc)
        {
            flData = RowsByDescriptorIndex(0);
            ylData = RowsByDescriptorIndex(1);

            // The comparison is exact. For example, a row with C = "RU" goes to founderData, while
            // a row with "ru" or an empty C stays in ylData.
            founderData = ylData.Where(d => "RU" == extractColumnValue(d.OfType<Cell>(), "C")).ToList();
            ylData = ylData.Where(d => "RU" != extractColumnValue(d.OfType<Cell>(), "C")).ToList();

            cliAcc = RowsByDescriptorIndex(2);

            flFounder = RowsByDescriptorIndex(3);

            ylFounder = RowsByDescriptorIndex(4);

            RowsCount = (flData == null ? 0 : flData.Count) + (ylData == null ? 0 : ylData.Count) +
                        (founderData == null ? 0 : founderData.Count);
        }

        /// <summary>
        /// Loads the sheets the same way as the other constructor but passes Rp to the base and
        /// leaves RowsCount at 0.
        /// </summary>
        public Notification1114702(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
            flData = RowsByDescriptorIndex(0);
            ylData = RowsByDescriptorIndex(1);

            founderData = ylData.Where(d => "RU" == extractColumnValue(d.OfType<Cell>(), "C")).ToList();
            ylData = ylData.Where(d => "RU" != extractColumnValue(d.OfType<Cell>(), "C")).ToList();

            cliAcc = RowsByDescriptorIndex(2);

            flFounder = RowsByDescriptorIndex(3);

            ylFounder = RowsByDescriptorIndex(4);
        }



        /// <summary>
        /// The position of each descriptor is the index that the constructors pass to
        /// RowsByDescriptorIndex, so reordering here changes which list each sheet fills.
        /// </summary>
        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return new[]
            {
                new sheetDescriptor {Name = "Сведения о ФЛ-клиенте", startRowNo = 6}, //start row - 7
            new sheetDescriptor { Name = "Сведения о ЮЛ-клиенте", startRowNo = 6 }, //start row - 7
            new sheetDescriptor { Name = "Сведения о счетах клиентов", startRowNo = 5 }, //start row - 6
            new sheetDescriptor { Name = "Иностранные учредители - ФЛ", startRowNo = 6 }, //start row - 7
            new sheetDescriptor { Name = "Иностранные учредители - ЮЛ", startRowNo = 6 } //start row - 7
        };
        }

        protected override bool formatIsValid()
        {
            // Fails when any sheet's row list is null.
            return flData != null && (ylData != null || founderData != null) && cliAcc != null && ylFounder != null &&
                   null != flFounder;
        }

        /// <summary>
        /// Fills the bound document from the first individual row only. It returns true even when
        /// that row is missing or writing throws, because writeFizLic's result is ignored.
        /// </summary>
        public override bool execute()
        {
            clearParts(1, 4, 5, 6);
            writeFizLic(flData.FirstOrDefault());
            saveImport();
            return true;
        }

        /// <summary>
        /// Yields individuals, then organisations, then Russian-organisation rows. currentWriter
        /// switches to a group's writer just before that group's first row, so a delegate invoked
        /// after the enumerator moves on uses the newer writer.
        /// </summary>
        protected IEnumerable<Row> AllRows()
        {
            if (null != flData)
            {
                currentWriter = writeFizLic;
                foreach (var row in flData)
                {
                    currentRow = row;
                    yield return currentRow;
                }
            }

            if (null != ylData)
            {
                currentWriter = writeYurLic;
                foreach (var row in ylData)
                {
                    currentRow = row;
                    yield return currentRow;
                }
            }

            if (null != founderData)
            {
                currentWriter = writeFounder;
                foreach (var row in founderData)
                {
                    currentRow = row;
                    yield return currentRow;
                }
            }
        }

        /// <summary>
        /// A null DocMan returns false without touching state. The document is bound before
        /// clearParts and the writer so that both act on it.
        /// </summary>
        private bool fillDocFromRow(DocMan dm)
        {
            if (null == dm) return false;
            assignDocManager(dm);
            clearParts(1, 4, 5, 6);
            return currentWriter(currentRow);
        }

        /// <summary>
        /// Writes one individual row and its accounts. Any exception is swallowed and gives false,
        /// and whatever was already written stays in place.
        /// </summary>
        private bool writeFizLic(Row row)
        {
            var ok = false;
            if (null == row) return ok;

            try
            {
                // Must be fresh for each row, because appendDuls adds a dynamic row only when this
                // list is shorter than the needed position; a stale list would reuse the previous
                // row's indexes.
                _dulRowIdxs = new List<int>();
                // setID runs only when column A has a value, since empty cells are filtered out
                // below. Clearing _ID here keeps a row without a key from picking up the previous
                // row's accounts.
                _ID = string.Empty;
                _FL_citizenships = string.Empty;
                assignInfoType(1);

                setCellValues(
                    new Dictionary<string, string>
                    {
                        {"010000500005", "Физическое лицо"},
                        {"010000500006", "Individual"}
                    });

                // Cells for which cellHasValue is false never reach their handler, so empty
                // columns leave their document cells untouched.
                var listData = row.OfType<Cell>().Where(cellHasValue).ToList();

                var junc = getJunction(listData, PartFL);
                junc.ForEach(ct => WriteData(ct));
                // Runs after all columns are written, so _ID already holds the column A key.
                writeFinInfo(AccPartYLFL);
                ok = true;
            }
            catch
            {
            }

            return ok;
        }

        /// <summary>
        /// The indexes are stored before dispatch so handlers can read them. An action handler
        /// writes on its own; otherwise the func's return value, or the plainly converted cell
        /// text, goes into the column's key at the given page and row.
        /// </summary>
        private void WriteData(cellType ct, int idxPage = 0, int idxRow = 0)
        {
            _internal_idxPage = idxPage;
            _internal_idxRow = idxRow;
            if (null != ct.p.action)
                ct.p.action(ct);
            else if (null != ct.p.func)
                setB2CellValue(ct.p.func(ct), ct.p.cellKey, idxPage, idxRow);
            else
            {
                var cv = cellStringValue(ct.c, ct.p);
                setB2CellValue(cv, ct.p.cellKey, idxPage, idxRow);
            }
        }

        private ColRefDBType[] PartFL
        {
            get
            {
                if (null == _partFL) _partFL = setFLPart();
                return _partFL;
            }
        }

        /// <summary>
        /// In each crt call the fifth argument is a handler that writes by itself and the sixth
        /// returns the value for the column key; columns with neither are converted and copied.
        /// Columns D to H hold ';'-separated lists, one item per identity document.
        /// </summary>
        protected ColRefDBType[] setFLPart()
        {
            return new[]
            {crt("A", "01", "", "", setID, null),
crt("B", "010000700005", "", "", null, middleDot),
crt("C", "010000800006", "", "", citizenships, null),
crt("D", "010001000001", "", "", dulFIO, null),
crt("E", "010001000002", "", "", dulDocVid, null),
crt("F", "010001000003", "", "", dulDoc, null),
crt("G", "010001000004", "", "d", dulDoc, null),
crt("H", "010001000005", "", "d", dulDoc, null),
crt("I", "010001100005", "", "", null, middleDot),
crt("J", "010001200005", "", "", null, null),
crt("K", "010001400006", "", "", null, taxResidency),
crt("L", "010011200005", "", "", null, null),
crt("M", "010001300005", "", "d", null, null),
crt("N", "010001500005", "", "", null, null),
crt("O", "010010600005", "", "", null, null),
crt("P", "010010700006", "", "", null, addrMest),
crt("Q", "010010800005", "", "", null, null),
crt("R", "010011900006", "", "", null, addrCode),
crt("S", "010001900005", "", "", null, null),
crt("T", "010002000005", "", "d", null, null),
crt("U", "010002100005", "", "", null, null)
};
        }

        /// <summary>
        /// Splits the ';' list, trims each item and writes item i into document row i of this
        /// column.
        /// </summary>
        private void dulDoc(cellType ct)
        {
            var dataArray = cellStringValue(ct.c).Split(';');
            var duls = dataArray.Select(s => string.IsNullOrEmpty(s) ? string.Empty : s.Trim()).ToArray();
            appendDuls(duls, ct);
        }

        /// <summary>
        /// Like dulDoc, but each comma is replaced with a middle dot instead of trimming.
        /// </summary>
        private void dulFIO(cellType ct)
        {
            var dataArray = cellStringValue(ct.c).Split(';');
            var duls = dataArray.Select(s => string.IsNullOrEmpty(s) ? string.Empty : s.Replace(',', '·')).ToArray();
            appendDuls(duls, ct);
        }

        private void dulDocVid(cellType ct)
        {
            var dataArray = cellStringValue(ct.c).Split(';');
            var duls = dataArray.Select(s => string.IsNullOrEmpty(s) ? string.Empty : s.Trim()).ToArray();
            // Has to run before the loop so that _dulRowIdxs has an entry for every item indexed
            // below.
            appendDuls(duls, ct); // this will append previously nonexisted duls rows
            // Looks up a document code for every item's name, including empty items.
            for (var i = 0; i < duls.Length; i++)
            {
                var rowIdx = _dulRowIdxs[i];
                setDocCode(rowIdx, duls[i]);
            }
        }

        /// <summary>
        /// Among vid_DUL2 codes whose name equals doc, takes the first that parses as an integer
        /// below 5; founderDulDoc takes codes above 4 from the same dictionary. With no match, null
        /// is written.
        /// </summary>
        private void setDocCode(int idxRow, string doc)
        {
            var i = 0;
            var s = docItems(doc).FirstOrDefault(ss => int.TryParse(ss, out i) && i < 5);
            setB2CellValue(s, "010001000011", 0, idxRow);
        }

        /// <summary>
        /// Grows _dulRowIdxs one dynamic row at a time. For example, a column "A;B" appends two
        /// rows; a later column "x;y;z" reuses them for x and y and appends a third row for z.
        /// Empty items keep their row but write nothing.
        /// </summary>
        private void appendDuls(string[] duls, cellType ct)
        {
            var key = ct.p.cellKey;
            for (var i = 0; i < duls.Length; i++)
            {
                // True only when position i has no row yet. Because i rises from 0, the list ends
                // at least duls.Length long.
                if (_dulRowIdxs.Count == i)
                {
                    var dynoRowIdxs = appendDynaRow(key, _internal_idxPage).GetDynamicsList();
                    _dulRowIdxs.Add(dynoRowIdxs.Last());
                }
                if (!string.IsNullOrEmpty(duls[i]))
                {
                    var rowIdx = _dulRowIdxs[i];
                    // Converts the item with the column's data type and source cell reference, as
                    // a whole cell would be converted.
                    var cellVal = cellStringValue(duls[i], ct.p.dataType, ct.c.CellReference);
                    setB2CellValue(cellVal, key, 0, rowIdx);
                }
            }
        }

        /// <summary>
        /// Returns the code for the column's key (…006) and writes its d04gr name to the matching
        /// …005 key on page 0, row 0; taxResidency and addrCode follow the same pattern.
        /// </summary>
        private string addrMest(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "010010700005");
        }

        private string addrCode(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "010011900005");
        }

        private string taxResidency(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "010001400005");
        }

        /// <summary>
        /// Replaces each comma with a middle dot '·'; middleDot does the same.
        /// </summary>
        private string fio(cellType ct)
        {
            var val = cellStringValue(ct.c);
            return val.Replace(',', '·');
        }

        private string middleDot(cellType ct)
        {
            var val = cellStringValue(ct.c);
            val = val.Replace(',', '·');
            return val;
        }

        private string _FL_citizenships;

        /// <summary>
        /// Each ';'-separated code gets its own dynamic row, with the code in the column key and
        /// its d04gr name in 010000800005. An empty item, such as the middle one in "A;;B", still
        /// gets a row but no name lookup.
        /// </summary>
        private void citizenships(cellType ct)
        {
            _FL_citizenships = cellStringValue(ct.c);
            if (null == _FL_citizenships) _FL_citizenships = string.Empty; //can't set null values
            var key = ct.p.cellKey;
            foreach (var c in _FL_citizenships.Split(';'))
            {
                var dynoRowIdxs = appendDynaRow(key).GetDynamicsList();
                var rowIdx = dynoRowIdxs.Last();
                setB2CellValue(c, ct.p.cellKey, 0, rowIdx);
                if (!string.IsNullOrEmpty(c)) setCitezenshipName(c, "010000800005", 0, rowIdx);
            }
        }

        private string _ID;

        /// <summary>
        /// Only stores the column A key for later matching; nothing is written to the document for
        /// column A.
        /// </summary>
        private void setID(cellType ct)
        {
            _ID = cellStringValue(ct.c);
        }

        /// <summary>
        /// With no client key this does nothing. Otherwise it appends one dynamic row per account
        /// row whose column A equals _ID, and writes that row's columns there. The first matched
        /// column's key names the dynamic table.
        /// </summary>
        private void writeFinInfo(ColRefDBType[] partACC)
        {
            if (string.IsNullOrEmpty(_ID)) return;

            var accRowsList = cliAcc.Where(r => _ID == extractColumnValue(r.OfType<Cell>(), "A")).ToList();

            foreach (var accRow in accRowsList)
            {
                // Drops the leading key cell that was just matched, so column A never reaches the
                // junction.
                var xcellList = accRow.OfType<Cell>().Skip(1).ToList();
                // These cells are not filtered by cellHasValue, so cells present but empty are
                // written too.
                var junc = getJunction(xcellList, partACC);

                // A row whose remaining cells match no column gives an empty key and is skipped.
                var accKey = junc.Any() ? junc.First().p.cellKey : string.Empty;

                if (!string.IsNullOrEmpty(accKey))
                {
                    var dynRowIdxs = appendDynaRow(accKey).GetDynamicsList();
                    var idxRow = dynRowIdxs.Last();
                    // All columns of one account share this row index; accTypCode and valCode read
                    // it back from _internal_idxRow.
                    junc.ForEach(ct => WriteData(ct, 0, idxRow));
                }
            }
        }

        private ColRefDBType[] AccPartYLFL
        {
            get
            {
                if (null == _partACC01) _partACC01 = setACC_PartYLFL();
                return _partACC01;
            }
        }

        private ColRefDBType[] setACC_PartYLFL()
        {
            return new[]
            {
                crt("A", "", "", "", null, null),
                crt("B", "010003000011", "", "", null, accTypCode),
                crt("C", "010003000002", "", "", null, null),
                crt("D", "010003000012", "", "", null, valCode),
                crt("E", "010003000004", "", "n", null, null),
                crt("F", "010003000005", "", "d", null, null),
                crt("G", "010003000006", "", "d", null, null),
                crt("H", "010003000007", "", "n", null, null),
                crt("I", "010003000008", "", "n", null, null),
                crt("J", "010003000009", "", "n", null, null),
                crt("K", "010003000010", "", "n", null, null)
            };
        }

        /// <summary>
        /// Same flow as writeFizLic, with organisation labels and columns. _dulRowIdxs is not reset
        /// here, as no organisation column uses the document-list handlers.
        /// </summary>
        private bool writeYurLic(Row row)
        {
            var ok = false;
            if (null == row) return ok;

            try
            {
                assignInfoType(1);
                _ID = string.Empty;

                setCellValues(
                    new Dictionary<string, string>
                    {
                        {"010000500005", "Организация"},
                        {"010000500006", "Organisation"}
                    });

                var listData = row.OfType<Cell>().Where(cellHasValue).ToList();

                var junc = getJunction(listData, PartYL);
                junc.ForEach(ct => WriteData(ct));
                writeFinInfo(AccPartYLFL);
                ok = true;
            }
            catch
            {
            }

            return ok;
        }

        /// <summary>
        /// Writes the dict_tsh name of the account-type code to 010003000001 on this account's
        /// dynamic row and returns the code for the column key.
        /// </summary>
        private string accTypCode(cellType ct)
        {
            return setNameReturnCode("dict_tsh", cellStringValue(ct.c), "010003000001", _internal_idxRow);
        }

        /// <summary>
        /// Same as accTypCode, using the d07 dictionary and 010003000003.
        /// </summary>
        private string valCode(cellType ct)
        {
            return setNameReturnCode("d07", cellStringValue(ct.c), "010003000003", _internal_idxRow);
        }

        /// <summary>
        /// Values other than 1 and 2 write nothing.
        /// </summary>
        private void assignInfoType(int infoType)
        {
            if (1 == infoType)
                setCellValues(new Dictionary<string, string>
                {
                    {"600000700003", "1"},
                    {"600000700002", "Информация о клиенте, его счетах и договоре обслуживания"}
                });
            else if (2 == infoType)
                setCellValues(new Dictionary<string, string>
                {
                    {"600000700003", "2"},
                    {"600000700002", "Об иностранных учредителях клиента - российской организации"}
                });
        }

        private ColRefDBType[] PartYL
        {
            get
            {
                if (null == _partYL) _partYL = setPartYL();
                return _partYL;
            }
        }

        private ColRefDBType[] setPartYL()
        {
            return new[]
            {crt("A", "", "", "", setID, null),
crt("B", "010000600005", "", "", null, null),
crt("C", "010011100006", "", "", null, yurisd),
crt("D", "010011300005", "", "d", null, null),
crt("E", "010001400006", "", "", null, taxRez),
crt("F", "010011700005", "", "", null, null),
crt("G", "010001300005", "", "d", null, null),
crt("H", "010011400005", "", "", null, null),
crt("I", "010011500005", "", "", null, null),
crt("J", "010001500005", "", "", null, null),
crt("K", "010011600005", "", "", null, null),
crt("L", "010012200005", "", "", null, null),
crt("N", "010012300006", "", "", null, addRegCode),
crt("O", "010004200005", "", "", null, isPredst),
crt("P", "010004700005", "", "", null, middleDot),
crt("Q", "010004800005", "", "d", null, null),
crt("R", "010004900006", "", "", null, ctc),
crt("S", "010001900005", "", "", null, null),
crt("T", "010002000005", "", "d", null, null),
crt("U", "010002100005", "", "", null, null)
};
        }

        /// <summary>
        /// Sets the representative flag cells to yes when column O has text, and returns the text
        /// for the column's own key.
        /// </summary>
        private string isPredst(cellType ct)
        {
            var s = cellStringValue(ct.c);
            if (!string.IsNullOrEmpty(s))
                setCellValues(new Dictionary<string, string>
                {
                    {"010000300005", "ДА"},
                    {"010000300006", "yes"}
                });
            return s;
        }

        private string ctc(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "010004900005");
        }

        private string addRegCode(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "010012300005");
        }

        private string taxRez(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "010001400005");
        }

        private string yurisd(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "010011100005");
        }

        #region unloading founders

        private ColRefDBType[] FounderPart
        {
            get
            {
                if (null == _partFounder) _partFounder = setFounderPart();
                return _partFounder;
            }
        }

        /// <summary>
        /// Column A holds the client key, which is matched in the account and founder sheets.
        /// </summary>
        private ColRefDBType[] setFounderPart()
        {
            return new[]
            {crt("A", "", "", "", setID, null), //It's a file Key!
crt("B", "040000600005", "", "", null, null),
crt("C", "040000700006", "", "", null, null),
                crt("G", "040001300005", "", "d", null, null),
crt("H", "040001200005", "", "", null, null),
crt("J", "040000800005", "", "", null, null),
crt("K", "040000900005", "", "", null, null),
                crt("M", "040010800005", "", "", null, null),
                crt("T", "040002000005", "", "d", null, null)
            };
        }

        private ColRefDBType[] ACC_PartFounder
        {
            get
            {
                if (null == _partACCFounder) _partACCFounder = setACC_PartFounder();
                return _partACCFounder;
            }
        }

        private ColRefDBType[] setACC_PartFounder()
        {
            return new[]
            {crt("A", "", "", "", null, null),
crt("B", "040003000011", "", "", null, founderAccTyp),
crt("C", "040003000002", "", "", null, null),
crt("D", "040003000012", "", "", null, founderVal),
crt("E", "040003000004", "", "n", null, null),
crt("F", "040003000005", "", "d", null, null),
crt("G", "040003000006", "", "d", null, null),
crt("H", "040003000007", "", "n", null, null),
crt("I", "040003000008", "", "n", null, null),
crt("J", "040003000009", "", "n", null, null),
crt("K", "040003000010", "", "n", null, null)
};
        }

        /// <summary>
        /// Same as accTypCode, but writes into the 04 block for the founder-bearing organisation's
        /// accounts.
        /// </summary>
        private string founderAccTyp(cellType ct)
        {
            return setNameReturnCode("dict_tsh", cellStringValue(ct.c), "040003000001", _internal_idxRow);
        }

        private string founderVal(cellType ct)
        {
            return setNameReturnCode("d07", cellStringValue(ct.c), "040003000003", _internal_idxRow);
        }

        /// <summary>
        /// For a Russian-organisation row, writes its own columns and accounts, then one page per
        /// foreign organisation founder and one per foreign individual founder with the same key.
        /// Each founder group sets its yes flag only when it has a matching row. Exceptions are
        /// swallowed and give false.
        /// </summary>
        private bool writeFounder(Row row)
        {
            var ok = false;
            if (null == row) return ok;

            try
            {
                assignInfoType(2);

                _ID = string.Empty;


                var cellsRow = row.OfType<Cell>().Where(cellHasValue).ToList();

                var junc = getJunction(cellsRow, FounderPart);
                junc.ForEach(ct => WriteData(ct));
                // Must follow the junction so _ID is set; founderWriter checks the same _ID.
                writeFinInfo(ACC_PartFounder);

                founderWriter(ylFounder, AccFounderPartYL, new Dictionary<string, string>
                {
                    {"040003400005", "ДА"},
                    {"040003400006", "yes"}
                });

//---------------------// Физ лица
                _FCitizenships = string.Empty;
                founderWriter(flFounder, AccFounderPartFL, new Dictionary<string, string>
                {
                    {"040003300005", "ДА"},
                    {"040003300006", "yes"}
                });

                ok = true;
            }
            catch
            {
            }

            return ok;
        }

        #region LFL нерезидент

        private ColRefDBType[] AccFounderPartFL
        {
            get
            {
                if (null == _accFounderFLPart) _accFounderFLPart = setLAccFounderPartFL();
                return _accFounderFLPart;
            }
        }

        /// <summary>
        /// Has no column A entry, because founderWriter drops the key cell before matching.
        /// </summary>
        private ColRefDBType[] setLAccFounderPartFL()
        {
            return new[]
            {
                crt("B", "050000700005", "", "", null, middleDot),
                crt("C", "050000800006", "", "", founderCitizenships, null),
                crt("D", "050001000001", "", "", null, fioDUL),
                crt("E", "050001000002", "", "", null, founderDulDoc),
                crt("F", "050001000003", "", "", null, null),
                crt("G", "050001000004", "", "d", null, null),
                crt("H", "050001000005", "", "d", null, null),
                crt("I", "050001100005", "", "", null, middleDot),
                crt("J", "050001200005", "", "", null, null),
                crt("K", "050001400006", "", "", null, founderNalogRes),
                crt("L", "050011200005", "", "", null, null),
                crt("M", "050001300005", "", "d", null, null),
                crt("N", "050001500005", "", "", null, null),
                crt("O", "050010600005", "", "", null, null),
                crt("P", "050010700006", "", "", null, founderCodeMest),
                crt("Q", "050010800005", "", "", null, null),
                crt("R", "050011900006", "", "", null, founderCodeReg),
                crt("S", "050004200005", "", "", null, null),
                crt("T", "050000300005", "", "", null, null),
            };
        }

        /// <summary>
        /// Returns the document name for the column key. For a residence permit it also sets the
        /// flag cells on row 0 of the founder's page. It writes the first vid_DUL2 code above 4 for
        /// that name to 050001000011.
        /// </summary>
        private string founderDulDoc(cellType ct)
        {
            var s = cellStringValue(ct.c);
            if (strEQ(vng, s))
            {
                setB2CellValue("ДА", "050000900005", _internal_idxPage, 0);
                setB2CellValue("yes", "050000900006", _internal_idxPage, 0);
            }
            var d = docItems(s).FirstOrDefault(ss => int.TryParse(ss, out int i) && i > 4);
            setB2CellValue(d, "050001000011", _internal_idxPage, _internal_idxRow);
            return s;
        }

        /// <summary>
        /// Fetches the dictionary at call time; the filter runs on enumeration and yields item 0 of
        /// each item whose item 1 equals docName exactly.
        /// </summary>
        private IEnumerable<string> docItems(string docName)
        {
            var dictCommon = docManager.getB2NDictionary("vid_DUL2");
            return dictCommon.items.Where(cells => docName == cells[1]).Select(s => s[0]);
        }

        /// <summary>
        /// Founder lookups pass the current page so the name lands on that founder's page at row 0.
        /// </summary>
        private string founderNalogRes(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "050001400005", _internal_idxPage);
        }

        private string founderCodeMest(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "050010700005", _internal_idxPage);
        }

        private string founderCodeReg(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "050011900005", _internal_idxPage);
        }

        #endregion

        private ColRefDBType[] AccFounderPartYL
        {
            get
            {
                if (null == _accFounderYLPart) _accFounderYLPart = setAccFounderYLPart();
                return _accFounderYLPart;
            }
        }

        private string fioDUL(cellType ct)
        {
            return fio(ct);
        }

        /// <summary>
        /// Built for founderWriter, which strips the key cell, so there is no column A entry here
        /// either.
        /// </summary>
        private ColRefDBType[] setAccFounderYLPart()
        {
            return new[]
            {crt("B", "060000600005", "", "", null, null),
crt("C", "060011100006", "", "", null, yurReg),
                crt("D", "060011300005", "", "d", null, null),
                crt("E", "060001400006", "", "", null, residencyCountry),
                crt("F", "060011700005", "", "", null, null),
                crt("G", "060001300005", "", "d", null, null),
                crt("H", "060011400005", "", "", null, null),
                crt("I", "060011500005", "", "", null, null),

crt("J", "060001500005", "", "", null, null),
crt("K", "060001600005", "", "", null, null),
crt("L", "060012200005", "", "", null, null),
                crt("M", "060004200005", "", "", null, null),
                crt("N", "060012300006", "", "", null, founderYLCodeReg),
                crt("O", "060000300005", "", "", null, null)
            };
        }

        private string yurReg(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "060011100005", _internal_idxPage);
        }

        private string residencyCountry(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "060001400005", _internal_idxPage);
        }

        private string founderYLCodeReg(cellType ct)
        {
            var code = cellStringValue(ct.c);
            return setCitezenshipName(code, "060012300005", _internal_idxPage);
        }

        /// <summary>
        /// Returns at once when there is no client key or no matching founder row, so the flags are
        /// set only when at least one founder exists. Each match gets a new page from the template
        /// key that getKeyTemplate derives from its junction, and all its columns are written on
        /// that page.
        /// </summary>
        private void founderWriter(IList<Row> Founder, ColRefDBType[] PartAccFounder,
            Dictionary<string, string> dictCellValue)
        {
            if (string.IsNullOrEmpty(_ID)) return;


            //Fl Юл// получим строки всех учредителей клиента по ключу			
            var Rows = Founder.Where(r => _ID == extractColumnValue(r.OfType<Cell>(), "A")).ToList();
            if (!Rows.Any()) return;
            setCellValues(dictCellValue);

            foreach (var row in Rows)
            {
                var xcells = row.OfType<Cell>().Skip(1).ToList();
                var junc = getJunction(xcells, PartAccFounder);
                var keyTemplate = getKeyTemplate(junc);
                if (!string.IsNullOrEmpty(keyTemplate))
                {
                    var idxPage = string.IsNullOrEmpty(keyTemplate) ? -1 : appendDynoPage(keyTemplate);
                    junc.ForEach(ct => WriteData(ct, idxPage));
                }
            }
        }

        private string _FCitizenships;

        /// <summary>
        /// Like citizenships, but rows are added on the current founder page, under a row key
        /// derived from the cell key by DocMan.cellKeyTorowKey.
        /// </summary>
        private void founderCitizenships(cellType ct)
        {
            _FCitizenships = cellStringValue(ct.c);
            if (null == _FCitizenships) _FCitizenships = string.Empty; //can't set null values
            var key = DocMan.cellKeyTorowKey(ct.p.cellKey);
            foreach (var c in _FCitizenships.Split(';'))
            {
                var dynoRowIdxs = appendDynaRow(key, _internal_idxPage).GetDynamicsList();
                var rowIdx = dynoRowIdxs.Last();
                setB2CellValue(c, ct.p.cellKey, _internal_idxPage, rowIdx);
                if (!string.IsNullOrEmpty(c)) setCitezenshipName(c, "050000800005", _internal_idxPage, rowIdx);
            }
        }

        /// <summary>
        /// Looks up the name in the d04gr dictionary. Page comes before row here and after row in
        /// setNameReturnCode; the call passes them in that order.
        /// </summary>
        private string setCitezenshipName(string code, string key, int idxPage = 0, int idxRow = 0)
        {
            return setNameReturnCode("d04gr", code, key, idxRow, idxPage);
        }

        /// <summary>
        /// A null or empty code writes nothing. The code is returned in every case so the caller
        /// can write it into its own key.
        /// </summary>
        private string setNameReturnCode(string dictName, string code, string key, int idxRow = 0, int idxPage = 0)
        {
            if (!string.IsNullOrEmpty(code))
            {
                var nb = docManager.getB2NDictionary(dictName);
                var countryName = nb.valueByCode(code, 1, 2);
                setB2CellValue(countryName, key, idxPage, idxRow);
            }
            return code;
        }

        #endregion  //unloading founders

        /// <summary>
        /// Both names go through normalizeSheetName, lose their spaces and are upper-cased. A sheet
        /// matches when its text begins with the descriptor's, so a sheet name with an extra suffix
        /// still matches, while a shorter one does not.
        /// </summary>
        protected override bool namesAreMatched(string descriptorName, string sheetName)
        {
            var shortSheetName = normalizeSheetName(sheetName).Replace(" ", "").ToUpper();
            var shortDesName = normalizeSheetName(descriptorName).Replace(" ", "").ToUpper();

            return shortSheetName.StartsWith(shortDesName);
        }

        /// <summary>
        /// ImportEnumerator reads FilePath and, for a readable and valid file, sets rowCount before
        /// yielding the first delegate.
        /// </summary>
        public class ImportParams
        {
            public string FilePath;
            public int rowCount;
        }
    }
}
