/*
 * Switches the main form's menu between a report-open state and a no-report state, and rewires the
 * shared document commands to match. When a report is active, it shows the document menus,
 * disables the file-loading items, clears each composite command in DocumentCommands and attaches
 * the form's CanExecuteChanged handler to it. Only after that does the active child form register
 * its own report commands, followed by any B2 binding whose ReportId matches the report. When no
 * report is active, it hides the document menus, clears key shortcuts, detaches those handlers and
 * clears the commands again.
 */
using System;
using System.Linq;

using DevExpress.XtraBars;

using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.MainForm;

namespace DrasaVex.Client.Desktop
{
	public partial class MainForm : DevExpress.XtraEditors.XtraForm, IMainMenuForm, IMainMenuForm2
	{
		/// <summary>
		/// Picks a branch by whether ActiveReport is set. Each call either builds the whole report
		/// menu state or tears it down, so it is meant to be called whenever the active report
		/// changes, including when the last one closes.
		/// </summary>
		private void RefreshMenuForReport()
		{
			// A non-null ActiveReport selects the open-report setup; null selects the teardown in
			// the else branch, which reverses the same items and commands.
			if (ActiveReport != null)
			{
				// если открыт отчет, переводим на соответствующие меню
				biDocument.Visibility = BarItemVisibility.Always;
				// Both document menus are shown together here and hidden together in the else
				// branch, so they always share one visibility.
				biDocumentEdit.Visibility = BarItemVisibility.Always;

				// File-loading items are usable only with no report open; the else branch turns
				// them back on.
				biLoadDataFromFile.Enabled = false;
	            biLoadDatFromNdflFiles.Enabled = false;

				// The raw import and export items become visible with a report, but see the next
				// step: this method never enables them.
				biRawImportToDocument.Visibility = BarItemVisibility.Always;
				biRawExportDocument.Visibility = BarItemVisibility.Always;

				// They start disabled in both branches, so whether they can be used is left to
				// code outside this method.
				biRawImportToDocument.Enabled = false;
				biRawExportDocument.Enabled = false;

				// подпишемся на команды отчетов
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SaveCommand);
				// C# events keep duplicate subscriptions, and no -= comes before this +=, so the
				// subscription is balanced only by the matching -= in the closing branch.
				DocumentCommands.SaveCommand.CanExecuteChanged += SaveCommandOnCanExecuteChanged;

				// Same pattern as Save: clear the composite Print command, then attach the handler
				// that reacts to its CanExecute changes.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PrintCommand);
				DocumentCommands.PrintCommand.CanExecuteChanged += PrintCommandOnCanExecuteChanged;

				// Calculate follows the same clear-then-subscribe order, so the handler sees only
				// the delegate commands the new document registers.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CalculateCommand);
				DocumentCommands.CalculateCommand.CanExecuteChanged += CalculateCommandOnCanExecuteChanged;

				// Whole-document validation; its sheet-level and XSD variants follow, each with
				// its own handler.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ValidateCommand);
				DocumentCommands.ValidateCommand.CanExecuteChanged += ValidateCommandOnCanExecuteChanged;

				// Sheet-level validation, cleared and hooked separately from whole-document
				// validation.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SheetValidateCommand);
				DocumentCommands.SheetValidateCommand.CanExecuteChanged += SheetValidateCommandOnCanExecuteChanged;

				// Sheet-level XSD validation; the whole-document XSD command comes next.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SheetXsdValidateCommand);
				DocumentCommands.SheetXsdValidateCommand.CanExecuteChanged += SheetXsdValidateCommandOnCanExecuteChanged;

				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.XsdValidateCommand);
				DocumentCommands.XsdValidateCommand.CanExecuteChanged += XsdValidateCommandOnCanExecuteChanged;

				// The two check commands get separate handlers, so each can change availability on
				// its own.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CheckByPoPdCommand);
				DocumentCommands.CheckByPoPdCommand.CanExecuteChanged += CheckByPoPdCommandOnCanExecuteChanged;

				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CheckByGnivcTesterCommand);
				DocumentCommands.CheckByGnivcTesterCommand.CanExecuteChanged += CheckByGnivcTesterCommandOnCanExecuteChanged;

				// The two move-data commands are wired independently in the same
				// clear-then-subscribe way.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.MoveDataCommand);
				DocumentCommands.MoveDataCommand.CanExecuteChanged += MoveDataCommandOnCanExecuteChanged;

				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.MoveUtochDataCommand);
				DocumentCommands.MoveUtochDataCommand.CanExecuteChanged += MoveUtochDataCommandOnCanExecuteChanged;

                // The menu check mark is read from the report's turn mode before the command is
                // rewired; for a numeric mode, Convert.ToBoolean gives unchecked for 0 and checked
                // for any other value.
                biTurnData.Checked = Convert.ToBoolean(this.ActiveReport.DocumentDataTurnMode);
				// TurnData is cleared and hooked like the others; its check state was already set
				// from the report just above.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.TurnDataCommand);
				DocumentCommands.TurnDataCommand.CanExecuteChanged += TurnDataCommandOnCanExecuteChanged;

				// From here to the Excel-template export, the import and export commands keep the
				// same clear-then-subscribe order.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CrsFillTwoSheetCommand);
				DocumentCommands.CrsFillTwoSheetCommand.CanExecuteChanged += CrsFillTwoSheetCommandOnCanExecuteChanged;

				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromInterfaceTableCommand);
				DocumentCommands.ImportFromInterfaceTableCommand.CanExecuteChanged += ImportFromInterfaceTableCommandOnCanExecuteChanged;
				
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromUniversalInterfaceTableCommand);
				DocumentCommands.ImportFromUniversalInterfaceTableCommand.CanExecuteChanged += ImportFromUniversalInterfaceTableCommandOnCanExecuteChanged;

				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToUniversalInterfaceTableCommand);
				DocumentCommands.ExportToUniversalInterfaceTableCommand.CanExecuteChanged += ExportToUniversalInterfaceTableCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToExelTemplateCommand);
                DocumentCommands.ExportToExelTemplateCommand.CanExecuteChanged += ExportToExelTemplateCommandOnCanExecuteChanged;

				// These three commands are only cleared and get no CanExecuteChanged handler, so
				// this form does not follow their availability.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ShowThousandsSepCommand);
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.TabMultiLineCommand);
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.MinRowHeightCommand);

				// The pattern export gets its own handler, separate from the template export
				// above.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToExcelPatternCmd);
				DocumentCommands.ExportToExcelPatternCmd.CanExecuteChanged += ExportToExelPatternCmdOnCanExecuteChanged;

				//Публикация реквизитов в статусной строке для 2-НДФЛ
				PublishUnitInStatusBar();

				//Info формы
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AttachementCommand);
				// Attachment command, wired like the document commands above.
				DocumentCommands.AttachementCommand.CanExecuteChanged += AttachementCommandOnCanExecuteChanged;

				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToExcelCommand);
				DocumentCommands.ExportToExcelCommand.CanExecuteChanged += ExportToExcelCommandOnCanExecuteChanged;

		        // The Excel import document command and its companion command each get their own
		        // handler.
		        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExcelImportDocCommand);
                DocumentCommands.ExcelImportDocCommand.CanExecuteChanged += ExcelImportDocCommandCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExcelImportDocVisible);
				DocumentCommands.ExcelImportDocVisible.CanExecuteChanged += ExcelImportDocVisibleCanExecuteChanged;

				// The short Excel export is separate from the full export above and has its own
				// handler.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToExcelShortCommand);
				DocumentCommands.ExportToExcelShortCommand.CanExecuteChanged += ExportToExcelShortCommandOnCanExecuteChanged;

                // The XML, text and multi-file XML imports are rewired one by one, each with its
                // own handler.
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromXmlCommand);
                DocumentCommands.ImportFromXmlCommand.CanExecuteChanged += ImportFromXmlCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromTxtCommand);
                DocumentCommands.ImportFromTxtCommand.CanExecuteChanged += ImportFromTxtCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromManyXmlCommand);
                DocumentCommands.ImportFromManyXmlCommand.CanExecuteChanged += ImportFromManyXmlCommandOnCanExecuteChanged;

                // Multi-file import for branches, wired like the other imports.
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportNdsBranchesFromManyXmlCommand);
                DocumentCommands.ImportNdsBranchesFromManyXmlCommand.CanExecuteChanged += ImportImportNdsBranchesFromManyXmlOnCanExecuteChanged;

				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PilotExportToXmlCommand);
				DocumentCommands.PilotExportToXmlCommand.CanExecuteChanged += PilotExportToXmlCommandOnCanExecuteChanged;

                // The two clearing commands come next, each with its own handler.
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearCalcCellsCommand);
                DocumentCommands.ClearCalcCellsCommand.CanExecuteChanged += ClearCalcCellsCommandOnCanExecuteChanged;
                                                                                              
                
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearDocumentCommand);
                DocumentCommands.ClearDocumentCommand.CanExecuteChanged += ClearDocumentCommandOnCanExecuteChanged;


				//Форма ПФР
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindCommand);
				// Removing the handler before adding it keeps this command at one subscription
				// from this form, even if this branch runs twice without the closing branch in
				// between.
				DocumentCommands.FindCommand.CanExecuteChanged -= FindCommandOnCanExecuteChanged;
				DocumentCommands.FindCommand.CanExecuteChanged += FindCommandOnCanExecuteChanged;
				// Like the commands above, the find and person-record commands are cleared first,
				// and their handlers are detached before being hooked again.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindNextCommand);
				DocumentCommands.FindNextCommand.CanExecuteChanged -= FindNextCommandOnCanExecuteChanged;
				DocumentCommands.FindNextCommand.CanExecuteChanged += FindNextCommandOnCanExecuteChanged;
				
				// Each person-record command repeats the clear, detach, attach sequence, so
				// repeated calls never stack handlers on them.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddExistingPfrPersonCommand);
				DocumentCommands.AddExistingPfrPersonCommand.CanExecuteChanged -= AddExistingPfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.AddExistingPfrPersonCommand.CanExecuteChanged += AddExistingPfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AddNewPfrPersonCommand);
				DocumentCommands.AddNewPfrPersonCommand.CanExecuteChanged -= AddNewPfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.AddNewPfrPersonCommand.CanExecuteChanged += AddNewPfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClonePfrPersonCommand);
				DocumentCommands.ClonePfrPersonCommand.CanExecuteChanged -= ClonePfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.ClonePfrPersonCommand.CanExecuteChanged += ClonePfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindPfrPersonCommand);
				DocumentCommands.FindPfrPersonCommand.CanExecuteChanged -= FindPfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.FindPfrPersonCommand.CanExecuteChanged += FindPfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ViewPfrPersonCommand);
				DocumentCommands.ViewPfrPersonCommand.CanExecuteChanged -= ViewPfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.ViewPfrPersonCommand.CanExecuteChanged += ViewPfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.DeletePfrPersonCommand);
				DocumentCommands.DeletePfrPersonCommand.CanExecuteChanged -= DeletePfrPersonCommandOnCanExecuteChanged;
				DocumentCommands.DeletePfrPersonCommand.CanExecuteChanged += DeletePfrPersonCommandOnCanExecuteChanged;

				// Raw import and raw export commands are hooked here, while their menu items stay
				// disabled.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.RawImportToDocumentCommand);
				DocumentCommands.RawImportToDocumentCommand.CanExecuteChanged += RawImportToDocumentCommandOnCanExecuteChanged;

				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.RawExportDocumentCommand);
				DocumentCommands.RawExportDocumentCommand.CanExecuteChanged += RawExportDocumentCommandOnCanExecuteChanged;
			    
                // The Excel connector import command is cleared and hooked again further down; the
                // closing branch detaches both handlers that get attached to it.
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelConnectorCommand);
			    DocumentCommands.ImportFromExcelConnectorCommand.CanExecuteChanged += ImportFromExcelConnectorCommandOnCanExecuteChanged;

                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelConnectorCommand);
                DocumentCommands.ImportFromExcelConnectorCommand.CanExecuteChanged += ImportFromExcelConnectorCommandOnCanExecuteChanged;

			    // Save-and-exit and plain exit are wired as separate commands with separate
			    // handlers.
			    DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SaveAndExitCommand);
			    DocumentCommands.SaveAndExitCommand.CanExecuteChanged += SaveAndExitCommandnCanExecuteChanged;

			    DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExitCommand);
			    DocumentCommands.ExitCommand.CanExecuteChanged += ExitCommandnCanExecuteChanged;


			    // NormDoc follows the same clear-then-subscribe order.
			    DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.NormDocCommand);
			    DocumentCommands.NormDocCommand.CanExecuteChanged += NormDocCommandCanExecuteChanged;

                // This last clear of the connector command hooks
                // ImportFromExcelCommandOnCanExecuteChanged, the handler the closing branch
                // removes together with its own delegate commands.
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelConnectorCommand);
			    DocumentCommands.ImportFromExcelConnectorCommand.CanExecuteChanged += ImportFromExcelCommandOnCanExecuteChanged;

				// The cast throws InvalidCastException if the active child form does not implement
				// IFormDocument. It runs after all the clears so the document's registrations are
				// not wiped by them.
				IFormDocument activeDocument = (IFormDocument)this.ActiveChildForm;
				activeDocument.RegisterReportCommands();

				// Searches the shared binding container for the first B2 binding whose ReportId
				// equals the active report's; FirstOrDefault returns null when none matches.
				B2ReportBinding b2ReportBinding = _activeReport != null
					? B2BindingContainer.Instance.Bindings.OfType<B2ReportBinding>().FirstOrDefault(b => b.ReportId == _activeReport.ReportId)
					: null;
				// With no matching binding, only the document's own commands are registered and
				// this step is skipped.
				if (b2ReportBinding != null)
					b2ReportBinding.RegisterCommands();
			}
			else
			{
				// если документ закрылся переводим меню в обратное состояние
				biDocument.Visibility = BarItemVisibility.Never;
				// Hiding both document menus undoes the visibility set when the report opened.
				biDocumentEdit.Visibility = BarItemVisibility.Never;

				// With no report open, the file-loading items are usable again.
				biLoadDataFromFile.Enabled = true;
                biLoadDatFromNdflFiles.Enabled = true;

				// The raw import and export items are hidden and stay disabled until a report
				// opens again.
				biRawImportToDocument.Visibility = BarItemVisibility.Never;
				biRawExportDocument.Visibility = BarItemVisibility.Never;

				biRawImportToDocument.Enabled = false;
				biRawExportDocument.Enabled = false;

				// отменяем подписку на старые команды
				DocumentCommands.SaveCommand.CanExecuteChanged -= SaveCommandOnCanExecuteChanged;
				// Each closing step pairs removal of the form's handler with clearing the
				// composite command, so the closed document's delegate commands no longer decide
				// availability.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SaveCommand);

                // сброс привязки ShortCut
                this.biPrintDocument.ItemShortcut = new BarShortcut();
				// The print handler is detached right after its shortcut is cleared, so neither
				// the key nor the handler stays active.
				DocumentCommands.PrintCommand.CanExecuteChanged -= PrintCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PrintCommand);

				DocumentCommands.CalculateCommand.CanExecuteChanged -= CalculateCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CalculateCommand);

				// сброс привязки ShortCut
				this.biValidateDocument.ItemShortcut = new BarShortcut();
				DocumentCommands.ValidateCommand.CanExecuteChanged -= ValidateCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ValidateCommand);

				// сброс привязки ShortCut
				this.bbSheetValidate.ItemShortcut = new BarShortcut();
				DocumentCommands.SheetValidateCommand.CanExecuteChanged -= SheetValidateCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SheetValidateCommand);

				// сброс привязки ShortCut
				this.bbSheetXsdValidate.ItemShortcut = new BarShortcut();
				DocumentCommands.SheetXsdValidateCommand.CanExecuteChanged -= SheetXsdValidateCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SheetXsdValidateCommand);

				// сброс привязки ShortCut
				this.biXsdValidateDocument.ItemShortcut = new BarShortcut();
				DocumentCommands.XsdValidateCommand.CanExecuteChanged -= XsdValidateCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.XsdValidateCommand);

				// The check, move and turn commands are torn down one by one, detaching the
				// handler first and then clearing the command.
				DocumentCommands.CheckByPoPdCommand.CanExecuteChanged -= CheckByPoPdCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CheckByPoPdCommand);

				DocumentCommands.CheckByGnivcTesterCommand.CanExecuteChanged -= CheckByGnivcTesterCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CheckByGnivcTesterCommand);

				DocumentCommands.MoveDataCommand.CanExecuteChanged -= MoveDataCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.MoveDataCommand);

				DocumentCommands.MoveUtochDataCommand.CanExecuteChanged -= MoveUtochDataCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.MoveUtochDataCommand);

				DocumentCommands.TurnDataCommand.CanExecuteChanged -= TurnDataCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.TurnDataCommand);

				// Here the clear comes before the detach; the two steps are independent, so either
				// order leaves the command with no form handler.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.CrsFillTwoSheetCommand);
				DocumentCommands.CrsFillTwoSheetCommand.CanExecuteChanged -= CrsFillTwoSheetCommandOnCanExecuteChanged;

				// These three had no handler to detach, so they are only cleared.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ShowThousandsSepCommand);
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.TabMultiLineCommand);
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.MinRowHeightCommand);

				// Attachment and the Excel export, import and short-export commands are detached
				// and cleared in the same way.
				DocumentCommands.AttachementCommand.CanExecuteChanged -= AttachementCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.AttachementCommand);

				DocumentCommands.ExportToExcelCommand.CanExecuteChanged -= ExportToExcelCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToExcelCommand);

		        DocumentCommands.ExcelImportDocCommand.CanExecuteChanged -= ExcelImportDocCommandCanExecuteChanged;
		        DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExcelImportDocCommand);

                DocumentCommands.ExcelImportDocVisible.CanExecuteChanged -= ExcelImportDocVisibleCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExcelImportDocVisible);

				DocumentCommands.ExportToExcelShortCommand.CanExecuteChanged -= ExportToExcelShortCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToExcelShortCommand);

                // The XML, text and multi-file imports are detached in the same order they were
                // hooked.
                DocumentCommands.ImportFromXmlCommand.CanExecuteChanged -= ImportFromXmlCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromXmlCommand);

                DocumentCommands.ImportFromTxtCommand.CanExecuteChanged -= ImportFromTxtCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromTxtCommand);

                DocumentCommands.ImportFromManyXmlCommand.CanExecuteChanged -= ImportFromManyXmlCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromManyXmlCommand);

                DocumentCommands.ImportNdsBranchesFromManyXmlCommand.CanExecuteChanged -= ImportImportNdsBranchesFromManyXmlOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportNdsBranchesFromManyXmlCommand);

                // Removes the handler that the last connector setup step attached.
                DocumentCommands.ImportFromExcelConnectorCommand.CanExecuteChanged -= ImportFromExcelCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelConnectorCommand);

				// The pilot export and both clearing commands are torn down here.
				DocumentCommands.PilotExportToXmlCommand.CanExecuteChanged -= PilotExportToXmlCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.PilotExportToXmlCommand);

				DocumentCommands.ClearCalcCellsCommand.CanExecuteChanged -= ClearCalcCellsCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearCalcCellsCommand);
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ClearDocumentCommand);
				DocumentCommands.ClearDocumentCommand.CanExecuteChanged -= ClearDocumentCommandOnCanExecuteChanged;
                
				// The find and person-record commands are cleared here as well, on close.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindCommand);
				// The find commands and the interface-table import and export commands are cleared
				// and detached in turn.
				DocumentCommands.FindCommand.CanExecuteChanged -= FindCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.FindNextCommand);
				DocumentCommands.FindNextCommand.CanExecuteChanged -= FindNextCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromInterfaceTableCommand);
				DocumentCommands.ImportFromInterfaceTableCommand.CanExecuteChanged -= ImportFromInterfaceTableCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromUniversalInterfaceTableCommand);
				DocumentCommands.ImportFromUniversalInterfaceTableCommand.CanExecuteChanged -= ImportFromUniversalInterfaceTableCommandOnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToUniversalInterfaceTableCommand);
                DocumentCommands.ExportToUniversalInterfaceTableCommand.CanExecuteChanged -= ExportToUniversalInterfaceTableCommandOnCanExecuteChanged;
				// Template and pattern Excel exports are detached separately because they were
				// hooked with different handlers.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToExelTemplateCommand);
				DocumentCommands.ExportToExelTemplateCommand.CanExecuteChanged -= ExportToExelTemplateCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExportToExcelPatternCmd);
				DocumentCommands.ExportToExcelPatternCmd.CanExecuteChanged -= ExportToExelPatternCmdOnCanExecuteChanged;
				// Raw import is detached here; its menu item was already hidden and disabled
				// above.
				DocumentCommands.RawImportToDocumentCommand.CanExecuteChanged -= RawImportToDocumentCommandOnCanExecuteChanged;
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.RawImportToDocumentCommand);
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ImportFromExcelConnectorCommand);
				// Removes the other connector handler, so neither connector handler remains
				// attached from this form.
				DocumentCommands.ImportFromExcelConnectorCommand.CanExecuteChanged -= ImportFromExcelConnectorCommandOnCanExecuteChanged;
				// Save-and-exit, exit and NormDoc are torn down in the same clear-then-detach
				// order.
				DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.SaveAndExitCommand);
				DocumentCommands.SaveAndExitCommand.CanExecuteChanged -= SaveAndExitCommandnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.ExitCommand);
                DocumentCommands.ExitCommand.CanExecuteChanged -= ExitCommandnCanExecuteChanged;
                DocumentCommands.UnregisterAllDelegateCommands(DocumentCommands.NormDocCommand);
                DocumentCommands.NormDocCommand.CanExecuteChanged -= NormDocCommandCanExecuteChanged;

                // The person-record commands are cleared and detached one by one, matching their
                // setup when the report opened.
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
               // Detaching the view handler is the last teardown step; after it the person-record
               // commands carry no handler from this form.
               DocumentCommands.ViewPfrPersonCommand.CanExecuteChanged -= ViewPfrPersonCommandOnCanExecuteChanged;
            }
		}
	}
}
