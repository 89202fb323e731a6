/*
 * Declares the delegate shapes that the MethodCaller and FunctionCaller factories wrap. They are
 * nested in WcfQueryCallers<TContext>, so TContext is fixed once per closed class and never
 * appears among their own type parameters. Every shape takes the context first, then inputs
 * a1..an, and then either returns one R, fills out parameters r1..rn, or returns nothing. The name
 * counts both sides: TActionA5_R2 has five inputs, two outputs and seven type parameters. These
 * are types only, and the factories choose among them by overload resolution.
 */
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.WcfServer
{
    public static partial class WcfQueryCallers<TContext>
    {
        #region Types Declaration

        #region Functions

        /// <summary>
        /// Every signature takes the context first, so one caller can bind any of these to the same
        /// per-call context; the suffix counts arguments after it, e.g. TFuncA3_R has three, and R
        /// is the single returned value.
        /// </summary>
        public delegate R TFuncA0_R<R>(TContext aContext);
        /// <summary>
        /// The arity is part of the name because C# cannot overload a delegate type on generic
        /// parameter count under a different shape; adding a thirteenth argument needs a new
        /// TFuncA13_R here.
        /// </summary>
        public delegate R TFuncA1_R<A1, R>(TContext aContext, A1 a1);
        /// <summary>
        /// Example: a method bool Find(TContext c, int id, string name) binds as TFuncA2_R&lt;int,
        /// string, bool&gt;. R goes last among the type arguments, and it cannot be void, so a
        /// method with no result needs an action shape instead.
        /// </summary>
        public delegate R TFuncA2_R<A1, A2, R>(TContext aContext, A1 a1, A2 a2);
        /// <summary>
        /// No type parameter is marked in or out, so one closed TFuncA3_R instance never converts
        /// to another. A method group still binds when its reference-type parameters are wider or
        /// its reference return is narrower.
        /// </summary>
        public delegate R TFuncA3_R<A1, A2, A3, R>(TContext aContext, A1 a1, A2 a2, A3 a3);
        public delegate R TFuncA4_R<A1, A2, A3, A4, R>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4);
        public delegate R TFuncA5_R<A1, A2, A3, A4, A5, R>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5);
        /// <summary>
        /// Every input in the TFunc shapes is a plain value parameter. A method that takes any
        /// input by ref, out or in does not bind to them.
        /// </summary>
        public delegate R TFuncA6_R<A1, A2, A3, A4, A5, A6, R>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6);
        public delegate R TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7);
        /// <summary>
        /// TFuncA8_R has nine type parameters, eight inputs plus R.
        /// </summary>
        public delegate R TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8);
        public delegate R TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9);
        public delegate R TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10);
        public delegate R TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11);
        /// <summary>
        /// The context adds one to every invoked signature, so TFuncA12_R takes thirteen arguments
        /// in all and has thirteen type parameters.
        /// </summary>
        public delegate R TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12);

        #endregion Functions

        #region Calls With 'out' Parameters

        /// <summary>
        /// These return several values through out parameters instead of a tuple; the name reads A
        /// for inputs and R for outputs, so TActionA1_R5 takes one argument and fills five results.
        /// </summary>
        public delegate void TActionA1_R5<A1, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        /// <summary>
        /// Every out parameter must be assigned by the target before it returns normally, so each
        /// result has a value even when the server has nothing to report.
        /// </summary>
        public delegate void TActionA1_R6<A1, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        /// <summary>
        /// Out types must match exactly. A method with out object r1 does not bind where R1 is
        /// string, because out parameters get no variance in method-group conversion.
        /// </summary>
        public delegate void TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        /// <summary>
        /// TActionA1_R8 has nine type parameters. It is the delegate taken by MethodCaller&lt;A1,
        /// R1, ..., R8&gt;.
        /// </summary>
        public delegate void TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        /// <summary>
        /// With one input only the five to eight result shapes are declared; a call with one input
        /// and fewer results has no signature here.
        /// </summary>
        public delegate void TActionA2_R1<A1, A2, R1>(TContext aContext, A1 a1, A2 a2, out R1 r1);
        /// <summary>
        /// Example: void Split(TContext c, string s, char sep, out string head, out string tail)
        /// binds as TActionA2_R2&lt;string, char, string, string&gt;. The first two type arguments
        /// are inputs and the last two are outputs.
        /// </summary>
        public delegate void TActionA2_R2<A1, A2, R1, R2>(TContext aContext, A1 a1, A2 a2, out R1 r1, out R2 r2);
        public delegate void TActionA2_R3<A1, A2, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA2_R4<A1, A2, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        /// <summary>
        /// Two inputs and five out results, for seven type parameters. Inputs stay plain value
        /// parameters here as well.
        /// </summary>
        public delegate void TActionA2_R5<A1, A2, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        /// <summary>
        /// Two inputs and eight out results. Ten type parameters, and the invoked signature has
        /// eleven parameters counting the context.
        /// </summary>
        public delegate void TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        /// <summary>
        /// The out parameters always follow all inputs, so a caller packing values positionally
        /// reads results starting at index A count plus one after the context.
        /// </summary>
        public delegate void TActionA3_R1<A1, A2, A3, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, out R1 r1);
        /// <summary>
        /// Three inputs with two out results. A method that declares its outputs in a different
        /// order binds only if the out types line up position by position.
        /// </summary>
        public delegate void TActionA3_R2<A1, A2, A3, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2);
        public delegate void TActionA3_R3<A1, A2, A3, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA3_R4<A1, A2, A3, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        /// <summary>
        /// Three inputs and five out results, for eight type parameters, the same count as
        /// TActionA8_R0.
        /// </summary>
        public delegate void TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        /// <summary>
        /// Three inputs and eight out results, eleven type parameters in all.
        /// </summary>
        public delegate void TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        /// <summary>
        /// Any combination up to eight inputs and eight results is covered from two inputs onward,
        /// e.g. TActionA4_R3 takes four arguments and fills three results.
        /// </summary>
        public delegate void TActionA4_R1<A1, A2, A3, A4, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1);
        /// <summary>
        /// Four inputs, two out results. Example: TActionA4_R2&lt;int, int, int, int, string,
        /// bool&gt; fills a string and then a bool.
        /// </summary>
        public delegate void TActionA4_R2<A1, A2, A3, A4, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2);
        public delegate void TActionA4_R3<A1, A2, A3, A4, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        /// <summary>
        /// Four inputs and five out results, for nine type parameters.
        /// </summary>
        public delegate void TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        /// <summary>
        /// Four inputs and eight out results, twelve type parameters, wrapped by the
        /// twelve-argument MethodCaller overload.
        /// </summary>
        public delegate void TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        /// <summary>
        /// The A5 row runs from one to eight outputs. The five-input shape with no output is
        /// TActionA5_R0 under the calls without result.
        /// </summary>
        public delegate void TActionA5_R1<A1, A2, A3, A4, A5, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1);
        public delegate void TActionA5_R2<A1, A2, A3, A4, A5, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2);
        public delegate void TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        /// <summary>
        /// Five inputs and five out results, ten type parameters.
        /// </summary>
        public delegate void TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        /// <summary>
        /// Five inputs and eight out results, thirteen type parameters.
        /// </summary>
        public delegate void TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        /// <summary>
        /// The six-input row follows the same order: context, a1..a6, then out r1 onward.
        /// </summary>
        public delegate void TActionA6_R1<A1, A2, A3, A4, A5, A6, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1);
        public delegate void TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2);
        public delegate void TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        /// <summary>
        /// Six inputs and six out results, twelve type parameters.
        /// </summary>
        public delegate void TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        /// <summary>
        /// Six inputs and eight out results, fourteen type parameters.
        /// </summary>
        public delegate void TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        /// <summary>
        /// The seven-input row. TActionA7_R1 takes nine arguments counting the context.
        /// </summary>
        public delegate void TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1);
        public delegate void TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2);
        public delegate void TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        /// <summary>
        /// TActionA7_R8 has fifteen type parameters. It is the largest shape that a MethodCaller
        /// factory wraps, which is why its factory is the only MethodCaller with that count.
        /// </summary>
        public delegate void TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        /// <summary>
        /// Generic parameter order matches the delegate parameter order: inputs A1..An first, then
        /// results R1..Rn; reordering them changes every binding site.
        /// </summary>
        public delegate void TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1);
        /// <summary>
        /// Eight inputs with two out results, ten type parameters.
        /// </summary>
        public delegate void TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2);
        public delegate void TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        /// <summary>
        /// Eight inputs and five out results, thirteen type parameters.
        /// </summary>
        public delegate void TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        /// <summary>
        /// Eight inputs and eight out results, sixteen type parameters and seventeen invoked
        /// parameters with the context.
        /// </summary>
        public delegate void TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        /// <summary>
        /// The largest out shape, TActionA9_R8, needs seventeen generic arguments plus the context.
        /// </summary>
        public delegate void TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1);
        /// <summary>
        /// The nine-input row mirrors the others, with the out results placed after a9.
        /// </summary>
        public delegate void TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2);
        public delegate void TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        /// <summary>
        /// Nine inputs and five out results, fourteen type parameters.
        /// </summary>
        public delegate void TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        #endregion Calls With 'out' Parameters

        #region Calls Without Result

        /// <summary>
        /// These return nothing; the single-input and zero-input shapes are absent, so the count
        /// starts at two.
        /// </summary>
        public delegate void TActionA2_R0<A1, A2>(TContext aContext, A1 a1, A2 a2);
        /// <summary>
        /// TActionA3_R0 differs from TFuncA3_R only by returning void. A method group that returns
        /// a value does not convert to it, although a lambda whose body is the call can discard the
        /// value.
        /// </summary>
        public delegate void TActionA3_R0<A1, A2, A3>(TContext aContext, A1 a1, A2 a2, A3 a3);
        /// <summary>
        /// Four inputs and no result. A method bound here needs exactly four value parameters after
        /// the context.
        /// </summary>
        public delegate void TActionA4_R0<A1, A2, A3, A4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4);
        public delegate void TActionA5_R0<A1, A2, A3, A4, A5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5);
        /// <summary>
        /// Six inputs and no result, six type parameters, all of them inputs.
        /// </summary>
        public delegate void TActionA6_R0<A1, A2, A3, A4, A5, A6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6);
        public delegate void TActionA7_R0<A1, A2, A3, A4, A5, A6, A7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7);
        /// <summary>
        /// TActionA8_R0 is the delegate that MethodCaller&lt;A1..A8&gt; wraps. All eight type
        /// parameters are inputs.
        /// </summary>
        public delegate void TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8);
        /// <summary>
        /// Nine inputs is the limit for calls without a result, while functions returning R go up
        /// to twelve.
        /// </summary>
        public delegate void TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9);

        #endregion Calls Without Result

        #endregion Types Declaration
    }
}
