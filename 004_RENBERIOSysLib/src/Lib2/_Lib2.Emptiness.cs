/*
 * Decides whether a dynamic value counts as empty from its Visual Basic variant type. Null, a zero
 * number, the minimum date, a zero-length string and false all count as empty.
 */
using System;

namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        /// <summary>
        /// Returns true only when SmBooleanToN yields exactly 1 for the value, with Default passed
        /// through. Any other result gives false.
        /// </summary>
        public static bool ToBoolean(dynamic Value, bool Default = false)
        {
          return SmBooleanToN(Value, Default) == 1;
        }

        /// <summary>
        /// Checks if the value/expression is nothing or empty.
        /// </summary>
        /// <param name="v">Value or expression to test for Nothing or Empty</param>
        public static bool vEmpty(dynamic v)
        { 
            bool res = false;
            // The switch keys on the runtime type code, so a boxed int 0 is empty but the string
            // "0" is not.
            switch(Microsoft.VisualBasic.Information.VarType(v))
            {
                case Microsoft.VisualBasic.VariantType.Null:
                    res = true;
                    break;
                case Microsoft.VisualBasic.VariantType.Empty:
                    res = true;
                    break;
                case Microsoft.VisualBasic.VariantType.Error:
                    res = true;
                    break;
                // Reference types land here and are empty only when the reference is null. A
                // non-null object never is.
                case Microsoft.VisualBasic.VariantType.Object:
                    res = v == null;
                    break;
                case Microsoft.VisualBasic.VariantType.Integer:
                    res = v == 0;
                    break;
                case Microsoft.VisualBasic.VariantType.Long:
                    res = v == 0;
                    break;
                case Microsoft.VisualBasic.VariantType.Single:
                    res = v == 0;
                    break;
                case Microsoft.VisualBasic.VariantType.Double:
                    res = v == 0;
                    break;
                case Microsoft.VisualBasic.VariantType.Currency:
                    res = v == 0;
                    break;
                case Microsoft.VisualBasic.VariantType.Decimal:
                    res = v == 0;
                    break;
                case Microsoft.VisualBasic.VariantType.Date:
                    // A date is empty only when it equals DateTime.MinValue.
                    res = v == DateTime.MinValue;
                    break;
                case Microsoft.VisualBasic.VariantType.String:
                    res = v == "";
                    break;
                case Microsoft.VisualBasic.VariantType.Boolean:
                    res = v == false;
                    break;
                case Microsoft.VisualBasic.VariantType.Byte:
                    res = v == 0;
                    break;
                // Type codes without a case, such as Short or Char, are never reported empty, even
                // when zero.
                default:
                    res = false;
                    break;
            }
            return res;
        }
    }
}
