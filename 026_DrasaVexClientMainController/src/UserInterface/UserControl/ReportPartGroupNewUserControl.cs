/*
 * Presents a group of dynamic sheets as a left dock panel, a top caption and a fill layout
 * control. The dock panel holds a read-only grid over BindingSource and three buttons that run the
 * shared document page commands. The owner fills BindingSource with a List of B2ReportPartInfo,
 * and Sorted and ReSorted reorder that list in place. The owner also fills the layout control with
 * the chosen sheet. SubscribeToCanExecuteChanged and UnsubscribeToCanExecuteChanged must be called
 * in pairs. The commands are reached through their type, so an attached handler keeps this control
 * alive and updating until it is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Core.Utils;
using Prism.Commands;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    /// <summary>
    /// A group of dynamic sheets: on the left a dock panel with the list of sheets (ReportPartGroupGrid over
    /// BindingSource, items B2ReportPartInfo) and the add/insert/delete sheet buttons, on the right the layout
    /// control "layoutControlForDynReportPart" where the selected sheet is drawn.
    /// </summary>
    public class ReportPartGroupNewUserControl : XtraUserControl
    {
        private readonly string _docFormNum;
        private readonly GridView _view = new GridView();
        private readonly LabelControl _caption = new LabelControl { Dock = DockStyle.Top };
        private readonly SimpleButton _add = new SimpleButton { Text = "Добавить лист", Dock = DockStyle.Bottom };
        private readonly SimpleButton _insert = new SimpleButton { Text = "Вставить лист", Dock = DockStyle.Bottom };
        private readonly SimpleButton _delete = new SimpleButton { Text = "Удалить лист", Dock = DockStyle.Bottom };
        /// <summary>
        /// Holds the order that Sorted stored, so ReSorted can reapply it after the list changes.
        /// Null sorts by ReportPartIndex, a value above 0 sorts ascending by Caption, and 0 or
        /// below sorts descending.
        /// </summary>
        private int? _order;

        public ReportPartGroupNewUserControl(string docFormNum)
        {
            _docFormNum = docFormNum;
            BindingSource = new BindingSource();
            ReportPartGroupGrid = new GridControl { Dock = DockStyle.Fill, DataSource = BindingSource, MainView = _view };
            _view.GridControl = ReportPartGroupGrid;
            _view.OptionsBehavior.Editable = false;
            _view.OptionsView.ShowGroupPanel = false;
            DockPanel = new DockPanel { Dock = DockingStyle.Left, Width = 220, Text = "Листы" };
            DockPanel.Controls.Add(ReportPartGroupGrid);
            // The grid fills the panel, and the bottom buttons are docked in reverse order of
            // adding. From top to bottom this gives grid, Add, Insert, Delete.
            DockPanel.Controls.Add(_add);
            DockPanel.Controls.Add(_insert);
            DockPanel.Controls.Add(_delete);
            RootLayoutControl = new LayoutControl { Name = "layoutControlForDynReportPart", Dock = DockStyle.Fill };
            Controls.Add(RootLayoutControl);
            Controls.Add(DockPanel);
            // The caption is added last, so it is docked first across the top. The dock panel then
            // takes the left side below it, and the layout control fills the rest.
            Controls.Add(_caption);
            // Clicks go through Run, so a command that cannot execute is ignored even while its
            // button is still enabled.
            _add.Click += (s, e) => Run(DocumentCommands.AddPageCommand);
            _insert.Click += (s, e) => Run(DocumentCommands.InsertPageCommand);
            _delete.Click += (s, e) => Run(DocumentCommands.DeletePageCommand);
        }

        public GridControl ReportPartGroupGrid { get; private set; }
        public BindingSource BindingSource { get; private set; }
        public DockPanel DockPanel { get; private set; }
        public LayoutControl RootLayoutControl { get; private set; }
        public LayoutControlGroup RootLayoutGroup { get { return RootLayoutControl.Root; } }

        /// <summary>The sheet list shows a filtered subset.</summary>
        public bool Filtered { get { return !string.IsNullOrEmpty(_view.ActiveFilterString) || !string.IsNullOrEmpty(_view.FindFilterText); } }

        public void SetCaption(string caption)
        {
            _caption.Text = caption;
        }

        /// <summary>The many account sheets of the account-report forms get a find box over the sheet list.</summary>
        public void SetVisibleCRSfb(string reportId)
        {
            // Forms not matched by TemplateUtils.IsOfrcrsAll keep the grid without a find panel.
            // The reportId argument is not read.
            if (!TemplateUtils.IsOfrcrsAll(_docFormNum)) return;
            _view.OptionsFind.AlwaysVisible = true;
            _view.ShowFindPanel();
        }

        private static void Run(CompositeCommand command)
        {
            if (command.CanExecute(null)) command.Execute(null);
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            // One shared handler serves all three commands, so any change re-evaluates every
            // button.
            _add.Enabled = DocumentCommands.AddPageCommand.CanExecute(null);
            _insert.Enabled = DocumentCommands.InsertPageCommand.CanExecute(null);
            _delete.Enabled = DocumentCommands.DeletePageCommand.CanExecute(null);
        }

        public void SubscribeToCanExecuteChanged()
        {
            DocumentCommands.AddPageCommand.CanExecuteChanged += OnCanExecuteChanged;
            DocumentCommands.InsertPageCommand.CanExecuteChanged += OnCanExecuteChanged;
            DocumentCommands.DeletePageCommand.CanExecuteChanged += OnCanExecuteChanged;
            // Called once at subscription so the buttons show the commands' current state without
            // waiting for a change event.
            OnCanExecuteChanged(this, EventArgs.Empty);
        }

        public void UnsubscribeToCanExecuteChanged()
        {
            DocumentCommands.AddPageCommand.CanExecuteChanged -= OnCanExecuteChanged;
            DocumentCommands.InsertPageCommand.CanExecuteChanged -= OnCanExecuteChanged;
            DocumentCommands.DeletePageCommand.CanExecuteChanged -= OnCanExecuteChanged;
        }

        /// <summary>Orders the sheets by caption: 1 ascending, -1 descending, null in their sheet order.</summary>
        public void Sorted(int? order)
        {
            _order = order;
            ReSorted();
        }

        public void ReSorted()
        {
            // Only a List of B2ReportPartInfo can be reordered. Any other data source, or none,
            // leaves the grid as it is.
            var list = BindingSource.DataSource as List<B2ReportPartInfo>;
            if (list == null) return;
            // A sorted copy is made first because the list is then cleared and refilled. OrderBy
            // is stable, so sheets with equal captions keep their current relative order.
            var sorted = _order == null ? list.OrderBy(p => p.ReportPartIndex).ToList()
                : _order > 0 ? list.OrderBy(p => p.Caption).ToList() : list.OrderByDescending(p => p.Caption).ToList();
            list.Clear();
            list.AddRange(sorted);
            // The false argument signals that the items changed but the schema did not. The grid
            // redraws its rows without rebuilding its columns.
            BindingSource.ResetBindings(false);
        }
    }
}
