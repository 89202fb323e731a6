/*
 * Builds a modal picker over one reference list that is loaded from the database by name. The
 * constructor loads every row once through Fetch and builds one text column per requested
 * property. It wires the search box so that each change reruns Filter, which rebinds the grid to
 * the rows where any shown column contains the text. Filter reads cell text by reflection through
 * Cell, so the column names must be public property names of the row type. After the dialog
 * closes, the caller reads GetRow for the chosen row or GetNewValue for the typed text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCbc.Criteria;
using DrasaVex.Domain.NsiCbc.Info;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiCurrency.Info;
using DrasaVex.Domain.NsiOkei.Info;
using DrasaVex.Domain.NsiOkfs.Info;
using DrasaVex.Domain.NsiOkopf.Info;
using DrasaVex.Domain.NsiOkved.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.StateAgencyOffice.Criteria;
using DrasaVex.Domain.StateAgencyOffice.Info;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.SelectFromBDDictionary
{
    /// <summary>
    /// Picks a row of a reference directory kept in the database. columns names the row properties shown
    /// (comma-separated), parameters narrows the list (the agency type, the KBK list, the employer), val fills
    /// the search box and lastKey the first letters typed.
    /// </summary>
    public class SelectFromBdDictionaryForm : XtraForm
    {
        readonly TextBox _search = new TextBox { Dock = DockStyle.Top };
        readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoGenerateColumns = false, RowHeadersVisible = false };
        /// <summary>
        /// All rows of the directory, loaded once in the constructor; Filter never changes this
        /// list, it only picks from it.
        /// </summary>
        readonly List<object> _rows;
        readonly string[] _columns;
        readonly bool _isInputNewValue;

        public SelectFromBdDictionaryForm(string reportId, string caption, string dictName, string columns, string parameters, string val, string lastKey, bool isInputNewValue)
        {
            Text = caption ?? "";
            StartPosition = FormStartPosition.CenterParent;
            Width = 750; Height = 550;
            _isInputNewValue = isInputNewValue;
            // Fetch runs before any control is wired, so an unknown directory name or a failed
            // load throws from the constructor and no dialog appears.
            _rows = Fetch(reportId, dictName, parameters).Cast<object>().ToList();
            // Blank names are dropped and spaces are trimmed: "Code, Name," gives the two columns
            // Code and Name.
            _columns = (columns ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()).ToArray();
            foreach (var c in _columns)
                _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = c, HeaderText = c, DataPropertyName = c, AutoSizeMode = c == _columns.Last() ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.AllCells });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 90 };
            var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Width = 90 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            // The grid is added first, so in docking order the top search box and the bottom
            // buttons take their space first and the grid fills what is left.
            Controls.Add(_grid);
            Controls.Add(_search);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            _search.TextChanged += (s, e) => Filter();
            // A double click on the header row (RowIndex -1) is ignored; a click on any data row
            // closes the dialog with OK.
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { DialogResult = DialogResult.OK; Close(); } };
            // The first typed letters win over the stored value. Setting a non-empty text raises
            // TextChanged, so Filter already runs here.
            _search.Text = !string.IsNullOrEmpty(lastKey) ? lastKey : val ?? "";
            Filter(); // an empty search box raises no TextChanged: the rows are shown here (the officials' list of the FATCA notices stayed empty)
            // When the starting text matches nothing and no new value may be typed, the box is
            // cleared. That reruns Filter and shows the whole list instead of an empty grid. With
            // isInputNewValue the text stays as a candidate new value.
            if (_grid.Rows.Count == 0 && !string.IsNullOrEmpty(_search.Text) && !isInputNewValue) _search.Text = "";
        }

        /// <summary>
        /// Maps a directory name to its loader and returns the whole list as a plain sequence;
        /// several names share one loader (ListKBK and kbk, currency_dig and currency).
        /// </summary>
        static IEnumerable Fetch(string reportId, string dictName, string parameters)
        {
            switch (dictName)
            {
                case "country": return CountryInfoList.GetAllCountries();
                case "tax_insp":
                    StateAgencyType saType;
                    // parameters is read as a StateAgencyType name, ignoring case; null or an
                    // unknown name falls back to Fns.
                    if (!Enum.TryParse(parameters, true, out saType)) saType = StateAgencyType.Fns;
                    return StateAgencyOfficeInfoList.GetAllStateAgencyOffice(new StateAgencyTypeCriteria(saType));
                case "ListKBK":
                case "kbk":
                    // Without parameters the full KBK list is returned. With parameters the list
                    // is narrowed by them and by the period of report reportId. If that report or
                    // its parameters are not found, the period runs from DateTime.MinValue to
                    // MaxValue, so no date narrows it.
                    if (string.IsNullOrEmpty(parameters)) return NsiCbcInfoList.GetAll();
                    var rp = B2StandardReport.GetItem(reportId)?.ReportPar;
                    return NsiCbcInfoList.GetAllCBC(new NsiCbcListCriteria(parameters, rp?.PeriodStart ?? DateTime.MinValue, rp?.PeriodEnd ?? DateTime.MaxValue));
                case "currency_dig":
                case "currency": return NsiCurrencyInfoList.GetAllCurrency();
                case "okved": return OkvedInfoList.GetAllOkved();
                case "okfs": return OkfsInfoList.GetAllOkfs();
                case "okopf": return OkopfInfoList.GetAllOkopf();
                case "okei": return OkeiInfoList.GetAllOkei();
                case "r_region": return RegionInfoList.GetAllRegions();
                // parameters must hold a Guid here; Guid.Parse throws on null or on any other
                // text.
                case "officials": return EmployeeInfoList.GetAll(Guid.Parse(parameters));
                default: throw new ArgumentException("Неизвестный справочник: " + dictName, nameof(dictName));
            }
        }

        /// <summary>
        /// Reads the named public property by reflection. A missing property or a null value gives
        /// an empty string, which never contains a non-empty search text.
        /// </summary>
        string Cell(object row, string column) => Convert.ToString(row.GetType().GetProperty(column)?.GetValue(row, null));

        /// <summary>Shows the rows where any shown column contains the search text (case-insensitive).</summary>
        void Filter()
        {
            var text = _search.Text.Trim();
            // An empty box shows all rows. Otherwise a row stays when any shown column holds the
            // text anywhere, ignoring case: for the text "руб", a row whose Name is "Рубль" stays.
            // A new BindingSource on each call moves the current row back to the first one shown.
            var shown = text.Length == 0 ? _rows : _rows.Where(r => _columns.Any(c => Cell(r, c).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            _grid.DataSource = new BindingSource { DataSource = shown };
        }

        /// <summary>The chosen directory row, or null when none is selected.</summary>
        public object GetRow() => _grid.CurrentRow?.DataBoundItem;

        /// <summary>The typed text, taken as a new value when no row fits it.</summary>
        public string GetNewValue() => _isInputNewValue ? _search.Text.Trim() : null;
    }
}
