/*
 * Caches formula parsing results in a process-wide static dictionary keyed by the exact formula
 * text, so a formula can be parsed once and its pieces reused. FormulaParsingCash holds the source
 * expression, a function name, a string prepared for parsing functions, and dictionaries of nested
 * messages, regular expressions and function steps. These dictionaries stay null until a caller
 * fills them. Entries persist until ClearCash empties the whole cache.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Controller.Calculate.Formula
{
    public class FormulaParsingCash
    {

        public string instr = null;     // исходная строка выражения
        public string fFuncName;
        public string stringForParseFunctions;

        // Словарь вложенных сообщений
        public Dictionary<string, string> nestedMessageDictionary = null;

        // Словарь вложенных регулярных выражений
        public Dictionary<string, string> nestedRegExDictionary = null;

        //словарь вложенных функций
        public Dictionary<string, B2FunctionStep> nestedFunctionsDictionary = null;


    }

    public static class FormulaParsingCashContainer
    {
        private static Dictionary<string, FormulaParsingCash> _listFormula = new Dictionary<string, FormulaParsingCash>();

        public static FormulaParsingCash GetCash(string formula)
        {
            FormulaParsingCash formulaParsingCash = null;
            // Returns null when the formula has not been cached yet.
            return _listFormula.TryGetValue(formula, out formulaParsingCash) ? formulaParsingCash : null;
        }

        public static void AddCash(string formula, FormulaParsingCash cash)
        {
            // Dictionary.Add throws ArgumentException if the same formula is added twice, so
            // callers check GetCash first.
            _listFormula.Add(formula, cash);
        }

        public static void ClearCash()
        {
            _listFormula.Clear();
        }
    }
}
