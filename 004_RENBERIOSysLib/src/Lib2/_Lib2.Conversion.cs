/*
 * Turns loosely typed values into display strings and parses day-first date text into DateTime.
 * Failures come back as an empty string or default(DateTime) instead of exceptions. ToString picks
 * its branch from the runtime type code. SmToDate first checks for a fixed dd.mm.yyyy layout, then
 * falls back to Convert.ToDateTime.
 */
using Microsoft.CSharp;
using System;

namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        /// <summary>
        /// A null value, or a type code not listed below (such as DBNull or Object), leaves the
        /// result empty unless aShowTypenameOnUnknown is set, in which case Visual Basic's TypeName
        /// is returned.
        /// </summary>
        public static string ToString(dynamic v, bool aShowTypenameOnUnknown = false)
        {
            string xResult = "";
            bool xResultChecked = false;
            string xDate;
            string xTime;
            DateTime x;

            if (v != null)
                switch (Convert.GetTypeCode(v))
                {
                    case TypeCode.String:
                        xResult = v;
                        xResultChecked = true;
                        break;
                    case TypeCode.DateTime:
                        x = v;
                        xDate = x.ToShortDateString();
                        xTime = x.ToLongTimeString();
                        // A date part equal to "01.01.0001", the default date in a culture whose
                        // short date looks like that, is dropped, so a time-only value prints only
                        // its time.
                        xResult = xDate == "01.01.0001" ? "" : xDate;
                        // Midnight is dropped too. With the step above, default(DateTime) becomes
                        // "" and 2020-01-05 00:00 becomes just its date.
                        if (xTime != "0:00:00")
                        {
                            if (xResult != "")
                                xResult += " ";
                            xResult += xTime;
                        }
                        xResultChecked = true;
                        break;

                    case TypeCode.Boolean:
                    case TypeCode.Char:
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        xResult = Convert.ToString(v);
                        xResultChecked = true;
                        break;

                }

            if (!xResultChecked)
                if (aShowTypenameOnUnknown)
                    xResult = Microsoft.VisualBasic.Information.TypeName(v);
            return xResult;
        }
        public static DateTime SmToDate(dynamic aValue)
        {
            DateTime xResult;

            if (aValue is string)
            {
                string v = CharRem(" _", aValue);
                // Mid is one-based, so dots must sit at characters 3 and 6.
                if ((v.Length == 10) && (Microsoft.VisualBasic.Strings.Mid(v, 3, 1) == ".") && (Microsoft.VisualBasic.Strings.Mid(v, 6, 1) == "."))
                    try
                    {
                        // For "05.03.2021" this gives year 2021, month 3, day 5.
                        xResult = new DateTime(Convert.ToInt32(Microsoft.VisualBasic.Strings.Right(v, 4)), Convert.ToInt32(Microsoft.VisualBasic.Strings.Mid(v, 4, 2)), Convert.ToInt32(Microsoft.VisualBasic.Strings.Left(v, 2)));
                    } catch
                    {
                        // Impossible parts such as "31.02.2020" throw and end here.
                        xResult = default(DateTime);
                    }
                else if (v.Length == 0)
                    xResult = default(DateTime);
                else
                    try
                    {
                        // This parses aValue after CharRem with only "_", not v, so spaces between
                        // date and time stay.
                        xResult = Convert.ToDateTime(CharRem("_", aValue));
                    } catch
                    {
                        xResult = default(DateTime);
                    }
            }
            else
                try
                {
                    xResult = Convert.ToDateTime(aValue);
                } catch
                {
                    xResult = default(DateTime);
                }

            return xResult;
        }
    }
}
