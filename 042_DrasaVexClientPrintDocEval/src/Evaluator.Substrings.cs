/*
 * Implements the evaluator's string functions: substring, right, left, length and the DtS
 * conversion. The substring, right and left functions split the raw argument text with Razbor on
 * comma or semicolon. They evaluate each piece through EvalExpression, turn the first value into
 * text and cut it with the Visual Basic Strings helpers. A null first value is reported through
 * DoError.
 */
using Microsoft.VisualBasic;
using RENBERIO.SysLib;

namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        private object EvalSubstr(string Params)
        {
            string str = Params;
            dynamic obj;
            string par1;
            string par2;
            string par3;
            string par4;
            string par5;
            string param_pr;
            int i;
            int i1;

            // Razbor leaves the source expression in par1 and the remaining text in par3. That
            // remainder is split again, so par4 holds the start position and par5 the optional
            // length.
            Razbor(str, out par1, out par2, out par3, new string[] { ",", ";" });
            str = par3;
            Razbor(str, out par4, out par2, out par5, new string[] { ",", ";" });

            // Mid is 1-based, so an omitted start means the first character. For example, a source
            // of "abcdef" with a start of 3 and a length of 2 gives "cd".
            if (par4 == "")
                i = 1;
            else
                i = (int)EvalExpression(par4);

            obj = EvalExpression(par1);

            if (obj != null)
            {
                // The value becomes text before cutting, so a number is cut like a string: 12345
                // with a length of 2 from position 1 gives "12".
                param_pr = RENBERIO.SysLib.Lib2._Lib2.ToString(obj);

                // With no length given, Mid returns everything from position i to the end.
                if (par5 == "")
                    obj = (object)Strings.Mid(param_pr, i);
                else
                {
                    i1 = (int)EvalExpression(par5);
                    obj = (object)Strings.Mid(param_pr, i, i1);
                }
            }
            else
                DoError("В функции \"EvalSubstr(\" " + par1 + " = пустому значению", "");

            return obj;
        }

        private object EvalRight(string Params)
        {
            string str = Params;
            dynamic obj;
            string par1;
            string par2;
            string par3;
            string param_pr;
            int i;

            Razbor(str, out par1, out par2, out par3, new string[] { ",", ";" });

            // An omitted count becomes 0, so Right returns an empty string.
            if (par3 == "")
                i = 0;
            else
                i = (int)EvalExpression(par3);

            obj = EvalExpression(par1);

            if (obj != null)
            {
                param_pr = RENBERIO.SysLib.Lib2._Lib2.ToString(obj);
                obj = (object)Strings.Right(param_pr, i);
            }
            else
                DoError("В функции \"EvalRight(\" " + par1 + " = пустому значению", "");

            return obj;
        }

        private object EvalLeft(string Params)
        {
            string str = Params;
            dynamic obj;
            string par1;
            string par2;
            string par3;
            string param_pr;
            int i;

            Razbor(str, out par1, out par2, out par3, new string[] { ",", ";" });

            // As in EvalRight, an omitted count is 0 and Left returns an empty string.
            if (par3 == "")
                i = 0;
            else
                i = (int)EvalExpression(par3);

            obj = EvalExpression(par1);

            if (obj != null)
            {
                param_pr = RENBERIO.SysLib.Lib2._Lib2.ToString(obj);

                obj = (object)Strings.Left(param_pr, i);
            }
            else
                DoError("В функции \"EvalLeft(\" " + par1 + " = пустому значению", "");

            return obj;
        }

        private object EvalLen(string Params)
        {
            dynamic obj = EvalExpression(Params);

            // A null value counts as length 0. Otherwise Length is bound at runtime on whatever
            // EvalExpression returned, so a value with no Length member throws.
            if (obj == null)
                obj = 0;
            else
                obj = obj.Length;
            
            return obj;
        }

        private object EvalDtos(string Params)
        {
            dynamic obj = EvalExpression(Params);
            obj = DtS(obj);
            return obj;
        }
    }
}
