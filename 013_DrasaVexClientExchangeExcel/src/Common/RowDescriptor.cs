/*
 * Describes one spreadsheet row for exchange: an optional page number, an optional dynamic row
 * number, a row key and an ordered list of cell descriptors. Each descriptor pairs a 12-character
 * cell key with a column reference derived from its position. The object is filled with addCell or
 * addCellKey, or rebuilt from the semicolon-separated text that ToString produces. generateKey
 * then extends a stored key with 8-digit page and row numbers.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using System.Collections;
using Microsoft.Practices.ObjectBuilder2;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    public class RowDescriptor
    {
        public int dynaRowNo { get { return _dynaRowNo; } }
        public int pageNo { get { return _pageNo; } }

        public string RowKey { get { return _rowKey; } }

        public bool isDynaRow { get { return dynaRowNo >= 0; } }

        public bool isDynaPage { get { return pageNo >= 0; } }
        /// <summary>
        /// Added to the number of cells already stored, so the first cell's reference comes from
        /// index 1, the second from 2, and so on.
        /// </summary>
        private const int SkippedColumnsCount = 1;

        private RowDescriptor()
        {
            _pageNo = -1;
            _dynaRowNo = -1;
            splitter = ';';
            cellNoPosition = 10;
            cellNoLength = 2;
            // 10 + 2 gives 12, the only key length generateKey accepts.
            cellKeyLength = cellNoPosition + cellNoLength;
            _cellDescriptors = new List<CellDescriptor>();
        }

        public RowDescriptor(string rowKey, int pageNo = -1, int dynaRowNo = -1) : this()
        {
            _rowKey = rowKey;
            _pageNo = pageNo;
            _dynaRowNo = dynaRowNo;
        }

        public RowDescriptor(string s) : this()
        {
            if (string.IsNullOrEmpty(s)) return;
            deserial(s.Split(splitter));
        }

        private void deserial(IEnumerable<string> props)
        {
            // Fields are positional: page, dynamic row, row key, then cell keys. An empty or
            // non-numeric number field fails TryParse and keeps -1, matching the empty text serial
            // writes for -1. The row key field must be present, since ElementAt has no default.
            if (!props.Any()) return;
            int val;
            int idx = 0;
            if (int.TryParse(props.ElementAt(idx++), out val))
            {
                _pageNo = val;
            }
            if (int.TryParse(props.ElementAt(idx++), out val))
            {
                _dynaRowNo = val;
            }
            _rowKey = props.ElementAt(idx++);
            // Column references are not serialized; addCellKey recomputes them from the order of
            // the keys.
            props.Skip(idx).ForEach(addCellKey);
        }
        private IEnumerable<string> serial()
        {
            yield return isDynaPage ? pageNo.ToString() : string.Empty;
            yield return isDynaRow ? dynaRowNo.ToString() : string.Empty;
            yield return RowKey;
            foreach (string s in AllKeys)
            {
                yield return s;
            }
        }
        public override string ToString()
        {
            // Example: page 2, no dynamic row, key R and one cell key K give "2;;R;K".
            return string.Join(splitter.ToString(), serial());
        }

        public void addCell(B2Cell c)
        {
            // A null or unbound cell still adds an entry with an empty key, so later cells keep
            // their positions and references.
            addCellKey(c != null && c.IsBind ? extractCellNo(c.Key) : string.Empty);
        }

        public void addCellKey(string celKey)
        {
            _cellDescriptors.Add(new CellDescriptor { Key = extractCellNo(celKey), Ref = ExcelUtils.colIndexToAZ((uint)(SkippedColumnsCount + KeysCount)) }); //next cellfor ReferenceСell, SkippedColumnsCount for additional column "A"
        }

        public int KeysCount { get { return _cellDescriptors.Count; } }

        public IEnumerable<string> AllKeys { get { return _cellDescriptors.Select(d => d.Key); } }


        public IEnumerable<string> AllRefs { get { return _cellDescriptors.Select(d => d.Ref); } }

        private readonly char splitter;
        private readonly int cellNoPosition;
        private readonly int cellNoLength;
        private readonly int cellKeyLength;
        private string extractCellNo(string cellKey)
        {
            // Keys shorter than 12 characters become empty and longer ones keep their first 12, so
            // passing an already extracted key changes nothing.
            return !string.IsNullOrEmpty(cellKey) && cellKey.Length >= cellKeyLength ? cellKey.Substring(0, cellKeyLength) : string.Empty;
        }

        const string mask8 = "00000000";
        private string suffics(int pageNo, int rowNo)
        {
            return pageNo.ToString(mask8) + rowNo.ToString(mask8);
        }

        public string generateKey(string columnRef,int pageNo,int rowNo)
        {
            string head = keyByRef(columnRef);
            // Empty when the reference is unknown or its key is empty; otherwise a 12-character
            // key with page 3 and row 15 gives key + "00000003" + "00000015", 28 characters.
            return head.Length != 12 ? string.Empty : (head + suffics(pageNo,rowNo)); //Length 12 == 10 head + 2 index
        }
        public string generateKey(CellDescriptor descriptor, int pageNo, int rowNo)
        {
            string head = descriptor.Key;
            return head.Length != 12 ? string.Empty : (head + suffics(pageNo, rowNo)); //Length 12 == 10 head + 2 index
        }

        private string keyByRef(string Ref)
        {
            string res = string.Empty;
            CellDescriptor descriptor = _cellDescriptors.FirstOrDefault(d => d.Ref == Ref);
            if (null != descriptor) res = descriptor.Key;
            return res;
        }

        public bool anyKeys
        {
            get
            {
                return AllKeys.Any(s => !string.IsNullOrEmpty(s));
            }
        }
        public bool sameRowKey(RowDescriptor rd)
        {
            // Only row keys are compared; page and dynamic row numbers are ignored.
            return rd != null && _rowKey == rd._rowKey;
        }

        public IEnumerable<CellDescriptor> cellDescriptors { get { return _cellDescriptors; } }
        public IEnumerable<CellDescriptor> withKeysOnly { get { return _cellDescriptors.Where(w => !string.IsNullOrEmpty(w.Key)); } }

        private int _dynaRowNo;
        private int _pageNo;
        private string _rowKey;
        private readonly IList<CellDescriptor> _cellDescriptors;
    }

}
