/*
 * Evaluates report formulas of the form NAME(arg;arg;...). Each formula is reduced to one outer
 * call whose nested calls are replaced by keys, and the matching B2BaseFunctions method is then
 * invoked through reflection. Calculate runs the pipeline: short numeric literals and cached
 * values return early; otherwise MESS(...) texts and ;/.../; patterns are moved into dictionaries,
 * bare function names get a "(0)" argument, the outer name is split off, and ParseString assigns
 * Nfunction_N keys innermost-first. Nested steps are evaluated on request through
 * GetOrCalculateFunctionValue, and list results are parked under Nobject_N keys so that only
 * strings pass between steps. Each formula's parse and its final value are cached, and
 * GetParsingClass keeps child parsers for other documents that share the same context list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Core;
using DrasaVex.Domain.Document.Command;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Main.Controller.Calculate
{
    /// <summary>
    /// One instance holds the parse state of the formula being calculated; Instr,
    /// StringForParseFunctions and the Nested* dictionaries are overwritten by each parsed
    /// Calculate call.
    /// </summary>
    public class B2Parsing
    {
        /// <summary>
        /// Lazy match of the first word run followed by '(', used to find the outer function name;
        /// for "SUM(A;MAX(B))" it yields "SUM(".
        /// </summary>
        private const string GetMainFunctionName = @"[\w]+?\(";
        private const string GetNestedFunctionName = @"[\w]+\(";
        /// <summary>
        /// Matches an innermost call: a name followed by brackets whose non-empty contents hold no
        /// further brackets, e.g. "MAX(B;C)" inside "SUM(A;MAX(B;C))" but not the SUM call itself.
        /// </summary>
        private const string GetNestedFunction = @"[\w]+\([^\)\(]+\)";
        /// <summary>
        /// Shape of the keys ParseString gives to nested calls; GetFunctionText uses it to find the
        /// keys it must expand.
        /// </summary>
        private const string GetNestedFunctionKey = @"Nfunction_[\d]+";
        private const string GetNestedObjectKey = @"Nobject_[\d]+";
        /// <summary>
        /// Static, so debug log numbering runs across every instance, child parsers included, until
        /// CreateDir resets it to 1.
        /// </summary>
        private static int _step = 1;
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private VerifyKS.B2Checkup _checkup;
        private int _timeCount;
        private bool _isTimeCalc;
        /// <summary>
        /// Open only between OpenFs and CloseFs during a debug calculation; WriteFs writes to it
        /// unless output is sent to the logger.
        /// </summary>
        private StreamWriter _fil;
        /// <summary>
        /// Function library that the reflective calls are invoked on; it receives this parser in
        /// its constructor.
        /// </summary>
        public B2BaseFunctions Bf;
        /// <summary>
        /// Reused for both the main-name pattern and the nested-call pattern, so its value only
        /// matters inside the method that has just set it.
        /// </summary>
        private Regex _parser;

        /// <summary>
        /// Cell is still null here, so Bf starts without a cell and Calculate sets Bf.Cell per
        /// formula. TemplateID stays null unless a non-blank id is given, which affects the
        /// template filter in GetParsingClass.
        /// </summary>
        public B2Parsing(ReportParams report, string templateId, B2CalculateContextList cl)
        {
            NestedFunctionsDictionary = new Dictionary<string, B2FunctionStep>();
            NestedObjectsDictionary = new Dictionary<string, object>();
            NestedMessageDictionary = new Dictionary<string, string>();
            NestedRegExDictionary = new Dictionary<string, string>();
            Bf = new B2BaseFunctions(report, this, Cell, cl);
            RepPar = report;
            _parsingList = new List<B2ParsingItem>();
            CashDictionary = new Dictionary<string, B2FormulaCashe>();
            if (!string.IsNullOrWhiteSpace(templateId))
                TemplateID = templateId;
        }

        /// <summary>
        /// Formula after message and pattern extraction and "(0)" normalisation; shown in debug
        /// logs through FormatFormula.
        /// </summary>
        private string Instr { get; set; }
        /// <summary>
        /// Argument text of the outer call, e.g. "(A;Nfunction_0)", with nested calls already
        /// replaced by keys; this is what ExecuteFunctionReflexive receives.
        /// </summary>
        private string StringForParseFunctions { get; set; }
        public ReportParams RepPar { get; set; }

        private string Cell { get; set; }

        public string Path { get; set; }

        public bool IsStatic { get; set; }

        public VerifyKS.B2Checkup Checkup
        {
            get { return _checkup; }
            set { _checkup = value; }
        }

        /// <summary>
        /// Maps Nfunction_N keys to their call text and, once evaluated, their string result;
        /// rebuilt or copied from the parse cache on each parsed Calculate.
        /// </summary>
        public Dictionary<string, B2FunctionStep> NestedFunctionsDictionary { get; set; }
        /// <summary>
        /// Lists produced while evaluating the current formula, keyed Nobject_N.
        /// </summary>
        public Dictionary<string, object> NestedObjectsDictionary { get; set; }
        /// <summary>
        /// Message texts removed by ExtractMessage, keyed Message_N.
        /// </summary>
        public Dictionary<string, string> NestedMessageDictionary { get; set; }

        public Dictionary<string, B2FormulaCashe> CashDictionary { get; set; }
        public string TemplateID { get; set; }

        /// <summary>
        /// Patterns cut out of ;/.../; by ExtractRegEx, keyed REGEX_N.
        /// </summary>
        public Dictionary<string, string> NestedRegExDictionary { get; set; }

        /// <summary>
        /// Pretty-prints a formula for the debug log. After each ';' it starts a new line indented
        /// to the column of the innermost open '(', so arguments line up under the first one. For
        /// "F(A;B)" the '(' is at column 2, so the output is "F(A;", then a line with two spaces
        /// and "B)". col is reset to the bracket's column on ';' and ')' so deeper lines stay
        /// aligned.
        /// </summary>
        public string FormatFormula(string form)
        {
            StringBuilder sb = new StringBuilder();
            var level = new List<int>();
            var col = 0;
            if (string.IsNullOrEmpty(form))
            {
                return form;
            }

            // Drops trailing separators and the "(0)" placeholders that Calculate inserts for
            // argument-less calls, so the log shows the calls as written.
            string formTemp = form.TrimEnd(';').Replace("(0)", "");
            foreach (char f in formTemp.ToCharArray())
            {
                col++;
                sb = sb.Append(f);
                if (f == '(')
                {
                    level.Add(col);
                }
                else if (f == ')')
                {
                    // An unmatched ')' passes without popping; afterwards col falls back to the
                    // still-open enclosing bracket, so text after a closed call is indented
                    // relative to its parent.
                    if (level.Count > 0)
                    {
                        level.RemoveAt(level.Count - 1);
                    }
                    if (level.Count > 0)
                    {
                        col = level[level.Count - 1];
                    }
                }

                // Indentation is taken from the innermost open bracket, so a ';' is expected to
                // sit inside brackets.
                if (f == ';')
                {
                    sb = sb.Append(Environment.NewLine);
                    sb = sb.Append(' ', level[level.Count - 1]);
                    col = level[level.Count - 1];
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Builds a per-run log folder under the user's application data, named from the current
        /// time (12-hour clock), the document id and the optional Type suffix. It also restarts
        /// file numbering at 1.
        /// </summary>
        public void CreateDir(string Type = "")
        {
            Path = Application.UserAppDataPath + "\\B2H\\logs\\" + DateTime.Now.ToString("dd.MM.yyyy.hh.mm.ss") + " - " +
                   RepPar.DocId.ToString() + Type;
            if (!Directory.Exists(Path))
            {
                Directory.CreateDirectory(Path);
            }
            _step = 1;
        }

        /// <summary>
        /// Opens the log file for one calculation and creates the folder first if none is set; with
        /// _step 7 and cell "A1" the name is calculate_00007_A1.log. The counter then advances so
        /// the next calculation gets a new file.
        /// </summary>
        private void OpenFs()
        {
            if (string.IsNullOrWhiteSpace(Path))
            {
                CreateDir();
            }
            _fil = new StreamWriter(Path + "\\calculate_" + _step.ToString().PadLeft(5, '0') + "_" + Cell + ".log");
            _step += 1;
        }

        private void CloseFs()
        {
            if (_fil != null)
                _fil.Close();
            _fil = null;
        }

        /// <summary>
        /// With intoLog the row goes to the NLog logger and the file is not touched; otherwise
        /// OpenFs must have run first, because _fil is used directly.
        /// </summary>
        private void WriteFs(string row, bool intoLog)
        {
            if (intoLog)
            {
                _logger.Info(row);
                return;
            }
            _fil.WriteLine(row);
        }

        /// <summary>
        /// Writes the formula, cell, time and result, then the evaluated nested steps, this
        /// formula's lists and the lists saved in the shared context. List rows are printed as
        /// "/(1) v1/(2) v2", with cells numbered from 1.
        /// </summary>
        public void PrintFunctions(object rez, bool intoLog = false)
        {
            WriteFs("Формула: ", intoLog);
            WriteFs(FormatFormula(Instr), intoLog);
            WriteFs("Ячейка: " + Cell ?? "", intoLog);
            WriteFs("Время: " + DateTime.Now, intoLog);

            if (rez is B2List && ((B2List)rez).Rows != null)
            {
                WriteFs("Результат  - список: ", intoLog);
                foreach (B2ListRowCell r in ((B2List)rez).Rows)
                {
                    StringBuilder srez = new StringBuilder("");
                    var t = 1;
                    foreach (var val in r.Cells)
                    {
                        srez = srez.Append("/(").Append(t).Append(") ").Append(val.Value);
                        t++;
                    }

                    WriteFs(srez.ToString(), intoLog);
                }
            }
            else
            {
                WriteFs("Результат: " + (rez == null ? "" : rez.ToString()), intoLog);
            }
            WriteFs("-------------------------------------------------", intoLog);
            WriteFs("Вложенные функции: ", intoLog);
            // Only evaluated steps are listed; a value that is an Nobject_ key is expanded by
            // fetching its list through Bf.
            foreach (var fk in NestedFunctionsDictionary.Where(f => f.Value.IsCalculated))
            {
                WriteFs("Ключ: " + fk.Key + ", вычислена: " + (fk.Value.IsCalculated ? "да" : "нет"), intoLog);
                WriteFs("Формула: " + fk.Value.Formula, intoLog);
                WriteFs("Параметры: " + fk.Value.Parameters, intoLog);
                if (fk.Value.IsCalculated)
                {
                    WriteFs("Результат: " + fk.Value.Value, intoLog);
                    if (fk.Value.Value.StartsWith("Nobject_"))
                    {
                        var rows = Bf.GetList(fk.Value.Value).Rows;
                        if (rows != null)
                        {
                            WriteFs("Количество строк:  " + rows.Count, intoLog);
                            foreach (B2ListRowCell r in Bf.GetList(fk.Value.Value).Rows)
                            {
                                StringBuilder srez = new StringBuilder("");
                                var t = 1;
                                foreach (var val in r.Cells)
                                {
                                    srez = srez.Append("/(").Append(t).Append(") ").Append(val.Value);

                                    t++;
                                }
                                WriteFs(srez.ToString(), intoLog);
                            }
                        }
                    }
                }
            }
            WriteFs("-------------------------------------------------", intoLog);
            WriteFs("Списки: ", intoLog);
            foreach (var fk in NestedObjectsDictionary)
            {
                if (fk.Value != null)
                    if (fk.Value is B2List)
                    {
                        WriteFs("Имя: " + fk.Key, intoLog);
                        foreach (B2ListRowCell r in ((B2List)fk.Value).Rows)
                        {
                            StringBuilder srez = new StringBuilder("");
                            var t = 1;
                            foreach (var val in r.Cells)
                            {
                                srez = srez.Append("/(").Append(t).Append(") ").Append(val.Value);

                                t++;
                            }
                            WriteFs(srez.ToString(), intoLog);
                        }
                    }
            }
            WriteFs("-------------------------------------------------", intoLog);
            WriteFs("Списки сохраненные: ", intoLog);
            // Lists stored in Bf's context list with ContextType 2 are printed as well.
            foreach (var fk in Bf.Cl.GetItems().Where(c => c.Value.ContextType == 2))
            {
                if (fk.Value.Value != null)
                    if (fk.Value.Value is B2List)
                    {
                        WriteFs("Имя: " + fk.Key, intoLog);
                        foreach (B2ListRowCell r in ((B2List)fk.Value.Value).Rows)
                        {
                            StringBuilder srez = new StringBuilder("");
                            var t = 1;
                            foreach (var val in r.Cells)
                            {
                                srez = srez.Append("/(").Append(t).Append(") ").Append(val.Value);

                                t++;
                            }
                            WriteFs(srez.ToString(), intoLog);
                        }
                    }
            }
            WriteFs("=================================================", intoLog);
        }

        /// <summary>
        /// Caches documents reached from this one: each item links a context string to a document
        /// id and its child parser. Items with a null id and parser record contexts whose search
        /// found nothing.
        /// </summary>
        private readonly List<B2ParsingItem> _parsingList;

        /// <summary>
        /// Returns a parser for the document the context string points to, creating and caching it
        /// on first use. FROMUTOCH and FROMINSTANCE use dedicated search commands, and
        /// FORDOC2;&lt;id&gt; carries the id after the first ';'. Any other value goes to
        /// SearchDocumentCommand, which also returns the template id for the child. A non-empty
        /// templates list only accepts cached items whose parser's TemplateID is in that list.
        /// </summary>
        public B2Parsing GetParsingClass(string contex, List<string> templates = null, bool isMain = false)
        {
            string res = "";
            string docId = "";
            // The template test needs a non-null Class, so a cached miss only counts when no
            // templates are given; with templates, the search runs again.
            if (_parsingList.Count(p => p.Context == contex && (templates == null || !templates.Any() || (p.Class != null && templates.Contains(p.Class.TemplateID)))) == 0)
            {
                bool isExists;
                if (contex == "FROMUTOCH")
                {
                    docId = SearchUtochDocumentCommand.Execute(RepPar.DocId, isMain);
                    if (string.IsNullOrWhiteSpace(docId))
                        isExists = false;
                    else
                        isExists = true;
                }
                else if (contex == "FROMINSTANCE")
                {
                    docId = SearchInstanceDocumentCommand.Execute(RepPar.DocId, new Guid(RepPar.TaxPayerId), RepPar.ReportStreamId, RepPar.PeriodId, new Guid(RepPar.DocTypeId));
                    if (string.IsNullOrWhiteSpace(docId))
                        isExists = false;
                    else
                        isExists = true;
                }
                else if (contex.StartsWith("FORDOC2"))
                {
                    // For "FORDOC2;abc" the document id is "abc".
                    docId = contex.Split(new[] { ';' })[1];
                    if (string.IsNullOrWhiteSpace(docId))
                        isExists = false;
                    else
                        isExists = true;
                }
                else
                {
                    isExists = SearchDocumentCommand.Execute(RepPar.DocId, RepPar.ReportStreamId, RepPar.PeriodId,
                        RepPar.DocFormId, contex, ref res, ref docId, RepPar.TaxPayerId, templates);
                }

                // A miss is stored as an item with a null id and parser, so later calls without
                // templates get null from the cache below instead of searching again.
                if (!isExists)
                {
                    _parsingList.Add(new B2ParsingItem(null, contex, null));
                    return null;
                }
                // A document already reached under another context reuses that parser; no item is
                // added for this context, so the next call with it searches again.
                if (_parsingList.Count(p => p.DocId == docId) == 0)
                {
                    // The child gets its own ReportParams, the template id from the search (left
                    // empty by the first three branches, so TemplateID stays null) and Bf.Cl as
                    // its context list. If the document does not exist, nothing is cached;
                    // otherwise its report is loaded after the child is registered.
                    var rp = new ReportParams(docId);
                    if (rp.IsNonExists)
                        return null;
                    _parsingList.Add(new B2ParsingItem(docId, contex, new B2Parsing(rp, res, Bf.Cl)));
                    B2StandardReport.LoadReport(rp.DocId, rp.ReportId);
                    return _parsingList.FirstOrDefault(p => p.DocId == docId).Class;
                }
                return _parsingList.FirstOrDefault(p => p.DocId == docId).Class;
            }
            var b2Parsing = _parsingList.FirstOrDefault(p => p.Context == contex && (templates == null || !templates.Any() || (p.Class != null && templates.Contains(p.Class.TemplateID))));
            if (b2Parsing == null)
            {
                return null;
            }

            return b2Parsing.Class;
        }

        /// <summary>
        /// Uses the same lookup and caching as the last branch of GetParsingClass, without a
        /// template filter, but returns the document id. A cached miss yields null. It also creates
        /// and loads the child parser, so a later GetParsingClass call with this context finds it.
        /// </summary>
        public string GetDocId(string contex)
        {
            string res = "";
            string docId = "";
            if (_parsingList.Count(p => p.Context == contex) == 0)
            {
                bool isExists = SearchDocumentCommand.Execute(RepPar.DocId, RepPar.ReportStreamId, RepPar.PeriodId,
                    RepPar.DocFormId, contex, ref res, ref docId, RepPar.TaxPayerId, null);
                if (!isExists)
                {
                    _parsingList.Add(new B2ParsingItem(null, contex, null));
                    return null;
                }
                if (_parsingList.Count(p => p.DocId == docId) == 0)
                {
                    var rp = new ReportParams(docId);
                    if (rp.IsNonExists)
                        return null;
                    _parsingList.Add(new B2ParsingItem(docId, contex, new B2Parsing(rp, res, Bf.Cl)));
                    B2StandardReport.LoadReport(rp.DocId, rp.ReportId);
                    return docId;
                }
                return _parsingList.FirstOrDefault(p => p.DocId == docId).DocId;
            }
            var b2Parsing = _parsingList.FirstOrDefault(p => p.Context == contex);
            if (b2Parsing == null)
            {
                return null;
            }

            return b2Parsing.DocId;
        }

        /// <summary>
        /// Releases the loaded report of every child parser, forgets all cached contexts including
        /// misses, and clears CashDictionary and Bf's KBK cache, so the next lookup searches again.
        /// </summary>
        public void ClearParsingClass()
        {
            foreach (var b2PI in _parsingList)
            {
                if (b2PI.Class != null)
                {
                    B2StandardReport.ClearReport(b2PI.Class.RepPar.ReportId);
                }
            }
            _parsingList.Clear();
            CashDictionary.Clear();
            Bf.ClearCashKBK();
        }

        /// <summary>
        /// Expands Nfunction_N keys back into call text. A step's formula may contain keys of inner
        /// steps, so replacement repeats until none remain: with Nfunction_1 = "MAX(Nfunction_0;C)"
        /// and Nfunction_0 = "SUM(B)", "Nfunction_1" becomes "MAX(SUM(B);C)". A key missing from
        /// NestedFunctionsDictionary throws.
        /// </summary>
        public string GetFunctionText(string context)
        {
            if (!context.Contains("Nfunc"))
            {
                return context;
            }
            var keysRegex = new Regex(GetNestedFunctionKey);
            while (keysRegex.Matches(context).Count > 0)
            {
                foreach (var k in keysRegex.Matches(context))
                {
                    context = keysRegex.Replace(context, m => NestedFunctionsDictionary[m.Value].Formula);
                }
            }
            return context;
        }

        /// <summary>
        /// Moves the text inside each MESS(...) into NestedMessageDictionary as Message_N and
        /// leaves MESS(Message_N), keeping the message's brackets and ';' out of call parsing. The
        /// matching ')' is found by counting bracket depth. "IF(X;MESS(bad (a));0)" becomes
        /// "IF(X;MESS(Message_0);0)" with Message_0 = "bad (a)".
        /// </summary>
        public string ExtractMessage(string line)
        {
            var retStr = line;
            if (retStr.Contains("MESS("))
            {
                string newRet = "";
                while (retStr.Contains("MESS("))
                {
                    var startIndex = 0;
                    var endIndex = 0;
                    var oldRetStr = retStr;
                    var index = retStr.IndexOf("MESS(");
                    // startIndex and endIndex are positions in oldRetStr, the remaining text
                    // before this occurrence was consumed.
                    startIndex = index + 5;
                    newRet += retStr.Substring(0, index) + "MESS(";
                    retStr = retStr.Substring(index + 5);
                    var cb = 1;
                    index = 0;
                    while (cb != 0 && index < retStr.Count())
                    {
                        if (retStr[index] == '(') cb++;
                        if (retStr[index] == ')') cb--;
                        index++;
                    }
                    // index now points just past the matching ')', so the message spans startIndex
                    // up to, but not including, endIndex.
                    endIndex = startIndex + index - 1;
                    newRet += retStr.Substring(0, index);
                    if (index < retStr.Count())
                    {
                        retStr = retStr.Substring(index);
                    }
                    else if (index == retStr.Count())
                    {
                        retStr = "";
                    }
                    // For MESS() the range is empty, so nothing is replaced, but an empty
                    // Message_N entry is still added and uses up the number.
                    if (endIndex > startIndex)
                        newRet = newRet.Replace(oldRetStr.Substring(startIndex, endIndex - startIndex),
                            "Message_" + NestedMessageDictionary.Count);
                    // The key is built from Count before the Add, so it matches the name just
                    // written into newRet.
                    NestedMessageDictionary.Add("Message_" + NestedMessageDictionary.Count, oldRetStr.Substring(startIndex, endIndex - startIndex));
                }
                newRet += retStr;
                return (newRet);
            }
            return line;
        }

        /// <summary>
        /// Replaces each ;/pattern/; with ;REGEX_N; and stores the pattern, keeping the surrounding
        /// separators so the key reads as an ordinary argument. For "F(A;/ab/;B)" the result is
        /// "F(A;REGEX_0;B)" with REGEX_0 = "ab". Each pass searches both delimiters from the start
        /// of the remaining text.
        /// </summary>
        public string ExtractRegEx(string line)
        {
            var retStr = line;
            while (!string.IsNullOrWhiteSpace(retStr) && retStr.IndexOf(";/", StringComparison.Ordinal) >= 0 && retStr.IndexOf("/;", StringComparison.Ordinal) >= 0)
            {
                var startIndex = retStr.IndexOf(";/", StringComparison.Ordinal);
                var endIndex = retStr.IndexOf("/;", StringComparison.Ordinal);
                var keyName = "REGEX_" + NestedRegExDictionary.Count;
                var regEx = retStr.Substring(startIndex + 2, endIndex - startIndex - 2);
                NestedRegExDictionary.Add(keyName, regEx);
                retStr = retStr.Substring(0, startIndex + 1) + keyName + retStr.Substring(endIndex + 1, retStr.Length - endIndex - 1);
            }
            return retStr;
        }

        /// <summary>
        /// Returns a formula's value as a string, or as a B2List when notListResult is false and
        /// the result is a list. cell and orderNum are handed to Bf and isStatic is kept in
        /// IsStatic. isNotUsedCash only skips the value-cache lookup; the result is still stored.
        /// </summary>
        public object Calculate(string str, string cell = null, int?[] orderNum = null, bool notListResult = true, bool isStatic = false, bool isNotUsedCash = false)
        {
            string fname = "";
            str = str.Trim();
            var dtsta = DateTime.Now;
            if (_isTimeCalc)
            {
                _logger.Info(dtsta.ToString("hh:mm:ss t z.fff") + " формула " + Environment.NewLine + str);
                if (_timeCount > 60000)
                {
                    _timeCount = 0;
                }
            }
            // Strings under 12 characters that parse as a whole number or, in the current culture,
            // a decimal are returned unchanged as the trimmed text: "42" returns "42".
            if (str.Length < 12)
            {
                long result;

                if (Int64.TryParse(str, out result))
                {
                    if (_isTimeCalc)
                    {
                        var dtsto = DateTime.Now - dtsta;
                        var dtr = dtsto.Milliseconds;
                        _logger.Info("  *****   " + dtr + "  *****  сама формула есть значение ");
                        _timeCount = _timeCount + dtr;
                    }

                    return str;
                }
                decimal result2;
                if (Decimal.TryParse(str, out result2))
                {
                    if (_isTimeCalc)
                    {
                        var dtsto = DateTime.Now - dtsta;
                        var dtr = dtsto.Milliseconds;
                        _logger.Info("  *****   " + dtr + "  *****  сама формула есть значение ");
                        _timeCount = _timeCount + dtr;
                    }
                    return str;
                }
            }
            if (!isNotUsedCash)
            {
                // Cached per report id, formula text and cell; a hit skips parsing, debug logging
                // and all Bf updates.
                var frm = B2FormulaList.Instance.GetFormulaValue(RepPar.ReportId, str, cell);
                if (frm != null)
                {
                    if (_isTimeCalc)
                    {
                        var dtsto = DateTime.Now - dtsta;
                        var dtr = dtsto.Milliseconds;
                        _logger.Info("  *****   " + dtr + "  *****  значение из кэша ");
                        _timeCount = _timeCount + dtr;
                    }
                    return frm;
                }
            }

            // Cell and order numbers are set on Bf before any function runs; Cell also names the
            // debug log file opened next.
            Cell = cell;
            Bf.Cell = cell;
            Bf.OrderNums = orderNum;

            IsStatic = isStatic;

            if (B2LocalContext.IsDebugCalc)
                OpenFs();

            // A formula whose first character after bracket stripping is a digit is not parsed as
            // a call. It is upper-cased and handed to Bf.GetVal, and the result is returned
            // without being cached.
            if (str.Trim(new[] { '(', ')' }).Length > 0)
            {
                if (Char.IsDigit(str.Trim(new[] { '(', ')' })[0]))
                {
                    return Bf.GetVal(str.Trim(new[] { '(', ')' }).ToUpper(), true, Enums.ArgTypeEnum.All);
                }
            }

            // Cleared for each parsed formula, so Nobject_ numbering restarts at 0.
            NestedObjectsDictionary.Clear();
            // Parse cache keyed by the raw formula. A hit restores the extracted dictionaries and
            // strings, and copies the function steps with Value null and IsCalculated false so
            // that results of an earlier run are not reused.
            var c = FormulaParsingCashContainer.GetCash(str);
            if (c != null)
            {
                NestedMessageDictionary = c.nestedMessageDictionary;
                NestedRegExDictionary = c.nestedRegExDictionary;
                Instr = c.instr;
                fname = c.fFuncName;
                NestedFunctionsDictionary = c.nestedFunctionsDictionary.ToDictionary(d => d.Key, d => new B2FunctionStep { Value = null, IsCalculated = false, Parameters = d.Value.Parameters, Formula = d.Value.Formula });
                StringForParseFunctions = c.stringForParseFunctions;
            }
            else
            {
                // New dictionaries are needed here because the cache holds references to those
                // stored for earlier formulas.
                NestedMessageDictionary = new Dictionary<string, string>();
                NestedRegExDictionary = new Dictionary<string, string>();
                // Messages are extracted before patterns, then the substrings "nn" and "xxx" are
                // upper-cased.
                Instr = ExtractRegEx(ExtractMessage(str)).Replace("nn", "NN").Replace("xxx", "XXX");
                NestedFunctionsDictionary = new Dictionary<string, B2FunctionStep>();
                // Every known function written without arguments, such as ";F)", ";F;", ";F()",
                // "(F)", "(F;", "(F()" or the whole formula "F", gets a "(0)" argument. The
                // nested-call pattern needs non-empty brackets, so without this such calls would
                // never become steps.
                foreach (var bf in B2BaseFunctionList.ListOfFunctions.Keys)
                {
                    if (Instr.Contains(";" + bf + ")"))
                    {
                        Instr = Instr.Replace(";" + bf + ")", ";" + bf + "(0))");
                    }

                    if (Instr.Contains(";" + bf + ";"))
                    {
                        Instr = Instr.Replace(";" + bf + ";", ";" + bf + "(0);");
                    }

                    if (Instr.Contains(";" + bf + "()"))
                    {
                        Instr = Instr.Replace(";" + bf + "()", ";" + bf + "(0)");
                    }

                    if (Instr.Contains("(" + bf + ")"))
                    {
                        Instr = Instr.Replace("(" + bf + ")", "(" + bf + "(0))");
                    }

                    if (Instr.Contains("(" + bf + ";"))
                    {
                        Instr = Instr.Replace("(" + bf + ";", "(" + bf + "(0);");
                    }

                    if (Instr.Contains("(" + bf + "()"))
                    {
                        Instr = Instr.Replace("(" + bf + "()", "(" + bf + "(0)");
                    }

                    if (Instr.ToUpper() == bf)
                    {
                        Instr = Instr + "(0)";
                    }
                }

                // find main function name

                _parser = new Regex(GetMainFunctionName);
                // The first word followed by '(' is the outer function; quotes are trimmed from
                // the name.
                var ma = _parser.Match(Instr);

                var name = ma.Value;

                if (!string.IsNullOrEmpty(name))
                {
                    string fName = name.Trim(new[] { '(' });
                    fname = fName.Trim(new[] { '\"' });
                }

                // parse
                var srl = Regex.Split(Instr, fname).ToList();
                // Splitting on the outer name and rejoining the non-empty pieces with the name
                // between them removes only the leading occurrence: "SUM(A;SUM(B))" splits into
                // "(A;" and "(B))" and rejoins as "(A;SUM(B))". The name acts as a regex pattern
                // in the split.
                srl.RemoveAll(s => s == "");

                if (srl[0] != null)
                {
                    // A quote left in front of the first piece is trimmed before rejoining.
                    srl[0] = srl[0].Trim(new[] { '\"' });

                    StringForParseFunctions = "";

                    foreach (var s in srl)
                    {
                        if (!string.IsNullOrEmpty(StringForParseFunctions))
                        {
                            StringForParseFunctions += fname;
                        }
                        StringForParseFunctions += s;
                    }

                    // Replaces every nested call with a step key and leaves the outer argument
                    // text in StringForParseFunctions.
                    ParseString(StringForParseFunctions);
                }
                // The cache stores copies of the steps in their unevaluated state, while the
                // message and pattern dictionaries are stored by reference.
                FormulaParsingCashContainer.AddCash(str, new FormulaParsingCash
                {
                    nestedMessageDictionary = NestedMessageDictionary,
                    nestedRegExDictionary = NestedRegExDictionary,
                    nestedFunctionsDictionary = NestedFunctionsDictionary.ToDictionary(d => d.Key, d => new B2FunctionStep { Value = null, IsCalculated = false, Parameters = d.Value.Parameters, Formula = d.Value.Formula }),
                    instr = Instr,
                    fFuncName = fname,
                    stringForParseFunctions = StringForParseFunctions
                });
            }
            // and calculate

            var rez = ExecuteFunctionReflexive(fname, StringForParseFunctions);
            var stringRez = "";
            // Only the outer call is invoked directly; nested steps stay as keys in its arguments.
            // A list result is parked as Nobject_N so the summary step can hold it as a string.
            if (rez is B2List)
            {
                stringRez = "Nobject_" + NestedObjectsDictionary.Count;
                NestedObjectsDictionary.Add(stringRez, rez);
            }
            else
            {
                stringRez = (rez ?? "").ToString();
            }
            try
            {
                // Adds a summary step with the whole formula and result for the debug dump; the
                // key check and catch keep a repeated key from failing the calculation.
                if (!NestedFunctionsDictionary.ContainsKey(" И Т О Г: "))
                    NestedFunctionsDictionary.Add(" И Т О Г: ",
                        new B2FunctionStep
                        {
                            Formula = fname + StringForParseFunctions,
                            IsCalculated = true,
                            Value = stringRez,
                            Parameters = Bf.Parameters
                        });
            }
            catch
            {
                // ignored
            }
            if (B2LocalContext.IsDebugCalc)
            {
                PrintFunctions(rez, false);
                CloseFs();
            }

            // Blank results return "" before caching, so they are recalculated next time.
            if (rez == null || rez is String && string.IsNullOrWhiteSpace(rez.ToString()))
                return "";

            // With notListResult, a list result becomes "" and that "" is cached; otherwise the
            // list itself is cached and returned.
            if (rez is B2List)
            {
                if (notListResult)
                    rez = "";
            }
            else
            {
                rez = rez.ToString();
            }
            B2FormulaList.Instance.AddFormulaValue(RepPar.ReportId, str, rez);

            if (_isTimeCalc)
            {
                var dtsto = DateTime.Now - dtsta;
                var dtr = dtsto.Milliseconds;
                _logger.Info("  *****   " + dtr + "  *****  честно расчитана ");

                _timeCount = _timeCount + dtr;
                _logger.Info("  *****   И Т О Г О *************" + _timeCount + "  ***** ");
            }

            return rez;
        }

        /// <summary>
        /// Maps the upper-cased name to a method name through B2BaseFunctionList.ListOfFunctions
        /// and invokes that method on Bf, passing the result of ExtractList as the single argument.
        /// An unknown name is logged and returned as the result text.
        /// </summary>
        private object ExecuteFunctionReflexive(string functionName, string arguments)
        {
            string method;
            if (B2BaseFunctionList.ListOfFunctions.TryGetValue(functionName.ToUpper(), out method))
            {
                // alter first open & last close bracket if need
                var arg = arguments.TrimStart(new[] { '(' });
                // Leading '(' and trailing ';' are trimmed, then one trailing ')' is removed:
                // "(A;Nfunction_0);" becomes "A;Nfunction_0".
                var arg2 = arg.TrimEnd(new[] { ';' });
                if (arg2.EndsWith(")"))
                    arg2 = arg2.Substring(0, arg2.Length - 1);
                var list = B2BaseFunctions.ExtractList(arg2);

                // Cleared before the call; GetOrCalculateFunctionValue and Calculate store with
                // the step whatever Bf.Parameters holds afterwards.
                Bf.Parameters = null;
                var minfo = B2BaseFunctions.Methods[method];
                object obj = minfo.Invoke(Bf, new object[] { list });
                return obj;
            }
            _logger.Info("Не найдена функция: " + functionName);
            return functionName;
        }

        /// <summary>
        /// Returns a nested step's value, evaluating it on first request and keeping the string on
        /// the step, so each key is computed once while its step remains. A step formula has one
        /// bracket pair, so splitting on '(' gives the name and arguments: "SUM(A;B)" yields "SUM"
        /// and "A;B" after trimming ')'. A list result is stored in NestedObjectsDictionary and its
        /// Nobject_N key is returned instead. An unknown key throws.
        /// </summary>
        public string GetOrCalculateFunctionValue(string functionKey)
        {
            var nestedFunctionDictionaryItem = NestedFunctionsDictionary[functionKey];
            if (nestedFunctionDictionaryItem.IsCalculated)
            {
                return nestedFunctionDictionaryItem.Value;
            }
            var parsedFunction = nestedFunctionDictionaryItem.Formula.Split('(');
            object obj = ExecuteFunctionReflexive(parsedFunction[0], parsedFunction[1].Trim(new[] { ')' }));
            var stringRez = "";
            if (obj is B2List)
            {
                stringRez = "Nobject_" + NestedObjectsDictionary.Count;
                NestedObjectsDictionary.Add(stringRez, obj);
            }
            else
            {
                stringRez = (obj ?? "").ToString();
            }

            nestedFunctionDictionaryItem.Value = stringRez;
            nestedFunctionDictionaryItem.IsCalculated = true;
            nestedFunctionDictionaryItem.Parameters = Bf.Parameters;
            return stringRez;
        }

        /// <summary>
        /// Recursively replaces innermost calls with Nfunction_N keys until no call remains,
        /// storing each call text as a step. "(A;MAX(SUM(B);C))" becomes "(A;MAX(Nfunction_0;C))",
        /// then "(A;Nfunction_1)" with Nfunction_1 = "MAX(Nfunction_0;C)". The outer bracket has no
        /// name in front, so recursion stops there.
        /// </summary>
        private void ParseString(string nonParsedString)
        {
            _parser = new Regex(GetNestedFunction);

            if (_parser.Matches(nonParsedString).Count > 0)
            {
                foreach (var match in _parser.Matches(nonParsedString))
                {

                    // Numbering follows the dictionary count, so keys stay unique across passes.
                    // Replace changes every identical occurrence, so repeated identical calls
                    // share the first key.
                    var countPlusOne = NestedFunctionsDictionary.Count;
                    NestedFunctionsDictionary.Add("Nfunction_" + countPlusOne, new B2FunctionStep
                    {
                        Formula = match.ToString()
                    });

                    nonParsedString = nonParsedString.Replace(match.ToString(), "Nfunction_" + countPlusOne);
                }

                StringForParseFunctions = nonParsedString;

                ParseString(nonParsedString);
            }
        }
    }
}
