/*
 * Applies a single operator of the print-document expression language to operand values that were
 * evaluated elsewhere, and returns the result as a boxed object. ExecuteOperation first turns
 * decimal operands into double. It then classifies both operands with SmVarType and picks a branch
 * by the operator text, and inside that branch by the pair of operand kinds. The operands are
 * dynamic, so each arithmetic or comparison expression binds at run time to the CLR types that
 * actually arrive. Null mostly stands in for the empty or zero value of the other operand's kind.
 * Incompatible pairs and unknown operators are passed to DoError, and the method returns whatever
 * Result holds at that point. Text is converted through the Lib2 helpers ToBoolean, ToString,
 * DateToText, SmToFloat and SmIsNumeric.
 */
using System;

namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        /// <summary>
        /// Applies one operator to two already evaluated operands and returns the result as object.
        /// Dispatch is by the operator text first and by the pair of operand kinds from SmVarType
        /// second. Any pair that no branch lists falls through to DoError, so adding a new
        /// mixed-type rule means adding an explicit branch in every operator that should accept it.
        /// </summary>
        private object ExecuteOperation(dynamic LeftValue, string Operation, dynamic RightValue)
        {
            // Result starts as null and only the branch that matches assigns it. Every path that
            // only calls DoError therefore returns null if DoError comes back. The single
            // exception is the "/" branch, which presets Result to 0 first. Callers that test for
            // null after an error rely on this starting value.
            object Result = null;
            // Decimals are taken as doubles, like the constants they meet; dynamic has no
            // operator between decimal and double.
            if (LeftValue is decimal) LeftValue = (double)LeftValue;
            // After this step, two former decimals are added, compared or divided as doubles, so
            // binary rounding applies. For example, 0.1m + 0.2m ends up as the double
            // 0.30000000000000004 rather than exactly 0.3. Equality tests between such values
            // compare these rounded doubles.
            if (RightValue is decimal) RightValue = (double)RightValue;
            // Both kinds are taken after the decimal conversion, so SmVarType sees the double and
            // never the original decimal. Every branch below tests only these two kinds, never the
            // raw CLR types. A value whose kind SmVarType reports differently will follow a
            // different branch even when its CLR type is the same.
            TSmVarType LeftVarType = SmVarType(LeftValue);
            // The right kind is read even for the unary "НЕ", because that operator takes its only
            // operand from the right side.
            TSmVarType RightVarType = SmVarType(RightValue);

            // The operator is matched with C# string equality, which is exact and ordinal. A
            // lower-case "не", or "НЕ" with surrounding spaces, matches no branch and reaches the
            // final error. The checks run in order, so the first operator text that matches wins.
            if (Operation == "НЕ")
            {
                // "НЕ" is unary and takes its operand from the right. The caller passes null on
                // the left, so any other left operand is reported as an error, and evaluation then
                // still goes on to the right operand.
                if (LeftVarType != TSmVarType.svtNull) DoError("У операции \"НЕ\" не может быть операнда слева.", "ExecuteOperation()");

                // Only the right kind decides the outcome here. The left operand has already been
                // checked above and plays no further part, so the result is the same whether or
                // not that error was reported.
                switch (RightVarType)
                {
                    // A boolean is negated as it is, with no conversion.
                    case TSmVarType.svtBoolean:
                        // With RightValue typed as dynamic, the "!" binds at run time to boolean
                        // negation and produces a bool.
                        Result = !RightValue;
                        break;
                    // Text and numeric operands share a single body through the stacked case
                    // labels, so both go through ToBoolean.
                    case TSmVarType.svtCharacter:
                    case TSmVarType.svtNumeric:
                        // Text and numeric operands are first converted to boolean by ToBoolean
                        // and then negated. Boolean operands are negated directly.
                        Result = !RENBERIO.SysLib.Lib2._Lib2.ToBoolean(RightValue);
                        // Whatever ToBoolean returns for the text or number is inverted here. The
                        // truth of a value such as "0" or 0 therefore depends entirely on
                        // ToBoolean.
                        break;
                    // Null counts as false here, so "НЕ" applied to null is true.
                    case TSmVarType.svtNull:
                        // This result is set even when the left-operand error above was reported,
                        // so "НЕ" applied to null still returns true afterwards.
                        Result = true;
                        break;
                    // Kinds with no case above, such as a date, arrive here. After DoError, Result
                    // keeps the null it started with.
                    default:
                        DoError("Операцию \"НЕ\" можно применить только к логическому операнду (применяется НЕ " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
                        break;
                }
            }
            else if (Operation == "И")
            {
                // Null combined with null stays null. Null combined with a boolean gives false,
                // the same result as treating null as false.
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = null;
                else if ((LeftVarType == TSmVarType.svtBoolean) && (RightVarType == TSmVarType.svtBoolean))
                    Result = LeftValue && RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtBoolean))
                    Result = false;
                else if ((LeftVarType == TSmVarType.svtBoolean) && (RightVarType == TSmVarType.svtNull))
                    Result = false;
                else
                    DoError("Несовместимые операнды для операции \"И\" (применяется " + GetTypeName(LeftVarType) + " И " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == "ИЛИ")
            {
                // For "ИЛИ", null beside a boolean yields that boolean unchanged. This is the same
                // as treating null as false.
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = null;
                else if ((LeftVarType == TSmVarType.svtBoolean) && (RightVarType == TSmVarType.svtBoolean))
                    Result = LeftValue || RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtBoolean))
                    Result = RightValue;
                else if ((LeftVarType == TSmVarType.svtBoolean) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue;
                else
                    DoError("Несовместимые операнды для операции \"ИЛИ\" (применяется " + GetTypeName(LeftVarType) + " ИЛИ " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == "+")
            {
                // Null is the identity for addition: with any single non-null number, text or
                // date, the other operand is returned as it is. Text plus text concatenates. Text
                // combined with a number or a date concatenates the value after converting it
                // through ToString or DateToText, so "Итого " + 5 gives "Итого 5".
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = null;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue + RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtCharacter))
                    Result = LeftValue + RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtCharacter))
                    Result = RightValue;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue + RENBERIO.SysLib.Lib2._Lib2.ToString(RightValue);
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue + RENBERIO.SysLib.Lib2._Lib2.DateToText(RightValue);
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtCharacter))
                    Result = RENBERIO.SysLib.Lib2._Lib2.ToString(LeftValue) + RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtCharacter))
                    Result = RENBERIO.SysLib.Lib2._Lib2.DateToText(LeftValue) + RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNumeric))
                {
                    // Date plus number shifts the date by that many days, fractions included: a
                    // date plus 1.5 lands 36 hours later. The cast to double takes the numeric
                    // operand as the day count.
                    DateTime DateValue = (DateTime)LeftValue;
                    // DateTime.AddDays accepts a fractional count and rounds it to the nearest
                    // millisecond. Starting from 01.01 at 00:00, adding 0.25 gives 01.01 at 06:00,
                    // and adding -1 gives the previous day. A result outside the DateTime range
                    // makes AddDays throw ArgumentOutOfRangeException, and that exception is not
                    // caught here.
                    Result = DateValue.AddDays((double)RightValue);
                }
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtDate))
                {
                    // Addition is symmetric here: number plus date gives the same date shift as
                    // date plus number.
                    DateTime DateValue = (DateTime)RightValue;
                    // This mirrors the branch above with the operands swapped, so 2 + 10.03 and
                    // 10.03 + 2 both give 12.03.
                    Result = DateValue.AddDays((double)LeftValue);
                }
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtDate))
                    Result = RightValue;
                else
                    DoError("Несовместимые операнды для операции \"+\" (применяется " + GetTypeName(LeftVarType) + " + " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == "-")
            {
                // For subtraction, null acts as zero on either side: null - 5 gives -5 through the
                // unary minus, and 5 - null gives 5. Text on one side of a number is converted
                // with SmToFloat before subtracting. Text minus text has no branch and goes to
                // DoError, even though "+" accepts two texts. When both operands are dates, the
                // dynamic "-" binds to DateTime subtraction and yields a TimeSpan, not a number.
                // For example, 10.03 - 08.03 is a two-day TimeSpan rather than the number 2.
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = null;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue - RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = -RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNumeric))
                    Result = RENBERIO.SysLib.Lib2._Lib2.SmToFloat(LeftValue) - RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtCharacter))
                    Result = LeftValue - RENBERIO.SysLib.Lib2._Lib2.SmToFloat(RightValue);
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue - RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNumeric))
                {
                    // Subtracting a number from a date moves the date back by that many days, for
                    // example 10.03 minus 2 gives 08.03.
                    DateTime DateValue = (DateTime)LeftValue;
                    // The count is negated before AddDays, so a negative number moves the date
                    // forward: a date minus -1 is the next day. A date minus 0.5 is twelve hours
                    // earlier.
                    Result = DateValue.AddDays(-(double)RightValue);
                }
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtDate))
                    Result = -RightValue;
                else
                    DoError("Несовместимые операнды для операции \"-\" (применяется " + GetTypeName(LeftVarType) + " - " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == "*")
            {
                // "*" accepts only numbers and null. Unlike "-", it does not convert text, so "3"
                // * 2 goes to DoError. Here null acts as zero rather than as the identity used by
                // "+". A null beside a number yields the int 0, so null * 2.5 returns int 0 while
                // 1.0 * 2.5 returns the double 2.5.
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = null;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue * RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = 0;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNull))
                    Result = 0;
                else
                    DoError("Несовместимые операнды для операции \"*\" (применяется " + GetTypeName(LeftVarType) + " * " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == "/")
            {
                // Result is preset to 0 so that this operator returns zero, not null, whenever one
                // of the error branches below runs and DoError returns instead of stopping
                // evaluation.
                Result = 0;
                // The null check has to come before the zero check. The divisor is compared with 0
                // before its kind is tested, so the order of these checks matters whenever a
                // branch is added or moved.
                if (RightVarType == TSmVarType.svtNull)
                    DoError("Деление на Null.", "ExecuteOperation()");
                else if (RightValue == 0)
                    DoError("Деление на ноль.", "ExecuteOperation()");
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue / RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = 0;
                else
                    DoError("Несовместимые операнды для операции \"/\" (применяется " + GetTypeName(LeftVarType) + " / " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == "=")
            {
                // For equality, null stands for the zero of the other operand's kind: 0 against
                // numbers and "" against text. Two nulls are equal.
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = true;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue == RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = 0 == RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue == 0;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtCharacter))
                    Result = LeftValue == RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtCharacter))
                    Result = "" == RightValue;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue == "";
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNumeric))
                {
                    // Text that SmIsNumeric rejects is never equal to a number. It is not
                    // converted, so "abc" = 0 is false.
                    if (RENBERIO.SysLib.Lib2._Lib2.SmIsNumeric(LeftValue))
                        Result = RENBERIO.SysLib.Lib2._Lib2.SmToFloat(LeftValue) == RightValue;
                    else
                        Result = false;
                }
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtCharacter))
                {
                    // This is the mirror of the text-on-the-left branch. The number is compared
                    // with the converted text only when SmIsNumeric accepts the text, so 5 = "abc"
                    // is false and no conversion is attempted.
                    if (RENBERIO.SysLib.Lib2._Lib2.SmIsNumeric(RightValue))
                        Result = LeftValue == RENBERIO.SysLib.Lib2._Lib2.SmToFloat(RightValue);
                    else
                        Result = false;
                }
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue == RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue == RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue == RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue == RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue == RightValue;
                else
                    DoError("Несовместимые операнды для операции \"=\" (применяется " + GetTypeName(LeftVarType) + " = " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if ((Operation == "<>") || (Operation == "!="))
            {
                // Unlike the "=" branch, the text and number branches here call SmToFloat with no
                // SmIsNumeric check first. A maintainer keeping both operators in step should
                // compare the two branches.
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = false;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue != RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = 0 != RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue != 0;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtCharacter))
                    Result = LeftValue != RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtCharacter))
                    Result = "" != RightValue;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue != "";
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNumeric))
                    Result = RENBERIO.SysLib.Lib2._Lib2.SmToFloat(LeftValue) != RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtCharacter))
                    Result = LeftValue != RENBERIO.SysLib.Lib2._Lib2.SmToFloat(RightValue);
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue != RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue != RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue != RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue != RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue != RightValue;
                else
                    DoError("Несовместимые операнды для операции \"" + Operation + "\" (применяется " + GetTypeName(LeftVarType) + " " + Operation + " " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == ">")
            {
                // Ordering comparisons treat null as 0 for numbers and as "" for text. Two nulls
                // are never greater or less, but they do satisfy ">=" and "<=".
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = false;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue > RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = 0 > RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue > 0;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtCharacter))
                    Result = BadCompareStrings(LeftValue, ">", RightValue);
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtCharacter))
                    Result = BadCompareStrings("", ">", RightValue);
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNull))
                    Result = BadCompareStrings(LeftValue, ">", "");
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNumeric))
                    Result = RENBERIO.SysLib.Lib2._Lib2.SmToFloat(LeftValue) > RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtCharacter))
                    Result = LeftValue > RENBERIO.SysLib.Lib2._Lib2.SmToFloat(RightValue);
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue > RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue > RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue > RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue > RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue > RightValue;
                else
                    DoError("Несовместимые операнды для операции \">\" (применяется " + GetTypeName(LeftVarType) + " > " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == "<")
            {
                // "<" repeats the ">" branch one for one with the comparison reversed, so a change
                // to one usually needs the same change in the other. Null against a number
                // compares with 0: null < 5 is true and null < -5 is false. For text pairs, the
                // operator string "<" is passed on to BadCompareStrings, which performs the
                // comparison.
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = false;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue < RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = 0 < RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue < 0;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtCharacter))
                    Result = BadCompareStrings(LeftValue, "<", RightValue);
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtCharacter))
                    Result = BadCompareStrings("", "<", RightValue);
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNull))
                    Result = BadCompareStrings(LeftValue, "<", "");
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNumeric))
                    Result = RENBERIO.SysLib.Lib2._Lib2.SmToFloat(LeftValue) < RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtCharacter))
                    Result = LeftValue < RENBERIO.SysLib.Lib2._Lib2.SmToFloat(RightValue);
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue < RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue < RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue < RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue < RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue < RightValue;
                else
                    DoError("Несовместимые операнды для операции \"<\" (применяется " + GetTypeName(LeftVarType) + " < " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == ">=")
            {
                // Two nulls count as equal here, so ">=" and "<=" return true, matching "=".
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = true;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue >= RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = 0 >= RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue >= 0;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtCharacter))
                    Result = BadCompareStrings(LeftValue, ">=", RightValue);
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtCharacter))
                    Result = BadCompareStrings("", ">=", RightValue);
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNull))
                    Result = BadCompareStrings(LeftValue, ">=", "");
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNumeric))
                    Result = RENBERIO.SysLib.Lib2._Lib2.SmToFloat(LeftValue) >= RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtCharacter))
                    Result = LeftValue >= RENBERIO.SysLib.Lib2._Lib2.SmToFloat(RightValue);
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue >= RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue >= RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue >= RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue >= RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue >= RightValue;
                else
                    DoError("Несовместимые операнды для операции \">=\" (применяется " + GetTypeName(LeftVarType) + " >= " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else if (Operation == "<=")
            {
                // "<=" follows the same null rules as "<" but includes equality. null <= -1
                // becomes 0 <= -1, which is false, and 3 <= null becomes 3 <= 0, which is also
                // false. Null against text is compared as "" through BadCompareStrings, and two
                // nulls give true.
                if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNull))
                    Result = true;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue <= RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtNumeric))
                    Result = 0 <= RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue <= 0;
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtCharacter))
                    Result = BadCompareStrings(LeftValue, "<=", RightValue);
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtCharacter))
                    Result = BadCompareStrings("", "<=", RightValue);
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNull))
                    Result = BadCompareStrings(LeftValue, "<=", "");
                else if ((LeftVarType == TSmVarType.svtCharacter) && (RightVarType == TSmVarType.svtNumeric))
                    Result = RENBERIO.SysLib.Lib2._Lib2.SmToFloat(LeftValue) <= RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtCharacter))
                    Result = LeftValue <= RENBERIO.SysLib.Lib2._Lib2.SmToFloat(RightValue);
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue <= RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNumeric))
                    Result = LeftValue <= RightValue;
                else if ((LeftVarType == TSmVarType.svtNumeric) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue <= RightValue;
                else if ((LeftVarType == TSmVarType.svtDate) && (RightVarType == TSmVarType.svtNull))
                    Result = LeftValue <= RightValue;
                else if ((LeftVarType == TSmVarType.svtNull) && (RightVarType == TSmVarType.svtDate))
                    Result = LeftValue <= RightValue;
                else
                    DoError("Несовместимые операнды для операции \"<=\" (применяется " + GetTypeName(LeftVarType) + " <= " + GetTypeName(RightVarType) + ").", "ExecuteOperation()");
            }
            else
            {
                // Any operator text not listed above ends up here and returns null unless DoError
                // stops evaluation.
                DoError("Неправильная операция.", "ExecuteOperation()");
            }

            // The object returned can be a bool, a double, an int 0 from "*" or "/", a string, a
            // DateTime, a TimeSpan, or null, depending on the branch taken. A caller that checks
            // the exact CLR type, or feeds the value into another ExecuteOperation call, will see
            // that kind again through SmVarType.
            return Result;
        }
    }
}
