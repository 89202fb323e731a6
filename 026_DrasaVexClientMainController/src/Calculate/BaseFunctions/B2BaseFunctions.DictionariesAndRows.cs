/*
 * Formula functions for a report calculator. Each takes the raw argument text of a formula call,
 * and most split it with GetArgs. Each returns an object: usually a flag string such as "1" or "",
 * a looked-up code, a number or a B2List table. They read the report being calculated through
 * shared state: _reportId, the current cell key in _cell/Cell, the current sheet _numSheet,
 * position overrides in _orderNums, the key bindings Kb and the dynamic container Dc, which lists
 * the repeated sheets and rows of a table. Classification codes are fetched through the data
 * portal and cached in _cashKBK, and dictionary functions register a dictionary from the main
 * template on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Csla;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Core;
using DrasaVex.Domain.NsiCbc.Criteria;
using DrasaVex.Domain.NsiCbc.Info;
using DrasaVex.Domain.NsiOkato.Info;
using DrasaVex.Domain.Util;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    public partial class B2BaseFunctions
    {
        #region Функции кодов

        /// <summary>
        /// Возвращает КБК по коду
        /// </summary>
        /// <param name="arg">код КБК не равен нулю</param>
        /// <returns>Код КБК или пустую строку</returns>
        public object GetKbkByCode(string arg)
        {
            // Cell references are replaced by their values, so param[0] is the code itself; a
            // blank code returns "" before any cache or database access.
            var param = GetArgs(arg, replaceValueCell: true);
            string kbk;

            if (String.IsNullOrWhiteSpace(param[0]))
                return "";

            //ищем в кеше
            if (_cashKBK.TryGetValue(param[0], out kbk))
                return kbk;

            //если нет - читаем из базы
            var oKBK =
                    Csla.DataPortal.Fetch<NsiCbcInfo>(
                        new NsiCbcCriteria(Convert.ToInt32(param[0]),
                            Convert.ToDateTime(Cl.GetContextItemValue("PERIODBEGIN"), B2Culture.ClientCulture),
                            Convert.ToDateTime(Cl.GetContextItemValue("PERIODEND"), B2Culture.ClientCulture), ""));

            //запоминаем
            if (oKBK != null)
            {
                // The fetch is bounded by the PERIODBEGIN and PERIODEND context values, parsed in
                // the client culture, and the code must be numeric or Convert.ToInt32 throws a
                // FormatException.
                _cashKBK[param[0]] = oKBK.Code;
                return oKBK.Code;

            }

            // A miss is cached as "", so a repeated lookup of the same unknown code returns ""
            // from the cache without another fetch.
            _cashKBK[param[0]] = "";
            return "";

        }

        /// <summary>
        /// Проверяет по кодировочному справочнику
        /// </summary>
        /// <param name="arg">(в первом аргументе код, во втором проверочный справочник</param>
        public object CheckByDict(string arg)
        {
            // By the code below, param[0] is used as the dictionary code and param[1] as the value
            // searched in it; with no second argument null is returned, not "".
            var param = GetArgs(arg, replaceValueCell: true);
            //если второго аргумета нет. Не проверяем
            if (param.Count() < 2 || String.IsNullOrWhiteSpace(param[1]))
                return null;

            // GetDictElement is tried first; any non-blank element counts as found and skips the
            // dictionary container.
            string val = GetDictElement(param[0], param[1]);
            if (!String.IsNullOrWhiteSpace(val))
                return "1";

            var dictCode = param[0].Trim('#');
            // The dictionary named by param[0], with '#' trimmed, is registered for this report
            // from the main template root if absent; the template file is loaded on every call
            // that reaches here, even when registration is skipped.
            var oXdoc = XDocument.Load(RepPar.MainTemplate);
            if (!B2DictionaryContainer.Instance.IfExistDict(dictCode, _reportId))
                B2DictionaryContainer.Instance.Register(dictCode, oXdoc.Root, _reportId);

            // A miss gives null rather than "", while a hit in either lookup gives "1".
            if (B2DictionaryContainer.Instance.IfExistsCode(dictCode, _reportId, param[1].Trim('#')))
                return "1";

            return null;
        }

        /// <summary>
        /// Проверяет код кбк по списку
        /// </summary>
        /// <param name="arg">КБК из поля, строка проверяемых КБК</param>
        /// <returns>Код КБК найденный в списке, пустую строку если не найден</returns>
        public object CheckKbk(string arg)
        {
            // param[0] goes through GetKbkByCode, so kbk is the resolved classification code or ""
            // for a blank or unknown code.
            var param = GetArgs(arg, replaceValueCell: true);
            var kbk = GetKbkByCode(param[0]);

            // With no list given, the resolved code is returned unchecked, including "".
            if (param.Count() < 2 || String.IsNullOrWhiteSpace(param[1]))
                return kbk;

            // Every '#' is dropped and the list split on commas with exact matching: "#111,222#"
            // gives {"111","222"}, while "111, 222" gives " 222", which would not match "222".
            if (param[1].Replace("#", "").Split(',').ToList().Contains(kbk))
                return kbk;

            return "";
        }

        //Проверить наличие кода ОКАТО
        public object CheckOkato(string arg)
        {
            // Returns "1" when the data portal returns an NsiOkatoInfo for the code, otherwise "".
            var param = GetArgs(arg, replaceValueCell: true);
            var okato = Csla.DataPortal.Fetch<NsiOkatoInfo>(param[0]);
            if (okato == null)
                return "";

            return "1";
        }
       
        #endregion

        #region Функции справочников
        
        /// <summary>
        /// Возвращает список значений колонок в словаре
        /// </summary>
        /// <param name="arg">словарь, список колонок через запятую</param>
        public object ListDict(string arg)
        {
            // param[0] names the dictionary and the remaining arguments name the columns; with
            // only the dictionary given, GetRange yields an empty column list.
            var param = GetArgs(arg, replaceValueCell: true);
            var cols = new List<string>(param.ListValue().GetRange(1, param.Count() - 1));
            var code = param[0].Trim('#');

            //<--если не инициализирован словарь
            var oXdoc = XDocument.Load(RepPar.MainTemplate);
            // Registration from the main template root happens once per report and dictionary, so
            // GetDictionary below can find it.
            if (!B2DictionaryContainer.Instance.IfExistDict(code, _reportId))
                B2DictionaryContainer.Instance.Register(code, oXdoc.Root, _reportId);

            var dict = B2DictionaryContainer.Instance.GetDictionary(_reportId, code);
            var oList = new B2List();
            // Each dictionary row yields one list row, including an empty row when none of its
            // columns are requested.
            foreach (var row in dict.DataSource)
            {
                var rowList = new B2ListRowCell();
                var collRow = row.Value.Columns;
                // Cells are added unnamed in the row's own column order, not the requested order:
                // requesting "B,A" on a row with columns A,B gives A then B.
                foreach (var cell in collRow.Where(c => cols.Contains(c.Name)))
                    rowList.AddCell("", cell.Value);

                oList.AddRow(rowList);
            }

            return oList;
        }

        #endregion

        #region Функции динамики

        /// <summary>
        /// Возвращает максимальное значение из динамической таблицы для ключа
        /// </summary>
        public object DynamicMax(string arg)
        {
            // An empty argument returns null.
            if (String.IsNullOrEmpty(arg))
                return null;

            // NN and XXX placeholders are removed before Dc is asked how the table repeats.
            var key = CellKey.RemoveNNXXX(arg).Trim('#');
            B2Dynamic oSelDinT = null;
            if (!Dc.IsDynamic(_reportId, key))
                return null;

            // Rows repeating only: the row list on sheet "0"; sheets repeating only: the sheet
            // list; both: the row list for the current sheet _numSheet.
            if (!Dc.IsDynamicSheet(_reportId, key) && Dc.IsDynamicRow(_reportId, key))
                oSelDinT = Dc.GetElement(_reportId, key, key, "0");
            else if (Dc.IsDynamicSheet(_reportId, key) && !Dc.IsDynamicRow(_reportId, key))
                oSelDinT = Dc.GetElement(_reportId, key, null, "0");
            else if (Dc.IsDynamicSheet(_reportId, key) && Dc.IsDynamicRow(_reportId, key))
                oSelDinT = Dc.GetElement(_reportId, key, key, _numSheet.ToString());

            // A key Dc reports as dynamic but with no matching element still returns null.
            if (oSelDinT == null)
                return null;
            
            // Each dynamic index is read on the current sheet and only values IsDigitalString
            // accepts are kept; values "3", "" and "12" give 12.
            var dynamicsList = oSelDinT.DynamicList
                .Select(m => Kb.GetValue2(key, _numSheet, m.Value))
                .Where(w => RENBERIO.SysLib.Stable.IsDigitalString(w));

            // The maximum is returned as an int, while the case with no numeric value returns the
            // string "0".
            if (dynamicsList.Any())
                return dynamicsList.Max(m => Convert.ToInt32(m));

            return "0";
        }

        /// <summary>
        /// Вытаскиваем всю динамическую таблицу задаем значения ключам
        /// </summary>        
        public object SetKeyDynamic(string arg)
        {
            // Arguments are mode, target key and value; fewer than three returns null.
            var param = GetArgs(arg);
            if (param.Count() < 3)
                return null;

            // The value is evaluated once, and that result is written to every target cell and
            // returned.
            string val = GetVal(param[2], true, argType: param[(short)2].ArgType);
            // Mode "0" sets only the given key, through SetKey with "key;value".
            if (param[0] == "0")
                SetKey(param[1] + ";" + param[2]);
            else if (param[0] == "1")
            {
                // Mode "1": for each sheet number in the table's dynamic sheet list, the key is
                // rebuilt for that sheet and the value stored.
                var dynamic = B2DynamicContainer.Instance.GetElement(_reportId, CellKey.GetTemplateCode(param[1]), null, "0");
                if (dynamic != null)
                {
                    var toInt = dynamic.DynamicList.Values.ToList();                    
                    foreach (int i in toInt)
                    {
                        var cell = CellKey.ConvertCellNumber(param[1], null, i);
                        Kb.SetValue(cell, val, false);
                    }
                }
            }
            else if (param[0] == "2")
            {
                // Mode "2": each dynamic row number of the key's row on the current sheet receives
                // the value.
                var dynamic = B2DynamicContainer.Instance.GetElement(_reportId, CellKey.GetTemplateCode(param[1]), CellKey.GetRowCode(param[1]), _numSheet.ToString());
                if (dynamic != null)
                {
                    var toInt = dynamic.DynamicList.Values.ToList();
                    foreach (int i in toInt)
                    {
                        var cell = CellKey.ConvertCellNumber(param[1], null, _numSheet, i);
                        Kb.SetValue(cell, val, false);
                    }
                }
            }
            else if (param[0] == "3")
            {
                // Mode "3": for each dynamic sheet, that sheet's own row list is read, so every
                // listed row of every sheet is written; sheets without a row element are skipped.
                var dynamic = B2DynamicContainer.Instance.GetElement(_reportId, CellKey.GetTemplateCode(param[1]), null, "0");
                if (dynamic != null)
                {
                    var toInt = dynamic.DynamicList.Values.ToList();
                    foreach (int s in toInt)
                    {
                        var dynamicRow = B2DynamicContainer.Instance.GetElement(_reportId, CellKey.GetTemplateCode(param[1]), CellKey.GetRowCode(param[1]), s.ToString());
                        if (dynamicRow != null)
                            foreach (var di in dynamicRow.DynamicList)
                            {
                                var cell = CellKey.ConvertCellNumber(param[1], null, s, di.Value);
                                Kb.SetValue(cell, val, false);
                            }
                    }
                }
            }
            // Any other mode writes nothing but still returns the evaluated value.
            return val;
        }

        //Сравнение значений ключей динамической таблицы(таблица должна быть двумерная: и уточнения, и корректировки)
        public object TableCompUtoch(string arg)
        {
            // Matches the current report's dynamic sheets to those of the report from the
            // FROMUTOCH parsing class by the identifier in the first key, then compares the other
            // argument keys sheet by sheet.
            var resultList = new B2List();

            var param = GetArgs(arg);

            // Runs only with at least one argument and a non-zero CorrectionNumber; otherwise
            // null.
            if (param.Count() == 0 || RepPar.CorrectionNumber == 0)
                return null;

            //выбираем список уточнений из сл.периода
            var parsingClass = Parent.GetParsingClass("FROMUTOCH", null, false);
            if (parsingClass == null)
                return null;

            var repParU = parsingClass.RepPar;
            var kbU = B2KeyBindingContainer.GetContainer(repParU.ReportId, -1);

            //находим шаблон первого ключа
            var templateKey = CellKey.GetTemplate(param[0]);
            // Both reports need a dynamic sheet list for the first key's template, or the result
            // is null.
            var dyn = Dc.GetElement(_reportId, templateKey, null, "0");

            //список уточнений в сл.периода
            var dynUtoch = B2DynamicContainer.Instance.GetElement(repParU.ReportId, templateKey, null, "0");

            if (dyn == null || dynUtoch == null)
                return null;

            var tName = CellKey.GetTemplate(param[0]);

            var curUtoch = new Dictionary<string, string>();
            // Maps each current sheet's identifier cell key to its value.
            foreach (var item in dyn.DynamicList)
            {
                var key = CellKey.ConvertCellNumber(tName, null, item.Value, -1);
                var uRef = Kb.GetValue(key);
                // A blank identifier becomes a fresh GUID, so that sheet matches nothing in the
                // other report and is listed as current-only.
                if (String.IsNullOrEmpty(uRef))
                    uRef = Guid.NewGuid().ToString();

                curUtoch[key] = uRef;
            }

            //создаем список уточнений в сл.периоде: номер листа/код уточнения            
            var utochDyn = kbU.GetValues(CellKey.ConvertCellNumber(tName, null, -1, -1));

            // Result rows hold cell "1" status, "2" position in the current sheet list, "3"
            // position in the other list, and "4" the first differing key; utochDyn holds the
            // other report's identifier values by cell key.
            int i = 0;
            //циклом по списку уточнений за сл.период, выводим (Уточнений нет/Значения не совпадают(указываем ключ)/Добавлен ключ)
            foreach (var utochel in utochDyn)
            {
                // Status "3" marks identifiers found only in the other report; cell "3" gets the
                // counter i: for i = 0, "0".Trim('0') is "", padded back to "0".
                if (curUtoch.ContainsValue(utochel.Value)) continue;
                var row = new B2ListRowCell();
                row.AddCell("1", "3");
                row.AddCell("2", "");
                row.AddCell("3", i.ToString().Trim('0').PadLeft(1, '0'));
                row.AddCell("4", "");
                resultList.AddRow(row);
                i++;
            }

            //циклом по общим уточнениям
            foreach (var utoch in utochDyn.Where(utoch => curUtoch.ContainsValue(utoch.Value)))
            {
                // For shared identifiers the first current sheet holding that value is taken, so
                // duplicate identifiers all pair with that first sheet.
                var delItem = curUtoch.FirstOrDefault(v => v.Value == utoch.Value);
                // Both sheet numbers are parsed from their keys so each property is read on its
                // own sheet in each report.
                var unum = Convert.ToInt32(CellKey.GetSheet_N(delItem.Key));

                var unumU = Convert.ToInt32(CellKey.GetSheet_N(utoch.Key));
                int j = 1;
                bool b = false;
                //циклом по свойствам в уточнении
                foreach (var sv in param.ListValue().GetRange(1, param.Count() - 1))
                {
                    // A missing value counts as "" on either side.
                    var val = Kb.GetValue(CellKey.ConvertCellNumber(sv, null, unum)) ?? "";
                    var valU = kbU.GetValue(CellKey.ConvertCellNumber(sv, null, unumU)) ?? "";

                    if (val != valU)
                    {
                        decimal t1, t2;
                        // Differing texts still match when both parse as equal decimals in the
                        // client culture, such as "5" and "05"; any other difference stops the
                        // loop.
                        if (!Decimal.TryParse(val, NumberStyles.Any, B2Culture.ClientCulture, out t1) ||
                            !Decimal.TryParse(valU, NumberStyles.Any, B2Culture.ClientCulture, out t2) || (t1 != t2))
                        {
                            b = true;
                            break;
                        }
                    }
                    // j advances only after a matching property, so after a break param[j] is the
                    // differing key: the first property is param[1] with j = 1.
                    j++;
                }
                //записываем изменения
                var row = new B2ListRowCell();
                // Status "1" means some property differs, "0" that all match.
                row.AddCell("1", b ? "1" : "0");
                // Positions are zero-based list indexes: a sheet list [2,5,8] with unum 5 gives
                // "1".
                row.AddCell("2", dyn.DynamicList.Values.ToList().IndexOf(unum).ToString().PadLeft(1, '0'));
                // The position is looked up with the later period's sheet number unumU;
                // IndexOf gives -1 when the number is absent, which prints as "-1".
                row.AddCell("3", dynUtoch.DynamicList.Values.ToList().IndexOf(unumU).ToString().PadLeft(1, '0'));
                row.AddCell("4", b ? param[j] : "");
                resultList.AddRow(row);
            }

            //циклом по уточнениям этого периода
            i = 0;
            // Status "2" marks current sheets whose identifier is absent from the other report;
            // only the current position is filled.
            foreach (var utoch in curUtoch)
            {
                if (utochDyn.ContainsValue(utoch.Value)) continue;
                var row = new B2ListRowCell();
                // The sheet number comes from the first key holding this identifier.
                var u = Convert.ToInt32(CellKey.GetSheet_N(curUtoch.FirstOrDefault(v => v.Value == utoch.Value).Key));
                row.AddCell("1", "2");
                row.AddCell("2", dyn.DynamicList.Values.ToList().IndexOf(u).ToString().PadLeft(1, '0'));
                row.AddCell("3", "");
                row.AddCell("4", "");
                resultList.AddRow(row);
                i++;
            }

            // Rows come out grouped: other-only first, then shared, then current-only.
            return resultList;
        }

        #endregion

        #region OfKey

        /// <summary>
        /// Returns the zero-based position of the current cell's dynamic sheet or row number in its
        /// dynamic list, or -1 when it is absent.
        /// </summary>
        public object OfKey(string arg)
        {
            int dynamic;
            var param = GetArgs(arg);
            List<int> lsKeys;
            // "#nn", "#NN" or "NN" selects sheet mode, reading the sheet digits after the fixed
            // key part; any other argument selects row mode.
            if (param[0] == "#nn" || param[0] == "#NN" || param[0] == "NN")
            {
                lsKeys = Dc.GetListElement(_reportId, _cell, null, null);
                dynamic = Convert.ToInt16(_cell.Substring(CellKey.KeyLengthOld, CellKey.KeyLengthDynamicShet));
            }
            else
            {
                // Row mode uses the row list of the cell's template on its own sheet and the row
                // digits after the sheet digits.
                lsKeys = Dc.GetListElement(_reportId, CellKey.GetTemplate(_cell), CellKey.GetTemplate(_cell), Convert.ToInt32(CellKey.GetSheet_N(_cell)).ToString());
                dynamic = Convert.ToInt16(_cell.Substring(CellKey.KeyLengthOld + CellKey.KeyLengthDynamicShet, CellKey.KeyLengthDynamicRow));
            }

            // A sheet list [3,7,9] with the cell on sheet 7 gives 1.
            return lsKeys.FindIndex(e => e == dynamic);
        }

        #endregion

        #region Проверка на не пустоту

        // Для динамических строк и таблиц функции при отстуствии ключа, но при наличии динамики на листе, на листе, в строке возвращают значения с учетом последнего листа и строки
        //OrderNum первым параметром задается строго последний лист, к которому обращаемся
        //OrderNum вторым параметром задается строго строка. Вторым предится параметр, так как его легче всего определить по задаваемому уточнению

        /// <summary>
        /// Проверяем, есть ли в строке заполненные ячейки
        /// </summary>
        public object IfExistRow(string arg)
        {
            // Arguments are the key to test, the result when filled cells exist and the result
            // when none do.
            int iSheet = 0;
            var param = GetArgs(arg, "000");
            // param[0] is reset to the raw first argument without '#', so NN and XXX placeholders
            // survive argument evaluation.
            param[0] = arg.Trim('(').Trim(')').Split(';')[0].Trim('#');
            // With only two arguments a null third is added, so the not-found branch can still
            // evaluate param[2].
            if (param.Count() == 2)
                param.Add(null, ArgTypeEnum.All);

            int nrow = 0;

            // проверка есть ли динамика на листе и присутствует ли обращение в обычном формате
            // Нужно чтобы нормно происходило формирование ключа NNXXXXXXXXXXXXXXXXXXXXXXX
            var code = param[0];
            // A dynamic sheet takes its number from the current cell, or 0 without one, and NN
            // becomes 00; otherwise the two digits after the table code are the sheet.
            if (Dc.IsDynamicSheet(_reportId, code))
            {
                iSheet = !String.IsNullOrWhiteSpace(Cell) ? Convert.ToInt32(Cell.Substring(CellKey.KeyLengthOld, CellKey.KeyLengthDynamicShet)) : 0;
                code = code.Replace("NN", "00");

                // When _orderNums[0] is set and the current cell's first two key characters
                // differ, the sheet is taken by position: list [4,6,9] with _orderNums[0] = 2
                // gives 9, and a two-sheet list returns the not-found result.
                if (_orderNums != null && !String.IsNullOrWhiteSpace(_cell) &&
                    _orderNums[0].HasValue && _orderNums[0].Value != -1 && _cell.Substring(0, 2) != code.Substring(0, 2))
                {
                    var listRow = Dc.GetElement(_reportId, code.PadRight(12, '0'), null, "0");
                    if (listRow != null && listRow.DynamicList.Count > _orderNums[0].Value)
                        iSheet = listRow.DynamicList[_orderNums[0].Value];
                    else
                        return GetVal(param[2], true, argType: param[(short)2].ArgType);
                }
            }
            else
                iSheet = Convert.ToInt32(code.Substring(2, 2).Replace("NN", "00"));


            // Проверка на динамические строки
            if (code.Length > 6 && Dc.IsDynamicRow(_reportId, code))
            {
                // Проверка на динамику строк с сокращенным ключом
                if (code.Length == 7)
                {
                    // A seven-character key names a dynamic row without a number and is treated as
                    // XXX, the current row.
                    code += "XXX";
                    param[0] = param[0] + "XXX";
                }

                // From position 7 the key holds the row: XXX takes the current cell's row (0
                // without a cell), and three digits give it explicitly.
                var text = code.Substring(7);
                if (text.Substring(0, 3) == "XXX")
                {
                    nrow = !String.IsNullOrWhiteSpace(Cell)
                        ? Convert.ToInt32(Cell.Substring(CellKey.KeyLengthOld + CellKey.KeyLengthDynamicShet,
                            CellKey.KeyLengthDynamicRow))
                        : 0;
                    code = code.Replace("XXX", "000");
                }
                else
                    nrow = Convert.ToInt32(text.Substring(0, 3));

                // _orderNums[1] overrides the row in the same way, by position in this row's list
                // on the chosen sheet, when the current cell's first seven characters differ; too
                // short a list returns the not-found result.
                if (_orderNums != null && !String.IsNullOrWhiteSpace(_cell) && _orderNums[1].HasValue && _orderNums[1].Value != -1 &&
                    _cell.Substring(0, 7) != code.Substring(0, 7))
                {
                    var listRow = Dc.GetElement(_reportId, code.PadRight(12, '0'), code.PadRight(12, '0'), iSheet.ToString());
                    if (listRow != null && listRow.DynamicList.Count > _orderNums[1].Value)
                        nrow = listRow.DynamicList[_orderNums[1].Value];
                    else
                        return GetVal(param[2], true, argType: param[(short)2].ArgType);
                }

            }

            //Для групповых расчетов пропускаем проверку XXX
            if (param[0].Contains("XXX"))
            {
                // An XXX key outside a group-row calculation is cut to seven characters, and the
                // test below then ignores row numbers across the whole dynamic row.
                if (Parent.Checkup == null || String.IsNullOrWhiteSpace(Parent.Checkup.GroupRowKey))
                    code = code.Substring(0, 7);
            }

            // A cell counts as filled when its template starts with the code, it is on the chosen
            // sheet and row, and its value is non-blank, not deleted and differs from the template
            // value.
            var rez = Kb.Bindings.Any(b => 
                            b.Value.KeyTemplate.StartsWith(code) 
                            && b.Value.SheetNumber == iSheet 
                            && (b.Value.RowNumber == nrow || code.Length <= 7) 
                            && !String.IsNullOrWhiteSpace(b.Value.Value)
                            && !b.Value.IsDeleted
                            && (b.Value.Value ?? "") != (b.Value.TemplateValue ?? ""));

            // если записи не нашлись
            if (!rez)
                return GetVal(param[2], true, argType: param[(short)2].ArgType);

            // если записи все-таки нашлись
            return GetVal(param[1], true, argType: param[(short)1].ArgType);
        }

        /// <summary>
        /// Проверяем, есть ли в таблицу заполненные ячейки
        /// </summary>
        public object IfExistTable(string arg)
        {
            // Same three arguments as IfExistRow; the first two key characters select the table.
            var param = GetArgs(arg, "000", true);
            param[0] = arg.Trim('(').Trim(')').Split(';')[0].Trim('#');
            if (param.Count() == 2)
                param.Add(null, ArgTypeEnum.All);

            // проверка есть ли динамика на листе и присутствует ли обращение в обычном формате
            // Нужно чтобы нормно происходило формирование ключа NNXXXXXXXXXXXXXXXXXXXXXXX
            var code = param[0].Substring(0, 2);

            string sheet = "";
            // If the table's sheet does not repeat, any filled cell whose template starts with the
            // full key decides, with no sheet filter.
            if (!Dc.IsDynamicSheet(_reportId, code))
            {
                if (Kb.Bindings.Any(b =>
                    b.Value.KeyTemplate.StartsWith(param[0])
                    && !String.IsNullOrWhiteSpace(b.Value.Value)
                    && !b.Value.IsDeleted && (b.Value.Value ?? "") != (b.Value.TemplateValue ?? "")))
                    return GetVal(param[1], true, argType: param[(short)1].ArgType);
                return GetVal(param[2], true, argType: param[(short)2].ArgType);
            }

            // Если происходит обращение к динамическому листу
            if (param[0].Length >= 4 && !String.IsNullOrWhiteSpace(Cell))
            {
                // The sheet digits come from the key with NN replaced by the current cell's sheet
                // digits; a key shorter than four characters or no current cell leaves sheet
                // empty, so every sheet of the table is checked.
                sheet = param[0].Substring(2, 2).Replace("NN", _cell.Substring(CellKey.KeyLengthOld, CellKey.KeyLengthDynamicShet));
                // _orderNums[0] overrides the sheet by position in the table's sheet list, as in
                // IfExistRow.
                if (_orderNums != null && !String.IsNullOrWhiteSpace(_cell) && _cell != "0000000000000000000000000000" && _orderNums[0].HasValue && _orderNums[0].Value != -1 && _cell.Substring(0, 2) != code)
                {
                    var listRow = Dc.GetElement(_reportId, param[0].Substring(0, 2) + "0000000000", null, "0");
                    if (listRow != null && listRow.DynamicList.Count > _orderNums[0].Value)
                        sheet = listRow.DynamicList[_orderNums[0].Value].ToString();
                    else
                        return GetVal(param[2], true, argType: param[(short)2].ArgType);
                }
            }

            // The sheet filter applies only when a sheet was determined; filled has the same
            // meaning as in IfExistRow.
            var rez =
                Kb.Bindings.Any(b => b.Value.KeyTemplate.Substring(0, 2) == code &&
                                     (sheet == "" || b.Value.SheetNumber == Convert.ToInt32(sheet)) &&
                                     !String.IsNullOrWhiteSpace(b.Value.Value) && !b.Value.IsDeleted && (b.Value.Value ?? "") != (b.Value.TemplateValue ?? ""));

            // если записи не нашлись
            if (!rez)
                return GetVal(param[2], true, argType: param[(short)2].ArgType);

            // если записи все-таки нашлись
            return GetVal(param[1], true, argType: param[(short)1].ArgType);
        }

        /// <summary>
        /// "1" gives the current cell's position among dynamic sheets and "2" its position among
        /// dynamic rows, through OfKey; any other value or no arguments gives null.
        /// </summary>
        public object DynamicNumber(string arg)
        {
            var param = GetArgs(arg, replaceValueCell: true);
            if (param.Count() == 0)
                return null;

            if (param[0] == "1")
                return OfKey("NN");

            // "XXX" is not a sheet marker, so OfKey takes its row branch.
            if (param[0] == "2")
                return OfKey("XXX");

            return null;
        }

        #endregion
    }
}
