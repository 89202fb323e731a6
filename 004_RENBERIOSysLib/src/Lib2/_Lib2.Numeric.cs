using System;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        /// <summary>
        /// Returns whether Value reads as a number, letting strings use comma or period as the
        /// decimal mark; failures yield false.
        /// </summary>
        public static bool SmIsNumeric(dynamic Value)
        {
            var IS_NUMERIC = false;

            try
            {
                System.TypeCode dVarType;
                string sTypeName;

                // A null Value throws here and ends in the false result.
                dVarType = Type.GetTypeCode(Value.GetType());
                if (dVarType == System.TypeCode.String && Value != null)
                {
                    // The second character of 1.1 in the current culture is its decimal separator.
                    sTypeName = Strings.Mid(1.1.ToString(), 2, 1);
                    if (sTypeName == ".")
                    {
                        // With "." as separator, "3,5" becomes "3.5".
                        Value = Strings.Replace(Value, ",", sTypeName);
                    }
                    else
                    {
                        Value = Strings.Replace(Value, ".", sTypeName);
                    }

                    return Information.IsNumeric(Value);
                }
                else
                {
                    // Non-string values are checked unchanged.
                    return Information.IsNumeric(Value);
                }
            }
            catch
            {
            }

            // Reached only after a caught exception.
            return IS_NUMERIC;
        }
    }
}
