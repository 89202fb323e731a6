/*
 * Models a table of string cells grouped into rows, each row keeping its row and sheet number and
 * an optional composite key. Every cell gets a fresh GUID id when created. IsEmpty is true from
 * the parameterless cell constructor and false by default otherwise. B2List collects rows, builds
 * each row's Key from chosen columns, and searches all cells for a value. Column access through
 * the row indexer is one-based.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Controller.Calculate.List
{
    public class B2ListCell
    {
        public string Id;
        public string Key;
        public string Value;
        public bool IsEmpty;

        public B2ListCell()
        {
            Id = Guid.NewGuid().ToString();
            IsEmpty = true;
        }

        public B2ListCell(string key, string value, bool isEmpty = false)
        {
            Id = Guid.NewGuid().ToString();
            Key = key;
            Value = value;
            IsEmpty = isEmpty;
        }
    }

    public class B2List
    {
        public List<B2ListRowCell> Rows;

        public B2List()
        {
            Rows = new List<B2ListRowCell>();
        }

        public void AddRow(B2ListRowCell row)
        {
            Rows.Add(row);
        }

        public void InsertRow(B2ListRowCell row, int pos = 0)
        {
            // pos defaults to 0, putting the row at the front.
            Rows.Insert(pos, row);
        }


        public void AddRow(int numRow, int numSheet, B2ListCell[] cells)
        {
            Rows.Add(new B2ListRowCell(numRow, numSheet, cells));
        }

        public void SetRowsKey(List<string> numCol)
        {
            foreach (B2ListRowCell row in Rows)
            {
                row.Key = "";
                foreach (string num in numCol)
                {
                    // Key is the chosen column values, each followed by a semicolon, e.g. columns
                    // "1","3" with values A and C give "A;C;". Non-numeric column strings make
                    // Convert.ToInt16 throw.
                    row.Key += row[Convert.ToInt16(num)].Value + @";";
                }
            }
        }

        public bool Contains(string val)
        {
            foreach (B2ListRowCell row in Rows)
            {
                foreach (B2ListCell cell in row.Cells)
                {
                    // Null and empty compare equal, so Contains(null) matches any null or empty
                    // cell.
                    if ((cell.Value ?? "") == (val ?? ""))
                        return true;
                }
            }
            return false;
        }
    }

    public class B2ListRowCell
    {
        public List<B2ListCell> Cells;
        public int RowNum;
        public int SheetNum;
        public string Key;

        public B2ListRowCell(int rowNum = 0, int sheetNum = 0)
        {
            Cells = new List<B2ListCell>();
            RowNum = rowNum;
            SheetNum = sheetNum;
        }

        public B2ListRowCell(int rowNum, int sheetNum, params B2ListCell[] cells) : this(rowNum, sheetNum)
        {
            foreach (B2ListCell t in cells)
            {
                // Only key and value are copied, so the new cells get fresh ids and IsEmpty false.
                AddCell(t.Key, t.Value);
            }
        }

        public B2ListRowCell()
        {
            Cells = new List<B2ListCell>();
        }

        public void AddCell(string key, string value)
        {
            Cells.Add(new B2ListCell(key, value));
        }

        public void AddCell()
        {
            Cells.Add(new B2ListCell());
        }

        /// <summary>
        /// One-based: this[1] is Cells[0], and this[0] throws.
        /// </summary>
        public B2ListCell this[int i] => Cells[i - 1];
    }
}
