/*
 * Turns a value into a yyyyMMdd date string: day.month.year text with dots is rearranged directly,
 * other values go through Convert.ToDateTime, and empty input gives eight spaces.
 */
namespace DrasaVex.Client.PrintDoc.Eval
{
    using Microsoft.VisualBasic;
    using System;
    using RENBERIO.SysLib;
    using RENBERIO.SysLib.Lib2;



public partial class Evaluator
{
        private object DtS(dynamic Pard)
        {
                DateTime _Date2;
                object Evaluator_returnValue = "        ";
                string V;
                if (!_Lib2.vEmpty(Pard))
                {
                    V = Strings.Left(Pard.ToString(), 10);
                    if (10 == V.Length && "." == V.Substring(2, 1) && "." == V.Substring(5, 1))
                    {
                        // Only the dot positions are checked, so "15.03.2024" becomes "20240315"
                        // by slicing, with no check that the other characters are digits.
                        Evaluator_returnValue = V.Substring(6, 4) + V.Substring(3, 2) + V.Substring(0, 2);
                    }
                    else if (0 < V.Length)
                    {
                        try
                        {
                            // For text input, Convert.ToDateTime parses using the current
                            // culture's date rules.
                            _Date2 = Convert.ToDateTime(Pard);
                            Evaluator_returnValue = _Date2.ToString("yyyyMMdd");
                        }
                        catch
                        {
                            // If the conversion throws, the original value is passed to _Lib2.DToS
                            // instead.
                            Evaluator_returnValue = _Lib2.DToS(Pard);
                        }
                    }
                }
                return Evaluator_returnValue;
        }
    }
}
