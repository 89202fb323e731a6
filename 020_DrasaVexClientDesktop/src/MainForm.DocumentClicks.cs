/*
 * Connects the main window's menu items to the shared document commands and lets other code put
 * items into the main menu. When the active report part changes, RefreshMenuForReportPart empties
 * the composite commands in DocumentCommands, then either removes the form's menu-state handlers
 * (no part) or adds them and has the part register its own commands. Most click handlers execute
 * one composite command with a null parameter; the two clear handlers also reset the active
 * document's search state. The IMainMenuForm2 members turn a slash-separated path into a submenu
 * and insert a link before or after a named item, or append it when that item is not found.
 * Event-aggregator subscriptions and the MDI activation hook are added in SubscribeToEvents;
 * UnSubscribeToEvents removes only the two aggregator subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

using Unity;
using Prism.Commands;
using Prism.Events;

using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Forms;
using DrasaVex.Client.Desktop.WizardImportB2W;
using DrasaVex.Client.Desktop.WizardInstallKladr;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.ExternalComm.Module.Interface.Eln; 
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Controller;

using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Controller.UserInterface.SpecialForm;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.MainForm;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Security;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using RENBERIO.Report;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.Desktop
{
    public partial class MainForm : XtraForm, IMainMenuForm, IMainMenuForm2
    {
        /// <summary>
        /// Brings the document commands and their menu items in line with ActiveReportPartBinding.
        /// Each composite command has all its delegate commands unregistered first, so none from
        /// the previously active part stay attached. With no active part, the CanExecuteChanged
        /// handlers that drive the menu items are removed. With a part, they are added and the
        /// part's RegisterCommands fills the commands again.
        /// </summary>
        private void RefreshMenuForReportPart()
        {
            if (ActiveReportPartBinding == null)
            {
                // Removing a handler with -= does nothing when that handler is not attached, so
                // this branch can run even if no part was active before.
                DocumentCommands.ClearPageCommand.CanExecuteChanged -= ClearPageCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearPageCommand);
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindCommand);
                DocumentCommands.FindCommand.CanExecuteChanged -= FindCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindNextCommand);
                DocumentCommands.FindNextCommand.CanExecuteChanged -= FindNextCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SetFilterCommand);
                DocumentCommands.SetFilterCommand.CanExecuteChanged -= SetFilterCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CancelFilterCommand);
                DocumentCommands.CancelFilterCommand.CanExecuteChanged -= CancelFilterCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelPatternCmd);
                DocumentCommands.ImportFromExcelPatternCmd.CanExecuteChanged -= ImportFromExcelPatternCmd_OnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromBookToNdsCommand);
                DocumentCommands.ImportFromBookToNdsCommand.CanExecuteChanged -= ImportFromBookToNdsCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsAmountFromExcelCommand);
                DocumentCommands.ImportCrsAmountFromExcelCommand.CanExecuteChanged -= ImportCrsAmountFromExcelCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsTinFromExcelCommand);
                DocumentCommands.ImportCrsTinFromExcelCommand.CanExecuteChanged -= ImportCrsTinFromExcelCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsUpdateFromExcelCommand);
                DocumentCommands.ImportCrsUpdateFromExcelCommand.CanExecuteChanged -= ImportCrsUpdateFromExcelCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelCommand);
                DocumentCommands.ImportFromExcelCommand.CanExecuteChanged -= ImportFromExcelCommandOnCanExecuteChanged;

                // Only a FormDocument gets its enter-direction button disabled here; other child
                // forms, or no active child, are left unchanged.
                FormDocument theFormDoc = ActiveChildForm as FormDocument;
                if (theFormDoc != null)
                {
                    theFormDoc.EnableDisableEnterDirectionButton(false);
                }
            }
            else
            {
                // Dynamic report parts skip this step, so ClearPageCommand keeps its existing
                // registrations and the Clear Page item is not tied to it here.
                if (!(ActiveReportPartBinding is B2DynamicReportPartBinding))
                {
                    DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearPageCommand);
                    DocumentCommands.ClearPageCommand.CanExecuteChanged += ClearPageCommandOnCanExecuteChanged;
                }

                // Each command is emptied before its handler is added, so the part's
                // RegisterCommands call below starts from empty composite commands.
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindCommand);
                DocumentCommands.FindCommand.CanExecuteChanged += FindCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindNextCommand);
                DocumentCommands.FindNextCommand.CanExecuteChanged += FindNextCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsAmountFromExcelCommand);
                DocumentCommands.ImportCrsAmountFromExcelCommand.CanExecuteChanged += ImportCrsAmountFromExcelCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsTinFromExcelCommand);
                DocumentCommands.ImportCrsTinFromExcelCommand.CanExecuteChanged += ImportCrsTinFromExcelCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsUpdateFromExcelCommand);
                DocumentCommands.ImportCrsUpdateFromExcelCommand.CanExecuteChanged += ImportCrsUpdateFromExcelCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SetFilterCommand);
                DocumentCommands.SetFilterCommand.CanExecuteChanged += SetFilterCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CancelFilterCommand);
                DocumentCommands.CancelFilterCommand.CanExecuteChanged += CancelFilterCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelPatternCmd);
                DocumentCommands.ImportFromExcelPatternCmd.CanExecuteChanged += ImportFromExcelPatternCmd_OnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromBookToNdsCommand);
                DocumentCommands.ImportFromBookToNdsCommand.CanExecuteChanged += ImportFromBookToNdsCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelCommand);
                DocumentCommands.ImportFromExcelCommand.CanExecuteChanged += ImportFromExcelCommandOnCanExecuteChanged;

                // Runs after every handler is attached. Prism's CompositeCommand raises
                // CanExecuteChanged when a command is registered, so the menu items pick up the
                // new part's state during this call.
                ActiveReportPartBinding.RegisterCommands();
                // Cast to the interface here, unlike the FormDocument cast in the empty branch, so
                // any IFormDocument child registers its Excel import command.
                IFormDocument theFormDoc = ActiveChildForm as IFormDocument;
                if (theFormDoc != null)
                {
                    theFormDoc.RegisterImportFromExcelCommand();
                    // Big-part and PFR-part bindings get the enter-direction button disabled;
                    // every other binding gets it enabled.
                    if (ActiveReportPartBinding is B2ReportBigPartBinding || ActiveReportPartBinding is B2ReportPfrPartBinding)
                    {
                        theFormDoc.EnableDisableEnterDirectionButton(false);
                    }
                    else
                    {
                        theFormDoc.EnableDisableEnterDirectionButton(true);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the composite command's current CanExecute into the Clear Page item each time the
        /// command reports a change. The handler is attached or removed in
        /// RefreshMenuForReportPart.
        /// </summary>
        private void ClearPageCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            biClearPage.Enabled = DocumentCommands.ClearPageCommand.CanExecute(null);
        }

        /// <summary>
        /// Executes the composite save command, which passes the call to the commands the active
        /// part registered.
        /// </summary>
        private void biSaveDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.SaveCommand.Execute(null);
        }

        /// <summary>
        /// Hooked to MdiChildActivate in SubscribeToEvents. When no child is active, or the active
        /// child is not an IFormDocument, ActiveChildForm becomes null, and the handlers that cast
        /// it then do nothing.
        /// </summary>
        private void OnMdiChildActivate(object sender, EventArgs e)       
        {
            // The document in front is the active child: its report and commands fill the menus.
            ActiveChildForm = ActiveMdiChild is IFormDocument ? (XtraForm)ActiveMdiChild : null;
        }

        /// <summary>
        /// Copies SaveCommand's CanExecute into the save menu item each time the command reports a
        /// change.
        /// </summary>
        private void SaveCommandOnCanExecuteChanged(object sender, EventArgs e)
        {
            biSaveDocument.Enabled = DocumentCommands.SaveCommand.CanExecute(null);
        }

        /// <summary>
        /// Subscribes to the navigator favorite-click event and the turn-mode event through the
        /// shared event aggregator, and hooks MDI child activation.
        /// </summary>
        private void SubscribeToEvents()
        {
            var eventNavigator = _eventAggregator.GetEvent<NavigatorFavoriteClickEvent>();
            eventNavigator.Subscribe(NavigatorFavoriteClickEventHandler);

            B2TurnModeChangedEvent eventTurnMode = _eventAggregator.GetEvent<B2TurnModeChangedEvent>();
            eventTurnMode.Subscribe(B2TurnModeChangedEventHandler);

            MdiChildActivate += OnMdiChildActivate;
        }

        /// <summary>
        /// The CheckedChanged handler is detached while Checked is set from the published turn
        /// mode, so setting it here does not call BiTurnDataOnCheckedChanged. The handler is
        /// reattached right after.
        /// </summary>
        private void B2TurnModeChangedEventHandler(B2TurnModeChangedEventArgs obj)
        {
            biTurnData.CheckedChanged -= BiTurnDataOnCheckedChanged;
            biTurnData.Checked = obj.TurnMode;
            biTurnData.CheckedChanged += BiTurnDataOnCheckedChanged;
        }


        /// <summary>
        /// Removes the two aggregator subscriptions made in SubscribeToEvents; the MdiChildActivate
        /// handler added there is not removed here.
        /// </summary>
        private void UnSubscribeToEvents()
        {
            var eventNavigator = _eventAggregator.GetEvent<NavigatorFavoriteClickEvent>();
            eventNavigator.Unsubscribe(NavigatorFavoriteClickEventHandler);

            B2TurnModeChangedEvent eventTurnMode = _eventAggregator.GetEvent<B2TurnModeChangedEvent>();
            eventTurnMode.Unsubscribe(B2TurnModeChangedEventHandler);
        }

        private void biPrintDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.PrintCommand.Execute(null);
        }

        private void biCalcDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.CalculateCommand.Execute(null);
        }

        private void biValidateDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ValidateCommand.Execute(null);
        }

        private void biClearRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearRowCommand.Execute(null);
        }

        /// <summary>
        /// After the page is cleared, the active IFormDocument's FindSettings has its search result
        /// reset. The step is skipped when there is no such document or FindSettings is null.
        /// </summary>
        private void biClearPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearPageCommand.Execute(null);

            var activeChildForm = ActiveChildForm as IFormDocument;
            var findSettings = activeChildForm == null ? null : activeChildForm.FindSettings;
            if (findSettings != null)
            {
                findSettings.ResetSearchResult();
            }
        }

        private void biClearColumn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearColumnCommand.Execute(null);
        }

        private void biClearCalCells_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearCalcCellsCommand.Execute(null);
        }

        /// <summary>
        /// Same search-state reset as for clearing a page, applied after the whole document is
        /// cleared.
        /// </summary>
        private void biClearDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearDocumentCommand.Execute(null);

            var activeChildForm = ActiveChildForm as IFormDocument;
            var findSettings = activeChildForm == null ? null : activeChildForm.FindSettings;
            if (findSettings != null)
            {
                findSettings.ResetSearchResult();
            }

        }
        private void biCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.CopyCommand.Execute(null);
        }

        private void biPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.PasteCommand.Execute(null);
        }

        /// <summary>
        /// Reads ActiveReport.Document without a null check, so a report with a document must be
        /// active. The dialog starts with the current unit and registration date. Only an OK result
        /// writes both values back and refreshes the status bar through PublishUnitInStatusBar; any
        /// other result leaves the document unchanged.
        /// </summary>
        public void ShowDocumentPropsForm()
        {
            DocumentPropsForms form = new DocumentPropsForms(ActiveReport, ActiveReport.Document.Unit, ActiveReport.Document.RegDate);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                ActiveReport.Document.Unit = form.DocumentUnit;
                ActiveReport.Document.RegDate = form.RegDate;
                PublishUnitInStatusBar();
            }
        }

        /// <summary>
        /// Sets every active binding, the active report and the active child form to null, so later
        /// handlers that check these find nothing active.
        /// </summary>
        public void NullActiveBindings()
        {
            ActivePfrBinding = null;
            ActiveGridBinding = null;
            ActiveButtonEditBinding = null;
            ActiveReportPartGroupBinding = null;
            ActiveReportPartBinding = null;
            ActiveReport = null;
            ActiveChildForm = null;
        }

        private void biFind_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.FindCommand.Execute(null);
        }

        private void biFindNext_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.FindNextCommand.Execute(null);
        }

        private void biAddExistingPfrPerson_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.AddExistingPfrPersonCommand.Execute(null);
        }

        private void biAddNewPfrPerson_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.AddNewPfrPersonCommand.Execute(null);
        }

        private void biClonePfrPerson_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClonePfrPersonCommand.Execute(null);
        }

        private void biFindPfrPerson_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.FindPfrPersonCommand.Execute(null);
        }

        private void biViewPfrPerson_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ViewPfrPersonCommand.Execute(null);
        }

        private void biDeletePfrPerson_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.DeletePfrPersonCommand.Execute(null);
        }

        private void biNavigator_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LoadNavigator(true);
        }
        private void biUnitAndRegDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
           
            ShowDocumentPropsForm();
        }

        /// <summary>
        /// Opens the debug view only when the active child is a FormDocument; otherwise the click
        /// does nothing.
        /// </summary>
        private void biDebugForm_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormDocument doc = ActiveChildForm as FormDocument;
            if (doc != null)
            {
                doc.ShowDebugDocumentForm();
            }
        }

        /// <summary>
        /// Passes the click to the active FormDocument, if there is one.
        /// </summary>
        private void theDebugImportRawToDocEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormDocument doc = ActiveChildForm as FormDocument;
            if (doc != null)
            {
                doc.theDebugImportRawToDocEditor_ItemClick();
            }
        }

        #region IMainMenuForm2 Members

        /// <summary>
        /// Adds the item to the bar manager's item collection without placing it in any menu;
        /// AddMenuItemLinkBefore or AddMenuItemLinkAfter then creates a visible link. The same
        /// instance is returned.
        /// </summary>
        BarItem IMainMenuForm2.RegisterMenuItem(BarItem aItem)
        {
            barManager.Items.Add(aItem);
            return aItem;
        }

        /// <summary>
        /// Removes the item from the bar manager's item collection.
        /// </summary>
        void IMainMenuForm2.UnregisterMenuItem(BarItem aItem)
        {
            barManager.Items.Remove(aItem);
        }

        /// <summary>
        /// Returns null when the path does not resolve to a submenu. With aNextItemNeed false,
        /// FindMenuLinkByName returns the named item's own link, and InsertItem puts the new link
        /// before it. For links A, B, C and name B, the result is A, new, B, C. An empty or unknown
        /// name appends the link at the end.
        /// </summary>
        BarItemLink IMainMenuForm2.AddMenuItemLinkBefore(BarItem aAddingItem, string aParentMenuPath, string aInsertBeforeName, bool aBeginsGroup)
        {
            BarLinkContainerItem container = FindMenuLinkContainerInMainMenu(aParentMenuPath);
            if (container == null)
            {
                return null;
            }

            BarItemLink link = FindMenuLinkByName(container, aInsertBeforeName, false);
            BarItemLink newLink = null;
            if (link != null)
            {
                newLink = container.InsertItem(link, aAddingItem);
            }
            else
            {
                newLink = container.AddItem(aAddingItem);
            }
            // BeginGroup true makes the menu draw a separator above the new link.
            newLink.BeginGroup = aBeginsGroup;

            return newLink;
        }

        /// <summary>
        /// With aNextItemNeed true the lookup returns the link after the named one, and inserting
        /// before that link puts the new item right after the named item. For links A, B, C and
        /// name B, the lookup gives C and the result is A, B, new, C. If B is last or not found,
        /// the lookup gives null and the item is appended.
        /// </summary>
        BarItemLink IMainMenuForm2.AddMenuItemLinkAfter(BarItem aAddingItem, string aParentMenuPath, string aInsertAfterName, bool aBeginsGroup)
        {
            BarLinkContainerItem container = FindMenuLinkContainerInMainMenu(aParentMenuPath);
            if (container == null)
            {
                return null;
            }

            BarItemLink link = FindMenuLinkByName(container, aInsertAfterName, true);
            BarItemLink newLink = null;
            if (link != null)
            {
                newLink = container.InsertItem(link, aAddingItem);
            }
            else
            {
                newLink = container.AddItem(aAddingItem);
            }
            newLink.BeginGroup = aBeginsGroup;

            return newLink;
        }

        /// <summary>
        /// Turns a '/'-separated path into a menu container. The first segment picks a top-level
        /// menu, either by its alias or by its field name. Each later segment must equal the Name
        /// of an item linked in the current menu, and that item must itself be a container. A null
        /// or empty path, an unknown first segment, or any missing or non-container segment gives
        /// null.
        /// </summary>
        private BarLinkContainerItem FindMenuLinkContainerInMainMenu(string aPath)
        {
            if (string.IsNullOrEmpty(aPath))
            {
                return null;
            }

            string[] pathStrings = aPath.Split('/');
            if (pathStrings.Length == 0)
            {
                return null;
            }

            BarLinkContainerItem curMenu = null;
            switch (pathStrings[0])
            {
                case "@tools":
                case "biTools":
                    curMenu = biTools;
                    break;
                case "@edit":
                case "biDocumentEdit":
                    curMenu = biDocumentEdit;
                    break;
                case "@doc":
                case "biDocument":
                    curMenu = biDocument;
                    break;
                case "@service":
                case "biService":
                    curMenu = biService;
                    break;
                case "@kontur":
                case "biKontur":
                    curMenu = biKontur;
                    break;
                case "@fns":
                case "biFnsServices":
                    curMenu = biFnsServices;
                    break;
                case "@windows":
                case "biWindows":
                    curMenu = biWindows;
                    break;
                case "@help":
                case "biHelp":
                    curMenu = biHelp;
                    break;
                case "@debug":
                case "biDebug":
                    curMenu = biDebug;
                    break;
                default:
                    break;
            }

            if (curMenu != null)
            {
                // Starts at 1 because segment 0 already chose the top-level menu. For "@tools/X",
                // curMenu starts as biTools, then moves into the item named X if that item is a
                // submenu.
                for (int i = 1; i < pathStrings.Length; i++)
                {
                    BarItemLink subMenuLink = null;
                    foreach (BarItemLink link in curMenu.ItemLinks)
                    {
                        // Names are compared exactly and case-sensitively, and the first matching
                        // link wins; links without an item are skipped.
                        if (link.Item != null && link.Item.Name == pathStrings[i])
                        {
                            subMenuLink = link;
                            break;
                        }
                    }

                    BarLinkContainerItem subMenu = null;
                    if (subMenuLink != null)
                    {
                        subMenu = subMenuLink.Item as BarLinkContainerItem;
                    }

                    if (subMenu == null)
                    {
                        return null;
                    }
                    curMenu = subMenu;
                }
            }

            return curMenu;
        }

        /// <summary>
        /// Goes through the links in menu order and skips any link without an item. With
        /// aNextItemNeed false, it returns the first link whose item has the given name. With true,
        /// it marks that match and returns the next link that has an item, so a match in last place
        /// returns null, just as no match does. A null or empty name returns null.
        /// </summary>
        private BarItemLink FindMenuLinkByName(BarLinkContainerItem aParentMenu, string aName, bool aNextItemNeed)
        {
            if (string.IsNullOrEmpty(aName))
            {
                return null;
            }

            bool itemFound = false;
            foreach (BarItemLink link in aParentMenu.ItemLinks)
            {
                if (link.Item != null)
                {
                    if (itemFound)
                    {
                        return link;
                    }
                    else if (link.Item.Name == aName)
                    {
                        if (aNextItemNeed)
                        {
                            itemFound = true;
                        }
                        else
                        {
                            return link;
                        }
                    }
                }
            }

            return null;
        }


        #endregion

        #region Визард
        /// <summary>
        /// Импорт УВ из В2В и В2Some
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbMasterB2WImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            
            // The wizard is modal, so the navigator refresh is published only after it closes,
            // whatever its dialog result.
            new WizardImportB2W.WizardImportB2W().ShowDialog();
            _eventAggregator.GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs());

        }

        /// <summary>
        /// Закрывает форму.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Установка Классификатора ФИАС
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void biInstallKladr_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The wizard is shown modally and its dialog result is not checked.
            var wz = new WizardInstallKladr.WizardInstallKladr();
            wz.ShowDialog();
        }

        #endregion  

        #region DebugFeatures
        /// <summary>
        /// Вызывает CanExecuteChanged составной команды через временную регистрацию команды-заглушки.
        /// </summary>
        /// <param name="aCompositeCommand"></param>
        private void RaiseCanExecuteChangedForStupidCompositeCommand(CompositeCommand aCompositeCommand)
        {
            // The stub's CanExecute returns false and the stub is removed at once, so nothing
            // stays registered and nothing can be executed through the composite. Only the change
            // notifications from registering and unregistering reach the listeners.
            var fakeCommand  = new DelegateCommand(() => { }, () => false);
            aCompositeCommand.RegisterCommand(fakeCommand);
            aCompositeCommand.UnregisterCommand(fakeCommand);
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Calls a test routine on the active FormDocument; nothing happens for other child
            // forms or when no child is active.
            FormDocument doc = ActiveChildForm as FormDocument;
            if (doc != null)
            {
                doc.TestInterfaceForDorosh();
            }
        }
        #endregion

        #region SystemInfo

        private void biSystemInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The previous cursor is saved and put back in the finally block, so it returns even
            // if building or showing the form throws. The wait cursor stays on while the form is
            // being constructed.
            Cursor currentCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                AboutSystemForm castomForm = new AboutSystemForm();
                castomForm.ShowDialog(this);
            }
            finally
            {
                this.Cursor = currentCursor;
            }
        }
        #endregion

        //загрузка данных, через УЭК
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            const string snils = "1234567890";

            // The ELN service is resolved from the Unity container at click time, and this form is
            // passed to the GUI call as its owner.
            IElnService elnService = _container.Resolve<IElnService>();
            GetPrivateLnDataResult res = elnService.GetPrivateLnDataGui(snils, this);

            // On success, a message with res.Desc is shown. On failure, res.Mess is shown as a
            // warning only when it is not blank; a failure with a blank message shows nothing.
            if (res.Success)
            {
                XtraMessageBox.Show("Данные успешно получены.\n" + res.Desc, "Получение данных ЭЛН",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!string.IsNullOrWhiteSpace(res.Mess))
            {
                XtraMessageBox.Show(res.Mess, "Получение данных ЭЛН", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        

        private void btnEnterLic_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the solver engine's license list dialog.
            SolverEngine.ExecuteLicensesListDialog();
        }


        private void barButtonItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SchemaCheckResult res = null;
            // The check runs inside the using block, so the wait form object is disposed before
            // any result dialog appears.
            using (WaitFormManager.Show("Подождите", "Идет сохранение данных...", EnWait.None))
            {
                res = SchemaChecker.CheckFileByVsaxLight(@"c:\Tmp\CRS_UVCRS_9965_9965_0000000000999999999_20190319_1c5d3981-a6f3-48da-b163-49fa0709c74c.xml", Path.Combine(TemplateProvider.GetSchemaFilesFolder(), "CRS_UVCRS_05_01_07.xsd"), true, 10000);
            }

            // With no errors, a success box is shown and the method returns. Otherwise the
            // translated message of each error is joined, one per line, and shown in a
            // WarningForm.
            if (res.Errors.Count == 0)
            {
                XtraMessageBox.Show("Проверка по XSD пройдена успешно", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string logText = "";
            logText = String.Join(Environment.NewLine.ToString(), res.Errors.Select(r => r.MessageTranslated));
            (new WarningForm(logText, false, false)).ShowDialog();
        }      



        private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Shows, in a plain message box, what the _Lib2 transliteration routine returns for a
            // fixed Latin string.
            MessageBox.Show(_Lib2.Translit_GOST_7_79_2000_B_ENG_RU("ASTRA"), "", MessageBoxButtons.OK);
        }
    }
}
