/*
 * Evaluates parts of a small expression language for print documents, in this part of the
 * Evaluator class. ClearRemAndSpace strips // comments, line breaks and doubled spaces from
 * expression text, leaving anything inside single or double quotes as it is. The date helpers all
 * take argument text, evaluate it with EvalExpression, and hand the value to _Lib2 routines.
 * EvalShowTxt displays an evaluated value to the user.
 */
using Microsoft.VisualBasic;
using System;
using System.Runtime.CompilerServices;
using Lib2 = DrasaVex.Client.PrintDoc.Eval._Lib2;

namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        private const string cMessageBoxTitle = "ДЕМО СОФТ: DrasaVex.Client.PrintDoc.Eval.Evaluator: ";

        /// <summary>
        /// Walks the text one character at a time and copies it into r unless a rule drops it. For
        /// example, "a  b // c\r\nd" gives "a b d": the second space, the whole comment and its CR
        /// LF are dropped.
        /// </summary>
        private string ClearRemAndSpace(string s)
        {
            int x, c;
            // cmt1 and cmt2 flip on each single or double quote, so nothing is dropped between a
            // pair of quotes; rem is set from a // outside quotes until the next CR or LF.
            bool cmt1, cmt2, rem;
            string ch;
            string r = "";
            cmt1 = false;
            cmt2 = false;
            rem = false;
            // Starting with a space means a leading space counts as doubled and is dropped.
            string chpred = " ";
            c = s.Length;
            // Strings.Mid is 1-based, so x runs from 1 to the length; a null s throws on s.Length.
            for (x = 1; x <= c; x++)
            {
                ch = Strings.Mid(s, x, 1);
                bool add = false;
                // Inside a // comment every character is dropped, and so is the CR or LF that ends
                // the comment.
                if (rem)
                {
                    add = true;
                    if (ch == "\r" || ch == "\n")
                        rem = false;
                }
                else if (ch == "'") { cmt1 = !cmt1; }
                else if (ch == "\"") { cmt2 = !cmt2; }
                else if (ch == "/") { if (!cmt1 && !cmt2 && x < c && Strings.Mid(s, x + 1, 1) == "/") { rem = true; add = true; } } //остаток строки
                else if (ch == "\r" || ch == "\n") { if (!cmt1 && !cmt2) { add = true; } } //перевод строки
                else if (ch == " " && chpred == " " && ((!cmt1) && (!cmt2))) { add = true; } //два пробела подряд
                // Quote characters themselves are kept, so string literals stay delimited for
                // later parsing.
                if (!add) { r += ch; }
                // chpred follows every input character, including dropped ones, so a space after a
                // removed line break is kept.
                chpred = ch;
            }
            // Trailing spaces are trimmed; empty input gives an empty string.
            return Strings.RTrim(r);
        }

        #region //  ВЫЧИСЛЕНИЯ С ВЫРАЖЕНИЯМИ
        /// <summary>
        /// Names are all lower case, and pairs such as nfIF and nfIF2 hold the Russian and the
        /// English spelling of the same word.
        /// </summary>
        private const string nfIF = "если";
        private const string nfIF2 = "if";
        private const string nfShowTxt = "показать";
        private const string nfCurrentDate = "текущаядата";
        private const string nfCurrentDate2 = "currentdate";
        private const string nfDay = "день";
        private const string nfDay2 = "day";
        private const string nfMonth = "месяц";
        private const string nfMonth2 = "month";
        private const string nfRMonth2 = "rmonth";
        private const string nfQuarter = "квартал";
        private const string nfQuarter2 = "quarter";
        private const string nfYear = "год";
        private const string nfYear2 = "year";
        private const string nfBOY = "boy";
        private const string nfMax = "максимум";
        private const string nfMax2 = "max";
        private const string nfRound = "округлить";
        private const string nfZaprosString = "запроситьстроку";
        private const string nfZaprosStrings = "запроситьстроки";
        private const string nfInputMoreData = "запроситьданные";
        private const string nfFor = "для";
        private const string nfToStr = "tostr";
        private const string nfToStrEx = "tostrex";
        private const string nfFormatN = "formatn";
        private const string nfTokop = "tokop";
        private const string nfStrZero = "strzero";
        private const string nfEmpty = "empty";
        private const string nfEmpty2 = "пусто";
        private const string nfEsliX = "eslix";
        private const string nfPadLeft = "padleft";
        private const string nfPadRight = "padright";
        private const string nfToken = "token";
        private const string nfInt = "int";
        private const string nfMod = "mod";
        private const string nfSubstr = "substr";
        private const string nfRight = "right";
        private const string nfLeft = "left";
        private const string nfLen = "len";
        private const string nfDtoS = "dtos";
        private const string nfSummPropis = "summpropis";
        private const string nfInserterDelimiter = "inserterdelimiter";
        private const string nfSpaceInNChar = "spaceinnchar";
        private const string nfUCase = "ucase";
        private const string nfSpaces = "spaces";
        private const string nfPenka = "penka";
        private const string nfInstr = "instr";
        private const string nfAdres = "adres";
        private const string nfMantis = "mantis";
        private const string nfRepla = "repla";
        private const string nfToInt = "toint";
        private const string nfPageNo2 = "pageno2";
        private const string nfRepeat = "repeat";
        private const string nfInsertSpacesInText = "insertspacesintext";
        private const string nfNVL = "nvl";
        private const string nfTranslit_RU_ENG = "translit_ru_eng";
        private const string nfSHybridization = "shybridization";
        private const string nfReplace = "replace";
        private const string nfReplace2 = "заменить";
        private const string nfLineBreaking = "linebreaking";


        private const string nfCountToken = "counttoken";
        private const string nfChr = "chr";
        private const string nfTextByCode = "textbycode";
        private const string nfSclon = "sclon";
        private const string nfВычислить = "вычислить";

        private const string DecimalSeparator = ".";
        private const string CellDelimiter = ",";
        /// <summary>
        /// Holds underscore, #, Latin letters, Cyrillic letters and digits.
        /// </summary>
        private const string Alfavit = "_#ABCDEFGHIJGKLMNOPQRSTUVWXYZabcdefghijgklmnopqrstuvwxyzАБВГДЕЖЗИЙКЛМНОПРСТУФХЦЧШЩЬЫЪЭЮЯабвгдежзийклмнопрстуфхцчшщьыъэюя0123456789";


        /// <summary>
        /// Привязываем обработчик/делегат к событию
        /// </summary>
        public event GetValueHandler GetValue;

        private object mAlgoritm = null;

        private TVariables Variables;

        private object EvalCurrentDate()
        {
            // Returns today's date with the time at midnight, boxed as a DateTime.
            return DateTime.Today.Date;
        }

        /// <summary>
        /// EvalDay, EvalMonth, EvalQuarter and EvalBOY share one pattern: evaluate the argument,
        /// turn the result into a date with Lib2.SmToDate, then take or compute one part of it.
        /// </summary>
        private object EvalDay(string Expression)
        {
            return Lib2.SmToDate(EvalExpression(Expression)).Day;
        }

        private object EvalMonth(string Expression)
        {
            return Lib2.SmToDate(EvalExpression(Expression)).Month;
        }

        private object EvalRMonth(string Params)
        {
            string Expression = Params;
            string Expression2;
            string Expression3;
            string Expression1;
            // Razbor gets the whole argument text and accepts either comma or semicolon as a
            // separator; the values of Expression2 and Expression1 go to Lib2.RMonth in that
            // order.
            Razbor(Expression, out Expression2, out Expression3, out Expression1, new string[] { CellDelimiter, ";" });
            return Lib2.RMonth(EvalExpression(Expression2), EvalExpression(Expression1));
        }

        private object EvalQuarter(string Expression)
        {
            return Lib2.Quarter(Lib2.SmToDate(EvalExpression(Expression)));
        }

        private object EvalYear(string Expression)
        {
            dynamic ret = Lib2.SmToDate(EvalExpression(Expression));
            // A zero DateTime from SmToDate yields 0 rather than year 1; both branches return a
            // boxed int.
            if (ret == default(DateTime))
                ret = 0;
            else
                ret = ret.Year;
            return ret;
        }

        private object EvalBOY(string Expression)
        {
            return Lib2.BOY(Lib2.SmToDate(EvalExpression(Expression)));
        }

        private object EvalShowTxt(string Expression)
        {
            // The message box is modal, so evaluation waits until the user closes it; the call
            // returns null, so it has no value to give.
            System.Windows.Forms.MessageBox.Show(EvalExpression(Expression));
            return null;
        }
        #endregion
    }
}
