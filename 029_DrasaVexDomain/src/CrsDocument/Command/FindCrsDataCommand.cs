using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.List;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// Команда поиска значения в данных электронной формы
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.FindCrsDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FindCrsDataCommand : CommandBase<FindCrsDataCommand>
    {
        #region СОЗДАНИЕ СВОЙСТВ, КОНСТРУКТОРОВ, МЕТОДОВ ЧТЕНИЯ/ЗАПИСИ
        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
            set { LoadProperty(DocIdProperty, value); }
        }
        /// <summary>
        /// Строка для поиска
        /// </summary>
        public static readonly PropertyInfo<string> FindValProperty = RegisterProperty<string>(c => c.FindVal);
        /// <summary>
        /// Строка для поиска
        /// </summary>
        public string FindVal
        {
            get { return ReadProperty(FindValProperty); }
            set { LoadProperty(FindValProperty, value); }
        }
        /// <summary>
        /// Режим поиска
        /// </summary>
        public static readonly PropertyInfo<short> FindModeProperty = RegisterProperty<short>(c => c.FindMode);
        /// <summary>
        /// Режим поиска
        /// </summary>
        public short FindMode
        {
            get { return ReadProperty(FindModeProperty); }
            set { LoadProperty(FindModeProperty, value); }
        }
        /// <summary>
        /// Текущий лист от которого поиск и до конца
        /// </summary>
        public static readonly PropertyInfo<int> CurrSheetProperty = RegisterProperty<int>(c => c.CurrSheet);
        /// <summary>
        /// Текущий лист от которого поиск и до конца
        /// </summary>
        public int CurrSheet
        {
            // The search runs from this sheet to the end of the form, so repeated calls with the
            // next sheet number step through further matches.
            get { return ReadProperty(CurrSheetProperty); }
            set { LoadProperty(CurrSheetProperty, value); }
        }
        /// <summary>
        /// Ячейки столбцов которые не нужно искать
        /// </summary>
        public static readonly PropertyInfo<List<OneString>> CellsProperty = RegisterProperty<List<OneString>>(c => c.Cells);
        /// <summary>
        /// Ячейки столбцов которые не нужно искать
        /// </summary>
        public List<OneString> Cells
        {
            // The cells listed here are left out of the search.
            get { return ReadProperty(CellsProperty); }
            set { LoadProperty(CellsProperty, value); }
        }
        /// <summary>
        /// Номер листа, в котором найдено значение, если значения несколько, вернуть первое
        /// </summary>
        public static readonly PropertyInfo<int> ResultProperty = RegisterProperty<int>(c => c.Result);
        /// <summary>
        /// Номер листа, в котором найдено значение, если значения несколько, вернуть первое
        /// </summary>
        public int Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }
        #endregion

        #region КОМАНДА ЗАПУСКА
        /// <summary>
        /// Можно ли выполнить метод команды
        /// </summary>
        /// <returns>Результат проверки</returns>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Запуск команды
        /// </summary>
        /// <returns>Результат</returns>
        public static int Execute(Guid docId, string findVal, short findMode, int currSheet, List<OneString> cells)
        {
            // CanExecuteCommand always returns true here, so this exception is never thrown as the
            // code stands.
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            // All the search arguments travel to the server in one command, and the search itself
            // runs there; the client only passes inputs and reads back Result.
            var result = new FindCrsDataCommand(docId, findVal, findMode, currSheet, cells);
            result.BeforeServer();
            // DataPortal returns a new instance, and that instance has to be read, because it
            // holds the Result the server filled in.
            result = DataPortal.Execute<FindCrsDataCommand>(result);
            result.AfterServer();
            // This returns the sheet number the server wrote, the first one that holds the value
            // at or after CurrSheet. What comes back when nothing matches depends on the server;
            // if Result is never set, it is the int default, 0.
            return result.Result;
        }
        private FindCrsDataCommand(Guid docId, string findVal, short findMode, int currSheet, List<OneString> cells)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(FindValProperty, findVal);
            LoadProperty(FindModeProperty, findMode);
            LoadProperty(CurrSheetProperty, currSheet);
            LoadProperty(CellsProperty, cells);

        }
        #endregion

        #region Логика выполняемая до и после вызова на сервере
        /// <summary>
        /// Логика выполняемая перед вызовом на сервере
        /// </summary>
        /// <remarks>
        /// Данный метод выполняется на клиенте
        /// </remarks>
        private void BeforeServer()
        {
        }

        /// <summary>
        /// Логика выполняемая после вызова на сервере
        /// </summary>
        /// <remarks>
        /// Данный метод выполняется на клиенте
        /// </remarks>
        private void AfterServer()
        {
        }
        #endregion

        #region Server-side методы
        #endregion
    }
}
