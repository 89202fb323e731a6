/*
 * Keeps the main form's menu and toolbar items in step with whichever editing context is active: a
 * report part group, a grid, a button editor or a PFR binding. For each shared document command, a
 * refresh first unregisters all delegate commands from it. It then attaches or detaches the form's
 * CanExecuteChanged handler, and the active binding registers its own commands. RefreshAllMenu
 * runs the refreshes in a fixed order, and the grid, button-edit and PFR steps all touch Copy and
 * Paste, so a later step can undo an earlier one. The handlers at the end turn command state into
 * an item's Enabled or Visibility, and item clicks run the commands with a null parameter.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Unity;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;

namespace DrasaVex.Client.Desktop
{

  public partial class MainForm : XtraForm, IMainMenuForm, Main.Module.Interface.MainForm.IMainMenuForm2
  {

    #region Вспомогательные методы меню форм

    /// <summary>
    /// Runs last of the binding refreshes in RefreshAllMenu, so its handling of Copy and Paste is
    /// final. Each command is emptied of delegates in both branches; the branch only decides
    /// whether the menu handler is attached or detached.
    /// </summary>
    private void RefreshMenuForPfr()
    {

      if (ActivePfrBinding == null)
      {
        // No PFR binding is active, so drop every PFR person command, and Copy and Paste unless a
        // grid supplies them, and detach their menu handlers.
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindPfrPersonCommand);
        DocumentCommands.FindPfrPersonCommand.CanExecuteChanged -= FindPfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddExistingPfrPersonCommand);
        DocumentCommands.AddExistingPfrPersonCommand.CanExecuteChanged -= AddExistingPfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddNewPfrPersonCommand);
        DocumentCommands.AddNewPfrPersonCommand.CanExecuteChanged -= AddNewPfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClonePfrPersonCommand);
        DocumentCommands.ClonePfrPersonCommand.CanExecuteChanged -= ClonePfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.DeletePfrPersonCommand);
        DocumentCommands.DeletePfrPersonCommand.CanExecuteChanged -= DeletePfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ViewPfrPersonCommand);
        DocumentCommands.ViewPfrPersonCommand.CanExecuteChanged -= ViewPfrPersonCommandOnCanExecuteChanged;

        // The is-check is also false for a null grid binding. So with neither a PFR binding nor a
        // B2GridBinding grid, Copy and Paste end up with no delegates and no handlers.
        if (!(ActiveGridBinding is B2GridBinding))
        {
          DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CopyCommand);
          DocumentCommands.CopyCommand.CanExecuteChanged -= CopyCommandOnCanExecuteChanged;
          DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PasteCommand);
          DocumentCommands.PasteCommand.CanExecuteChanged -= PasteCommandOnCanExecuteChanged;
        }
      }
      else
      {
        // With a PFR binding active, every PFR person command is emptied before its handler is
        // attached. The binding's RegisterCommands call at the end fills them again.
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindPfrPersonCommand);
        DocumentCommands.FindPfrPersonCommand.CanExecuteChanged += FindPfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddExistingPfrPersonCommand);
        DocumentCommands.AddExistingPfrPersonCommand.CanExecuteChanged += AddExistingPfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddNewPfrPersonCommand);
        DocumentCommands.AddNewPfrPersonCommand.CanExecuteChanged += AddNewPfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClonePfrPersonCommand);
        DocumentCommands.ClonePfrPersonCommand.CanExecuteChanged += ClonePfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.DeletePfrPersonCommand);
        DocumentCommands.DeletePfrPersonCommand.CanExecuteChanged += DeletePfrPersonCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ViewPfrPersonCommand);
        DocumentCommands.ViewPfrPersonCommand.CanExecuteChanged += ViewPfrPersonCommandOnCanExecuteChanged;

        // Copy and Paste are taken over even when a B2GridBinding grid registered them earlier in
        // RefreshAllMenu. The grid's delegates are dropped here before the PFR binding registers
        // its commands.
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CopyCommand);
        DocumentCommands.CopyCommand.CanExecuteChanged += CopyCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PasteCommand);
        DocumentCommands.PasteCommand.CanExecuteChanged += PasteCommandOnCanExecuteChanged;

        // Runs after the Copy and Paste handlers are attached and before the binding registers its
        // commands.
        RaiseCanExecuteChangedForStupidCompositeCommand(DocumentCommands.CopyCommand);
        RaiseCanExecuteChangedForStupidCompositeCommand(DocumentCommands.PasteCommand);

        // Must come after all the unregister calls above, since each of those removes every
        // delegate from its command, including any this binding would add.
        ActivePfrBinding.RegisterCommands();
      }
    }

    /// <summary>
    /// Public, unlike the other refreshes, and called last by RefreshAllMenu. When the active child
    /// form is not an IFormDocument, or there is no child form, null is passed to both CanExecute
    /// calls instead of find settings.
    /// </summary>
    public void RefreshFindMenuItems()
    {
      var formDocument = ActiveChildForm as IFormDocument;
      var findSettings = formDocument == null ? null : formDocument.FindSettings;
      this.biFind.Enabled = DocumentCommands.FindCommand.CanExecute(findSettings);
      this.biFindNext.Enabled = DocumentCommands.FindNextCommand.CanExecute(findSettings);
    }

    /// <summary>
    /// Runs after RefreshMenuForGrid in RefreshAllMenu. When a button editor is active, it
    /// overrides the grid's registrations for Clear row, Clear column, Copy and Paste.
    /// </summary>
    private void RefreshMenuForButtonEdit()
    {
      // With no button editor active, only Copy and Paste are cleared, and only when no grid
      // supplies them. Clear row and clear column are left to the grid refresh.
      if (ActiveButtonEditBinding == null)
      {
        if (!(ActiveGridBinding is B2GridBinding))
        {
          DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CopyCommand);
          DocumentCommands.CopyCommand.CanExecuteChanged -= CopyCommandOnCanExecuteChanged;
          DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PasteCommand);
          DocumentCommands.PasteCommand.CanExecuteChanged -= PasteCommandOnCanExecuteChanged;
        }
      }
      else
      {
        // An active button editor removes the Clear row and Clear column delegates and handlers,
        // including those the grid refresh just registered. Since the handlers are detached,
        // biClearRow and biClearColumn keep whatever Enabled state they last had.
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearRowCommand);
        DocumentCommands.ClearRowCommand.CanExecuteChanged -= ClearRowCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearColumnCommand);
        DocumentCommands.ClearColumnCommand.CanExecuteChanged -= ClearColumnCommandOnCanExecuteChanged;


        // Copy and Paste are rewired whatever the grid type, so the button editor's registration
        // replaces that of a B2GridBinding grid.
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CopyCommand);
        DocumentCommands.CopyCommand.CanExecuteChanged += CopyCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PasteCommand);
        DocumentCommands.PasteCommand.CanExecuteChanged += PasteCommandOnCanExecuteChanged;

        ActiveButtonEditBinding.RegisterCommands();
      }
    }

    /// <summary>
    /// With no grid, all seven row and clipboard commands lose their delegates and handlers,
    /// whatever the grid type was before.
    /// </summary>
    private void RefreshMenuForGrid()
    {
      if (ActiveGridBinding == null)
      {
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddRowCommand);
        DocumentCommands.AddRowCommand.CanExecuteChanged -= AddRowCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.InsertRowCommand);
        DocumentCommands.InsertRowCommand.CanExecuteChanged -= InsertRowCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.DeleteRowCommand);
        DocumentCommands.DeleteRowCommand.CanExecuteChanged -= DeleteRowCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearRowCommand);
        DocumentCommands.ClearRowCommand.CanExecuteChanged -= ClearRowCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearColumnCommand);
        DocumentCommands.ClearColumnCommand.CanExecuteChanged -= ClearColumnCommandOnCanExecuteChanged;

        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CopyCommand);
        DocumentCommands.CopyCommand.CanExecuteChanged -= CopyCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PasteCommand);
        DocumentCommands.PasteCommand.CanExecuteChanged -= PasteCommandOnCanExecuteChanged;
      }
      else
      {
        // Add row and Delete row are wired for any grid binding; their handlers only hide the
        // items, as the handlers below show.
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddRowCommand);
        DocumentCommands.AddRowCommand.CanExecuteChanged += AddRowCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.DeleteRowCommand);
        DocumentCommands.DeleteRowCommand.CanExecuteChanged += DeleteRowCommandOnCanExecuteChanged;

        // Only a B2GridBinding grid takes Insert row, Copy and Paste. For any other grid, these
        // three are neither emptied nor rewired here and keep their earlier registration. The
        // button-edit or PFR refresh may then clear Copy and Paste.
        if (ActiveGridBinding is B2GridBinding)
        {
          DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.InsertRowCommand);
          DocumentCommands.InsertRowCommand.CanExecuteChanged += InsertRowCommandOnCanExecuteChanged;

          DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CopyCommand);
          DocumentCommands.CopyCommand.CanExecuteChanged += CopyCommandOnCanExecuteChanged;
          DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PasteCommand);
          DocumentCommands.PasteCommand.CanExecuteChanged += PasteCommandOnCanExecuteChanged;
        }

        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearRowCommand);
        DocumentCommands.ClearRowCommand.CanExecuteChanged += ClearRowCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearColumnCommand);
        DocumentCommands.ClearColumnCommand.CanExecuteChanged += ClearColumnCommandOnCanExecuteChanged;

        // Registers the grid's delegates last, after every command above has been emptied.
        ActiveGridBinding.RegisterCommands();
      }
    }

    /// <summary>Обновление состояния меню
    /// </summary>
    private void RefreshAllMenu()
    {
      RefreshMenuService();
      RefreshMenuForForm();
      RefreshMenuForReport();

      RefreshMenuForReportPart();
      RefreshMenuForReportPartGroupBinding();

      // Order matters here: grid, button-edit and PFR refreshes all rewire CopyCommand and
      // PasteCommand, so whichever runs later decides their final registration. A null button-edit
      // or PFR binding clears Copy and Paste only when the grid refresh has not registered them.
      RefreshMenuForGrid();
      RefreshMenuForButtonEdit();
      RefreshMenuForPfr();

      // Runs after RefreshMenuForReportPartGroupBinding, which registers or clears FindCommand and
      // FindNextCommand, so the Find items read the final state.
      RefreshFindMenuItems();
    }
    #endregion


    /// <summary>
    /// Each of these CanExecuteChanged handlers re-reads its command with a null parameter and
    /// copies the result into the matching bar item's Enabled flag. They run only while the
    /// refreshes above keep them attached.
    /// </summary>
    private void PasteCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)            { this.biPaste.Enabled = DocumentCommands.PasteCommand.CanExecute(null); }

    private void CopyCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)             { this.biCopy.Enabled = DocumentCommands.CopyCommand.CanExecute(null); }

    private void ClearColumnCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)      { this.biClearColumn.Enabled = DocumentCommands.ClearColumnCommand.CanExecute(null); }

    private void ClearRowCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)         { this.biClearRow.Enabled = DocumentCommands.ClearRowCommand.CanExecute(null); }

    /// <summary>
    /// This handler, like the Insert row and Add row handlers, sets Visibility to Never on every
    /// state change without calling CanExecute. Nothing in this code shows the item again once the
    /// event has fired.
    /// </summary>
    private void DeleteRowCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)        { this.biDeleteRow.Visibility = BarItemVisibility.Never; }

    /// <summary>
    /// Runs Delete row with a null parameter; which delegate answers depends on the binding
    /// registered by the last refresh.
    /// </summary>
    private void BiDeleteRowOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)   { DocumentCommands.DeleteRowCommand.Execute(null); }

    private void InsertRowCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)        { this.biInsertRow.Visibility = BarItemVisibility.Never; }

    private void BiInsertRowOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)   { DocumentCommands.InsertRowCommand.Execute(null); }

    private void AddRowCommandOnCanExecuteChanged(object sender, EventArgs eventArgs)       { this.biAddRow.Visibility = BarItemVisibility.Never; }

    private void BiAddRowOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs)  { DocumentCommands.AddRowCommand.Execute(null); }

    /// <summary>
    /// Runs before the grid refresh in RefreshAllMenu. It handles the page, Find and Excel import
    /// commands, and it also switches the active document's enter-direction button.
    /// </summary>
    private void RefreshMenuForReportPartGroupBinding()
    {
      if (ActiveReportPartGroupBinding != null)
      {
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddPageCommand);
        DocumentCommands.AddPageCommand.CanExecuteChanged += AddPageCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.InsertPageCommand);
        DocumentCommands.InsertPageCommand.CanExecuteChanged += InsertPageCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.DeletePageCommand);
        DocumentCommands.DeletePageCommand.CanExecuteChanged += DeletePageCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearPageCommand);
        DocumentCommands.ClearPageCommand.CanExecuteChanged += ClearPageCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindCommand);
        DocumentCommands.FindCommand.CanExecuteChanged += FindCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindNextCommand);
        DocumentCommands.FindNextCommand.CanExecuteChanged += FindNextCommandOnCanExecuteChanged;

        // The import commands are emptied here, then refilled by the binding's RegisterCommands
        // and, for a document form, by RegisterImportFromExcelCommand.
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsAmountFromExcelCommand);
        DocumentCommands.ImportCrsAmountFromExcelCommand.CanExecuteChanged += ImportCrsAmountFromExcelCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsTinFromExcelCommand);
        DocumentCommands.ImportCrsTinFromExcelCommand.CanExecuteChanged += ImportCrsTinFromExcelCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportCrsUpdateFromExcelCommand);
        DocumentCommands.ImportCrsUpdateFromExcelCommand.CanExecuteChanged += ImportCrsUpdateFromExcelCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelPatternCmd);
        DocumentCommands.ImportFromExcelPatternCmd.CanExecuteChanged += ImportFromExcelPatternCmd_OnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelCommand);
        DocumentCommands.ImportFromExcelCommand.CanExecuteChanged += ImportFromExcelCommandOnCanExecuteChanged;

        ActiveReportPartGroupBinding.RegisterCommands();
        // The enter-direction button is enabled only when a report part group binding is active
        // and the child form is an IFormDocument; the else branch disables it for a document form.
        if (ActiveChildForm is IFormDocument)
        {
          var activeFormDoc = (IFormDocument)ActiveChildForm;
          activeFormDoc.RegisterImportFromExcelCommand();
					activeFormDoc.EnableDisableEnterDirectionButton(true);
        }
      }
      else
      {
        // Without a report part group, only the page commands, Find, Find next and
        // ImportFromExcelPatternCmd are emptied and detached. ImportFromExcelCommand and the three
        // Crs import commands are not touched in this branch.
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddPageCommand);
        DocumentCommands.AddPageCommand.CanExecuteChanged -= AddPageCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.InsertPageCommand);
        DocumentCommands.InsertPageCommand.CanExecuteChanged -= InsertPageCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.DeletePageCommand);
        DocumentCommands.DeletePageCommand.CanExecuteChanged -= DeletePageCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearPageCommand);
        DocumentCommands.ClearPageCommand.CanExecuteChanged -= ClearPageCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindCommand);
        DocumentCommands.FindCommand.CanExecuteChanged -= FindCommandOnCanExecuteChanged;
        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindNextCommand);
        DocumentCommands.FindNextCommand.CanExecuteChanged -= FindNextCommandOnCanExecuteChanged;

        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelPatternCmd);
        DocumentCommands.ImportFromExcelPatternCmd.CanExecuteChanged -= ImportFromExcelPatternCmd_OnCanExecuteChanged;

        if (ActiveChildForm is IFormDocument)
        {
          var activeFormDoc = (IFormDocument)ActiveChildForm;
          activeFormDoc.EnableDisableEnterDirectionButton(false);
        }
      }
    }

    /// <summary>
    /// The page handlers follow the same Enabled pattern as Copy and Paste, and their click
    /// handlers run the command with a null parameter.
    /// </summary>
    private void DeletePageCommandOnCanExecuteChanged(object sender, EventArgs eventArgs) { this.biDeletePage.Enabled = DocumentCommands.DeletePageCommand.CanExecute(null); }

    private void BiDeletePageOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs) { DocumentCommands.DeletePageCommand.Execute(null); }

    private void BiInsertPageOnItemClick(object sender, ItemClickEventArgs itemClickEventArgs) { DocumentCommands.InsertPageCommand.Execute(null); }

    private void InsertPageCommandOnCanExecuteChanged(object sender, EventArgs eventArgs) { this.biInsertPage.Enabled = DocumentCommands.InsertPageCommand.CanExecute(null); }
  }
}
