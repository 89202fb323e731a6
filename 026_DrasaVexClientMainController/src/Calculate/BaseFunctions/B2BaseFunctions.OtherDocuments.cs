namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    using B2TinChecker.Lib;
    using DevExpress.XtraEditors;
    using DrasaVex.Client.Main.Controller.Bindings;
    using DrasaVex.Client.Main.Controller.Calculate.Args;
    using DrasaVex.Client.Main.Controller.Calculate.List;
    using DrasaVex.Client.Main.Controller.UserInterface.SpecialForm;
    using DrasaVex.Core;
    using DrasaVex.Domain.Document.Command;
    using DrasaVex.Domain.NsiCountry.Command;
    using DrasaVex.Domain.Util;
    using DrasaVex.Domain.WorkDays;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    /// <summary>
    /// Базовые функции
    /// </summary>
    public partial class B2BaseFunctions
    {
        /// <summary>
        /// Распределение авансовых платежей при снятии с учета
        /// </summary>
        /// <param name="arg"> [1] - ключ даты снятия с учета
        ///     [2] - ключ КПП в динамической таблице
        ///     [3] - ключ аванса за 1кв
        ///     [4] - ключ аванса за 2кв
        ///     [5] - ключ аванса за 3кв
        ///     [6] - ключ аванса за 1кв года руководителя
        ///     [7] - ключ аванса за 2кв года руководителя
        ///     [8] - ключ аванса за 3кв года руководителя
        ///     [9] - ключ суммы строки 120
        ///     [10] - ключ суммы строки 120 года руководителя
        ///     [11] - признак отдельного расчета авансов года руководителя
        ///     [12] - колонка с признаком строки плательщика (если задана, КПП не сравнивается)</param>
        /// <returns></returns>
        public object AvansKillOp(string arg)
        {
            // Every argument is a cell key. Positions 1 to 10 are stripped with
            // CellKey.RemoveNNXXX so that they can later be bound to a row or used at row 0.
            // Position 11 is read as a cell without stripping, and position 12 is optional.
            B2ListArg arguments = GetArgs(arg, "0000000000000", false);

            //Строка плательщика
            long counter;

            string keyKpp;
            string keyKillDate;
            string key120;
            string key120Ruk;
            string keyAvans1Kv;
            string keyAvans2Kv;
            string keyAvans3Kv;
            string keyAvans1KvRuk;
            string keyAvans2KvRuk;
            string keyAvans3KvRuk;

            //Дата снятия с учета
            DateTime KillDate = DateTime.MinValue;

            //Срок уплаты 1 кв
            DateTime Srok1 = DateTime.MinValue;

            //Срок уплаты 2 кв
            DateTime Srok2 = DateTime.MinValue;

            //Срок уплаты 3 кв
            DateTime Srok3 = DateTime.MinValue;

            //Срок уплаты 1 кв года руководителя
            DateTime Srok1Ruk = DateTime.MinValue;

            //Срок уплаты 2 кв года руководителя
            DateTime Srok2Ruk = DateTime.MinValue;

            //Срок уплаты 3 кв года руководителя
            DateTime Srok3Ruk = DateTime.MinValue;

            //Суммы строки 120
            decimal Sum120Total = 0;
            decimal Sum120TotalRuk = 0;
            decimal Sum120 = 0;
            decimal Sum120Ruk = 0;

            //Авансы
            decimal Sum220 = 0;
            decimal Sum230 = 0;
            decimal Sum240 = 0;

            decimal Sum220Ruk = 0;
            decimal Sum230Ruk = 0;
            decimal Sum240Ruk = 0;

            keyKillDate = CellKey.RemoveNNXXX(arguments[1]);
            keyKpp = CellKey.RemoveNNXXX(arguments[2]);
            keyAvans1Kv = CellKey.RemoveNNXXX(arguments[3]);
            keyAvans2Kv = CellKey.RemoveNNXXX(arguments[4]);
            keyAvans3Kv = CellKey.RemoveNNXXX(arguments[5]);
            keyAvans1KvRuk = CellKey.RemoveNNXXX(arguments[6]);
            keyAvans2KvRuk = CellKey.RemoveNNXXX(arguments[7]);
            keyAvans3KvRuk = CellKey.RemoveNNXXX(arguments[8]);

            //Сумма строки 120
            key120 = CellKey.RemoveNNXXX(arguments[9]);
            key120Ruk = CellKey.RemoveNNXXX(arguments[10]);

            //Вычисляем сроки платежей
            DateTime periodEnd = Convert.ToDateTime(Cl.GetContextItemValue("PERIODEND"), B2Culture.ClientCulture);
            // Each deadline is period end plus 28 days, shifted by whole months and passed through
            // WorkDays.GetNextWorkDay. For a period ending 31.03 the unshifted dates are 28.04,
            // 28.05 and 28.06, and the manager-year dates below are 28.07, 28.08 and 28.09.
            Srok1 = WorkDays.GetNextWorkDay(periodEnd.AddDays(28));
            Srok2 = WorkDays.GetNextWorkDay(periodEnd.AddDays(28).AddMonths(1));
            Srok3 = WorkDays.GetNextWorkDay(periodEnd.AddDays(28).AddMonths(2));

            //Авансы по кварталам
            Sum220 = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Kb.GetValue2(keyAvans1Kv, 0, 0, "", false)) ? Kb.GetValue2(keyAvans1Kv, 0, 0, "", false) : "0", B2Culture.ClientCulture);
            // A blank cell counts as zero, so Convert.ToDecimal never sees an empty string.
            // Non-numeric text would still throw.
            Sum230 = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Kb.GetValue2(keyAvans2Kv, 0, 0, "", false)) ? Kb.GetValue2(keyAvans2Kv, 0, 0, "", false) : "0", B2Culture.ClientCulture);
            Sum240 = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Kb.GetValue2(keyAvans3Kv, 0, 0, "", false)) ? Kb.GetValue2(keyAvans3Kv, 0, 0, "", false) : "0", B2Culture.ClientCulture);

            // Period level "15" is the only case that computes the second, manager-year set of
            // deadlines and advances. At any other level those stay at MinValue and zero and are
            // never written.
            if (Cl.GetContextItemValue("PERIODLEVELID").ToString() == "15")
            {
                //Вычисляем сроки платежей
                Srok1Ruk = WorkDays.GetNextWorkDay(periodEnd.AddDays(28).AddMonths(3));
                Srok2Ruk = WorkDays.GetNextWorkDay(periodEnd.AddDays(28).AddMonths(4));
                Srok3Ruk = WorkDays.GetNextWorkDay(periodEnd.AddDays(28).AddMonths(5));

                // по 6 кварталам
                string keyKbkHalfYear = Kb.GetValue2(arguments[11], 0, 0, "", false);

                // When the flag cell holds anything other than blank or "0", the manager-year
                // advances are read from their own cells. Otherwise they start as copies of the
                // base advances, and the output step below then compares against those copies.
                if (!string.IsNullOrWhiteSpace(keyKbkHalfYear) && keyKbkHalfYear != "0")
                {
                    Sum220Ruk = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Kb.GetValue2(keyAvans1KvRuk, 0, 0, "", false)) ? Kb.GetValue2(keyAvans1KvRuk, 0, 0, "", false) : "0", B2Culture.ClientCulture);
                    Sum230Ruk = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Kb.GetValue2(keyAvans2KvRuk, 0, 0, "", false)) ? Kb.GetValue2(keyAvans2KvRuk, 0, 0, "", false) : "0", B2Culture.ClientCulture);
                    Sum240Ruk = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Kb.GetValue2(keyAvans3KvRuk, 0, 0, "", false)) ? Kb.GetValue2(keyAvans3KvRuk, 0, 0, "", false) : "0", B2Culture.ClientCulture);
                }
                else
                {
                    Sum220Ruk = Sum220;
                    Sum230Ruk = Sum230;
                    Sum240Ruk = Sum240;
                }
            }

            //Колонка признака строки плательщика
            string checkCond = "";
            bool checkUpCbk = false;

            // With a 13th argument, the payer row is the row whose flag column equals "1". Without
            // it, the payer row is the first row whose KPP cell equals the context value КППНП.
            if (arguments.Count() > 12)
            {
                checkUpCbk = true;
                checkCond = CellKey.RemoveNNXXX(arguments[12]);
            }

            //Поиск плательщика
            bool Fl1 = false;
            counter = -1;

            foreach (int row in Dc.GetElement(_reportId, keyKpp, null, "0").DynamicList.Values)
            {
                bool isPayerRow;
                if (checkUpCbk)
                {
                    isPayerRow = Kb.GetValue2(checkCond, row, 0, "", false) == "1";
                }
                else
                {
                    isPayerRow = Kb.GetValue2(keyKpp, row, 0, "", false) == (string)Cl.GetContextItemValue("КППНП");
                }

                if (isPayerRow)
                {
                    Sum120Total = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Kb.GetValue2(key120, row, 0, "", false)) ? Kb.GetValue2(key120, row, 0, "", false) : "0", B2Culture.ClientCulture);
                    Sum120TotalRuk = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Kb.GetValue2(key120Ruk, row, 0, "", false)) ? Kb.GetValue2(key120Ruk, row, 0, "", false) : "0", B2Culture.ClientCulture);
                    counter = row;
                    break;
                }
            }

            foreach (int row in Dc.GetElement(_reportId, keyKpp, null, "0").DynamicList.Values)
            {
                if (DateTime.TryParseExact(Kb.GetValue2(keyKillDate, row, 0, "", false), "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out KillDate))
                {
                    Fl1 = AvansKillOP(KillDate, Srok1, Srok2, Srok3, CellKey.ConvertCellNumber(key120, null, row, -1), ref Sum120Total, ref Sum120, ref Sum220, ref Sum230, ref Sum240);

                    // At level "15" the flag from the manager-year call replaces the one from the
                    // base call. The loop therefore stops on the result of the last call made for
                    // the row.
                    if (Cl.GetContextItemValue("PERIODLEVELID").ToString() == "15")
                    {
                        Fl1 = AvansKillOP(KillDate, Srok1Ruk, Srok2Ruk, Srok3Ruk, CellKey.ConvertCellNumber(key120Ruk, null, row, -1), ref Sum120TotalRuk, ref Sum120Ruk, ref Sum220Ruk, ref Sum230Ruk, ref Sum240Ruk);
                    }
                }
                // A true flag means a branch case already set the final advances, so later rows
                // are not processed.
                if (Fl1)
                {
                    break;
                }
            }

            //Вывод
            Kb.SetValue2(keyAvans1Kv, Sum220.ToString(B2Culture.ClientCulture), 0, 0, true, true, false, true, false, false, true, false);
            Kb.SetValue2(keyAvans2Kv, Sum230.ToString(B2Culture.ClientCulture), 0, 0, true, true, false, true, false, false, true, false);
            Kb.SetValue2(keyAvans3Kv, Sum240.ToString(B2Culture.ClientCulture), 0, 0, true, true, false, true, false, false, true, false);

            if (counter >= 0)
            {
                Kb.SetValue2(key120, Sum120Total.ToString(B2Culture.ClientCulture), (int)counter, 0, true, true, false, true, false, false, true, false);
            }

            if (Cl.GetContextItemValue("PERIODLEVELID").ToString() == "15")
            {
                // The manager-year advances are written only when they differ from the base ones,
                // and a value whose text is exactly "0" is written as blank. When all three match,
                // the three cells are cleared.
                if (Sum220 != Sum220Ruk || Sum230 != Sum230Ruk || Sum240 != Sum240Ruk)
                {
                    Kb.SetValue2(keyAvans1KvRuk, Sum220Ruk.ToString(B2Culture.ClientCulture) == "0" ? "" : Sum220Ruk.ToString(B2Culture.ClientCulture), 0, 0, true, true, false, true, false, false, true, false);
                    Kb.SetValue2(keyAvans2KvRuk, Sum230Ruk.ToString(B2Culture.ClientCulture) == "0" ? "" : Sum230Ruk.ToString(B2Culture.ClientCulture), 0, 0, true, true, false, true, false, false, true, false);
                    Kb.SetValue2(keyAvans3KvRuk, Sum240Ruk.ToString(B2Culture.ClientCulture) == "0" ? "" : Sum240Ruk.ToString(B2Culture.ClientCulture), 0, 0, true, true, false, true, false, false, true, false);
                }
                else
                {
                    Kb.SetValue2(keyAvans1KvRuk, "", 0, 0, true, true, false, true, false, false, true, false);
                    Kb.SetValue2(keyAvans2KvRuk, "", 0, 0, true, true, false, true, false, false, true, false);
                    Kb.SetValue2(keyAvans3KvRuk, "", 0, 0, true, true, false, true, false, false, true, false);
                }

                if (counter >= 0)
                {
                    Kb.SetValue2(key120Ruk, Sum120TotalRuk.ToString(B2Culture.ClientCulture), (int)counter, 0, true, true, false, true, false, false, true, false);
                }
            }
            // The cells written above are the result, and the returned text is a fixed marker.
            return "<none>";
        }

        private bool AvansKillOP(DateTime KillDate, DateTime Srok1, DateTime Srok2, DateTime Srok3,
       string key120, ref decimal Sum120g, ref decimal Sum120, ref decimal Sum220, ref decimal Sum230, ref decimal Sum240)
        {
            bool fl1 = false;

            // The row's amount is read fresh from the cell here. The incoming Sum120 value is
            // ignored.
            Sum120 = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Kb.GetValue(key120)) ? Kb.GetValue(key120) : "0", B2Culture.ClientCulture);
            // Date before the first deadline means the whole row amount moves. Date on or after
            // the third deadline leaves the advances untouched, writes the unchanged amount back
            // and returns false.
            if (KillDate < Srok1)
            {
                // For the IfBranch "1" context, an early deregistration zeroes all three advances
                // and the row amount.
                if (Cl.GetContextItemValue("IfBranch").ToString() == "1")
                {
                    Sum220 = 0;
                    Sum230 = 0;
                    Sum240 = 0;
                    Sum120 = 0;
                    fl1 = true; //Выход из цикла - все доплаты произведены
                }
                else
                {
                    // The amount is split into thirds with the remainder going to the third
                    // quarter. For 100 the split is 33, 33 and 34. All of it is added to the payer
                    // total and the row is zeroed.
                    Sum220 += Math.Truncate(Sum120 / 3);
                    Sum230 += Math.Truncate(Sum120 / 3);
                    Sum240 += Sum120 - (Math.Truncate(Sum120 / 3) * 2);
                    Sum120g += Sum120;
                    Sum120 = 0;
                }
            }
            else if (KillDate >= Srok3)
            {
                //Ничего не делаем - возвращаем Ложь для перехода к следующей строке
            }
            else
            {
                decimal innseSum120 = 0;
                if (KillDate >= Srok1 && KillDate < Srok2)
                {
                    // Between the first and second deadlines the row keeps one third. For 100 it
                    // keeps 33, and the other 67 is split as 33 to the second quarter and 34 to
                    // the third.
                    innseSum120 = Sum120 == 0 ? 0 : Math.Truncate(Sum120 / 3);
                    if (Cl.GetContextItemValue("IfBranch").ToString() == "1")
                    {
                        // In the branch case the first-quarter advance becomes the whole row
                        // amount and the other quarters are zeroed. The row amount itself stays
                        // unchanged.
                        Sum220 = Sum120; //Аванс за 1 кв
                        Sum230 = 0; //Аванс за 2 кв
                        Sum240 = 0; //Аванс за 3 кв
                        fl1 = true; //Выход из цикла - все доплаты произведены
                    }
                    else
                    {
                        Sum230 += Math.Truncate((Sum120 - innseSum120) / 2); //Доплачиваем за 2-й квартал
                        Sum240 += (Sum120 - innseSum120) - Math.Truncate((Sum120 - innseSum120) / 2); //Доплачиваем за 3-й квартал
                        Sum120g += (Sum120 - innseSum120);
                        Sum120 = innseSum120;
                    }
                }
                else if (KillDate >= Srok2 && KillDate < Srok3)
                {
                    // Between the second and third deadlines the row keeps two truncated thirds.
                    // For 100 it keeps 66, and 34 is added to the third quarter and to the payer
                    // total.
                    innseSum120 = Sum120 == 0 ? 0 : Math.Truncate(Sum120 / 3) * 2;
                    if (Cl.GetContextItemValue("IfBranch").ToString() == "1")
                    {
                        // In the branch case the amount is halved between the first two quarters
                        // with the remainder in the second: 101 gives 50 and 51.
                        Sum220 = Math.Truncate(Sum120 / 2); //Аванс за 1 кв
                        Sum230 = Sum120 - Math.Truncate(Sum120 / 2); //Аванс за 2 кв
                        Sum240 = 0; //Аванс за 3 кв
                        fl1 = true; //Выход из цикла - все доплаты произведены
                    }
                    else
                    {
                        Sum240 += (Sum120 - innseSum120); //Доплачиваем за 3-й квартал
                        Sum120g += (Sum120 - innseSum120);

                        Sum120 = innseSum120;
                    }
                }
            }

            // The key is already bound to the row, so row 0 and column 0 here do not redirect the
            // write. The cell is written in every case, including the untouched ones.
            Kb.SetValue2(key120, Sum120.ToString(B2Culture.ClientCulture), 0, 0, true, true, false, true, false, false, true, false);

            // False lets the caller continue with the next dated row.
            return fl1;
        }

        /// <summary>
        /// Returns null for any argument.
        /// </summary>
        public object DocPhase(string arg)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any argument.
        /// </summary>
        public object PaymentCheckCode(string arg)
        {
            return null;
        }

        /// <summary>
        /// Проверка значения текущей ячейки на допустимый диапазон или список значений
        /// </summary>
        /// <param name="arg">[0] - действие при нарушении (0 - очистить, 1 - подставить границу)
        ///                   [1] - минимум или список значений через запятую
        ///                   [2] - максимум или список значений через запятую
        ///                   [3] - текст сообщения ($0 - значение, $1 - минимум, $2 - максимум)</param>
        /// <returns></returns>
        public object Validate(string arg)
        {
            // Checks the current cell _cell. An empty value returns "" with no check, no message
            // and no change.
            B2ListArg arguments = GetArgs(arg, null, true);
            string value = Kb.GetValue(_cell);
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            //Нарушение: 1 - нижней границы, 2 - верхней границы
            int violation = 0;
            decimal number;
            DateTime date;
            // NumberStyles.None accepts only plain digits, with no sign, decimal point or group
            // separator. "-5" or "1.5" therefore goes on to the date check. A value that is
            // neither digits nor a dd.MM.yyyy date leaves violation at 0 and goes straight to the
            // message and action below.
            if (decimal.TryParse(value, NumberStyles.None, B2Culture.ClientCulture, out number))
            {
                // A list bound, meaning one containing a comma, is not converted and leaves the
                // numeric limit at 0. Single bounds go through Convert.ToDecimal without a culture
                // argument, so they use the thread's current culture.
                decimal min = string.IsNullOrEmpty(arguments[1]) || arguments[1].Contains(",") ? 0 : Convert.ToDecimal(arguments[1]);
                decimal max = string.IsNullOrEmpty(arguments[2]) || arguments[2].Contains(",") ? 0 : Convert.ToDecimal(arguments[2]);

                // A single bound is compared numerically. A comma list marks a violation when the
                // value text equals one of its items. Example: bounds "1" and "12" with value "15"
                // give violation 2, and value "7" returns "0".
                if (!string.IsNullOrEmpty(arguments[1]) && (arguments[1].Contains(",") ? arguments[1].Split(',').Any(item => item == value) : number < min))
                {
                    violation = 1;
                }
                else if (!string.IsNullOrEmpty(arguments[2]) && (arguments[2].Contains(",") ? arguments[2].Split(',').Any(item => item == value) : number > max))
                {
                    violation = 2;
                }
                else
                {
                    return "0";
                }
            }
            else if (DateTime.TryParseExact(value, "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out date))
            {
                DateTime minDate;
                DateTime maxDate;
                // A bound that fails to parse leaves DateTime.MinValue. A non-empty but unparsable
                // maximum therefore makes every date a violation 2.
                DateTime.TryParseExact(arguments[1], "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out minDate);
                DateTime.TryParseExact(arguments[2], "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out maxDate);

                if (!string.IsNullOrEmpty(arguments[1]) && (arguments[1].Contains(",") ? arguments[1].Split(',').Any(item => item == value) : date < minDate))
                {
                    violation = 1;
                }
                else if (!string.IsNullOrEmpty(arguments[2]) && (arguments[2].Contains(",") ? arguments[2].Split(',').Any(item => item == value) : date > maxDate))
                {
                    violation = 2;
                }
                else
                {
                    return "0";
                }
            }

            // The message template gets the value and both raw bound texts substituted. The
            // argument texts are used even when they are lists.
            string message = arguments[3].Replace("$0", value).Replace("$1", arguments[1]).Replace("$2", arguments[2]);

            // Action "0" clears the cell and action "1" writes the violated bound's text back. Any
            // other action leaves the cell unchanged but still shows the message.
            if (arguments[0] == "0")
            {
                Kb.SetValue(_cell, null, true, false, false, true, false, false, true);
            }
            else if (arguments[0] == "1")
            {
                // Violation 0, from unparsable input, takes the maximum's text here.
                Kb.SetValue(_cell, violation == 1 ? arguments[1] : arguments[2], true, false, false, true, false, false, true);
            }

            if (!string.IsNullOrWhiteSpace(message))
            {
                XtraMessageBox.Show(message, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // The message text is returned, so callers get "" when no message text was given.
            return message;
        }

        /// <summary>
        /// Установка значений ячеек (пары: ключ ячейки; значение)
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object SetKey(string arg)
        {
            // Arguments come in pairs of target key and value expression. Each value is evaluated
            // through GetVal before it is written.
            B2ListArg arguments = GetArgs(arg, "01010101010101010101", false);
            string value = "";
            for (int i = 0; i < arguments.Count(); i += 2)
            {
                value = GetVal(arguments[i + 1], true, arguments[(short)(i + 1)].ArgType);
                if (!string.IsNullOrEmpty(value))
                {
                    // The literal values NN and XXX, in any letter case, become the current sheet
                    // and row numbers. These come from OrderNums when it is set, otherwise from
                    // _numSheet and _numRow.
                    if (value.ToUpper() == "NN")
                    {
                        value = OrderNums == null ? _numSheet.ToString() : OrderNums[0].ToString();
                    }
                    else if (value.ToUpper() == "XXX")
                    {
                        value = OrderNums == null ? _numRow.ToString() : OrderNums[1].ToString();
                    }
                }

                // The target key is resolved for the current cell and ordering, so dynamic keys
                // land in the current sheet or row.
                string key = Kb.GetDynamicKey(arguments[i], Cell, OrderNums, _numSheet, _numRow);
                if (string.IsNullOrWhiteSpace(value))
                {
                    B2KeyBinding binding = Kb.GetBinding(key);
                    // A blank value becomes "0" for bindings flagged IsZeroValue unless their cell
                    // type is "N" or "M". Those keep the blank.
                    if (binding != null && binding.IsZeroValue && binding.CellType != "N" && binding.CellType != "M")
                    {
                        value = "0";
                    }
                }

                // Each cell is queued for refresh after it is set, so the display picks up the new
                // values.
                Kb.SetValue(key, value, false, true, false, false, false, false, true);
                Kb.AddNeedRefreshCell(key);
            }
            return null;
        }

        /// <summary>
        /// Returns null for any argument.
        /// </summary>
        public object Fine119(string arg)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty string for any argument.
        /// </summary>
        public object BredSivojKobili(string arg)
        {
            return "";
        }

        /// <summary>
        /// Вывод сообщения пользователю
        /// </summary>
        /// <param name="arg">[0] - текст или ключ сообщения
        ///                   [1] - возвращаемое значение
        ///                   [2] - ячейка для установки фокуса</param>
        /// <returns></returns>
        public object MessageText(string arg)
        {
            B2ListArg arguments = GetArgs(arg, "100", false);
            // Arguments containing "Message_" are treated as keys into
            // Parent.NestedMessageDictionary. Other text is shown as it is.
            string message = arguments[0].Contains("Message_") ? Parent.NestedMessageDictionary[arguments[0]] : arguments[0];
            // The dialog appears only for WorkMode 0 and a non-blank message. In every other case
            // the method returns null without focusing a cell.
            if (!string.IsNullOrWhiteSpace(message) && RepPar.WorkMode == 0)
            {
                WarningForm form = new WarningForm(message, false, false);
                form.ShowDialog();

                // The optional third argument names a cell to focus after the dialog closes.
                // Dynamic keys are bound to the current cell's sheet and row, and static keys are
                // converted without one.
                if (arguments.Count() > 2)
                {
                    string key = arguments[2];
                    if (IsCellKey(key))
                    {
                        if (Dc.IsDynamic(_reportId, key))
                        {
                            key = CellKey.ConvertCellNumber(key, Cell, -1, -1);
                        }
                        else
                        {
                            key = CellKey.ConvertCellNumber(key, null, -1, -1);
                        }
                        Kb.SetKeyFocus(key);
                    }
                }

                // The second argument is returned after the dialog. With a single argument the
                // result is null.
                if (arguments.Count() <= 1)
                {
                    return null;
                }
                return arguments[1];
            }
            return null;
        }

        /// <summary>
        /// Возвращает последний аргумент
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object Equal(string arg)
        {
            // A blank argument string returns null before parsing.
            if (string.IsNullOrEmpty(arg.Trim()))
            {
                return null;
            }

            B2ListArg arguments = GetArgs(arg, null, true);
            // Only the last parsed argument is returned. Earlier arguments are still parsed and
            // evaluated.
            return arguments[arguments.Count() - 1];
        }

        /// <summary>
        /// Проверка иностранного идентификационного номера налогоплательщика
        /// </summary>
        /// <param name="arg">[0] - код страны
        ///                   [1] - [4] - параметры проверки</param>
        /// <returns></returns>
        public object CheckTin(string arg)
        {
            B2ListArg arguments = GetArgs(arg, null, true);
            // Any other argument count returns null without calling the checker.
            if (arguments.Count() != 5)
            {
                return null;
            }

            string countryCode = arguments[0];
            string innFl = arguments[1];
            string innNp = arguments[2];
            string status = arguments[3];
            string getFieldResult = arguments[4];

            string errorMessage = string.Empty;
            string innCorrect = string.Empty;
            string checkDigit = string.Empty;
            string versionPpTin = string.Empty;
            string longAttrsCorrect = string.Empty;
            string shortAttrsCorrect = string.Empty;
            string longAttrsIncorrect = string.Empty;

            // Code 2 is returned with the local error text when no country code is given.
            // Otherwise the checker's own code and outputs are used.
            int returnCode = 2;
            B2TinCheckerCom checker = new B2TinCheckerCom();
            if (!string.IsNullOrWhiteSpace(countryCode))
            {
                returnCode = checker.CheckTin(
                    countryCode, innFl, innNp, status, getFieldResult,
                    out errorMessage, out innCorrect, out checkDigit, out versionPpTin, out longAttrsCorrect, out shortAttrsCorrect, out longAttrsIncorrect);
            }
            else
            {
                errorMessage = "Не указан код страны.";
            }

            // Builds a one-row list of eight cells in a fixed order: code, error, corrected
            // number, check digit, version, then the three attribute strings. Each cell key is a
            // new GUID, so consumers can only tell the cells apart by their position.
            B2List list = new B2List();
            B2ListRowCell row = new B2ListRowCell();
            row.AddCell(Guid.NewGuid().ToString(), returnCode.ToString());
            row.AddCell(Guid.NewGuid().ToString(), errorMessage);
            row.AddCell(Guid.NewGuid().ToString(), innCorrect);
            row.AddCell(Guid.NewGuid().ToString(), checkDigit);
            row.AddCell(Guid.NewGuid().ToString(), versionPpTin);
            row.AddCell(Guid.NewGuid().ToString(), longAttrsCorrect);
            row.AddCell(Guid.NewGuid().ToString(), shortAttrsCorrect);
            row.AddCell(Guid.NewGuid().ToString(), longAttrsIncorrect);
            list.Rows.Add(row);
            return list;
        }

        /// <summary>
        /// Предыдущий платежный календарь
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object FromPrevPCB(string arg)
        {
            //Для периода с начала года предыдущего нет
            if (RepPar.PeriodStart.ToString("dd.MM") == "01.01")
            {
                // Periods that start on 01.01 have no previous calendar, so the lookup is skipped.
                return null;
            }

            // Prefixes offset -1 and 0 plus the form number. ForDoc then reads the form number as
            // the state or template id paired with arg as its formula.
            return ForDoc($"-1;0;{RepPar.DocFormNum};{arg}");
        }

        //Есть предыдущий платежный календарь
        public object IfExistPrevPCB(string arg)
        {
            // Shares IfExistPrev's cached result.
            return IfExistPrev(arg);
        }

        //Поиск в платежном календаре
        public object FromPCB(string arg)
        {
            // FromPCB("X") becomes ForDoc("0;0;N;X") for form number N, so X is evaluated only if
            // the found document's TemplateID equals N.
            return ForDoc($"0;0;{RepPar.DocFormNum};{arg}");
        }

        /// <summary>
        /// Поиск в таблице данных уточняемого документа
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object FromUtoch(string arg)
        {
            //Определить формулу для оригинального отчета или для уточнения
            string[] args = arg.Split(';');
            // A nested function reference is replaced by its formula text before the mode check.
            // It is replaced in the first part, or else in the second part when there is one.
            if (args[0].StartsWith("Nfunction_"))
                args[0] = Parent.NestedFunctionsDictionary[args[0]].Formula;
            else if (args.Count() > 1 && args[1].StartsWith("Nfunction_"))
                args[1] = Parent.NestedFunctionsDictionary[args[1]].Formula;

            bool isUtochUse = false;
            // Two or more parts with a first part of "0" select the clarification formula in the
            // second part. Otherwise the first part is the formula.
            if (args.Count() > 1 && args[0] == "0")
            {
                isUtochUse = true;
            }
            // The found document id only gates the evaluation and is not passed to the parser.
            string docId = SearchUtochDocumentCommand.Execute(RepPar.DocId, isUtochUse);
            if (string.IsNullOrWhiteSpace(docId))
            {
                return null;
            }

            // A missing parser gives "" while a missing document gives null, so callers can tell
            // the two apart.
            B2Parsing pf = Parent.GetParsingClass("FROMUTOCH", null, isUtochUse);

            if (pf == null)
            {
                return "";
            }

            // For "0;F", F is evaluated against the parser built in the clarification mode.
            object value = pf.Calculate(Parent.GetFunctionText(isUtochUse ? args[1] : args[0]), _cell, _orderNums, false, false, false);
            return value;
        }

        /// <summary>
        /// Поиск в соответствующей таблице данных документа-источника
        /// </summary>
        public object FromPrevInstance(string arg)
        {
            // The parsed arguments are discarded. The whole argument string is evaluated below as
            // one formula.
            GetArgs(arg, null, false);
            // Without a source document the result is null, and without a parser it is "".
            string docId = SearchInstanceDocumentCommand.Execute(RepPar.DocId);
            if (string.IsNullOrWhiteSpace(docId))
            {
                return null;
            }

            B2Parsing pf = Parent.GetParsingClass("FROMINSTANCE", null, false);

            if (pf == null)
            {
                return "";
            }

            object value = pf.Calculate(Parent.GetFunctionText(arg), _cell, _orderNums, false, false, false);
            return value;
        }

        /// <summary>
        /// Поиск в соответствующей таблице данных другого документа
        /// </summary>
        public object ForDoc(string arg)
        {
            // Two arguments mean a parser key plus a formula. The parser's Checkup is set only for
            // the duration of the call and reset to null afterwards.
            B2ListArg arguments = GetArgs(arg, "100000000000000000", true);

            if (arguments.Count() == 2)
            {

                B2Parsing pf = Parent.GetParsingClass("FORDOC2;" + arguments[0], new List<string>(), false);

                if (pf == null)
                {
                    return "";
                }

                pf.Checkup = Parent.Checkup;
                object value2 = pf.Calculate(Parent.GetFunctionText(arguments[1].Clone().ToString()),
                    _cell, _orderNums, false, false, false);
                pf.Checkup = null;

                return value2;
            }

            // With any other count the string is parsed again with a different mask. Positions 0
            // and 1 then form the parser key, and positions from 2 alternate between state ids and
            // formulas.
            arguments = GetArgs(arg, "110000000000000000", false);

            //Упаковать идентификаторы состояний StateID во множество
            List<string> stateSet = new List<string>();

            // All state ids, with comma lists split, are collected so that the parser can be
            // created for any of them.
            for (int i = 2; i < arguments.Count(); i = i + 2)
            {
                if (!string.IsNullOrWhiteSpace(arguments[i]))
                {
                    if (arguments[i].IndexOf(",", StringComparison.Ordinal) != -1)
                    {
                        foreach (string item in arguments[i].Split(','))
                        {
                            stateSet.Add(item);
                        }
                    }
                    else
                    {
                        stateSet.Add(arguments[i]);
                    }
                }
            }

            //Создать парсинг и получить из документа данных значение
            B2Parsing parsing = Parent.GetParsingClass($"FORDOC;{arguments[0]};{arguments[1]}", stateSet, false);

            if (parsing != null)
            {

                for (int i = 2; i < arguments.Count(); i = i + 2)
                {
                    // A single id must equal TemplateID, and a comma list must contain it. The
                    // first matching pair's formula is evaluated and returned.
                    if (arguments[i] == parsing.TemplateID && arguments[i].IndexOf(',') == -1 || arguments[i].IndexOf(',') != -1 && arguments[i].Split(',').Contains(parsing.TemplateID))
                    {
                        parsing.Checkup = Parent.Checkup;
                        object value2 = parsing.Calculate(Parent.GetFunctionText(arguments[i + 1].Clone().ToString()),
                            _cell, _orderNums, false, false, false);
                        parsing.Checkup = null;

                        return value2;
                    }
                }
            }

            // When nothing matched, arguments[3] is the first formula. If it is a list function an
            // empty list is returned so list consumers still get a list, and otherwise the result
            // is null.
            if (B2BaseFunctionList.IsListFunction(Parent.GetFunctionText(arguments[3].Clone().ToString())))
            {
                return new B2List();
            }

            return null;
        }

        //Поиск документа
        public object IfExistDoc(string arg)
        {
            // The first two arguments identify the document, and the other two are the found and
            // not-found expressions.
            var arguments = GetArgs(arg, "1100", true);

            // A non-blank id selects the third argument. Otherwise the optional fourth is used, or
            // null without it.
            var key = Parent.GetDocId("IFEXISTDOC;" + arguments[0] + ";" + arguments[1]);
            if (!string.IsNullOrWhiteSpace(key))
            {
                return GetAllValue(arguments[2], true, arguments[(short)2].ArgType);
            }

            if (arguments.Count() > 3)
            {
                return GetAllValue(arguments[3], true, arguments[(short)3].ArgType);
            }

            return null;
        }

        /// <summary>
        /// Есть предыдущий документ
        /// </summary>
        public object IfExistPrev(string arg)
        {
            // Argument 0 is evaluated when a previous document exists and argument 1 when it does
            // not.
            B2ListArg arguments = GetArgs(arg, "00", true);

            // After the first call the cached flag is used, so later calls never query the
            // document again for this instance.
            if (_ifExistPrev.HasValue)
            {
                if (_ifExistPrev.Value)
                {
                    return GetAllValue(arguments[0], true, arguments[(short)0].ArgType);
                }

                return GetAllValue(arguments[1], true, arguments[(short)1].ArgType);
            }

            // The lookup uses the context value PERIODBEGIN, and a found id is kept in _idDocPrev.
            string value = Parent.GetDocId("IFEXISTPREV;" + Cl.GetContextItemValue("PERIODBEGIN"));
            if (!string.IsNullOrWhiteSpace(value))
            {
                _ifExistPrev = true;
                _idDocPrev = value;
                return GetAllValue(arguments[0], true, arguments[(short)0].ArgType);
            }

            // A failed lookup is cached too, so the not-found branch is taken on later calls
            // without querying again.
            _ifExistPrev = false;
            return GetAllValue(arguments[1], true, arguments[(short)1].ArgType);
        }

        /// <summary>
        /// Ключ документа
        /// </summary>
        public object DocKey(string arg)
        {
            B2ListArg arguments = GetArgs(arg, null, false);

            string docId = string.Empty;
            // The unique key and document id are passed by reference, but any values the command
            // puts back are not used.
            string unicKey = arguments[1];

            // The third argument's cell key is bound to the current sheet and row before it is
            // handed to the command.
            return DocKeyCommand.Execute(RepPar.DocId, RepPar.ReportStreamId, RepPar.PeriodId,
                                          RepPar.DocFormId,
                "DOCKEY;" + arguments[0],
                CellKey.ConvertCellNumber(arguments[2], null, _numSheet, _numRow),
                ref unicKey,
                ref docId,
                RepPar.TaxPayerId);
        }

        /// <summary>
        /// Ячейка в предыдущем документе для определенного состояния
        /// </summary>
        public object CellPrev(string arg)
        {
            B2ListArg arguments = GetArgs(arg, "11", true);

            string docId = string.Empty;
            string stateId = string.Empty;
            // A failed search returns null. On success the command fills in the found document's
            // id and its state id.
            if (!SearchDocumentCommand.Execute(RepPar.DocId, RepPar.ReportStreamId, RepPar.PeriodId, RepPar.DocFormId,
                "CELLPREV;" + arguments[0] + ";" + arguments[1], ref stateId, ref docId, RepPar.TaxPayerId, null))
            {
                return null;
            }

            // From position 2, pairs of state id and cell key are checked. The first pair whose
            // state equals the found state reads that cell from the found document.
            for (int i = 2; i < arguments.Count(); i = i + 2)
            {
                if (arguments[i] == stateId)
                {
                    // The cell key is bound to the current sheet and row before the read.
                    return DocKeyCommand.Execute(docId, CellKey.ConvertCellNumber_Calc(arguments[i + 1], _numSheet, _numRow));
                }
            }

            return null;
        }

        /// <summary>
        /// Поиск в справочнике стран мира значения поля по заданному значению реквизита
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object CountryData(string arg)
        {
            B2ListArg arguments = GetArgs(arg, "010", true);

            // All three arguments must be present and non-blank, otherwise null is returned
            // without a lookup.
            if (arguments.Count() < 3 || string.IsNullOrWhiteSpace(arguments[0]) || string.IsNullOrWhiteSpace(arguments[1]) || string.IsNullOrWhiteSpace(arguments[2]))
            {
                return null;
            }

            return GetFieldCommand.Execute(arguments[0], arguments[1], arguments[2]);
        }

        /// <summary>
        /// Расшифровка кода справочника из шаблона
        /// </summary>
        /// <param name="dictName">Имя справочника</param>
        /// <param name="dictCode">Код справочника</param>
        /// <param name="numCol">Номер колонки</param>
        /// <returns></returns>
        public string GetTemplateDictElement(string dictName, string dictCode, int numCol = -1)
        {
            // Surrounding '#' characters are removed from both the dictionary name and the code.
            var dict = dictName.Trim('#');
            // The template file is loaded on every call, even when the dictionary is already
            // registered.
            XElement templateInfo = XDocument.Load(RepPar.MainTemplate).Root;
            // The dictionary is registered once per report id from the template, and later calls
            // read the registered copy.
            if (!B2DictionaryContainer.Instance.IfExistDict(dict, _reportId))
            {
                B2DictionaryContainer.Instance.Register(dict, templateInfo, _reportId, null);
            }

            return B2DictionaryContainer.Instance.GetValue(dict, _reportId, dictCode.Trim('#'), numCol);
        }

        /// <summary>
        /// Расшифровка кода справочника
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object GetDictName(string arg)
        {
            // The dictionary name and code are required. An optional third argument gives the
            // column number.
            B2ListArg arguments = GetArgs(arg, "011", true);

            if (arguments.Count() < 2 || string.IsNullOrWhiteSpace(arguments[0]) || string.IsNullOrWhiteSpace(arguments[1]))
            {
                return null;
            }

            int num = -1;
            // Without a third argument the column stays -1.
            if (arguments.Count() > 2)
            {
                // int.TryParse sets num to 0 when it fails, so a non-numeric column argument
                // selects column 0 rather than -1.
                int.TryParse(arguments[2], out num);
            }

            // The period-bound lookup takes priority. The template lookup below runs even when
            // this one already found a value.
            string result = GetDictElement(arguments[0], arguments[1], RepPar.PeriodStart, RepPar.PeriodEnd);

            string templateResult = GetTemplateDictElement(arguments[0], arguments[1], num);

            // The template value is used only when the period lookup returned null, and an empty
            // string from it still wins.
            return result ?? templateResult;
        }
    }
}
