/*
 * Ties the add-page bar item to AddPageCommand, so the item is enabled only while the command can
 * run and a click runs it. Setting ActiveReport stores the report and rebuilds the menu for it.
 */
using System;
using System.Reflection.Emit;
using System.Resources;

using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Module.Interface;
using static DrasaVex.Client.Main.Module.Interface.CompositeCommands.DocumentCommands;
using DrasaVex.Client.Main.Module.Interface.MainForm;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Security;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Solver;
using DrasaVex.Client.Main.Common;
using DrasaVex.Core;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DrasaVex.Client.PrintDoc.Cooperation;

namespace DrasaVex.Client.Desktop
{
    public partial class MainForm : XtraForm, IMainMenuForm, IMainMenuForm2
    {
        private void AddPageCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // CanExecute is asked with a null parameter, the same one Execute gets on click, so
            // the enabled state matches what a click would do.
            biAddPage.Enabled = AddPageCommand.CanExecute(null);
        }
        private void BiAddPageOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            AddPageCommand.Execute(null);
        }

        public IB2StandardReport ActiveReport
        {
            get { return _activeReport; }
            // Every assignment refreshes the menu, even when the same report or null is set.
            set
            {
                _activeReport = value;
                RefreshMenuForReport();
            }
        }
    }
}
