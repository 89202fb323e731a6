/*
 * Runs evaluator scripts. ExecuteAlgoritm turns a single string or a string array into one line of
 * text, cleaning each piece with ClearRemAndSpace. It then evaluates that line through
 * EvalStatement, which passes each piece to EvalExpression in turn. The three flag variables that
 * ExecuteAlgoritm adds to the shared Variables are only present while that evaluation runs. The
 * smaller helpers map type codes to display names or wrap EvalExpression for text functions.
 */
using System;
using Microsoft.VisualBasic;
using RENBERIO.SysLib;

namespace DrasaVex.Client.PrintDoc.Eval
{

    public partial class Evaluator
    {

        /// <summary>
        /// Values outside the five listed cases still produce a label, written as "???(" followed
        /// by Convert.ToString of the enum value and ")", so callers always get a string back.
        /// </summary>
        private string GetTypeName(TSmVarType aType)
        {
            string result;
            TSmVarType sw_expr = aType;
            switch (sw_expr)
            {
                case TSmVarType.svtCharacter:
                    {
                        result = "Character";
                        break;
                    }
                case TSmVarType.svtNumeric:
                    {
                        result = "Numeric";
                        break;
                    }
                case TSmVarType.svtDate:
                    {
                        result = "Date";
                        break;
                    }
                case TSmVarType.svtBoolean:
                    {
                        result = "Boolean";
                        break;
                    }
                case TSmVarType.svtNull:
                    {
                        result = "Null";
                        break;
                    }
                default:
                    {
                        result = "???(" + Convert.ToString(aType) + ")";
                        break;
                    }
            }

            return result;
        }

        private object EvalStatement(string Statement)
        {
            object result = null;
            string Prefix;
            string BodyOfExpression;
            string LS = Statement;
            // Each pass has Razbor split LS on ";" and write the rest back into LS. Only the last
            // Prefix evaluated sets the return value, and an empty Statement returns null without
            // calling EvalExpression.
            while (!string.Equals(LS, ""))
            {
                Razbor(LS, out Prefix, out BodyOfExpression, out LS, ";");
                result = EvalExpression(Prefix);
            }

            return result;
        }

        public dynamic ExecuteAlgoritm(dynamic Algoritm, TTypeUser TypeUser = TTypeUser.tuBuhgalter, TModeEval ModeEval = TModeEval.meCalculate, TModeCondition ModeCondition = TModeCondition.mcForExecute, bool RaiseErrorIfResultIsNull = true)
        {
            // Variables is created on first use, so later calls reuse the same collection.
            if (Variables == null)

            {
                Variables = new TVariables();
            }

            // These flags let the script read the current mode while it runs. They are deleted
            // once EvalStatement returns.
            Variables.AddVariable("_Баланс2", "N");
            Variables.AddVariable("_Вычисление", ModeEval == TModeEval.meCalculate);
            Variables.AddVariable("_ДляВыбораРазделов", ModeCondition == TModeCondition.mcForSelect);
            dynamic result;
            int i;
            string S = "";
            Microsoft.VisualBasic.VariantType AlgoritmType = Information.VarType(Algoritm);
            switch (AlgoritmType)
            {
                // This combined flag is how VarType reports a string array. Each element is
                // cleaned and followed by a space, so {"a","b"} becomes "a b " before trimming.
                case Microsoft.VisualBasic.VariantType.String | Microsoft.VisualBasic.VariantType.Array:
                    {
                        for (i = 0; i < Algoritm.Length; i++)
                        {
                            string Line = Algoritm[i];
                            S = S + ClearRemAndSpace(Line) + " ";
                        }

                        break;
                    }

                case Microsoft.VisualBasic.VariantType.String:
                    {
                        S = ClearRemAndSpace(Algoritm) + " ";
                        break;
                    }

                default:
                    {
                        DoError("В функцию ExecuteAlgoritm передан параметр Алгоритм неправильного типа", "ExecuteAlgoritm()");
                        break;
                    }
            }

            // mAlgoritm keeps the trimmed text so the null-result error below can quote what
            // failed to evaluate.
            mAlgoritm = Strings.Trim(S);
            result = EvalStatement(S);
            Variables.DelVariable("_ДляВыбораРазделов");
            Variables.DelVariable("_Вычисление");
            Variables.DelVariable("_Баланс2");
            if (RaiseErrorIfResultIsNull)
            {
                if (result == null)
                {
                    DoError("Не удалось вычислить: " + mAlgoritm + ".", "ExecuteAlgoritm()");
                }
            }

            return result;
        }

        private void AddMess(string p1, int p2 = 0)
        {
        }

        private object GetCell(string Line, int Graf, DateTime dEndOfPeriod, string KdDocum)
        {
            return null;
        }

        private void PutCell(string Line, int Graf, object Value)
        {
        }

        private object EvalUCase(string Params)
        {
            dynamic Arg = EvalExpression(Params);
            return Strings.UCase(Convert.ToString(Arg));
        }


        private string EvalSpaces(string Params)
        {
            // new string throws ArgumentOutOfRangeException for a negative count. A result of 3
            // gives three spaces.
            var Arg = (int)EvalExpression(Params);
            const char Chr = ' ';
            return new string(Chr, Arg);
        }
    }
}
