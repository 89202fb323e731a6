/*
 * Implements three built-in functions of the expression language: an emptiness test, a test for a
 * lone x mark, and a counted loop. Each one evaluates its argument text with EvalExpression (the
 * loop body uses EvalStatement) and turns the dynamic result into its own return value. The loop
 * registers its counter in Variables before the body runs and deletes it after the loop ends, so
 * the body can read the counter by name.
 */
using System;

namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        /// <summary>
        /// Returns true when the value is null or equals the zero or default of its type, and false
        /// for any type without a branch. For example, "" or 0 gives true, while "a" or 5 gives
        /// false.
        /// </summary>
        private Object EvalEmpty(string Expression)
        {
            Object retValue;
            dynamic V;
            TypeCode Code;

            V = EvalExpression(Expression);

            if (V == null)
            {
                retValue = true;
            }
            else
            {
                // Switching on TypeCode rather than on the runtime type lets all integer kinds,
                // Single and Decimal share one comparison with zero.
                Code = System.Type.GetTypeCode(V.GetType());

                switch (Code)
                {
                    case TypeCode.String:
                        {
                            retValue = V == "";
                            break;
                        }
                    case TypeCode.Double:
                        {
                            retValue = V == 0d;
                            break;
                        }
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Decimal:
                        {
                            retValue = V == 0;
                            break;
                        }
                    case TypeCode.DateTime:
                        {
                            // default(DateTime) is DateTime.MinValue, so only that exact moment
                            // counts as empty.
                            retValue = V == default(DateTime);
                            break;
                        }
                    case TypeCode.Boolean:
                        {
                            retValue = V == false;
                            break;
                        }
                    case TypeCode.Char:
                        {
                            // A Char compared with a space character, not with '\0'.
                            retValue = V == ' ';
                            break;
                        }
                    case TypeCode.Empty:
                        {
                            retValue = true;
                            break;
                        }
                    default:
                        {
                            retValue = false;
                            break;
                        }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns 1 only for a string that becomes a single x, Latin or Cyrillic in either case,
        /// once it is trimmed and its hyphens are removed. Any other value, including non-strings,
        /// returns 0.
        /// </summary>
        private byte EvalEsliX(string Expression)
        {
            byte retValue = 0;
            dynamic V;
            string s;

            V = EvalExpression(Expression);

            if (V != null && System.Type.GetTypeCode(V.GetType()) == TypeCode.String)
            {
                s = Microsoft.VisualBasic.Strings.Trim(V);
                // A start of 1 and a count of -1 remove every hyphen. Trimming happens first, so
                // "-x-" gives "x" and returns 1, but "- x -" leaves " x " and returns 0.
                s = Microsoft.VisualBasic.Strings.Replace(s, "-", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                if (s == "x" || s == "х" || s == "X" || s == "Х")
                {
                    retValue = 1;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns the result of the last body evaluation, or null when the body never runs.
        /// </summary>
        private Object EvalFor(string Params)
        {
            Object retValue = null;
            string VarName;
            string S1;
            string S2;
            string Unused;
            string Expression2;
            int B1;
            int B2;
            int i;

            // Razbor splits the text at the markers in turn, giving the counter name, the start
            // bound, the end bound and the remaining body.
            Razbor(Params, out VarName, out Unused, out Expression2, "от:");
            Razbor(Expression2, out S1, out Unused, out Expression2, "до:");
            Razbor(Expression2, out S2, out Unused, out Expression2, ":");

            if (VarName == "")
            {
                DoError("В функции \"Для(\" отсутствует 1-ый параметр", "");
            }

            if (S1 == "")
            {
                DoError("В функции \"Для(\" отсутствует 2-ой параметр", "");
            }

            if (S2 == "")
            {
                DoError("В функции \"Для(\" отсутствует 3-ий параметр", "");
            }

            if (Expression2 == "")
            {
                DoError("В функции \"Для(\" отсутствует 4-ый параметр", "");
            }

            // Both bounds are evaluated once, cast to int and used inclusively. A range from 1 to
            // 3 runs the body three times, with the counter at 1, 2 and 3, and a start above the
            // end runs it zero times.
            B1 = (int)EvalExpression(S1);
            B2 = (int)EvalExpression(S2);

            // The counter is declared with a null value so that SetVariable has an entry to update
            // on each pass.
            Variables.AddVariable(VarName, null);

            for (i = B1; i <= B2; i++)
            {
                Variables.SetVariable(VarName, i);

                retValue = EvalStatement(Expression2);
            }

            // The counter is removed after the loop, so its name is not visible to later
            // expressions.
            Variables.DelVariable(VarName);

            return retValue;
        }
    }
}
