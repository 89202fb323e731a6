using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib.Lib2
{
    /// <summary>
    /// Библиотека методов  2-го уровня
    /// </summary>
    public partial class _Lib2
    {
        /// <summary>
        /// Конвертирует входной параметр в целочисленную величину. Если невозможно, то возвращает 0 
        /// </summary>
        /// <param name="Value"> Входной параметр </param>
        /// <param name="Default"> Значение, используемое, если входной параметр равен null </param>
        /// <returns> 1, если значение истинно, иначе - 0 </returns>
        public static int SmBooleanToN(dynamic Value, Boolean Default = false)
        {
            int N = 0;
            try
            {
                if (Value == null)
                {
                    // Default applies only to null.
                    if (Default) N = 1;
                }
                else
                {
                    if (Information.VarType(Value) == VariantType.Boolean)
                    {
                        if (Value) N = 1;
                    }
                    else
                    {
                        // Numeric strings such as "0" or "2" are handled here, before the word
                        // list is checked.
                        if (Information.IsNumeric(Value))
                        {
                            // Convert.ToInt32 rounds to the nearest even integer, so 0.4 and 0.5
                            // both give 0, while 1.5 gives 1. A value outside the Int32 range
                            // throws and ends up as 0.
                            if (Convert.ToInt32(Value) != 0) N = 1;
                        }
                        else
                        {
                            if (Information.VarType(Value) == VariantType.String)
                            {
                                // Upper-casing lets "да" or "yes" match. An empty string matches
                                // no word and gives 0.
                                Value = Strings.UCase(Value);
                                if (Value == "ДА" || Value == "YES" || Value == "TRUE" || Value == "Y" || Value == "Д" || Value == "T" || Value == "1")
                                {
                                    N = 1;
                                }
                            }
                        }

                    }
                }
            }
            catch
            {
                // Any failure during conversion is treated as false, whatever Default is.
                N = 0;
            }
            return N;
        }

    }
}//_Lib2 class
