/*
 * Wraps strongly typed methods that take up to twelve inputs into one uniform caller that takes
 * and returns plain object arrays. The delegate types fix each method shape by input count and
 * out-parameter count. Each proxy class holds one such delegate, and its IWcfQueryCaller.Call
 * casts each array element, by position, to the matching input type, invokes the delegate, and
 * packs the results in order into a new array. The proxies here cover twelve inputs with six,
 * seven or eight out values, plus one that wraps a value-returning TFuncA12_R delegate. A proxy
 * keeps no state beyond the delegate set in its constructor, so Call may be invoked any number of
 * times in any order.
 */
namespace DrasaVex.Domain.WcfServer
{
    public static partial class WcfQueryCallers
    {
        /// <summary>
        /// Delegate names encode the shape: the number after A counts the input parameters and the
        /// number after R counts the out parameters, so TActionA2_R3 takes a1 and a2 and yields r1,
        /// r2 and r3. Generic arguments list the input types first and the result types after, in
        /// the same order as the parameters. Every delegate returns void, so results come back only
        /// through out.
        /// </summary>
        public delegate void TActionA0_R0();
        /// <summary>
        /// With no inputs, this shape reads several values in one call. C# makes the target assign
        /// each out parameter before it returns normally, so callers can read r1 without
        /// initializing it first.
        /// </summary>
        public delegate void TActionA0_R1<R1>(out R1 r1);
        public delegate void TActionA0_R2<R1, R2>(out R1 r1, out R2 r2);
        public delegate void TActionA0_R3<R1, R2, R3>(out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA0_R4<R1, R2, R3, R4>(out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA0_R5<R1, R2, R3, R4, R5>(out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA0_R6<R1, R2, R3, R4, R5, R6>(out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA0_R7<R1, R2, R3, R4, R5, R6, R7>(out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8>(out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        /// <summary>
        /// From here on, each group repeats the R0 to R8 series with one more leading input. An
        /// input's position in the parameter list matches its generic argument's position, which is
        /// the order the proxies below rely on when they cast array elements.
        /// </summary>
        public delegate void TActionA1_R0<A1>(A1 a1);
        public delegate void TActionA1_R1<A1, R1>(A1 a1, out R1 r1);
        public delegate void TActionA1_R2<A1, R1, R2>(A1 a1, out R1 r1, out R2 r2);
        public delegate void TActionA1_R3<A1, R1, R2, R3>(A1 a1, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA1_R4<A1, R1, R2, R3, R4>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA1_R5<A1, R1, R2, R3, R4, R5>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA1_R6<A1, R1, R2, R3, R4, R5, R6>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        public delegate void TActionA2_R0<A1, A2>(A1 a1, A2 a2);
        public delegate void TActionA2_R1<A1, A2, R1>(A1 a1, A2 a2, out R1 r1);
        public delegate void TActionA2_R2<A1, A2, R1, R2>(A1 a1, A2 a2, out R1 r1, out R2 r2);
        public delegate void TActionA2_R3<A1, A2, R1, R2, R3>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA2_R4<A1, A2, R1, R2, R3, R4>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA2_R5<A1, A2, R1, R2, R3, R4, R5>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        public delegate void TActionA3_R0<A1, A2, A3>(A1 a1, A2 a2, A3 a3);
        public delegate void TActionA3_R1<A1, A2, A3, R1>(A1 a1, A2 a2, A3 a3, out R1 r1);
        public delegate void TActionA3_R2<A1, A2, A3, R1, R2>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2);
        public delegate void TActionA3_R3<A1, A2, A3, R1, R2, R3>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA3_R4<A1, A2, A3, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        public delegate void TActionA4_R0<A1, A2, A3, A4>(A1 a1, A2 a2, A3 a3, A4 a4);
        public delegate void TActionA4_R1<A1, A2, A3, A4, R1>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1);
        public delegate void TActionA4_R2<A1, A2, A3, A4, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2);
        public delegate void TActionA4_R3<A1, A2, A3, A4, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        public delegate void TActionA5_R0<A1, A2, A3, A4, A5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5);
        public delegate void TActionA5_R1<A1, A2, A3, A4, A5, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1);
        public delegate void TActionA5_R2<A1, A2, A3, A4, A5, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2);
        public delegate void TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        public delegate void TActionA6_R0<A1, A2, A3, A4, A5, A6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6);
        public delegate void TActionA6_R1<A1, A2, A3, A4, A5, A6, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1);
        public delegate void TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2);
        public delegate void TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        public delegate void TActionA7_R0<A1, A2, A3, A4, A5, A6, A7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7);
        public delegate void TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1);
        public delegate void TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2);
        public delegate void TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        /// <summary>
        /// The eight-input group declares shapes with zero to four out parameters.
        /// </summary>
        public delegate void TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8);
        public delegate void TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1);
        public delegate void TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2);
        public delegate void TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10);
        public delegate void TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1);
        public delegate void TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2);
        public delegate void TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        public delegate void TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11);
        public delegate void TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1);
        public delegate void TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2);
        public delegate void TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        /// <summary>
        /// The twelve-input delegates take a1 to a12 and, from R1 up, that many out values.
        /// TActionA12_R6, R7 and R8 are the shapes wrapped by the proxies that follow.
        /// </summary>
        public delegate void TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12);
        public delegate void TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1);
        public delegate void TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2);
        public delegate void TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3);
        public delegate void TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        public delegate void TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        public delegate void TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        public delegate void TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        public delegate void TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        /// <summary>
        /// Adapts a TActionA12_R6 delegate to IWcfQueryCaller: a twelve-element object array
        /// becomes typed arguments, and the six out values become a six-element object array.
        /// Example: with A1 = int and R1 = string, Call(new object[]{ 5, ... }) unboxes 5 into a1
        /// and returns an array whose element 0 is the string the delegate wrote to r1.
        /// </summary>
        public class ProxyForA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>
            : IWcfQueryCaller
        {
            /// <summary>
            /// This is the proxy's only state. It is readonly, so the wrapped target cannot be
            /// replaced after construction and one proxy always forwards to the same method.
            /// </summary>
            private readonly TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>
                fMethod;
            /// <summary>
            /// aMethod is stored as given. If it is null, construction still succeeds and the
            /// NullReferenceException surfaces on the first Call.
            /// </summary>
            public ProxyForA12_R6(
                TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>
                aMethod)
            {
                fMethod = aMethod;
            }
            /// <summary>
            /// Explicit interface implementation, so Call is reachable only through an
            /// IWcfQueryCaller reference, not on the proxy type itself. aParams must hold at least
            /// twelve elements: a shorter array throws IndexOutOfRangeException at the first
            /// missing index, and elements past index 11 are ignored.
            /// </summary>
            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                // These locals need no initial value because out arguments are definitely assigned
                // once fMethod returns normally. If the delegate throws, the exception leaves Call
                // and no array is built.
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                // Each cast is by position: aParams[k] becomes the input of type A(k+1). A
                // reference-typed element of the wrong type throws InvalidCastException. For a
                // value-type input the element must be a boxed value of exactly that type, so a
                // boxed int passed where A3 is long fails, and a null element throws
                // NullReferenceException.
                fMethod(
                    (A1)aParams[0],(A2)aParams[1],(A3)aParams[2],(A4)aParams[3],(A5)aParams[4],(A6)aParams[5],(A7)aParams[6],(A8)aParams[7],(A9)aParams[8],(A10)aParams[9],(A11)aParams[10],(A12)aParams[11],
                    out r1,out r2,out r3,out r4,out r5,out r6);
                // Results are packed in out-parameter order, r1 at index 0 through r6 at index 5.
                // Value-type results are boxed, and a null written to a reference-type out stays
                // null in the array.
                return new object[6]{r1,r2,r3,r4,r5,r6};
            }
        }
        /// <summary>
        /// Same adapter as ProxyForA12_R6 but for a TActionA12_R7 delegate, so Call returns seven
        /// values instead of six. The input side, twelve positional casts from aParams, is
        /// identical.
        /// </summary>
        public class ProxyForA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>
            : IWcfQueryCaller
        {
            /// <summary>
            /// Set once by the constructor and read by every Call; nothing else in the proxy
            /// changes between calls.
            /// </summary>
            private readonly TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6,
                    R7>
                fMethod;
            /// <summary>
            /// aMethod is kept without checks. A mismatch between the delegate's signature and the
            /// class's generic arguments is caught by the compiler here rather than at Call time.
            /// </summary>
            public ProxyForA12_R7(
                TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>
                aMethod)
            {
                fMethod = aMethod;
            }
            /// <summary>
            /// Trace for seven results: a twelve-element aParams goes in, a1 to a12 are cast from
            /// indices 0 to 11, the delegate fills r1 to r7, and the caller gets a seven-element
            /// array in which index i holds r(i+1).
            /// </summary>
            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                // One local per out parameter, typed by R1 to R7, so no boxing happens until the
                // array is built.
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                R7 r7;
                // Arguments are evaluated left to right, so when several elements are bad the
                // exception reports the lowest index. In that case the delegate is never called.
                fMethod(
                    (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11],
                    out r1,out r2,out r3,out r4,out r5,out r6,out r7);
                // The array size is fixed at seven to match the out count, so callers can index
                // the results without checking Length.
                return new object[7]{r1,r2,r3,r4,r5,r6,r7};
            }
        }
        /// <summary>
        /// Adapter for the eight-out shape, the widest in this file. It follows the same cast,
        /// invoke and pack sequence as the six- and seven-result proxies.
        /// </summary>
        public class ProxyForA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>
            : IWcfQueryCaller
        {
            /// <summary>
            /// Kept readonly, so a proxy created for one method stays bound to it; calling a
            /// different method needs a new proxy.
            /// </summary>
            private readonly TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6,
                    R7, R8>
                fMethod;
            /// <summary>
            /// The generic arguments here must match those of the class exactly, since the field's
            /// delegate type is built from them. Constructors get no type inference, so callers
            /// spell out all twenty type arguments.
            /// </summary>
            public ProxyForA12_R8(
                TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>
                aMethod)
            {
                fMethod = aMethod;
            }
            /// <summary>
            /// Returns eight values per call. If the delegate throws, none of r1 to r8 reach the
            /// caller, not even those it assigned before throwing, because the locals are copied
            /// only after a normal return.
            /// </summary>
            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                R7 r7;
                R8 r8;
                // The first twelve elements feed a1 to a12 and the out slots follow, matching
                // TActionA12_R8's parameter order.
                fMethod(
                    (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11],
                    out r1,out r2,out r3,out r4,out r5,out r6,out r7,out r8);
                // Example: a delegate that writes 1 through 8 to r1 to r8, all typed int, yields
                // an array of eight boxed ints holding 1 to 8 in that order.
                return new object[8]{r1,r2,r3,r4,r5,r6,r7,r8};
            }
        }
        /// <summary>
        /// Wraps a value-returning delegate instead of one with out parameters. The single return
        /// value becomes the sole element of the result array, so callers read results from an
        /// object array the same way for both kinds of proxy.
        /// </summary>
        public class ProxyForA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>
            : IWcfQueryCaller
        {
            /// <summary>
            /// The call in Call shows that TFuncA12_R takes twelve inputs and returns an R.
            /// </summary>
            private readonly TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>
                fMethod;
            /// <summary>
            /// Same construction rule as the out-based proxies: the delegate is stored as given,
            /// and its generic arguments are spelled out in full.
            /// </summary>
            public ProxyForA12_R(
                TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>
                aMethod)
            {
                fMethod = aMethod;
            }
            /// <summary>
            /// Input handling matches the other proxies: twelve positional casts from aParams, with
            /// the same exceptions for short arrays, wrong types, or nulls unboxed to value types.
            /// </summary>
            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R r;
                // The result comes from the call's return value rather than an out parameter. r
                // exists only to be boxed into the array.
                r = fMethod(
                    (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11]);
                // Always a one-element array, even when R is itself an array or collection. A
                // returned array therefore arrives nested at index 0 rather than spread across the
                // result.
                return new object[1]{r};
            }
        }
    }
}
