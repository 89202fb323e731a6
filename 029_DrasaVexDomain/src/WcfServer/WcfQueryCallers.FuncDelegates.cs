/*
 * Declares generic delegate types nested in the partial WcfQueryCallers class, giving named
 * signatures for methods that take a fixed count of inputs and either hand back results through
 * out parameters or return one value. The TAction group pairs nine or eight inputs with a number
 * of out results, and the TFunc group pairs zero to twelve inputs with a single return value.
 * Nothing here runs: callers bind methods whose parameter lists match one of these types and then
 * invoke them.
 */
using DrasaVex.CoreLib;
using Csla;
using Csla.Configuration;

namespace DrasaVex.Domain.WcfServer
{
    /// <summary>
    /// Static Class for WCF Query Callers
    /// </summary>
    public static partial class WcfQueryCallers
    {
        #region Delegates
		#region T_Action 
		/// <summary>
		/// The A suffix counts inputs and the R suffix counts out results, so TActionA9_R8 takes a1
		/// through a9 by value and hands back r1 through r8. Any method bound to it must assign all
		/// eight outs before it returns, as C# requires of out parameters. The built-in Action and
		/// Func generics cannot have out parameters, so these shapes need their own types.
		/// </summary>
		public delegate void TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        public delegate void TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2);
        public delegate void TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1);
        /// <summary>
        /// With R0 there are no outputs, so this shape has the same signature as an Action with
        /// nine type arguments, yet it is a distinct type. A method group converts to either one,
        /// but an instance of one is not assignable to the other.
        /// </summary>
        public delegate void TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9);
        /// <summary>
        /// Eight-input shapes cover five to eight out results. The type parameters carry no in or
        /// out variance modifiers, so, for example, a TActionA8_R5 built over string is not
        /// convertible to one built over object.
        /// </summary>
        public delegate void TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        public delegate void TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
		#endregion
		#region T_Func  
		/// <summary>
		/// Each TFunc puts its result type R as the last type argument, the same order System.Func
		/// uses, and TFuncA12_R takes twelve inputs.
		/// </summary>
		public delegate R TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12);
        public delegate R TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11);
        public delegate R TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10);
        public delegate R TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9);
        public delegate R TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8);
        public delegate R TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7);
        public delegate R TFuncA6_R<A1, A2, A3, A4, A5, A6, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6);
        public delegate R TFuncA5_R<A1, A2, A3, A4, A5, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5);
        public delegate R TFuncA4_R<A1, A2, A3, A4, R>(A1 a1, A2 a2, A3 a3, A4 a4);
        public delegate R TFuncA3_R<A1, A2, A3, R>(A1 a1, A2 a2, A3 a3);
        public delegate R TFuncA2_R<A1, A2, R>(A1 a1, A2 a2);
        public delegate R TFuncA1_R<A1, R>(A1 a1);
        /// <summary>
        /// With zero inputs this shape only produces an R, so it is invoked with no arguments.
        /// </summary>
        public delegate R TFuncA0_R<R>();
		#endregion
		#endregion
	}
}
