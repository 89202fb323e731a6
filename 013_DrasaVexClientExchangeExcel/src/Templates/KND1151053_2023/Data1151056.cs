/*
 * Supplies the rows for the "Раздел 3" and "Раздел 4" writers of a report export. Data1151056 maps
 * each writer name to a row producer, and insertData sends every string array a producer yields to
 * the writer with that name. The rows come from report parts fetched through the CSLA data portal;
 * enumerateLsArray groups their cells by row number into fixed-width arrays. bigData1151056_2023
 * turns parts 32 and 42 into string rows and, while part 32 is read, keeps part 33 loaded into a
 * SQLite-backed ReportPartSqlBuffer. The overridden producers are iterators, so nothing is fetched
 * until their sequences are enumerated. ReportPartSqlBuffer must get recreateTables before
 * partBulkInsert or columnsCount, because both read the descriptor it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.CoreDb.Buffer;
using DrasaVex.CoreDb.Descriptor;
using DrasaVex.CoreDb.Wrappers;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;
using Csla;
using System.Collections;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023
{
    /// <summary>
    /// Base for the form's data sources. Derived classes override the two producer hooks, and the
    /// constructor binds them to writer names through bindNameProdusers.
    /// </summary>
    internal abstract class Data1151056 : SharedData
    {
      #region Как-то надо побороть(по идее, можно бы в один файл)
      protected ExcelRepParams rp;
      private bool isCorrectiom;
      #endregion
      #region Производим
        /// <summary>
        /// Keys are writer names and values are the row sequences for those writers. insertData and
        /// needThisWriter both read this field, so a writer whose name is not a key gets no rows.
        /// </summary>
        private Dictionary<string, IEnumerable<string[]>> namesProdusers;
        #region Real Producers: "Раздел 3" & "Раздел 4" 
        /// <summary>
        /// The default producers yield no rows, so a section that is not overridden produces
        /// nothing.
        /// </summary>
        protected virtual IEnumerable<string[]> getRowProducer3() { return Enumerable.Empty<string[]>(); }
        protected virtual IEnumerable<string[]> getRowProducer4() { return Enumerable.Empty<string[]>(); }
        #endregion
        /// <summary>Производит данные для помещения в ячейки
        /// </summary>
        public override void insertData()
        {
            dataWriter dw;
            IEnumerable<string[]> rp;
            // Each producer is enumerated here, so any lazy fetch in an overridden iterator runs
            // at this point, in dictionary order.
            foreach (var np in namesProdusers)
            {
                dw = WriterByName(np.Key);
                rp = np.Value;
                foreach (var r in rp) dw.WriteRow(r);
            }
        }

        /// <summary>
        /// A writer is wanted only if its writerName matches one of the producer keys exactly.
        /// </summary>
        protected override bool needThisWriter(dataWriter dw)
        {
            return namesProdusers.Select(np => np.Key).Contains(dw.writerName);
        }
      #endregion
            /// <summary>
            /// Holds one row of cell values, read through getCellData in the order of listCells,
            /// with the first cell's value kept as ID.
            /// </summary>
            public abstract class dataPart
            {
                private string[] listCells;
                private string idCell;
                private Func<string, string> getCellData;
                private string _ID;
                private string[] _dataRow;

                /// <summary>
                /// Fills every position with getCellData of the matching cell. For P41, position 0
                /// holds the value of "090000400003", and that value also becomes ID.
                /// </summary>
                private void assignDataRow()
                {
                    _dataRow = Enumerable.Repeat(string.Empty, listCells.Length).ToArray();
                    int i = 0;
                    listCells.ForEach(c =>
                    {
                        dataRow[i++] = getCellData(c);
                        if (idCell == c)
                            _ID = dataRow[i - 1];
                    });
                }

                /// <summary>
                /// Values are read right away in the constructor, so a getCellData closure is
                /// evaluated only while the object is being built.
                /// </summary>
                public dataPart(string[] listCells, Func<string, string> getCellData)
                {
                    this.listCells = listCells;
                    this.getCellData = getCellData;
                    // The first listed cell is the identifying one, so listCells must have at
                    // least one element or this indexing throws.
                    idCell = this.listCells[0];
                    _dataRow = null;
                    _ID = string.Empty;
                    assignDataRow();
                }

                public string ID
                {
                    get { return _ID; }
                }

                public string[] dataRow
                {
                    get { return _dataRow; }
                }
            }
            /// <summary>
            /// Adds ID2, the value of the second listed cell, so it needs at least two cells.
            /// </summary>
            public abstract class dataPart2 : dataPart
            {
                private string _ID;

                public dataPart2(string[] listCells, Func<string, string> getCellData)
                  : base(listCells, getCellData)
                {
                    _ID = dataRow[1];
                }

                public string ID2
                {
                    get { return _ID; }
                }
            }
            protected class P31 : dataPart
            {
                internal static readonly string[] cells = 
                {
                    "070000400003", "070000600003", "070000700003", "070001600003", "070000900003",
                    "070000800003", "070001000003", "070001300003", "070001400003", "070001200003"
                };

                public P31(Func<string, string> getCellData)
                  : base(cells, getCellData)
                {
                }
            }
            protected class P41 : dataPart
            {
                internal static readonly string[] cells = 
                {
                    "090000400003", "090000700003", "090001600003", "090000900003", "090000800003", "090001000003"
                };
                public P41(Func<string, string> getCellData)
                  : base(cells, getCellData)
                {
                }
            }
            #region Пресловутый 52-й слой
            private IList<P31> _lst31;
            /// <summary>
            /// Built on first access: one P31 is made for each dynamic page index that docMan
            /// reports for the first P31 cell, reading row 0 of that page. Later reads return the
            /// same list.
            /// </summary>
            protected IList<P31> lst31 
            {
                get
                {
                    if(null == _lst31)
                    {
                        this._lst31 = new List<P31>();
                        // Each P31 reads its cells during construction, so the idx07 captured for
                        // this iteration is the page it uses.
                        foreach (int idx07 in docMan.getDynamicPagesIndexes(P31.cells[0] /* "070000400003" */ ))
                            _lst31.Add(new P31( cKey => docMan.getDynaRowCellValue(cKey, 0, idx07) ));
                    }
                    return _lst31;
                }
            }
            private IList<P41> _lst41;
            protected IList<P41> lst41
            {
                get
                {
                    if(null == _lst41)
                    {
                        this._lst41 = new List<P41>();
                        foreach (int idx09 in docMan.getDynamicPagesIndexes(P41.cells[0] /* "090000400003" */))
                            _lst41.Add(new P41( cKey => docMan.getDynaRowCellValue(cKey, 0, idx09) ));
                    }
                    return _lst41;
                }
            }
            #endregion
      /// <summary>
      /// Every public construction goes through here, setting rp and exchange mode before the
      /// producers are bound.
      /// </summary>
      private Data1151056(ExcelRepParams rp)
        : base(rp.docFormNum, rp.docID)
      {
        // N этой формы и ID документа
        this.rp = rp;
        // Exchange mode is switched on before bindNameProdusers calls any producer.
        docMan.turnExchangeMode();
        bindNameProdusers();
      }
        public Data1151056(ExcelRepParams rp,bool isCorrectiom)
          : this(rp)
        {
          this.isCorrectiom = isCorrectiom;
        }
        /// <summary>
        /// Calling the virtual producers from the base constructor is possible because the
        /// overrides are iterators, which only build their sequences here; their bodies run later,
        /// when enumerated.
        /// </summary>
        private void bindNameProdusers()
      {
        namesProdusers = new Dictionary<string, IEnumerable<string[]>>
        {
          { "Раздел 3", getRowProducer3() },
          { "Раздел 4", getRowProducer4() }
        };
      }
        #region Конструктор данных: "Раздел 3 & 4"
      /// <summary>Загружает все (и step_1, и step_2) строки части отчета
      /// </summary>
      /// <param name="codePart">код части таблицы</param>
      /// <returns>ReportPart за соответствующим кодом</returns>
        protected IList<B2BGLinearStruct> getLS(string codePart)
        {
            // First fetches the list of row IDs of this part, to find the row range to load.
            var LRI = Csla.DataPortal.Fetch<ListRowIdInfo>(new ListRowIdInfoCriteria(rp.docID, codePart, this.rp.dbName, false, rp.tableName, null));
            // The part is loaded from the lowest to the highest row ID found. When there are none,
            // both bounds are -1.
            var lsc = new ListLinearStructCriteria(rp.docID, codePart, rp.dbName, LRI.RowIds.Any() ? LRI.RowIds.Min() : -1, LRI.RowIds.Any() ? LRI.RowIds.Max() : -1, true, true, false, rp.tableName);
            return DataPortal.Fetch<LinearStruct>(lsc).Rows;
        }
        /// <summary>
        /// Yields one array of rowCellCnt slots for each run of consecutive cells that share a
        /// rowNum, so the source is expected to come ordered by row. Slots with no cell stay null.
        /// </summary>
        protected IEnumerable<B2BGLinearStruct[]> enumerateLsArray(int rowCellCnt, string codePart, int[] translateTable = null)
        {
            IList<B2BGLinearStruct> sourceList = getLS(codePart);
            int currentRow;
            B2BGLinearStruct[] res;
            // i moves forward only inside the inner loops. The first cell always matches
            // currentRow, so every pass uses up at least one cell.
            for(int i = 0; i < sourceList.Count; )
            {
                currentRow = sourceList[i].rowNum;
                #region Бух на входжження строки
                res = Enumerable.Repeat<B2BGLinearStruct>(null, rowCellCnt).ToArray();
                // With no table, column numbers are 1-based: colNum 3 goes to slot 2, and columns
                // above rowCellCnt are dropped.
                if (null == translateTable)
                    while (i < sourceList.Count && sourceList[i].rowNum == currentRow)
                    {
                        if (sourceList[i].colNum <= rowCellCnt)
                            res[sourceList[i].colNum - 1] = sourceList[i];
                        ++i;
                    }
                else
                    while (i < sourceList.Count && sourceList[i].rowNum == currentRow)
                    {
                        // хай так, но сIndx
                        if(sourceList[i].colNum < translateTable.Length)
                            if (translateTable[sourceList[i].colNum] > -1)
                                res[translateTable[sourceList[i].colNum]] = sourceList[i];
                        // With a table, colNum is used as the index into translateTable. Columns
                        // past its end, or mapped to -1, are dropped; others go to the slot that
                        // the table gives.
                        ++i;
                    }
                // A new array is made for every row, so arrays already returned are never
                // overwritten.
                yield return res;
                #endregion
            }
        }
        #endregion
        }
    /// <summary>Данные(воде это, что f1053)
    /// </summary>
    internal sealed class bigData1151056_2023 : Data1151056
    {
        #region
        /// <summary>
        /// Part 32 rows are 22 cells wide; columns past 22 are dropped.
        /// </summary>
        private const int maxColNum32 = 22;
        private const string codePart32 = "32";
        private readonly int[] translateTable32 = new int[] {
            -1, //(null)
            0, //"001"
            1, //"002"
            4, 5, 6, 7, 8, 9, 10 , 11, 12, 13, 14, 15,
            12,
            17, 18, 19, 20, 21,
            -1, -1, -1, -1, -1, -1, -1, -1,
            2, 3,
            16,
            22,
        };
        /// <summary>
        /// Part 33 rows are 30 cells wide, which is also the column count passed to its SQLite
        /// buffer.
        /// </summary>
        private const int maxColNum33 = 30;
        private const string codePart33 = "33";
        private const int maxColNum42 = 14;
        private const string codePart42 = "42";
        #endregion
        public bigData1151056_2023(ExcelRepParams rp, bool isCorrectiom)
          : base(rp, isCorrectiom)
        {
        }
        #region 3-й йол
        /// <summary>Сиё поставщик 3-го йола
        /// </summary>
        protected override IEnumerable<string[]> getRowProducer3()
        {
            // The part 33 buffer stays open while part 32 is enumerated, and it is disposed when
            // the enumeration ends or is abandoned.
            using (var part33_tmp = loadPart33())
                foreach (var rowCell32 in enumerateLsArray(maxColNum32, codePart32).Where(rC32 => null != rC32[0]))
                {
                    // Rows without a first cell are skipped in the line above. Missing cells in
                    // the remaining rows become empty strings, so every row has 22 strings.
                    string[] res = rowCell32.Select(ls => null == ls ? string.Empty : ls.cellValue).ToArray();
                    yield return res;
                }
        }
        private part33SqlBuffer loadPart33()
        {
            // The buffer is made for 30 columns under the name "part33", then filled from the part
            // 33 rows.
            var part33 = new part33SqlBuffer(maxColNum33, "part33");
            part33.partBulkInsert(part33VStrings());
            return part33;
        }
        #region string[]-1_2023 поставщик для part33tvs (919)
        private IEnumerable<string[]> part33VStrings()
        {
            foreach (var rowCell in enumerateLsArray(maxColNum33, codePart33))
            {
                string[] res = Enumerable.Repeat(default(string), maxColNum33).ToArray();
                // Missing cells stay null here. partBulkInsert stores null and empty strings alike
                // as DBNull.
                rowCell.ForEach(ls => { if(null != ls) res[ls.colNum-1] = ls.cellValue; });
                yield return res;
            }
        }
        #endregion
        #endregion
        #region 4-й йол
        protected override IEnumerable<string[]> getRowProducer4()
        {
            // Like part 32: rows lacking the first of 14 cells are skipped, and other missing
            // cells become empty strings.
            foreach (var rowCell42 in enumerateLsArray(maxColNum42, codePart42).Where(rC42 => null != rC42[0]))
            {
                string[] res = rowCell42.Select(ls => null == ls ? string.Empty : ls.cellValue).ToArray();
                yield return res;
            }
        }
        #endregion
    }
    /// <summary>
    /// Служит базисом для фабрики таблиц в дата-сет,
    /// как нам показалось - наилучшем способом сформировать (без остановки потока исходящих данных)
    /// объемную выборку
    /// </summary>
    /// <remarks>V 2.178.296</remarks>
    public abstract class ReportPartSqlBuffer : sqlLiteBuffer
    {
        /// <summary> для некоторых случаев было бы преемлимо....
        /// </summary>
        protected sqlCommand partTableCommand;
        /// <summary>
        /// The column width given by the creator of the buffer.
        /// </summary>
        protected readonly int maxColNo;
        private tableDescriptor _partDescriptor;

        /// <summary>
        /// Only fileName is passed to sqlLiteBuffer, and no descriptor is set until recreateTables
        /// runs.
        /// </summary>
        public ReportPartSqlBuffer(int maxColNo, string tableName, string fileName = null)
          : base(fileName)
        {
          partTableCommand = null;
          this.maxColNo = maxColNo;
        }

        protected tableDescriptor partDescriptor
        {
          get { return _partDescriptor; }
        }
        /// <summary>
        /// Stores the descriptor and then drops and recreates its table, so any rows loaded earlier
        /// are lost.
        /// </summary>
        protected void recreateTables(tableDescriptor partDescriptor)
        {
          this._partDescriptor = partDescriptor;
          execNonQuery(this.partDescriptor.dropTableCmd);
          execNonQuery(this.partDescriptor.createTableCmd);
        }
        #region Не могу его ni сяк убедить для себя в ненужности
        /// <summary>
        /// Counts the descriptor's field names, so it works only after recreateTables.
        /// </summary>
        public override int columnsCount
        {
          get { return partDescriptor.fieldNames.Count; }
        }
        #endregion
        #region Наконец-то
        /// <summary>
        /// Inserts every row in a single transaction with one prepared command, and builds the
        /// index afterwards.
        /// </summary>
        public void partBulkInsert(IEnumerable<string[]> sourceDataStrings)
        {
          using (var cmd = CreateSqlCommand(partDescriptor.insertCommand))
          {
            cmd.clearParams();
            // Adds one parameter per field descriptor, in order, so each row's strings are bound
            // by position to the fields.
            partDescriptor.fieldDescriptors.ForEach(fd => cmd.addParameter(tableDescriptor.asParamName(fd.Name), fd.Type));
            using (var transaction = cmd.beginTransaction())
            {
              cmd.prepare();
              foreach (var sds in sourceDataStrings)
              {
                int i = 0;
                // Null or empty strings are stored as DBNull, and every other value is stored as
                // text.
                sds.ForEach(s => cmd.setParameterValue(i++, string.IsNullOrEmpty(s) ? (object)System.DBNull.Value : s));
                cmd.execNonQuery();
              }
              // Commit runs only after all rows are inserted, so an exception while inserting
              // leaves it uncommitted.
              transaction.commit();
            }
          }
          // The index is created once the table is filled, outside the insert transaction.
          execNonQuery(partDescriptor.createIndexCmd);
        }
        #endregion
    }
}
