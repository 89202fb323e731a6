namespace DrasaVex.Client.Main.Module.Interface
{
    /// <summary>
    /// Интерфейс, который должны реализовать все дочерние формы, представляющие ввод декларации.
    /// </summary>
    public interface IFormDocument
    {
        /// <summary>
        /// Данные настройки поиска в конкретной форме.
        /// </summary>
        FindSettings FindSettings { get; set; }

        /// <summary>
        /// Признак того, что активной вкладкой отчета является вкладка "Данные" (Grid) 
        /// </summary>
        bool DataTurnMode { get; }

        /// <summary>
        /// Декларация в виде стандартного проекта расчетного. Объект передан для того,
        /// чтобы получить достпу к полю ДОКУМЕНТ, в котором хранится результат распознавания XML-файла
        /// </summary>
        IB2StandardReport StandardReport { get; }

        /// <summary>
        /// Called when the form becomes active, so that its handlers join the shared
        /// DocumentCommands.
        /// </summary>
        void RegisterReportCommands();
        /// <summary>
        /// Refreshes CanExecute after a state change so that menu items enable correctly.
        /// </summary>
        void RaiseReportCanExecuteCommands();
        void RegisterImportFromExcelCommand();
	    /// <summary>
	    /// Shows or hides the enter direction button.
	    /// </summary>
	    void EnableDisableEnterDirectionButton(bool isVisible);
	}
}
