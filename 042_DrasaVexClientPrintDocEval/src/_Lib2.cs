using System;

namespace DrasaVex.Client.PrintDoc.Eval
{
    /// <summary>The shared helpers with the few the evaluator calls that the shared library lacks.</summary>
    internal class _Lib2 : RENBERIO.SysLib.Lib2._Lib2
    {
        public static string PadL(string s, int N, string c = " ") { return PadLeftTo(s, N, c); }

        public static string DToS(object d)
        {
            DateTime t = SmToDate(d);
            return t == default(DateTime) ? "        " : t.ToString("yyyyMMdd");
        }

        public static DateTime BOY(DateTime d) { return new DateTime(d.Year, 1, 1); }
    }
}
