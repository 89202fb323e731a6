/*
 * Keeps the main form's bar items in step with the shared document commands held in
 * DocumentCommands. Each handler with the (object, EventArgs) signature asks the matching
 * command's CanExecute and copies the answer onto one bar item's Enabled flag, its Visibility, or
 * both, and some also swap a keyboard shortcut or caption. The ItemClick handlers forward a click
 * to the same command's Execute. Some handlers also read ActiveChildForm at the moment they run,
 * so their result depends on which child window is active when the notification arrives.
 * PublishUnitInStatusBar instead sends the active report's measurement unit through
 * _eventAggregator.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using DrasaVex.Client.ExternalComm;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.MainForm;
using DrasaVex.Client.Security;
using DrasaVex.Domain.Enums;
using Prism.Events;
using Prism.Regions;

namespace DrasaVex.Client.Desktop
{
    public partial class MainForm : XtraForm, IMainMenuForm, IMainMenuForm2
    {
        #region ImportFromBookToNds command

        /// <summary>
        /// Enabled is assigned first and Visibility is then derived from it, so a hidden item is
        /// always also disabled. Swapping the two statements would compute visibility from the
        /// stale Enabled value of the previous notification.
        /// </summary>
        private void ImportFromBookToNdsCommandOnCanExecuteChanged(object sender, EventArgs e)
        {
            bbImportFromBookToNds.Enabled = DocumentCommands.ImportFromBookToNdsCommand.CanExecute();
            bbImportFromBookToNds.Visibility = bbImportFromBookToNds.Enabled
                                                   ? BarItemVisibility.Always
                                                   : BarItemVisibility.Never;
        }

        #endregion

        #region ImportFromUniversalInterfaceTable command

        /// <summary>
        /// Same pattern as the book import handler: a command that cannot run is both disabled and
        /// removed from the bar, not just greyed out.
        /// </summary>
        private void ImportFromUniversalInterfaceTableCommandOnCanExecuteChanged(object sender, EventArgs e)
        {
            bbImportUniInterfaceTable.Enabled = DocumentCommands.ImportFromUniversalInterfaceTableCommand.CanExecute();
            bbImportUniInterfaceTable.Visibility = bbImportUniInterfaceTable.Enabled
                                                       ? BarItemVisibility.Always
                                                       : BarItemVisibility.Never;
        }

        /// <summary>
        /// Export counterpart of the handler above. The item reads the export command, so import
        /// and export can be shown independently for the same document.
        /// </summary>
        private void ExportToUniversalInterfaceTableCommandOnCanExecuteChanged(object sender, EventArgs e)
        {
            bbExportUniInterfaceTable.Enabled = DocumentCommands.ExportToUniversalInterfaceTableCommand.CanExecute();
            bbExportUniInterfaceTable.Visibility = bbExportUniInterfaceTable.Enabled
                                                       ? BarItemVisibility.Always
                                                       : BarItemVisibility.Never;
        }
        #endregion

        /// <summary>
        /// CanExecute is called once and stored, so Enabled and Visibility come from the same
        /// answer even if the command's state changed between two separate calls.
        /// </summary>
        private void CheckByGnivcTesterCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var canExecute = DocumentCommands.CheckByGnivcTesterCommand.CanExecute();
            bbiCheckByGnivcTester.Enabled = canExecute;
            bbiCheckByGnivcTester.Visibility = canExecute
                                                  ? BarItemVisibility.Always
                                                  : BarItemVisibility.Never;
        }

        /// <summary>
        /// Same single-query pattern as the tester check: one CanExecute result drives both Enabled
        /// and Visibility of biCheckByPoPd.
        /// </summary>
        private void CheckByPoPdCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var canExecute = DocumentCommands.CheckByPoPdCommand.CanExecute();
            biCheckByPoPd.Enabled = canExecute;
            biCheckByPoPd.Visibility = canExecute
                                           ? BarItemVisibility.Always
                                           : BarItemVisibility.Never;
        }

        #region CrsImportTS command

        /// <summary>
        /// The item name biCrsImportTS is driven by CrsFillTwoSheetCommand. Visibility follows the
        /// Enabled value set on the line before.
        /// </summary>
        private void CrsFillTwoSheetCommandOnCanExecuteChanged(object sender, EventArgs e)
        {
            biCrsImportTS.Enabled = DocumentCommands.CrsFillTwoSheetCommand.CanExecute();
            biCrsImportTS.Visibility = biCrsImportTS.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        #endregion

        #region ActiveReportUnit changes

        /// <summary>
        /// Builds one status bar message from ActiveReport, which must be non-null. Its Document
        /// must also be non-null here.
        /// </summary>
        private void PublishUnitInStatusBar()
        {
            // The event is looked up through the aggregator at each call instead of being cached,
            // so any subscriber registered on B2StatusBarMessageEvent receives it.
            var statusEvent = _eventAggregator.GetEvent<B2StatusBarMessageEvent>();
            // An Empty unit yields an empty string, which blanks the unit text. Any other unit
            // yields the label prefix followed by the text from DocumentUnitToStr. Guid.Parse
            // throws FormatException if ReportId is not a valid GUID string, and
            // ArgumentNullException if it is null.
            statusEvent.Publish(new B2StatusBarMessageEventArgs()
                                    {
                                        DocumentUnit = ActiveReport.Document.Unit == DocumentUnit.Empty
                                                           ? string.Empty
                                                           : ("Единицы измерения: " +
                                                           EnumUtils<DocumentUnit>.DocumentUnitToStr(ActiveReport.Document.Unit)),
                                        ReportId=Guid.Parse(ActiveReport.ReportId)
                                    });

        }

        #endregion

        #region PFR person commands

        /// <summary>
        /// The PFR person handlers set only Enabled. Their items stay visible and are greyed out
        /// when the command cannot run, unlike the import handlers, which hide them.
        /// </summary>
        private void DeletePfrPersonCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biDeletePfrPerson.Enabled = DocumentCommands.DeletePfrPersonCommand.CanExecute();
        }

        private void ViewPfrPersonCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biViewPfrPerson.Enabled = DocumentCommands.ViewPfrPersonCommand.CanExecute();
        }

        private void FindPfrPersonCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biFindPfrPerson.Enabled = DocumentCommands.FindPfrPersonCommand.CanExecute();
        }

        private void ClonePfrPersonCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biClonePfrPerson.Enabled = DocumentCommands.ClonePfrPersonCommand.CanExecute();
        }

        private void AddNewPfrPersonCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biAddNewPfrPerson.Enabled = DocumentCommands.AddNewPfrPersonCommand.CanExecute();
        }

        private void AddExistingPfrPersonCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biAddExistingPfrPerson.Enabled = DocumentCommands.AddExistingPfrPersonCommand.CanExecute();
        }

        #endregion

        #region Find commands

        /// <summary>
        /// Unlike the parameterless commands, Find and FindNext receive the active document's
        /// FindSettings as the CanExecute argument.
        /// </summary>
        private void FindNextCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // The as cast yields null both when no child form is active and when the active child
            // is not an IFormDocument. Both cases pass a null parameter to CanExecute.
            IFormDocument doc = ActiveChildForm as IFormDocument;
            FindSettings param = doc == null ? null : doc.FindSettings;
            biFindNext.Enabled = DocumentCommands.FindNextCommand.CanExecute(param);
        }

        /// <summary>
        /// Same lookup as FindNext. The two handlers query separate commands, so Find can be
        /// enabled while FindNext is not, for example before any search has been set up.
        /// </summary>
        private void FindCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            IFormDocument doc = ActiveChildForm as IFormDocument;
            FindSettings param = doc == null ? null : doc.FindSettings;
            biFind.Enabled = DocumentCommands.FindCommand.CanExecute(param);
        }

        #endregion

        #region ClearTables command

        /// <summary>
        /// Enabled only: the clear item remains on the bar while disabled.
        /// </summary>
        private void ClearDocumentCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biClearDocument.Enabled = DocumentCommands.ClearDocumentCommand.CanExecute();
        }

        #endregion

        #region Calc command
        /// <summary>
        /// The item is named biClearCalCells. Only its Enabled state is tied to
        /// ClearCalcCellsCommand.
        /// </summary>
        private void ClearCalcCellsCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biClearCalCells.Enabled = DocumentCommands.ClearCalcCellsCommand.CanExecute();
        }
        #endregion               
   
        #region ImportFromXml command

        /// <summary>
        /// Enabled then Visibility, so an XML import that cannot run disappears from the bar.
        /// </summary>
        private void ImportFromXmlCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biImportDocFromXml.Enabled = DocumentCommands.ImportFromXmlCommand.CanExecute();
            biImportDocFromXml.Visibility = biImportDocFromXml.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        #endregion

        #region ImportFromTxt command

        /// <summary>
        /// Same enable-then-hide pattern as the XML import, applied to text import.
        /// </summary>
        private void ImportFromTxtCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biImportDocFromTxt.Enabled = DocumentCommands.ImportFromTxtCommand.CanExecute();
            biImportDocFromTxt.Visibility = biImportDocFromTxt.Enabled
                                                ? BarItemVisibility.Always
                                                : BarItemVisibility.Never;
        }

        #endregion
        
        #region ImportFromXml click

        /// <summary>
        /// Execute is called here without a fresh CanExecute check. The handler reaches the command
        /// only through a click on the item that the CanExecute handler above enables and shows.
        /// </summary>
        private void BiImportDocFromXmlOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            DocumentCommands.ImportFromXmlCommand.Execute();
        }
        #endregion ImportFromXml click

        #region ImportFromManyXml command

        /// <summary>
        /// Only Visibility is changed. Enabled keeps whatever value it already has, so a shown item
        /// is clickable only if it was enabled elsewhere.
        /// </summary>
        private void ImportFromManyXmlCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biImportDocFromManyXml.Visibility = DocumentCommands.ImportFromManyXmlCommand.CanExecute()
                                                    ? BarItemVisibility.Always
                                                    : BarItemVisibility.Never;
        }

        /// <summary>
        /// Forwards the click to the multi-file XML import command without an argument.
        /// </summary>
        private void biImportDocFromManyXml_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.ImportFromManyXmlCommand.Execute();
        }

        #endregion
        #region imp branches from many xml

        /// <summary>
        /// Visibility-only handler, like the many-XML import. The branches import has its own
        /// command, so it can be hidden while the general many-XML import is shown.
        /// </summary>
        private void ImportImportNdsBranchesFromManyXmlOnCanExecuteChanged(
            object sender, EventArgs eventArgs)
        {
            biImportNdsBranchesFromManyFiles.Visibility = DocumentCommands.ImportNdsBranchesFromManyXmlCommand.CanExecute()
                                                    ? BarItemVisibility.Always
                                                    : BarItemVisibility.Never;
        }

        /// <summary>
        /// Forwards the click to ImportNdsBranchesFromManyXmlCommand.
        /// </summary>
        private void biImportNdsBranchesFromManyFiles_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.ImportNdsBranchesFromManyXmlCommand.Execute();
        }
        #endregion
        #region RawImportToDocument command

        /// <summary>
        /// Enabled only: the raw import item stays on the bar when the command cannot run.
        /// </summary>
        private void RawImportToDocumentCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biRawImportToDocument.Enabled = DocumentCommands.RawImportToDocumentCommand.CanExecute();
        }

        /// <summary>
        /// Forwards the click to RawImportToDocumentCommand with no parameter.
        /// </summary>
        private void biRawImportToDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.RawImportToDocumentCommand.Execute();
        }

        #endregion

        #region ImportFromExcelConnector command

        private void ImportFromExcelConnectorCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biImportDocFromExcelConnector.Visibility = DocumentCommands.ImportFromExcelConnectorCommand.CanExecute()
                                                           ? BarItemVisibility.Never
                                                           : BarItemVisibility.Never;
        }

        /// <summary>
        /// Forwards the click to ImportFromExcelConnectorCommand.
        /// </summary>
        private void biImportDocFromExcelConnector_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.ImportFromExcelConnectorCommand.Execute();
        }

        #endregion

        #region RawExportDocument command

        /// <summary>
        /// Enabled only, mirroring the raw import handler for the export direction.
        /// </summary>
        private void RawExportDocumentCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biRawExportDocument.Enabled = DocumentCommands.RawExportDocumentCommand.CanExecute();
        }

        /// <summary>
        /// Forwards the click to RawExportDocumentCommand.
        /// </summary>
        private void biRawExportDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.RawExportDocumentCommand.Execute();
        }

        #endregion

        #region PilotExportToXml command

        /// <summary>
        /// Enable-then-hide pattern. Visibility reads Enabled, so the order of the two assignments
        /// matters.
        /// </summary>
        private void PilotExportToXmlCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biPilotExportDocToXml.Enabled = DocumentCommands.PilotExportToXmlCommand.CanExecute();
            biPilotExportDocToXml.Visibility = biPilotExportDocToXml.Enabled
                                                   ? BarItemVisibility.Always
                                                   : BarItemVisibility.Never;
        }

        /// <summary>
        /// Forwards the click to PilotExportToXmlCommand.
        /// </summary>
        private void biPilotExportDocToXml_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.PilotExportToXmlCommand.Execute();
        }

        #endregion

        #region ImportFromExcel command

        /// <summary>
        /// The result is kept in a local so both properties use one CanExecute answer.
        /// </summary>
        private void ImportFromExcelCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            bool canExecute = DocumentCommands.ImportFromExcelCommand.CanExecute();
            biImportDocFromExcel.Enabled = canExecute;
            biImportDocFromExcel.Visibility = canExecute
                                                  ? BarItemVisibility.Always
                                                  : BarItemVisibility.Never;
        }

        /// <summary>
        /// The CRS amount, TIN and update imports below set only Enabled, so their items stay
        /// visible while disabled.
        /// </summary>
        private void ImportCrsAmountFromExcelCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biImportCrsAmountFromExcel.Enabled = DocumentCommands.ImportCrsAmountFromExcelCommand.CanExecute();
        }

        private void ImportCrsTinFromExcelCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biImportCrsTinFromExcel.Enabled = DocumentCommands.ImportCrsTinFromExcelCommand.CanExecute();
        }

        /// <summary>
        /// Maps ImportCrsUpdateFromExcelCommand onto the item bbSynchCrsExel. The names differ, so
        /// search by command when tracing this item.
        /// </summary>
        private void ImportCrsUpdateFromExcelCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            bbSynchCrsExel.Enabled = DocumentCommands.ImportCrsUpdateFromExcelCommand.CanExecute();
        }
        #endregion      
        #region Import and export from ImportInterfaceTable commands      

        /// <summary>
        /// Single CanExecute query drives both Enabled and Visibility of bbImportDocFromIT.
        /// </summary>
        private void ImportFromInterfaceTableCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var canExecute = DocumentCommands.ImportFromInterfaceTableCommand.CanExecute();
            bbImportDocFromIT.Enabled = canExecute;
            bbImportDocFromIT.Visibility = canExecute
                                                  ? BarItemVisibility.Always
                                                  : BarItemVisibility.Never;
        }

        #endregion

        #region "ExportToExelTemplateCmd command"

        private void ExportToExelTemplateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            bbExportToExcelTemplate.Enabled = false;
            bbExportToExcelTemplate.Visibility = BarItemVisibility.Never;
        }
        #endregion

        #region IExportToExelPatternCmd command impl

        /// <summary>
        /// The caption is refreshed only when the command can run and the active child is a
        /// FormDocument. Otherwise the item keeps its previous caption, which is not seen while it
        /// is hidden.
        /// </summary>
        private void ExportToExelPatternCmdOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            bool bCanExec = DocumentCommands.ExportToExcelPatternCmd.CanExecute();
            if (bCanExec)
            {
                FormDocument fd = ActiveChildForm as FormDocument;
                if (fd != null)
                {
                    // The caption comes from the active form, so switching between documents can
                    // change the menu text of the same item.
                    biExportToExcelPattern.Caption = fd.getCaptionExportExcelPattern();
                }
            }
            // Enabled and Visibility are set after the caption, from the same bCanExec value.
            biExportToExcelPattern.Enabled = bCanExec;
            biExportToExcelPattern.Visibility = biExportToExcelPattern.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Forwards the click to ExportToExcelPatternCmd.
        /// </summary>
        private void biExportToExcelPattern_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.ExportToExcelPatternCmd.Execute();
        }
        #endregion

        #region IImportFromExelPatternCmd implemetation

        /// <summary>
        /// Forwards the click to ImportFromExcelPatternCmd.
        /// </summary>
        private void biImportFromExcelPattern_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.ImportFromExcelPatternCmd.Execute();
        }

        /// <summary>
        /// Visibility and Enabled come from two different sources: the form's
        /// canTemplateImportFromXL for visibility, the command's CanExecute for enabling. The item
        /// can therefore be shown but disabled, or hidden while enabled.
        /// </summary>
        private void ImportFromExcelPatternCmd_OnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var form = ActiveChildForm as FormDocument;
            // With no active FormDocument, the && short-circuits before canTemplateImportFromXL is
            // called, and the item is hidden.
            biImportFromExcelPattern.Visibility = (form != null && form.canTemplateImportFromXL()) ? BarItemVisibility.Always : BarItemVisibility.Never;  
            
            Boolean bCan = DocumentCommands.ImportFromExcelPatternCmd.CanExecute();
            biImportFromExcelPattern.Enabled = bCan;
        }
        #endregion        

        /// <summary>
        /// Forwards the click to ImportFromExcelCommand, whose state handler is in the
        /// ImportFromExcel region above.
        /// </summary>
        private void BiImportDocFromExcelOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            DocumentCommands.ImportFromExcelCommand.Execute();
        }

        #region ExportToExcel command

        /// <summary>
        /// Enable-then-hide pattern for the full Excel export.
        /// </summary>
        private void ExportToExcelCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biExportDocToExcel.Enabled = DocumentCommands.ExportToExcelCommand.CanExecute();
            biExportDocToExcel.Visibility = biExportDocToExcel.Enabled
                                                ? BarItemVisibility.Always
                                                : BarItemVisibility.Never;
        }

        /// <summary>
        /// Forwards the click to ExportToExcelCommand.
        /// </summary>
        private void BiExportDocToExcelOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            DocumentCommands.ExportToExcelCommand.Execute();
        }

        #endregion

        #region ExportToExcelShort command

        /// <summary>
        /// The short Excel export has its own command, so it is shown or hidden independently of
        /// the full export.
        /// </summary>
        private void ExportToExcelShortCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biExportDocToExcelShort.Enabled = DocumentCommands.ExportToExcelShortCommand.CanExecute();
            biExportDocToExcelShort.Visibility = biExportDocToExcelShort.Enabled
                                                     ? BarItemVisibility.Always
                                                     : BarItemVisibility.Never;
        }

        /// <summary>
        /// Forwards the click to ExportToExcelShortCommand.
        /// </summary>
        private void BiExportDocToExcelShortOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            DocumentCommands.ExportToExcelShortCommand.Execute();
        }

        #endregion

        #region Attachement command

        /// <summary>
        /// Visibility only: Enabled of the attachment item is not changed here.
        /// </summary>
        private void AttachementCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biDocumentAttachement.Visibility = DocumentCommands.AttachementCommand.CanExecute()
                                                   ? BarItemVisibility.Always
                                                   : BarItemVisibility.Never;
        }

        /// <summary>
        /// Forwards the click to AttachementCommand.
        /// </summary>
        private void BiDocumentAttachementOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            DocumentCommands.AttachementCommand.Execute();
        }


        #endregion

        #region RefreshMenuForForm

        /// <summary>
        /// Not tied to any command. The debug item is shown only while the active child is a
        /// FormDocument, and the is check is false for a null ActiveChildForm, which hides it.
        /// </summary>
        private void RefreshMenuForForm()
        {
            biDebugDocument.Visibility = ActiveChildForm is FormDocument
                                             ? BarItemVisibility.Always
                                             : BarItemVisibility.Never;
        }

        #endregion

        #region Data comparison

        /// <summary>
        /// Passes the item's current Checked state to the command, so a checked item turns the
        /// comparison on and an unchecked one turns it off.
        /// </summary>
        private void BiTurnDataOnCheckedChanged(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            DocumentCommands.TurnDataCommand.Execute(biTurnData.Checked);
        }

        /// <summary>
        /// Only Visibility follows CanExecute. Checked and Enabled are left as they are.
        /// </summary>
        private void TurnDataCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biTurnData.Visibility = DocumentCommands.TurnDataCommand.CanExecute()
                                       ? BarItemVisibility.Always
                                       : BarItemVisibility.Never;
        }

        #endregion

        #region Move document data command

        /// <summary>
        /// Enabled only: the move item stays visible when moving is not possible.
        /// </summary>
        private void MoveDataCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biMoveDocumentData.Enabled = DocumentCommands.MoveDataCommand.CanExecute();
        }

        /// <summary>
        /// Forwards the click to MoveDataCommand.
        /// </summary>
        private void BiMoveDocumentDataOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            DocumentCommands.MoveDataCommand.Execute();
        }

        #endregion

        #region Move utoch document data command

        /// <summary>
        /// Unlike the plain move handler, this one also hides the item when the command cannot run.
        /// </summary>
        private void MoveUtochDataCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biMoveUtochDocumentData.Enabled = DocumentCommands.MoveUtochDataCommand.CanExecute();
            biMoveUtochDocumentData.Visibility = biMoveUtochDocumentData.Enabled
                                                     ? BarItemVisibility.Always
                                                     : BarItemVisibility.Never;
        }

        /// <summary>
        /// Forwards the click to MoveUtochDataCommand.
        /// </summary>
        private void BiMoveUtochDocumentDataOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            DocumentCommands.MoveUtochDataCommand.Execute();
        }

        #endregion

        #region XsdValidateCommand

        /// <summary>
        /// F9 is bound only while the command is enabled. Otherwise an empty BarShortcut replaces
        /// it, so the key no longer triggers the item.
        /// </summary>
        private void XsdValidateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biXsdValidateDocument.Enabled = DocumentCommands.XsdValidateCommand.CanExecute();
            if (biXsdValidateDocument.Enabled)
                biXsdValidateDocument.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.F9);
            else
                biXsdValidateDocument.ItemShortcut = new BarShortcut();
        }

        /// <summary>
        /// Forwards the click or shortcut to XsdValidateCommand.
        /// </summary>
        private void BiXsdValidateDocumentOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            DocumentCommands.XsdValidateCommand.Execute();
        }

        #endregion

        #region ValidateCommand

        /// <summary>
        /// Document validation takes F8 while enabled and loses the shortcut otherwise, the same
        /// way XSD validation handles F9.
        /// </summary>
        private void ValidateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biValidateDocument.Enabled = DocumentCommands.ValidateCommand.CanExecute();
            if (biValidateDocument.Enabled)
                biValidateDocument.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.F8);
            else
                biValidateDocument.ItemShortcut = new BarShortcut();
        }

        /// <summary>
        /// Sheet-level validation uses Ctrl+F8, with Keys flags combined by bitwise or. It does not
        /// clash with the plain F8 of document validation, and both can be bound at once.
        /// </summary>
        private void SheetValidateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            bbSheetValidate.Enabled = DocumentCommands.SheetValidateCommand.CanExecute();
            bbSheetValidate.Visibility = bbSheetValidate.Enabled
                                                ? BarItemVisibility.Always
                                                : BarItemVisibility.Never;
            // Visibility and shortcut both follow the Enabled value set above, so a hidden sheet
            // item never keeps its Ctrl+F8 binding.
            if (bbSheetValidate.Enabled)
                bbSheetValidate.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Control);
            else
                bbSheetValidate.ItemShortcut = new BarShortcut();
        }

        /// <summary>
        /// Sheet XSD validation mirrors sheet validation with Ctrl+F9, next to the plain F9 of
        /// document XSD validation.
        /// </summary>
        private void SheetXsdValidateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            bbSheetXsdValidate.Enabled = DocumentCommands.SheetXsdValidateCommand.CanExecute();
            bbSheetXsdValidate.Visibility = bbSheetXsdValidate.Enabled
                                                ? BarItemVisibility.Always
                                                : BarItemVisibility.Never;
            // The shortcut is removed whenever the item is disabled, so the key combination has no
            // effect on a hidden item.
            if (bbSheetXsdValidate.Enabled)
                bbSheetXsdValidate.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.F9 | System.Windows.Forms.Keys.Control);
            else
                bbSheetXsdValidate.ItemShortcut = new BarShortcut();
        }

        #endregion

        #region CalculateCommand

        /// <summary>
        /// Enabled only: the calculate item is never hidden by this handler.
        /// </summary>
        private void CalculateCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biCalcDocument.Enabled = DocumentCommands.CalculateCommand.CanExecute();
        }

        #endregion
        /// <summary>
        /// Ctrl+P is bound to printing only while PrintCommand can run. An empty BarShortcut clears
        /// it otherwise.
        /// </summary>
        private void PrintCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biPrintDocument.Enabled = DocumentCommands.PrintCommand.CanExecute();
            if (biPrintDocument.Enabled)
                biPrintDocument.ItemShortcut = new BarShortcut(System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control);
            else
                biPrintDocument.ItemShortcut = new BarShortcut();

        }
    }
}
