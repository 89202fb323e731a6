/*
 * Checks whether a COM component can be created, or previews a file through it, and reports
 * success as exit code 0 and failure as 1. Switches match case-insensitively. With neither switch,
 * Main returns without doing anything.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Pdf417Print
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // "/iscom" takes priority over "/printfile" because Environment.Exit ends the process
            // here.
            if (args.Any(a => a.ToLower() == "/iscom"))
            {
                var result = TaxDocPrt.EnadledComObject() ? 0x00 : 0x01;
                Environment.Exit(result);
            }

            var prInd = args.FirstOrDefault(f => f.ToLower() == "/printfile");

            if (prInd != null)
            {
                var index = args.ToList().IndexOf(prInd);
                // The two arguments after "/printfile" are the recipient name and the file path,
                // read by position. Quotes and spaces are stripped from both ends, so "\" Tax \""
                // becomes "Tax".
                var taxName = args.ElementAtOrDefault(index + 1).TrimStart('\"', ' ');
                var taxNameEnd = taxName.TrimEnd('\"', ' ').Trim();
                var fPath = args.ElementAtOrDefault(index + 2).TrimStart('\"', ' ');
                var fileName = fPath.TrimEnd('\"', ' ').Trim();
                bool result = TaxDocPrt.PreviewFile(taxNameEnd, fileName);
                Environment.Exit(result ? 0x00 : 0x01);
            }
        }
    }
}
