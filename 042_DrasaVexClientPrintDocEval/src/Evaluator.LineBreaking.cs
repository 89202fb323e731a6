/*
 * Evaluates two template script functions, LineBreaking and Sclon, and provides the helpers
 * DoError and BadCompareStrings. Each evaluator takes its raw argument text and peels arguments
 * off with repeated Razbor calls. It runs every argument through EvalExpression, then fills in
 * defaults or stops with DoError, and hands the values to the matching Lib2 routine. DoError
 * always throws, so nothing after it runs. Its message carries the current algorithm text from
 * mAlgoritm. BadCompareStrings compares two strings only over their common prefix.
 */
using System;

using RENBERIO.SysLib;
using Lib2 = RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        /// <summary>
        /// Функция, переносящая строку по указанной ширине (в кол-во маленьких букв).
        /// </summary>
        /// <param name="aParams">Интерпретируемая строка.</param>
        /// <returns>Строка, перенесенная по заданной ширине (строки разделяются системным разделителем).</returns>
        private dynamic EvalLineBreaking(ref string aParams)
        {
            string m_Rest;

            string m_Params = aParams;
            string m_ExpText;
            string m_RazdeliterLeft;
            string m_FirstParamStr;
            string m_Rest1;
            string m_Rest2;
            string m_Rest3;
            string m_Rest4;
            string m_Rest5;
            string m_Rest6;
            // Each call splits the next argument off the remaining text at "," or ";" and stores
            // the rest back in m_Rest. The last call keeps its remainder in m_Rest6, so the
            // seventh argument is whatever text follows the sixth separator.
            Razbor(m_Params, out m_ExpText, out m_RazdeliterLeft, out m_Rest, ",", ";");
            Razbor(m_Rest, out m_FirstParamStr, out m_RazdeliterLeft, out m_Rest, ",", ";");
            Razbor(m_Rest, out m_Rest1, out m_RazdeliterLeft, out m_Rest, ",", ";");
            Razbor(m_Rest, out m_Rest2, out m_RazdeliterLeft, out m_Rest, ",", ";");
            Razbor(m_Rest, out m_Rest3, out m_RazdeliterLeft, out m_Rest, ",", ";");
            Razbor(m_Rest, out m_Rest4, out m_RazdeliterLeft, out m_Rest, ",", ";");
            Razbor(m_Rest, out m_Rest5, out m_RazdeliterLeft, out m_Rest6, ",", ";");

            // An empty first argument, or one that evaluates to an empty string, returns ""
            // without checking the width.
            string i_Result = "";
            if (m_ExpText != "")
            {
                string aExpText = EvalExpression(m_ExpText);
                if (aExpText != "")
                {
                    dynamic aFirstParam;
                    if (m_FirstParamStr == "")
                    {
                        aFirstParam = 0;
                        // DoError throws, so a call without a width stops here and LineBreaking is
                        // never reached.
                        DoError("В функции \"LineBreaking(\" отсутствует 2-ой параметр");
                    }
                    else
                    {
                        aFirstParam = EvalExpression(m_FirstParamStr);
                        // A width that Lib2 reports as empty is rejected outright, unlike the
                        // optional numeric arguments below, which fall back to 0.
                        if (Lib2._Lib2.vEmpty(aFirstParam))
                        {
                            DoError("В функции \"LineBreaking(\" не корректно указана ширина");
                        }
                    }
                    // The third to fifth arguments are optional. A missing argument, or one Lib2
                    // reports as empty, becomes 0.
                    dynamic aSecondParam = 0;
                    if (m_Rest1 != "")
                    {
                        aSecondParam = EvalExpression(m_Rest1);
                        if (Lib2._Lib2.vEmpty(aSecondParam))
                        {
                            aSecondParam = 0;
                        }
                    }
                    dynamic aThirdParam = 0;
                    if (m_Rest2 != "")
                    {
                        aThirdParam = EvalExpression(m_Rest2);
                        if (Lib2._Lib2.vEmpty(aThirdParam))
                        {
                            aThirdParam = 0;
                        }
                    }
                    dynamic aFourthParam = 0;
                    if (m_Rest3 != "")
                    {
                        aFourthParam = EvalExpression(m_Rest3);
                        if (Lib2._Lib2.vEmpty(aFourthParam))
                        {
                            aFourthParam = 0;
                        }
                    }
                    // The sixth argument defaults to a single space, both when it is missing and
                    // when it evaluates to "".
                    string aFifthParam = " ";
                    if (m_Rest4 != "")
                    {
                        aFifthParam = EvalExpression(m_Rest4);
                        if (aFifthParam == "")
                        {
                            aFifthParam = " ";
                        }
                    }
                    // The last two arguments default to "" and are passed on exactly as evaluated,
                    // even when that result is empty.
                    string aSixthParam = "";
                    if (m_Rest5 != "")
                    {
                        aSixthParam = EvalExpression(m_Rest5);
                    }
                    dynamic aSeventhParam = "";
                    if (m_Rest6 != "")
                    {
                        aSeventhParam = EvalExpression(m_Rest6);
                    }
                    // All eight values go to Lib2 in argument order: the text, the width, three
                    // numbers, the space-defaulted string and the two trailing values.
                    i_Result = Lib2._Lib2.LineBreaking(aExpText, aFirstParam, aSecondParam, aThirdParam, aFourthParam, aFifthParam, aSixthParam, aSeventhParam);
                }
            }

            return i_Result;
        }

        /// <summary>
        /// Функция, склоняющая слова, идущие после числительного.
        /// </summary>
        /// <param name="aParams">Интерпретируемая строка.</param>
        /// <returns>Строка, в которой слово, идущие после числительного, просклоняны.</returns>
        private dynamic EvalSclon(ref string aParams)
        {
            string m_Rest;

            string m_Params = aParams;
            string m_ExpText;
            string m_RazdeliterLeft;
            string m_FirstParamStr;
            string m_Rest1;
            string m_Rest2;
            // With only three calls, the fourth argument is the whole remainder after the third
            // separator.
            Razbor(m_Params, out m_ExpText, out m_RazdeliterLeft, out m_Rest, ",", ";");
            Razbor(m_Rest, out m_FirstParamStr, out m_RazdeliterLeft, out m_Rest, ",", ";");
            Razbor(m_Rest, out m_Rest1, out m_RazdeliterLeft, out m_Rest2, ",", ";");

            string i_Result = "";
            if (m_ExpText != "")
            {
                string aExpText = EvalExpression(m_ExpText);
                if (aExpText != "")
                {
                    string aFirstParam = " ";
                    string aSecondParam = "м";
                    string aThirdParam = "и";
                    if (m_FirstParamStr == "")
                    {
                        DoError("В функции \"Sclon(\" отсутствует 2-ой параметр");
                    }
                    else
                    {
                        aFirstParam = EvalExpression(m_FirstParamStr);
                        // The flag must evaluate to exactly one of " ", "ф", "и" or "о". Any other
                        // value, including an empty one, throws.
                        if (aFirstParam != " " && aFirstParam != "ф" && aFirstParam != "и" && aFirstParam != "о")
                        {
                            DoError("В функции \"Sclon(\" не корректно указан 2-ой параметр (Флаг)");
                        }
                    }
                    if (m_Rest1 == "")
                    {
                        DoError("В функции \"Sclon(\" отсутствует 3-ой параметр");
                    }
                    else
                    {
                        aSecondParam = EvalExpression(m_Rest1);
                        // The gender argument must be "м" or "ж".
                        if (aSecondParam != "м" && aSecondParam != "ж")
                        {
                            DoError("В функции \"Sclon(\" не корректно указан 3-ой параметр (Пол)");
                        }
                    }
                    if (m_Rest2 == "")
                    {
                        DoError("В функции \"Sclon(\" отсутствует 4-ой параметр");
                    }
                    else
                    {
                        aThirdParam = EvalExpression(m_Rest2);
                        // The case argument must be one of the six single letters listed here. All
                        // three checks compare exact, case-sensitive strings.
                        if (aThirdParam != "и" && aThirdParam != "р" && aThirdParam != "д" && aThirdParam != "в" && aThirdParam != "т" && aThirdParam != "п")
                        {
                            DoError("В функции \"Sclon(\" не корректно указан 4-ой параметр (Падеж)");
                        }
                    }
                    // The call is reached only after all three arguments have passed validation,
                    // because each failure throws first.
                    i_Result = Lib2._Lib2.Sclon(aExpText, aFirstParam, aSecondParam, aThirdParam);
                }
            }

            return i_Result;
        }

        #region Служебные
        /// <summary>
        /// Генерация исключения с сообщением об ошибке при обработке скрипта.
        /// </summary>
        /// <param name="aMessage">Сообщение об ошибке.</param>
        /// <param name="aAddTitle">Дополнение к заголовку.</param>
        private void DoError(string aMessage, string aAddTitle = "")
        {
            // The message has three lines: the title with aAddTitle appended, then aMessage, then
            // the algorithm text in quotes. Because the method always throws, a caller's fallback
            // assignments placed after it never take effect.
            throw new InvalidOperationException(cMessageBoxTitle + aAddTitle + "\r\n" + aMessage + "\r\nАлгоритм: \"" + mAlgoritm + "\".");
        }

        /// <summary>
        /// Сравнение первых символов строк.
        /// </summary>
        /// <param name="aLeftValue">Левая строка.</param>
        /// <param name="aOperation">Операция.</param>
        /// <param name="aRightValue">Правая строка.</param>
        /// <returns>Результат операции.</returns>
        private bool BadCompareStrings(string aLeftValue, string aOperation, string aRightValue)
        {
            bool i_Result = false;

            int m_Result;
            // Null, empty and whitespace-only strings all count as blank. Two blanks compare
            // equal, and a blank sorts below any non-blank string.
            if (string.IsNullOrWhiteSpace(aLeftValue))
            {
                if (string.IsNullOrWhiteSpace(aRightValue))
                {
                    m_Result = 0;
                }
                else
                {
                    m_Result = -1;
                }
            }
            else if (string.IsNullOrWhiteSpace(aRightValue))
            {
                m_Result = 1;
            }
            else
            {
                int m_MinLength;
                // Only the common prefix is compared. For "abc" against "ab", both are cut to
                // "ab", so the result is 0: ">=" and "<=" give true and ">" gives false.
                m_MinLength = Math.Min(aLeftValue.Length, aRightValue.Length);
                string m_Str1;
                string m_Str2;
                m_Str1 = Microsoft.VisualBasic.Strings.Left(aLeftValue, m_MinLength);
                m_Str2 = Microsoft.VisualBasic.Strings.Left(aRightValue, m_MinLength);
                // The comparison is ordinal, by character code, so it is case-sensitive: "B" sorts
                // before "a".
                m_Result = string.CompareOrdinal(m_Str1, m_Str2);
            }
            if (aOperation == ">")
            {
                i_Result = m_Result > 0;
            }
            else if (aOperation == ">=")
            {
                i_Result = m_Result >= 0;
            }
            else if (aOperation == "<")
            {
                i_Result = m_Result < 0;
            }
            else if (aOperation == "<=")
            {
                i_Result = m_Result <= 0;
            }
            else
            {
                // Any operator other than the four handled here, including "=", throws.
                // "BadCompareStrings()" is appended to the title.
                DoError("Нереализованная операция: \r\n\"" + aLeftValue + "\"" + aOperation + "\"" + aRightValue + "\".", "BadCompareStrings()");
            }

            return i_Result;
        }
        #endregion
    }
}
