using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Args;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Core;
using DrasaVex.Domain.Util;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    /// <summary>
    /// Представляет класс, содержащий реализации всех математических и строковых функций.
    /// </summary>
    public partial class B2BaseFunctions
    {
        #region Математические
        /// <summary>
        /// Суммирование по всем заполненным в динамике ранее ячейкам по определенному признаку
        /// суммируются ячейки по одному из признаков
        /// </summary>
        /// <returns>Вычисляемое выражение, для которого применяется метод</returns>
        public object Total(string arg)
        {
            // берем список аргументов
            var args = arg.Trim('(').Trim(')').Split(';').ToList(); 

            Parameters = String.Join(" / ", args);

            // An empty key returns an empty string rather than zero.
            if (String.IsNullOrWhiteSpace(args[0]))
            {
                return ""; // нужно для FunCompile
            }

            decimal result = 0;
            var element = Dc.GetElement(_reportId, args[0], null, "0");
            List<int> listRow = element != null ? element.DynamicList.Values.ToList() : new List<int> { 0 };

                //1-ый признак - ЕК, 2-ой - строка(её номер из спр-ка), 3-ий - столбцы, куда делать запись                
            string code = CellKey.RemoveNNXXX(args[0]).Substring(0, 2);
            
            // берем только строки, которых в динамике < последней строки, указанной в параметрах функции
            foreach (int row in listRow.Where(i => i < Convert.ToInt32(args[0].Substring(10, args[0].Length - 10))))
            {
                B2Dynamic elem = Dc.GetElement(_reportId, args[0], args[0], row.ToString());
                // When the row has no dynamic columns, only column 0 of that row is read.
                if (elem != null)
                {
                    foreach (var coll in elem.DynamicList.Values)
                    {
                        decimal dk;
                        // Values that cannot be parsed, including empty cells, add nothing to the
                        // sum.
                        if (Decimal.TryParse(Kb.GetValue(CellKey.ConvertCellNumber(args[0], null, row, coll)), out dk))
                        {
                            result += dk;
                        }
                    }
                } 
                else
                {
                    decimal dk;
                    if (Decimal.TryParse(Kb.GetValue(CellKey.ConvertCellNumber(args[0], null, row, 0)), out dk))
                    {
                        result += dk;
                    }
                }
            }
            return result.ToString(B2Culture.ClientCulture);
        }

        /// <summary>
        /// Делит 1-ый аргумент на 2-ой, при нулевом знаменателе возвращает 0.
        /// </summary>
        /// <param name="arg">Параметры функции</param>
        /// <returns>Результат деления</returns>
        public object Divide(string arg)
        {
            var args = GetArgs(arg);
            ReplaceToZero(args, new List<int> { 0, 1 });

            decimal iarg1;
            decimal iarg2;

            string result;
            if (decimal.TryParse(args[0], out iarg1) && decimal.TryParse(args[1], out iarg2))
            {
                // A zero divisor yields 0 instead of throwing.
                result = Convert.ToDecimal(Math.Abs(iarg2) == 0 ? 0 : (iarg1 / iarg2)).ToString(B2Culture.ClientCulture);
            }
            else return null;

            return result;
        }

        /// <summary>
        /// Максимум между двумя аргументами.
        /// </summary>
        /// <param name="arg">Список аргументов</param>
        /// <returns>Аргумент в котором нибольшее значение</returns>
        public object Max(string arg)
        {
            var args = GetArgs(arg); 
            if (!string.IsNullOrEmpty(args[0]))
            {
                if (args[0].Contains("Nobject_") || args[0].Substring(0, 1) == "$")
                {
                    return MaxFromList(arg);
                }
            }
            ReplaceToZero(args, new List<int> { 0, 1 });
            decimal iarg1;
            decimal iarg2;

            if (decimal.TryParse(args[0], out iarg1) && decimal.TryParse(args[1], out iarg2))
            {
                // The original argument text is returned, not the parsed number, so its formatting
                // is kept. When the two are equal, the second argument wins.
                return iarg1 > iarg2 ? args[0] : args[1];
            }
            return null;
        }

        /// <summary>
        /// Минимум между двумя аргументами.
        /// </summary>
        /// <param name="arg">Список аргументов</param>
        /// <returns>Аргумент в котором наименьшее значение</returns>
        public object Min(string arg)
        {
            var args = GetArgs(arg); 
            if (args[0] != null && args[0].Contains("Nobject_")) // если первый объект – объект, то минимум вычисляется из объекта
            {
                return MinFromList(arg);
            }
            ReplaceToZero(args, new List<int> { 0, 1 });            

            decimal iarg1;
            decimal iarg2;

            if (decimal.TryParse(args[0], out iarg1) && decimal.TryParse(args[1], out iarg2))
            {
                // As in Max, the argument text is returned, and a tie returns the second argument.
                return iarg1 < iarg2 ? args[0] : args[1];
            }
            return null;
        }

        /// <summary>
        /// Умножает значения всех аргументов.
        /// </summary>
        /// <param name="arg">Собственно список аргументов, разделенных стандартно</param>
        /// <returns>Результат вычислений</returns>
        public object Multiply(string arg)
        {
            var args = GetArgs(arg, "", false); //Приходится возвращать,т.к. GetArgs ставит на входы null и в FunCompile заменяет их на значения в КС, 
            // тут заменяется в GetVal         
            decimal result = 1;
            foreach (string err in args.ListValue())
            {
                decimal m;
                // An XXX key is multiplied across all its dynamic rows on the sheet. A non-numeric
                // cell counts as 0, which makes the whole product 0.
                if (IsCellKey(err) && err.ToUpper().Contains("XXX"))
                {
                    // если группируется строка, то её эл-ты не трогаем
                    if (string.IsNullOrWhiteSpace(Parent.Checkup.GroupRowKey) ||
                        err.Substring(0, 7).ToUpper() != Parent.Checkup.GroupRowKey.Substring(0, 7).ToUpper())
                    {
                        var list = Kb.GetValues(CellKey.RemoveNNXXX(err), _numSheet);
                        decimal res = 1;
                        foreach (KeyValuePair<string, string> resUr in list)
                        {
                            if (!decimal.TryParse(resUr.Value, out m)) m = 0;
                            res *= m;
                        }

                        result *= res;
                        continue;
                    }
                }

                // если ссылка на ссылку
                var value = GetVal(err, true, ArgTypeEnum.All);
                // A blank or unparsable factor is taken as 0, so the product is 0 as well.
                if (string.IsNullOrWhiteSpace(value))
                {
                    m = 0;
                }
                else
                {
                    if (!decimal.TryParse(value, out m))
                        m = 0;
                }

                result *= m;
            }

            return Convert.ToDecimal(result).ToString(B2Culture.ClientCulture);
        }

        /// <summary>
        /// Вычисляет значение термина процент, используя номер знака, округляет результат.
        /// </summary>
        /// <param name="arg">собственно аргументы</param>
        /// <returns>Результат вычислений</returns>
        public object Percent(string arg)
        {
            var args = GetArgs(arg);
            // The number of digits defaults to 0 when only two arguments are given.
            if (args.Count() == 2)
                args.Add("0", ArgTypeEnum.All);

            ReplaceToZero(args, new List<int> { 0, 1 });

            decimal ipercent;
            decimal ival;
            int icount;

            if (decimal.TryParse(args[0], out ipercent) && decimal.TryParse(args[1], out ival) && int.TryParse(args[2], out icount))
            {
                // Example: 15 percent of 200 with 0 digits gives 30.
                return RoundRuss(ipercent * ival / 100, icount).ToString(B2Culture.ClientCulture); 
            }
            return null;
        }

        /// <summary>
        /// Вычитает аргументы из первого по порядку.
        /// </summary>
        /// <param name="arg">собственно аргументы</param>
        /// <returns>Результат вычислений</returns>
        public object Subtract(string arg)
        {
            var args = GetArgs(arg); 
            ReplaceToZero(args, new List<int> { 0, 1 });

            decimal iarg1;
            decimal iarg2;

            if (decimal.TryParse(args[0], out iarg1) && decimal.TryParse(args[1], out iarg2))
            {
                return iarg1 - iarg2; 
            }
            return null;
        }

        /// <summary>
        /// Складывает все принимаемые функцией аргументы
        /// в случае, если впервом аргументе дата, то она отдается в DateAdd
        /// </summary>
        /// <param name="arg">Собственно список аргументов, разделенных стандартно</param>
        /// <returns>Результат вычислений</returns>
        public object Summa(string arg)
        {  
            var args = GetArgs(arg, null, false); //GetArgs ставит на входы null 
            // и в FunCompile заменяет их на значения в КС,тут заменяется в GetVal          
            decimal result = 0;
            decimal m;

            // дата?
            string param = "";
            // A date as the first argument turns the call into date addition with the second
            // argument. Any later arguments are ignored.
            if (IsDate(args[0]) && args.Count() > 1)
                return DateAdd(args[0] + ";" + args[1]);

            foreach (B2Arg av in args.List().Where(a => !String.IsNullOrWhiteSpace(a.ArgVal)))
            {
                // *** список объектов !
                m = 0;
                if ((av.ArgVal.Length > 7 && av.ArgVal.Substring(0, 8) == "Nobject_") || (av.ArgVal[0] == '$'))
                {
                    B2List lst = new B2List();
                    if (av.ArgVal[0] == '$')
                    {
                        if (Cl.GetContextItemValue(av.ArgVal) != null)
                        {

                            var obj = Cl.GetContextItemValue(av.ArgVal);
                            if (obj is B2List)
                                lst = obj as B2List;
                            else
                            {
                                // значит это единичное значение
                                lst.AddRow(new B2ListRowCell(0, 0, new B2ListCell(Guid.NewGuid().ToString(), obj == null ? "" : obj.ToString(), false)));
                            }
                        }
                    }
                    else
                        lst = (B2List)Parent.NestedObjectsDictionary[av.ArgVal];

                    // The lambda reads the shared `m` after TryParse has set it for the current
                    // row, so each row adds the value parsed from its second cell. Rows whose
                    // second cell is blank or not numeric are skipped by the Where and add
                    // nothing.
                    var val = lst.Rows.Where(row => !string.IsNullOrWhiteSpace(row[1].Value) && Decimal.TryParse(row[1].Value, out m)).Aggregate<B2ListRowCell, decimal>(
                            0, (current, row) => current + m);

                    result += val;
                    param += val + "/";
                }
                else
                {
                    var val = "";
                    // сумма по ссылке
                    if ((IsCellKey(av.ArgVal) && av.ArgVal.IndexOf("XXX") != -1 &&
                            (Parent.Checkup == null || String.IsNullOrWhiteSpace(Parent.Checkup.GroupRowKey) || CellKey.RemoveNNXXX(av.ArgVal).Substring(0, 7) != CellKey.RemoveNNXXX(Parent.Checkup.GroupRowKey).Substring(0, 7))) ||
                        (av.ArgVal.IndexOf("NN") != -1 &&
                            (Parent.Checkup == null || String.IsNullOrWhiteSpace(Parent.Checkup.GroupTablekey) || CellKey.RemoveNNXXX(av.ArgVal).Substring(0, 2) != CellKey.RemoveNNXXX(Parent.Checkup.GroupTablekey).Substring(0, 2))))
                    {
                        val = (Total(av.ArgVal) ?? "").ToString(); // итоговая строка - ищем сB по одному из ключа
                    }
                    else val = GetVal(av.ArgVal, true, av.ArgType);

                    // Blank or non-numeric values count as zero. `m` also feeds the Parameters
                    // text below, so for an unparsed value it shows whatever `m` held before.
                    result += (!String.IsNullOrWhiteSpace(val) && decimal.TryParse(val, out m)) ? m : 0;
                    param += m + " /";
                }
            }
            // Drops the trailing separator from the parameter text. An empty string stays empty.
            Parameters = param.Substring(0, param.Length > 0 ? param.Length - 1 : param.Length);

            return result.ToString(B2Culture.ClientCulture);
        }

        /// <summary>
        /// Округление по правилам
        /// </summary>
        /// <param name="arg">Собственно список аргументов, разделенных стандартно</param>
        /// <returns>результат округления</returns>
        public object Round(string arg)
        {
            var args = GetArgs(arg); 
            ReplaceToZero(args, new List<int> { 0 });
            if (args.Count() == 1)
                args.Add("0", ArgTypeEnum.All);  

            // A blank digit count rounds to whole numbers.
            if (String.IsNullOrWhiteSpace(args[1]))
                args[1] = "0";           

            decimal bl;
            int num;

            decimal outCount;
            if (Decimal.TryParse(args[0], out bl) && Int32.TryParse(args[1], out num))
            {
                outCount = RoundRuss(bl, num);                
            }
            else
                return null;

            // A result whose default string form begins with "N" is treated as not a number and
            // returns null.
            if (outCount.ToString().StartsWith("N"))
                return null;
            
            return outCount.ToString(B2Culture.ClientCulture);
        }

        /// <summary>
        /// Вычисляет свободную часть
        /// </summary>
        /// <param name="arg">Собственно список аргументов, разделенных стандартно</param>
        /// <returns>результат вычисления</returns>
        public object FreePart(string arg)
        {   
            var args = GetArgs(arg, "11100000000000"); //Приходится возвращать,т.к. GetArgs ставит на входы null а в FunCompile заменяет их на значения в КС,тут заменяется в GetVal
             // 0 – округляемая сумма, 1 – число, 2 – кого берем после округления(номер элемента из прогоняемого списка p3), 3 - округляемые числа

            if (args.Count() < 4 || string.IsNullOrWhiteSpace(args[0]) || string.IsNullOrWhiteSpace(args[1]) || string.IsNullOrWhiteSpace(args[2]) || string.IsNullOrWhiteSpace(args[3]))
                return null;
            // The first three arguments are the total, the position and the rounding digits. Every
            // argument after them is one value to distribute over.
            int N = args.Count() - 3; // количество округляемых чисел - руководствуемся всегда этим числом
            // Если 4-ый параметр такой ЕЖ:ЕК, по N заменяем его на список и потом – его N чисел. )
            // (к 4-тому параметру применяем процедуру аналогичную процедуре при Total)
            if (N == 1)
            {
                var arg4 = args[3];
                args.RemoveElem(3);
                // ZZ/YYY markers are rewritten to the NN/XXX forms that the dynamic lookup below
                // expects. Upper and lower case are both handled.
                arg4 = arg4.Replace("ZZ", "NN").Replace("YYY", "XXX").Replace("zz", "NN").Replace("yyy", "XXX");

                B2Dynamic element;
                // With an NN key the values come from dynamic columns of row 0. Otherwise they
                // come from the dynamic rows of the current sheet.
                if (arg4.Contains("NN")) 
                    element = Dc.GetElement(_reportId, arg4, null, "0");
                else element = Dc.GetElement(_reportId, arg4, arg4, _numSheet.ToString());

                if (element == null)
                    return null;

                foreach (var coll in element.DynamicList)
                {
                    if (arg4.Contains("NN"))
                        args.Add(Kb.GetValue2(arg4, coll.Value, 0, "", false), ArgTypeEnum.All);
                    else args.Add(Kb.GetValue2(arg4, _numSheet, coll.Value, "", false), ArgTypeEnum.All);
                }

                // N is recounted because the single key argument has been replaced by the values
                // read from the dynamic element.
                N = args.Count() - 3;
            }
            else // если задан список - форматируем его к числу.
            {
                // List arguments can be references, so each one is resolved to its value before
                // parsing.
                for (int i = 3; i < args.Count(); i++) 
                    args[i] = GetVal(args[i], true, args[(short)i].ArgType);
            }

            decimal outS;
            int outQ;
            decimal sumA = 0;
            decimal sumC = 0;
            decimal buf;

            int outP;
            if (!(decimal.TryParse(args[0], out outS) && int.TryParse(args[1], out outQ)))
            {
                return null;
            }

            // The requested position is 1-based over the N values, so a position past N has no
            // share and returns null.
            if (outQ > N)
                return null;

            for (int i = 3; i < args.Count(); i++)
            {
                if (decimal.TryParse(args[i], out buf))
                {
                    sumC = sumC + buf;
                }
            }

            // When the values sum to zero there is no proportion to apply, so the whole total is
            // returned unchanged instead of dividing by zero.
            if (Math.Abs(sumC) == 0)
                return args[0];


            if (!int.TryParse(args[2], out outP))
            {
                return null;
            }
            // The loop stops before the last value, so that share is never rounded on its own. It
            // falls through to the remainder below, which makes the shares add up exactly to the
            // total.
            for (int i = 3; i < (args.Count() - 1); i++)
            {
                if (decimal.TryParse(args[i], out buf))
                {
                    // Each share is the total scaled by buf / sumC and rounded to outP places.
                    // Example: total 100, values 1, 1, 1 and 2 places give 33.33 for each of the
                    // first two shares.
                    var ret = Math.Round(outS * buf / sumC, outP);

                    if (outQ == (i - 2))
                    {
                        return ret.ToString(B2Culture.ClientCulture);
                    }
                    sumA = sumA + ret;
                }
                else continue;
            }
            // The last share is the total minus the rounded earlier shares. In the 100 over 1, 1,
            // 1 example this gives 100 - 66.66 = 33.34.
            return (outS - sumA).ToString(B2Culture.ClientCulture);
        }

        /// <summary>
        /// Обычное округление и при разрешающем флаге возвращает остаток от округления
        /// </summary>
        /// <param name="arg">Собственно список аргументов, разделенных стандартно</param>
        /// <returns>результат вычислений</returns>
        public object Share(string arg)
        {
            var args = GetArgs(arg); 
            if (args.Count() != 4 || string.IsNullOrWhiteSpace(args[0]) || string.IsNullOrWhiteSpace(args[1])
                || string.IsNullOrWhiteSpace(args[2]) || string.IsNullOrWhiteSpace(args[3]))
                return null;
            //аргументы
            //0 - округляемая сумма, 1 - число, 2 - кого берем после округления, 3 - округляемые числа
            var n = Convert.ToInt16(args[1]);
            decimal s = Convert.ToDecimal(args[0], B2Culture.ClientCulture);
            int q = Convert.ToInt16(args[2], B2Culture.ClientCulture);

            if (q > n)
            {
                return null;
            }

            // Every position except the first gets the plain rounded share.
            if (q != 1)
                return Math.Round(s / n, Convert.ToInt16(args[3], B2Culture.ClientCulture));

            // Position 1 takes the remainder after the other n-1 shares are rounded, so all shares
            // add up to s. Example: s=100, n=3, 2 digits gives 33.33 for q>1 and 100-66.66=33.34
            // for q=1.
            return s - Math.Round(s / n, Convert.ToInt16(args[3], B2Culture.ClientCulture)) * (n - 1);
        }

        /// <summary>
        /// Обычное округление и при разрешающем флаге возвращает остаток от округления
        /// </summary>
        /// <param name="arg">Собственно список аргументов, разделенных стандартно</param>
        /// <returns>результат вычислений</returns>
        public object Share2(string arg)
        {
            var args = GetArgs(arg); 
            String result = "";
            if (args.Count() != 3 || string.IsNullOrWhiteSpace(args[0]) || string.IsNullOrWhiteSpace(args[1]) || string.IsNullOrWhiteSpace(args[2]))
                return null;
            //аргументы
            //0 - округляемая сумма, 1 - число, 2 - кого берем после округления
            decimal s = Convert.ToDecimal(args[0], B2Culture.ClientCulture);
            int n = Convert.ToInt16(args[1], B2Culture.ClientCulture);
            int q = Convert.ToInt16(args[2], B2Culture.ClientCulture);
            // A zero or negative count gives no shares and returns null.
            if (n > 0)
            {
                // y is the whole-number share of |s|. Example: s=10, n=3 gives y=3.
                decimal y = (Math.Truncate(Math.Abs(s)/n));

                if (s > 0)
                {
                    if (q < n)
                    {
                        result = y.ToString(B2Culture.ClientCulture);
                    }
                    else
                    {
                        // For a positive sum the last position (q>=n) takes the remainder.
                        // Example: 10 - 3*2 = 4.
                        decimal r = s - y*(n - 1);
                        result = r.ToString(B2Culture.ClientCulture);
                    }
                }
                else
                {
                    if (q == 1)
                    {
                        // For a negative or zero sum the first position takes the remainder
                        // instead. Example: s=-10 gives -10 + 3*2 = -4, and every other position
                        // gets -3.
                        decimal r = s + y*(n - 1);
                        result = r.ToString(B2Culture.ClientCulture);
                    }
                    else
                    {
                        result = (-y).ToString(B2Culture.ClientCulture);
                    }
                }
                return result;
            }
            return null;
        }
        #endregion

        #region Строковые функции
        public object Chr(string arg)
        {
            var args = GetArgs(arg, "1");
            if (args.Count() == 0 || string.IsNullOrWhiteSpace(args[0]))
                return null;

            int val;
            return Int32.TryParse(args[0], out val) ? (object)Convert.ToChar(val) : null;
        }

        public object Repl(string argsStr)
        {
            var args = GetArgs(argsStr); 

            if (args.Count() == 0)
                return null;

            if (args.Count() < 3)
                return args[0];
            
            var match = args[1];
            var change = args[2];
            
            if (!String.IsNullOrEmpty(match))
                return args[0].Replace(match, change);
            else return args[0];
        }

        public object CheckPattern(string arg)
        {
            var args = GetArgs(arg, "1100"); 
            if (args.Count() < 3)
                return null;

            if (args.Count() == 3)
            {
                // With no fourth argument, a failed match returns the value of a null argument.
                args.Add(null, ArgTypeEnum.All);
            }
            if (String.IsNullOrEmpty(args[0]) || String.IsNullOrEmpty(args[1]))
                return null;
            
            // Slash delimiters and a leading # are stripped, so /abc/ and #abc both become the
            // pattern abc.
            args[1] = args[1].Trim('/').TrimStart('#');

            // A name starting with REGEX_ is swapped for the stored pattern only when the
            // dictionary has it. Otherwise the name itself is used as the pattern.
            if (args[1].ToUpper().StartsWith("REGEX_") && Parent.NestedRegExDictionary.ContainsKey(args[1]))
                args[1] = Parent.NestedRegExDictionary[args[1]];

            Regex r = new Regex(args[1]);

            // если ок
            if (r.IsMatch(args[0]))
            {
                return GetVal(args[2], true, args[(short) 2].ArgType);
            }
            
            return GetVal(args[3], true, args[(short) 3].ArgType);
        }

        public object ConcatPattern(string arg)
        {
            var args = GetArgs(arg, "1111"); 

            if (args.Count() < 2)
                return null;

            args[1] = args[1].Trim('/').TrimStart('#');

            if (args[1].ToUpper().StartsWith("REGEX_") && Parent.NestedRegExDictionary.ContainsKey(args[1]))
                args[1] = Parent.NestedRegExDictionary[args[1]];

            var str = args[1];
            
            // Matching ignores case only when there are four arguments and the fourth is "0".
            Regex r = new Regex(str, args.Count() == 4 && args[3] == "0" ? RegexOptions.IgnoreCase : RegexOptions.None);
            var mc = r.Matches(args[0]);
            if (mc.Count == 0)
                return null;
            
            if (args.Count() == 2)
            {
                // With no match number given, all matches are joined together without a separator.
                return String.Join("", mc.OfType<Match>().Select(s => s.Groups[0].Value).ToList());  
            }

            if (args.Count() > 2)
            {
                int num;
                // The match number is 1-based, so a number below 1 or above the match count gives
                // null. Example: 2 returns the second match.
                return Int32.TryParse(args[2], out num) && mc.Count >= num ? mc[num - 1].Groups[0].Value : null;
            }

            return null;
        }

        /// <summary>
        /// Ищет подстроку в строке
        /// </summary>
        /// <param name="arg">собственно аргументы</param>
        /// <returns>Позицию искомой подстроки в строке</returns>
        public object FindStr(string arg)
        {
            var args = GetArgs(arg); 
            if (args.Count() < 2)
                return null;

            if (args.Count() == 2)
            {
                args.Add("1", ArgTypeEnum.All);
            }
            
            if (String.IsNullOrEmpty(args[0]) || String.IsNullOrEmpty(args[1]))
                return null;

            short pos;
            if (!Int16.TryParse(args[2], out pos))
                return null;

            // если длина подстроки больше длины строки
            if ((pos > args[0].Length) || (pos < 1) || (args[1].Length > args[0].Length))
                return null;

            // The result is 1-based, so "not found" comes out as "0" (IndexOf -1 plus 1).
            return (args[0].IndexOf(args[1], pos - 1, StringComparison.Ordinal) + 1).ToString();
        }

        /// <summary>
        /// Преобразует строку в верхний регистр
        /// </summary>
        /// <param name="arg">собственно аргументы</param>
        /// <returns>Строка в верхнем регистре</returns>
        public object Upper(string arg)
        {
            var args = GetArgs(arg);

            return !string.IsNullOrWhiteSpace(arg) && args.Count() != 0 ? args[0].ToUpper() : null;
        }

        /// <summary>
        /// Преобразование для локализации.
        /// </summary>
        /// <param name="arg">Собственно список аргументов, разделенных стандартно</param>
        /// <returns>Заменяет входные символы</returns>
        public object Translit_RU_ENG(string arg)
        {
            var args = GetArgs(arg);

            if (args.Count() == 0)
                return null;

            // Without a direction, GOST Russian-to-Latin is used. An unknown direction gives null.
            if (args.Count() == 1)
                 return _Lib2.Translit_RU_ENG(args[0]);
            
            string direct = args[1];

            if (direct == "GOST_RU_ENG")
                return _Lib2.Translit_RU_ENG(args[0]);
            if (direct == "GOST_ENG_RU")
                return _Lib2.Translit_ENG_RU(args[0]);
            if (direct == "USA_RU_ENG")
                return _Lib2.Translit_GOS_DEP_USA_RU_ENG(args[0]);       

            return null;
        }

        /// <summary>
        /// Если строка содержит в себе минимум один символ кириллицы, то возвращает 1-ый параметр 
        /// если же их нет – 2-ой  в противном случае null
        /// </summary>
        /// <param name="arg">Собственно список аргументов, разделенных стандартно</param>
        /// <returns>результат проверки</returns>
        public object IfCyrillic(string arg)
        {
            string mass = MassCyr; 
            var args = GetArgs(arg);

            // Empty input goes straight to the "else" branch, the third argument.
            if (args.Count() == 0 || string.IsNullOrWhiteSpace(args[0]))
            {
                return GetVal(args[2], true, args[(short) 2].ArgType); 
            }
            
            return args[0].Any(c => mass.Contains(c)) ? GetVal(args[1], true, args[(short) 1].ArgType) : GetVal(args[2], true, args[(short) 2].ArgType);
        }

        /// <summary>
        /// Если строка содержит в себе минимум один символ латиницы, то возвращает 1-ый параметр 
        /// если же их нет – 2-ой  в противном случае null
        /// </summary>
        /// <param name="arg">Собственно список аргументов, разделенных стандартно</param>
        /// <returns>результат проверки</returns>
        public object IfLatin(string arg)
        {
            string mass = MassLat;
            var args = GetArgs(arg); 
            if (args.Count() == 0 || string.IsNullOrWhiteSpace(args[0]))
                return GetVal(args[2], true, args[(short)2].ArgType); 

            return args[0].Any(c => mass.Contains(c)) ? GetVal(args[1], true, args[(short) 1].ArgType) : GetVal(args[2], true, args[(short) 2].ArgType);
        }
        #endregion

        /// <summary>
        /// Получить правые [Integer] символов из строки [string]
        /// </summary>
        /// <param name="arg">собственно аргументы</param>
        /// <returns>Правую часть строки</returns>
        public object RigthStr(string arg)
        {
            var args = GetArgs(arg); 
            if (String.IsNullOrEmpty(args[0]))
                return null;

            // The count is capped at the string length, so asking for more returns the whole
            // string.
            int l = Math.Min(args[0].Length,Convert.ToInt16(args[1]));
            return args[0].Substring(args[0].Length - l, l);
        }

        /// <summary>
        /// Удаляет из строки [String] ведущие и ведомые символы [Char].
        /// Если не указан [Char], то происходит обрезание строки
        /// </summary>
        /// <param name="arg">собственно аргументы</param>
        /// <returns>Очищенная строка</returns>
        public object TrimStr(string arg)
        {
            var args = GetArgs(arg);
            
            // строка пустая
            if (string.IsNullOrWhiteSpace(args[0]))
                return args[0];

            int mode = 3;
            char chr = ' ';

            // задан тип обърезки строки 
            if (args.Count() > 1)
            {
                if (args[1] == "L")
                    mode = 1;
                else if (args[1] == "R")
                    mode = 2;
                else
                    mode = 3;
            }

            // задан символ обърезки строки 
            if (args.Count() > 2)
            {
                // Only the first character of the third argument is used as the trim character.
                // The default is a space.
                if (args[2] != null)
                    chr = args[2][0];
            }

            switch (mode)
            {
                case 1:
                    return args[0].TrimStart(chr);
                case 2:
                    return args[0].TrimEnd(chr);
                case 3:
                    return args[0].Trim(chr);
                default:
                    return args[0].Trim(chr);  
            }
        }

        /// <summary>
        /// Преобразует строку в нижний регистр
        /// </summary>
        /// <param name="arg">Список аргументов для выполнения функции</param>
        /// <returns>Строка в нижнем регистре</returns>
        public object Lower(string arg)
        {
            var args = GetArgs(arg, "1");

            return args.Count() < 1 ? null : (args[0] ?? "").ToLower();
        }

        /// <summary>
        /// Возвращает значение, полученное из строки аргументов после разделения ее на
        /// несколько частей по указанному символу.
        /// </summary>
        /// <param name="arg">Список аргументов для выполнения функции</param>
        /// <returns>Полученное значение</returns>
        public object GetWord(string arg)
        {
            var args = GetArgs(arg, "111");

            args[2] = args[2].ToUpper();

            if (args.Count() < 3 || string.IsNullOrEmpty(args[0]) || string.IsNullOrEmpty(args[1]) || string.IsNullOrEmpty(args[2]))
                return null;

            // Only the first character of the separator argument is used for splitting.
            var strings = args[0].Split(args[1][0]);

            // "EF" (or "#EF") picks the last part. Numeric positions are 1-based, and a position
            // past the part count gives null.
            if (args[2] != "EF" && args[2] != "#EF" && Convert.ToInt16(args[2]) > strings.Count())
                return null;

            if (args[2] == "EF" || args[2] == "#EF")
                    return strings[strings.Count() - 1];  
            else
                return strings[Math.Min(Convert.ToInt16(args[2]) - 1, strings.Count() - 1)];
        }

        /// <summary>
        /// Вырезает символы [Number] из строки [string] на которой вызывается данная функция
        /// </summary>
        /// <param name="arg">Список аргументов для выполнения функции</param>
        /// <returns>Требуемая часть строки</returns>
        public object StartWitch(string arg)
        {
            var args = GetArgs(arg, "111");

            return args.Count() < 2 || string.IsNullOrEmpty(args[0]) ? null : args[0].Substring(0, Math.Min(Convert.ToInt16(args[1]), args[0].Length));
        }

        /// <summary>
        /// Возвращает подстроку заданной строки начиная с заданного символа и до указанного количества.
        /// Если количество не определено, то подстрока берется до конца строки.
        /// </summary>
        /// <param name="arg">Список аргументов для выполнения функции</param>
        /// <returns>Подстрока требуемых параметров</returns>
        public object SubStr(string arg)
        {
            var args = GetArgs(arg, "111");

            // With no count, the count defaults to the rest of the string from the start position.
            if (args.Count() < 3)
                args.Add((args[0].Length - Convert.ToInt16(args[1]) + 1).ToString(), ArgTypeEnum.All);

            if (args.Count() < 3 || string.IsNullOrEmpty(args[0]))
                return null;

            int start = Convert.ToInt16(args[1]) - 1;
            short count = Convert.ToInt16(args[2]);
            
            // The start is 1-based. A substring that would run past the end returns null instead
            // of being cut short.
            if (args[0].Length <= start || args[0].Length < start + count)
                return null;

            return args[0].Substring(Convert.ToInt16(args[1]) - 1, Math.Min(Convert.ToInt16(args[2]), args[0].Length - Convert.ToInt16(args[1]) + 1));
        }

        /// <summary>
        /// Возвращает длину строки.
        /// Если задан не один аргумент, то возвращается пустая строка.
        /// </summary>
        /// <param name="arg">Список аргументов для выполнения функции</param>
        /// <returns>Длина строки</returns>
        public object Length(string arg)
        {
            var args = GetArgs(arg);

            // The length is taken after trimming surrounding whitespace. A blank string returns an
            // empty string rather than "0".
            return args.Count() == 0 || string.IsNullOrWhiteSpace(args[0]) ? "" : args[0].Trim().Length.ToString();
        }

        public object Nvl(string arg)
        {
            var args = GetArgs(arg);

            if (args.Count() < 2)
                args.Add(null, ArgTypeEnum.All);

            DateTime dt; 
            // A date before year 1900 counts as empty and is replaced by the second argument.
            if (DateTime.TryParseExact(args[0], "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out dt))
            {
                // заменяют только в случае минимальный даты. Иначе возвращают первый параметр
                return dt.Year >= 1900 ? args[0] : args[1];
            }
            
            // Only a null or empty first argument is replaced. A whitespace string is kept.
            return !string.IsNullOrEmpty(args[0]) ? args[0] : args[1];
        }

        public object Concat(string arg)
        {
            var args = GetArgs(arg);

            string result = "";

            foreach (string ar in args.ListValue())
            {
                if (!String.IsNullOrEmpty(ar))
                    result += ar;
            }
            // Empty parts are skipped. When every part is empty the result is null, not an empty
            // string.
            return String.IsNullOrEmpty(result) ? null : result;
        }

        /// <summary>
        /// Проверка вали-ти СНИЛС
        /// </summary>
        /// <param name="arg">Параметры функции</param>
        /// <returns>Корректен или нет</returns>
        public object CheckSNILS(string arg)
        {
            var args = GetArgs(arg, "1");  
            string result = CheckSnilsInternal(args[0]);

            return result;
        }

        /// <summary>
        /// Проверка вали-ти Р/С 
        /// </summary>
        /// <param name="arg">Аргументы функции</param>
        /// <returns>Корректность р/сч</returns>
        public object IfCorrectAccount(string arg)
        {
            var args = GetArgs(arg, "1100", false);

            string errorText;
            // Any error text from the account check selects the fourth argument. An empty error
            // text selects the third.
            CheckRsInternal(args[0], args[1], true, out errorText);

            return !string.IsNullOrWhiteSpace(errorText) ? GetVal(args[3], true) : GetVal(args[2], true);
        }   
    }
}
