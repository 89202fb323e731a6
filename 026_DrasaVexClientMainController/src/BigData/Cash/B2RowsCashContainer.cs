/*
 * Keeps a process-wide list of row caches for a big-data grid part, one container per report id
 * (or document id when the report id is blank) and part code, each mapping row ids to rows whose
 * cells are keyed by column number. Containers are created only through GetInstance, which reuses
 * a matching entry or adds a new one, and the static helpers use it before acting. Reads through
 * GetData and GetDataCell serve cached cells and, on a miss, fetch a batch of rows with CSLA
 * DataPortal and register them. Writes and clears change the local dictionaries and send a
 * RowCellBigDataCommand with the matching operation type, and most of them then mark the report
 * changed in B2BindingContainer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Cash
{
    /// <summary>
    /// Контейнер кеша записей для для части Б2 Next типа Грид.
    /// Контейнер глобален для любых Отчетов и типов записей в части.
    /// </summary>
    public class B2RowsCashContainer
    {
        /// <summary>
        /// Shared by every report and part in the process and created lazily by ListInstance;
        /// entries stay until ClearReport removes them.
        /// </summary>
        private static List<B2RowsCashContainer> _listInstance;
        /// <summary>
        /// Per-container monitor used only by GetData and GetDataCell; the write methods do not
        /// take it.
        /// </summary>
        private readonly Object _lock = new Object();

        /// <summary>
        /// Плоский список контейнеров кеша записей
        /// </summary>
        public static List<B2RowsCashContainer> ListInstance
        {
            get { return _listInstance ?? (_listInstance = new List<B2RowsCashContainer>()); }
        }

        /// <summary>
        /// Очищает записи контейнеров указанного Отчета
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="docId"></param>
        public static void ClearAllPart(string reportId, string docId)
        {
            // Because && binds tighter than ||, a container matches when its ReportId equals
            // reportId, or when reportId is blank and its DocId equals docId; new Guid(docId) is
            // evaluated only in the blank case. Only the cached rows are emptied, and the
            // containers stay in the list.
            foreach (var oneInstance in  ListInstance.Where(i=> i.ReportId == reportId || String.IsNullOrWhiteSpace(reportId) && i.DocId == new Guid(docId)))
            {
                oneInstance.ClearPart();
            }
        }

        /// <summary>
        /// Mapping таблице контейнеров и ID
        /// </summary>
        public static B2RowsCashContainer GetInstance(string reportId, string docId, string partCode, int? partId = null, string dbNum = null, string tbNum = null)
        {
            // Uses the same matching rule as ClearAllPart, plus an exact PartCode match. For
            // example, GetInstance(null, docId, "P1") finds any container with that DocId and part
            // code whatever its ReportId, so the static helpers can work from a document id alone.
            if (ListInstance.Any(i => (i.ReportId == reportId
                || (String.IsNullOrWhiteSpace(reportId)  && i.DocId == new Guid(docId)))
                && i.PartCode == partCode))
            {
                return ListInstance.Where(i => (i.ReportId == reportId
                || (String.IsNullOrWhiteSpace(reportId) && i.DocId == new Guid(docId)))
                && i.PartCode == partCode).FirstOrDefault();
            }
            else
            {
                // A new container needs partId to have a value, because the constructor reads
                // partId.Value. The helpers that pass null therefore rely on GetInstance having
                // already been called for this document and part with a real partId.
                var inst = new B2RowsCashContainer(reportId, docId, partCode, partId, dbNum, tbNum);
                ListInstance.Add(inst);
                return inst;
            }

        }

        /// <summary>
        /// Очищает записи контейнеров указанного Отчета
        /// </summary>
        /// <param name="reportId"></param>
        public static void ClearReport(string reportId)
        {
            ListInstance.RemoveAll(r => r.ReportId == reportId);
        }

        /// <summary>
        /// Удаляет данные Грида Large/ List по Id Отчета и Коду Части
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="partCode"></param>
        public static void RemoveReportPartData(string docId, string partCode)
        {
            // Empties the whole part in the cache and in storage without adding the replacement
            // empty row that ClearDataPart adds by default.
            GetInstance(null, docId, partCode, null, null, null)
                .ClearDataPart(returnOneRow: false);
        }

        /// <summary>
        /// Удаляет пустые записи грида в части Б2 Next BigGrid
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="partCode"></param>
        public static void RemoveEmptyRow(string docId, string partCode)
        {
            GetInstance(null, docId, partCode, null, null, null)
                .ClearEmptyRow();
        }

        /// <summary>
        /// Возвращает кол-во записей Грида Части
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="partCode"></param>
        public static Int32 GetBigRowCount(string docId, string partCode)
        {
            // The container is used only to find its ReportId, and the count comes from the grid
            // binding rather than from the cached Rows.
            var instance = GetInstance(null, docId, partCode, null, null, null);

            // A direct cast, so a report binding of another type throws instead of giving null; a
            // null result falls through to 0.
            var reportBinding = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(instance.ReportId);
            // A count is taken only when the report's active part is a big part, and then from the
            // first BigDataGrid binding whose ReportPartId matches that part; every other case
            // returns 0.
            if (reportBinding != null && reportBinding.ActivePart is B2ReportBigPart)
            {
                var binding = B2BindingContainer.Instance.Bindings.Where(b =>
                            b.B2ControlType == ControlTypeEnum.BigDataGrid
                            && b.ReportPartId == reportBinding.ActivePart.ReportPartId);

                if (binding.Any())
                {
                    var grid = binding.FirstOrDefault() as B2BigGridBinding;
                    return grid.GetRowCount();
                }
            }

            return 0;
        }

        /// <summary>
        /// Очищение контейнера
        /// </summary>
        public void ClearPart()
        {
            // Only the local cache is dropped; stored data is untouched, and later reads fetch the
            // rows again.
            Rows.Clear();
        }

        /// <summary>
        /// Целая строка с ячейками.
        /// Быстрый доступ по Id строки и Nom колонки
        /// </summary>
        public Dictionary<int, B2BgRow> Rows { get; set; }

        /// <summary>
        /// ID части
        /// </summary>
        public int PartId    { get; set; }
        
        /// <summary>
        /// DbNum and TbNum are passed unchanged into every fetch criteria and command built by this
        /// container.
        /// </summary>
        public string DbNum  { get; set; }
        public string TbNum  { get; set; }
        
        /// <summary>
        /// ReportId is the key used to mark the report changed; DocId and PartCode identify the
        /// part in fetches and commands.
        /// </summary>
        public string ReportId { get; set; }
        public Guid DocId    { get; set; }
        public string PartCode { get; set; }

        /// <summary>
        /// Конструктор контейнера
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="docId"></param>
        /// <param name="partCode"></param>
        /// <param name="partId"></param>
        /// <param name="dbNum"></param>
        /// <param name="tbNum"></param>
        private B2RowsCashContainer(string reportId, string docId, string partCode, int? partId, string dbNum, string tbNum)
        {
            Rows      = new Dictionary<int, B2BgRow>();
            // Throws InvalidOperationException when partId is null, so the caller must supply it.
            PartId    = partId.Value;
            PartCode  = partCode;
            ReportId  = reportId;
            // docId must be a valid Guid string; otherwise the Guid constructor throws and no
            // container is created.
            DocId     = new Guid(docId);
            DbNum     = dbNum;
            TbNum     = tbNum;
        }

        #region Работа с rows

        /// <summary>
        /// Регистрирует существующую запись в контейнере
        /// </summary>
        /// <param name="row"></param>
        public int Register(RowInfo row)
        {
            // An already cached row is kept as it is, so registering a fetched copy never
            // overwrites cached values.
            if (Rows.ContainsKey(row.Id))
                return row.Id;

            var newRow = new B2BgRow();
            newRow.Id = row.Id;
            
            foreach (var cell in row.Cells)
            {
                var newCell = new B2BgCell();
                newCell.Id = cell.Id;
                newCell.NumCol = cell.NumCol;
                newCell.Value = cell.Value;
                newCell.IsEdited = cell.IsEdited;
                // Cells are keyed by column number, so two incoming cells with the same NumCol
                // make Dictionary.Add throw.
                newRow.Cells.Add(newCell.NumCol, newCell);
            }

            Rows.Add(newRow.Id, newRow);
            return newRow.Id;
        }

        /// <summary>
        /// Регистрирует запись в БД, создает запись/запись в хранилище BigData
        /// </summary>
        /// <param name="rowid"> ID строки </param>
        /// <param name="numcol"> № колонки </param>
        public int Register(int rowid, int numcol, string val = null, bool isNullCreate = false, bool isEdited = false)
        {
            // These ref values are filled by RowCellBigDataCommand: retId with a row id, retIdCell
            // with a cell id.
            int? retId = null;
            long? retIdCell = null;
            // An unknown row id gets an empty local row first, so the cell steps below can index
            // Rows[rowid]; nothing is sent to storage for the row itself.
            if (!Rows.ContainsKey(rowid))
            {
                Rows.Add(rowid, new B2BgRow
                {
                    Id = rowid,
                    Cells = new Dictionary<int, B2BgCell>()
                });
            }

            if (!Rows[rowid].Cells.ContainsKey(numcol))
            {
                var cell = new B2BgCell();

                // A new cell is sent as UpdateValue with a null cell id, and storage answers with
                // the id of the cell it created.
                RowCellBigDataCommand.Execute(
                    new RowCellBigDataCriteria(
                        DocId, // guid
                        BigDataOperaionTypeEnum.UpdateValue,
                        PartId,
                        DbNum, TbNum,
                        Rows[rowid].Id, null, numcol, val, null, isNullCreate, isEdited),
                    ref retId,
                    ref retIdCell);

               
                // A missing or zero cell id means nothing was created, so no cell is added to the
                // cache and the row may remain empty locally.
                if (!retIdCell.HasValue || retIdCell.Value == 0)
                {
                    // удаляем если ничего не создали
                    Rows[rowid].Cells.Remove(numcol);
                }
                else
                {
                    cell.Id = retIdCell.Value;
                    cell.NumCol = numcol;
                    cell.Value = val;
                    cell.IsEdited = isEdited;
                    Rows[rowid].Cells.Add(cell.NumCol, cell);
                }

              
                
            }
            else
            {
                // The cached value and flag change before the command runs, so the cache shows the
                // new value even if storage then reports no cell id.
                Rows[rowid].Cells[numcol].Value = val;
                Rows[rowid].Cells[numcol].IsEdited = isEdited;
                RowCellBigDataCommand.Execute(
                    new RowCellBigDataCriteria(
                        DocId, // guid
                        BigDataOperaionTypeEnum.UpdateValue,
                        PartId,
                        DbNum, TbNum,
                        Rows[rowid].Id, Rows[rowid].Cells[numcol].Id, numcol, val, null, isNullCreate, isEdited),
                    ref retId,
                    ref retIdCell);

                // When storage returns no cell id for an existing cell, the cell is dropped from
                // the cache and is reloaded only after a later refetch.
                if (!retIdCell.HasValue || retIdCell.Value == 0)
                {
                    // удаляем если ничего не создали
                    Rows[rowid].Cells.Remove(numcol); 
                }

            }

            //Устанавливаем признак то что часть была изменена
            B2BindingContainer.Instance.SetReportChanged(ReportId, true);

            // Returns the row id it was given.
            return Rows[rowid].Id;
        }

        /// <summary>
        /// Регистрирует новую запись в БД, создает запись/запись в хранилище BigData
        /// </summary>
        public Int32 Register()
        {
            int? retId = null;
            long? retIdCell = null;
            B2BgRow row = null;
            row = new B2BgRow();

            // AddRow creates the row in storage, and only the returned row id is used; no cells
            // are created.
            RowCellBigDataCommand.Execute(
                new RowCellBigDataCriteria(
                    DocId, // guid
                    BigDataOperaionTypeEnum.AddRow,
                    PartId,
                    DbNum, TbNum),
                    ref retId,
                    ref retIdCell);

            // Throws InvalidOperationException if the command returns no row id, and the row is
            // then never cached.
            row.Id = retId.Value;

            // Throws if a row with this id is already cached.
            Rows.Add(row.Id, row);


            B2BindingContainer.Instance.SetReportChanged(ReportId, true);
            return row.Id;
        }

        #endregion

        #region get data

        /// <summary>
        /// Cache-only lookup that returns null for a row that is not loaded; unlike GetData it
        /// never fetches.
        /// </summary>
        public B2BgRow this[Int32 rowid]
        {
            get
            {
                if (Rows.ContainsKey(rowid))
                    return Rows[rowid];
                return null;
            }
        }

        /// <summary>
        /// Returns the cell's cached value, or null when the row is loaded but has no cell in that
        /// column.
        /// </summary>
        public String GetData(Int32 rowid, Int32 numcol, Boolean includeChild = false)
        {
            var ret = String.Empty;
            // A C# lock can be re-entered by the thread that holds it, so the inner lock on the
            // same object does not block this call.
            lock (_lock)
            {
            if (Rows.ContainsKey(rowid))
            {
                if (this[rowid].Cells.ContainsKey(numcol))
                    ret = this[rowid][numcol].Value;
                else
                    ret = null;
            }
            else
            {

                // The miss path takes the same lock again while it loads a batch.
                lock (_lock)
                {

                    if (Rows.ContainsKey(rowid))
                    {
                        if (Rows[rowid].Cells.ContainsKey(numcol))
                            ret = this[rowid][numcol].Value;
                        else
                            ret = null;
                    }
                    else
                    {
                        // Once more than 5000 rows are cached, the whole cache is emptied before
                        // the next batch loads.
                        if (Rows.Count > 5000)
                            ClearPart();

                        // The fetch criteria take the document, part code, requested row id, the
                        // number 50, DbNum, TbNum and includeChild, and each returned row is
                        // registered, skipping those already cached.
                        var results = DataPortal.Fetch<RowInfoList>(
                            new ListRowsInfoCriteria(DocId, PartCode, rowid, 50, DbNum, includeChild, TbNum));

                        foreach (var row1 in results)
                        {
                            Register(row1);
                        }

                        // If the fetched batch does not contain the requested row, null is
                        // returned.
                        if (Rows.ContainsKey(rowid))
                        {
                            if (Rows[rowid].Cells.ContainsKey(numcol))
                                ret = this[rowid][numcol].Value;
                            else
                                ret = null;
                        }
                        else
                            ret = null;
                    }
                }
            }

            }

            return ret;
        }

        /// <summary>
        /// Returns the live cached cell object, so changes to it change the cache without any
        /// storage command.
        /// </summary>
        public B2BgCell GetDataCell(Int32 rowid, Int32 numcol)
        {
            B2BgCell ret = null;
            lock (_lock)
            {
            if (Rows.ContainsKey(rowid))
            {
                ret = this[rowid].Cells.ContainsKey(numcol) ? this[rowid][numcol] : null;
            }
            else
            {
                // Used only for its side effect of loading the batch that contains rowid; its
                // return value is discarded before the cache is checked again.
                GetData(rowid, numcol);
                if (Rows.ContainsKey(rowid))
                {
                    ret = this[rowid].Cells.ContainsKey(numcol) ? this[rowid][numcol] : null;
                }
            }
            }

            return ret;
        }

        /// <summary>
        /// Looks only at cached data: if the row or cell is not loaded it returns null without
        /// fetching. Otherwise the cell's stored Id is used to fetch its child rows.
        /// </summary>
        public ChildRowInfoList GetDatas(int rowId, int colNo)
        {
            var row = Rows.Where(r => r.Key == rowId);

            if (row.Any())
            {
                var dicts = row.FirstOrDefault().Value.Cells;
                var cell = dicts.Where(c => c.Value.NumCol == colNo);

                if (cell.Any())
                {
                    var cellGreader = cell.FirstOrDefault().Value.Id;

                    var results = DataPortal.Fetch<ChildRowInfoList>(
                        new ListChildRowsInfoCriteria(DocId, PartCode, cellGreader, DbNum, TbNum));

                    return results;
                }
            }

            return null; 
        }

        public Int32 SetData(Int32 rowid, Int32 numcol, String value, Boolean isEdited = false)
        {
            // isNullCreate stays false on this path.
            return Register(rowid, numcol, value, isEdited: isEdited);
        }

        /// <summary>
        /// Cache-only: a cell that is not yet loaded gives null even if it exists in storage.
        /// </summary>
        public Int64? GetCellId(Int32 rowid, Int32 numcol)
        {
            if (Rows.ContainsKey(rowid))
            {
                if (this[rowid].Cells.ContainsKey(numcol))
                    return this[rowid][numcol].Id;
            }

            return null;
        }

        /// <summary>
        /// Удаляет строку указанного Id
        /// </summary>
        /// <param name="rowid"> ID строки </param>
        public void RemoveRow(Int32 rowid)
        {
            // Nothing happens, not even a storage delete, unless the row is cached.
            if (Rows.ContainsKey(rowid))
            {
                int? ret = null;
                long? cellid = null;

                // The row leaves the cache before the DeleteRow command runs, so the cache no
                // longer has it even if the command fails.
                Rows[rowid].Cells.Clear();
                Rows.Remove(rowid);
                RowCellBigDataCommand.Execute(
                    new RowCellBigDataCriteria(
                        DocId, // guid
                        BigDataOperaionTypeEnum.DeleteRow,
                        PartId,
                        DbNum, TbNum,
                        rowid),
                    ref ret,
                    ref cellid);

                //Устанавливаем признак то что часть была изменена
                B2BindingContainer.Instance.SetReportChanged(ReportId, true);
            }
        }

        /// <summary>
        /// Удаляет все ячейки строки Id
        /// </summary>
        /// <param name="rowid"></param>
        public void ClearDataRow(Int32 rowid)
        {
            int? ret = null;
            long? cellid = null;

            // Cells are cleared locally and in storage only for a cached row, yet the report is
            // marked changed in every case.
            if (Rows.ContainsKey(rowid))
            {
                Rows[rowid].Cells.Clear();
                RowCellBigDataCommand.Execute(
                    new RowCellBigDataCriteria(
                        DocId, // guid
                        BigDataOperaionTypeEnum.ClearRow,
                        PartId,
                        DbNum, TbNum,
                        rowid),
                    ref ret,
                    ref cellid);
            }


            //Устанавливаем признак то что часть была изменена
            B2BindingContainer.Instance.SetReportChanged(ReportId, true);
        }

        /// <summary>
        /// Удаляет все данные Части
        /// </summary>
        public Int32 ClearDataPart(Boolean returnOneRow = true)
        {
            int? ret = null;
            long? cellid = null;
            // Clears the entire local cache for this part before the ClearPart command empties
            // storage.
            Rows.Clear();

            RowCellBigDataCommand.Execute(
            new RowCellBigDataCriteria(
                DocId, // guid
                BigDataOperaionTypeEnum.ClearPart,
                PartId,
                DbNum, TbNum),
            ref ret,
            ref cellid);

            //Устанавливаем признак то что часть была изменена
            B2BindingContainer.Instance.SetReportChanged(ReportId, true);

            // By default a single empty row is added through Register() and its id returned; with
            // returnOneRow false it returns 0 and the part is left with no rows.
            return (returnOneRow) ? Register() : 0;
        }

        /// <summary>
        /// Удаляет пустые строки Части
        /// </summary>
        public void ClearEmptyRow()
        {
            int? ret = null;
            long? cellid = null;
            // The whole local cache is dropped, not only the empty rows, so later reads reload
            // what storage kept after ClearEmptyRow. Unlike the other clears, this does not mark
            // the report changed.
            Rows.Clear();

            RowCellBigDataCommand.Execute(
                new RowCellBigDataCriteria(
                    DocId, // guid
                    BigDataOperaionTypeEnum.ClearEmptyRow,
                    PartId,
                    DbNum, TbNum),
                ref ret,
                ref cellid);

        }

        /// <summary>
        /// Проверяет является ли часть Б2 Next типа Грид пустой
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="partCode"></param>
        public static Boolean IsEmptyPart(string docId, string partCode)
        {
            // Only cached rows are checked, and whitespace-only values count as empty; a part
            // whose filled rows are not loaded reports as empty.
            return
                !GetInstance(null, docId, partCode, null, null, null)
                    .Rows.Values.Any(r => r.Cells.Values.Any(c => !String.IsNullOrWhiteSpace(c.Value)));
        }

        /// <summary>
        /// Проверяет на пустую строку в Части Б2 Next
        /// </summary>
        /// <returns></returns>
        public Boolean IsEmptyRow(int rowId)
        {
            // A row that is not cached counts as empty without any fetch.
            if (!Rows.ContainsKey(rowId)) return true;

            return
                !Rows[rowId].Cells.Values.Any(c => !String.IsNullOrWhiteSpace(c.Value));
        }

        #endregion

        /// <summary>
        /// Количество строк в контейнере
        /// </summary>
        /// <returns></returns>
        public Int32 RowCount()
        {
            // Counts only cached rows, which can be fewer than GetBigRowCount reports because the
            // cache loads batches and is reset after 5000 rows.
            return Rows.Count;
        }
    }
}
