/*
 * Keeps the generated column list and a width array that is fetched once from getWidths and then
 * cached.
 */
using DrasaVex.Client.Main.ViewModel.DataGrid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    public abstract class colsFactory
    {
        int[] _widths = null;
        protected readonly List<B2GridColumn> columns;
        protected abstract int[] getWidths();
        protected int[] widths
        {
            get
            {
                if (null == _widths)
                {
                    _widths = getWidths();
                }
                return _widths;
            }
        }
        public colsFactory() { _widths = null; columns = new List<B2GridColumn>(); }

        public List<B2GridColumn> Columns { get { return columns; } }

        /// <summary>
        /// Reading past the end grows the list with default columns; on an empty list, this[1] adds
        /// columns "1" and "2".
        /// </summary>
        public B2GridColumn this[int i]
        {
            get
            {
                while (i>=columns.Count)
                {
                    add();
                }
                return columns[i];
            }
        }
        public void add(string caption = "")
        {
            // cnt is the new column's 1-based number, used both as the width index and as the
            // default caption.
            var cnt = 1 + columns.Count;
            columns.Add(new B2GridColumn { Width = widths[cnt], Caption = string.IsNullOrEmpty(caption) ? cnt.ToString() : caption });
        }

        public int ColumnsCount { get { return columns.Count; } }
    }
}
