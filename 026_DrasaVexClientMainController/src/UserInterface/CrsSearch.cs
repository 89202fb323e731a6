/*
 * Searches a user control's editors and grids for query text, one hit per call. The constructor
 * walks the control tree once and records each text, button, date editor and grid in _table. It
 * also collects packed keys for their bound fields in _cell, which GetListKey exposes.
 * GetNextControl resumes from the control, row and column held in a FindSettings and scans forward
 * to the next matching value. It then writes that position back and sets Accomplished.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.List;
using DrasaVex.Domain.CrsDocument.Massive;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public class CrsSearch
    {
        /// <summary>
        /// A control with one of these names is skipped together with everything nested inside it.
        /// </summary>
        private readonly List<string> _exclList = new List<string> { "gridControl6", "gridControl1" };

        /// <summary>
        /// Tab index and control pairs in traversal order; _idx and the search position index into
        /// this list.
        /// </summary>
        private readonly List<Tuple<int, Control>> _table;
        private readonly List<string> _cell;

        /// <summary>
        /// Working copy of the caller's settings; the caller's object receives the position only on
        /// a hit.
        /// </summary>
        private FindSettings _fs;
        private bool _isBeginSearch = false;
        private int _idx;

        public CrsSearch(XtraUserControl cont)
        {
            _table = new List<Tuple<int, Control>>();
            _cell = new List<string>();

            ParseConrol(cont);
        }

        private void ParseConrol(Control wcont)
        {
            // The walk is depth-first with each level sorted by TabIndex. A panel at tab 0 is
            // fully walked, children included, before its sibling at tab 1.
            foreach (Control cont in wcont.Controls.OfType<Control>().ToList().OrderBy(o => Convert.ToInt32(o.TabIndex)))
            {
                if (_exclList.Contains(cont.Name))
                    continue;

                if (cont is ButtonEdit || cont is TextEdit || cont is DateEdit || cont is GridControl)
                {
                    _table.Add(Tuple.Create(cont.TabIndex, cont));
                    GetCellKey(cont);
                }

                // Recursion reaches editors nested in panels and groups.
                if (cont.Controls.Count > 0)
                    ParseConrol(cont);
            }
        }

        public List<OneString> GetListKey()
        {
            return _cell.Select(s => new OneString(s)).ToList();
        }

        private void GetCellKey(Control cont)
        {
            // An editor contributes a key only if its EditValue is bound; the bound field is
            // looked up on CrsSheetEdit.
            if (!(cont is GridControl))
            {
                string column = null;
                var bindings = cont.DataBindings;
                if (bindings["EditValue"] != null)
                {
                    column = bindings["EditValue"].BindingMemberInfo.BindingField;
                }
                else
                    return;

                GetKey(typeof(CrsSheetEdit), column);
            }
            else
            {
                var grid = ((GridControl)cont).DefaultView as GridView;
                if (grid != null)
                {
                    // Each visible grid column's field is looked up on the edit type chosen by the
                    // view's name. Views with other names add no keys.
                    var colls = grid.VisibleColumns.Select(s => s.FieldName).ToList();
                    foreach (string coll in colls)
                    {
                        Type type = null;
                        switch (grid.Name)
                        {
                            case "gridView7":
                                type = typeof(CrsAuditEdit);
                                break;
                            case "gridView2":
                                type = typeof(CrsCitizenshipFlEdit);
                                break;
                            case "gridView3":
                                type = typeof(CrsCitizenshipUlEdit);
                                break;
                            case "gridView4":
                                type = typeof(CrsAddressEdit);
                                break;
                            case "gridView5":
                                type = typeof(CrsControlPersonEdit);
                                break;
                        }

                        if (type != null)
                            GetKey(type, coll);
                    }
                }
            }
        }

        private void GetKey(Type type, string property)
        {
            var propInfo = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(w => w.Name == property);
            if (propInfo != null)
            {
                // Requires the property's first attribute to have a constructor argument. A string
                // argument's text comes quoted, hence the Trim. It is padded with '0' to 28
                // characters, so "ABC" becomes "ABC" plus 25 zeros, and is then packed.
                string custRef = propInfo.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('\"');
                if (!string.IsNullOrWhiteSpace(custRef))
                    _cell.Add(CrsSheet.PackKey(custRef.PadRight(28, '0')));
            }
        }

        public bool GetNextControl(FindSettings fs)
        {
            // Working on a clone leaves fs untouched until a hit is found.
            _fs = fs.CloneObject();

            // Starts over from the first control when the caller has no current control or one not
            // in this table. That path needs at least one recorded control.
            _isBeginSearch = fs.CurrentControl == null || !_table.Select(s => s.Item2).Contains(fs.CurrentControl);

            if (_isBeginSearch)
            {
                _fs.CurrentRowIdx = -1;
                _fs.CurrentControl = _table[0].Item2;
                _fs.CurrentColumnIdx = -1;
                _idx = 0;
            }
            else
            {
                // An editor holds a single value, so the search moves past it. A grid is kept so
                // the scan continues after its stored cell.
                _idx = _table.Select(s => s.Item2).ToList().IndexOf(_fs.CurrentControl);

                if (!(fs.CurrentControl is GridControl))
                    _idx++;
            }

            // Past the last control, false is returned without changing fs.
            if (_idx >= _table.Count) return false;

            // Invisible controls are skipped.
            foreach (var control in _table.Select(s => s.Item2).ToList().GetRange(_idx, _table.Count - _idx).Where(w => w.Visible))
            {
                // Moving to another control resets row and column to -1. Staying on the same grid
                // keeps the last hit, so that hit is not found again.
                if (_fs.CurrentControl != control)
                {
                    _fs.CurrentControl = control;
                    _fs.CurrentRowIdx = -1;
                    _fs.CurrentColumnIdx = -1;
                }

                if (SearchControl())
                {
                    fs.Assign(_fs);
                    fs.Accomplished = true;
                    return true;
                }

                _idx++;
            }

            fs.Accomplished = false;
            return false;
        }

        private bool SearchControl()
        {
            // Editors are compared on the value of their type's default property.
            if (!(_fs.CurrentControl is GridControl))
                return CompareValue(GetDefaultPropertyValue(_fs.CurrentControl));

            var grid = ((GridControl)_fs.CurrentControl).DefaultView as GridView;
            if (grid != null)
            {
                // The scan is row-major. On the starting row, columns begin one past the stored
                // column: after a hit at row 2, column 1, it tries row 2, column 2, then row 3,
                // column 0. With the -1/-1 reset, it starts at row 0, column 0.
                for (int rowIdx = Math.Max(_fs.CurrentRowIdx, 0); rowIdx < grid.RowCount; rowIdx++)
                {
                    for (int colIdx = rowIdx == Math.Max(_fs.CurrentRowIdx, 0) ? _fs.CurrentColumnIdx + 1 : 0; colIdx < grid.VisibleColumns.Count; colIdx++)
                    {
                        if (grid.VisibleColumns[colIdx].Visible)
                            if (CompareValue(grid.GetRowCellValue(rowIdx, grid.VisibleColumns[colIdx])))
                            {
                                _fs.CurrentRowIdx = rowIdx;
                                _fs.CurrentColumnIdx = colIdx;
                                return true;
                            }
                    }
                }
            }

            return false;
        }

        private bool CompareValue(object val)
        {
            // Null or empty values never match.
            if (val == null || string.IsNullOrEmpty(val.ToString())) return false;
            var strTo = val.ToString().ToUpper();
            // The comparison ignores case. Flags are checked in order StartWith, EndWith,
            // Contains, and with none set the whole value must equal the query. With Contains,
            // "ivan" matches "IVANOV".
            var strWhat = _fs.Query.ToUpper();
            if (_fs.StartWith) return strTo.StartsWith(strWhat);
            if (_fs.EndWith) return strTo.EndsWith(strWhat);
            if (_fs.Contains) return strTo.Contains(strWhat);
            return strTo == strWhat;
        }

        private object GetDefaultPropertyValue(Control c)
        {
            // Looks up DefaultPropertyAttribute including inherited ones. Returns null when the
            // type has none or the named property is missing.
            var attribute = c.GetType()
                .GetCustomAttributes(true)
                .OfType<DefaultPropertyAttribute>()
                .FirstOrDefault();

            if (attribute != null)
            {
                string propertyName = attribute.Name;
                var property = c.GetType().GetProperty(propertyName);
                if (property != null)
                {
                    return property.GetValue(c);
                }
            }
            return null;
        }
    }
}
