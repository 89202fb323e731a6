/*
 * Evaluates the formula attributes of a report form and turns each result into the value a caller
 * needs: a flag, a type or mask string, a length, a colour, a caption or a checkup verdict. Each
 * B2Calculate wraps one report's ReportParams, a B2Parsing instance in Bp whose Calculate method
 * receives the formulas, and the report's binding container in Bk. The static ListItem keeps
 * registered instances by report id; GetOrAddItem creates them and RemoveItem drops them. Most
 * evaluators catch their own exceptions, log them and return a fixed fallback, so a failing
 * formula yields a default instead of reaching the caller. The shared isProcess flag makes
 * Validate return at once, and Checkups compares left and right operands, computed here or taken
 * from CustomVerify, as numbers, dates or strings. The remaining methods dispatch named routines
 * on Bp.Bf, open a wizard through the service locator, and fill NDS cells through Bk from a
 * DataPortal fetch chosen by DocFormNum.
 */
namespace DrasaVex.Client.Main.Controller.Calculate
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;
    using Csla;
    using NLog;
    using DrasaVex.Client.Main.Controller.BigData.Cash;
    using DrasaVex.Client.Main.Controller.Bindings;
    using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
    using DrasaVex.Client.Main.Controller.Calculate.Context;
    using DrasaVex.Client.Main.Controller.Calculate.List;
    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.Controller.VerifyKS;
    using DrasaVex.Client.Main.Module.Interface;
    using DrasaVex.Client.Main.Module.Interface.WizardStep;
    using DrasaVex.Client.Main.ViewModel;
    using DrasaVex.Client.Main.ViewModel.Constants;
    using DrasaVex.Client.Main.ViewModel.DataGrid;
    using DrasaVex.Client.Main.ViewModel.DataGridSource;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DrasaVex.Core;
    using DrasaVex.Core.Utils;
    using DrasaVex.Domain.BigData.Command;
    using DrasaVex.Domain.BigData.Criteria;
    using DrasaVex.Domain.BigData.Info;
    using DrasaVex.Domain.Document.Command;
    using DrasaVex.Domain.Util;
    using RENBERIO.SysLib;

    using global::Unity;
    using CommonServiceLocator;

    /// <summary>
    /// Класс содержащий выражения,функции и переменные для расчета отчёта
    /// </summary>
    public class B2Calculate
    {
        /// <summary>
        /// Параметр отчета
        /// </summary>
        public readonly ReportParams Report;

        /// <summary>
        /// Класс отвечает за за итерацию по дереву преобразованных формул 
        /// и формирования выражения
        /// </summary>
        public B2Parsing Bp;

        /// <summary>
        /// отвечает за за привязки ввода  на форме расчета
        /// </summary>
        public B2KeyBindingContainer Bk;

        /// <summary>
        ///  флаг отвечает за включение выключения проверки при вводе пользователом значений в ячейки
        /// </summary>
        public bool isProcess;

        /// <summary>
        /// логгер
        /// </summary>
        readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="report">Параметр отчета</param>
        public B2Calculate(ReportParams report)
        {
            // Report is assigned before the other fields because the Bk line reads
            // Report.ReportId, and the B2Parsing constructor receives the same report object
            // together with its DocFormNum, so all three members describe one report.
            this.Report = report;
            // B2CalculateContextList.GetItem is keyed by the report id and also receives the
            // report; the list it returns is passed to the B2Parsing constructor, so the instance
            // stored in Bp is built with this report's context list.
            B2CalculateContextList bccl = B2CalculateContextList.GetItem(report.ReportId, report);
            this.Bp = new B2Parsing(report, report.DocFormNum, bccl);
            // Bk holds whatever B2KeyBindingContainer.GetContainer returns for this report id.
            // Express reads bindings from it to blank zero results, and the NDS routines read and
            // write cell values through it, while Validate asks GetContainer again instead of
            // using this field.
            this.Bk = B2KeyBindingContainer.GetContainer(Report.ReportId);
        }

        /// <summary>
        /// Списко отчетов с класса расчетом
        /// </summary>
        public static List<B2Calculate> ListItem = new List<B2Calculate>();

        /// <summary>
        /// Поместить класс расчета отчета  в список
        /// </summary>
        /// <param name="report">Параметр отчета</param>
        public static void AddItem(ReportParams report)
        {
            // The new instance is appended without checking for an existing entry, so calling
            // AddItem twice for one report id leaves two entries; GetItem and GetOrAddItem then
            // return the earlier one, and RemoveItem removes both.
            ListItem.Add(new B2Calculate(report));
        }

        /// <summary>
        /// Удалить старый класс расчета отчета из списка
        /// </summary>
        /// <param name="reportId">Идентификатор отчета</param>
        public static void RemoveItem(string reportId)
        {
            // Only the first matching entry gets ClearParsingClass called on its Bp before
            // removal; RemoveAll then drops every entry with that id. An id with no entry leaves
            // the list untouched and nothing is cleared.
            B2Calculate bc = ListItem.FirstOrDefault(f => f.Report.ReportId == reportId);
            if (bc != null)
            {
                bc.Bp.ClearParsingClass();
                ListItem.RemoveAll(r => r.Report.ReportId == reportId);
            }
        }

        /// <summary>
        /// Получить Класс расчета отчета
        /// </summary>
        /// <param name="report">параметр отчета</param>
        /// <returns>Класс расчета отчета</returns>
        public static B2Calculate GetOrAddItem(ReportParams report)
        {
            // Count scans the whole list; when nothing matches, a new instance is created from the
            // passed report and registered. When an entry already exists the passed ReportParams
            // is ignored and the stored instance, built from the report it was first given, is
            // returned.
            int cnt = ListItem.Count(r => r.Report.ReportId == report.ReportId);
            if (cnt == 0)
            {
                AddItem(report);
            }

            // First cannot throw here: either a match already existed or AddItem has just added
            // one with this id.
            return ListItem.First(r => r.Report.ReportId == report.ReportId);
        }

        /// <summary>
        /// Получить Класс расчета отчета
        /// </summary>
        /// <param name="reportId">параметр отчета</param>
        /// <returns>Класс расчета отчета</returns>
        public static B2Calculate GetItem(string reportId)
        {
            // Unlike GetOrAddItem, an unregistered id gives null and nothing is created, so
            // callers must check the result before use.
            int cnt = ListItem.Count(r => r.Report.ReportId == reportId);
            if (cnt == 0)
            {
                return null;
            }

            // With several entries for the same id, the one added earliest is returned.
            return ListItem.First(r => r.Report.ReportId == reportId);
        }

        /// <summary>
        /// Получить новый класс расчета отчета
        /// </summary>
        /// <param name="reportId">Идентификатор отчета</param>
        /// <param name="docId">Идентификатор документа</param>
        /// <param name="bc">Старый класс расчетов</param>
        /// <returns>новый класс расчета отчета</returns>
        public static B2Calculate GetNewItem(string reportId, string docId = null, B2Calculate bc = null)
        {
            B2Calculate bcl;
            // The instance returned by this method is never added to ListItem, so GetItem and
            // GetOrAddItem will not find it; the caller owns it and its Bp.
            int cnt = ListItem.Count(r => r.Report.ReportId == reportId);
            if (cnt == 0)
            {
                // No registered instance: a fresh ReportParams is made from docId and reportId,
                // with docId null when the caller leaves it out, and isProcess keeps its default
                // false so Validate runs normally on this instance.
                bcl = new B2Calculate(new ReportParams(docId, reportId));
            }
            else
            {
                B2Calculate bc2 = ListItem.First(r => r.Report.ReportId == reportId);
                // A registered instance exists: the new calculator is built on that instance's
                // Report, which runs the constructor again and so fetches the context list and
                // binding container for the same report id.
                bcl = new B2Calculate(bc2.Report);
                // The GetItems result of the registered instance's Bp.Bf.Cl is passed to the new
                // instance's SetItems, so the new calculator starts from the registered one's
                // items instead of an empty set.
                bcl.Bp.Bf.Cl.SetItems(bc2.Bp.Bf.Cl.GetItems());
                // Only this branch sets isProcess, so Validate returns at once on a copy made from
                // a registered instance, while one made from scratch still validates.
                bcl.isProcess = true;
            }

            // When bc is given, its items are applied after any taken from the registered
            // instance, so they are the last ones set on the new calculator; bc is not registered
            // by this call.
            if (bc != null)
            {
                bcl.Bp.Bf.Cl.SetItems(bc.Bp.Bf.Cl.GetItems());
            }

            return bcl;
        }

        /// <summary>
        /// Расчет атрибута Scheme
        /// </summary>
        /// <param name="formula">Формула которую надо рассчитать</param>
        /// <param name="orderNums">Порядковый номер </param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>Результат рассчета формулы</returns>
        public bool Scheme(string formula, string cell = null, int?[] orderNums = null)
        {
            try
            {
                // A missing Scheme formula counts as true, the same value returned when evaluation
                // throws.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return true;
                }

                // Strings of one or two characters are read as literal flags without calling
                // Bp.Calculate: only the exact text "0" gives false, while "1", "2" or "00" all
                // give true.
                if (formula.Length <= 2)
                {
                    return formula != "0";
                }

                // isStatic is passed as false by name; a null result is turned into an empty
                // string so the checks below never see null.
                string rez = (Bp.Calculate(formula, cell, orderNums, isStatic: false) ?? "").ToString();
                // Only a blank result or the exact text "0" is false. A numeric zero written
                // another way, such as "0.0", is a different string and gives true.
                if (string.IsNullOrWhiteSpace(rez) || rez == "0")
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // An exception is logged and true is returned, so a failing Scheme formula is
                // treated the same as an absent one.
                _logger.Error(e, " Ошибка в формуле из атрибута Scheme.");
                return true;
            }
        }

        /// <summary>
        /// Расчет атрибута Filter
        /// </summary>
        /// <param name="formula">Формула которую надо рассчитать</param>
        /// <param name="orderNums">Порядковый номер </param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>Результат рассчета формулы</returns>
        public bool Filter(string formula, string cell = null, int?[] orderNums = null)
        {
            try
            {
                // No filter formula means the item passes.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return true;
                }

                // Unlike Scheme there is no shortcut for one- or two-character values, so "0" and
                // "1" are also passed to Bp.Calculate, and no isStatic argument is given.
                string rez = (Bp.Calculate(formula, cell, orderNums) ?? "").ToString();
                // The same truth rule as Scheme: a blank result or exactly "0" fails the filter,
                // anything else passes. Checkups calls this with the cell key it assembled and
                // returns true early when it gives false.
                if (string.IsNullOrWhiteSpace(rez) || rez == "0")
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // Errors let the item pass, so a filter that throws does not stop Checkups from
                // going on to the comparison.
                _logger.Error(e, " Ошибка в формуле из атрибута Filter.");
                return true;
            }
        }

        /// <summary>
        /// Расчет атрибута PreviosCopy
        /// Проверка формулы в момент копирования предыдущего года.
        /// </summary>
        /// <param name="formula">Формула которую надо рассчитать</param>
        /// <param name="cell">Идентификатор ячейки</param>
        public void PreviosCopy(string formula, string cell = null)
        {
            try
            {
                // isProcess suppresses Validate while the previous-year copy writes its values. It
                // is reset once the copy finishes, whatever the outcome.
                isProcess = true;
                // A blank formula returns here with nothing evaluated.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return;
                }

                // The returned value is discarded; the formula is evaluated for the effect it has
                // on the form, not for a result.
                Bp.Calculate(formula, cell);

                isProcess = false;
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the caller cannot tell a failed copy from
                // a successful one.
                _logger.Error(e, " Ошибка в формуле из атрибута PreviosCopy.");
            }
            finally
            {
                isProcess = false;
            }
        }

        /// <summary>
        /// Проверяет формулу ячейки
        /// </summary>
        /// <param name="formula">формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>тип ячейки</returns>
        public string GetCellType(string formula, string cell = null)
        {
            try
            {
                // Null, empty or whitespace input is returned as it came, so a null type stays
                // null and a blank one stays blank.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return formula;
                }

                // Values under three characters, or starting with "F", are returned unevaluated as
                // type codes; for example "N" or "S" come back exactly as given.
                if (formula.Length < 3 || (formula ?? "").StartsWith("F"))
                {
                    return formula;
                }

                // Anything longer that does not start with "F" is treated as a formula for this
                // cell.
                object o = Bp.Calculate(formula, cell);
                if (o == null)
                {
                    // A null evaluation returns null rather than the formula text, unlike
                    // GetPattern, which falls back to the formula.
                    return null;
                }

                // '#' characters are stripped from both ends of the result text: "#N#" becomes
                // "N", while a '#' in the middle stays.
                return o.ToString().Trim(new[] { '#' });
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута CellType.");
                // On error the type falls back to "S".
                return "S";
            }
        }

        /// <summary>
        /// Проверяет формулу ячейки
        /// </summary>
        /// <param name="formula">формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>Маска ячейки</returns>
        public string GetPattern(string formula, string cell = null)
        {
            try
            {
                // A blank pattern gives "S", whereas GetCellType returns blank input unchanged.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return "S";
                }

                // Only text containing '(' is passed to Bp.Calculate; any other text, such as a
                // plain mask, is returned verbatim.
                if (!formula.Contains("("))
                {
                    return formula;
                }

                object o = Bp.Calculate(formula, cell);
                if (o == null)
                {
                    // If evaluation gives null the original formula text is returned instead of
                    // null.
                    return formula;
                }

                // Leading and trailing '#' are trimmed from the evaluated mask.
                return o.ToString().Trim(new[] { '#' });
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута GetPattern.");
                // Errors also fall back to "S", matching the blank case.
                return "S";
            }
        }

        /// <summary>
        /// Проверяет формулу для словаря
        /// </summary>
        /// <param name="formula">формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>тип ячейки</returns>
        public string GetDictKey(string formula, string cell = null)
        {
            try
            {
                // Only text starting with '=' is evaluated; other keys are returned as given. A
                // null formula throws here, and the catch then returns that same null.
                if (!formula.StartsWith("="))
                {
                    return formula;
                }
                // Whitespace is trimmed first, then every leading and trailing '=', so "=KEY(1)"
                // is evaluated as "KEY(1)" and "==X=" as "X".
                object o = Bp.Calculate(formula.Trim().Trim(new[] { '=' }), cell);
                if (o == null)
                {
                    // A null result returns the untouched input, still beginning with '='.
                    return formula;
                }

                // '#' is trimmed from both ends of the evaluated key.
                return o.ToString().Trim(new[] { '#' });
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута DictKey.");
                // On error the input is returned exactly as given.
                return formula;
            }
        }

        /// <summary>
        /// Проверяет формулу ячейки
        /// </summary>
        /// <param name="formula">формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        public void CalcAfterAddPage(string formula, string cell)
        {
            try
            {
                // A blank formula means there is nothing to run.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return;
                }

                // The result is not used; the formula is evaluated only for the effect it has on
                // the report.
                Bp.Calculate(formula, cell);
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the caller receives no exception.
                _logger.Error(e, " Ошибка в формуле из атрибута calc_after_add.");
            }
        }

        /// <summary>
        /// Проверяет формулу ячейки
        /// </summary>
        /// <param name="formula">формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        public void CalcAfterDelPage(string formula, string cell)
        {
            try
            {
                // Same handling as CalcAfterAddPage: blank formulas return at once.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return;
                }

                // Evaluated for its effect only; the return value is dropped.
                Bp.Calculate(formula, cell);
            }
            catch (Exception e)
            {
                // Logged under calc_after_del and not rethrown.
                _logger.Error(e, " Ошибка в формуле из атрибута calc_after_del.");
            }
        }

        /// <summary>
        /// Проверяет формулу ячейки
        /// </summary>
        /// <param name="formula">формула</param>
        /// <param name="orderNums">Порядковый номер </param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>тип ячейки</returns>
        public bool GetEnabledEdit(string formula, string cell = null, int?[] orderNums = null)
        {
            try
            {
                // Editing is allowed by default: a blank formula, a null result and an exception
                // all return true.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return true;
                }

                object o = Bp.Calculate(formula, cell, orderNums);
                if (o == null)
                {
                    return true;
                }

                // Only the exact text "0" disables editing. An empty string result keeps it
                // enabled, unlike Scheme and Filter, where empty means false.
                return o.ToString() != "0";
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута Enabled.");
                return true;
            }
        }

        /// <summary>
        /// Расчет атрибута   checkup
        /// </summary>
        /// <param name="checkup">Класс с информацией о контроле</param>
        /// <param name="messageDebug">списко сообшений ошибок контроля</param>
        /// <param name="desc">Описание ошибки</param>
        /// <param name="sheetNum">Номер страници</param>
        /// <param name="rowNum">Номер строки</param>
        /// <param name="orderNums">Порядковый номер</param>
        /// <param name="type">тип ошибки</param>
        /// <param name="operands">операнды</param>
        /// <returns>признак выполнения проверки</returns>
        public bool Checkups(B2Checkup checkup, int sheetNum, int rowNum, out string desc, out string type, out List<string> messageDebug, out string[] operands, int?[] orderNums)
        {
            try
            {
                // isCheckup starts true and turns false when an operand cannot be evaluated; later
                // the same variable holds the comparison verdict that is returned.
                bool isCheckup = true;
                // All out values are set before any work. type starts as checkup.Desc and desc as
                // empty; both become null only when the comparison passes, or in the outer catch.
                messageDebug = new List<string>();
                type = checkup.Desc;
                desc = "";
                // Three empty operands cover the early returns below; after evaluation they are
                // replaced by left value, comparison sign and right value.
                operands = new[] { "", "", "" };

                // The capacity hint is CellKey.KeyLength. The key begins with GroupRowKey, else
                // GroupTablekey, else a fixed literal, followed by the sheet and row numbers
                // left-padded with '0' to the widths CellKey defines.
                StringBuilder sb = new StringBuilder(CellKey.KeyLength);
                sb.Append(checkup.GroupRowKey ?? checkup.GroupTablekey ?? "000000000000");
                sb.Append(sheetNum.ToString().PadLeft(CellKey.KeyLengthDynamicShet, '0'));
                sb.Append(rowNum.ToString().PadLeft(CellKey.KeyLengthDynamicRow, '0'));
                // Placeholder runs "nn" and "xxx" inside the group key become zeros. Replace works
                // on the whole builder, but the appended sheet and row parts hold only digits and
                // an optional sign, so only the group key part can match.
                sb.Replace("nn", "00");
                sb.Replace("xxx", "000");
                string cell = sb.ToString();

                // ConvertCellNumber gets the assembled key plus the sheet and row as numbers; its
                // result is the cell passed to Filter and to the Bp.Calculate calls below.
                cell = CellKey.ConvertCellNumber(cell, numsheet: sheetNum, numrow: rowNum);

                string lv = "";
                string rv = "";

                // Starts true so a checkup with neither a custom calc nor a filter goes straight
                // to evaluation.
                bool isFilterVerify = true;
                // IsCustomCalc(string) only tests Calc for blank text, so any non-blank Calc sends
                // the checkup to CustomVerify, and its Filter, ExpressL and ExpressR are then not
                // used.
                if (this.IsCustomCalc(checkup.Calc))
                {
                    try
                    {
                        // CustomVerify supplies lv and rv. A false result ends the checkup as
                        // passed with no comparison; on this early return type still holds
                        // checkup.Desc and desc is empty.
                        isFilterVerify = CustomVerify(checkup.Calc, out lv, out rv, checkup.CalcPartCode, checkup.CalcParameters, ns: sheetNum, nr: rowNum, orderNums: orderNums, checkup: checkup);
                        if (!isFilterVerify)
                        {
                            return true;
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception from the custom routine is recorded in messageDebug and
                        // makes the checkup fail below; lv and rv keep whatever the routine
                        // assigned before throwing.
                        messageDebug.Add(e.Message);
                        isCheckup = false;
                    }
                }
                else
                {
                    // The filter runs only when present; a failing filter returns true at once,
                    // leaving operands as three empty strings.
                    if (!string.IsNullOrWhiteSpace(checkup.Filter))
                    {
                        //// хотя проверка проверяет отфильтровавшиеся формы лучше проверять отфильтровавшиеся строки
                        isFilterVerify = Filter(checkup.Filter, cell, orderNums);
                        if (!isFilterVerify)
                        {
                            return true;
                        }
                    }

                    try
                    {
                        // Left and right sides each have their own try, so an error on one side
                        // still lets the other be evaluated, and both messages reach messageDebug.
                        if (!string.IsNullOrWhiteSpace(checkup.ExpressL))
                        {
                            // A blank ExpressL leaves lv as the empty string, which the numeric
                            // branch later parses as 0.
                            lv = (Bp.Calculate(checkup.ExpressL, cell, orderNums) ?? "").ToString();
                        }
                    }
                    catch (Exception e)
                    {
                        messageDebug.Add(e.Message);
                        isCheckup = false;
                    }

                    try
                    {
                        if (!string.IsNullOrWhiteSpace(checkup.ExpressR))
                        {
                            // Same for the right side: a null result becomes empty, and a blank
                            // ExpressR leaves rv empty.
                            rv = (Bp.Calculate(checkup.ExpressR, cell, orderNums) ?? "").ToString();
                        }
                    }
                    catch (Exception e)
                    {
                        messageDebug.Add(e.Message);
                        isCheckup = false;
                    }
                }

                // From here on, operands carry the values actually used, even when the checkup
                // fails or an operand errored.
                operands = new[] { lv, checkup.CompareOk, rv };

                // When an operand failed to evaluate, isCheckup is already false, no comparison is
                // made, and false is returned with type and desc unchanged.
                if (isCheckup)
                {
                    decimal l, r;
                    DateTime lDate, rDate;
                    l = r = 0;
                    lDate = rDate = DateTime.MinValue;
                    bool isDate = false, isl = false, isr = false;
                    // CompareOk "$" compares the raw strings; every other sign goes through the
                    // date and number parsing below.
                    if (checkup.CompareOk != "$")
                    {
                        // Both sides are first tried as dd.MM.yyyy dates in the client culture. If
                        // either side parses, isDate is set and both sides are then handled as
                        // dates.
                        isl = DateTime.TryParseExact(lv, "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out lDate);
                        isr = DateTime.TryParseExact(rv, "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out rDate);

                        isDate = isr || isl;

                        // The left side is retried as a date when dates are in play or it is not a
                        // number. For the number test a blank value reads as "0"; for the date
                        // test a blank or "0" value reads as DateTime.MinValue, so an empty date
                        // compares as the earliest possible date.
                        if (isDate || !decimal.TryParse(string.IsNullOrWhiteSpace(lv) ? "0" : lv, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out l))
                        {
                            if (DateTime.TryParseExact(!string.IsNullOrWhiteSpace(lv) && lv != "0" ? lv : DateTime.MinValue.ToString("dd.MM.yyyy"), "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out lDate))
                            {
                                isl = true;
                            }
                            else
                            {
                                // The left value is neither a number nor a date: l becomes 0 and
                                // the operands are flagged invalid.
                                l = 0;
                                isCheckup = false;
                            }
                        }

                        // Example: lv "01.02.2020" and rv "" make isDate true; the left retry
                        // parses the date, and the blank right side becomes DateTime.MinValue, so
                        // both isl and isr are true and the two dates are compared.
                        if (isDate || !decimal.TryParse(string.IsNullOrWhiteSpace(rv) ? "0" : rv, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out r))
                        {
                            if (DateTime.TryParseExact(!string.IsNullOrWhiteSpace(rv) && rv != "0" ? rv : DateTime.MinValue.ToString("dd.MM.yyyy"), "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out rDate))
                            {
                                isr = true;
                            }
                            else
                            {
                                // Like the left side, an unparsable right value becomes 0 and
                                // flags the operands invalid.
                                r = 0;
                                isCheckup = false;
                            }
                        }

                        // A date on only one side cannot be compared: for example lv "abc" and rv
                        // "01.01.2020" give isr true and isl false, so the operands are flagged
                        // invalid.
                        if (isr != isl)
                        {
                            isCheckup = false;
                        }

                        // Invalid operands do not fail the checkup. The flag is reset and isDate
                        // dropped, so the sides are compared as numbers with any unparsable side
                        // at 0. Example: lv "abc", rv "5", sign "<": l is 0, r is 5, and 0 < 5
                        // passes.
                        if (!isCheckup)
                        {
                            isDate = false;
                            isCheckup = true;
                        }

                        // A tolerance applies only to "=" between numbers. Precision is itself a
                        // formula evaluated for this cell and parsed with decimal.TryParse in the
                        // current culture; an unparsable result gives 0, meaning exact equality.
                        // Example: l 100.4, r 100, precision 0.5: 0.4 <= 0.5, so the checkup
                        // passes.
                        decimal precision = 0;
                        if (!string.IsNullOrWhiteSpace(checkup.Precision) && !isDate && checkup.CompareOk == "=")
                        {
                            string t = (Bp.Calculate(checkup.Precision, cell, orderNums) ?? "").ToString();
                            if (!decimal.TryParse(t, out precision))
                            {
                                precision = 0;
                            }
                        }

                        if (isCheckup)
                        {
                            // "#" and "<>" both test inequality, "=<" is the same as "<=" and "=>"
                            // the same as ">="; a sign not listed here passes.
                            switch (checkup.CompareOk)
                            {
                                case "=":
                                    // Dates compare by exact DateTime value; precision stays 0
                                    // whenever isDate is true because it is only evaluated for
                                    // non-dates.
                                    isCheckup = !isDate ? Math.Abs(l - r) <= precision : lDate == rDate;
                                    break;
                                case "#":
                                    isCheckup = !isDate ? l != r : lDate != rDate;
                                    break;
                                case "<>":
                                    isCheckup = !isDate ? l != r : lDate != rDate;
                                    break;
                                case "<":
                                    isCheckup = !isDate ? l < r : lDate < rDate;
                                    break;
                                case ">":
                                    isCheckup = !isDate ? l > r : lDate > rDate;
                                    break;
                                case "=<":
                                case "<=": isCheckup = !isDate ? l <= r : lDate <= rDate; break;
                                case "=>":
                                case ">=": isCheckup = !isDate ? l >= r : lDate >= rDate; break;
                                default: isCheckup = true; break;
                            }
                        }
                    }
                    else
                    {
                        // With "$" the texts must be identical: "1" and "1.0" differ, and two
                        // blank operands match.
                        isCheckup = lv == rv;
                    }

                    // On success desc and type are cleared to null so the caller gets no error
                    // text; on failure type keeps checkup.Desc.
                    if (isCheckup)
                    {
                        desc = null;
                        type = null;
                        isCheckup = true;
                    }
                }

                return isCheckup;
            }
            catch (Exception e)
            {
                // Any other exception passes the checkup, with desc, type and messageDebug null
                // and operands an empty array, so callers must allow for a null messageDebug.
                _logger.Error(e, " Ошибка в формуле из атрибута Checkup.");
                desc = null;
                type = null;
                messageDebug = null;
                operands = new string[] { };
                return true;
            }
        }

        /// <summary>
        /// Расчет атрибута  express для многострочных полей
        /// </summary>
        /// <param name="formula">Формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>Вычисленное значение атрибута</returns>
        public B2List ExpressList(string formula, string cell = null)
        {
            try
            {
                // Null orderNums and false as the fourth argument are passed, then the result is
                // cast to B2List; a null result stays null, and a result of another type throws
                // InvalidCastException, which the catch turns into null.
                object o = Bp.Calculate(formula, cell, null, false);
                return (B2List)o;
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута Express для списков.");
                return null;
            }
        }

        /// <summary>
        /// Расчет атрибута   express
        /// </summary>
        /// <param name="formula">Формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <param name="orderNums">Порядковый номер</param>
        /// <param name="isStatic">признак ячейки статической</param>
        /// <param name="isNotUsedCash">признак не использования кэша при расчете ячейки</param>
        /// <returns>Вычисленное значение атрибута</returns>
        public string Express(string formula, string cell = null, int?[] orderNums = null, bool isStatic = false, bool isNotUsedCash = false)
        {
            try
            {
                // Unlike ExpressList, the fourth argument here is true, and isStatic and
                // isNotUsedCash are forwarded as given. A null result becomes the empty string.
                string rez = (Bp.Calculate(formula, cell, orderNums, true, isStatic, isNotUsedCash) ?? "").ToString();

                // zeroCheck only receives the parse result; its starting -1 is overwritten
                // whenever parsing runs.
                decimal zeroCheck = -1;
                if (!string.IsNullOrWhiteSpace(rez))
                {
                    // Zero is recognised either as the text "0" or as any text that parses to 0 in
                    // the client culture, so a result such as "0.00", read with that culture's
                    // separators, also counts.
                    if (rez == "0" || (decimal.TryParse(rez, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out zeroCheck) && Math.Abs(zeroCheck) == 0))
                    {
                        // Blanking needs a cell id with a binding in Bk; without one a zero result
                        // is returned unchanged.
                        if (!string.IsNullOrWhiteSpace(cell))
                        {
                            B2KeyBinding b2KeyBinding = Bk.GetBinding(cell);
                            if (b2KeyBinding != null)
                            {
                                // The cell type is taken from the binding's own CellType when set,
                                // otherwise from a ButtonEdit control's CellType, otherwise from
                                // the grid column in the binding's row whose Name equals its
                                // FieldName.
                                string cellType = "";
                                if (!string.IsNullOrWhiteSpace(b2KeyBinding.CellType))
                                {
                                    cellType = b2KeyBinding.CellType;
                                }
                                else if (b2KeyBinding.Binding != null)
                                {
                                    if (b2KeyBinding.Type == ControlTypeEnum.ButtonEdit)
                                    {
                                        cellType = ((B2ButtonEdit)b2KeyBinding.Binding.B2Control).CellType;
                                    }
                                    else if (b2KeyBinding.Type == ControlTypeEnum.DataGrid)
                                    {
                                        // The row is picked by b2KeyBinding.RowId from the grid's
                                        // DataSource.Rows; its Columns list is then searched by
                                        // name.
                                        List<B2Cell> lb = ((B2Grid)b2KeyBinding.Binding.B2Control).DataSource.Rows[b2KeyBinding.RowId].Columns;
                                        // The query result is not an IList<B2Cell>, so the as-cast
                                        // gives null and the fallback after ?? builds the list
                                        // with ToList; either way the list holds the columns named
                                        // FieldName.
                                        var ll = (from c in lb
                                                  where c.Name == b2KeyBinding.FieldName
                                                  select c) as IList<B2Cell> ?? lb.Where(c => c.Name == b2KeyBinding.FieldName).ToList();

                                        // With no matching column the cell type stays empty and
                                        // the zero result is kept.
                                        if (ll.Any())
                                        {
                                            cellType = ll.First().CellType;
                                        }
                                    }
                                }

                                if (!string.IsNullOrEmpty(cellType))
                                {
                                    // For cell types "N" and "M" a zero result is returned as an
                                    // empty string and the binding's IsZeroValue is set. Example:
                                    // result "0" in an "N" cell returns ""; in an "S" cell it
                                    // returns "0".
                                    if (cellType == "N" || cellType == "M")
                                    {
                                        rez = "";
                                        b2KeyBinding.IsZeroValue = true;
                                    }
                                }
                            }
                        }
                    }
                }

                return rez;
            }
            catch (Exception e)
            {
                // Errors return null, which is distinct from the empty string used for blanked
                // zeros.
                _logger.Error(e, " Ошибка в формуле из атрибута Express.");
                return null;
            }
        }

        /// <summary>
        /// Расчет атрибута validate
        /// </summary>
        /// <param name="formula">Формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        public void Validate(string formula, string cell = null)
        {
            // Validate does nothing while isProcess is set, for example during PreviosCopy and on
            // instances made by GetNewItem from a registered one.
            if (isProcess)
            {
                return;
            }

            try
            {
                // The value is read from the container fetched again by report id rather than
                // through Bk. A null or empty value ends validation; a whitespace-only value does
                // not, and goes on to the formula.
                string stringValue = B2KeyBindingContainer.GetContainer(Report.ReportId).GetValue(cell);
                if (string.IsNullOrEmpty(stringValue))
                {
                    return;
                }

                // A blank formula has nothing to validate.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return;
                }

               // The result is not used; the formula acts through its own effects, and errors are
               // logged without reaching the caller.
               Bp.Calculate(formula, cell);
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута Validate.");
            }
        }

        /// <summary>
        /// Расчет атрибута   visible
        /// </summary>
        /// <param name="value">Формула</param>
        /// <param name="row">Строка</param>
        /// <param name="numSheet">номер страници</param>
        /// <returns>Вычисленное значение атрибута</returns>
        public bool Visible(string value, string row = null, string numSheet = null)
        {
            try
            {
                // Literal codes are handled without evaluation: empty gives visible, "0" and "2"
                // hidden, "1" and "3" visible.
                if (string.IsNullOrEmpty(value))
                {
                    return true;
                }

                if (value == "0")
                {
                    return false;
                }

                if (value == "1" || value == "3")
                {
                    return true;
                }

                if (value == "2")
                {
                    return false;
                }

                // Other values are formulas. A given numSheet is converted to int and passed as
                // orderNums {sheet, 0}; for example "3" gives {3, 0}. A non-numeric numSheet
                // throws FormatException, caught below, so the item stays visible.
                object o = Bp.Calculate(value, row, numSheet == null ? null : new int?[] { Convert.ToInt32(numSheet), 0 });
                // A null, blank or "0" result gives false; any other text gives true.
                if (o == null || string.IsNullOrWhiteSpace(o.ToString()))
                {
                    return false;
                }

                if (o.ToString() == "0")
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута Visible.");
                // On error visibility defaults to true.
                return true;
            }
        }

        /// <summary>
        /// Расчет атрибута   check
        /// </summary>
        /// <param name="value">Строка с формулой</param>
        /// <param name="cell">Идентификатор Ячейки</param>
        /// <returns>Результат расчета атрибута check</returns>
        public bool Check(string value, string cell)
        {
            try
            {
                // There is no blank shortcut: value always goes to Bp.Calculate, and a null, blank
                // or "0" result returns false.
                object o = Bp.Calculate(value, cell);
                if (o == null || string.IsNullOrWhiteSpace(o.ToString()))
                {
                    return false;
                }

                if (o.ToString() == "0")
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута Check.");
                // Errors return true, the opposite of a blank result.
                return true;
            }
        }

        /// <summary>
        /// Расчет атрибута   no_adding
        /// </summary>
        /// <param name="value">Строка с формулой</param>
        /// <returns>Результат расчета атрибута</returns>
        public bool NoAdding(string value)
        {
            try
            {
                // Empty text returns false; the literal "0" returns true and the literal "1"
                // returns false, both without evaluation.
                if (string.IsNullOrEmpty(value))
                {
                    return false;
                }

                if (value == "0")
                {
                    return true;
                }

                if (value == "1")
                {
                    return false;
                }

                // Other values are evaluated without a cell. A blank result or the exact string
                // "1" returns true, other results false, and any exception in the evaluation,
                // ToString or cast ends in the catch with true.
                object o = Bp.Calculate(value);
                if (string.IsNullOrWhiteSpace(o.ToString()) || (string)o == "1")
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута no_adding.");
                return true;
            }
        }

        /// <summary>
        /// Расчет атрибута CellType для Строк
        /// </summary>
        /// <param name="formula">Строка с формулой</param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>Результат расчета атрибута Длины</returns>
        public int GetMaxLength(string formula, string cell = null)
        {
            try
            {
                int interValue;
                // Plain integers skip evaluation. NumberStyles.Any with the client culture also
                // accepts signs and surrounding spaces, so " +50 " gives 50.
                if (int.TryParse(formula, System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out interValue))
                {
                    return interValue;
                }

                // Anything that is not an integer literal is evaluated as a formula for the cell.
                object o = Bp.Calculate(formula, cell);
                if (o == null)
                {
                    // A null result gives length 0.
                    return 0;
                }

                // A result that does not parse as an integer also gives 0.
                if (!int.TryParse(o.ToString(), System.Globalization.NumberStyles.Any, B2Culture.ClientCulture, out interValue))
                {
                    return 0;
                }

                return interValue;
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута CellType для вычисления длины.");
                // Errors fall back to 250, while null or non-integer results give 0.
                return 250;
            }
        }

        /// <summary>
        /// Расчет атрибута   color
        /// </summary>
        /// <param name="formula">Строка с формулой</param>
        /// <param name="orderNums">Порядковый номер</param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>Результат расчета атрибута</returns>
        public Color? Color(string formula, string cell = null, int?[] orderNums = null)
        {
            try
            {
                // No formula means no colour: null.
                if (string.IsNullOrWhiteSpace(formula))
                {
                    return null;
                }

                //// генерирует color из  win32 colorref
                string rez = (Bp.Calculate(formula, cell, orderNums) ?? "").ToString();
                if (string.IsNullOrWhiteSpace(rez))
                {
                    return null;
                }

                // The result is converted with Convert.ToInt32 in the current culture and read as
                // a Win32 COLORREF, red in the low byte: 255 gives red and 16711680 gives blue.
                // Non-numeric text throws and lands in the catch.
                return System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(rez));
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле из атрибута Color.");
                // Errors give B2Color.Ordinar, while a blank formula or blank result gives null.
                return B2Color.Ordinar;
            }
        }

        /// <summary>
        /// Проверяет формулу для заголовков
        /// </summary>
        /// <param name="formula">формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <returns>тип ячейки</returns>
        public string GetCaption(string formula, string cell = null)
        {
            try
            {
                // Captions not starting with '=' are literal text; a null caption throws here and
                // is returned as null by the catch.
                if (!formula.StartsWith("="))
                {
                    return formula;
                }

                // Outer whitespace and the '=' marks are removed before evaluation, as in
                // GetDictKey.
                object o = Bp.Calculate(formula.Trim().Trim(new[] { '=' }), cell);
                if (o == null)
                {
                    // A null result shows the original text, '=' included.
                    return formula;
                }

                return o.ToString().Trim(new[] { '#' });
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле расчета заголовков.");
                // On error the raw caption text is returned.
                return formula;
            }
        }

        /// <summary>
        ///  расчер максимального числа ого кол строк в секции
        /// </summary>
        /// <param name="formula">формула</param>
        /// <param name="cell">Идентификатор ячейки</param>
        /// <param name="message">сообщение</param>
        /// <returns>тип ячейки</returns>
        public int MaxOccurs(string formula, out string message, string cell = null)
        {
            // maxOccur stays 0 unless a count is parsed, so 0 is the result of every failure path.
            int maxOccur = 0;
            message = "";
            // formularesult starts as the formula itself, which is used unevaluated when it begins
            // with a digit.
            string formularesult = formula;
            try
            {
                // When Stable.IsDigit accepts the first character the text is used as is; anything
                // else is evaluated. An empty formula throws IndexOutOfRangeException and a null
                // one NullReferenceException here; both are caught and 0 is returned.
                if (!Stable.IsDigit(formula[0]))
                {
                    // A null evaluation becomes empty, which then yields no count.
                    formularesult = (Bp.Calculate(formula, cell) ?? "").ToString();
                }

                // The value is split on ';': the first part is the count, the second, when
                // present, is the message. Example: "12;Limit reached" gives 12 and "Limit
                // reached".
                string[] much = formularesult.Split(';');
                // A first part that Stable.IsDigitalString rejects leaves the count at 0; a
                // message may still be set.
                if (Stable.IsDigitalString(much[0]))
                {
                    maxOccur = Convert.ToInt32(much[0]);
                }

                if (much.Length > 1)
                {
                    // Every "$0" in the message is replaced by the whole unsplit result string,
                    // ';' and message text included; parts after the second are ignored.
                    message = much[1].Replace("$0", formularesult);
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, " Ошибка в формуле атрибута max_occure.");
            }

            return maxOccur;
        }

        #region для отчетов на базе больших табл

        /// <summary>
        /// Метод инициализации таблиц для решения проверок
        /// </summary>
        /// <param name="isFull"> полонота инициализации 
        /// true - Полная обработка снимков
        /// false - Изменения только в TableBigData</param>
        public void Init(bool isFull = true)
        {
            // For reports with IncludeBigData, TableBigDataCommand runs for the report's DbName
            // and TableNo before the initialisation calls below.
            if (Report.IncludeBigData)
            {
                TableBigDataCommand.Execute(Report.DbName, Report.TableNo);
            }

            // The four InitCalcCheck calls run for every report, with or without big data, each
            // receiving isFull.
            Bp.Bf.InitCalcCheck_844(isFull);
            Bp.Bf.InitCalcCheck_NDS(isFull);
            Bp.Bf.InitCalcCheck_990(isFull);
            Bp.Bf.InitCalcCheck_1078(isFull);
        }

        /// <summary>
        /// Перенакопления данных при изменении данных
        /// </summary>
        public void RefreshCalc()
        {
            // Only forms accepted by TemplateUtils.IsInoBigData are refreshed; for others the
            // method does nothing.
            if (TemplateUtils.IsInoBigData(Report.DocFormNum))
            {
                // The row cache for all parts of this report and document is cleared before the
                // loop, so each part refresh below runs on an emptied cache.
                B2RowsCashContainer.ClearAllPart(Report.ReportId, Report.DocId);
                IB2Binding b;
                // Each part code in Report.BigParts is looked up in the shared B2BindingContainer
                // instance; parts with no binding are skipped, and found bindings are cast to
                // B2ReportBigPartBinding to be refreshed.
                foreach (string partCode in Report.BigParts.Values)
                {
                    b = B2BindingContainer.Instance.GetBindingForBigReportPart(Report.ReportId, partCode.ToString());
                    if (b != null)
                    {
                        ((B2ReportBigPartBinding)b).RefreshReportPart();
                    }
                }
            }
        }

        /// <summary>
        /// Выполнение расчета для отчетов на базе больших таблиц по имени функции
        /// </summary>
        /// <param name="contex">имя функции расчета</param>
        /// <param name="partId">идентификатор части</param>
        /// <param name="partCode">код части</param>
        /// <param name="parameters">параметры</param>
        /// <param name="tag">XElement тег</param>
        /// <returns>результат выполнения расчета</returns>
        public bool ExpressBigData(string contex, int? partId = null, string partCode = null, List<string> parameters = null, XElement tag = null)
        {
            // The name is matched exactly, case included, and runs the Bp.Bf routine listed for
            // it; an unknown name runs nothing and returns true. Some names share a routine, for
            // example CreateLz3_1078 and CreateLz3_990 both run CreateLz3_990, so changing a
            // shared routine affects several names.
            switch (contex)
            {
                // Names ending in _1078 come first; several of them run routines with another
                // suffix.
                case "CreateLz4_1078":
                    this.Bp.Bf.CreateLz4_1078();
                    break;
                case "UpdateListData_02_1_1078":
                    this.Bp.Bf.UpdateListData_02_1_1078();
                    break;
                case "UpdateListData_11_1_1078":
                    this.Bp.Bf.UpdateListData_11_1_1078();
                    break;
                case "UpdateListData_14_1_1078":
                    this.Bp.Bf.UpdateListData_14_1_1078();
                    break;
                case "CreateLz2_1078":
                    this.Bp.Bf.CreateLz2_1078();
                    break;
                case "CreateLz5_1078":
                    this.Bp.Bf.CreateLz5_1078();
                    break;
                case "SetDynamicRow_LZ5_01_1078":
                    this.Bp.Bf.SetDynamicRow_LZ5_01_844();
                    break;
                case "CreateLz34_1078":
                    this.Bp.Bf.CreateLz34_1078();
                    break;
                case "SelectList_01_1_1078":
                    this.Bp.Bf.SelectList_01_1_1078();
                    break;
                case "CreateLz3_1078":
                    this.Bp.Bf.CreateLz3_990();
                    break;
                case "SetDynamicRow_LZ2_70_1078":
                    this.Bp.Bf.SetDynamicRow_LZ2_70_990();
                    break;
                case "SelectList_70_1_1078":
                    this.Bp.Bf.SelectList_70_1_990();
                    break;
                case "CreateLz17_1078":
                    this.Bp.Bf.CreateLz17_990();
                    break;
                case "CreateLz18_1078":
                    this.Bp.Bf.CreateLz18_1078();
                    break;
                case "SelectList_07_1_1078":
                    this.Bp.Bf.SelectList_07_1_1078();
                    break;
                case "CreateLz17_4_1078":
                    this.Bp.Bf.CreateLz17_4_990();
                    break;
                case "SelectList_17_4_1_1078":
                    this.Bp.Bf.SelectList_17_4_1_1078();
                    break;
                case "Sum_1_1078":
                    this.Bp.Bf.Sum_1_1078();
                    break;
                case "CBC_1_1078":
                    this.Bp.Bf.CBC_1_1078();
                    break;
                // The _990 group; these calls take no arguments and their results are not
                // returned.
                case "CreateLz4_990":
                    this.Bp.Bf.CreateLz4_990();
                    break;
                case "UpdateListData_02_1_990":
                    this.Bp.Bf.UpdateListData_02_1_990();
                    break;
                case "UpdateListData_11_1_990":
                    this.Bp.Bf.UpdateListData_11_1_990();
                    break;
                case "CreateLz2_990":
                    this.Bp.Bf.CreateLz2_990();
                    break;
                case "CreateLz5_990":
                    this.Bp.Bf.CreateLz5_990();
                    break;
                case "SetDynamicRow_LZ5_01_990":
                    this.Bp.Bf.SetDynamicRow_LZ5_01_844();
                    break;
                case "SelectList_01_1_990":
                    this.Bp.Bf.SelectList_01_1_990();
                    break;
                case "CreateLz3_990":
                    this.Bp.Bf.CreateLz3_990();
                    break;
                case "SetDynamicRow_LZ2_70_990":
                    this.Bp.Bf.SetDynamicRow_LZ2_70_990();
                    break;
                case "SelectList_70_1_990":
                    this.Bp.Bf.SelectList_70_1_990();
                    break;
                case "CreateLz17_990":
                    this.Bp.Bf.CreateLz17_990();
                    break;
                case "SelectList_07_1_990":
                    this.Bp.Bf.SelectList_07_1_990();
                    break;
                case "CreateLz17_4_990":
                    this.Bp.Bf.CreateLz17_4_990();
                    break;
                case "SelectList_17_4_1_990":
                    this.Bp.Bf.SelectList_17_4_1_990();
                    break;
                // The _844 group, followed by the part-level cases that use partId, partCode or
                // tag.
                case "CreateLz4_844":
                    this.Bp.Bf.CreateLz4_844();
                    break;
                case "UpdateListData_02_1_844":
                    this.Bp.Bf.UpdateListData_02_1_844();
                    break;
                case "CreateLz3_844":
                    this.Bp.Bf.CreateLz3_844();
                    break;
                case "CreateLz2_844":
                    this.Bp.Bf.CreateLz2_844();
                    break;
                case "SetDynamicRow_LZ5_01_844":
                    this.Bp.Bf.SetDynamicRow_LZ5_01_844();
                    break;
                case "CreateLz5_844":
                    this.Bp.Bf.CreateLz5_844();
                    break;
                case "SelectList_01_1_844":
                    this.Bp.Bf.SelectList_01_1_844();
                    break;
                case "SetDynamicRow_LZ2_70_844":
                    this.Bp.Bf.SetDynamicRow_LZ2_70_844();
                    break;
                case "SelectList_70_1_844":
                    this.Bp.Bf.SelectList_70_1_844();
                    break;
                case "CreateLz8_844":
                    this.Bp.Bf.CreateLz8_844();
                    break;
                case "UpdateListData_02_2_844":
                    this.Bp.Bf.UpdateListData_02_2_844();
                    break;
                case "UpdateListData_03_1_844":
                    this.Bp.Bf.UpdateListData_03_1_844();
                    break;
                case "CreateLz17_844":
                    this.Bp.Bf.CreateLz17_844();
                    break;
                case "SelectList_07_1_844":
                    this.Bp.Bf.SelectList_07_1_844();
                    break;
                // DuplicatePart takes partId when given, otherwise the id GetPartId_All finds for
                // partCode; CustomCalc always passes partId null, so calls driven by a tag resolve
                // the id from the code.
                case "DuplicatePart_844":
                    this.Bp.Bf.DuplicatePart(partId ?? this.Bp.Bf.GetPartId_All(partCode), true);
                    break;
                case "Master_844_51":
                    // The only case whose result is returned, so a cancelled wizard makes
                    // ExpressBigData return false.
                    return this.Master_844_51(tag);
                case "ClearPart":
                    // ClearPart receives both the resolved id and the code.
                    this.Bp.Bf.ClearPart(partId ?? this.Bp.Bf.GetPartId_All(partCode), partCode);
                    break;
                case "ClearUtochPart_844":
                    this.Bp.Bf.ClearUtochPart_844(partId ?? this.Bp.Bf.GetPartId_All(partCode), partCode);
                    break;
            }

            // Every case except Master_844_51 reports success here, whatever the routine did.
            return true;
        }
        #endregion para otchetov na baze bolshih tabl

        #region Duplicate_844_51

        /// <summary>
        /// Проверка корректирующего отчета с вызовом мастер-контроля
        /// </summary>
        /// <param name="tag">XElement тег</param>
        /// <returns>результат мастер-контроля или true, если он не нужен</returns>
        public bool Master_844_51(XElement tag)
        {
            // A CorrectionNumber of 0 skips the check and passes without the wizard.
            if (Report.CorrectionNumber == 0)
            {
                return true;
            }

            // l is true when the first Express result is not "1", r likewise for the second;
            // Express returns null on error, which also makes the flag true.
            bool l = !string.Equals(Express("IFEXISTTABLE(#7000;0;1"), "1");
            bool r = !string.Equals(Express("IFEXISTTABLE(#0100;0;1"), "1");

            // g and v are the IsEmptyPart_All results for Bp.Bf.Id3 and Bp.Bf.Id4.
            bool g = Bp.Bf.IsEmptyPart_All(Bp.Bf.Id3);
            bool v = Bp.Bf.IsEmptyPart_All(Bp.Bf.Id4);

            // The wizard runs when g is true, or when more than one of l, r and v is false.
            // Example: l false, r false, v true gives 1 + 1 + 0 = 2 > 1, so Master opens; with
            // only l false the sum is 1 and true is returned.
            if (g || ((l ? 0 : 1) + (r ? 0 : 1) + (v ? 0 : 1) > 1))
            {
                return Master(tag);
            }

            return true;
        }
        #endregion Duplicate_844_51

        #region Мастер_контроль

        /// <summary>
        /// Вызов визарда 
        /// </summary>
        /// <param name="tag">XElement тег</param>
        /// <returns>false - если визард отменен, иначе true</returns>
        public bool Master(XElement tag)
        {
            // The Unity container comes from the common service locator, and the wizard step
            // service is resolved from it.
            IUnityContainer uc = ServiceLocator.Current.GetInstance<IUnityContainer>();
            // The step model comes from the B2StandardReport registered in ListReport for this
            // report id, built from tag.
            B2StandardReport report = B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == Report.ReportId);
            IWizardStepService wss = uc.Resolve<IWizardStepService>();
            // Only Next and Cancel are shown; the caption starts empty because the model is
            // created inside this initializer.
            WizardStepOptions wso = new WizardStepOptions
            {
                DialogCaption = "",
                ButtonsVisible = WizardStepButtonsVisible.NextCancel,
                Model = report.GetWizardStep(tag)
            };

            // The dialog caption is taken from the model's own Caption before showing.
            wso.DialogCaption = wso.Model.Caption;
            WizardStepServiceResult wssr = wss.ShowDialog(wso);
            // A Cancel click returns false; any other outcome returns true.
            if (wssr.ClickedButton == WizardStepClickedButton.Cancel || wssr.ClickedButton == WizardStepClickedButton.Cancel)
            {
                return false;
            }

            return true;
        }

        #endregion Мастер_контроль

        #region NDSCalculate

        /// <summary>
        /// Метод подсчета ндс в 2025
        /// </summary>
        /// <param name="isCalculate">Расчитать?</param>
        private void NDSCalculate_2025(bool isCalculate)
        {
            try
            {
                // The NDSCalculateInfoList is fetched through the CSLA DataPortal for this
                // document, form number and isCalculate flag. The amount cells are written only
                // when isCalculate is true; the flag cells at the end are written in both cases.
                NDSCalculateInfoList nl = DataPortal.Fetch<NDSCalculateInfoList>(new NDSCalculateCriteria(Report.DocId, Report.DocFormNum, isCalculate));

                // With isCalculate false, only the flag cells after this block are set.
                if (isCalculate)
                {
                    // originValues maps three-digit codes to values from the document
                    // SearchUtochDocumentCommand finds; each starts as "0", so with no such
                    // document every fallback below uses "0".
                    Dictionary<string, string> originValues = new Dictionary<string, string>();

                    // Every code read later through the indexer must be added here, because
                    // reading a missing key from the dictionary throws KeyNotFoundException.
                    originValues.Add("005", "0");
                    originValues.Add("190", "0");
                    originValues.Add("020", "0");
                    originValues.Add("025", "0");
                    originValues.Add("030", "0");
                    originValues.Add("040", "0");
                    originValues.Add("050", "0");
                    originValues.Add("055", "0");
                    originValues.Add("060", "0");
                    originValues.Add("070", "0");
                    originValues.Add("230", "0");
                    originValues.Add("235", "0");
                    originValues.Add("240", "0");
                    originValues.Add("250", "0");
                    originValues.Add("260", "0");
                    originValues.Add("265", "0");
                    originValues.Add("270", "0");
                    originValues.Add("280", "0");
                    originValues.Add("241", "0");
                    originValues.Add("242", "0");
                    originValues.Add("271", "0");
                    originValues.Add("272", "0");
                    originValues.Add("061", "0");
                    originValues.Add("062", "0");
                    originValues.Add("031", "0");
                    originValues.Add("032", "0");

                    // When a document id is found, each code is overwritten with DocKeyCommand's
                    // value for a fixed cell key of that document; a blank value is allowed, since
                    // the correction branch falls back from the first code to a second one when it
                    // is blank.
                    string docIdOrigin = SearchUtochDocumentCommand.Execute(Report.DocId);
                    if (!string.IsNullOrWhiteSpace(docIdOrigin))
                    {
                        // Each assignment reads one literal cell key of the origin document, so
                        // adding a code means adding both its default above and its key here.
                        originValues["005"] = DocKeyCommand.Execute(docIdOrigin, "0900012000040000000000000000");
                        originValues["020"] = DocKeyCommand.Execute(docIdOrigin, "0900038000040000000000000000");
                        originValues["025"] = DocKeyCommand.Execute(docIdOrigin, "0900022000040000000000000000");
                        originValues["030"] = DocKeyCommand.Execute(docIdOrigin, "0900023000040000000000000000");
                        originValues["040"] = DocKeyCommand.Execute(docIdOrigin, "0900024000040000000000000000");
                        originValues["050"] = DocKeyCommand.Execute(docIdOrigin, "0900039000040000000000000000");
                        originValues["055"] = DocKeyCommand.Execute(docIdOrigin, "0900025000040000000000000000");
                        originValues["060"] = DocKeyCommand.Execute(docIdOrigin, "0900026000040000000000000000");
                        originValues["070"] = DocKeyCommand.Execute(docIdOrigin, "0900027000040000000000000000");
                        originValues["190"] = DocKeyCommand.Execute(docIdOrigin, "0900010000040000000000000000");
                        originValues["230"] = DocKeyCommand.Execute(docIdOrigin, "0900036000040000000000000000");
                        originValues["235"] = DocKeyCommand.Execute(docIdOrigin, "0900015000040000000000000000");
                        originValues["240"] = DocKeyCommand.Execute(docIdOrigin, "0900016000040000000000000000");
                        originValues["250"] = DocKeyCommand.Execute(docIdOrigin, "0900017000040000000000000000");
                        originValues["260"] = DocKeyCommand.Execute(docIdOrigin, "0900037000040000000000000000");
                        originValues["265"] = DocKeyCommand.Execute(docIdOrigin, "0900018000040000000000000000");
                        originValues["270"] = DocKeyCommand.Execute(docIdOrigin, "0900019000040000000000000000");
                        originValues["280"] = DocKeyCommand.Execute(docIdOrigin, "0900020000040000000000000000");
                        originValues["241"] = DocKeyCommand.Execute(docIdOrigin, "0900042000040000000000000000");
                        originValues["242"] = DocKeyCommand.Execute(docIdOrigin, "0900043000040000000000000000");
                        originValues["271"] = DocKeyCommand.Execute(docIdOrigin, "0900044000040000000000000000");
                        originValues["272"] = DocKeyCommand.Execute(docIdOrigin, "0900045000040000000000000000");
                        originValues["061"] = DocKeyCommand.Execute(docIdOrigin, "0900048000040000000000000000");
                        originValues["062"] = DocKeyCommand.Execute(docIdOrigin, "0900049000040000000000000000");
                        originValues["031"] = DocKeyCommand.Execute(docIdOrigin, "0900046000040000000000000000");
                        originValues["032"] = DocKeyCommand.Execute(docIdOrigin, "0900047000040000000000000000");
                    }

                    // The zero flags are read from this report through GetValue2 with short keys;
                    // zero1 and zero3 decide below whether a cell takes the computed amount or the
                    // origin value.
                    string zero1 = Bk.GetValue2("090000100003", 0, 0, "", false);
                    string zero3 = Bk.GetValue2("090000200003", 0, 0, "", false);
                    string zero4 = Bk.GetValue2("090000300003", 0, 0, "", false);
                    string zero5 = Bk.GetValue2("090000400003", 0, 0, "", false);
                    string zero6 = Bk.GetValue2("090000500003", 0, 0, "", false);
                    string zero7 = Bk.GetValue2("090000600003", 0, 0, "", false);
                    string zero8 = Bk.GetValue2("090000700003", 0, 0, "", false);

                    // Each amount is the Summa of the first item whose Key matches; they are
                    // doubles and are written with the parameterless ToString, that is in the
                    // current culture.
                    double nalogpodl190 = nl.FirstOrDefault(c => c.Key == "s8_190").Summa;
                    double correctnalogpodl190 = nl.FirstOrDefault(c => c.Key == "s81_190").Summa;
                    double nalogpoluch230 = nl.FirstOrDefault(c => c.Key == "s9_230").Summa;
                    double nalogpoluch235 = nl.FirstOrDefault(c => c.Key == "s9_235").Summa;
                    double nalogpoluch240 = nl.FirstOrDefault(c => c.Key == "s9_240").Summa;
                    double nalogpoluch250 = nl.FirstOrDefault(c => c.Key == "s9_250").Summa;
                    double nalogpoluch260 = nl.FirstOrDefault(c => c.Key == "s9_260").Summa;
                    double nalogpoluch265 = nl.FirstOrDefault(c => c.Key == "s9_265").Summa;
                    double nalogpoluch270 = nl.FirstOrDefault(c => c.Key == "s9_270").Summa;
                    double nalogpoluch280 = nl.FirstOrDefault(c => c.Key == "s9_280").Summa;
                    double nalogpoluch241 = nl.FirstOrDefault(c => c.Key == "s9_241").Summa;
                    double nalogpoluch242 = nl.FirstOrDefault(c => c.Key == "s9_242").Summa;
                    double nalogpoluch271 = nl.FirstOrDefault(c => c.Key == "s9_271").Summa;
                    double nalogpoluch272 = nl.FirstOrDefault(c => c.Key == "s9_272").Summa;

                    ////налоговая база  по ставке 0 процентов
                    Bk.SetValue2("090001000004", zero1 == "1" ? originValues["190"] : nalogpodl190.ToString(), isCalculate: true);

                    ////если номер корректировки>0,  налоговая база  по ставке 0 процентов
                    if (Report.CorrectionNumber > 0)
                    {
                        // In a correction, the corrected base takes the computed amount when zero1
                        // is blank or "0"; otherwise the origin "005" value, or "190" when "005"
                        // is blank. Example: zero1 "1", origin "005" blank and "190" "1500" give
                        // "1500".
                        Bk.SetValue2("090001200004", string.IsNullOrWhiteSpace(zero1) || zero1 == "0" ? nalogpodl190.ToString() : string.IsNullOrWhiteSpace(originValues["005"]) ? originValues["190"] : originValues["005"], isCalculate: true);
                        // The corrected base is taken back from the cell, and a blank cell is
                        // counted as "0" in the total.
                        string nalogpodl190Correct = Bk.GetValue2("090001200004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpodl190Correct))
                        {
                            nalogpodl190Correct = "0";
                        }

                        // The total adds correctnalogpodl190 to the corrected base, parsed and
                        // formatted with the client culture: 200 and "1500" give "1700".
                        Bk.SetValue2("090001300004", (correctnalogpodl190 + Convert.ToDouble(nalogpodl190Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);
                    }
                    else
                    {
                        // Without a correction both correction cells are cleared by writing null.
                        Bk.SetValue2("090001200004", null, isCalculate: true);
                        Bk.SetValue2("090001300004", null, isCalculate: true);
                    }

                    ////нал база по ставке 5%
                    Bk.SetValue2("090001600004", zero3 == "1" ? originValues["240"] : nalogpoluch240.ToString(), isCalculate: true);

                    ////расчетный нал
                    Bk.SetValue2("090001700004", zero3 == "1" ? originValues["250"] : nalogpoluch250.ToString(), isCalculate: true);

                    ////нал база по ставке 7%
                    Bk.SetValue2("090001900004", zero3 == "1" ? originValues["270"] : nalogpoluch270.ToString(), isCalculate: true);

                    ////нал по ставке 7%
                    Bk.SetValue2("090002000004", zero3 == "1" ? originValues["280"] : nalogpoluch280.ToString(), isCalculate: true);

                    ////нал по ставке 10/110
                    Bk.SetValue2("090003600004", zero3 == "1" ? originValues["230"] : nalogpoluch230.ToString(), isCalculate: true);

                    ////нал по ставке 10%
                    Bk.SetValue2("090003700004", zero3 == "1" ? originValues["260"] : nalogpoluch260.ToString(), isCalculate: true);

                    ////вычеты серверный 18%
                    Bk.SetValue2("090001500004", zero3 == "1" ? originValues["235"] : nalogpoluch235.ToString(), isCalculate: true);

                    ////вычеты 16/116
                    Bk.SetValue2("090001800004", zero3 == "1" ? originValues["265"] : nalogpoluch265.ToString(), isCalculate: true);

                    ////вычеты 20/120
                    Bk.SetValue2("090004200004", zero3 == "1" ? originValues["241"] : nalogpoluch241.ToString(), isCalculate: true);

                    ////вычеты 22/122
                    Bk.SetValue2("090004300004", zero3 == "1" ? originValues["242"] : nalogpoluch242.ToString(), isCalculate: true);

                    ////вычеты 5/105
                    Bk.SetValue2("090004400004", zero3 == "1" ? originValues["271"] : nalogpoluch271.ToString(), isCalculate: true);

                    ////вычеты 7/107
                    Bk.SetValue2("090004500004", zero3 == "1" ? originValues["272"] : nalogpoluch272.ToString(), isCalculate: true);

                    ////если есть корректировки
                    if (Report.CorrectionNumber > 0)
                    {
                        ////нал по ставке 10/110
                        Bk.SetValue2("090003800004", zero3 != "1" ? nalogpoluch230.ToString() : string.IsNullOrWhiteSpace(originValues["020"]) ? originValues["230"] : originValues["020"], isCalculate: true);

                        ////вычеты серверный 18%
                        Bk.SetValue2("090002200004", zero3 != "1" ? nalogpoluch235.ToString() : string.IsNullOrWhiteSpace(originValues["025"]) ? originValues["235"] : originValues["025"], isCalculate: true);

                        ////нал база по ставке 5%
                        Bk.SetValue2("090002300004", zero3 != "1" ? nalogpoluch240.ToString() : string.IsNullOrWhiteSpace(originValues["030"]) ? originValues["240"] : originValues["030"], isCalculate: true);

                        ////вычеты 20/120
                        Bk.SetValue2("090004600004", zero3 != "1" ? nalogpoluch241.ToString() : string.IsNullOrWhiteSpace(originValues["031"]) ? originValues["241"] : originValues["031"], isCalculate: true);

                        ////вычеты 22/122
                        Bk.SetValue2("090004700004", zero3 != "1" ? nalogpoluch242.ToString() : string.IsNullOrWhiteSpace(originValues["032"]) ? originValues["242"] : originValues["032"], isCalculate: true);

                        ////расчетный нал
                        Bk.SetValue2("090002400004", zero3 != "1" ? nalogpoluch250.ToString() : string.IsNullOrWhiteSpace(originValues["040"]) ? originValues["250"] : originValues["040"], isCalculate: true);

                        ////нал по ставке 10%
                        Bk.SetValue2("090003900004", zero3 != "1" ? nalogpoluch260.ToString() : string.IsNullOrWhiteSpace(originValues["050"]) ? originValues["260"] : originValues["050"], isCalculate: true);

                        ////вычеты 16/116
                        Bk.SetValue2("090002500004", zero3 != "1" ? nalogpoluch265.ToString() : string.IsNullOrWhiteSpace(originValues["055"]) ? originValues["265"] : originValues["055"], isCalculate: true);

                        ////нал база по ставке 7%
                        Bk.SetValue2("090002600004", zero3 != "1" ? nalogpoluch270.ToString() : string.IsNullOrWhiteSpace(originValues["060"]) ? originValues["270"] : originValues["060"], isCalculate: true);

                        ////вычеты 5/105
                        Bk.SetValue2("090004800004", zero3 != "1" ? nalogpoluch271.ToString() : string.IsNullOrWhiteSpace(originValues["061"]) ? originValues["271"] : originValues["061"], isCalculate: true);

                        ////вычеты 7/107
                        Bk.SetValue2("090004900004", zero3 != "1" ? nalogpoluch272.ToString() : string.IsNullOrWhiteSpace(originValues["062"]) ? originValues["272"] : originValues["062"], isCalculate: true);

                        ////нал по ставке 7%
                        Bk.SetValue2("090002700004", zero3 != "1" ? nalogpoluch280.ToString() : string.IsNullOrWhiteSpace(originValues["070"]) ? originValues["280"] : originValues["070"], isCalculate: true);
                        string nalogpoluch235Correct = Bk.GetValue2("090002200004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch235Correct))
                        {
                            nalogpoluch235Correct = "0";
                        }

                        string nalogpoluch240Correct = Bk.GetValue2("090002300004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch240Correct))
                        {
                            nalogpoluch240Correct = "0";
                        }

                        string nalogpoluch250Correct = Bk.GetValue2("090002400004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch250Correct))
                        {
                            nalogpoluch250Correct = "0";
                        }

                        string nalogpoluch265Correct = Bk.GetValue2("090002500004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch265Correct))
                        {
                            nalogpoluch265Correct = "0";
                        }

                        string nalogpoluch270Correct = Bk.GetValue2("090002600004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch270Correct))
                        {
                            nalogpoluch270Correct = "0";
                        }

                        string nalogpoluch280Correct = Bk.GetValue2("090002700004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch280Correct))
                        {
                            nalogpoluch280Correct = "0";
                        }

                        string nalogpoluch230Correct = Bk.GetValue2("090003800004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch230Correct))
                        {
                            nalogpoluch230Correct = "0";
                        }

                        string nalogpoluch260Correct = Bk.GetValue2("090003900004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch260Correct))
                        {
                            nalogpoluch260Correct = "0";
                        }

                        // The four codes this routine has beyond the 2019_2024 one are read back
                        // the same way.
                        string nalogpoluch241Correct = Bk.GetValue2("090004600004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch241Correct))
                        {
                            nalogpoluch241Correct = "0";
                        }

                        string nalogpoluch242Correct = Bk.GetValue2("090004700004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch242Correct))
                        {
                            nalogpoluch242Correct = "0";
                        }

                        string nalogpoluch271Correct = Bk.GetValue2("090004800004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch271Correct))
                        {
                            nalogpoluch271Correct = "0";
                        }

                        string nalogpoluch272Correct = Bk.GetValue2("090004900004", 0, 0, "", false);
                        if (string.IsNullOrWhiteSpace(nalogpoluch272Correct))
                        {
                            nalogpoluch272Correct = "0";
                        }

                        ////увеличение вычетов
                        Bk.SetValue2("090002800004", (nl.FirstOrDefault(c => c.Key == "s91_255").Summa + Convert.ToDouble(nalogpoluch235Correct, B2Culture.ClientCulture)).ToString(CultureInfo.CurrentCulture), isCalculate: true);

                        ////нал по ставке 5%
                        Bk.SetValue2("090002900004", (nl.FirstOrDefault(c => c.Key == "s91_260").Summa + Convert.ToDouble(nalogpoluch240Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////расчетный нал
                        Bk.SetValue2("090003000004", (nl.FirstOrDefault(c => c.Key == "s91_270").Summa + Convert.ToDouble(nalogpoluch250Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////нал база по ставке 10%
                        Bk.SetValue2("090003100004", (nl.FirstOrDefault(c => c.Key == "s91_285").Summa + Convert.ToDouble(nalogpoluch265Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////нал по ставке 7%
                        Bk.SetValue2("090003200004", (nl.FirstOrDefault(c => c.Key == "s91_290").Summa + Convert.ToDouble(nalogpoluch270Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////уменьшение вычетов
                        Bk.SetValue2("090003300004", (nl.FirstOrDefault(c => c.Key == "s91_300").Summa + Convert.ToDouble(nalogpoluch280Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////увелич вычет 20/120
                        Bk.SetValue2("090004000004", (nl.FirstOrDefault(c => c.Key == "s91_250").Summa + Convert.ToDouble(nalogpoluch230Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////увелич вычет 22/122
                        Bk.SetValue2("090004100004", (nl.FirstOrDefault(c => c.Key == "s91_280").Summa + Convert.ToDouble(nalogpoluch260Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////увелич вычет 5/105
                        Bk.SetValue2("090005000004", (nl.FirstOrDefault(c => c.Key == "s91_261").Summa + Convert.ToDouble(nalogpoluch241Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////увелич вычет 7/107
                        Bk.SetValue2("090005100004", (nl.FirstOrDefault(c => c.Key == "s91_262").Summa + Convert.ToDouble(nalogpoluch242Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////уменьш вычет 20/120
                        Bk.SetValue2("090005200004", (nl.FirstOrDefault(c => c.Key == "s91_291").Summa + Convert.ToDouble(nalogpoluch271Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////уменьш вычет 22/122
                        Bk.SetValue2("090005300004", (nl.FirstOrDefault(c => c.Key == "s91_292").Summa + Convert.ToDouble(nalogpoluch272Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);
                    }
                    else
                    {
                        ////нал по ставке 10/110
                        Bk.SetValue2("090002200004", null, isCalculate: true);

                        ////вычеты серверный 18%
                        Bk.SetValue2("090002300004", null, isCalculate: true);

                        ////нал база по ставке 5%
                        Bk.SetValue2("090002400004", null, isCalculate: true);

                        ////расчетный нал
                        Bk.SetValue2("090002500004", null, isCalculate: true);

                        ////нал по ставке 10%
                        Bk.SetValue2("090002600004", null, isCalculate: true);

                        ////вычеты 16/116
                        Bk.SetValue2("090002700004", null, isCalculate: true);

                        ////нал база по ставке 7%
                        Bk.SetValue2("090002800004", null, isCalculate: true);

                        ////вычеты 20/120
                        Bk.SetValue2("090002900004", null, isCalculate: true);

                        ////вычеты 5/105
                        Bk.SetValue2("090003000004", null, isCalculate: true);

                        ////вычеты 7/107
                        Bk.SetValue2("090003100004", null, isCalculate: true);

                        ////нал по ставке 7%
                        Bk.SetValue2("090003200004", null, isCalculate: true);

                        ////уменьшение вычетов
                        Bk.SetValue2("090003300004", null, isCalculate: true);

                        ////нал по ставке 10/110
                        Bk.SetValue2("090003800004", null, isCalculate: true);

                        ////нал по ставке 10%
                        Bk.SetValue2("090003900004", null, isCalculate: true);

                        ////вычеты серверный 18%
                        Bk.SetValue2("090004000004", null, isCalculate: true);

                        ////увелич вычет 20/120
                        Bk.SetValue2("090004100004", null, isCalculate: true);

                        ////вычеты 20/120
                        Bk.SetValue2("090004600004", null, isCalculate: true);

                        ////вычеты 22/122
                        Bk.SetValue2("090004700004", null, isCalculate: true);

                        ////вычеты 5/105
                        Bk.SetValue2("090004800004", null, isCalculate: true);

                        ////вычеты 7/107
                        Bk.SetValue2("090004900004", null, isCalculate: true);

                        ////увелич вычет 5/105
                        Bk.SetValue2("090005000004", null, isCalculate: true);

                        ////увелич вычет 7/107
                        Bk.SetValue2("090005100004", null, isCalculate: true);

                        ////уменьш вычет 20/120
                        Bk.SetValue2("090005200004", null, isCalculate: true);

                        ////уменьш вычет 22/122
                        Bk.SetValue2("090005300004", null, isCalculate: true);
                    }
                }
                ////numbers

                ////ставка 0 %
                Bk.SetValue2("090000100002", nl.FirstOrDefault(c => c.Key == "s8_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////ставка 0/100
                Bk.SetValue2("090000200002", nl.FirstOrDefault(c => c.Key == "s81_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////5/105 и 10/110
                Bk.SetValue2("090000300002", nl.FirstOrDefault(c => c.Key == "s9_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////20/120
                Bk.SetValue2("090000400002", nl.FirstOrDefault(c => c.Key == "s91_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////7/107 и 10%
                Bk.SetValue2("090000500002", nl.FirstOrDefault(c => c.Key == "s10_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////22/122
                Bk.SetValue2("090000600002", nl.FirstOrDefault(c => c.Key == "s11_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////Вычеты
                Bk.SetValue2("090000700002", nl.FirstOrDefault(c => c.Key == "s12_cnt").Summa != 0 ? "1" : "0", isCalculate: true);
            }
            catch (Exception e)
            {
                // Any failure is logged and the remaining writes are skipped; cells written before
                // the error keep their new values.
                _logger.Error(e, " Ошибка в расчете отчета НДС. доп. лицензия");
            }
        }

        /// <summary>
        /// Метод подсчета ндс в 2019 и 2024
        /// </summary>
        /// <param name="isCalculate">Расчитать?</param>
        private void NDSCalculate_2019_2024(bool isCalculate)
        {
            try
            {
                // Same fetch and flow as the 2025 routine, but cells are addressed with long keys
                // through GetValue and SetValue, and fewer codes are handled.
                NDSCalculateInfoList nl = DataPortal.Fetch<NDSCalculateInfoList>(new NDSCalculateCriteria(Report.DocId, Report.DocFormNum, isCalculate));

                if (isCalculate)
                {
                    // The origin defaults cover the codes this form uses; each stays "0" when no
                    // origin document is found.
                    Dictionary<string, string> originValues = new Dictionary<string, string>();

                    originValues.Add("005", "0");
                    originValues.Add("190", "0");
                    originValues.Add("020", "0");
                    originValues.Add("025", "0");
                    originValues.Add("030", "0");
                    originValues.Add("040", "0");
                    originValues.Add("050", "0");
                    originValues.Add("055", "0");
                    originValues.Add("060", "0");
                    originValues.Add("070", "0");
                    originValues.Add("230", "0");
                    originValues.Add("235", "0");
                    originValues.Add("240", "0");
                    originValues.Add("250", "0");
                    originValues.Add("260", "0");
                    originValues.Add("265", "0");
                    originValues.Add("270", "0");
                    originValues.Add("280", "0");

                    // The origin document's values are read only when an id comes back; otherwise
                    // the "0" defaults remain.
                    string docIdOrigin = SearchUtochDocumentCommand.Execute(Report.DocId);
                    if (!string.IsNullOrWhiteSpace(docIdOrigin))
                    {
                        originValues["005"] = DocKeyCommand.Execute(docIdOrigin, "0900012000040000000000000000");
                        originValues["020"] = DocKeyCommand.Execute(docIdOrigin, "0900038000040000000000000000");
                        originValues["025"] = DocKeyCommand.Execute(docIdOrigin, "0900022000040000000000000000");
                        originValues["030"] = DocKeyCommand.Execute(docIdOrigin, "0900023000040000000000000000");
                        originValues["040"] = DocKeyCommand.Execute(docIdOrigin, "0900024000040000000000000000");
                        originValues["050"] = DocKeyCommand.Execute(docIdOrigin, "0900039000040000000000000000");
                        originValues["055"] = DocKeyCommand.Execute(docIdOrigin, "0900025000040000000000000000");
                        originValues["060"] = DocKeyCommand.Execute(docIdOrigin, "0900026000040000000000000000");
                        originValues["070"] = DocKeyCommand.Execute(docIdOrigin, "0900027000040000000000000000");
                        originValues["190"] = DocKeyCommand.Execute(docIdOrigin, "0900010000040000000000000000");
                        originValues["230"] = DocKeyCommand.Execute(docIdOrigin, "0900036000040000000000000000");
                        originValues["235"] = DocKeyCommand.Execute(docIdOrigin, "0900015000040000000000000000");
                        originValues["240"] = DocKeyCommand.Execute(docIdOrigin, "0900016000040000000000000000");
                        originValues["250"] = DocKeyCommand.Execute(docIdOrigin, "0900017000040000000000000000");
                        originValues["260"] = DocKeyCommand.Execute(docIdOrigin, "0900037000040000000000000000");
                        originValues["265"] = DocKeyCommand.Execute(docIdOrigin, "0900018000040000000000000000");
                        originValues["270"] = DocKeyCommand.Execute(docIdOrigin, "0900019000040000000000000000");
                        originValues["280"] = DocKeyCommand.Execute(docIdOrigin, "0900020000040000000000000000");
                    }

                    // Zero flags are read with GetValue on long keys; zero1 and zero3 steer the
                    // writes below.
                    string zero1 = Bk.GetValue("0900001000030000000000000000");
                    string zero2 = Bk.GetValue("0900002000030000000000000000");
                    string zero3 = Bk.GetValue("0900003000030000000000000000");
                    string zero4 = Bk.GetValue("0900004000030000000000000000");
                    string zero5 = Bk.GetValue("0900005000030000000000000000");
                    string zero6 = Bk.GetValue("0900006000030000000000000000");
                    string zero7 = Bk.GetValue("0900007000030000000000000000");

                    // Amounts for the keys this form uses, each the Summa of the first matching
                    // item.
                    double nalogpodl190 = nl.FirstOrDefault(c => c.Key == "s8_190").Summa;
                    double correctnalogpodl190 = nl.FirstOrDefault(c => c.Key == "s81_190").Summa;
                    double nalogpoluch230 = nl.FirstOrDefault(c => c.Key == "s9_230").Summa;
                    double nalogpoluch235 = nl.FirstOrDefault(c => c.Key == "s9_235").Summa;
                    double nalogpoluch240 = nl.FirstOrDefault(c => c.Key == "s9_240").Summa;
                    double nalogpoluch250 = nl.FirstOrDefault(c => c.Key == "s9_250").Summa;
                    double nalogpoluch260 = nl.FirstOrDefault(c => c.Key == "s9_260").Summa;
                    double nalogpoluch265 = nl.FirstOrDefault(c => c.Key == "s9_265").Summa;
                    double nalogpoluch270 = nl.FirstOrDefault(c => c.Key == "s9_270").Summa;
                    double nalogpoluch280 = nl.FirstOrDefault(c => c.Key == "s9_280").Summa;

                    ////налоговая база  по ставке 0 процентов
                    Bk.SetValue("0900010000040000000000000000", zero1 == "1" ? originValues["190"] : nalogpodl190.ToString(), isCalculate: true);

                    ////если номер корректировки>0,  налоговая база  по ставке 0 процентов
                    if (Report.CorrectionNumber > 0)
                    {
                        // As in the 2025 routine: computed amount when zero1 is blank or "0",
                        // otherwise origin "005", or "190" if "005" is blank.
                        Bk.SetValue("0900012000040000000000000000", string.IsNullOrWhiteSpace(zero1) || zero1 == "0" ? nalogpodl190.ToString() : string.IsNullOrWhiteSpace(originValues["005"]) ? originValues["190"] : originValues["005"], isCalculate: true);
                        // Read back so the total uses the stored cell value; blank counts as "0".
                        string nalogpodl190Correct = Bk.GetValue("0900012000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpodl190Correct))
                        {
                            nalogpodl190Correct = "0";
                        }

                        // Total of correctnalogpodl190 and the corrected base, parsed and
                        // formatted in the client culture.
                        Bk.SetValue("0900013000040000000000000000", (correctnalogpodl190 + Convert.ToDouble(nalogpodl190Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);
                    }
                    else
                    {
                        // No correction: both correction cells are cleared.
                        Bk.SetValue("0900012000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900013000040000000000000000", null, isCalculate: true);
                    }

                    ////нал база по ставке 5%
                    Bk.SetValue("0900016000040000000000000000", zero3 == "1" ? originValues["240"] : nalogpoluch240.ToString(), isCalculate: true);

                    ////расчетный нал
                    Bk.SetValue("0900017000040000000000000000", zero3 == "1" ? originValues["250"] : nalogpoluch250.ToString(), isCalculate: true);

                    ////нал база по ставке 7%
                    Bk.SetValue("0900019000040000000000000000", zero3 == "1" ? originValues["270"] : nalogpoluch270.ToString(), isCalculate: true);

                    ////нал по ставке 7%
                    Bk.SetValue("0900020000040000000000000000", zero3 == "1" ? originValues["280"] : nalogpoluch280.ToString(), isCalculate: true);

                    ////нал по ставке 10/110
                    Bk.SetValue("0900036000040000000000000000", zero3 == "1" ? originValues["230"] : nalogpoluch230.ToString(), isCalculate: true);

                    ////нал по ставке 10%
                    Bk.SetValue("0900037000040000000000000000", zero3 == "1" ? originValues["260"] : nalogpoluch260.ToString(), isCalculate: true);

                    ////вычеты серверный 18%
                    Bk.SetValue("0900015000040000000000000000", zero3 == "1" ? originValues["235"] : nalogpoluch235.ToString(), isCalculate: true);

                    ////вычеты 16/116
                    Bk.SetValue("0900018000040000000000000000", zero3 == "1" ? originValues["265"] : nalogpoluch265.ToString(), isCalculate: true);

                    ////если есть корректировки
                    if (Report.CorrectionNumber > 0)
                    {
                        ////нал по ставке 10/110
                        Bk.SetValue("0900038000040000000000000000", zero3 != "1" ? nalogpoluch230.ToString() : string.IsNullOrWhiteSpace(originValues["020"]) ? originValues["230"] : originValues["020"], isCalculate: true);

                        ////вычеты серверный 18%
                        Bk.SetValue("0900022000040000000000000000", zero3 != "1" ? nalogpoluch235.ToString() : string.IsNullOrWhiteSpace(originValues["025"]) ? originValues["235"] : originValues["025"], isCalculate: true);

                        ////нал база по ставке 5%
                        Bk.SetValue("0900023000040000000000000000", zero3 != "1" ? nalogpoluch240.ToString() : string.IsNullOrWhiteSpace(originValues["030"]) ? originValues["240"] : originValues["030"], isCalculate: true);

                        ////расчетный нал
                        Bk.SetValue("0900024000040000000000000000", zero3 != "1" ? nalogpoluch250.ToString() : string.IsNullOrWhiteSpace(originValues["040"]) ? originValues["250"] : originValues["040"], isCalculate: true);

                        ////нал по ставке 10%
                        Bk.SetValue("0900039000040000000000000000", zero3 != "1" ? nalogpoluch260.ToString() : string.IsNullOrWhiteSpace(originValues["050"]) ? originValues["260"] : originValues["050"], isCalculate: true);

                        ////вычеты 16/116
                        Bk.SetValue("0900025000040000000000000000", zero3 != "1" ? nalogpoluch265.ToString() : string.IsNullOrWhiteSpace(originValues["055"]) ? originValues["265"] : originValues["055"], isCalculate: true);

                        ////нал база по ставке 7%
                        Bk.SetValue("0900026000040000000000000000", zero3 != "1" ? nalogpoluch270.ToString() : string.IsNullOrWhiteSpace(originValues["060"]) ? originValues["270"] : originValues["060"], isCalculate: true);

                        ////нал по ставке 7%
                        Bk.SetValue("0900027000040000000000000000", zero3 != "1" ? nalogpoluch280.ToString() : string.IsNullOrWhiteSpace(originValues["070"]) ? originValues["280"] : originValues["070"], isCalculate: true);
                        // Each correction cell written above is read back, blanks turned into "0",
                        // and later added to its s91_ amount.
                        string nalogpoluch235Correct = Bk.GetValue("0900022000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch235Correct))
                        {
                            nalogpoluch235Correct = "0";
                        }

                        // Same read-back and blank-to-"0" rule for the next correction cell, so
                        // every sum below gets a parsable operand.
                        string nalogpoluch240Correct = Bk.GetValue("0900023000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch240Correct))
                        {
                            nalogpoluch240Correct = "0";
                        }

                        string nalogpoluch250Correct = Bk.GetValue("0900024000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch250Correct))
                        {
                            nalogpoluch250Correct = "0";
                        }

                        string nalogpoluch265Correct = Bk.GetValue("0900025000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch265Correct))
                        {
                            nalogpoluch265Correct = "0";
                        }

                        string nalogpoluch270Correct = Bk.GetValue("0900026000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch270Correct))
                        {
                            nalogpoluch270Correct = "0";
                        }

                        string nalogpoluch280Correct = Bk.GetValue("0900027000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch280Correct))
                        {
                            nalogpoluch280Correct = "0";
                        }

                        string nalogpoluch230Correct = Bk.GetValue("0900038000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch230Correct))
                        {
                            nalogpoluch230Correct = "0";
                        }

                        string nalogpoluch260Correct = Bk.GetValue("0900039000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch260Correct))
                        {
                            nalogpoluch260Correct = "0";
                        }

                        ////увеличение вычетов
                        Bk.SetValue("0900028000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_255").Summa + Convert.ToDouble(nalogpoluch235Correct, B2Culture.ClientCulture)).ToString(CultureInfo.CurrentCulture), isCalculate: true);

                        ////нал по ставке 5%
                        Bk.SetValue("0900029000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_260").Summa + Convert.ToDouble(nalogpoluch240Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////расчетный нал
                        Bk.SetValue("0900030000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_270").Summa + Convert.ToDouble(nalogpoluch250Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////нал база по ставке 10%
                        Bk.SetValue("0900031000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_285").Summa + Convert.ToDouble(nalogpoluch265Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////нал по ставке 7%
                        Bk.SetValue("0900032000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_290").Summa + Convert.ToDouble(nalogpoluch270Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////уменьшение вычетов
                        Bk.SetValue("0900033000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_300").Summa + Convert.ToDouble(nalogpoluch280Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////увелич вычет 20/120
                        Bk.SetValue("0900040000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_250").Summa + Convert.ToDouble(nalogpoluch230Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////увелич вычет 22/122
                        Bk.SetValue("0900041000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_280").Summa + Convert.ToDouble(nalogpoluch260Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);
                    }
                    else
                    {
                        ////нал по ставке 10/110
                        Bk.SetValue("0900022000040000000000000000", null, isCalculate: true);

                        ////вычеты серверный 18%
                        Bk.SetValue("0900023000040000000000000000", null, isCalculate: true);

                        ////нал база по ставке 5%
                        Bk.SetValue("0900024000040000000000000000", null, isCalculate: true);

                        ////расчетный нал
                        Bk.SetValue("0900025000040000000000000000", null, isCalculate: true);

                        ////нал по ставке 10%
                        Bk.SetValue("0900026000040000000000000000", null, isCalculate: true);

                        ////вычеты 16/116
                        Bk.SetValue("0900027000040000000000000000", null, isCalculate: true);

                        ////нал база по ставке 7%
                        Bk.SetValue("0900028000040000000000000000", null, isCalculate: true);

                        ////вычеты 20/120
                        Bk.SetValue("0900029000040000000000000000", null, isCalculate: true);

                        ////вычеты 5/105
                        Bk.SetValue("0900030000040000000000000000", null, isCalculate: true);

                        ////вычеты 7/107
                        Bk.SetValue("0900031000040000000000000000", null, isCalculate: true);

                        ////нал по ставке 7%
                        Bk.SetValue("0900032000040000000000000000", null, isCalculate: true);

                        ////уменьшение вычетов
                        Bk.SetValue("0900033000040000000000000000", null, isCalculate: true);

                        ////нал по ставке 10/110
                        Bk.SetValue("0900038000040000000000000000", null, isCalculate: true);

                        ////нал по ставке 10%
                        Bk.SetValue("0900039000040000000000000000", null, isCalculate: true);

                        ////вычеты серверный 18%
                        Bk.SetValue("0900040000040000000000000000", null, isCalculate: true);

                        ////увелич вычет 20/120
                        Bk.SetValue("0900041000040000000000000000", null, isCalculate: true);
                    }
                }
                ////numbers

                ////ставка 0 %
                Bk.SetValue("0900001000020000000000000000", nl.FirstOrDefault(c => c.Key == "s8_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////ставка 0/100
                Bk.SetValue("0900002000020000000000000000", nl.FirstOrDefault(c => c.Key == "s81_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////5/105 и 10/110
                Bk.SetValue("0900003000020000000000000000", nl.FirstOrDefault(c => c.Key == "s9_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////20/120
                Bk.SetValue("0900004000020000000000000000", nl.FirstOrDefault(c => c.Key == "s91_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////7/107 и 10%
                Bk.SetValue("0900005000020000000000000000", nl.FirstOrDefault(c => c.Key == "s10_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////22/122
                Bk.SetValue("0900006000020000000000000000", nl.FirstOrDefault(c => c.Key == "s11_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////Вычеты
                Bk.SetValue("0900007000020000000000000000", nl.FirstOrDefault(c => c.Key == "s12_cnt").Summa != 0 ? "1" : "0", isCalculate: true);
            }
            catch (Exception e)
            {
                // Errors are logged; writes already made stay in place.
                _logger.Error(e, " Ошибка в расчете отчета НДС. доп. лицензия");
            }
        }

        /// <summary>
        /// Метод подсчета ндс в д.о. 2019
        /// </summary>
        /// <param name="isCalculate">Расчитать?</param>
        private void NDSCalculate_do2019(bool isCalculate)
        {
            try
            {
                // Same fetch as the other NDS routines; NdsCalculate sends here every form number
                // other than 752, 1054 and 1084.
                NDSCalculateInfoList nl = DataPortal.Fetch<NDSCalculateInfoList>(new NDSCalculateCriteria(Report.DocId, Report.DocFormNum, isCalculate));

                if (isCalculate)
                {
                    // A smaller code set than the other routines; every default is "0".
                    Dictionary<string, string> originValues = new Dictionary<string, string>();

                    originValues.Add("005", "0");
                    originValues.Add("190", "0");
                    originValues.Add("020", "0");
                    originValues.Add("030", "0");
                    originValues.Add("040", "0");
                    originValues.Add("050", "0");
                    originValues.Add("060", "0");
                    originValues.Add("070", "0");
                    originValues.Add("230", "0");
                    originValues.Add("240", "0");
                    originValues.Add("250", "0");
                    originValues.Add("260", "0");
                    originValues.Add("270", "0");
                    originValues.Add("280", "0");

                    // Without an origin document the "0" defaults remain.
                    string docIdOrigin = SearchUtochDocumentCommand.Execute(Report.DocId);
                    if (!string.IsNullOrWhiteSpace(docIdOrigin))
                    {
                        // Here the previous-filing values are read from docIdOrigin.
                        originValues["005"] = DocKeyCommand.Execute(docIdOrigin, "0900012000040000000000000000");
                        originValues["020"] = DocKeyCommand.Execute(docIdOrigin, "0900022000040000000000000000");
                        originValues["030"] = DocKeyCommand.Execute(docIdOrigin, "0900023000040000000000000000");
                        originValues["040"] = DocKeyCommand.Execute(docIdOrigin, "0900024000040000000000000000");
                        originValues["050"] = DocKeyCommand.Execute(docIdOrigin, "0900025000040000000000000000");
                        originValues["060"] = DocKeyCommand.Execute(docIdOrigin, "0900026000040000000000000000");
                        originValues["070"] = DocKeyCommand.Execute(docIdOrigin, "0900027000040000000000000000");
                        originValues["190"] = DocKeyCommand.Execute(docIdOrigin, "0900010000040000000000000000");
                        originValues["230"] = DocKeyCommand.Execute(docIdOrigin, "0900015000040000000000000000");
                        originValues["240"] = DocKeyCommand.Execute(docIdOrigin, "0900016000040000000000000000");
                        originValues["250"] = DocKeyCommand.Execute(docIdOrigin, "0900017000040000000000000000");
                        originValues["260"] = DocKeyCommand.Execute(docIdOrigin, "0900018000040000000000000000");
                        originValues["270"] = DocKeyCommand.Execute(docIdOrigin, "0900019000040000000000000000");
                        originValues["280"] = DocKeyCommand.Execute(docIdOrigin, "0900020000040000000000000000");
                    }

                    // Zero flags are read with GetValue; zero1 and zero3 decide the writes below.
                    string zero1 = Bk.GetValue("0900001000030000000000000000");
                    string zero2 = Bk.GetValue("0900002000030000000000000000");
                    string zero3 = Bk.GetValue("0900003000030000000000000000");
                    string zero4 = Bk.GetValue("0900004000030000000000000000");
                    string zero5 = Bk.GetValue("0900005000030000000000000000");
                    string zero6 = Bk.GetValue("0900006000030000000000000000");
                    string zero7 = Bk.GetValue("0900007000030000000000000000");

                    // Amounts for the base cell and its correction total.
                    double nalogpodl190 = nl.FirstOrDefault(c => c.Key == "s8_190").Summa;
                    double correctnalogpodl190 = nl.FirstOrDefault(c => c.Key == "s81_190").Summa;

                    // Amounts for the cells steered by zero3.
                    double nalogpoluch230 = nl.FirstOrDefault(c => c.Key == "s9_230").Summa;
                    double nalogpoluch240 = nl.FirstOrDefault(c => c.Key == "s9_240").Summa;
                    double nalogpoluch250 = nl.FirstOrDefault(c => c.Key == "s9_250").Summa;
                    double nalogpoluch260 = nl.FirstOrDefault(c => c.Key == "s9_260").Summa;
                    double nalogpoluch270 = nl.FirstOrDefault(c => c.Key == "s9_270").Summa;
                    double nalogpoluch280 = nl.FirstOrDefault(c => c.Key == "s9_280").Summa;

                    ////налоговая база  по ставке 0 процентов
                    Bk.SetValue("0900010000040000000000000000", zero1 == "1" ? "0" : nalogpodl190.ToString(), isCalculate: true);

                    ////если номер корректировки>0,  налоговая база  по ставке 0 процентов
                    if (Report.CorrectionNumber > 0)
                    {
                        // In this form, the corrected base is written first and then read back, so
                        // the total below uses the value just written.
                        Bk.SetValue("0900012000040000000000000000", zero1 == "0" ? nalogpodl190.ToString() : string.IsNullOrWhiteSpace(originValues["005"]) ? originValues["190"] : originValues["005"], isCalculate: true);
                        string nalogpodl190Correct = Bk.GetValue("0900012000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpodl190Correct))
                        {
                            nalogpodl190Correct = "0";
                        }

                        // Sum of correctnalogpodl190 and the value read back, parsed and written
                        // with the client culture.
                        Bk.SetValue("0900013000040000000000000000", (correctnalogpodl190 + Convert.ToDouble(nalogpodl190Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);
                    }
                    else
                    {
                        // No correction: both correction cells are cleared.
                        Bk.SetValue("0900012000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900013000040000000000000000", null, isCalculate: true);
                    }

                    ////нал база по ставке 10%
                    Bk.SetValue("0900015000040000000000000000", zero3 == "1" ? "0" : nalogpoluch230.ToString(), isCalculate: true);

                    ////нал база по ставке 5%
                    Bk.SetValue("0900016000040000000000000000", zero3 == "1" ? "0" : nalogpoluch240.ToString(), isCalculate: true);

                    ////расчетный нал
                    Bk.SetValue("0900017000040000000000000000", zero3 == "1" ? "0" : nalogpoluch250.ToString(), isCalculate: true);

                    // When zero3 is "1" this routine writes a literal "0" instead of an origin
                    // value, unlike the 2019_2024 and 2025 routines.
                    Bk.SetValue("0900018000040000000000000000", zero3 == "1" ? "0" : nalogpoluch260.ToString(), isCalculate: true);

                    ////нал по ставке 7%
                    Bk.SetValue("0900019000040000000000000000", zero3 == "1" ? "0" : nalogpoluch270.ToString(), isCalculate: true);

                    ////мнологовый вычет
                    Bk.SetValue("0900020000040000000000000000", zero3 == "1" ? "0" : nalogpoluch280.ToString(), isCalculate: true);

                    ////если есть корректировки
                    if (Report.CorrectionNumber > 0)
                    {
                        // In a correction each cell takes the computed amount when zero3 is not
                        // "1", else the origin code, or its paired fallback code when that one is
                        // blank.
                        Bk.SetValue("0900022000040000000000000000", zero3 != "1" ? nalogpoluch230.ToString() : string.IsNullOrWhiteSpace(originValues["020"]) ? originValues["230"] : originValues["020"], isCalculate: true);
                        Bk.SetValue("0900023000040000000000000000", zero3 != "1" ? nalogpoluch240.ToString() : string.IsNullOrWhiteSpace(originValues["030"]) ? originValues["240"] : originValues["030"], isCalculate: true);
                        Bk.SetValue("0900024000040000000000000000", zero3 != "1" ? nalogpoluch250.ToString() : string.IsNullOrWhiteSpace(originValues["040"]) ? originValues["250"] : originValues["040"], isCalculate: true);
                        Bk.SetValue("0900025000040000000000000000", zero3 != "1" ? nalogpoluch260.ToString() : string.IsNullOrWhiteSpace(originValues["050"]) ? originValues["260"] : originValues["050"], isCalculate: true);
                        Bk.SetValue("0900026000040000000000000000", zero3 != "1" ? nalogpoluch270.ToString() : string.IsNullOrWhiteSpace(originValues["060"]) ? originValues["270"] : originValues["060"], isCalculate: true);
                        Bk.SetValue("0900027000040000000000000000", zero3 != "1" ? nalogpoluch280.ToString() : string.IsNullOrWhiteSpace(originValues["070"]) ? originValues["280"] : originValues["070"], isCalculate: true);
                        // The six correction cells are read back in order, with blanks counted as
                        // "0" in the sums below.
                        string nalogpoluch230Correct = Bk.GetValue("0900022000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch230Correct))
                        {
                            nalogpoluch230Correct = "0";
                        }

                        string nalogpoluch240Correct = Bk.GetValue("0900023000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch240Correct))
                        {
                            nalogpoluch240Correct = "0";
                        }

                        string nalogpoluch250Correct = Bk.GetValue("0900024000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch250Correct))
                        {
                            nalogpoluch250Correct = "0";
                        }

                        string nalogpoluch260Correct = Bk.GetValue("0900025000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch260Correct))
                        {
                            nalogpoluch260Correct = "0";
                        }

                        string nalogpoluch270Correct = Bk.GetValue("0900026000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch270Correct))
                        {
                            nalogpoluch270Correct = "0";
                        }

                        string nalogpoluch280Correct = Bk.GetValue("0900027000040000000000000000");
                        if (string.IsNullOrWhiteSpace(nalogpoluch280Correct))
                        {
                            nalogpoluch280Correct = "0";
                        }

                        ////увелич вычетов
                        Bk.SetValue("0900028000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_250").Summa + Convert.ToDouble(nalogpoluch230Correct, B2Culture.ClientCulture)).ToString(CultureInfo.CurrentCulture), isCalculate: true);

                        ////нал база по ставке 5%
                        Bk.SetValue("0900029000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_260").Summa + Convert.ToDouble(nalogpoluch240Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////расчетный нал
                        Bk.SetValue("0900030000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_270").Summa + Convert.ToDouble(nalogpoluch250Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////нал база по ставке 7%
                        Bk.SetValue("0900031000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_280").Summa + Convert.ToDouble(nalogpoluch260Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////нал по ставке 10%
                        Bk.SetValue("0900032000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_290").Summa + Convert.ToDouble(nalogpoluch270Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);

                        ////нал по ставке 10/110
                        Bk.SetValue("0900033000040000000000000000", (nl.FirstOrDefault(c => c.Key == "s91_300").Summa + Convert.ToDouble(nalogpoluch280Correct, B2Culture.ClientCulture)).ToString(B2Culture.ClientCulture), isCalculate: true);
                    }
                    else
                    {
                        // No correction: all twelve correction cells are cleared with null.
                        Bk.SetValue("0900022000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900023000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900024000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900025000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900026000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900027000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900028000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900029000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900030000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900031000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900032000040000000000000000", null, isCalculate: true);
                        Bk.SetValue("0900033000040000000000000000", null, isCalculate: true);
                    }
                }

                ////numbers

                ////ставка 0 %
                Bk.SetValue("0900001000020000000000000000", nl.FirstOrDefault(c => c.Key == "s8_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////ставка 0/100
                Bk.SetValue("0900002000020000000000000000", nl.FirstOrDefault(c => c.Key == "s81_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////ставка 10 % и 10%
                Bk.SetValue("0900003000020000000000000000", nl.FirstOrDefault(c => c.Key == "s9_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////мн. вычет 20%
                Bk.SetValue("0900004000020000000000000000", nl.FirstOrDefault(c => c.Key == "s91_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////мн. вычет 10%
                Bk.SetValue("0900005000020000000000000000", nl.FirstOrDefault(c => c.Key == "s10_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////мн. вычет 20/120
                Bk.SetValue("0900006000020000000000000000", nl.FirstOrDefault(c => c.Key == "s11_cnt").Summa != 0 ? "1" : "0", isCalculate: true);

                ////Вычеты
                Bk.SetValue("0900007000020000000000000000", nl.FirstOrDefault(c => c.Key == "s12_cnt").Summa != 0 ? "1" : "0", isCalculate: true);
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed; cells written earlier keep their values.
                _logger.Error(e, " Ошибка в расчете отчета НДС. доп. лицензия");
            }
        }

        /// <summary>
        /// Метод подсчета ндс
        /// </summary>
        /// <param name="isCalculate">Расчитать?</param>
        public void NdsCalculate(bool isCalculate)
        {
            // Form "752" uses the 2019_2024 routine, "1054" and "1084" the 2025 routine, and every
            // other form number, null included, the do2019 routine.
            switch (Report.DocFormNum)
            {
                case "752":
                    this.NDSCalculate_2019_2024(isCalculate);
                    break;
                case "1054":
                case "1084":
                    this.NDSCalculate_2025(isCalculate);
                    break;
                default:
                    this.NDSCalculate_do2019(isCalculate);
                    break;
            }
        }
        #endregion NDSCalculate

        #region Кастомные контроли

        /// <summary>
        /// Проверяет присутствие данных в контексте для кастомного контроля
        /// Кастом проверка это вычисляемая формула в которой есть приставка имени функции
        /// формула клиентской проверки не является атрибутом расчета 
        /// сама может быть задана в атрибуте CheckUp
        /// для ее вычисления используется ее функция , которую можно дополнить в случае возникновения 
        /// таких проверок
        /// возможность дополняемости позволяет проверять странички в строках таблиц
        /// </summary>
        /// <param name="tag">=XElement - тег документа</param>
        /// <returns>возвращает true если таблица имеет атрибут  B2NCalc</returns>
        public bool IsCustomCalc(XElement tag)
        {
            // True for a non-null tag carrying a B2NCalc attribute, whatever its value, even an
            // empty one.
            return tag != null && (tag.Attribute("B2NCalc") != null);
        }

        /// <summary>
        /// Проверяет присутствие данных в контексте для кастомного контроля
        /// Кастом проверка это вычисляемая формула в которой есть приставка имени функции
        /// формула клиентской проверки не является атрибутом расчета 
        /// сама может быть задана в атрибуте CheckUp
        /// для ее вычисления используется ее функция , которую можно дополнить в случае возникновения 
        /// таких проверок
        /// возможность дополняемости позволяет проверять странички в строках таблиц
        /// </summary>
        /// <param name="calc">=строка - имя кастомной проверки</param>
        /// <returns>возвращает true если это кастомная проверка</returns>
        public bool IsCustomCalc(string calc)
        {
            // Any non-blank name counts as custom; whether CustomVerify knows the name is not
            // checked here.
            return !string.IsNullOrWhiteSpace(calc);
        }

        /// <summary>
        /// Вычисление кастомных контролей
        /// </summary>
        /// <param name="tag">тег</param>
        /// <returns>результат выполнения проверки</returns>
        public bool CustomCalc(XElement tag)
        {
            // B2NCalc must be present, since its Value is read without a null check, so
            // IsCustomCalc(tag) should be true first. B2NCalcPartCode is optional,
            // B2NCalcParameters is split on ';', and partId is passed as null so id-based cases
            // resolve it from the part code.
            return this.ExpressBigData(
                tag.Attribute("B2NCalc").Value,
                null,
                tag.Attribute("B2NCalcPartCode") != null ? tag.Attribute("B2NCalcPartCode").Value : null,
                tag.Attribute("B2NCalcParameters") != null ? tag.Attribute("B2NCalcParameters").Value.Split(';').ToList() : null,
                tag);
        }

        /// <summary>
        /// Расчет кастомного Verify
        /// специально написанный метод
        /// генерирует пару левая и правая часть сравнения в обработке контроля 
        /// для отдельных специфических случаев которые трудно вычислить обычным способом
        /// </summary>
        /// <param name="contex">контекст</param>
        /// <param name="rezL">левая часть сравнения</param>
        /// <param name="rezR">правая часть сравнения</param>
        /// <param name="partCode">код части</param>
        /// <param name="parameters">параметры</param>
        /// <param name="ns">номер страницы</param>
        /// <param name="nr">номер строки</param>
        /// <param name="orderNums">номер частицы отчета</param>
        /// <param name="checkup">экземпляр проверки</param>
        /// <returns>признак проверки на таком уровне вложенности</returns>
        public bool CustomVerify(string contex, out string rezL, out string rezR, string partCode = null, string parameters = null, int ns = 0, int nr = 0, int?[] orderNums = null, B2Checkup checkup = null)
        {

            // rez defaults to true; rezL and rezR start null, so a name with no case returns true
            // with null operands, which Checkups then parses as 0 and 0.
            bool rez = true;
            rezL = null;
            rezR = null;
            // Three kinds of case: routines called without operands set rez to false, which makes
            // Checkups return true without comparing; routines returning bool end with false when
            // they return false; the rest fill rezL and rezR, and true sends them to the
            // comparison.
            switch (contex)
            {

                case "V00_1078":
                    // Like the other parameterless cases, the result is forced to false, so
                    // Checkups treats the checkup as passed.
                    this.Bp.Bf.V00_1078();
                    rez = false;
                    break;
                case "V01_1078":
                    this.Bp.Bf.V01_1078();
                    rez = false;
                    break;
                case "V119_1078":
                    // These routines also get the row number and the order numbers from Checkups.
                    this.Bp.Bf.V119_1078(checkup, nr, orderNums, out rezL, out rezR);
                    break;
                case "V15_1078":
                    this.Bp.Bf.V15_1078(checkup, nr, orderNums, out rezL, out rezR);
                    break;
                case "V19_1078":
                    // A false return skips the comparison; rezL and rezR are still assigned by the
                    // call, since they are out parameters.
                    if (!this.Bp.Bf.V19_1078(out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V114_1078":
                    if (!this.Bp.Bf.V114_1078(out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V22_1078":
                    if (!this.Bp.Bf.V22_1078(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V21_1078":
                    if (!this.Bp.Bf.V21_1078(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V1721_1078":
                    if (!this.Bp.Bf.V1721_1078(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                // The _990 group repeats the same three kinds of case as the _1078 group.
                case "V00_990":
                    this.Bp.Bf.V00_990();
                    rez = false;
                    break;
                case "V001_990":
                    this.Bp.Bf.V001_990();
                    rez = false;
                    break;
                case "V11_990":
                    if (!this.Bp.Bf.V11_990(out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V19_990":
                    if (!this.Bp.Bf.V19_990(out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V17_990":
                    // Row-level routines of the _990 group receive the checkup and the row number.
                    this.Bp.Bf.V17_990(checkup, nr, out rezL, out rezR);
                    break;
                case "V15_990":
                    this.Bp.Bf.V15_990(checkup, nr, orderNums, out rezL, out rezR);
                    break;
                case "V228_990":
                    this.Bp.Bf.V228_990(checkup, nr, out rezL, out rezR);
                    break;
                case "V229_990":
                    this.Bp.Bf.V229_990(checkup, nr, out rezL, out rezR);
                    break;
                case "V290_990":
                    this.Bp.Bf.V290_990(checkup, nr, out rezL, out rezR);
                    break;
                case "V292_990":
                    this.Bp.Bf.V292_990(checkup, nr, out rezL, out rezR);
                    break;
                case "V345_990":
                    this.Bp.Bf.V345_990(checkup, nr, out rezL, out rezR);
                    break;
                case "V57_990":
                    if (!this.Bp.Bf.V57_990(out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V119_990":
                    this.Bp.Bf.V119_990(checkup, nr, orderNums, out rezL, out rezR);
                    break;
                // The _844 group, with routines taking row number, order numbers or neither.
                case "V00_844":
                    this.Bp.Bf.V00_844();
                    rez = false;
                    break;
                case "V001_844":
                    this.Bp.Bf.V001_844();
                    rez = false;
                    break;
                case "V11_844":
                    this.Bp.Bf.V11_844(out rezL, out rezR);
                    break;
                case "V17_844":
                    this.Bp.Bf.V17_844(checkup, nr, out rezL, out rezR);
                    break;
                case "V15_844":
                    this.Bp.Bf.V15_844(checkup, nr, orderNums, out rezL, out rezR);
                    break;
                case "V228_844":
                    this.Bp.Bf.V228_844(checkup, nr, out rezL, out rezR);
                    break;
                case "V229_844":
                    this.Bp.Bf.V229_844(checkup, nr, out rezL, out rezR);
                    break;
                case "V290_844":
                    this.Bp.Bf.V290_844(checkup, nr, out rezL, out rezR);
                    break;
                case "V292_844":
                    this.Bp.Bf.V292_844(checkup, nr, out rezL, out rezR);
                    break;
                case "V345_844":
                    this.Bp.Bf.V345_844(checkup, nr, out rezL, out rezR);
                    break;
                case "V57_844":
                    if (!this.Bp.Bf.V57_844(out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                // Each 752 case passes the checkup and reports through its bool result whether a
                // comparison follows.
                case "V0811_752":
                    if (!this.Bp.Bf.V0811_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0821_752":
                    if (!this.Bp.Bf.V0821_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V01081_752":
                    if (!this.Bp.Bf.V01081_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0871_752":
                    if (!this.Bp.Bf.V0871_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0861_752":
                    if (!this.Bp.Bf.V0861_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V01101_752":
                    if (!this.Bp.Bf.V01101_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0921_752":
                    if (!this.Bp.Bf.V0921_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0911_752":
                    if (!this.Bp.Bf.V0911_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0731_752":
                    if (!this.Bp.Bf.V0731_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V078_752":
                    if (!this.Bp.Bf.V078_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V079_752":
                    if (!this.Bp.Bf.V079_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0116_752":
                    if (!this.Bp.Bf.V0116_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0136_752":
                    if (!this.Bp.Bf.V0136_752(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                // The 1054 group; paired names such as V0116_1054 and V01160_1054 run the same
                // routine.
                case "V0811_1054":
                    if (!this.Bp.Bf.V0811_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0821_1054":
                    if (!this.Bp.Bf.V0821_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V01081_1054":
                    if (!this.Bp.Bf.V01081_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0871_1054":
                    if (!this.Bp.Bf.V0871_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0861_1054":
                    if (!this.Bp.Bf.V0861_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V01101_1054":
                    if (!this.Bp.Bf.V01101_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0921_1054":
                    if (!this.Bp.Bf.V0921_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0911_1054":
                    if (!this.Bp.Bf.V0911_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0731_1054":
                    if (!this.Bp.Bf.V0731_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V079_1054":
                    if (!this.Bp.Bf.V079_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                // Both the plain and the trailing-zero name reach V0116_1054.
                case "V0116_1054":
                case "V01160_1054":
                    if (!this.Bp.Bf.V0116_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0139_1054":
                case "V01390_1054":
                    if (!this.Bp.Bf.V0139_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0140_1054":
                case "V01400_1054":
                    if (!this.Bp.Bf.V0140_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0141_1054":
                case "V01410_1054":
                    if (!this.Bp.Bf.V0141_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0147_1054":
                case "V01470_1054":
                    if (!this.Bp.Bf.V0147_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0162_1054":
                case "V01620_1054":
                    if (!this.Bp.Bf.V0162_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0163_1054":
                case "V01630_1054":
                    if (!this.Bp.Bf.V0163_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0164_1054":
                case "V01640_1054":
                    if (!this.Bp.Bf.V0164_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0165_1054":
                case "V01650_1054":
                    if (!this.Bp.Bf.V0165_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0134_1054":
                case "V01340_1054":
                    if (!this.Bp.Bf.V0134_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0135_1054":
                case "V01350_1054":
                    if (!this.Bp.Bf.V0135_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0136_1054":
                case "V01360_1054":
                    if (!this.Bp.Bf.V0136_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0145_1054":
                case "V01450_1054":
                    if (!this.Bp.Bf.V0145_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0158_1054":
                case "V01580_1054":
                    if (!this.Bp.Bf.V0158_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0159_1054":
                case "V01590_1054":
                    if (!this.Bp.Bf.V0159_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0160_1054":
                case "V01600_1054":
                    if (!this.Bp.Bf.V0160_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0161_1054":
                case "V01610_1054":
                    if (!this.Bp.Bf.V0161_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V046_1054":
                    if (!this.Bp.Bf.V046_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V1661_1054":
                    if (!this.Bp.Bf.V1661_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                // The 1084 names reuse the 1054 routines with the same number, so a change to a
                // 1054 routine also changes the 1084 checks.
                case "V0811_1084":
                    if (!this.Bp.Bf.V0811_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0821_1084":
                    if (!this.Bp.Bf.V0821_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V01081_1084":
                    if (!this.Bp.Bf.V01081_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0871_1084":
                    if (!this.Bp.Bf.V0871_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0861_1084":
                    if (!this.Bp.Bf.V0861_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V01101_1084":
                    if (!this.Bp.Bf.V01101_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0921_1084":
                    if (!this.Bp.Bf.V0921_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0911_1084":
                    if (!this.Bp.Bf.V0911_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0731_1084":
                    if (!this.Bp.Bf.V0731_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V079_1084":
                    if (!this.Bp.Bf.V079_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                // The 1084 pairs map to the same 1054 routine as the 1054 pairs.
                case "V0116_1084":
                case "V01160_1084":
                    if (!this.Bp.Bf.V0116_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0139_1084":
                case "V01390_1084":
                    if (!this.Bp.Bf.V0139_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0140_1084":
                case "V01400_1084":
                    if (!this.Bp.Bf.V0140_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0141_1084":
                case "V01410_1084":
                    if (!this.Bp.Bf.V0141_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0147_1084":
                case "V01470_1084":
                    if (!this.Bp.Bf.V0147_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0162_1084":
                case "V01620_1084":
                    if (!this.Bp.Bf.V0162_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0163_1084":
                case "V01630_1084":
                    if (!this.Bp.Bf.V0163_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0164_1084":
                case "V01640_1084":
                    if (!this.Bp.Bf.V0164_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0165_1084":
                case "V01650_1084":
                    if (!this.Bp.Bf.V0165_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
                case "V0134_1084":
                case "V01340_1084":
                    if (!this.Bp.Bf.V0134_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0135_1084":
                case "V01350_1084":
                    if (!this.Bp.Bf.V0135_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0136_1084":
                case "V01360_1084":
                    if (!this.Bp.Bf.V0136_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0145_1084":
                case "V01450_1084":
                    if (!this.Bp.Bf.V0145_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0158_1084":
                case "V01580_1084":
                    if (!this.Bp.Bf.V0158_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0159_1084":
                case "V01590_1084":
                    if (!this.Bp.Bf.V0159_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0160_1084":
                case "V01600_1084":
                    if (!this.Bp.Bf.V0160_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V0161_1084":
                case "V01610_1084":
                    if (!this.Bp.Bf.V0161_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V046_1084":
                    if (!this.Bp.Bf.V046_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }
                    break;
                case "V1661_1084":
                    if (!this.Bp.Bf.V1661_1054(checkup, out rezL, out rezR))
                    {
                        return false;
                    }

                    break;
            }

            // Reached by every case that did not return early, and by unknown names.
            return rez;
        }

        #endregion Кастомные контроли
    }
}
