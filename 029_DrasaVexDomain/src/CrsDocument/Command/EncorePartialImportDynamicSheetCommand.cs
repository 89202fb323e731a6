using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.List;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// Команда частичного импорта в электронную форму из других моделей данных
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.EncorePartialImportDynamicSheetCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class EncorePartialImportDynamicSheetCommand : CommandBase<EncorePartialImportDynamicSheetCommand>
    {
        #region СОЗДАНИЕ СВОЙСТВ, КОНСТРУКТОРОВ, МЕТОДОВ ЧТЕНИЯ/ЗАПИСИ
        /// <summary>
        /// Количество листов, передаваемых за один вызов
        /// </summary>
        private const int oneQuerySize = 100000;

        /// <summary>
        /// Результат операции Partial import
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        /// <summary>
        /// Результат операции Partial import
        /// </summary>
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }
        /// <summary>
        /// Добавлять лист в конец формы
        /// </summary>
        public static readonly PropertyInfo<bool> addSheetProperty = RegisterProperty<bool>(c => c.addSheet);
        /// <summary>
        /// Добавлять лист в конец формы
        /// </summary>
        public bool addSheet
        {
            get { return ReadProperty(addSheetProperty); }
            private set { LoadProperty(addSheetProperty, value); }
        }
        /// <summary>
        /// Код части для импорта
        /// </summary>
        public static readonly PropertyInfo<string> PartCodeProperty = RegisterProperty<string>(c => c.PartCode);
        /// <summary>
        /// Код части для импорта
        /// </summary>
        public string PartCode
        {
            get { return ReadProperty(PartCodeProperty); }
            private set { LoadProperty(PartCodeProperty, value); }
        }

        /// <summary>
        /// Данные для импорта
        /// </summary>
        public static readonly PropertyInfo<Dictionary<string, string>> ListValuesProperty = RegisterProperty<Dictionary<string, string>>(c => c.ListValues);
        /// <summary>
        /// Данные для импорта
        /// </summary>
        public Dictionary<string, string> ListValues
        {
            get { return ReadProperty(ListValuesProperty); }
            private set { LoadProperty(ListValuesProperty, value); }
        }

        /// <summary>
        /// The row codes are passed unchanged in every batch; they are not split up the way the
        /// values are.
        /// </summary>
        public static readonly PropertyInfo<List<string>> RowDynamicCodeProperty = RegisterProperty<List<string>>(c => c.RowDynamicCode);
        public List<string> RowDynamicCode
        {
            get { return ReadProperty(RowDynamicCodeProperty); }
            private set { LoadProperty(RowDynamicCodeProperty, value); }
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
        public static bool Execute(Guid documentId, string partCode, List<string> rowDynamicCode, Dictionary<string, string> listValues, bool addSheet)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            //нужно уменьшить объем передаваемых данных, поэтому листы/блоки/строки для вставки разобьем на массивы по 100000, а название элемента sheet/row будем использовать для расчета размера массива
            //если удастся добиться уменьшения объема передаваемых данных, можно увеличить этот параметр для ускорения импорта
            listValues = listValues.Where(lv => CrsList.AllCells.Contains(lv.Key.Substring(0, 12))).
                ToDictionary(k => k.Key, v => v.Value);
            // If no key survives the filter there is nothing to import, so no server call is made.
            if (listValues.Count == 0)
                return true;
            // Characters 12 to 19 of each key hold the sheet number as eight digits; characters 0
            // to 11 are the cell code that was checked against CrsList.AllCells. A key shorter
            // than 20 characters, or with non-digits there, throws here.
            var startSheet = listValues.Select(l => l.Key.Substring(12, 8)).Select(m => Convert.ToInt32(m)).Min();
            var endSheet = listValues.Select(l => l.Key.Substring(12, 8)).Select(m => Convert.ToInt32(m)).Max();
            var begSh = startSheet;
            // Each batch spans oneQuerySize consecutive sheet numbers, both ends inclusive. For
            // example, with startSheet 3 the first batch is sheets 3 to 100002 and the next is
            // 100003 to 200002.
            var endSh = oneQuerySize + startSheet - 1;
            do
            {
                // Sheets are selected by number range, not by count, so a batch whose range holds
                // no present sheets is still sent to the server with an empty dictionary.
                var lstVal =
                    listValues.Where(r => Convert.ToInt32(r.Key.Substring(12, 8)) >= begSh
                                          && Convert.ToInt32(r.Key.Substring(12, 8)) <= endSh).
                        ToDictionary(d => d.Key, d => d.Value);
                //Execute command
                var result = new EncorePartialImportDynamicSheetCommand(documentId, partCode, rowDynamicCode, lstVal, addSheet);
                result.BeforeServer();
                // Each batch makes its own server round trip, and batches go in ascending sheet
                // order. If one batch fails, the exception stops the loop, and the batches already
                // sent stay imported.
                result = DataPortal.Execute<EncorePartialImportDynamicSheetCommand>(result);
                result.AfterServer();
                begSh = endSh + 1;
                endSh += oneQuerySize;
            } while (begSh <= endSheet);
            // The result is true whenever every batch returns without throwing; the server's
            // Result property is never read.
            return true;
        }
        /// <summary>
        /// Only Execute creates instances, so every command carries just one batch of values, with
        /// the same document, part and row codes in each.
        /// </summary>
        private EncorePartialImportDynamicSheetCommand(Guid documentId, string partCode, List<string> rowDynamicCode, Dictionary<string, string> listValues, bool addSheet)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(PartCodeProperty, partCode);
            LoadProperty(ListValuesProperty, listValues);
            LoadProperty(RowDynamicCodeProperty, rowDynamicCode);
            LoadProperty(addSheetProperty, addSheet);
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
