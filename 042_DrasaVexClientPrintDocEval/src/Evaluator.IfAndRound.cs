/*
 * Evaluates the conditional and rounding functions of the expression language. Each method splits
 * its raw parameter text with Razbor on a keyword label and the separators "," and ";", then
 * evaluates the pieces through EvalStatement or EvalExpression.
 */
using System;
using Microsoft.VisualBasic;
using _Lib2 = RENBERIO.SysLib.Lib2._Lib2;

namespace DrasaVex.Client.PrintDoc
{
    namespace Eval
    {
        public partial class Evaluator
        {
            private object EvalIf(string Params)
            {
                string P1 = Params;
                string P2, P3, P4, P5;
                string d1;
                string d2;
                // The first split separates the condition from the text after the "то:" label, and
                // the second split divides that text into the then and else branches at "иначе:".
                Razbor(P1, out P2, out d2, out P3, "то:", ",", ";");
                Razbor(P3, out P4, out d1, out P5, "иначе:", ",", ";");
                if (P2 == "")
                    DoError("В функции \"Если(\" отсутствует условие (1-ый параметр)", "");
                if (P4 == "")
                    DoError("В функции \"Если(\" отсутствует выполняемое выржение (2-ой параметр)", "");
                // Only the chosen branch is evaluated, so the other branch's side effects do not
                // run.
                if (_Lib2.ToBoolean(EvalStatement(P2)))
                    return EvalStatement(P4);
                else
                    return EvalStatement(P5);
            }
            private object EvalRound(string Params)
            {
                // РАЗОБРАТЬ СТРОКУ НА ОТДЕЛЬНЫЕ ВЫРАЖЕНИЯ......
                object result = 0;
                string P1 = Params;
                string P2, P3, P4;
                int z;
                // P2 holds the value expression and P4 the digit count after "до:".
                Razbor(P1, out P2, out P3, out P4, "до:", ",", ";");
                if (P4 == "")
                    z = 0;
                else
                    z = _Lib2.ToIntDef(EvalExpression(P4), 0);
                dynamic res = EvalExpression(P2);
                if (res != null)
                {
                    if (!_Lib2.vEmpty(res))
                    {
                        TypeCode tc = Type.GetTypeCode(res.GetType());
                        if (tc == TypeCode.String && res != null)
                        {
                            string sep = Strings.Mid(1.1.ToString(), 2, 1);
                            if (sep == ".")
                                res = Strings.Replace(res, ",", sep);
                            else
                                res = Strings.Replace(res, ".", sep);
                            res = Convert.ToDouble(res);
                        }
                        else if (tc >= TypeCode.SByte && tc <= TypeCode.UInt64)
                            res = Convert.ToDecimal(res);
                        // Integer values go to Math.Round as decimal, other values as they are; z is the digit count, 0
                        // when the "до:" part is absent or does not evaluate to an integer.
                        result = Math.Round(res, z);
                    }
                }
                // A null or empty value yields 0.
                return result;
            }
        }
    }
}
