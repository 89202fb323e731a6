/*
 * Static helpers: one substitutes a default for null or empty values, one builds a WinAPI
 * rectangle, two pad strings to a width with a repeated filler, and one formats a date as
 * day-month-year text.
 */
using RENBERIO.SysLib;
using System;
using System.Dynamic;
using System.Linq;
using E = System.Linq.Enumerable;

namespace RENBERIO.SysLib.Lib2 {
    public partial class _Lib2 {

        const string cAlfavit = "АЕИОУЫЭЮЯБВГДЖЗЙКЛМНПРСТФХЦЧШЩЪЬ";

        // буквы и прочие символы, из которых может состоять слово
        // (это все символы, кроме служебных)
        const string СимволыСоставляющиеСлово =
            "абвгдеёжзийклмнопрстуфхцчшщъыьэюя" +
            "abcdefghijklmnopqrstuvwxyz";


        public static dynamic DefValue(dynamic v, dynamic Default) {
            // An empty string also counts as missing, so DefValue("", 5) gives 5, while 0 or false
            // come back unchanged.
            return ( v == null || ( v is string && (string)v == "" ) ) ? Default : v;
        }

        public static WinAPI._WinAPI.TRect ToRect(int aLeft, int aTop, int aRight, int aBottom) {
            // The local is never initialised, so all four fields must be set before it is
            // returned.
            WinAPI._WinAPI.TRect c;
            c.Left = aLeft;
            c.Top = aTop;
            c.Right = aRight;
            c.Bottom = aBottom;
            return c;
        }


        public static string PadRightTo(string s, int N, string c = " ") {
            string r;
            // Pads only when s is shorter than N and never truncates; a multi-character filler
            // repeats i times, so PadRightTo("ab", 4, "xy") gives "abxyxy".
            int i = N - s.Length;
            if ( i > 0 ) {
                string p = c == " " ? Microsoft.VisualBasic.Strings.Space(i) : Repl(c, i);
                r = s + p;
            } else r = s;
            return r;
        }
        public static string PadLeftTo(string s, int N, string c = " ") {
            string r;
            int i = N - s.Length;
            if ( i > 0 ) {
                string p = c == " " ? Microsoft.VisualBasic.Strings.Space(i) : Repl(c, i);
                r = p + s;
            } else r = s;
            return r;
        }
        public static string Repl(string c, int N) {
            string r = "";
            // N of zero or less gives an empty string.
            for ( int i = 1 ; i <= N ; i++ ) {
                r += c;
            }
            return r;
        }



        public static string DateToText(DateTime dt) {
            string s;
            double x = dt.ToOADate();
            // OLE Automation dates of 0 and 401768 both yield empty text.
            if ( x==0 || x==401768) {
                s = "";
            } else {
                // The "/" is replaced by the current culture's date separator.
                s = dt.ToString("dd/MM/yyyy");
            }
            return s;
        }

    }

}
