/*
 * Spells numbers as Russian words and reformats text; every method is static and they share no
 * state. Triada turns one three-digit group and its rank into words such as "двадцать одна
 * тысяча", choosing feminine forms and the rank word's ending from the last digit or teen value,
 * and Mod10 and R_Upper1 are small helpers for the same spelling. InserterDelimiter and
 * SpaceInNChar stand alone: the first puts a delimiter after punctuation that lacks one, and the
 * second breaks text into fixed-width chunks with spaces.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic.FileIO;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        #region Private

        /// <summary>
        /// The last digit of N's whole part, e.g. 7 -&gt; 7, 123 -&gt; 3 and 1234.5 -&gt; 4.
        /// </summary>
        static int Mod10(dynamic N) {
            // Tracing 123: "0" + "123.00" = "0123.00", the right four characters are "3.00", and
            // their first character is "3".
            return Convert.ToInt32(Strings.Left(Strings.Right("0" + Strings.Format(N, "0.00"), 4), 1));
        }

        /// <summary>
        /// kkk selects the rank in dt (1 billions, 2 millions, 3 thousands, 4 units), and Symb_3
        /// must be exactly three digit characters with the hundreds first; the result begins with a
        /// space.
        /// </summary>
        static string Triada(int kkk, string Symb_3) {
            string c;
            int v;
            dynamic x, y;
            string sDel1;

            // Index 0 of each table is a filler, so a digit d is looked up at d + 1 and a zero
            // digit maps to the empty entry at index 1.
            object[] dt = new object[5] {"0", " миллиард", " миллион", " тысяч", ""};
            // разряды
            object[] db = new object[]
            {
                "0", "", " сто", " двести", " триста", " четыреста", " пятьсот", " шестьсот", " семьсот", " восемьсот",
                " девятьсот"
            };
            // сотни
            object[] cb = new object[]
            {
                "0", "", "", " двадцать", " тридцать", " сорок", " пятьдесят", " шестьдесят", " семьдесят", " восемьдесят",
                " девяносто"
            };
            // десятки
            object[] ab = new object[]
            {
                "0", "", " один", " два", " три", " четыре", " пять", " шесть", " семь", " восемь", " девять", " десять",
                " одиннадцать", " двенадцать", " тринадцать", " четырнадцать", " пятнадцать", " шестнадцать",
                " семнадцать", " восемнадцать", " девятнадцать"
            };
            // единицы + 10
            c = kkk == 3 ? "0" : "1";              // если тысячи, то женского рода
            object b = dt[kkk];                                               // выбираем разрядник подтранзакции
            sDel1 = Strings.Mid(Symb_3, 1, 1);                              // сотни в переменную sDel1
            string del = Strings.Mid(Symb_3, 2, 1);                                // десятки в переменную del
            string del1 = Strings.Mid(Symb_3, 3, 1);                               // единицы в переменную del1
            v = Convert.ToInt32(del1);
            // A tens digit of 1 folds the units into a teen value, e.g. "215" gives v = 15, del1 =
            // "15" and x = ab[16] = " пятнадцать", while the tens word becomes empty.
            if (del == "1") // если 1х, то меняем местами
            {
                del = "0";
                v = 10 + Convert.ToInt32(del1);
                del1 = Strings.Trim(v.ToString());
            }

            x = ab[Convert.ToInt32(del1) + 1];                       // первый кусок в переменную x
            dynamic a = cb[Convert.ToInt32(del) + 1];                          // второй кусок в переменную a
            dynamic a1 = db[Convert.ToInt32(sDel1) + 1];                        // третий кусок в переменную a1
            // v is 1 or 2 only when the tens digit is not 1, so teens keep their table word;
            // thousands take " одна" and " две".
            if (v == 1) {
                x = c == "1" ? " один" : " одна";
            }
            else if (v == 2) {
                x = c == "1" ? " два" : " две";
            }

            // окончание слов миллиард и миллион
            y = "";
            // For billions and millions, v of 1 leaves the bare word, 2 to 4 add "а", and anything
            // else, including 0 and teens, adds "ов", so "215" gives " двести пятнадцать
            // миллионов".
            if (kkk <= 2 && v != 1) {
                if (v > 0 && v < 5) {
                    y = "а";
                }
                else {
                    y = "ов";
                }
            }

            // окончание слова тысяч
            if (kkk == 3) {
                // For thousands, 1 gives "тысяча", 2 to 4 give "тысячи", and all others keep
                // "тысяч"; e.g. Triada(3, "021") returns " двадцать одна тысяча".
                if (v == 1) {
                    y = "а";
                }
                else if (v > 0 && v < 5) {
                    y = "и";
                }
            }

            // единицы без окончания
            if (kkk == 4) {
                y = "";
            }

            return Convert.ToString(a1 + a + x + b + y);
        }

        /// <summary>
        /// Upper-cases only the first character and leaves the rest unchanged.
        /// </summary>
        static string R_Upper1(string Stroka) {
            string Vozv = Strings.Left(Stroka, 1);                                    // получаем первый символ строки
            Vozv = Strings.UCase(Vozv);                                                      // делаем заглавным первый символ
            return Vozv + Strings.Mid(Stroka, 2);                                        // оставшуюся часть строки
        }

        #endregion


        public static string InserterDelimiter(dynamic Text,
            string Punctuations = ".,;",
            string Delimiter = " ",
            int Exceptions = 0
        ) {
            int IX,
                PosPoint;
            string Simv,
                SimvNext;

            // Each punctuation character in turn is searched through the whole string with 1-based
            // positions, and StrOut grows as delimiters are inserted; e.g. "a,b" becomes "a, b".
            string StrOut = Text;

            for (IX = 1; IX <= Punctuations.Length; IX++)
            {
                Simv = Strings.Mid(Punctuations, IX, 1);
                PosPoint = 0;

                do {
                    PosPoint = Strings.InStr(PosPoint + 1, StrOut, Simv, CompareMethod.Binary);

                    if (PosPoint > 0)
                    {
                        if (PosPoint >= 2)
                        {
                            // When the dot sits inside an abbreviation, the position jumps to its
                            // last dot so the inner dots get no delimiter: +4 for "Ф.И.О.", +2 for
                            // "в т.ч." and "и т.п.".
                            if (Strings.Mid(StrOut, PosPoint - 1, 6) == "Ф.И.О.")
                            {
                                PosPoint += 4;
                            }

                            if (PosPoint >= 4)
                            {
                                if (Strings.Mid(StrOut, PosPoint - 3, 6) == "в т.ч." || Strings.Mid(StrOut, PosPoint - 3, 6) == "и т.п.")
                                {
                                    PosPoint += 2;
                                }
                            }
                        }

                        SimvNext = Strings.Mid(StrOut, PosPoint + 1, 1);

                        // Nothing is inserted at the end of the string or where the delimiter
                        // already follows.
                        if (SimvNext != "" && SimvNext != Delimiter)
                        {
                            if (Simv == "." || Simv == ",")
                            {
                                // With Exceptions = 1, a dot or comma followed by a digit is kept,
                                // so "3.5" stays intact; continue goes to the loop test and
                                // resumes the search after this position.
                                if (Exceptions == 1 && Convert.ToBoolean(Strings.InStr("0123456789", SimvNext, CompareMethod.Binary)) && PosPoint > 1)
                                {
                                    continue;
                                }
                            }

                            // A following closing bracket or another of .,; also gets no
                            // delimiter, so ".)" stays together.
                            if (Strings.InStr(".,;)}]", SimvNext, CompareMethod.Binary) == 0)
                            {
                                StrOut = Strings.Left(StrOut, PosPoint) + Delimiter + Strings.Mid(StrOut, PosPoint + 1);
                            }
                        }
                    }
                } while (PosPoint > 0);
            }

            return StrOut;
        }

        public static string SpaceInNChar(dynamic Text, dynamic N) {
            string StrOut = Text;
            int LenStr = StrOut.Length;
            int N2;
            if (!vEmpty(StrOut) && N > 0) {
                N2 = (int)N;

                // N2 is the position after which the next space goes; it advances by N + 1 to step
                // over the inserted space, and LenStr grows with it. Tracing "abcdefg" with N = 3
                // gives "abc defg", then "abc def g"; a string of exactly N characters gets no
                // space.
                while (LenStr > N2) {
                    StrOut = Strings.Left(StrOut, N2) + " " + Strings.Mid(StrOut, N2 + 1);
                    N2 += 1 + (int)N;
                    LenStr++;
                }
            }

            return StrOut;
        }
    }
}
