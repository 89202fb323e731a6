/*
 * Converts loosely typed values to double and provides VB-style string helpers that count
 * positions from 1. SmToFloat handles nulls, dates and culture-specific decimal separators. Pos
 * and Delete give 1-based search and removal, which CharRem combines to strip characters.
 * CharRemEx follows the same pattern but takes the comparison mode from the caller. Token and
 * CountChar scan a string one character at a time.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        /// <summary>
        /// Returns 0 for null and for any value that fails to convert, because the catch swallows
        /// every exception. Strings are trimmed before they are parsed.
        /// </summary>
        public static double SmToFloat(object Value)
        {
            double _SmToFloat;
            try
            {
                dynamic aValue;
                TypeCode aTypeCode;
                string S;
                dynamic MapSet;
                string ch;

                dynamic _ref1 = Value;



                if (_ref1 == null)
                {
                    _SmToFloat = 0;
                }
                else
                {


                    aValue = Value;

                    aTypeCode = Type.GetTypeCode(aValue.GetType());
                    switch (aTypeCode)
                    {
                        case TypeCode.String:
                            S = aValue;
                            S = S.Trim();
                            aValue = S;
                            break;
                    }
                    if (Information.VarType(aValue) == VariantType.Date)
                    {

                        // Dates become OLE Automation serial numbers rather than failing to
                        // convert.
                        _SmToFloat = Convert.ToDateTime(aValue).ToOADate();
                    }
                    else if (Information.VarType(aValue) == VariantType.String)
                    {
                       
                        // Reads the current culture's decimal separator from how 1.1 is formatted,
                        // so "1,1" yields ",".
                        ch = Strings.Mid(Convert.ToString(1.1), 2, 1);
                        if (ch == ".")
                        {
                            // Under a "." culture, commas become dots, so "1,5" parses as 1.5.
                            MapSet = Strings.Replace(aValue, ",", ch);
                        }
                        else
                        {
                            // Under any other culture, dots become that separator, so "1.5" parses
                            // under a "," culture too.
                            MapSet = Strings.Replace(aValue, ".", ch);
                        }
                        _SmToFloat = Convert.ToDouble(MapSet);
                    }
                    else
                    {
                        _SmToFloat = Convert.ToDouble(aValue);
                    }
                }
            }
            catch
            {
                _SmToFloat = 0;
            }
            return _SmToFloat;
        }


        public static int Pos(string Chars, string Str)
        {
            // Text comparison ignores case; the result is 1-based, and 0 means not found.
            return Strings.InStr(1, Str, Chars, CompareMethod.Text);
        }

        public static string Delete(string s, int Index, int Count)
        {
            // Index is 1-based, so Delete("abcdef", 2, 3) keeps "a" and "ef" and gives "aef".
            return Strings.Left(s, Index - 1) + Strings.Mid(s, Index + Count);
        }

        public static int CountChar(string s, string c)
        {
            int _CountChar = 0;
            for (var i = 0; i < s.Length; i++)
            {
                // Each position is a single character, so a c longer than one character never
                // matches.
                if (s.Substring(i, 1) == c)
                {
                    _CountChar ++;
                }
            }
            return _CountChar;
        }

        /// <summary>
        /// Returns the Nth field counted from 1, split on c; Token("a;b;c", ";", 2) gives "b", and
        /// an N past the last field gives "".
        /// </summary>
        public static string Token(string s, string c, int N)
        {
            int I, L, K;
            string _Token = "";
            K = 1;
            // The loop stops once K passes N, so later fields are never scanned.
            for (I = 0, L = s.Length; I < L && K <= N; I ++)
            {
                if (s.Substring(I, 1) == c)
                {
                    K ++;
                }
                else
                {
                    if (K == N)
                    {
                        _Token += s.Substring(I, 1);
                    }
                }
            }

            return _Token;
        }

        public static string IntToStrZero(int N, int Size)
        {
            string _IntToStrZero = N.ToString();
            if (Size > _IntToStrZero.Length)
            {
                // Padding goes in front of any sign, so N = -5 with Size 3 gives "0-5".
                _IntToStrZero = _IntToStrZero.PadLeft(Size, '0');
            }
            return _IntToStrZero;
        }

        /// <summary>
        /// Pos ignores case, so every case variant of each listed character is removed;
        /// CharRem("b", "Bob") gives "o".
        /// </summary>
        public static string CharRem(string Chars, string Str)
        {
            int N;
            string ch;
            string _Str = Str;
            N = 1;
            for (; N <= Chars.Length; N++)
            {
                ch = Strings.Mid(Chars, N, 1);
                var K = Pos(ch, _Str);
                // Each search restarts from position 1 because Delete shifts later characters
                // left.
                while (K > 0)
                {
                    _Str = Delete(_Str, K, 1);
                    K = Pos(ch, _Str);
                }
            }



            return _Str;

        }


        /// <summary>
        /// Same removal as CharRem, but aCompareMethod decides whether case matters.
        /// </summary>
        public static string CharRemEx(string Chars, string Str, CompareMethod aCompareMethod)
        {
            int N;
            string ch;
            string _Str = Str;
            N = 1;
            for (; N <= Chars.Length; N++)
            {
                ch = Strings.Mid(Chars, N, 1);
                var K = Strings.InStr(1, _Str, ch, aCompareMethod);
                while (K > 0)
                {

                    _Str = Delete(_Str, K, 1);

                    K = Strings.InStr(1, _Str, ch, aCompareMethod);
                }
            }

            return _Str;
        }


    }
}
