/*
 * Routes the navigator's toolbar buttons to whichever command currently applies, and moves
 * operations to in-progress or ready status. Each click handler walks a fixed priority chain and
 * runs only the first command whose CanExecute returns true. This lets one button add, edit or
 * delete branches, tax payers, executives, report streams or documents, depending on what that
 * command allows at the moment. If no command in a chain can execute, the click does nothing.
 */
using System;
using System.IO;
using System.Resources;
using System.Security.Principal;
using System.Linq.Expressions;

using System.Runtime.InteropServices;

using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;


using DrasaVex.Domain;
using DrasaVex.Client.Security;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Desktop.Navigator {
    public partial class NavigatorForm : XtraForm {
        #region AddBranch
        /// <summary>
        /// Order decides the winner: if both AddBranchCommand and AddTaxPayerCommand can execute,
        /// only the branch is added. OpenDocCommand is the last fallback, so the Add button opens a
        /// document only when nothing can be created or instantiated.
        /// </summary>
        private async void btnAddBranch_Click(object sender, EventArgs e) {
            if (this.AddBranchCommand.CanExecute()) {
                await this.AddBranchCommand.Execute();
            }
            else if (this.AddTaxPayerCommand.CanExecute()) {
                await this.AddTaxPayerCommand.Execute();
            }
            else if (this.AddExecutiveCommand.CanExecute()) {
                await this.AddExecutiveCommand.Execute();
            }
            else if (this.AddReportStreamCommand.CanExecute()) {
                await this.AddReportStreamCommand.Execute();
            }
            else if (this.InstantiateDocCommand.CanExecute()) {
                await this.InstantiateDocCommand.Execute();
            }
            else if (this.OpenDocCommand.CanExecute()) {
                await this.OpenDocCommand.Execute();
            }
        }
        #endregion

        #region EditBranch
        /// <summary>
        /// The chain starts at tax payers and ends with OpenDocCommand. A selection that allows no
        /// edit command but does allow opening a document therefore opens it instead.
        /// </summary>
        private async void btnEditBranch_Click(object sender, EventArgs e) {
            if (this.EditTaxPayerCommand.CanExecute()) {
                await this.EditTaxPayerCommand.Execute();
            }
            else if (this.EditExecutiveCommand.CanExecute()) {
                await this.EditExecutiveCommand.Execute();
            }
            else if (this.EditReportStreamCommand.CanExecute()) {
                await this.EditReportStreamCommand.Execute();
            }
            else if (this.OpenDocCommand.CanExecute()) {
                await this.OpenDocCommand.Execute();
            }
        }
        #endregion

        #region OpenReadOnly
        private async void btnOpenReadonly_Click(object sender, EventArgs e) {
            // && binds tighter than ||, so this reads as "OpenReadonly allowed, or (OpenDoc
            // allowed and status is not PrepareLocClos)". In the second case OpenReadonlyCommand
            // runs even though its own CanExecute returned false. SelectedReportSlot is read only
            // when OpenDocCommand.CanExecute() is true, because of short-circuit evaluation.
            if (this.OpenReadonlyCommand.CanExecute()
              || this.OpenDocCommand.CanExecute() && this.SelectedReportSlot.DocStatus != DocumentStatus.PrepareLocClos) {
                await this.OpenReadonlyCommand.Execute();
            }
        }
        #endregion

        #region PrintDoc
        private async void btnPrintDoc_Click(object sender, EventArgs e) {
            // Runs the print command only when its CanExecute allows it; otherwise the click is
            // ignored.
            if (this.PrintDocCommand.CanExecute()) {
                await this.PrintDocCommand.Execute();
            }
        }
        #endregion

        #region DeleteBranch
        /// <summary>
        /// Deletions are tried from branches down to report streams. Group archiving and document
        /// removal come last.
        /// </summary>
        private async void btnDeleteBranch_Click(object sender, EventArgs e) {
            if (this.DeleteBranchsCommand.CanExecute()) {
                await this.DeleteBranchsCommand.Execute();
            }
            else if (this.DeleteTaxPayerCommand.CanExecute()) {
                await this.DeleteTaxPayerCommand.Execute();
            }
            else if (this.DeleteExecutiveCommand.CanExecute()) {
                await this.DeleteExecutiveCommand.Execute();
            }
            else if (this.DeleteRSCommand.CanExecute()) {
                await this.DeleteRSCommand.Execute();
            }
            else if (this.DeleteReportStreamCommand.CanExecute()) {
                await this.DeleteReportStreamCommand.Execute();
            }
            else if (OperationGroupCommand.CanExecute(OperationGroupTypeEnum.Archive)) {
                await OperationGroupCommand.Execute(OperationGroupTypeEnum.Archive);
            }
            else if (this.RemoveDocCommand.CanExecute()) {
                await this.RemoveDocCommand.Execute();
            }
        }
        #endregion

        #region ChangeStatus

        /// <summary>
        /// Nastaví stav operace na "Rozpracovaná" (je-li ovšem takový přechod povolen).
        /// </summary>
        private async void ChangeStatusToInProgressAsync() {
            // The group transition from created to in progress is tried first.
            // InProgressStatusCommand is used only when that group transition is not permitted.
            if (this.OperationGroupCommandCanExecute(OperationGroupTypeEnum.Create)) { // Založena > Rozpracována
                await this.OperationGroupCommand.Execute(OperationGroupTypeEnum.Create);
            }
            else if (this.InProgressStatusCommand.CanExecute()) {
                await this.InProgressStatusCommand.Execute();
            }
        }

        /// <summary>
        /// Nastaví stav operace na "Připravena" (je-li ovšem takový přechod povolen).
        /// </summary>
        private async void ChangeStatusToReadyAsync() {
            // The same two-step choice as above: the group-wide ChangeStatusReady transition wins,
            // and ReadyStatusCommand is the fallback.
            if (this.OperationGroupCommandCanExecute(OperationGroupTypeEnum.ChangeStatusReady)) { // Založena > Připravena
                await this.OperationGroupCommand.Execute(OperationGroupTypeEnum.ChangeStatusReady);
            }
            else if (this.ReadyStatusCommand.CanExecute()) { // Ready
                await this.ReadyStatusCommand.Execute();
            }
        }
        #endregion
    }
}
