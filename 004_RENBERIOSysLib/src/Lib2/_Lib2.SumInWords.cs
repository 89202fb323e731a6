/*
 * Spells a sum out in Russian words, optionally followed by the ruble and kopeck units. SummPropis
 * pads the amount to a fixed picture and reads it as four three-digit groups, passing each
 * non-zero group and its position to Triada. It then picks the ruble and kopeck endings from the
 * last one or two digits, using Mod100 and Mod10. When Priznak is set, the text is passed through
 * R_Upper1.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.VisualBasic;
namespace RENBERIO.SysLib
{
    namespace Lib2
    {
        public partial class _Lib2
        {
            public static string SummPropis(dynamic Summa, bool Priznak = true, bool NumOnly = false)
            {
                if (Summa == null) return "";
                String s;
                dynamic mm;
                // The picture is twelve whole digits, a point and two kopeck digits, so groups and
                // kopecks can be cut out by position.
                String d = Strings.Format(Summa, "000000000000.00");
                s = "";
                int mod = 0;
                // i takes the values 1, 4, 7 and 10, so mod runs from 1 to 4, highest group first.
                for (int i = 1; i <= 10; i = i + 3)
                {
                    mod++;
                    var triada = Strings.Mid(d, i, 3);
                    if (triada != "000")
                        s = s + Triada(mod, triada);
                }
                s = vEmpty(s) ? "ноль" : Strings.LTrim(s);
                if (!NumOnly) {
                    mod = Mod100(Summa);
                    // Endings 10 to 20, such as 11 or 112, take the plural form whatever the last
                    // digit is.
                    if (mod >= 10 && mod <= 20){ mm = "рублей";}
                    else
                    {
                      mod = Mod10(Summa);
                      if (mod == 1) mm = "рубль";
                      else if (mod >= 2 && mod <= 4) mm = "рубля";
                      else mm = "рублей";
                    }
                    // The kopecks go into the text as two digits, such as "05", not as words.
                    dynamic k = Convert.ToInt32(Strings.Right(d, 2));
                    mod = Mod100(k);
                    var kk = (mod >= 10 && mod <= 20) ? "ек" : ((Mod10(k) == 1) ? "йка" : ((Mod10(k) >= 2 && Mod10(k) <= 4) ? "йки" : "ек"));
                    s = s + " " + mm + " " + Strings.Right(d, 2) + " копе"+ kk;
                }
                return Priznak ? R_Upper1(s) : s;
            }
            /// <summary>
            /// The "00" padding keeps small values working: 5 formats to "005.00", which gives "05"
            /// and so 5.
            /// </summary>
            private static int Mod100(dynamic N)
            {
                // Takes the last two digits of N's whole part, so 1234 gives 34.
                return Convert.ToInt32(Strings.Left(Strings.Right("00" + Strings.Format(N, "0.00"), 5), 2));
            }
        }
    }
}
