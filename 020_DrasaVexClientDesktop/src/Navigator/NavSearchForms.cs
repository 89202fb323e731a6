/*
 * Builds modal search dialogs for the navigator. Each dialog filters a list of items as the user
 * types and hands the chosen item back to the navigator. The base form builds grid columns from
 * property/caption pairs and loads the items once when the form loads. It then refilters that
 * in-memory list on every text change. Enter, a double-click or the «Перейти» button passes the
 * focused row to Go. Each subclass's Go publishes a Prism double-click event that carries
 * NavigatorId, so only the navigator with that ID reacts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonServiceLocator;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigatorBranchOffice.Criteria;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using DrasaVex.Domain.NavigatorReportStream.Criteria;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorTaxPayer.Info;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Navigator
{
    /// <summary>
    /// Search in the navigator (toolbar «Поиск», F3): the items of the focused level, narrowed by the typed text
    /// (any shown column contains it); the chosen item is focused in the navigator tree.
    /// </summary>
    public abstract class NavSearchForm<T> : XtraForm where T : class
    {
        /// <summary>
        /// Copied into every published event so the navigator that opened this form can tell the
        /// event is addressed to it.
        /// </summary>
        protected readonly Guid NavigatorId;
        private readonly string[] _fields;
        private List<T> _items;
        private readonly TextEdit _text = new TextEdit { Dock = DockStyle.Fill };
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view = new GridView();

        protected NavSearchForm(string caption, Guid navigatorId, params string[] fieldsAndCaptions)
        {
            NavigatorId = navigatorId;
            // Only the even-indexed entries are property names. For example, "Inn", "ИНН", "Kpp",
            // "КПП" gives the search fields {Inn, Kpp}, and the captions are used only for the
            // column headers.
            _fields = fieldsAndCaptions.Where((s, i) => i % 2 == 0).ToArray();
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(640, 420);
            // KeyPreview lets the form see Enter and the arrow keys before the focused text box
            // does, so the user can choose or move through the rows without leaving the search
            // text.
            KeyPreview = true;
            var top = new PanelControl { Dock = DockStyle.Top, Height = 30 };
            top.Controls.Add(_text);
            top.Controls.Add(new LabelControl { Text = "Найти:", Dock = DockStyle.Left, AutoSizeMode = LabelAutoSizeMode.None, Width = 50 });
            var bottom = new PanelControl { Dock = DockStyle.Bottom, Height = 36 };
            var btnClose = new SimpleButton { Text = "Закрыть", Dock = DockStyle.Right, Width = 90, DialogResult = DialogResult.Cancel };
            var btnGo = new SimpleButton { Text = "Перейти", Dock = DockStyle.Right, Width = 90 };
            btnGo.Click += (s, e) => Choose();
            bottom.Controls.Add(btnGo);
            bottom.Controls.Add(btnClose);
            CancelButton = btnClose;
            _grid.MainView = _view;
            _grid.ViewCollection.Add(_view);
            _view.GridControl = _grid;
            _view.OptionsBehavior.Editable = false;
            _view.OptionsView.ShowGroupPanel = false;
            // Stepping by two ignores a trailing unpaired entry. The first column is widened to
            // 300 because it holds the name-like field.
            for (int i = 0; i + 1 < fieldsAndCaptions.Length; i += 2)
                _view.Columns.AddVisible(fieldsAndCaptions[i], fieldsAndCaptions[i + 1]).Width = i == 0 ? 300 : 100;
            _view.DoubleClick += (s, e) => Choose();
            // The Fill control is added before the docked panels so that WinForms docks it last,
            // and it takes only the space the top and bottom panels leave.
            Controls.Add(_grid);
            Controls.Add(top);
            Controls.Add(bottom);
            _text.EditValueChanged += (s, e) => Filter();
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { e.Handled = true; Choose(); }
                else if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && _text.Focused)
                {
                    e.Handled = true;
                    // The new row is clamped to the range from 0 to DataRowCount-1. With 5 rows
                    // and row 4 focused, Down gives Min(4, 5) = 4, so the focus stays on the last
                    // row.
                    _view.FocusedRowHandle = Math.Max(0, Math.Min(_view.DataRowCount - 1, _view.FocusedRowHandle + (e.KeyCode == Keys.Down ? 1 : -1)));
                }
            };
            // Items are fetched once per dialog. Later filtering works only on this list and does
            // not query the data again.
            Load += (s, e) => { _items = LoadItems().ToList(); Filter(); _text.Focus(); };
        }

        /// <summary>The items to search among (without the navigation rows of the lists).</summary>
        protected abstract IEnumerable<T> LoadItems();

        /// <summary>Focuses the chosen item in the navigator.</summary>
        protected abstract void Go(T item);

        /// <summary>
        /// The aggregator is looked up through the service locator on every access rather than
        /// cached.
        /// </summary>
        protected static EventAggregator Events => ServiceLocator.Current.GetInstance<EventAggregator>();

        private void Filter()
        {
            // EditValueChanged can fire before Load has filled _items, and filtering then would
            // have nothing to search.
            if (_items == null) return;
            string text = (_text.Text ?? "").Trim();
            // Property names that T does not have are dropped, so an unknown field is not searched
            // and no error is raised.
            var props = _fields.Select(f => typeof(T).GetProperty(f)).Where(p => p != null).ToList();
            // Blank or whitespace-only text shows every item. Otherwise an item stays when any
            // searched property, converted to a string, contains the text, ignoring case.
            _grid.DataSource = text.Length == 0 ? _items : _items.Where(it => props.Any(p =>
                (Convert.ToString(p.GetValue(it)) ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            // Each new filter moves the focus to the first match, so Enter right after typing
            // picks that match.
            if (_view.DataRowCount > 0) _view.FocusedRowHandle = 0;
        }

        private void Choose()
        {
            // The cast yields null when the grid is empty, and Choose then does nothing and leaves
            // the dialog open.
            var item = _view.GetFocusedRow() as T;
            if (item == null) return;
            Go(item);
            // Setting DialogResult closes a form shown with ShowDialog, and only after Go has
            // published its event.
            DialogResult = DialogResult.OK;
        }
    }

    public class NavTaxPayerSearchForm : NavSearchForm<NavigatorTaxPayerInfo>
    {
        private readonly NavTreeDefaultCriteria _criteria;

        public NavTaxPayerSearchForm(NavTreeDefaultCriteria criteria, Guid navigatorId)
            : base("Поиск налогоплательщика", navigatorId, "TaxPayerName", "Наименование / ФИО", "Inn", "ИНН", "Kpp", "КПП")
        {
            _criteria = criteria;
        }

        protected override IEnumerable<NavigatorTaxPayerInfo> LoadItems() => NavigatorTaxPayerInfoList.GetTaxPayers(_criteria);

        protected override void Go(NavigatorTaxPayerInfo item) =>
            Events.GetEvent<NavigatorTaxPayerDoubleClickEvent>().Publish(new NavigatorTaxPayerDoubleClickEventArgs { TaxPayerId = item.Id, NavigatorId = NavigatorId });
    }

    public class NavReportStreamSearchForm : NavSearchForm<NavigatorReportStreamInfo>
    {
        private readonly NavigatorReportStreamCriteria _criteria;

        public NavReportStreamSearchForm(NavigatorReportStreamCriteria criteria, Guid navigatorId)
            : base("Поиск комплекта отчетности", navigatorId, "ReportStreamShortName", "Комплект отчетности", "TaxPayerInn", "ИНН",
                "StateAgencyOfficeCode", "Код органа", "Kpp", "КПП", "TaxPayerName", "Налогоплательщик")
        {
            _criteria = criteria;
        }

        /// <summary>
        /// Only single report-stream rows are searchable. Other item types in the list are skipped.
        /// </summary>
        protected override IEnumerable<NavigatorReportStreamInfo> LoadItems() =>
            NavigatorReportStreamInfoList.GetList(_criteria).Where(i => i.ItemTypeInfo == NavigatorItemType.OneReportStream);

        protected override void Go(NavigatorReportStreamInfo item) =>
            Events.GetEvent<NavigatorReportStreamDoubleClickEvent>().Publish(new NavigatorReportStreamDoubleClickEventArgs
            { Id = item.Id, Type = NavigatorItemType.OneReportStream, TaxPayerId = item.TaxPayerId, NavigatorId = NavigatorId });
    }

    public class NavBranchSearchForm : NavSearchForm<NavigatorBranchOfficeInfo>
    {
        private readonly NavigatorBranchOfficeCriteria _criteria;

        public NavBranchSearchForm(NavigatorBranchOfficeCriteria criteria, Guid navigatorId)
            : base("Поиск обособленного подразделения", navigatorId, "BranchOfficeName", "Наименование", "BranchKpp", "КПП", "Oktmo", "ОКТМО", "Address", "Адрес")
        {
            _criteria = criteria;
        }

        /// <summary>
        /// Only Regular rows are kept, which leaves out the other item types the branch list
        /// returns.
        /// </summary>
        protected override IEnumerable<NavigatorBranchOfficeInfo> LoadItems() =>
            NavigatorBranchOfficeInfoList.GetList(_criteria).Where(i => i.ItemTypeInfo == NavigatorItemType.Regular);

        /// <summary>
        /// The event carries both the branch ID and its taxpayer's ID.
        /// </summary>
        protected override void Go(NavigatorBranchOfficeInfo item) =>
            Events.GetEvent<NavigatorBranchOfficeDoubleClickEvent>().Publish(new NavigatorBranchOfficeDoubleClickEventArgs
            { Id = item.Id, Type = NavigatorItemType.OneTaxPayer, TaxPayerId = item.TaxPayerId, NavigatorId = NavigatorId });
    }
}
