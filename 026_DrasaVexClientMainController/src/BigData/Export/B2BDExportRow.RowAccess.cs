/*
 * Gathers, for one report part, the models and grids an export row reads from, and turns stored
 * cells into export text. The constructor resolves the part's main model, up to two child models
 * chosen by part code, and a set of named grids. The lookup methods search the current row's cell
 * lists (_listOneRow, _listOneRowChild, _listOneRowChild2) by row id and the column number taken
 * from a grid, and then pass the match through FormatValue. RefreshData loads a block of rows into
 * the _allRow cache, and GetRow and isExistData read from that cache.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using DrasaVex.Client.Main.Controller.BigData.Parts;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Core;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.Xml;

using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Export
{
    public partial class B2BDExportRow
    {
        private string _orderNo_10 = "-1";

       
        public B2BDExportRow(ReportParams rp, string partCode, XmlFormer xForm, B2BDExportProcess exportProcess)
        {

            _partCode = partCode;
            _exportProcess = exportProcess;
            _rp = rp;
            // _grid is the first control of type BigDataGrid. If the part has no such control,
            // _grid is null, so every main-grid lookup below needs a part that has one.
            _model = ModelSelector.GetPart(partCode,null,null,rp);
            _modelChild = null;
            _modelChild2 = null;
            _grid = (B2BigGrid)_model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            // Child models depend on the part code. "3" takes "31", "4" takes "41", and "3.2" or
            // "32" takes both "33" and "34". Dotted and undotted spellings are both accepted for
            // the last case.
            if (partCode == "3")
            {
                _modelChild = ModelSelector.GetPart("31", null, null, rp);
            }
            if (partCode == "4")
            {
                _modelChild = ModelSelector.GetPart("41", null, null, rp);
            }
            if (partCode == "3.2" ||  partCode=="32")
            {
                _modelChild = ModelSelector.GetPart("33", null, null, rp);
                _modelChild2 = ModelSelector.GetPart("34", null, null, rp);
            }
            if (partCode == "4.2"|| partCode == "42")
            {
                _modelChild = null;
            }

            // _gridChild and _gridChild2 are set only when the matching child model exists.
            // GetColValue2 and GetColValue3 need them.
            if (_modelChild != null)
            {
                _gridChild = (B2BigGrid)_modelChild.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            }
            if (_modelChild2 != null)
            {
                _gridChild2 = (B2BigGrid)_modelChild2.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            }

            // Each named grid is fetched for the same part code and report params, with a key
            // naming the grid.
            _grid_040043 = ModelSelector.GetGrid(partCode, null, null, rp, "040043");
            _grid_051052 = ModelSelector.GetGrid(partCode, null, null, rp, "051052");
            _grid_150 = ModelSelector.GetGrid(partCode, null, null, rp, "150");
            _grid_035 = ModelSelector.GetGrid(partCode, null, null, rp, "035");
            _grid_100110 = ModelSelector.GetGrid(partCode, null, null, rp, "100110");
            _grid_120 = ModelSelector.GetGrid(partCode, null, null, rp, "120");
            _grid_130 = ModelSelector.GetGrid(partCode, null, null, rp, "130");
            _grid_100 = ModelSelector.GetGrid(partCode, null, null, rp, "100");
            _grid_120130 = ModelSelector.GetGrid(partCode, null, null, rp, "120130");
            _grid_115 = ModelSelector.GetGrid(partCode, null, null, rp, "115");
            _grid_180 = ModelSelector.GetGrid(partCode, null, null, rp, "180");
            _grid_200210 = ModelSelector.GetGrid(partCode, null, null, rp, "200210");
            _grid_120210 = ModelSelector.GetGrid(partCode, null, null, rp, "120210");
            _grid_120210_562 = ModelSelector.GetGrid(partCode, null, null, rp, "120210_562");
            _grid_116 = ModelSelector.GetGrid(partCode, null, null, rp, "116");
            _grid_036 = ModelSelector.GetGrid(partCode, null, null, rp, "036");
            _grid_trace = ModelSelector.GetGrid(partCode, null, null, rp, "Trace");
            _grid_DsfPrevDoc = ModelSelector.GetGrid(partCode, null, null, rp, "dSFPrevDoc");

            // Keeps the XmlFormer passed in on the field x.
            x = xForm;

        }

        //Get Col Value from row in grid
        #region Get Col Value from row in grid        
        public string GetColValue(int rowid, BDFieldDict attr)
        {
            // The column's NumberColumns is the colNum stored in cells. Only top-level cells
            // match, meaning childRowId is null. For example, rowid 5 and a column with
            // NumberColumns 3 pick the cell with rowId 5 and colNum 3. That cell is formatted by
            // the column's type, and null is returned when no cell matches.
            var col = _grid[attr];            
            var ncol = col.NumberColumns;
            var ctype = col.Properties.Type;            
            var tmp = _listOneRow.Where(r => r.rowId==rowid && r.colNum == ncol && r.childRowId == null);
            if (tmp.Count()!=0)
            {
                return FormatValue(tmp.FirstOrDefault().cellValue, ctype);
            }
            else
            {
                return null;
            }
        }
        public string GetColValue2(int rowid, BDFieldDict attr)
        {
            // Same lookup as GetColValue, but against the first child grid and the
            // _listOneRowChild cells.
            var col = _gridChild[attr];
            var ncol = col.NumberColumns;
            var ctype = col.Properties.Type;
            var tmp = _listOneRowChild.Where(r => r.rowId == rowid && r.colNum == ncol && r.childRowId == null);
            if (tmp.Count() != 0)
            {
                return FormatValue(tmp.FirstOrDefault().cellValue, ctype);
            }
            else
            {
                return null;
            }
        }
        public string GetColValue3(int rowid, BDFieldDict attr)
        {
            // Same lookup against the second child grid and the _listOneRowChild2 cells.
            var col = _gridChild2[attr];
            var ncol = col.NumberColumns;
            var ctype = col.Properties.Type;
            var tmp = _listOneRowChild2.Where(r => r.rowId == rowid && r.colNum == ncol && r.childRowId == null);
            if (tmp.Count() != 0)
            {
                return FormatValue(tmp.FirstOrDefault().cellValue, ctype);
            }
            else
            {
                return null;
            }
        }

        public bool GetColValue(int rowid, BDFieldDict attr, out string val)
        {
            // val stays null when no cell matches. The return is true only when the formatted
            // value is not blank, so a stored empty cell sets val but returns false.
            val = null;
            var col = _grid[attr];
            var ncol = col.NumberColumns;
            var ctype = col.Properties.Type;
            var tmp = _listOneRow.Where(r => r.rowId == rowid && r.colNum == ncol && r.childRowId == null);
            if (tmp.Count() != 0)
            {
                val = FormatValue(tmp.FirstOrDefault().cellValue, ctype);
                return (!string.IsNullOrWhiteSpace(val));
            }
            return false;
        }
        public string GetChildColValue(int rowid,int childRowId, B2BigGrid grid, BDFieldDict attr)
        {
            // Nested cells are matched on rowid, childRowId and childColNum. The caller passes the
            // grid that defines the nested column, and colNum is not checked. The search still
            // runs over _listOneRow.
            var col = grid[attr];
            var ncol = col.NumberColumns;
            var ctype = col.Properties.Type;
            var tmp = _listOneRow.Where(r => r.rowId == rowid && r.childRowId == childRowId && r.childColNum == ncol);
            if (tmp.Count() != 0)
            {
                return FormatValue(tmp.FirstOrDefault().cellValue, ctype);
            }
            else
            {
                return null;
            }
        }
        public bool GetChildColValue(int rowid, int childRowId, B2BigGrid grid, BDFieldDict attr, out string val)
        {
            // Out variant of the nested lookup. It returns true only for a non-blank formatted
            // value.
            val = null;
            var col = grid[attr];
            var ncol = col.NumberColumns;
            var ctype = col.Properties.Type;
            var tmp = _listOneRow.Where(r => r.rowId == rowid && r.childRowId == childRowId && r.childColNum == ncol);
            if (tmp.Count() != 0)
            {
                val = FormatValue(tmp.FirstOrDefault().cellValue, ctype);
                return (!string.IsNullOrWhiteSpace(val));
            }
            return false;
        }        
        #endregion

        //Формат данных при выводе отчета
        #region Формат данных при выводе отчета
        public string FormatValue(string val, CellTypeEnum typ)
        {
            // Null, empty or whitespace input is returned unchanged for every type.
            if (string.IsNullOrWhiteSpace(val)) return val;

            //Формат числовых ячеек
            if (typ == CellTypeEnum.Integer)
            {
                long ival;
                decimal decimalValue;
                // A plain whole number is kept as it is. A value with a fraction, such as "12.6",
                // falls through to decimal parsing and is rounded to "13". The decimal parse uses
                // B2Culture.ClientCulture, so it accepts the client's decimal separator.
                if(long.TryParse(val, out ival))
                {
                    return ival.ToString("0");
                }
                else if (decimal.TryParse(val, System.Globalization.NumberStyles.Number, B2Culture.ClientCulture, out decimalValue))
                {
                    // Decimal.Round rounds a midpoint to the nearest even number, so "12.5" gives
                    // "12" and "13.5" gives "14".
                    decimalValue = Decimal.Round(decimalValue);
                    ival = Convert.ToInt64(decimalValue);
                    return ival.ToString("0");
                }                
                // Text that parses as neither long nor decimal is returned unchanged.
                return val;
            }
            if (typ == CellTypeEnum.MoneyWithFraction)
            {
                double dval;
                // NumberStyles.Any also accepts group separators, signs and currency symbols. A
                // parsed value is written with exactly two decimals in the client culture, so
                // 1234.5 becomes 1234 followed by the client's decimal separator and 50.
                if (Double.TryParse(val, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out dval))
                {
                    return dval.ToString("0.00",B2Culture.ClientCulture);
                }
                return val;
            }
            if (typ == CellTypeEnum.MoneyWithDoubleFraction)
            {
                double dval;
                if (Double.TryParse(val, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out dval))
                {
                    // Same parsing as MoneyWithFraction, written with four decimal places.
                    return dval.ToString("0.0000",B2Culture.ClientCulture);
                }
                return val;
            }
            if (typ == CellTypeEnum.MoneyWithQuatroFraction)
            {
                double dval;
                if (Double.TryParse(val, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out dval))
                {
                    // Same parsing again, but written with eight decimal places.
                    return dval.ToString("0.00000000", B2Culture.ClientCulture);
                }
                return val;
            }            
            //Формат дат
            if (typ == CellTypeEnum.Date)
            {
                DateTime dt;
                // Only the first ten characters are kept. This drops a time part, so text shaped
                // "dd.MM.yyyy hh:mm:ss" is parsed as its date alone.
                if(val.Length>10)
                {
                    val = val.Substring(0, 10);
                }

                // Text that does not match dd.MM.yyyy exactly is returned in its truncated form,
                // not as the original input.
                if (DateTime.TryParseExact(val, "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt))
                {
                    return dt.ToString("dd.MM.yyyy");
                }
                else
                {
                    return val;
                }
            }
            return val;
        }
        #endregion

        public List<B2BGLinearStruct> GetRow(int rowId)
        {
            List<B2BGLinearStruct> v;
            // A row missing from the cache gives a new empty list, which is not stored. Callers
            // can iterate without checking for null.
            if (_allRow.TryGetValue(rowId, out v))
            {
                return v;
            }
            else
            {
                return new List<B2BGLinearStruct>();
            }
        }
        public List<B2BGLinearStruct> GetRowChild(int rowId)
        {
            List<B2BGLinearStruct> v;
            // Same as GetRow, but reads the _allRow2 cache.
            if (_allRow2.TryGetValue(rowId, out v))
            {
                return v;
            }
            else
            {
                return new List<B2BGLinearStruct>();
            }
        }
        public List<B2BGLinearStruct> GetRowChild2(int rowId)
        {
            List<B2BGLinearStruct> v;
            // Same as GetRow, but reads the _allRow3 cache.
            if (_allRow3.TryGetValue(rowId, out v))
            {
                return v;
            }
            else
            {
                return new List<B2BGLinearStruct>();
            }
        }
        public bool isExistData(int i)
        {
            List<B2BGLinearStruct> v;
            // Returns false both when the cache was never loaded and when row i is not in the
            // loaded block.
            if (_allRow == null || !_allRow.TryGetValue(i,out v))
            {
                return false;
            }
            return true;

        }
        public void RefreshData(int i, int rowCount)
        {
            // Fetches only when row i is not cached. new Guid throws if _rp.DocId is not a valid
            // GUID string. The criteria ask for the range from i to i+rowCount for this part,
            // database and table.
            if (!isExistData(i))
            {
                // The local x hides the field x holding the XmlFormer within this block.
                var list2 = Csla.DataPortal.Fetch<LinearStruct>(new Domain.BigData.Criteria.ListLinearStructCriteria(new Guid(_rp.DocId), _partCode, _rp.DbName,i,i+rowCount,true,false,false,_rp.TableNo));
                var x = from s in list2.Srows.Rows
                                        select new B2BGLinearStruct
                                        {
                                            // Columns are read by name, and the id columns use the
                                            // nullable getters because they may be absent.
                                            rowNum = s.GetInt32("rowNum"),
                                            colNum = s.GetInt32("colNum"),
                                            childRowNum = s.GetInt32("childRowNum"),
                                            childColNum = s.GetInt32("childColNum"),
                                            cellValue = s.GetString("cellValue"),
                                            rowId = s.GetNuInt32("rowId"),
                                            cellId = s.GetNuInt64("cellId"),
                                            childRowId = s.GetNuInt32("childRowId"),
                                            childCellId = s.GetNuInt64("childCellId"),
                                        };

                // Cells are grouped by rowId into one list per row. _allRow is replaced as a
                // whole, so rows from an earlier block are dropped, and a later isExistData call
                // for them returns false and causes a fetch again. rowId.Value throws if any
                // fetched cell has a null rowId.
                _allRow = x.GroupBy(y => new { y.rowId }).Select(g => new { Key1 = g.Key.rowId.Value, Result = g.ToList() }).ToDictionary(k => k.Key1, v => v.Result);
            }

        }

    }

}
