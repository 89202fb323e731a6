/*
 * Converts loosely typed values to int, bool and string with a caller-supplied fallback, tests bit
 * flags and rounds quotients up. The converters catch every exception from the conversion and
 * return the default instead, so callers never see a parse or binding failure. The three input
 * helpers each build a form object, pass their arguments straight to its Execute method and return
 * the string it produces.
 */
using System;
using System.Data.Common;
using static Microsoft.VisualBasic.Constants;
using Microsoft.VisualBasic;
using System.Windows.Forms.VisualStyles;
using System.IO.Pipes;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using Microsoft.VisualBasic.CompilerServices;
using System.Security.AccessControl;
using System.Web;
namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        public static int ToIntDef(dynamic aValue, int aDefault)
        {
            int xToIntDef;
            try
            {
                // The value is rendered to text and trimmed before parsing, so " 42 " yields 42,
                // while "4.5", overflow or a null value throw and land in the catch.
                string xValue = Strings.Trim(aValue.ToString());
                xToIntDef = Convert.ToInt32(xValue);
            }
            catch
            {
                xToIntDef = aDefault;
            }
            return xToIntDef;
        }

        public static bool ToBool(string aString)
        {
            bool xResult;
            // Matching ignores case, and anything not listed, such as "no" or "2", gives false; a
            // null string is not caught here.
            switch (aString.ToLower())
            {
                case "true":
                case "t":
                case "1":
                case "-1":
                case "yes":
                case "y":
                    xResult = true;
                    break;
                default:
                    xResult = false;
                    break;
            }
            return xResult;
        }

        public static bool IsFlagInFlags(uint aFlag, uint aFlags)
        {
            // True only when every bit of aFlag is also set in aFlags: 6 & 7 == 6 is true, 6 & 4
            // == 4 is false; a zero flag always gives true.
            return (aFlag & aFlags) == aFlag;
        }

        public static string CCStr(dynamic aValue, string aDefault = "")
        {
            string xCCStr;
            try
            {
                // Dates get a fixed day.month.year text, and any value whose formatting throws,
                // including null, falls back to aDefault.
                if (Information.VarType(aValue) == VariantType.Date || Information.VarType(aValue) == VariantType.DataObject)
                {
                    xCCStr = aValue.ToString("dd.MM.yyyy");
                }
                else
                {
                    xCCStr = aValue.ToString();
                }
            }
            catch
            {
                xCCStr = aDefault;
            }
            return xCCStr;
        }

        public static bool CCBool(dynamic aValue, bool aDefault = false)
        {
            bool xCCBool;
            try
            {
                // The overload is chosen at run time from the value's actual type, so numbers map
                // nonzero to true and strings must read "true" or "false".
                xCCBool = Convert.ToBoolean(aValue);
            }
            catch
            {
                xCCBool = aDefault;
            }
            return xCCBool;
        }

        public static int Ceiling(decimal aNumerator, int aDenominator)
        {
            // Division stays in decimal before rounding up: 7 / 2 gives 3.5, then 4.
            return (int)Math.Ceiling(aNumerator / aDenominator);
        }

        public static int Ceiling(int aNumerator, int aDenominator)
        {
            // With a positive denominator, the truncated quotient is raised by one when a
            // remainder is left: 7 / 2 truncates to 3, 3 * 2 = 6 < 7, so 4.
            int xCeiling = (int)Math.Truncate((double)aNumerator / aDenominator);
            if (xCeiling * aDenominator < aNumerator)
                xCeiling++;
            return xCeiling;
        }

        public static string InputData(string aPrompt, string aTitle, string aDefault, string aButton, int aPromptSizeWidth, int aDataSizeWidth, bool aWithControlBox)
        {
            string xResult;
            var xForm = new InputDataXtra();
            xResult = xForm.Execute(aPrompt, aTitle, aDefault, aButton, aPromptSizeWidth, aDataSizeWidth, aWithControlBox);
            // Clearing the local only drops this reference to the form.
            xForm = null;
            return xResult;
        }
        
        public static string InputDateFIO(string aTitle, string aCaption, string aDelimiter, string aLabels, string aValues, string aLabelsWidths, string aEditsWidths, string aButton, bool aWithControlBox)
        {
            string xResult;
            var xForm = new InputDateFIOXtra();
            xResult = xForm.Execute(aTitle, aCaption, aDelimiter, aLabels, aValues, aLabelsWidths, aEditsWidths, aButton, aWithControlBox);
            xForm = null;
            return xResult;
        }

        public static string InputMoreData(string aTitle, string aCaption, string aDelimiter, string aControls, string aStoreKey, string aButton, bool aWithControlBox)
        {
            var xForm = new InputMoreDataXtra();
            string xResult = xForm.Execute(aTitle, aCaption, aDelimiter, aControls, aStoreKey, aButton, aWithControlBox);
            xForm = null;
            return xResult;
        }
    }
}
