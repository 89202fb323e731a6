/*
 * Implements calculation functions that each take one raw argument string, mostly split by GetArgs
 * (DocumentData splits it itself), and return a value or null. Most return a value from
 * Cl.GetContextItemValue or choose between their arguments on a context value. The two alcohol
 * checks walk row lists from Dc.GetElement, read cells through keys built by
 * CellKey.ConvertCellNumber, and gather conflicts into a message string. ClearValues picks one of
 * several clearing or row-removal modes from its first argument. All of them rely on _reportId,
 * _numSheet, _numRow and RepPar, which are not declared here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Args;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using B2Grid = DrasaVex.Client.Main.ViewModel.DataGrid.B2Grid;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    /// <summary>
    /// Класс описывает функции
    /// </summary>
    public partial class B2BaseFunctions
    {
        /// <summary>
        ///     IN [4, Сейчас(),ПРОВЕРКА АДРЕСОВ] OUT [Object]
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object AlcoholicAddressCheck(string arg)
        {
            var args = GetArgs(arg, null, false);
            // Arguments are the address part count followed by triples (key column, address
            // column, name column), so at least one full triple is needed. With 7 arguments, count
            // = (7 - 1) / 3 = 2 triples; a trailing partial triple is ignored.
            if (args.Count() < 4)
            {
                return null;
            }
            List<int> dynItemList;
            var count = (args.Count() - 1) / 3;
            var err1 = "";
            var err2 = "";
            var result = "";
            // Each triple is checked on its own, because okato_address_name_list is rebuilt inside
            // this loop. The error strings keep growing across all triples.
            for (var j = 0; j < count; j++)
            {
                var dn = Dc.GetElement(_reportId, args[3*j + 1], null, "0");
                // A missing element is treated as a single row with dynamic index 0, which then
                // takes only the i == 0 branch below.
                if (dn != null)
                {
                    dynItemList = dn.DynamicList.Values.ToList();
                }
                else
                {
                    dynItemList = new List<int> {0};
                }
                var lenAddress = Convert.ToInt16(args[0]);
                var i = 0;
                var okato_address_name_list = new List<string[]>();
                foreach (int dynItem in dynItemList)
                {
                    // The first row does not read cells; it takes Kpp, Address and FullName from
                    // Cl.GetContextItemValue, so every later row is compared against those values.
                    if (i == 0)
                    {

                        var address = Cl.GetContextItemValue("Address");
                        var otAddress = "";
                        if (address != null)
                        {
                            const string separator = ",";
                            // The address is cut to its first lenAddress comma-separated parts and
                            // padded with commas up to lenAddress parts. With lenAddress 3,
                            // "a,b,c,d" becomes "a,b,c" and "a" becomes "a,,".
                            var otAddressList = address.ToString().Split(',').ToList();
                            otAddress = String.Join(separator, otAddressList.GetRange(0, Math.Min(lenAddress, (
                                                                                                 address.ToString().
                                                                                                         Split(',').
                                                                                                         Count()))));
                            while (otAddress.Split(',').Count() < lenAddress)
                                otAddress += ",";
                        }
                        // Each entry holds {key, normalized address, name, 1-based row position}.
                        // The position is what the error text reports.
                        string[] curr = {Cl.GetContextItemValue("Kpp").ToString(), otAddress, Cl.GetContextItemValue("FullName").ToString(), (i + 1).ToString()};
                        okato_address_name_list.Add(curr);
                        
                    }
                    else
                    {
                        var cellKey1 = CellKey.ConvertCellNumber(args[3 * j + 2], null, dynItem, -1);
                        var address = Kb.GetValue(cellKey1);
                        // Rows with a blank address are not recorded and not checked, but i still
                        // advances, so the reported positions keep counting them.
                        if (!string.IsNullOrWhiteSpace(address))
                        {
                            const string separator = ",";
                            var otAddressList = address.ToString().Split(',').ToList();
                            address = String.Join(separator, otAddressList.GetRange(0, Math.Min(lenAddress, (
                                                                                                 address.ToString().
                                                                                                         Split(',').
                                                                                                         Count()))));
                            while (address.Split(',').Count() < lenAddress)
                                address += ",";

                            // The address is trimmed again to exactly lenAddress parts. After the
                            // padding above, it has at least that many.
                            string[] curr = { Kb.GetValue(CellKey.ConvertCellNumber(args[3 * j + 1], null, dynItem, -1)),
                                                string.Join(",", address.Split(',').ToList().GetRange(0, lenAddress)),
                                                Kb.GetValue(CellKey.ConvertCellNumber(args[3 * j + 3], null, dynItem, -1)),
                                                (i + 1).ToString()};

                            // Rule one: the same key with a different address is an error. Each
                            // earlier matching row adds "k и n" to err1, and pairs are separated
                            // by ";".
                            if (okato_address_name_list.Any(m => m[0] == curr[0] && m[1] != curr[1]))
                            {
                                foreach (string[] item in okato_address_name_list.Where(m => m[0] == curr[0] && m[1] != curr[1]))
                                {
                                    if (!string.IsNullOrWhiteSpace(err1))
                                    {
                                        err1 += ";";
                                    }
                                    err1 += item[3] + " и " + (i + 1);
                                }
                            }

                            // Rule two: an earlier row with the same key, address and name is
                            // reported in err2 in the same "k и n" form.
                            if (okato_address_name_list.Any(m => m[0] == curr[0] && m[1] == curr[1] && m[2] == curr[2]))
                            {
                                foreach (string[] item in okato_address_name_list.Where(m => m[0] == curr[0] && m[1] == curr[1] && m[2] == curr[2]))
                                {
                                    if (!string.IsNullOrWhiteSpace(err2))
                                    {
                                        err2 += ";";
                                    }
                                    err2 += item[3] + " и " + (i + 1);
                                }
                            }

                            // The row is added after both checks, so it is only compared with rows
                            // before it.
                            okato_address_name_list.Add(curr);
                        }
                    }

                    i++;
                }
            }

            // The result is the address message, then the name message, and it is an empty string
            // when neither rule matched. It is null only for too few arguments.
            if (!string.IsNullOrWhiteSpace(err1))
            {
                result = "Не совпали адреса в табл.: " + err1 + ".";
            }

            if (!string.IsNullOrWhiteSpace(err2))
            {
                result += "Одинаковые названия в табл.: " + err2 + ".";
            }
            return result;
        }

        /// <summary>
        /// IN [5, Сейчас(), НАИМЕНОВАНИЕ АЛКОГОЛЬНОЙ ДОЛИ] OUT [Object]
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object AlcoholicName(string arg)
        {
            var args = GetArgs(arg, null, false);
            // Arguments are a mode number followed by quadruples (label, row-group code that is
            // also the key cell, document cell, name cell). With 9 arguments there are (9 - 1) / 4
            // = 2 quadruples.
            if (args.Count() < 5)
            {
                return null;
            }
            const string separator = "и";
            var count = (args.Count() - 1) / 4;
            var err = "";
            // Mode 1 only reports conflicts. Any other mode overwrites the conflicting name with
            // the first name seen.
            var execType = Convert.ToInt16(args[0]);
            List<int> dynItemList;
            for (var j = 0; j < count; j++)
            {
                var dn = Dc.GetElement(_reportId, args[4 * j + 2], null, "0");
                if (dn != null)
                {
                    dynItemList = dn.DynamicList.Values.ToList();
                }
                else
                {
                    dynItemList = new List<int> { 0 };
                }
                var i = 0;
                // The list of seen (key, document) pairs covers every outer row of one quadruple,
                // so conflicts are found across outer rows too.
                var alc_doc_key_name_list = new List<string[]>();
                foreach (int dynItem0 in dynItemList)
                {
                    // The inner rows are looked up under the same code, with the outer dynamic
                    // index as parent. An outer row with no inner element adds nothing.
                    var dn1 = Dc.GetElement(_reportId, args[4 * j + 2], args[4 * j + 2], dynItem0.ToString());
                    if (dn1 != null)
                    {
                        var dynItem1List = dn1.DynamicList.Values.ToList();
                        // j1 counts inner rows within the current outer row only, and is the
                        // 1-based line number written into the error text.
                        var j1 = 0;
                        foreach (int dynItem1 in dynItem1List)
                        {
                            var cellKey1 =
                                        CellKey.ConvertCellNumber(args[4 * j + 2], null, dynItem0, dynItem1);
                            var cellKey2 =
                                        CellKey.ConvertCellNumber(args[4 * j + 3], null, dynItem0, dynItem1);
                            var cellKey3 =
                                        CellKey.ConvertCellNumber(args[4 * j + 4], null, dynItem0, dynItem1);
                            string[] curr = {Kb.GetValue(cellKey1),
                                                Kb.GetValue(cellKey2),
                                                Kb.GetValue(cellKey3)};
                            // The first occurrence of a (value 1, value 2) pair fixes the name
                            // that later rows with the same pair are compared with.
                            if (!alc_doc_key_name_list.Any(m => m[0] == curr[0] && m[1] == curr[1]))
                            {
                                alc_doc_key_name_list.Add(curr);
                            }
                            else
                            {
                                var name = alc_doc_key_name_list.FirstOrDefault(m => m[0] == curr[0] && m[1] == curr[1]);
                                if (name[2] != curr[2])
                                {
                                    if (execType == 1)
                                    {
                                        if (!string.IsNullOrWhiteSpace(err))
                                        {
                                            err += ";";
                                        }
                                        // Each conflict adds "label:стр. n", using the label
                                        // argument of the current quadruple, with ";" between
                                        // entries.
                                        err += args[4 * j + 1] + ":стр. " + (j1 + 1);
                                    }
                                    else
                                    {
                                        // Outside mode 1 the third cell gets the first-seen name,
                                        // so all rows sharing a pair end up with one name. The
                                        // return value then stays empty.
                                        Kb.SetValue(cellKey3, name[2], false, false, false, false, false, false, true);
                                    }
                                }
                            }
                            j1++;
                        }
                    }

                    i++;
                }
            }

            return err;
        }

        /// <summary>
        /// IN [2, ЕСЛИ(Код;'795400','000680');Код;'664200') OUT Object
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object IsEnable(string arg)
        {
            return null;
        }

        /// <summary>
        /// IN [2, ОчиститьЗначения(1;ключ) OUT Object
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object ClearValues(string arg)
        {
            var args = GetArgs(arg, null, false);
            if(args.Count() < 2)
            {
                return "<none>";
            }

            // This common step runs before the mode branches. Mode "0" clears every binding, and
            // modes "1" and "3" clear every binding whose key starts with args[1]. ToList takes a
            // snapshot, so SetValue runs over a fixed list rather than the live Bindings sequence.
            Kb.Bindings.Where(a => args[0] == "0" || ((args[0] == "1" || args[0] == "3") && a.Key.StartsWith(args[1]))).ToList().ForEach(
                a => Kb.SetValue(a.Key, null, false, false, false, true, false, false, true)
            );

            // Mode 2 clears one column in the grids of the current report, and only in grids that
            // have a column whose ColKey equals args[1].
            if (args[0] == "2") // Очистка гридов
            {
                foreach (var grid in B2BindingContainer.Instance.Bindings.Where(r => r.ReportId == RepPar.ReportId && r.B2ControlType == ControlTypeEnum.DataGrid))
                {
                    var dataGrid = grid.B2Control as B2Grid;
                    var columns = dataGrid.Columns;
                    if (columns.Any(c => c.ColKey == args[1]))
                    {
                        // Rows are matched by the first 8 characters of the key, so args[1] must
                        // have at least 8 characters or Substring throws. Cells are then matched
                        // on the full key template.
                        var code = args[1].Substring(0, 8);
                        foreach (var row in dataGrid.DataSource.Rows.Where(r => r.Value.RowTemplate.StartsWith(code)))
                        {
                            var cols = row.Value.Columns;
                            foreach (var cell in cols.Where(c => !string.IsNullOrWhiteSpace(c.Key) && c.KeyTemplate == args[1]))
                            {
                                Kb.SetValue(cell.Key, null, false, false, false, true, false, false, true);
                            }
                        }
                    }
                }
            }
            else if (args[0] == "3") // Удаление всех строк, кроме нулевой
            {
                // Mode 3 removes row bindings by the first two characters of the key. With "NN" in
                // the key, RemoveBinding is called once. Otherwise it is called once per binding
                // whose key starts with those two characters.
                if (args[1].Contains("NN"))
                {
                    Kb.RemoveBinding(RepPar.ReportId, args[1].Substring(0, 2), _numSheet, true);
                }
                else
                {
                    var code = args[1].Substring(0, 2);

                    foreach (var pair in Kb.Bindings.Where(b => b.Key.StartsWith(code)).ToList())
                    {
                        Kb.RemoveBinding(RepPar.ReportId, args[1].Substring(0, 2), _numSheet, true);
                    }
                }

                // Removing the row structure too needs a third argument equal to "1". Mode 3 reads
                // args[2] here, so it needs three arguments.
                if (args[2] == "1") // Если нужно удалить связи
                {
                    // A row group shown through a report-part-group binding deletes its pages
                    // through that binding. Otherwise only the sheet is dropped from the dynamic
                    // model via Dc.DeleteSheet.
                    var code = CellKey.GetTemplateCode(args[1].Substring(0, 2));
                    var bind = B2BindingContainer.Instance.GetBindingForReportPartGroup(_reportId, code);
                    if (bind != null)
                        // Если группа строк находится в таблице на основе ReportPartGroupBinging, то удаляем через него
                    {
                        bind.DeletePages(_numSheet, 1, false, false);
                    }
                    else
                        // Если группа строк находится в таблице на основе B2Grid, то нужно только удалить динамическую модель
                    {
                        Dc.DeleteSheet(_reportId, code, _numSheet);
                    }
                }
            }
            else if (args[0] == "1")
            {
                // The prefix is the first 7 characters with "NN" turned into "00"; for example
                // "ABNN123…" gives "AB00123". "NN" in the key limits clearing to the current sheet
                // (_numSheet), and "XXX" limits it to the current row (_numRow).
                var code = args[1].Substring(0, 7).Replace("NN", "00");
                foreach (var pair in Kb.Bindings.Where(
                    b => b.Key.StartsWith(code)
                                && (args[1].Contains("NN") == false || b.Value.SheetNumber == _numSheet)
                                && (args[1].Contains("XXX") == false || b.Value.RowNumber == _numRow))
                                    .ToList())
                {
                    Kb.SetValue(pair.Key, null, false, false, false, false, false, false, true);
                }
            }
            else if (args[0] == "4")
            {
                // Mode 4 clears calculated values. It first scans bindings that have a control,
                // are not deleted and hold a non-blank value.
                foreach (var pair in Kb.Bindings.Where(b => b.Value.Binding != null && b.Value.IsDeleted == false && string.IsNullOrWhiteSpace(b.Value.Value) == false))
                {
                    if (pair.Value.Binding.B2ControlType == ControlTypeEnum.ButtonEdit)
                    {
                        var t = (pair.Value.Binding as B2ButtonEditBinding).B2Control as B2ButtonEdit;
                        // A button edit is cleared only if it is calculated, editable, has a key
                        // and passes the KeyTemplate filter. Only this SetValue call passes true
                        // as its third flag.
                        if (t.IsCalculate && !t.IsReadOnly && t.KeyTemplate != "000000000000" && !string.IsNullOrWhiteSpace(t.Key))
                        {
                            Kb.SetValue(pair.Key, null, true , false , false, true, false, false, true);
                        }
                    }
                    else if (pair.Value.Binding.B2ControlType == ControlTypeEnum.DataGrid)
                    {
                        var dataGrid = (pair.Value.Binding as B2GridBinding).B2Control as B2Grid;

                        // For a grid, each non-deleted row is scanned, and only calculated,
                        // editable, keyed cells that pass the same template filter are cleared.
                        foreach (var row in dataGrid.DataSource.Rows.Where(r => r.Value.IsDeleted == false))
                        {
                            foreach (var cell in row.Value.Columns.Where(c => c.IsDeleted == false && c.IsReadOnly == false && c.IsCalculate && !string.IsNullOrWhiteSpace(c.Key) && c.KeyTemplate != "000000000000"))
                            {
                                Kb.SetValue(cell.Key, null, false, false, false, true, false, false, true);
                            }
                        }
                    }
                }

                // Then every non-deleted binding whose template has a Value formula in
                // B2FormulaList is cleared, which also reaches cells that had no value in the scan
                // above.
                foreach (var cell in Kb.Bindings.Where(c => c.Value.IsDeleted == false 
                                        && c.Value.KeyTemplate != "000000000000" 
                                        && B2FormulaList.Instance.GetFormula(_reportId, c.Value.KeyTemplate, CalculateAttributeEnum.Value) != null).ToList())
                {
                    Kb.SetValue(cell.Key, null, false, false, false, true, false, false, true);
                }
            }
            else if (args[0] == "5")
            {
                // Mode 5 empties a whole row group. A part-group binding clears it with
                // FullClearGroup; otherwise the dynamic model is trimmed by hand.
                var code = CellKey.GetTemplateCode(args[1]);
                var bind = B2BindingContainer.Instance.GetBindingForReportPartGroup(_reportId, code);
                if (bind != null)
                // Если группа строк находится в таблице на основе ReportPartGroupBinging, то удаляем через него
                {
                    bind.FullClearGroup();
                }
                else
                // Если группа строк находится в таблице на основе B2Grid, то нужно только удалить динамическую модель
                {
                    var element = Dc.GetElement(_reportId, code, null, "0");
                    if (element != null)
                    {
                        // Sheets are deleted from the highest index down to 1, so the entry at
                        // index 0 stays and only its child rows are removed next.
                        for (int i = element.DynamicList.Count - 1; i > 0; i--)
                        {
                            Dc.DeleteSheet(_reportId, code, element.DynamicList[i]);
                        }

                        Dc.DeleteChildRows(_reportId, code, element.DynamicList[0]);
                    }

                    // After trimming, every binding whose key starts with args[1] is cleared, so
                    // the remaining row is left empty.
                    foreach (var pair in Kb.Bindings.Where(b => b.Key.StartsWith(args[1])).ToList())
                    {
                        Kb.SetValue(pair.Key, null, false, false, false, false, false, false, true);
                    }
                }
            }

            // Every mode that gets this far returns null, including an unrecognised mode, after
            // the common clearing step.
            return null;
        }

        public object Accept(string arg)
        {
            return null;
        }

        /// <summary>
        /// IN [3, Сейчас(), '@Номер_месяца', 1] OUT [Object]
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object NamePeriod(string arg)
        {
            var args = GetArgs(arg);

            // Argument "0" returns the period name, followed by the two characters at index 8 of
            // the PERIODBEGIN text and a fixed suffix. Any other argument is a month offset.
            if (args[0] == "0")
            {
                var result = Cl.GetContextItemValue("PERIODNAME").ToString();
                if (Cl.GetContextItemValue("PERIODBEGIN") != null)
                {
                    result = result + " " + Cl.GetContextItemValue("PERIODBEGIN").ToString().Substring(8, 2) + "года";
                }

                return result;
            }
            else
            {
                string result;

                // PERIODBEGIN is parsed with the client culture. The result is shifted by args[0]
                // - 1 months and formatted as a full Russian month name, so "3" gives the month
                // two after the start.
                var dBegin = Convert.ToDateTime(Cl.GetContextItemValue("PERIODBEGIN"), B2Culture.ClientCulture);

                result = dBegin.AddMonths(Convert.ToInt16(args[0]) - 1).ToString("MMMM", new CultureInfo("ru-RU"));
                return result;
            }
        }

        /// <summary>
        /// IN [4, Сейчас(), ЕслиИностраннаяОрганизация, 10] = 1 : 0
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object IsInoe(string arg)
        {
            var args = GetArgs(arg, "00" );

            // Enum.Parse throws if PERIODTYPE is null or not a PeriodType name. A yearly period
            // evaluates the first argument with GetVal, and any other period the second.
            var type = (PeriodType)Enum.Parse(typeof(PeriodType), Cl.GetContextItemValue("PERIODTYPE").ToString());
            return GetVal((type == PeriodType.Year) ? args[0] : args[1]);
        }

        /// <summary>
        /// IN [4,Сейчас(),ЕслиРодитель, 10] = 1 : 0
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object IfSponsor(string arg)
        {
            var args = GetArgs(arg, "00");
            
            // The same choice is made on SUBJECTTYPE: Sponsor evaluates the first argument, any
            // other subject type the second.
            var type = (SubjectType)Enum.Parse(typeof(SubjectType), Cl.GetContextItemValue("SUBJECTTYPE").ToString());
            return GetVal((type == SubjectType.Sponsor) ? args[0] : args[1]);
        }
        
        /// <summary>
        /// ДанныеНПО() Object
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object TaxData(string arg)
        {

            // The parsed arguments are not used; the result is always the FullName value.
            var args = GetArgs(arg);
            return Cl.GetContextItemValue("FullName");
        }

        /// <summary>
        /// Функция возращает истина если вид документа имени тип "Б2", иначе ложь
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object IsB2(string arg)
        {
            // GetArgs is given "01" as its second parameter, and the method returns the second
            // parsed element.
            var args = GetArgs(arg, "01");

            return args[1];
        }

        /// <summary>
        /// Функция возращает истина если вид документа имени тип "Б2.НУЛЕВОЙ", иначе ложь
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object IsB2N(string arg)
        {
            // Here GetArgs gets "10", and the method returns the first parsed element.
            var args = GetArgs(arg, "10");

            return args[0];
        }

        /// <summary>
        /// IN [2, ЕслиБ2Веб(t1='до';t2='после') OUT [String]
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object IfB2Veb(string arg)
        {
            // The same "01" call as IsB2, returning the second parsed element.
            var args = GetArgs(arg, "01");
            return args[1];
        }

        /// <summary>
        /// Номер перерасчета/Номер корректировки
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object UpdDocNum(string arg)
        {
            var args = GetArgs(arg);

            return Cl.GetContextItemValue("UpdDocNum");
        }

        /// <summary>
        /// Текущий бланк
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object CurrentBlank(string arg)
        {
            var args = GetArgs(arg);

            return Cl.GetContextItemValue("CurrentBlank");
        }

        /// <summary>
        /// Текущий бланк первой части
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object CurrentTaxUnsp(string arg)
        {
            var args = GetArgs(arg);

            return Cl.GetContextItemValue("CurrentTaxUnsp");
        }

        /// <summary>
        /// Проверка на квартал
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object IsQuarter(string arg)
        {
            var args = GetArgs(arg);
            // The period type is compared as text with "Quarter". Any other type, including
            // null-free non-quarter values, returns the second argument.
            if (Cl.GetContextItemValue("PERIODTYPE").ToString() == "Quarter")
            {
                return args[0];
            }

            return args[1];
        }

        /// <summary>
        /// Номер месяца
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object MonthNumber(string arg)
        {
            var args = GetArgs(arg);

            // Non-monthly periods return an empty string. Otherwise the result is the two
            // characters at index 3 of the PERIODBEGIN text.
            if (Cl.GetContextItemValue("PERIODTYPE").ToString() != "Month")
            {
                return "";
            }

            return Cl.GetContextItemValue("PERIODBEGIN").ToString().Substring(3, 2);
        }

        /// <summary>
        /// ИНН
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object Inn(string arg)
        {
            var args = GetArgs(arg);

            return Cl.GetContextItemValue("Inn");
        }

        /// <summary>
        /// КПП
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object Kpp(string arg)
        {
            var args = GetArgs(arg);

            return Cl.GetContextItemValue("Kpp");
        }

        
                /// <summary>
        /// Тип отчета
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object ReportType(string arg)
        {
            var args = GetArgs(arg);

            return Cl.GetContextItemValue("ReportType");
        }

        /// <summary>
        /// Номер квартала
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object QuarterNumber(string arg)
        {
            var args = GetArgs(arg);

            // For a quarter, the two characters at index 3 of PERIODBEGIN are divided by 3,
            // truncated and increased by 1. "06" gives 6 / 3 = 2, so 3; "04" gives 1.33 truncated
            // to 1, so 2.
            if (Cl.GetContextItemValue("PERIODTYPE").ToString() != "Quarter")
            {
                return "";
            }

            return Math.Truncate( Convert.ToDecimal( Cl.GetContextItemValue("PERIODBEGIN").ToString().Substring(3, 2) ) / 3) + 1;                
        }

        /// <summary>
        /// Возвращает первый аргумент для филиала, иначе второй
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object IfBranch(string arg)
        {
            var args = GetArgs(arg);

            // Only a context value whose text is exactly "1" selects the first argument. A missing
            // value or any other text selects the second.
            if (Cl.GetContextItemValue("IfBranch") != null && Cl.GetContextItemValue("IfBranch").ToString() == "1")
            {
                return args[0];
            }

            return args[1];
        }

        /// <summary>
        /// Способ подачи
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object Delivery(string arg)
        {
            var args = GetArgs(arg);

            return Cl.GetContextItemValue("Delivery");
        }

        /// <summary>
        /// Получение данных, введенных в группу "Документ"
        /// </summary>
        /// <param name="arg">Название контекстной переменной</param>
        /// <returns></returns>
        public object DocumentData(string arg)
        {
            // All leading "(" and trailing ")" characters are stripped before splitting on ";".
            // Parameters is set as a side effect; for example "(Num;X)" sets it to "Num / X" and
            // returns the context item named "Num".
            var format = arg.Trim('(');
            arg = format.Trim(')');
            var args = arg.Split(';').ToList();
            Parameters = String.Join( " / ", args);
            return Cl.GetContextItemValue(args[0]);            
        }

        /// <summary>
        /// Возвращет ТерОКТМО плательщика
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object TaxPayerOkato(string arg)
        {
            var args = GetArgs(arg);

            return Cl.GetContextItemValue("OKATO");
        }
    }
}
