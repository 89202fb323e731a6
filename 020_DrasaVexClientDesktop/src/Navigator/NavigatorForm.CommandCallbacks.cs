/*
 * Routes this form's events to command objects: each handler awaits the Execute method of exactly
 * one command property and keeps no state of its own, so any chaining comes from which event each
 * handler is attached to.
 */
namespace DrasaVex.Client.Desktop.Navigator {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DevExpress.XtraBars;

    using DrasaVex.Client.Desktop.Module.Interface;    
    using DrasaVex.Client.Main.Module.Interface;
    using DrasaVex.Client.Exchange.DataManager;
    using DrasaVex.Client.Main.Common;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.PrintDoc.Visual;
    using System.Diagnostics.CodeAnalysis;

    public partial class NavigatorForm : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Being async void, the handler returns to the event source at its first await, and an
        /// exception from Execute is raised on the UI synchronization context rather than to the
        /// caller; here the completed import runs DeleteReportStreamCommand.
        /// </summary>
        private async void importCommand_ExecuteDone(object sender, System.ComponentModel.AsyncCompletedEventArgs e) {
            await DeleteReportStreamCommand.Execute();
        }
        /// <summary>
        /// Both report filter toggles run the same OpenDocCommand, and neither reads the sender's
        /// checked state or the event args.
        /// </summary>
        private async void selectedPurgeableReports_CheckedChanged(object sender, ItemClickEventArgs e) {
            await OpenDocCommand.Execute();
        }
        private async void waitingORReadyReports_CheckedChanged(object sender, ItemClickEventArgs e) {
            await OpenDocCommand.Execute();
        }
        private async void removeDoc_ExecuteDone(object sender, AsyncCompletedEventArgs e) {
            await RemoveDocCommand.Execute();
        }

        /// <summary>
        /// Each status toggle maps to its own status command, and the click arguments are ignored.
        /// </summary>
        private async void readyStatus_CheckedChanged(object sender, ItemClickEventArgs e) {
            await ReadyStatusCommand.Execute();
        }

        private async void inprogressStatus_CheckedChanged(object sender, ItemClickEventArgs e) {
            await InProgressStatusCommand.Execute();
        }

        private async void passedStatus_CheckedChanged(object sender, ItemClickEventArgs e) {
            await PassedStatusCommand.Execute();
        }

        /// <summary>
        /// The end of one command chains into PrintDocCommand here, and the export and import
        /// handlers below follow the same pattern.
        /// </summary>
        private async void printCommand1_ExecuteDone(object sender, AsyncCompletedEventArgs e) {
            await PrintDocCommand.Execute();
        }
        private async void exportDocx_ExecuteDone(object sender, AsyncCompletedEventArgs e) {
            await ExportDocCommand.Execute();
        }
        /// <summary>
        /// The xls export handler runs ExportRawCommand rather than ExportDocCommand.
        /// </summary>
        private async void exportXls_ExecuteDone(object sender, AsyncCompletedEventArgs e) {
            await ExportRawCommand.Execute();
        }
        private async void importToDocCommand_ExecuteDone(object sender, AsyncCompletedEventArgs e) {
            await ImportToDocCommand.Execute();
        }
        private async void editExecutive_CheckedChanged(object sender, ItemClickEventArgs e) {
            await EditExecutiveCommand.Execute();
        }
        private async void deleteExecutive_CheckedChanged(object sender, ItemClickEventArgs e) {
            await DeleteExecutiveCommand.Execute();
        }
        private async void kELite_Check_BeforeOnExecute(object sender, AsyncCompletedEventArgs e) {
            await KELite_Check_Command.Execute();
        }
        
        private async void kELite_Options_ExecuteDone(object sender, AsyncCompletedEventArgs e)
        {
            // KeepTab runs synchronously before the command starts, so whatever it does is in
            // place before KELite_Options_Command executes.
            KeepTab();
            await KELite_Options_Command.Execute();
        }
        private async void kELite_News_ExecuteDone(object sender, AsyncCompletedEventArgs e)
        {
            KeepTab();
            await KELite_News_Command.Execute();
        }
        /// <summary>
        /// Unlike the options and news handlers, the send handler does not call KeepTab first.
        /// </summary>
        private async void kELite_Send_ExecuteDone(object sender, AsyncCompletedEventArgs e) {
            await KELite_Send_Command.Execute();
        }
    }
}
