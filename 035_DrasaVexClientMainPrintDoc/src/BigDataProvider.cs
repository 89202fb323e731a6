/*
 * Serves stored table cells to printing code through IBdPrintProvider, keeping only a window of
 * rows in memory. The part list loaded at construction maps part numbers to volume names.
 * InitVolumeData picks the current volume. GetSubDocsInVolume then fetches its row ids and loads
 * the first window and the column mappings, so it must run before any getter. The typed getters
 * all go through GetCellValue, which reads main rows directly or child rows through
 * GetChildCellValue, and reloads the window when asked for a row id past its end.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using CommonServiceLocator;
using Unity;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.BigData.PrintProvider;
using DrasaVex.Client.Main.PrintDoc.Containers;
using DrasaVex.Client.Main.PrintDoc.Dictionary;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;

#endregion

namespace DrasaVex.Client.Main.PrintDoc
{
    public class BigDataProvider : IBdPrintProvider
    {
        #region Поля

        /// <summary>
        /// Window size: each FillBigDataPartial load is requested with this value, and the window
        /// shifts by it when a load returns no rows.
        /// </summary>
        private const int Offset = 1000;
        private readonly string _baseName;
        private readonly string _tableNo;

        /// <summary>
        /// Part number to volume name, as returned by GetListPartBigDataCommand. A lookup by a
        /// missing name yields key 0, because FirstOrDefault returns a default pair.
        /// </summary>
        private readonly Dictionary<int, string> _bdPartList;

        private readonly Guid _documentId;

        /// <summary>
        /// Maps cell keys to column numbers for the current volume. The default instance has no
        /// mappings until FillColumnDictionary replaces it.
        /// </summary>
        private ModelSelectorResult _bdColumn = new ModelSelectorResult();

        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        private int _minFrameRow;

        /// <summary>
        /// Largest row id of the current volume. It keeps its previous value when the fetched id
        /// list is empty.
        /// </summary>
        private int _totalMaxRow;

        /// <summary>
        /// Volume name used by every row and column load; set by InitVolumeData or by the one-row
        /// constructor.
        /// </summary>
        private string _currentVolume;

        private int MinFrameRow
        {
            get { return _minFrameRow; }
            set { _minFrameRow = value; }
        }

        private int MaxFrameRow { get; set; }

        /// <summary>
        /// Rows of the current window, main and child rows together; a child row carries its parent
        /// cell's id in ParentCellId.
        /// </summary>
        private List<BigDataContainer> _rowList;

        private ChildRowInfoList _childRowList;

        /// <summary>
        /// Set only by the one-row constructor; it makes InitVolumeData leave _currentVolume
        /// unchanged.
        /// </summary>
        private readonly bool _printOneRow;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Loads only the part list; InitVolumeData and GetSubDocsInVolume must run before cells
        /// can be read.
        /// </summary>
        public BigDataProvider(Guid documentId, string baseName, string tableNo)
        {
            _documentId = documentId;
            _baseName = baseName;
            _tableNo = tableNo;

            _rowList = new List<BigDataContainer>();
            _bdPartList = GetListPartBigDataCommand.Execute(documentId, baseName, tableNo);
            _printOneRow = false;
        }

        /// <summary>
        /// Loads the rows for rowNo of partNo once and fixes the volume to partNo. MaxFrameRow and
        /// _totalMaxRow stay 0, so GetCellValue never reloads a window in this mode.
        /// </summary>
        public BigDataProvider(Guid documentId, string baseName, string TableNo, string partNo, int rowNo)
        {
            _documentId = documentId;
            _baseName = baseName;
            _tableNo = TableNo;

            _rowList = new List<BigDataContainer>();

            MinFrameRow = 1;
            _bdPartList = GetListPartBigDataCommand.Execute(documentId, baseName, TableNo);
            _currentVolume = partNo;
            _rowList.Clear();
            var rowInfoList = DataPortal.Fetch<RowInfoList>(new ListRowsInfoCriteria(documentId, partNo,
                rowNo, 0, baseName, true, TableNo));
            rowInfoList.ForEach(_ => _rowList.Add(
                new BigDataContainer
                {
                    Id = _.Id,
                    Cells = _.Cells,
                    ParentCellId = _.ParentCellId
                }));
            FillColumnDictionary();
            _printOneRow = true;
        }

        #endregion

        #region Реализация IBdPrintProvider

        public int FindVolume(string volumeType)
        {
            // Translates volumeType through EnB2PfrVolumeType when it is a known key, and
            // otherwise uses it unchanged; an unknown name returns 0.
            string vt = BigDataVolumeType.EnB2PfrVolumeType.FirstOrDefault(f => f.Key == volumeType).Value ??
                        volumeType;
            return _bdPartList.FirstOrDefault(f => f.Value == vt).Key;
        }

        public ListRowIdInfo GetSubDocsInVolume(int volumeId)
        {
            string volume = _bdPartList.FirstOrDefault(f => f.Key == volumeId).Value;

            var listRowId = DataPortal.Fetch<ListRowIdInfo>(new ListRowIdInfoCriteria(_documentId, volume, _baseName,
                true, _tableNo));
            listRowId.RowIds.Sort();

            // Example: ids 5, 9 and 2040 give _totalMaxRow 2040, MinFrameRow 5 and MaxFrameRow
            // min(1005, 2040) = 1005.
            _totalMaxRow = listRowId.RowIds != null && listRowId.RowIds.Count > 0 ? listRowId.RowIds.Max() : _totalMaxRow;
            MinFrameRow = listRowId.RowIds != null && listRowId.RowIds.Count > 0
                ? listRowId.RowIds.Min()
                : 1;
            MaxFrameRow = Math.Min(MinFrameRow + Offset, _totalMaxRow);

            // Loads from _currentVolume, not from volume, so InitVolumeData must already have
            // selected the same volume.
            FillBigDataPartial(MinFrameRow);

            FillColumnDictionary();

            return listRowId;
        }

        public bool IsVolumeContainAnySubDoc(int volumeId)
        {
            string volume = _bdPartList.FirstOrDefault(f => f.Key == volumeId).Value;
            var haveRows = ExistBigDataCommand.Execute(_documentId, volume, _baseName, _tableNo);

            // The command returns a row count; any nonzero count means the volume has rows.
            return haveRows!=0;
        }

        public int GetSubDocsCountInVolume(int volumeId)
        {
            string volume = _bdPartList.FirstOrDefault(f => f.Key == volumeId).Value;
            return ExistBigDataCommand.Execute(_documentId, volume, _baseName, _tableNo);
        }

        /// <summary>Функция возвращает значение из ячейки(репорта)
        /// </summary>
        /// <param name="subDocId">ID строки</param>
        /// <param name="cellKey">Ключ ячейки</param>
        /// <param name="aLineNum">Номер дочерней строки, 0 для основной строки</param>
        /// <returns>Значение из ячейки или null, если значение пустое</returns>
        public object GetString(int subDocId, int cellKey, int aLineNum = 0)
        {
            object value = null;
            string cellValue = GetCellValue(subDocId, cellKey, aLineNum);
            if (!string.IsNullOrEmpty(cellValue))
            {
                value = cellValue;
            }
            return value;
        }

        public object GetVMoney(int subDocId, int cellKey, int aLineNum = 0)
        {
            object value = null;
            string cellValue = GetCellValue(subDocId, cellKey, aLineNum);
            if (!string.IsNullOrEmpty(cellValue))
            {
                decimal cValue;
                // Text that does not parse leaves cValue at 0, so such a cell yields 0 rather than
                // null.
                decimal.TryParse(cellValue, out cValue);
                value = cValue;
            }
            return value;
        }

        public object GetDate(int subDocId, int cellKey, int aLineNum = 0)
        {
            object value = null;
            string cellValue = GetCellValue(subDocId, cellKey, aLineNum);
            if (!string.IsNullOrEmpty(cellValue))
            {
                // Parses with the current culture; text that is not a date makes
                // Convert.ToDateTime throw FormatException.
                value =Convert.ToDateTime(cellValue);
            }
            return value;
        }

        public object GetVLong(int subDocId, int cellKey, int aLineNum = 0)
        {
            object value = null;
            string cellValue = GetCellValue(subDocId, cellKey, aLineNum);
            if (!string.IsNullOrEmpty(cellValue))
            {
                long cValue;
                // As in GetVMoney, text that does not parse yields 0.
                long.TryParse(cellValue, out cValue);
                value = cValue;
            }
            return value;
        }

        public int GetCounter(int subDocId, int cellKey)
        {
            int counterValue = 0;
           
            // Looks up the parent column for cellKey in Shell, the same column GetChildCellValue
            // uses; the result is 0 when the key is absent.
            int columnId =
                 _bdColumn.Shell.Where(item => cellKey == item.Key).Select(item => item.Value).FirstOrDefault();

            var row = _rowList.FirstOrDefault(w => !w.ParentCellId.HasValue && w.Id == subDocId);
            long parentId = 0;

            // parentId becomes the id of the main row's cell in that column, and child rows point
            // at it. If the row or the cell is missing, parentId stays 0.
            if (row != null)
                foreach (var parentCell in row.Cells.Where(item => item.NumCol == columnId))
                {
                    parentId = parentCell.Id;
                    break;
                }

            // Counts only child rows with at least one non-empty value; blank child rows are left
            // out.
            counterValue = _rowList.Count(c => c.ParentCellId == parentId && c.Cells.Exists(e => e.Value != String.Empty));
            return counterValue;
        }

        /// <summary>Функция устанавливает текущий том. Нужно вызывать перед запросом данных.
        /// </summary>
        public int InitVolumeData(string volume)
        {
            string vt = BigDataVolumeType.EnB2PfrVolumeType.FirstOrDefault(f => f.Key == volume).Value ?? volume;
            int rez = _bdPartList.FirstOrDefault(f => f.Value == vt).Key;

            // In one-row mode the constructor has already fixed the volume, so only the part
            // number is returned.
            if (_printOneRow)
                return rez;

            string currentVolume = _bdPartList.FirstOrDefault(f => f.Key == rez).Value;

            _currentVolume = currentVolume;

            return rez;
        }

        #endregion

        #region Вспомогательные

        private string GetCellValue(int subDocId, int cellKey, int aLineNum = 0)
        {
            string value = string.Empty;

            if (aLineNum == 0)
            {
                int columnId;
                if (!_bdColumn.ColumnPair.TryGetValue(cellKey, out columnId))
                    return value;

                var row = _rowList.FirstOrDefault(f => f.Id == subDocId);

                if (row != null)
                {
                    B2BgCell bgCell = row.Cells.FirstOrDefault(f => f.NumCol == columnId);

                    if (bgCell != null)
                        value = bgCell.Value;
                }
                else
                {
                    // A row past the window's end but within the volume triggers a reload starting
                    // at subDocId, followed by a second lookup. Ids below MinFrameRow are not
                    // reloaded and give an empty string. Example: window 5..1005, total 2040,
                    // subDocId 1500 reloads from 1500.
                    if (subDocId > MaxFrameRow && subDocId<=_totalMaxRow)
                    {
                        FillBigDataPartial(subDocId);
                        value = GetCellValue(subDocId, cellKey);
                    }
                }
            }
            else
            {
                value = GetChildCellValue(subDocId, cellKey, aLineNum);
            }

            return value;
        }

        private void FillBigDataPartial(int startRow)
        {
            // The old window is dropped first, so only rows from this load remain.
            _rowList.Clear();
            // The criteria receive startRow + Offset and Offset; for startRow 5 these are 1005 and
            // 1000.
            var rowInfoList = DataPortal.Fetch<RowInfoList>(new ListRowsInfoCriteria(_documentId, _currentVolume,
                startRow + Offset, Offset, _baseName, true, _tableNo));
            rowInfoList.ForEach(_ => _rowList.Add(
                new BigDataContainer
                {
                    Id = _.Id,
                    Cells = _.Cells,
                    ParentCellId = _.ParentCellId
                }));

            // The frame bounds follow the ids actually loaded. If nothing came back, both bounds
            // move forward by Offset, for example 5..1005 to 1005..2005.
            if (_rowList.Count != 0)
            {
                MinFrameRow = _rowList.Min(m => m.Id);
                MaxFrameRow = _rowList.Max(m => m.Id);
            }
            else
            {
                MinFrameRow += Offset;
                MaxFrameRow += Offset;
            }
        }

        private string GetChildCellValue(int subDocId, int cellKey, int aLineNum)
        {
            string value = string.Empty;

            int parColumnId = 0;
            int columnId = 0;

            // Finds the parent column whose SubColumnPair holds cellKey, and columnId receives the
            // child column. If no entry matches, both stay 0.
            foreach (var item in _bdColumn.Shell)
            {
                if (item.SubColumnPair.TryGetValue(cellKey, out columnId))
                {
                    parColumnId = item.Value;
                    break;
                }
            }

            // Only a main row, one without ParentCellId, can own child rows.
            var row = _rowList.FirstOrDefault(f => f.Id == subDocId && f.ParentCellId==null);
            
            if (row != null)
            {
                var bgCell = row.Cells.FirstOrDefault(f => f.NumCol == parColumnId);
                if (bgCell != null)
                {
                    long cellId = bgCell.Id;
                    // Child rows are the window's rows that point at the parent cell's id, kept in
                    // window order.
                    var list = _rowList.Where(w => w.ParentCellId == cellId && w.ParentCellId!=null);
                    IList<BigDataContainer> childList = list as IList<BigDataContainer> ?? list.ToList();
                    if (childList.Count() >= aLineNum)
                    {
                        var bCell =
                            childList[aLineNum - 1].Cells.FirstOrDefault(f => f.NumCol == columnId);

                        if (bCell != null)
                            value = bCell.Value;
                    }
                }
            }
            return value;
        }

        private void FillColumnDictionary()
        {
            // Resolves the spacer from the Unity container and takes the column mappings for
            // _currentVolume, so the volume must be set first.
            var spacer = _container.Resolve<IModelSelectorSpacer>();
            _bdColumn = spacer.GetPart(_currentVolume, null, null, _documentId);
        }

        #endregion
    }
}
