/*
 * Routes navigator menu selections and report-slot grid events to the form's async commands. Most
 * handlers only await one command's Execute. The two report-slot handlers first look up the
 * matching node in the periods tree, treeListPeriods, comparing field values as strings. They then
 * pair that node with the current folder from folderList.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Csla;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Security;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        /// <summary>
        /// Runs the browse-permission command when the form loads.
        /// </summary>
        private async void OnLoad()
        {
            await PermForObjBrowseCommand.Execute();
        }

        private async void OnExportPeriodSelected()
        {
            await ExportPeriodCommand.Execute();
        }

        private async void OnChangeNoteSelected()
        {
            await ChangeNoteCommand.Execute();
        }

        private async void OnArchiveSelected()
        {
            await ArchiveCommand.Execute();
        }

        private async void OnWarrantListSelected()
        {
            // Passes ForWarrant, so the warrant list command runs in that mode.
            await WarrantListCommand.Execute(WarrantContoraType.ForWarrant);
        }

        private async void OnOpenFatcaNotificationSelected()
        {
            await OpenFatcaNotificationCommand.Execute();
        }

        private async void OnExportExcelSelected()
        {
            await ExportExcelCommand.Execute();
        }

        private async void OnExportExcelShortSelected()
        {
            await ExportExcelShortCommand.Execute();
        }

        private async void OnAddTaxPayerCommand()
        {
            await AddTaxPayerCommand.Execute();
        }

        /// <summary>
        /// Returns a slot descriptor that always carries the current folder label. The slot and its
        /// period node are included only when the period exists in the tree.
        /// </summary>
        private NavigatorReportSlot OnBeforeReportSlotSelected(object sender, NavigatorReportSlotEventArgs e)
        {
            if (e.ReportSlot == null)
                return new NavigatorReportSlot(null, this.folderList.FolderLabel);

            // Matches on the string form of the period id. For example, PeriodId 42 finds the node
            // whose ID field reads "42".
            var temp = treeListPeriods.FindNodeByFieldValue("ID", e.ReportSlot.PeriodId.ToString());
            if (temp != null)
                return new NavigatorReportSlot(e.ReportSlot, this.folderList.FolderLabel, temp, temp["LABEL"].ToString());

            // The period was not found in the tree, so the slot is dropped but the folder label is
            // kept.
            return new NavigatorReportSlot(null, this.folderList.FolderLabel);
        }

        private async void OnReportSlotDoubleClick(object sender, NavigatorReportSlotDoubleClickEventArgs e)
        {
            var reportSlot = e.ReportSlot;
            // An event without a slot edits nothing.
            if (reportSlot == null)
                return;

            // The lookup goes by stream id, and the predicate also requires the same period id and
            // a LABEL equal to the event's folder name. If no node matches, the current folder
            // node is passed instead.
            var node = treeListPeriods.FindNodeByFieldValue("REPORT_STREAM_ID", reportSlot.ReportStreamId.ToString()
                , (n) => n["REPORT_STREAM_ID"].ToString() == reportSlot.ReportStreamId.ToString()
                         && n["ID"].ToString() == reportSlot.PeriodId.ToString()
                         && n["LABEL"].ToString() == e.FolderName)
                         ?? folderList.CurrentFolderNode;

            await EditReportSlotCommand.Execute(reportSlot, node);
        }

        private async void OnEditReportStreamSelect()
        {
            await EditReportStreamCommand.Execute();
        }

        private async void OnAddTaxPayerSelect()
        {
            // Runs the same AddTaxPayerCommand as OnAddTaxPayerCommand.
            await AddTaxPayerCommand.Execute();
        }

        private async void OnEditTaxPayerSelect()
        {
            await EditTaxPayerCommand.Execute();
        }

        private async void OnDeleteTaxPayerSelect()
        {
            await DeleteTaxPayerCommand.Execute();
        }

        private async void OnAddReportStreamSelect()
        {
            await AddReportStreamCommand.Execute();
        }

        private async void OnAddExecutiveSelect()
        {
            await AddExecutiveCommand.Execute();
        }
    }
}
