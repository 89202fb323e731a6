/*
 * Produces Russian grammatical-case forms. RMonth turns a month given as a number, string or
 * DateTime into its lowercase name and can decline it. Sclon declines a surname, first name,
 * patronymic or a three-word full name by gender and case. Sclon checks its one-letter codes and
 * passes each word to SclonOne, which finds the word's ending in a fixed suffix table and replaces
 * it with the ending for the requested case. DefSymb classifies a word's last character by its
 * position in cAlfavit, which SclonOne needs for two special endings.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;

namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        /// <summary>
        /// Returns "" for null, for unsupported types (d stays 0) and for any month number outside
        /// 1..12.
        /// </summary>
        public static string RMonth(dynamic ndMonth, string Padeg = "и")
        {
            string c = "";
            int d = 0;
            if(ndMonth != null)
            {
                TypeCode e = Type.GetTypeCode(ndMonth.GetType());
                switch(e)
                {
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    case TypeCode.Int64:
                    case TypeCode.UInt16:
                    case TypeCode.UInt32:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                    case TypeCode.Byte:
                    case TypeCode.SByte:
                    {
                        d = (int)ndMonth;
                        break;
                    }
                    case TypeCode.String:
                    {
                        if(ndMonth != "")
                        {
                            if(!int.TryParse((string)ndMonth, out d))
                            {
                                // A non-numeric string is treated as a date and only its month is
                                // used.
                                d = SmToDate(ndMonth).Month;
                            }
                        }

                        break;
                    }

                    case TypeCode.DateTime:
                    {
                        // DateTime.MinValue counts as "no date" and yields "".
                        if(ndMonth != default(DateTime))
                        {
                            d = ndMonth.Month;
                        }

                        break;
                    }
                }
                if(d >= 1 & d <= 12)
                {
                    // The names sit in fixed 8-character slots. For d = 3 the slot starts at
                    // (3-1)*8+1 = 17, which gives "март    ", trimmed to "март".
                    c = Strings.Trim(Strings.Mid("январь  февраль март    апрель  май     июнь    июль    август  сентябрьоктябрь ноябрь  декабрь ", checked((d - 1) * 8 + 1), 8));
                    if(Padeg != "и")
                    {
                        // Month names are declined as masculine first names (key "2"). For
                        // example, "январь" matches the "ь" row and becomes "января" in the
                        // genitive "р".
                        c = Sclon(c, "и", "м", Padeg);
                    }
                }
            }

            return c;
        }

        /// <summary>
        /// When Padeg is "и", the name is returned unchanged and Flag and Pol are not validated.
        /// Any other unknown code throws ArgumentException.
        /// </summary>
        public static string Sclon(string Name, string Flag, string Pol, string Padeg)
        {
            string c = Name;
            if(Padeg != "и")
            {
                // Flag " " means a full name. It is split on spaces and declined as surname, first
                // name and patronymic, with flags 0, 2 and 4.
                var d = Flag == " " ? -1 : Flag == "ф" ? 0 : Flag == "и" ? 2 : Flag == "о" ? 4 : throw new ArgumentException("Wellaren.Sclon(). Ошибка аргумента: Признак ФИО = \"" + Flag + "\"");
                var e = Pol == "м" ? 0 : Pol == "ж" ? 1 : throw new ArgumentException("Wellaren.Sclon(). Ошибка аргумента: Пол = \"" + Pol + "\"");
                // The case letter becomes its column number 2..6 in the SclonOne table.
                var Index = Padeg == "р" ? "2" : Padeg == "д" ? "3" : Padeg == "в" ? "4" : Padeg == "т" ? "5" : Padeg == "п" ? "6" : throw new ArgumentException("Wellaren.Sclon(). Ошибка аргумента: Падеж = \"" + Padeg + "\"");
                if(d < 0)
                {
                    c = SclonOne(Token(Name, " ", 1), 0, e, Index) + " " + SclonOne(Token(Name, " ", 2), 2, e, Index) + " " + SclonOne(Token(Name, " ", 3), 4, e, Index);
                }
                else
                {
                    c = SclonOne(Name, d, e, Index);
                }
            }

            return c;
        }

        /// <summary>
        /// Pol + Flag gives the table key: 0 is a male surname, 1 a female surname, 2 and 3 male
        /// and female first names, 4 and 5 male and female patronymics.
        /// </summary>
        private static string SclonOne(string Name, int Flag, int Pol, string Padeg)
        {
            string SclonOneRet;
            // Each row holds a key character, then six 5-character slots starting at column 3
            // (nominative ending, then cases 2..6), then an optional "11" marker at column 33.
            // Within a key, longer endings come before shorter ones they contain, such as "кий"
            // before "ий".
            string[] cSuffix = new string[] { "", "0 кой  кого кому кого ким  ком  0", "0 ких  ких  ких  ких  ких  ких  0", "0 гих  гих  гих  гих  гих  гих  0", "0 ных  ных  ных  ных  ных  ных  0", "0 ый   ого  ому  ого  ым   ом   0", "0 ич   ича  ичу  ича  ичем иче  0", "0 кий  кого кому кого ким  ком  0", "0 ий   его  ему  его  им   ем   0", "0 ов   ова  ову  ова  овым ове  0", "0 ин   ина  ину  ина  иным ине  0", "0 ын   ына  ыну  ына  ыным ыне  0", "0 ец   ца   цу   ца   цом  це   11", "0 ев   ева  еву  ева  евым еве  0", "0 ь    я    ю    я    ем   е    0", "0 й    я    ю    я    ем   е    0", "0 я    и    е    ю    ей   е    0", "0 ой   ого  ому  ого  ым   ом   0", "1 ова  овой овой ову  овой овой 0", "1 ина  иной иной ину  иной иной 0", "1 ына  ыной ыной ыну  ыной ыной 0", "1 кая  кой  кой  кую  кой  кой  0", "1 ева  евой евой еву  евой евой 0", "2 ь    я    ю    я    ем   е    0", "2 й    я    ю    я    ем   е    0", "2 а    ы    е    у    ой   е    0", "2 я    и    е    ю    ей   е    0", "2 ев   ьва  ьву  ьва  ьвом ьве  0", "2 ел   ла   лу   ла   лом  ле   0", "3 ь    и    и    ь    ью   и    0", "3 ия   ии   ии   ию   ией  ие   0", "3 га   ги   ге   гу   гой  ге   0", "3 а    ы    е    у    ой   е    0", "3 ья   ьи   ье   ью   ьей  ье   0", "3 я    и    е    ю    ей   е    0", "4 ч    ча   чу   ча   чем  че   0", "5 а    ы    е    у    ой   е    0", "6      а    у    а    ом   е    0" };
            int Len;
            int i;
            int s;
            string nFlag;
            bool Proxy;
            bool LatinLetterBack;
            string c = Strings.Trim(Name);
            Len = c.Length;
            Proxy = true;
            i = 1;
            // If every character of the trimmed name occurs in cAlfavit, Proxy stays true and the
            // result is uppercased at the end. An empty name also leaves Proxy true.
            while(Proxy & i <= Len)
            {
                if(Strings.InStr(1, cAlfavit, Strings.Mid(c, i, 1), CompareMethod.Binary) == 0)
                {
                    Proxy = false;
                }
                else
                {
                    i = checked(i + 1);
                }
            }

            LatinLetterBack = false;
            nFlag = Conversions.ToString(Pol + Flag);
            int NN;
            var loopTo = checked(cSuffix.Length - 1);
            int n = 1;
            string sSuffix;
            // Skips to the first row of the key group. Row 0 is empty and is never examined.
            while(n <= loopTo && Strings.Mid(cSuffix[n], 1, 1) != nFlag)
            {
                n = checked(n + 1);
            }

            // The first row in the group whose ending matches wins. For example, "Петров" with key
            // "0" matches "ов" and becomes "Петр" + "ова" in case 2.
            while(!LatinLetterBack && n <= loopTo && Strings.Mid(cSuffix[n], 1, 1) == nFlag)
            {
                sSuffix = Strings.Trim(Strings.Mid(cSuffix[n], 3, 4));
                s = sSuffix.Length;
                if(Strings.UCase(sSuffix) == Strings.UCase(Strings.Right(c, s)))
                {
                    c = Strings.Left(c, checked(Len - s));
                    // Only the "ец" row carries the marker. After stripping the ending, "й" is
                    // inserted when the remaining last character is in DefSymb class 1.
                    if(Strings.Mid(cSuffix[n], 33, 2) == "11")
                    {
                        if(DefSymb(c) == 1)
                        {
                            c += "й";
                        }
                    }

                    // Case k reads the slot at column 3 + (k-1)*5, so the genitive reads column 8.
                    c += Strings.Trim(Strings.Mid(cSuffix[n], checked(3 + checked(Conversions.ToInteger(Padeg) - 1) * 5), 4));
                    LatinLetterBack = true;
                }
                else
                {
                    n = checked(n + 1);
                }
            }

            // A male word that matched no ending but ends in a class-2 character takes endings
            // from the last row, whose nominative slot is empty.
            if(!LatinLetterBack & (Pol == 0))
            {
                if(DefSymb(c) == 2)
                {
                    NN = checked(cSuffix.Length - 1);
                    c += Strings.Trim(Strings.Mid(cSuffix[NN], checked(3 + checked(Conversions.ToInteger(Padeg) - 1) * 5), 4));
                }
            }

            if(Proxy)
                c = Strings.UCase(c);
            SclonOneRet = c;
            return SclonOneRet;
        }

        /// <summary>
        /// Returns 1 for positions 1..9 of the uppercased last character in cAlfavit, 2 for
        /// positions from 10 on, and 0 when Pos returns 0 or less.
        /// </summary>
        private static int DefSymb(string s)
        {
            int DefSymbRet;
            int i = Pos(Strings.UCase(Strings.Right(s, 1)), cAlfavit);
            if((i > 0) & (i < 10))
            {
                DefSymbRet = 1;
            }
            else if(i >= 10)
            {
                DefSymbRet = 2;
            }
            else
            {
                DefSymbRet = 0;
            }

            return DefSymbRet;
        }
    }
}
