/*
 * Acts as the abstract base for a row built from one sheet: subclasses supply cell lookup, the
 * individual/entity test and the row builders, and this class adds shared value-formatting
 * helpers. isIndividual is computed lazily through getIsIndividual and then kept. The static
 * helpers map codes, trim dates and join lists into ';'-separated strings, and they return an
 * empty string rather than null for missing input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DrasaVex.Client.Exchange.Excel.CommonOESR
{
    public abstract class crsRow {
        protected const string cYL = "ЮЛ";
        protected const string cFL = "ФЛ";
        protected const string cEntity = "ENTITY";
        protected const string cIndividual = "INDIVIDUAL";
        protected string[] arrYlFl = { cYL, cFL };
        protected int SheetNum;
        public crsRow(int SheetNum) { this.SheetNum = SheetNum; }

        /// <summary>
        /// Stays null until isIndividual is first read; after that the stored answer is returned
        /// and getIsIndividual is not called again.
        /// </summary>
        private bool? _isIndividual = null;
        public bool isIndividual {
            get {
                if(_isIndividual == null)
                    _isIndividual = getIsIndividual();
                return _isIndividual.Value;
            }
        }

        protected virtual string crsExtractValue(string cellKey) {
            return string.Empty;
        }

        /// <summary>
        /// Tries the keys in order and returns the first non-empty value, so earlier keys take
        /// priority; returns empty when every key yields nothing.
        /// </summary>
        protected string crsExtractValue(params string[] cellKey) {
            foreach(var key in cellKey) {
                var val = crsExtractValue(key);
                if (!string.IsNullOrEmpty(val))
                    return val;
            }
            return string.Empty;
        }

        private static readonly string[] ibanOBAN = new string[] { string.Empty, "IBAN", "OBAN", "ISIN", "OSIN", "OTHER" };
        /// <summary>
        /// Maps values starting with OECD (any case) whose last character is a digit onto the table
        /// by that digit: OECD1 gives IBAN, OECD3 gives ISIN and OECD0 gives an empty string. Any
        /// other input comes back unchanged.
        /// </summary>
        protected static string banIBAN(string oecd) {
            if (!string.IsNullOrEmpty(oecd) && oecd.ToUpper().StartsWith("OECD")) {
                var c = oecd[oecd.Length - 1];
                if (CoreLib.Stable.IsDigit(c)) {
                    return ibanOBAN[(int)char.GetNumericValue(c)];
                }
            }
            return oecd;
        }

        protected static string specAccSign(string sign) {
            return "1".Equals(sign) ? sign : string.Empty;
        }

        /// <summary>
        /// idx is 1-based: "a/b/c" with idx 2 gives "b", and idx 4 gives an empty string.
        /// </summary>
        protected static string spliterator(string str, int idx, char splitChar = '/') {
            if (string.IsNullOrEmpty(str))
                return string.Empty;

            var a = str.Split(splitChar);
            return a.Length >= idx ? a[idx-1] : string.Empty;
        }

        /// <summary>
        /// Calls the functions in order and stops at the first non-empty result, so later functions
        /// are never evaluated once one succeeds.
        /// </summary>
        protected static string firstNotEmpty(params Func<string>[] funcs) {
            foreach (var func in funcs) {
                var val = func();
                if (!string.IsNullOrEmpty(val)) {
                    return val;
                }
            }
            return string.Empty;
        }

        public abstract IList<string> initFizL(int rowNo, Func<string[]> rowFactory);
        protected string getAbsID_Overs() {
            return string.Empty;
        }

        public abstract IList<IList<string>> initFizOvers(int rowNo, Func<string[]> rowFactory);

        /// <summary>
        /// Without fillAll, trailing empty values are dropped while inner ones stay: a, empty, b,
        /// empty gives "a;;b". With fillAll every element is kept, giving "a;;b;". The result is
        /// empty when no kept value has any character; whitespace counts as data here.
        /// </summary>
        protected static string _toStr<T>(IEnumerable<T> lst, Func<T, string> extract, bool fillAll = false) {
            char sep = ';';
            var tmpStr = new List<string>();
            if (fillAll) {
                foreach (var elem in lst)
                    tmpStr.Add(extract(elem));
            } else {
                foreach (var elem in lst.Reverse()) {
                    var val = extract(elem);
                    if (string.IsNullOrEmpty(val) && tmpStr.Count == 0)
                        continue;
                    tmpStr.Insert(0, val);
                }
            }
            var hasData = false;
            var sb = new StringBuilder();
            for (var i = 0; i < tmpStr.Count; i++) {
                var val = string.IsNullOrEmpty(tmpStr[i]) ? string.Empty : tmpStr[i];
                sb.Append(i == 0 ? val : sep + val);
                if (!hasData && val.Any()) hasData = true;
            }

            return hasData ? sb.ToString() : string.Empty;
        }

        /// <summary>
        /// Keeps at most the first 10 characters; shorter strings are returned as they are.
        /// </summary>
        protected static string extractFirst10(string date) {
            return string.IsNullOrEmpty(date) ? string.Empty
                : date.Length > 10 ? date.Substring(0, 10)
                : date;
        }

        protected static string AsDate(string date) {
            return extractFirst10(date);
        }

        protected static string getCorrSign(string aSign) {
            return "2".Equals(aSign) ? "2" : "3".Equals(aSign) ? "3" : string.Empty;
        }

        protected static string getNonZeroOrEmpty(string aStr) {
            return "0" == aStr ? string.Empty : aStr;
        }

        protected static string jointAccount(string s) {
            return string.IsNullOrEmpty(s) ? string.Empty : "JointAccount";
        }

        /// <summary>
        /// Joins every element, blanks included, so x and empty gives "x;". The result is empty
        /// only when each element is null, empty or whitespace.
        /// </summary>
        protected static string exceJoin(IEnumerable<string> strings) {
            var lst = strings.ToList();
            return lst.Any(s => !string.IsNullOrEmpty(s) && !string.IsNullOrEmpty(s.Trim()))
                ? string.Join(";", lst)
                : string.Empty;
        }

        public abstract IList<IList<string>> initOvers(int rowNo, Func<string[]> rowFactory);
        public abstract IList<string> initYurL(int rowNo, Func<string[]> rowFactory);
        public abstract IList<IList<string>> initYurOvers(int rowNo, Func<string[]> rowFactory);
        protected abstract bool getIsIndividual();
    }
}
