/*
 * Formats a value as text for the print-document evaluator, using the current culture's decimal
 * separator. The first parameter is evaluated as the value and the third as the format pattern. A
 * string value has its separator adjusted and is converted to double, and the trimmed
 * Strings.Format output is returned.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using RENBERIO.SysLib;

namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        private object EvalFormatN(string Params)
        {
            // Stays "" when the first expression yields null or empty text.
            object functionResult = "";
            string tmp = Params;
            string param1;
            string param2;
            string param3;
            dynamic Expres;
            TypeCode typ;
            string sdvig;
            string Value;
            Razbor(tmp, out param1, out param2, out param3, new string[] { ",", ";" });
            Expres = EvalExpression(param1);
            // Expres is dynamic, so it is turned into text first: a number is formatted, not
            // refused by the string.IsNullOrEmpty overload.
            if (!string.IsNullOrEmpty(Convert.ToString(Expres)))
            {
                typ = Type.GetTypeCode(Expres.GetType());
                switch (typ)
                {
                    case TypeCode.String:
                        if (Expres != "")
                        {
                            // Convert.ToString(1.1) follows the current culture, so its second
                            // character is that culture's decimal separator, for example "," under
                            // German settings.
                            sdvig = Strings.Mid(Convert.ToString(1.1), 2, 1);
                            if (sdvig == ".")
                            {
                                // Example: "3,5" becomes "3.5" before the conversion when the
                                // separator is ".".
                                Expres = Strings.Replace(Expres, ",", sdvig);
                            }
                            else
                            {
                                Expres = Strings.Replace(Expres, ".", sdvig);
                            }

                            Expres = Convert.ToDouble(Expres);

                        }
                        break;
                    default:
                        break;
                }
                Value = EvalExpression(param3);

                // Trim drops any spaces Strings.Format leaves around the result.
                functionResult = Strings.Trim(Strings.Format(Expres, Value));
            }
            return functionResult;
        }
    }

}
