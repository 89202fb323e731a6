/*
 * Strips repeated copies of a marker string from the start or end of a string, one copy per loop
 * pass, until the remaining text no longer begins or ends with it. Both methods turn the optional
 * marker argument into a string the same way, and differ only in which end they test and cut.
 */
namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        public static string RemLeft(string s, dynamic Char = null)
        {
            string c;
            string d = s;
            System.TypeCode e;
            int v;
            // A null marker means a single space. A UInt32 is treated as a character code through
            // Chr, a string is used as is, and any other value goes through ToString, so the char
            // 'x' becomes "x".
            if (Char == null)
                c = " ";
            else {
                e = System.Type.GetTypeCode(Char.GetType());
                switch (e) {
                    case System.TypeCode.UInt32:
                        c = Microsoft.VisualBasic.Strings.Chr((int)Char).ToString();
                        break;
                    case System.TypeCode.String:
                        c = Char;
                        break;
                    default:
                        c = Char.ToString();
                        break;
                }
            }
            // Each pass drops exactly c.Length characters from the left, so "ababc" with marker
            // "ab" becomes "abc" and then "c". An empty marker gives v = 0, so the loop never runs
            // and s comes back unchanged.
            for (v = c.Length; v > 0 && Microsoft.VisualBasic.Strings.Left(d, v) == c; d = Microsoft.VisualBasic.Strings.Right(d, d.Length - v))
            {
            }
            return d;
        }

        public static string RemRight(string s, dynamic Char = null)
        {
            string c;
            string d = s;
            System.TypeCode e;
            int v;
            if (Char == null)
                c = " ";
            else {
                e = System.Type.GetTypeCode(Char.GetType());
                switch (e) {
                    case System.TypeCode.UInt32:
                        c = Microsoft.VisualBasic.Strings.Chr((int)Char).ToString();
                        break;
                    case System.TypeCode.String:
                        c = Char;
                        break;
                    default:
                        c = Char.ToString();
                        break;
                }
            }
            // This mirrors RemLeft's loop but cuts from the right. With the default space marker,
            // "ab  " loses one space per pass and yields "ab".
            for (v = c.Length; v > 0 && Microsoft.VisualBasic.Strings.Right(d, v) == c; d = Microsoft.VisualBasic.Strings.Left(d, d.Length - v))
            {
            }
            return d;
        }

    }
}
