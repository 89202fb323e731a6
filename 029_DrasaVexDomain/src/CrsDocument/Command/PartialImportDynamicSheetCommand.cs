/*
 * Imports a dictionary of cell values into one part of an electronic document by splitting it into
 * batches and sending each batch to a server-side factory through the CSLA data portal. Execute
 * first drops entries whose cell code is not in CrsList.AllCells. It then reads an eight-character
 * number from each key and walks that number's range in windows of oneQuerySize, building a
 * private command instance for each window. Every command carries the same document id, part code,
 * dynamic row codes and addSheet flag; only ListValues differs between batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Csla;
using DrasaVex.Domain.CrsDocument.List;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// Serializable so the data portal can carry the command to the server. The ObjectFactory
    /// attribute names the server-side class that performs the insert.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.PartialImportDynamicSheetCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PartialImportDynamicSheetCommand : CommandBase<PartialImportDynamicSheetCommand>
    {
        /// <summary>
        /// This is the width of each window in the key's numeric field, not a count of entries: a
        /// window covers oneQuerySize consecutive values, however many keys fall in it.
        /// </summary>
        private const int oneQuerySize = 100000; //определяет размер подпачки для вставки.

        public static readonly PropertyInfo<bool> ResultProperty =
          RegisterProperty(c => c.Result);

        public static readonly PropertyInfo<Guid> DocumentIdProperty =
          RegisterProperty(c => c.DocumentId);

        public static readonly PropertyInfo<bool> addSheetProperty =
          RegisterProperty(c => c.addSheet);

        public static readonly PropertyInfo<string> PartCodeProperty =
          RegisterProperty(c => c.PartCode);

        public static readonly PropertyInfo<Dictionary<string, string>> ListValuesProperty =
          RegisterProperty(c => c.ListValues);

        public static readonly PropertyInfo<List<string>> RowDynamicCodeProperty =
          RegisterProperty(c => c.RowDynamicCode);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Метод размещения данных в электронном документе.
        /// </summary>
        /// <param name="documentId">Id документа</param>
        /// <param name="partCode">Код части</param>
        /// <param name="rowDynamicCode">Код динамических строк</param>
        /// <param name="listValues">Список с координатами и значениями</param>
        /// <param name="addSheet">Если TRUE - невозможность редактирования в случае конфликта данных.</param>
        /// <returns>Если TRUE - вставка успешна, если FALSE - нет.</returns>
        public static bool Execute(Guid documentId, string partCode, List<string> rowDynamicCode, Dictionary<string, string> listValues, bool addSheet)
        {
            // CanExecuteCommand returns true unconditionally, so this exception is not reached.
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            #region подсчет верхней и нижней границ вставляемого листа

            // Keys must be at least 20 characters long. Characters 0 to 11 are checked here and
            // characters 12 to 19 are parsed as an integer below, so a shorter key throws
            // ArgumentOutOfRangeException and a non-numeric field throws FormatException. The
            // caller's dictionary is left unchanged because a filtered copy replaces the local
            // reference.
            listValues = listValues.Where(lv => CrsList.AllCells.Contains(lv.Key.Substring(0, 12))).ToDictionary(k => k.Key, v => v.Value);
            // If no key passes the filter above, there is nothing to import and nothing is sent.
            if (listValues.Count == 0)
                return true;
            // beg and end are the smallest and largest values of the numeric field; for keys
            // holding 00000005 and 00250000 they are 5 and 250000.
            int beg = listValues.Select(l => l.Key.Substring(12, 8)).Min(m => Convert.ToInt32(m));
            int end = listValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));
            #endregion

            #region вставка окрытого сессией клиента листа постранично

            var lv = listValues;
            Dictionary<string, string> listSendValues;
            PartialImportDynamicSheetCommand cmd;

            int oldBeg = beg;
            // The first window is [beg, beg + oneQuerySize - 1]. Eight digits cap the field at
            // 99999999, so adding oneQuerySize cannot overflow an int.
            int oldEnd = oneQuerySize + oldBeg - 1;


            do
            {
                // While a window ends before end, only the keys inside it are sent; the last
                // window is clipped to the maximum field value, which equals end. For beg 5 and
                // end 250000 the windows are 5–100004, 100005–200004 and 200005–250000, three
                // calls in all. A window holding no keys is still sent, as an empty dictionary.
                if (oldEnd < Convert.ToInt32(end)) listSendValues = lv.Where(r =>
               Convert.ToInt32(r.Key.Substring(12, 8)) >= oldBeg && Convert.ToInt32(r.Key.Substring(12, 8)) <= oldEnd)
                         .ToDictionary(d => d.Key, d => d.Value);
                else listSendValues = lv.Where(r =>
                                            Convert.ToInt32(r.Key.Substring(12, 8)) >= oldBeg &&
                                            Convert.ToInt32(r.Key.Substring(12, 8)) <= listValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m)))
                         .ToDictionary(d => d.Key, d => d.Value);



                cmd = new PartialImportDynamicSheetCommand(documentId, partCode, rowDynamicCode, listSendValues, addSheet);
                cmd.BeforeServer();
                // The batch is sent synchronously, so batches reach the server in ascending order
                // of the numeric field.
                cmd = DataPortal.Execute(cmd);
                cmd.AfterServer();
                // Both bounds slide forward by one window; the loop ends once the next start
                // passes end.
                oldBeg = oldEnd + 1;
                oldEnd += oneQuerySize;
            } while (oldBeg <= Convert.ToInt32(end));

            #endregion

            // The Result of the returned commands is not read: true is returned once every batch
            // call has come back without throwing.
            return true;
        }

        private void BeforeServer()
        {
        }
        private void AfterServer()
        {
        }

        /// <summary>
        /// Private, so instances are built only by Execute, one per batch.
        /// </summary>
        private PartialImportDynamicSheetCommand(Guid documentId, string partCode, List<string> rowDynamicCode, Dictionary<string, string> listValues, bool addSheet)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(PartCodeProperty, partCode);
            LoadProperty(ListValuesProperty, listValues);
            LoadProperty(RowDynamicCodeProperty, rowDynamicCode);
            LoadProperty(addSheetProperty, addSheet);
        }

        /// <summary>
        /// Если TRUE - вставка удалась, если False - Нет.
        /// </summary>
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        /// <summary>
        /// Электронный идентификатор документа.
        /// </summary>
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        /// <summary>
        /// Вставка запроса внутрь сессии.
        /// </summary>
        public bool addSheet
        {
            get { return ReadProperty(addSheetProperty); }
            private set { LoadProperty(addSheetProperty, value); }
        }

        /// <summary>
        /// Идентификатор части документа.
        /// </summary>
        public string PartCode
        {
            get { return ReadProperty(PartCodeProperty); }
            private set { LoadProperty(PartCodeProperty, value); }
        }

        /// <summary>
        /// Список значений в виде пары:ключ -координаты ячеек(выбранного оператором листа документа), значение-значение в ячейках
        /// </summary>
        public Dictionary<string, string> ListValues
        {
            get { return ReadProperty(ListValuesProperty); }
            private set { LoadProperty(ListValuesProperty, value); }
        }

        /// <summary>
        /// Список кодов идентификаторов листа(ов) для которых выполняется данная операция по закачке.
        /// </summary>
        public List<String> RowDynamicCode
        {
            get { return ReadProperty(RowDynamicCodeProperty); }
            private set { LoadProperty(RowDynamicCodeProperty, value); }
        }
    }
}
