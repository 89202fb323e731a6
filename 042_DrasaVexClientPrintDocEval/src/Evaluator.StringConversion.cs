/*
 * Converts parsed argument text into formatted strings for the evaluator. Each method splits its
 * argument text with Razbor into a value expression and option expressions, evaluates them through
 * EvalExpression, and passes the results to Lib2 string formatters.
 */
#define DEBUG


using Microsoft.CSharp;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using RENBERIO.SysLib;
using Lib2 = RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        private object EvalToStr(string Params)
        {
            string p = Params;
            string Raz, Raz1, Otcet;
            string[] rs = new string[2] {",", ";"};
            Razbor(p, out Raz, out Raz1, out Otcet, rs);
            int dlina = 0;
            // An empty remainder means no length was given, so dlina stays 0.
            if (Otcet != "")
                dlina = (int)EvalExpression(Otcet);
            dynamic ret;
            ret = EvalExpression(Raz);
            // A null value skips conversion and is reported through DoError, then still returned
            // as null.
            if (ret != null)
            {
                ret = Lib2._Lib2.ToStr(ret, dlina);
            }
            else
            {
                DoError("В функции \"EvalToStr(\" " + Raz + " = пустому значению", "");
            }
            return ret;
        }
        private object EvalToStrEx(string Params)
        {
            string p = Params;
            string Raz, Raz1, Raz2, Raz3, Raz4, Raz5, Otcet;
            string[] rs = new string[2] {",", ";"};
            string[] rs2 = new string[3] { "длиной:", ",", ";" };
            // This first split also accepts the keyword separator; each later Razbor call peels
            // one argument off the remainder.
            Razbor(p, out Raz, out Raz1, out Otcet, rs2);
            p = Otcet;
            Razbor(p, out Raz2, out Raz1, out Otcet, rs);
            p = Otcet;
            Razbor(p, out Raz3, out Raz1, out Otcet, rs);
            p = Otcet;
            // The final call keeps both parts, so Raz4 becomes Fill and Raz5 becomes Fill2.
            Razbor(p, out Raz4, out Raz1, out Raz5, rs);
            int Length = 0;
            if (Raz2 != "")
               Length = (int)EvalExpression(Raz2);
            int Digits = 0;
            if (Raz3 != "")
                Digits = (int)EvalExpression(Raz3);
            // An omitted fill argument defaults to a single space.
            string Fill = " ";
            if (Raz4 != "")
                Fill = EvalExpression(Raz4);
            string Fill2 = "";
            if (Raz5 != "")
                Fill2 = EvalExpression(Raz5);
            else
                Fill2 = " ";
            object ret;
            ret = Lib2._Lib2.ToStrEx(EvalExpression(Raz), Length, Digits, Fill, Fill2);
            return ret;
        }

    }
}
