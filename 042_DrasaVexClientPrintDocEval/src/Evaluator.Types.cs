/*
 * Declares the Evaluator's shared types: a delegate for looking up an operand's value, a property
 * that binds it to the class's GetValue method, and enums for evaluation mode, value type, user
 * kind, operand kind and condition mode.
 */
using System;

using System.Windows.Forms;
using Microsoft.VisualBasic;
using DrasaVex.Client.PrintDoc.Eval;
namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {
        /// <summary>
        /// A handler returns a bool and passes the looked-up value back through the ref Result
        /// argument.
        /// </summary>
        public delegate bool GetValueHandler(string Operand, ref object Result);
        /// <summary>
        /// Each read creates a new delegate bound to this instance's GetValue method.
        /// </summary>
        private GetValueHandler bt { get { return GetValue; } }

        [Flags()]
        public enum TModeEval
        {
            meControl = 0, meCalculate = 1,
        }

        [Flags()]
        public enum TSmVarType
        {
            /// <summary>
            /// Only this member has an explicit value; the following ones take 1 through 4 in
            /// order.
            /// </summary>
            svtCharacter = 0,
            svtNumeric,
            svtDate, 
            svtBoolean,
            svtNull
        }

        [Flags()]
        public enum TTypeUser
        {
            tuInspector = 0, tuBuhgalter,
        }

        //Тип операнда:
        [Flags()]
        public enum TClassOperand
        {
            coNull = 0, coExpression, coConstant, coVariable, coCell, coCallFunction
        }

        //Режим вычисления условия:
        [Flags()]
        public enum TModeCondition
        {
            mcForSelect = 0, mcForExecute,
        }
    }
}
