/*
 * Holds the application-wide Prism CompositeCommand objects that document forms attach their own
 * commands to. Each field is static, so one instance is shared by every open document form. In
 * Prism, Execute runs every registered command, and CanExecute is true only when each registered
 * command can execute. A form therefore has to unregister its commands, for example through
 * UnregisterAllDelegateCommands, before another form registers. Otherwise both forms react to the
 * same action.
 */
using System.Windows.Input;
using Prism.Commands;

namespace DrasaVex.Client.Main.Module.Interface.CompositeCommands
{
	public class DocumentCommands
	{
		/// <summary>
		/// These are the save, print and calculate entry points. Each starts with no registered
		/// commands, so in Prism it reports CanExecute false until some form registers on it.
		/// </summary>
		public static CompositeCommand SaveCommand = new CompositeCommand();
		public static CompositeCommand PrintCommand = new CompositeCommand();
		public static CompositeCommand CalculateCommand = new CompositeCommand();

		/// <summary>
		/// Covers validation, data moving, attachments, Excel, XML and text import and export, and
		/// display toggles. Each name is its own composite, so ExcelImportDocVisible is registered
		/// and executed like the rest.
		/// </summary>
		public static CompositeCommand ValidateCommand = new CompositeCommand();
		public static CompositeCommand SheetValidateCommand = new CompositeCommand();
		public static CompositeCommand SheetXsdValidateCommand = new CompositeCommand();
		public static CompositeCommand XsdValidateCommand = new CompositeCommand();
		public static CompositeCommand MoveDataCommand = new CompositeCommand();
		public static CompositeCommand MoveUtochDataCommand = new CompositeCommand();
		public static CompositeCommand TurnDataCommand = new CompositeCommand();
		public static CompositeCommand AttachementCommand = new CompositeCommand();
		public static CompositeCommand ExportToExcelCommand = new CompositeCommand();
		public static CompositeCommand ExcelImportDocCommand = new CompositeCommand();
		public static CompositeCommand ExcelImportDocVisible = new CompositeCommand();
		public static CompositeCommand ExportToExcelShortCommand = new CompositeCommand();
		public static CompositeCommand ImportFromExcelCommand = new CompositeCommand();
		public static CompositeCommand ImportCrsAmountFromExcelCommand = new CompositeCommand();
		public static CompositeCommand ImportCrsTinFromExcelCommand = new CompositeCommand();
		public static CompositeCommand ImportCrsUpdateFromExcelCommand = new CompositeCommand();
		public static CompositeCommand ImportFromXmlCommand = new CompositeCommand();
		public static CompositeCommand ImportFromTxtCommand = new CompositeCommand();
		public static CompositeCommand ImportFromManyXmlCommand = new CompositeCommand();
		public static CompositeCommand ImportNdsBranchesFromManyXmlCommand = new CompositeCommand();
		public static CompositeCommand PilotExportToXmlCommand = new CompositeCommand();
		public static CompositeCommand ImportFromExcelConnectorCommand = new CompositeCommand();
		public static CompositeCommand ShowThousandsSepCommand = new CompositeCommand();
		public static CompositeCommand TabMultiLineCommand = new CompositeCommand();
		public static CompositeCommand MinRowHeightCommand = new CompositeCommand();
		public static CompositeCommand ImportFromInterfaceTableCommand = new CompositeCommand();
		public static CompositeCommand ExportToExelTemplateCommand = new CompositeCommand();
		public static CompositeCommand ExportToExcelPatternCmd = new CompositeCommand();
		public static CompositeCommand ImportFromExcelPatternCmd = new CompositeCommand();
		public static CompositeCommand CrsFillTwoSheetCommand = new CompositeCommand();

		/// <summary>
		/// SaveAndExit and Exit are separate composites, so registering only on SaveCommand does
		/// not make SaveAndExitCommand executable.
		/// </summary>
		public static CompositeCommand SaveAndExitCommand = new CompositeCommand();
		public static CompositeCommand ExitCommand = new CompositeCommand();
		public static CompositeCommand NormDocCommand = new CompositeCommand();

		/// <summary>
		/// These check commands run whatever a form registers. This class itself executes nothing.
		/// </summary>
		public static CompositeCommand CheckByPoPdCommand = new CompositeCommand();
		public static CompositeCommand CheckByGnivcTesterCommand = new CompositeCommand();

		/// <summary>
		/// Filter set and cancel, universal interface table import and export, and import from book
		/// to Nds.
		/// </summary>
		public static CompositeCommand SetFilterCommand = new CompositeCommand();
		public static CompositeCommand CancelFilterCommand = new CompositeCommand();
		public static CompositeCommand ImportFromUniversalInterfaceTableCommand = new CompositeCommand();
		public static CompositeCommand ExportToUniversalInterfaceTableCommand = new CompositeCommand();
		public static CompositeCommand ImportFromBookToNdsCommand = new CompositeCommand();

		/// <summary>
		/// Static field initializers run when the class is first used, so this field and every
		/// other one here is non-null unless reassigned.
		/// </summary>
		public static CompositeCommand ConnectorRegCardCommand = new CompositeCommand();

		// Меню "Действия"
		// Добавление, удаление, заполнение таблиц (страниц)
		public static CompositeCommand AddPageCommand = new CompositeCommand();
		/// <summary>
		/// Single and plural forms, such as AddRow and AddRows or InsertRow and InsertRows, are
		/// separate composites. A grid must register on both to enable both entries.
		/// </summary>
		public static CompositeCommand InsertPageCommand = new CompositeCommand();
		public static CompositeCommand DeletePageCommand = new CompositeCommand();
		public static CompositeCommand AddRowCommand = new CompositeCommand();
		public static CompositeCommand AddRowsCommand = new CompositeCommand();
		public static CompositeCommand InsertRowCommand = new CompositeCommand();
		public static CompositeCommand InsertRowsCommand = new CompositeCommand();
		public static CompositeCommand DeleteRowCommand = new CompositeCommand();
		public static CompositeCommand MarkManualChangeCommand = new CompositeCommand();
		public static CompositeCommand ClearRowCommand = new CompositeCommand();
		public static CompositeCommand ClearPageCommand = new CompositeCommand();
		public static CompositeCommand ClearColumnCommand = new CompositeCommand();
		public static CompositeCommand ClearCalcCellsCommand = new CompositeCommand();
		public static CompositeCommand ClearDocumentCommand = new CompositeCommand();
		// Операции редактирования
		public static CompositeCommand CopyCommand = new CompositeCommand();
		/// <summary>
		/// These composites carry no search text or position. They only forward Execute and its
		/// parameter to the registered commands.
		/// </summary>
		public static CompositeCommand PasteCommand = new CompositeCommand();
		public static CompositeCommand FindCommand = new CompositeCommand();
		public static CompositeCommand FindNextCommand = new CompositeCommand();

		// Для формы "СЗВ-М"
		public static CompositeCommand AddExistingPfrPersonCommand = new CompositeCommand();
		/// <summary>
		/// The person commands and the raw document import and export stay non-executable in Prism
		/// until that form registers handlers on them.
		/// </summary>
		public static CompositeCommand AddNewPfrPersonCommand = new CompositeCommand();
		public static CompositeCommand ClonePfrPersonCommand = new CompositeCommand();
		public static CompositeCommand FindPfrPersonCommand = new CompositeCommand();
		public static CompositeCommand ViewPfrPersonCommand = new CompositeCommand();
		public static CompositeCommand DeletePfrPersonCommand = new CompositeCommand();
		public static CompositeCommand RawImportToDocumentCommand = new CompositeCommand();
		public static CompositeCommand RawExportDocumentCommand = new CompositeCommand();

		/// <summary>
		/// Detaches every command currently registered on cmpstCmd and leaves the composite in
		/// place and reusable. After this call, the detached handlers no longer run on the next
		/// Execute of the shared field. The commands are only unregistered, not disposed. A null
		/// argument throws when RegisteredCommands is read.
		/// </summary>
		public static void UnregisterAllDelegateCommands(CompositeCommand cmpstCmd) 
		{
			foreach (ICommand cmd in cmpstCmd.RegisteredCommands)
			{
				// Prism's UnregisterCommand also stops listening to the command's
				// CanExecuteChanged and raises the composite's own CanExecuteChanged, so bound UI
				// re-queries its state.
				cmpstCmd.UnregisterCommand(cmd);
			}
		}
	}
}
