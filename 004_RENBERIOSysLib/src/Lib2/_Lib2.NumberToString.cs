/*
 * Formats a number or numeric string with a "#0" pattern and an optional count of decimals,
 * returning empty and "---" strings unchanged.
 */
using System;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib.Lib2
{
    public partial class _Lib2
    {
        public static string ToStr(dynamic nNumber, dynamic nDecimals = null)
        {
            string vRet = "#0";
            if (nDecimals != null && !vEmpty(nDecimals))
            {
                // With zero decimals the pattern stays "#0", so no decimal point is added.
                if (Convert.ToInt32(nDecimals) != 0)
                {
                    vRet = vRet + "." + Repl("0", nDecimals);
                }
            }

            string vRet2;
            if (Type.GetTypeCode(nNumber.GetType()) == TypeCode.String)
            {
                if (string.IsNullOrEmpty((string)nNumber))
                {
                    vRet2 = "";
                }
                else if ((string)nNumber == "---")
                {
                    vRet2 = (string)nNumber;
                }
                else
                {
                    try
                    {
                        // If SmToFloat or the formatting throws, the catch returns the original
                        // text instead.
                        vRet2 = Strings.Format(SmToFloat(nNumber), vRet);
                    }
                    catch
                    {
                        vRet2 = (string)nNumber;
                    }
                }
            }
            else
            {
                vRet2 = Strings.Format(nNumber, vRet);
            }

            if (vRet2 != "")
            {
                // Every comma in the result becomes a dot, so a comma from the current culture
                // never reaches the caller.
                vRet2 = Strings.Replace(vRet2, ",", ".", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            }
            return vRet2;
        }
    }
}
