/*
 * Evaluates one expression string for the document evaluator, which may be an operand, a bracketed
 * statement or a binary or unary operation. Razbor splits the text into a left part, an operator
 * and a right part. The operator then selects evaluation, assignment or ExecuteOperation. Operands
 * are classified by GetClassOperand and sent to the constant, variable, cell, function-call or
 * nested-expression evaluators. The Ex variants also carry a flag and an out-value so that an
 * object found through a variable can reach the caller apart from the plain result.
 */
using System;
using Microsoft.VisualBasic;
using RENBERIO.SysLib;

namespace DrasaVex.Client.PrintDoc.Eval
{
    /// <summary>
    /// Класс вычислителя(калькулятора) выражений
    /// </summary>
    public partial class Evaluator
    {
        /// <summary>
        /// Same parsing as EvalExpression, but it reports object-valued operands through rIsObject
        /// and rResult. Only assignment (":=" or a resolved "?=") does work beyond evaluating the
        /// right operand; every other operator makes the method return null. ExecuteOperation is
        /// never called here.
        /// </summary>
        private object EvalExpressionEx(dynamic s, ref bool rIsObject, ref object rResult)
        {
            object i;
            dynamic @as;
            bool by;

            String @do = s; //выражение (или операнд)

            int @if = @do.Length; //длинна

            // A whole expression wrapped in square brackets is unwrapped, e.g. "[A:=1]" becomes
            // "A:=1". Unlike EvalExpression, no flag is kept for it.
            if ((@if >= 2) && ("[" == (Strings.Mid(@do,1,1)).ToString()) && ("]" == (Strings.Mid(@do, @if, 1)).ToString()))
            {
                @do = (Strings.Mid(@do, 2, @if - 2)).ToString();
            }

            String in_, is_, on;

            // Razbor fills the left operand, the operator and the right operand; the last argument
            // is passed as null.
            Razbor(@do, out in_, out is_, out on, null);

            //если нет оператора то уберем лишние скобки

            bool is_statement = false;

            // With no operator and no right part, the whole text is taken as the right operand. If
            // it is fully parenthesised, e.g. "(X+1)", the outer parentheses are dropped and the
            // inner text goes to EvalStatement.
            if ((is_ == "") && (on == ""))
            {
                on = in_;
                in_ = "";

                int or = on.Length; //длинна

                if ((or >= 2) && ("(" == (Strings.Mid(on, 1, 1)).ToString()) && (")" == (Strings.Mid(on, or, 1)).ToString()))
                {
                    on = (Strings.Mid(on, 2, or - 2)).ToString();
                    is_statement = true;
                }
            }

            in_ = (Strings.Trim(in_)).ToString();
            on = (Strings.Trim(on)).ToString();

            // rIsObject is reset on every call. rResult is only written when an object was
            // actually produced, so callers must check the flag first.
            rIsObject = false;
            @as = null;

            if (is_statement)
            {
                i = EvalStatement(on);
            }
            else if (is_ == "")
            {
                by = false;

                i = EvalOperandEx(on, ref by, ref @as);

                if (by)
                {
                    rIsObject = by;
                    rResult = @as;
                }
            }
            else
            {
                // "?=" becomes assignment when the variable "_Вычисление" converts to true, and
                // comparison ("=") otherwise.
                if ("?=" == is_)
                {
                    if (System.Convert.ToBoolean(Variables.GetVariable("_Вычисление", true)))
                    {
                        is_ = ":=";
                    }
                    else
                    {
                        is_ = "=";
                    }
                }

                by = false;

                i = EvalOperandEx(on, ref by, ref @as);

                // An object from the right side is stored as is. Otherwise the plain result i is
                // stored, so the assigned value and the return value match.
                if (":=" == is_)
                {
                    if (by)
                    {
                        rIsObject = by;
                        rResult = @as;
                    }
                    else
                    {
                        @as = i;
                    }
                    
                    // Only variables and document cells can be targets. Any other left side raises
                    // DoError with the message text.
                    TClassOperand on_ = GetClassOperand(in_);

                    if (on_ == TClassOperand.coVariable)
                    {
                        Variables.SetVariable(in_, @as);
                    }
                    else if (on_ == TClassOperand.coCell)
                    {
                        WriteToCell(in_, @as);
                    }
                    else
                    {
                        DoError("Присваивать можно только переменным или ячейкам документа", "");
                    }
                }
                else
                {
                    i = null;
                }
            }

            return i;
        }

        /// <summary>
        /// Evaluates an expression and returns its value, applying ExecuteOperation for
        /// non-assignment operators. When the text was wrapped in square brackets, a false result
        /// adds a message built from the left operand, operator and right operand.
        /// </summary>
        private dynamic EvalExpression(dynamic s)
        {
            dynamic i = null;

            String @as, by, @do, @if;

            TClassOperand in_;
            int is_;
            bool on;

            bool or = false;

            @as = s; //выражение (или операнд)

            is_ = @as.Length; //длинна

            if ((is_ >= 2) && ("[" == (Strings.Mid(@as,1,1)).ToString()) && ("]" == (Strings.Mid(@as,is_,1)).ToString()))
            {
                @as = (Strings.Mid(@as, 2, is_ - 2)).ToString();
                // Remembers that the expression was bracketed; this flag later turns a false
                // result into a message.
                or = true;
            }

            Razbor(@as, out by, out @do, out @if, null);

            //если нет оператора то уберем лишние скобки

            on = false;

            if ((@do == "") && (@if == ""))
            {
                @if = by;
                by = "";

                is_ = @if.Length; //длинна

                if ((is_ >= 2) && ("(" == (Strings.Mid(@if, 1, 1)).ToString()) && (")" == (Strings.Mid(@if, is_, 1)).ToString()))
                {
                    @if = (Strings.Mid(@if, 2, is_ - 2)).ToString();
                    on = true;
                }
            }

            by = (Strings.Trim(by)).ToString();
            @if = (Strings.Trim(@if)).ToString();

            // A stripped parenthesised expression is evaluated as a statement, a lone operand by
            // EvalOperand, and anything else as an operation. The right operand is evaluated first
            // in every branch with an operator.
            if (on)
            {
                i = EvalStatement(@if);
            }
            else if (@do == "")
            {
                i = EvalOperand(@if);
            }
            else
            {
                if ("?=" == @do)
                {
                    if (System.Convert.ToBoolean(Variables.GetVariable("_Вычисление", true)))
                    {
                        @do = ":=";
                    }
                    else
                    {
                        @do = "=";
                    }
                }

                i = EvalOperand(@if);

                if (":=" == @do)
                {
                    in_ = GetClassOperand(by);

                    if (in_ == TClassOperand.coVariable)
                    {
                        Variables.SetVariable(by, i);
                    }
                    else if (in_ == TClassOperand.coCell)
                    {
                        WriteToCell(by, i);
                    }
                    else
                    {
                        DoError("Присваивать можно только переменным или ячейкам документа", "EvalExpression()");
                    }
                }
                else
                {
                    dynamic wy;

                    // For "+", "-" and "НЕ", an empty left part means unary use and passes null as
                    // the left value. For other operators an empty left part still goes through
                    // EvalOperand.
                    if ((@do == "+") || (@do == "-") || (@do == "НЕ"))
                    {
                        if (by == "")
                        {
                            wy = null;
                        }
                        else
                        {
                            wy = EvalOperand(by);
                        }
                    }
                    else
                    {
                        wy = EvalOperand(by);
                    }

                    // ExecuteOperation receives the left value, the operator and the right value
                    // in that order. Assignment never reaches here.
                    i = ExecuteOperation(wy, @do, i);

                    if (or)
                    {
                        // A null result skips the check. Otherwise the dynamic value must support
                        // "!", e.g. "[A=B]" giving false adds a message at level 0.
                        if (i != null)
                        {
                            if (!i)
                            {
                                AddMess(CreateMess(by, @do, @if), 0);
                            }
                        }
                    }
                }
            }

            return i;
        }


        /// <summary>
        /// Dispatches one operand by its class. Only the variable branch can set rIsObject and
        /// rResult; expressions, constants, cells and function calls return a plain value and leave
        /// rResult untouched.
        /// </summary>
        private object EvalOperandEx(string Operand, ref bool rIsObject, ref object rResult)
        {
            object i, s;

            TClassOperand @as = GetClassOperand(Operand);

            rIsObject = false;

            TClassOperand by = @as;

            switch (by)
            {
                case Evaluator.TClassOperand.coExpression:
                    {
                        i = EvalExpression(Operand);
                        break;
                    }
                case Evaluator.TClassOperand.coConstant:
                    {
                        i = EvalConstant(Operand);
                        break;
                    }
                case Evaluator.TClassOperand.coVariable:
                    {
                        s = null;
                        i = EvalVariableEx(Operand, ref rIsObject, ref s);

                        if (rIsObject)
                        {
                            rResult = s;
                        }

                        break;
                    }
                case Evaluator.TClassOperand.coCell:
                    {
                        i = EvalCell(Operand);
                        break;
                    }
                case Evaluator.TClassOperand.coCallFunction:
                    {
                        i = EvalCallFunction(Operand);
                        break;
                    }
                default:
                    {
                        // An operand class not listed here evaluates to null without raising an
                        // error.
                        i = null;
                        break;
                    }
            }

            return i;
        }

        /// <summary>
        /// Plain counterpart of EvalOperandEx; variables go through EvalVariable, so object values
        /// are not separated from plain ones.
        /// </summary>
        private object EvalOperand(string Operand)
        {
            object i;

            TClassOperand s = GetClassOperand(Operand);

            TClassOperand @as = s;

            switch (@as)
            {
                case Evaluator.TClassOperand.coExpression:
                    {
                        i = EvalExpression(Operand);
                        break;
                    }
                case Evaluator.TClassOperand.coConstant:
                    {
                        i = EvalConstant(Operand);
                        break;
                    }
                case Evaluator.TClassOperand.coVariable:
                    {
                        i = EvalVariable(Operand);
                        break;
                    }
                case Evaluator.TClassOperand.coCell:
                    {
                        i = EvalCell(Operand);
                        break;
                    }
                case Evaluator.TClassOperand.coCallFunction:
                    {
                        i = EvalCallFunction(Operand);
                        break;
                    }
                default:
                    {
                        i = null;
                        break;
                    }
            }

            return i;
        }

        /// <summary>
        /// Looks up the variable first. A non-null value is returned directly with rIsObject false.
        /// Otherwise s, starting as null, is passed by reference to bt when bt is set, and the
        /// result is classified with IsObject.
        /// </summary>
        private object EvalVariableEx(string Operand, ref bool rIsObject, ref dynamic rResult)
        {
            object i;
            dynamic s = null;
            rResult = Variables.GetVariable(Operand, false);

            if (rResult == null)
            {
                if (bt != null)
                {
                    bt.Invoke(Operand, ref s);
                }

                rIsObject = RENBERIO.SysLib.Lib2._Lib2.IsObject(s);

                // For an object the method returns null and only rResult carries the value. For a
                // non-object the same value is placed in both.
                if (rIsObject)
                {
                    rResult = s;
                    i = null;
                }
                else
                {
                    rResult = s;
                    i = rResult;
                }
            }
            else
            {
                rIsObject = false;
                i = rResult;
            }

            return i;
        }

        private object EvalVariable(string Operand)
        {
            // Starts as an empty string, so an unknown variable with bt unset yields "" rather
            // than null.
            object i = string.Empty;
            dynamic s = Variables.GetVariable(Operand, false);

            if (s == null)
            {
                if (bt != null)
                {
                    // i is passed by reference, so whatever bt leaves in it becomes the result,
                    // including null.
                    bt.Invoke(Operand, ref i);
                }
            }
            else
            {
                i = s;
            }
            
            return i;
        }

        /// <summary>
        /// Tries the constant forms in a fixed order: quoted string, then date, then number. A text
        /// accepted by IsString is never parsed as a number.
        /// </summary>
        private object EvalConstant(string Operand)
        {
            object i;
            if (IsString(Operand))
            {
                // Drops the first and last character, e.g. "\"abc\"" gives abc.
                i = (Strings.Mid(Operand, 2, Operand.Length - 2)).ToString(); //убираем кавычки
            }
            else if (IsDate(Operand))
            {
                i = RENBERIO.SysLib.Lib2._Lib2.SmToDate(Operand);
            }
            else if (Information.IsNumeric(Operand))
            {
                i = Convert.ToDouble(Operand);
            }
            else
            {
                // An unrecognised constant is reported through DoError and evaluates to null if
                // DoError returns.
                DoError("Не удалось опознать константу", "EvalConstant()");
                i = null;
            }

            return i;
        }
    }
}
