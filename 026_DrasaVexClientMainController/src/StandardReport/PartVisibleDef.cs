/*
 * Decides whether a report part is shown from its type, its code and the report parameters; any
 * type or code not matched below stays visible.
 */
using System;
using DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.StandardReport
{
    public static class PartVisibleDef
    {
        public static bool VisiblePart(string type, string code, ReportParams rp)
        {
            bool res = true;
            switch (type.ToLower())
            {
                case "bigdata":
                    // For "bigdata", codes 4 and 41 are hidden when the correction number is 0.
                    // Code 34 is shown only when the period ends on 31 December.
                    if ((code == "4" || code == "41") && rp.CorrectionNumber == 0)
                        res = false;
                    if (code == "34" && rp.PeriodEnd.ToString("dd.MM") != "31.12")
                        res = false;
                    break;
                case "crsaccount_utoch":
                    if (rp.CorrectionNumber == 0)
                        res = false;
                    break;

            }
            return res;
        }

    }
}
