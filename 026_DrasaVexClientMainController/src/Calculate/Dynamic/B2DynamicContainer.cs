/*
 * Keeps, per report, the dynamic sheets and dynamic rows as B2Dynamic elements. Each element holds
 * an ordered list of instance numbers, a count, a highest number and a delete list. Beside the
 * elements sit a log of add and delete operations and a group index used by the IsDynamic checks.
 * Keys are normalized before storage and lookup: sheets by their first two characters and rows by
 * their first seven, both padded with zeros to twelve characters. Add and Delete methods change a
 * list, write a log entry and mark the report unverified, while Load methods rebuild state from a
 * saved report without logging or touching verification. TurnData turns a dynamic sheet into a
 * dynamic row on sheet 0, or back, and rewrites bindings and log entries to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Controller.Calculate.Dynamic
{
    /// <summary>
    /// Implements IB2DynamicContainer; the explicit interface members further down return the same
    /// B2Dynamic objects typed as IB2Dynamic.
    /// </summary>
    public class B2DynamicContainer : IB2DynamicContainer
    {
        /// <summary>
        /// Set on the first read of Instance. Because the constructor is private, every caller
        /// works on this one object, so Elements, Logs and Groups are shared across all reports.
        /// </summary>
        private static B2DynamicContainer _instance;

        // контейнер динамических страниц и строк
        public static B2DynamicContainer Instance => _instance ?? (_instance = new B2DynamicContainer());

        private B2DynamicContainer()
        {
            // All three collections start empty; elements, log entries and groups appear only
            // through the Add, Load and TurnData methods.
            Elements = new List<B2Dynamic>();
            Logs = new List<B2DynamicLog>();
            // Sheet groups are keyed "reportId_" plus the two-character sheet prefix with value 1;
            // row groups are keyed "reportId_" plus the seven-character row prefix with value 2.
            Groups = new Dictionary<string, short>();
        }

        /// <summary>
        /// Список динамических элементов
        /// </summary>
        public List<B2Dynamic> Elements { get; set; }

        /// <summary>
        /// Список динамических групп, т.е. групп с хоть одним динамическим элементом
        /// x2_00000_1 - страница
        /// x2_00000_2 - строка
        /// </summary>
        public Dictionary<string, short> Groups { get; set; }

        /// <summary>
        /// Лог операций над динамическими элементами
        /// </summary>
        public List<B2DynamicLog> Logs { get; set; }

        /// <summary>
        /// Является ли страница динамической
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <returns>true если страница динамическая, и false иначе</returns>
        public bool IsDynamicSheet(string reportId, string keySheet)
        {
            // Only the first two characters of the sheet key count, so for report "5" both "AB"
            // and "AB1234567890" look up group "5_AB". A key shorter than two characters makes
            // Substring throw.
            var correctKeySheet = NormalizedSheet(keySheet);

            return Groups.Keys.Contains($"{reportId}_{correctKeySheet.Substring(0, 2)}");
        }

        /// <summary>
        /// Является ли строка динамической
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keyRow">Ключ строки</param>
        /// <returns>true если строка динамической, false иначе</returns>
        public bool IsDynamicRow(string reportId, string keyRow)
        {
            // After normalization the first seven characters form the group key, so for report "5"
            // the key "AB12nn345678" looks up "5_AB12003". A key shorter than seven characters
            // makes Substring throw.
            var correctKeyRow = NormalizedRow(keyRow);

            return Groups.Keys.Contains($"{reportId}_{correctKeyRow.Substring(0, 7)}");
        }

        /// <summary>
        /// Является ли страница (строка) динамической
        /// </summary>
        public bool IsDynamic(string reportId, string key) => IsDynamicSheet(reportId, key) || IsDynamicRow(reportId, key);

        /// <summary>
        /// Keeps the two-character prefix and pads it with zeros, e.g. "AB1234567890" becomes
        /// "AB0000000000".
        /// </summary>
        private string NormalizedSheet(string sheet) => sheet.Substring(0, 2).PadRight(12, '0');

        /// <summary>
        /// Keeps seven characters, pads to twelve, then turns "nn" or "NN" into "00". For example,
        /// "AB12nn345678" becomes "AB12nn3", then "AB12nn300000", then "AB1200300000".
        /// </summary>
        private string NormalizedRow(string row) => row.Substring(0, 7).PadRight(12, '0').Replace("nn", "00").Replace("NN", "00");

        /// <summary>
        /// Получить динамической элемент 
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="keyRow">Ключ строки</param>
        /// <param name="numSheet">Номер страницы</param>
        /// <returns>Динамической элемент</returns>
        public B2Dynamic GetElement(string reportId, string keySheet, string keyRow = null, string numSheet = "0")
        {
            // Both branches compare against the normalized sheet key, so callers may pass raw keys
            // here.
            var ks = NormalizedSheet(keySheet);

            // With no row key the lookup is for the single sheet element (Type 1) of this sheet
            // prefix, and numSheet is ignored.
            if (string.IsNullOrEmpty(keyRow))
            {
                return Elements.FirstOrDefault(e => e.ReportId == reportId && e.KeySheet == ks && e.Type == 1);
            }

            var kr = NormalizedRow(keyRow);

            // A row element is identified by report, sheet, row and sheet number together, so each
            // sheet instance keeps its own row list. The sheet number is compared as text, with
            // null or empty treated as "0".
            return Elements.FirstOrDefault(e => e.ReportId == reportId && e.KeySheet == ks && e.KeyRow == kr &&
                                                e.NumSheet == (string.IsNullOrEmpty(numSheet) ? "0" : numSheet) &&
                                                e.Type == 2);
        }

        /// <summary>
        /// Same lookup as GetElement, typed for the interface.
        /// </summary>
        public IB2Dynamic GetElement2(string reportId, string keySheet, string keyRow = null, string numSheet = "0") => GetElement(reportId, keySheet, keyRow, numSheet);

        /// <summary>
        /// Добавить страницу в динамический контейнер
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="place">В какое место</param>
        /// <returns>Номер элемента</returns>
        public int AddSheet(string reportId, string keySheet, int place = -1)
        {
            // The first add creates the element with number 0. Every later add raises both the
            // count and the highest number by one.
            var element = GetElement(reportId, keySheet);
            if (element == null)
            {
                // не было элемента, добавляем первый

                element = new B2Dynamic
                {
                    ReportId = reportId,
                    Type = 1,
                    KeySheet = NormalizedSheet(keySheet),
                    ElemCount = 1,
                    ElemMaxNum = 0
                };
                Elements.Add(element);
            }
            else
            {
                // иначе увеличиваем счетчики на 1
                element.ElemCount++;
                // The highest number only grows, including after deletes, so numbers are not
                // reused. For example, with sheets 0, 1 and 2, deleting 1 leaves count 2 and max
                // 2, and the next add gives number 3.
                element.ElemMaxNum++;
            }

            // A place other than -1 inserts the new number at that list position; -1 appends it at
            // the end.
            if (place != -1)
            {
                element.DynamicList.Insert(place, element.ElemMaxNum.ToString(), element.ElemMaxNum);
            }
            else
            {
                element.DynamicList.Add(element.ElemMaxNum.ToString(), element.ElemMaxNum);
            }

            // NumOrder is the list position. When appending it is ElemCount - 1, so the third
            // sheet appended gets NumOrder 2.
            var log = new B2DynamicLog
            {
                Type = 1, // страница
                Oper = 1, // добавить
                KeySheet = NormalizedSheet(keySheet),
                NumSheet = element.ElemMaxNum,
                NumOrder = place != -1 ? place : element.ElemCount - 1, // номер страницы в 
                ReportId = reportId
            };

            Logs.Add(log);

            //После изменения структуры страниц отчет становится неактуальным
            B2StandardReport.SetVerify(reportId, false);
            // All three check statuses go back to No together with the verify flag. The sheet's
            // two-character group is then registered with value 1 so IsDynamicSheet returns true
            // for it.
            B2StandardReport.SetCheckStatus(reportId, DocCheckStatus.No, DocCheckStatus.No, DocCheckStatus.No);

            // добавление что страница уже в группе
            Groups[$"{element.ReportId}_{element.KeySheet.Substring(0, 2)}"] = 1;

            // Returns the new sheet number, not its position in the list.
            return element.ElemMaxNum;
        }

        /// <summary>
        /// Загрузить страницу из отчета в контейнер
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="numSheet">Номер страницы</param>
        public void LoadSheet(string reportId, string keySheet, int numSheet)
        {
            // Rebuilds state from a saved report: no log entry is written and the verification
            // state is left alone.
            var element = GetElement(reportId, keySheet);
            if (element == null)
            {
                // не было элемента, добавляем первый

                element = new B2Dynamic
                {
                    ReportId = reportId,
                    Type = 1,
                    KeySheet = NormalizedSheet(keySheet),
                    ElemCount = 1,
                    ElemMaxNum = Math.Max(0, numSheet)
                };
                // Math.Max floors a negative number at 0 for the highest number, but the list
                // entry still uses numSheet as given.
                Elements.Add(element);
            }
            else
            {
                // иначе увеличиваем счетчики на 1
                element.ElemCount++;
                // Keeping the highest loaded number lets a later AddSheet continue after it. For
                // example, loading 0 and 4 gives max 4, so the next AddSheet returns 5.
                element.ElemMaxNum = Math.Max(element.ElemMaxNum, numSheet);
            }

            // The indexer stores or replaces the entry keyed by the number's text, so loading the
            // same number twice leaves one list entry.
            element.DynamicList[numSheet.ToString()] = numSheet;

            // добавление что страница уже в группе
            Groups[$"{element.ReportId}_{element.KeySheet.Substring(0, 2)}"] = 1;
        }

        /// <summary>
        /// Загрузить страницы из отчета в контейнер
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="numSheet">Номер страницы</param>
        public void LoadSheets(string reportId, string keySheet, List<int> numSheet)
        {
            // numSheet must not be empty, because Max on an empty list throws
            // InvalidOperationException before any entry is stored.
            var element = GetElement(reportId, keySheet);
            if (element == null)
            {
                // не было элемента, добавляем первый

                element = new B2Dynamic
                {
                    ReportId = reportId,
                    Type = 1,
                    KeySheet = NormalizedSheet(keySheet),
                    ElemCount = numSheet.Count,
                    ElemMaxNum = Math.Max(0, numSheet.Max())
                };
                Elements.Add(element);
            }
            else
            {
                // иначе увеличиваем счетчики
                element.ElemCount += numSheet.Count;
                element.ElemMaxNum = Math.Max(element.ElemMaxNum, numSheet.Max());
            }

            foreach (var num in numSheet)
            {
                // Numbers are stored in the list order of numSheet, each keyed by its own text.
                element.DynamicList[num.ToString()] = num;
            }

            // добавление что страница уже в группе
            Groups[$"{element.ReportId}_{element.KeySheet.Substring(0, 2)}"] = 1;
        }

        /// <summary>
        /// Добавить строку в динамический контейнер
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="numSheet">Номер страницы</param>
        /// <param name="keyRow">Ключ строки</param>
        /// <param name="isLogged">Записывать в лог</param>
        /// <param name="place">В какое место</param>
        /// <returns></returns>
        public B2Dynamic AddRow(string reportId, string keySheet, string numSheet, string keyRow, bool isLogged = true, int place = -1)
        {
            // Row numbering follows the same rule as AddSheet but per sheet instance: the first
            // row on a sheet is 0 and each later add takes max + 1.
            var element = GetElement(reportId, keySheet, keyRow, numSheet);
            if (element == null)
            {
                // не было элемента, добавляем первый

                element = new B2Dynamic
                {
                    ReportId = reportId,
                    Type = 2,
                    KeySheet = NormalizedSheet(keySheet),
                    KeyRow = NormalizedRow(keyRow),
                    NumSheet = string.IsNullOrEmpty(numSheet) ? "0" : numSheet,
                    ElemCount = 1,
                    ElemMaxNum = 0
                };
                // A new element stores numSheet as "0" when it is null or empty, which matches how
                // GetElement looks it up.
                Elements.Add(element);
            }
            else
            {
                // иначе увеличиваем счетчики на 1
                element.ElemCount++;
                element.ElemMaxNum++;
            }

            if (place != -1)
            {
                element.DynamicList.Insert(place, element.ElemMaxNum.ToString(), element.ElemMaxNum);
            }
            else
            {
                element.DynamicList.Add(element.ElemMaxNum.ToString(), element.ElemMaxNum);
            }

            // With isLogged false, the row is added without a log entry, but the report is still
            // marked unverified below.
            if (isLogged)
            {
                // Convert.ToInt32 turns a null numSheet into 0 and throws FormatException for text
                // that is not a number.
                var log = new B2DynamicLog
                {
                    Type = 2, // строка
                    Oper = 1, // добавить
                    KeySheet = NormalizedSheet(keySheet),
                    NumSheet = Convert.ToInt32(numSheet),
                    KeyRow = NormalizedRow(keyRow),
                    NumRow = element.ElemMaxNum,
                    NumOrder = place != -1 ? place : element.ElemCount - 1, // номер строки в 
                    ReportId = reportId
                };

                Logs.Add(log);
            }

            //После изменения структуры страниц отчет становится неактуальным
            B2StandardReport.SetVerify(reportId, false);
            // After the status reset, the row's seven-character group is registered with value 2,
            // which is what IsDynamicRow looks up.
            B2StandardReport.SetCheckStatus(reportId, DocCheckStatus.No, DocCheckStatus.No, DocCheckStatus.No);

            // добавление что страница уже в группе
            Groups[$"{element.ReportId}_{element.KeyRow.Substring(0, 7)}"] = 2;

            // Unlike AddSheet, returns the element itself; the new number is its ElemMaxNum.
            return element;
        }

        /// <summary>
        /// Interface entry point that forwards to AddRow and returns the element typed as
        /// IB2Dynamic.
        /// </summary>
        IB2Dynamic IB2DynamicContainer.AddRow(string reportId, string keySheet, string numSheet, string keyRow, bool isLogged = true, int place = -1)
            => AddRow(reportId, keySheet, numSheet, keyRow, isLogged, place);

        /// <summary>
        /// Загрузить строку из отчета в контейнер
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="numSheet">Номер страницы</param>
        /// <param name="keyRow">Ключ строки</param>
        /// <param name="numRow">Номер строки</param>
        public void LoadRow(string reportId, string keySheet, string numSheet, string keyRow, int numRow)
        {
            // Loads a saved row without logging. A new element stores numSheet exactly as passed,
            // with no "0" substitution.
            var element = GetElement(reportId, keySheet, keyRow, numSheet);
            if (element == null)
            {
                // не было элемента, добавляем первый

                element = new B2Dynamic
                {
                    ReportId = reportId,
                    Type = 2,
                    KeySheet = NormalizedSheet(keySheet),
                    KeyRow = NormalizedRow(keyRow),
                    NumSheet = numSheet,
                    ElemCount = 1,
                    ElemMaxNum = Math.Max(0, numRow)
                };
                Elements.Add(element);
            }
            else
            {
                // иначе увеличиваем счетчики на 1
                element.ElemCount++;
                element.ElemMaxNum = Math.Max(element.ElemMaxNum, numRow);
            }

            // Stored or replaced under the number's text, as in LoadSheet.
            element.DynamicList[numRow.ToString()] = numRow;

            // добавление что страница уже в группе
            Groups[$"{element.ReportId}_{element.KeyRow.Substring(0, 7)}"] = 2;
        }

        /// <summary>
        /// Загрузить строки из отчета в контейнер
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="numSheet">Номер страницы</param>
        /// <param name="keyRow">Ключ строки</param>
        /// <param name="numRow">Список номеров строк</param>
        public void LoadRows(string reportId, string keySheet, string numSheet, string keyRow, List<int> numRow)
        {
            // numRow must not be empty, because Max throws on an empty list.
            var element = GetElement(reportId, keySheet, keyRow, numSheet);
            if (element == null)
            {
                // не было элемента, добавляем первый

                element = new B2Dynamic
                {
                    ReportId = reportId,
                    Type = 2,
                    KeySheet = NormalizedSheet(keySheet),
                    KeyRow = NormalizedRow(keyRow),
                    NumSheet = numSheet,
                    ElemCount = numRow.Count,
                    ElemMaxNum = Math.Max(0, numRow.Max())
                };
                Elements.Add(element);
            }
            else
            {
                // иначе увеличиваем счетчики
                element.ElemCount += numRow.Count;
                element.ElemMaxNum = Math.Max(element.ElemMaxNum, numRow.Max());
            }

            foreach (var num in numRow)
            {
                // Each row number is keyed by its text, so duplicates in numRow collapse into one
                // entry.
                element.DynamicList[num.ToString()] = num;
            }

            // добавление, что страница уже в группе
            Groups[$"{element.ReportId}_{element.KeyRow.Substring(0, 7)}"] = 2;
        }

        /// <summary>
        /// Удалить строку из динамического контейнера
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="keyRow">Ключ строки</param>
        /// <param name="numSheet">Номер страницы</param>
        /// <param name="numRow">Номер строки</param>
        public void DeleteRow(string reportId, string keySheet, string keyRow, string numSheet, int numRow = -1)
        {
            // Does nothing when there is no matching row element, so no log entry is written and
            // verification is not reset.
            var element = GetElement(reportId, keySheet, keyRow, numSheet);
            if (element == null)
            {
                // не было элемента, нечего удалять
                return;
            }
            // The count drops even when numRow is -1, while ElemMaxNum stays, so later AddRow
            // numbers do not reuse deleted ones.
            element.ElemCount--;

            if (numRow != -1)
            {
                // добавление в список удаленных
                if (string.IsNullOrEmpty(element.ElemDeleteList))
                {
                    // A leading ";" is added before the first number, so each deleted number sits
                    // between semicolons. Deleting 5 and then 7 gives ";5;7;".
                    element.ElemDeleteList += ";";
                }
                element.ElemDeleteList = $"{element.ElemDeleteList}{numRow};";
                // Removes the list entry keyed by the number's text. A number that is not present
                // leaves the list unchanged.
                element.DynamicList.Remove(numRow.ToString());
            }

            // запись информации об удалении
            var log = new B2DynamicLog
            {
                Type = 2, // строка
                Oper = 2, // удалить
                KeySheet = keySheet,
                NumSheet = Convert.ToInt32(numSheet),
                KeyRow = keyRow,
                NumRow = numRow,
                ReportId = reportId
            };

            // The delete entry keeps keySheet and keyRow as passed, not normalized, and sets no
            // NumOrder.
            Logs.Add(log);

            //После изменения структуры страниц отчет становится неактуальным
            B2StandardReport.SetVerify(reportId, false);
            B2StandardReport.SetCheckStatus(reportId, DocCheckStatus.No, DocCheckStatus.No, DocCheckStatus.No);
        }

        /// <summary>
        /// Удалить страницу из динамического контейнера
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="numSheet">Номер страницы</param>
        public void DeleteSheet(string reportId, string keySheet, int numSheet = -1)
        {
            // Sheet deletion mirrors DeleteRow, but also removes every row element that belongs to
            // the deleted sheet instance.
            var element = GetElement(reportId, keySheet);
            if (element == null)
            {
                // не было элемента, нечего удалять
                return;
            }
            element.ElemCount--;

            if (numSheet != -1)
            {
                // добавление в список удаленных
                if (string.IsNullOrEmpty(element.ElemDeleteList))
                {
                    // Same delete list format as in DeleteRow, e.g. ";2;" after deleting sheet 2.
                    element.ElemDeleteList += ";";
                }
                element.ElemDeleteList = $"{element.ElemDeleteList}{numSheet};";
                element.DynamicList.Remove(numSheet.ToString());
            }

            // Удаление дочерних динамических строк страницы
            DeleteChildRows(reportId, keySheet, numSheet);

            // запись информации об удалении
            var log = new B2DynamicLog
            {
                Type = 1, // страница
                Oper = 2, // удалить
                KeySheet = keySheet,
                NumSheet = numSheet,
                ReportId = reportId
            };

            // The child rows have already been deleted and logged by now, so the sheet's own
            // delete entry comes after theirs in Logs.
            Logs.Add(log);

            //После изменения структуры страниц отчет становится неактуальным
            B2StandardReport.SetVerify(reportId, false);
            B2StandardReport.SetCheckStatus(reportId, DocCheckStatus.No, DocCheckStatus.No, DocCheckStatus.No);
        }

        /// <summary>
        /// Compares stored, normalized KeySheet with keySheet as given, so it only matches when the
        /// caller passes the twelve-character normalized form.
        /// </summary>
        public void DeleteChildRows(string reportId, string keySheet, int numSheet)
        {
            // DeleteRow changes only an element's own list, not Elements, so this lazy query can
            // still be enumerated while the rows are deleted.
            var dynEls = Elements.Where(w => w.ReportId == reportId && w.KeySheet == keySheet && w.Type == 2 && w.NumSheet == numSheet.ToString());

            foreach (var element in dynEls)
            {
                // Iterates over a copy because DeleteRow removes entries from this same
                // DynamicList.
                foreach (var key in element.DynamicList.ToList())
                {
                    // Each row goes through DeleteRow, so each one gets its own log entry and
                    // resets verification.
                    DeleteRow(reportId, keySheet, element.KeyRow, numSheet.ToString(), key.Value);
                }
            }

            // The emptied row elements are then dropped entirely; their row groups stay in Groups.
            Elements.RemoveAll(w => w.ReportId == reportId && w.KeySheet == keySheet && w.Type == 2 && w.NumSheet == numSheet.ToString());
        }

        /// <summary>
        /// Получить список номеров страниц (строк)
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="keySheet">Ключ страницы</param>
        /// <param name="keyRow">Ключ строки</param>
        /// <param name="numSheet">Номер страницы только в случае строк</param>
        /// <returns>Список номеров</returns>
        public List<int> GetListElement(string reportId, string keySheet, string keyRow = null, string numSheet = null)
        {
            var lst = new List<int>();
            var element = GetElement(reportId, keySheet, keyRow, numSheet);

            // Returns the numbers in list order, or an empty list when nothing matches. For rows,
            // a null numSheet is looked up as sheet "0".
            return element != null ? element.DynamicList.Values.ToList() : lst;
        }

        /// <summary>
        /// Clears everything this report owns. Groups are matched by key prefix, since their keys
        /// begin with the report ID.
        /// </summary>
        public void RemoveBinding(string reportId)
        {
            Instance.Elements.RemoveAll(b => b.ReportId == reportId);
            Instance.Logs.RemoveAll(b => b.ReportId == reportId);

            // Takes a copy of the matching groups first, because Groups cannot be changed while it
            // is being enumerated.
            foreach (var g in Instance.Groups.Where(g => g.Key.StartsWith(reportId)).ToList())
            {
                Instance.Groups.Remove(g.Key);
            }
        }

        /// <summary>
        /// Получить динамические строки и страницы отчета
        /// </summary>
        IEnumerable<IB2Dynamic> IB2DynamicContainer.GetAllElementsOfReport(string aReportID)
        {
            // The ToList copy returned here does not follow later additions to Elements.
            return Elements.Where(r => r.ReportId == aReportID).ToList();
        }

        IEnumerable<IB2Dynamic> IB2DynamicContainer.GetElementsOfReport(string aReportID)
        {
            // Returns, for each element of the report, a clone that keeps only the numbers whose
            // sheet or row still holds data in the report's bindings.
            var list = new List<IB2Dynamic>();

            // Получаю контейнер биндингов для отчета
            var container = B2KeyBindingContainer.GetContainer(aReportID);

            // Iterates over a copy of this report's elements.
            foreach (var element in Elements.Where(e => e.ReportId == aReportID).ToList())
            {
                // The clone's list is cleared and then refilled only with numbers that pass the
                // binding test.
                var newElement = element.Clone();
                newElement.DynamicList.Clear();

                // Создание локальной переменной, чтобы не передавать в Linq запрос
                var sheet = element.KeySheet.Substring(0, 2);
                // Used only in the row branch; Convert.ToInt32 turns a null NumSheet into 0.
                var numSh = Convert.ToInt32(element.NumSheet);
                if (element.Type == 1)
                {
                    foreach (var list2 in element.DynamicList)
                    {
                        // A sheet number stays when some binding has the same two-character
                        // template prefix, that sheet number, a non-blank value, and is not
                        // deleted.
                        if (container.Bindings.Any(b => b.Value.KeyTemplate.Substring(0, 2) == sheet && b.Value.SheetNumber == list2.Value && !string.IsNullOrWhiteSpace(b.Value.Value) && !b.Value.IsDeleted))
                        {
                            newElement.DynamicList.Add(list2);
                        }
                    }
                }
                else
                {
                    // Создание локальной переменной, чтобы не передавать в Linq запрос
                    var row = element.KeyRow.Substring(0, 7);
                    foreach (var list2 in element.DynamicList)
                    {
                        // A row number stays when a binding matches the seven-character row
                        // prefix, this element's sheet number and the row number, with a non-blank
                        // value, and is not deleted.
                        if (container.Bindings.Any(b => b.Value.KeyTemplate.Substring(0, 7) == row && b.Value.SheetNumber == numSh && b.Value.RowNumber == list2.Value && !string.IsNullOrWhiteSpace(b.Value.Value) && !b.Value.IsDeleted))
                        {
                            newElement.DynamicList.Add(list2);
                        }
                    }
                }

                // Elements with no remaining numbers are left out of the result.
                if (newElement.DynamicList.Count > 0)
                {
                    list.Add(newElement);
                }
            }

            return list;
        }

        /// <summary>
        /// Повернуть данные
        /// 1 - поворот страницы
        /// 0 - поворот строку 
        /// </summary>
        /// <param name="reportId">Отчет</param>
        /// <param name="turnTarget">Страница или строка</param>
        /// <param name="keySheet">Ключ страницы</param>
        public void TurnData(string reportId, string keySheet, int turnTarget)
        {
            // Turning a sheet into rows: the sheet numbers become row numbers of one row element
            // on sheet 0.
            if (turnTarget == 1)
            {
                // The key must already be in normalized form, because it is compared directly with
                // the stored KeySheet.
                var element = Instance.Elements.FirstOrDefault(e => e.ReportId == reportId && e.KeySheet == keySheet && e.Type == 1);
                if (element == null)
                {
                    return;
                }

                // поворачиваем значения в биндингах
                var container = B2KeyBindingContainer.GetContainer(reportId);

                // Takes every binding whose key starts with the sheet's two-character prefix,
                // copied so the container can be changed below.
                var bindings = container.Bindings.Where(b => b.Key.StartsWith(keySheet.Substring(0, 2))).ToList();

                foreach (var binding in bindings)
                {
                    // All matching bindings are removed before any is re-added, so a swapped key
                    // that equals a still-unmoved key does not collide.
                    container.Bindings.Remove(binding.Key);
                }

                foreach (var pair in bindings)
                {
                    // Each binding gets its swapped key, and its row and sheet numbers trade
                    // places, so sheet n becomes row n.
                    var key = CellKey.SwapKeyDyn(pair.Key);
                    var val = pair.Value;
                    val.Key = key;
                    var temp = val.RowNumber;
                    val.RowNumber = val.SheetNumber;
                    val.SheetNumber = temp;

                    container.Bindings.Add(val.Key, val);
                }

                // сам поворот
                for (var i = 0; i < element.DynamicList.Count; i++)
                {
                    // Reads the number at position i, so the row list keeps the sheet list's
                    // order.
                    var numRow = element.DynamicList[i];
                    // For a normalized sheet key the row normalization gives the same key back
                    // ("AB0000000000" to "AB00000" to "AB0000000000"), so the row element's KeyRow
                    // equals keySheet.
                    var keyRow = keySheet;
                    var numSheet = 0;
                    // Every number is looked up on sheet "0", so all of them go into one row
                    // element.
                    var newElement = GetElement(reportId, keySheet, keyRow, numSheet.ToString());

                    if (newElement == null)
                    {
                        // не было элемента, добавляем первый эл-т
                        newElement = new B2Dynamic
                        {
                            ReportId = reportId,
                            Type = 2,
                            KeySheet = NormalizedSheet(keySheet),
                            KeyRow = NormalizedRow(keySheet),
                            ElemCount = 1,
                            NumSheet = numSheet.ToString(),
                            ElemMaxNum = element.ElemMaxNum,
                            ElemDeleteList = element.ElemDeleteList
                        };
                        // The new row element takes over the sheet's highest number and delete
                        // list. For example, sheets [0, 2, 3] with max 3 and ";1;" become rows [0,
                        // 2, 3] with max 3 and ";1;".
                        Elements.Add(newElement);
                    }
                    else
                    {
                        // иначе увеличиваем счетчики на 1
                        newElement.ElemCount++;
                        // Later numbers raise the count and keep the highest number.
                        newElement.ElemMaxNum = Math.Max(newElement.ElemMaxNum, numRow);
                    }

                    try
                    {
                        // If Add rejects the number with ArgumentException, the current keys and
                        // the rejected number are logged before the exception is rethrown.
                        newElement.DynamicList.Add(numRow.ToString(), numRow);
                    }
                    catch (ArgumentException ex)
                    {
                        var logger = LogManager.GetCurrentClassLogger();
                        logger.Error(ex);
                        logger.Info("Массив ключей: " + string.Join(";", newElement.DynamicList));
                        logger.Info("Вставляемый ключ: " + numRow);
                        throw;
                    }
                }

                // The sheet element is removed once all its numbers have been moved.
                Instance.Elements.Remove(element);

                // помечаем, что страница уже в группе
                Groups[$"{reportId}_{keySheet.Substring(0, 2)}"] = 1;

                // удаляем из лога элементы с непоменянным ключом
                var logItems = Logs.Where(b2DynamicLog => b2DynamicLog.Type == 1 && b2DynamicLog.KeySheet == keySheet)
                                   .Select(b2DynamicLog => new B2DynamicLog
                                                           {
                                                               Type = 2,
                                                               Oper = b2DynamicLog.Oper,
                                                               KeySheet = b2DynamicLog.KeySheet,
                                                               KeyRow = CellKey.SwapKeyDyn(b2DynamicLog.KeySheet),
                                                               NumRow = b2DynamicLog.NumSheet,
                                                               NumOrder = b2DynamicLog.NumOrder,
                                                               ReportId = b2DynamicLog.ReportId
                                                           }).ToList();

                // logItems was built with ToList before this RemoveAll, so the converted row
                // entries survive the removal of the sheet entries.
                Logs.RemoveAll(l => l.KeySheet == keySheet && l.Type == 1);
                // The converted entries carry the swapped key as KeyRow and the former sheet
                // number as NumRow.
                Logs.AddRange(logItems);
            }
            else
            {
                // Turning rows back into sheets; any turnTarget other than 0 or 1 leaves
                // everything unchanged.
                if (turnTarget == 0)
                {
                    // Matches only the row element whose KeyRow equals KeySheet, which is the
                    // shape the sheet-to-row turn produces.
                    var element = Instance.Elements.FirstOrDefault(e => e.ReportId == reportId && e.KeySheet == keySheet && e.KeyRow == keySheet && e.Type == 2);
                    if (element == null)
                    {
                        return;
                    }

                    // поворачиваем значения в биндингах
                    var container = B2KeyBindingContainer.GetContainer(reportId);

                    // Bindings are swapped back in the same remove-all-then-add order as above.
                    var bindings = container.Bindings.Where(b => b.Key.StartsWith(keySheet.Substring(0, 2))).ToList();

                    foreach (var binding in bindings)
                    {
                        container.Bindings.Remove(binding.Key);
                    }

                    foreach (var pair in bindings)
                    {
                        var key = CellKey.SwapKeyDyn(pair.Key);
                        var val = pair.Value;
                        val.Key = key;
                        var temp = val.RowNumber;
                        val.RowNumber = val.SheetNumber;
                        val.SheetNumber = temp;

                        container.Bindings.Add(val.Key, val);
                    }

                    // сам поворот
                    for (var i = 0; i < element.DynamicList.Count; i++)
                    {
                        var numSheet = element.DynamicList[i];
                        // With a null row key, GetElement ignores numSheet and returns the sheet
                        // element, so every number goes into one sheet element.
                        var newElement = GetElement(reportId, keySheet, null, numSheet.ToString());
                        if (newElement == null)
                        {
                            // не было элемента, добавляем первый эл-т
                            newElement = new B2Dynamic
                            {
                                ReportId = reportId,
                                Type = 1,
                                KeySheet = NormalizedSheet(keySheet),
                                ElemCount = 1,
                                ElemMaxNum = element.ElemMaxNum,
                                ElemDeleteList = element.ElemDeleteList
                            };
                            // The new sheet element takes over the row element's highest number
                            // and delete list.
                            Elements.Add(newElement);
                        }
                        else
                        {
                            // иначе увеличиваем счетчики на 1
                            newElement.ElemCount++;
                            newElement.ElemMaxNum = Math.Max(newElement.ElemMaxNum, numSheet);
                        }


                        // Unlike the sheet-to-row branch, this Add has no handler, so an
                        // ArgumentException goes straight to the caller.
                        newElement.DynamicList.Add(numSheet.ToString(), numSheet);
                    }

                    // The row element is removed once its numbers have become sheet numbers.
                    Instance.Elements.Remove(element);

                    // удаляем из лога элементы с непоменянным ключом
                    var logItems = Logs.Where(b2DynamicLog => b2DynamicLog.Type == 2 && b2DynamicLog.KeySheet == keySheet && b2DynamicLog.KeyRow == keySheet)
                                       .Select(b2DynamicLog => new B2DynamicLog
                                                               {
                                                                   Type = 1,
                                                                   Oper = b2DynamicLog.Oper,
                                                                   KeySheet = CellKey.SwapKeyDyn(b2DynamicLog.KeyRow),
                                                                   NumSheet = b2DynamicLog.NumRow,
                                                                   NumOrder = b2DynamicLog.NumOrder,
                                                                   ReportId = b2DynamicLog.ReportId
                                                               }).ToList();

                    // The matching row log entries are dropped; the sheet entries built above from
                    // NumRow take their place.
                    Logs.RemoveAll(l => l.KeySheet == keySheet && l.KeyRow == keySheet);
                    Logs.AddRange(logItems);
                }
            }
        }

        /// <summary>
        /// Сброс всех записей о динамических строках, кроме первых
        /// </summary>
        /// <param name="reportId"></param>
        public void ClearDynamicRows(string reportId)
        {
            // Only row elements with two or more numbers are affected; the copy lets DeleteRow
            // change lists while this loop runs.
            foreach (var element in Elements.Where(e => e.ReportId == reportId && e.Type == 2 && e.DynamicList.Count > 1).ToList())
            {
                // The first number in list order is kept and every later one is deleted, with a
                // log entry for each.
                var firstItem = false;
                foreach (var list in element.DynamicList.ToList())
                {
                    if (!firstItem)
                    {
                        firstItem = true;
                    }
                    else
                    {
                        // Passes the element's stored, normalized keys, so DeleteRow finds this
                        // same element again.
                        DeleteRow(reportId, element.KeySheet, element.KeyRow, element.NumSheet, list.Value);
                    }
                }
            }
        }

        public string GetDynamicTurnRow(string reportId, string keyRow, string num)
        {
            // Leading zeros are stripped, and an all-zero or empty value becomes "0". For example,
            // "003" becomes "3" and "000" becomes "0".
            num = num.TrimStart('0');

            if (string.IsNullOrWhiteSpace(num))
            {
                num = "0";
            }

            // Looks up the row element on sheet "0" whose sheet and row keys both come from
            // keyRow, which is the element a sheet-to-row turn creates.
            var element = GetElement(reportId, keyRow, keyRow);
            // Convert.ToInt32 throws FormatException for a num that is not a number. For a list
            // [0, 2, 3], num "002" gives position 2 and returns "3".
            if (element != null && element.DynamicList.Count > Convert.ToInt32(num))
            {
                // Indexes DynamicList by the position num.
                return element.DynamicList[Convert.ToInt32(num)].ToString();
            }

            // Without a matching element, or when num is past the end of the list, the stripped
            // num itself is returned, e.g. "005" gives "5".
            return num;
        }
    }
}
