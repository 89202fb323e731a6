/*
 * Declares generic delegate shapes, nested in the static partial class QueryCallers, that type
 * callable targets by how many arguments they take and how many results they give back. The
 * TAction families with an _R1 to _R8 suffix return void and hand every result back through out
 * parameters. The _R0 family returns nothing, and the TFunc family returns one value. Type
 * parameters list the inputs first (A1, A2, ...) and then the outputs (R1, R2, ...), in the same
 * order as the parameters, so the name gives the arity. No state is held and no call order
 * applies.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher
{
    internal static partial class QueryCallers
    {
        #region QueryCaller declare

        /// <summary>
        /// The one-result family covers one to nine inputs plus twelve. Because these are nested
        /// and internal, code outside QueryCallers writes them as QueryCallers.TActionA1_R1&lt;A1,
        /// R1&gt;, and they are not visible outside the declaring assembly unless internals are
        /// exposed to another one. System.Action and System.Func have no out parameters, so they
        /// cannot describe any of these signatures.
        /// </summary>
        internal delegate void TActionA1_R1<A1, R1>(A1 a1, out R1 r1);
        /// <summary>
        /// Worked example: TActionA2_R1&lt;int, string, bool&gt; fits a method void M(int a1,
        /// string a2, out bool r1). The target must assign r1 on every path that returns normally,
        /// because C# requires out parameters to be definitely assigned, while the caller may pass
        /// an uninitialised variable. A lambda for this shape marks its third parameter out and
        /// assigns it, for example r1 = a1 &gt; 0.
        /// </summary>
        internal delegate void TActionA2_R1<A1, A2, R1>(A1 a1, A2 a2, out R1 r1);
        internal delegate void TActionA3_R1<A1, A2, A3, R1>(A1 a1, A2 a2, A3 a3, out R1 r1);
        internal delegate void TActionA4_R1<A1, A2, A3, A4, R1>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1);
        /// <summary>
        /// Each out-parameter type here is fixed by its generic argument, so the caller's variable
        /// must have exactly type R1. It cannot be a base type, since out arguments must match the
        /// parameter type exactly.
        /// </summary>
        internal delegate void TActionA5_R1<A1, A2, A3, A4, A5, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1);
        internal delegate void TActionA6_R1<A1, A2, A3, A4, A5, A6, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1);
        internal delegate void TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1);
        internal delegate void TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8,  out R1 r1);
        internal delegate void TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1);
        /// <summary>
        /// After nine inputs this family goes straight to twelve. No ten- or eleven-input
        /// one-result shape is declared, so a target of that arity fits none of these delegates.
        /// </summary>
        internal delegate void TActionA12_R1<A1, A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1);
        /// <summary>
        /// The two-result family has the same input counts as the one-result family: one to nine,
        /// then twelve. Async methods and async lambdas cannot declare out parameters, so no shape
        /// with an _R1 to _R8 suffix can wrap an async target directly.
        /// </summary>
        internal delegate void TActionA1_R2<A1, R1,R2>(A1 a1, out R1 r1, out R2 r2);
        internal delegate void TActionA2_R2<A1, A2, R1,R2>(A1 a1, A2 a2, out R1 r1, out R2 r2);
        internal delegate void TActionA3_R2<A1, A2, A3, R1, R2>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2);
        internal delegate void TActionA4_R2<A1, A2, A3, A4,R1,R2>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2);
        internal delegate void TActionA5_R2<A1, A2, A3, A4, A5, R1,R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2);
        internal delegate void TActionA6_R2<A1, A2, A3, A4, A5, A6, R1,R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2);
        internal delegate void TActionA7_R2<A1, A2,A3,A4,A5,A6,A7,R1,R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5,A6 a6, A7 a7, out R1 r1, out R2 r2);
        internal delegate void TActionA8_R2<A1, A2,A3,A4,A5,A6,A7,A8, R1,R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2);
        internal delegate void TActionA9_R2<A1, A2,A3,A4,A5,A6,A7,A8,A9,R1,R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2);
        /// <summary>
        /// With twelve inputs and two outputs this delegate has fourteen type parameters. Every one
        /// must be supplied explicitly when the type is named, because a delegate type name gets no
        /// type inference; inference only happens when a method group or lambda is converted to it.
        /// </summary>
        internal delegate void TActionA12_R2<A1, A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,R1,R2>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2);
        
        /// <summary>
        /// The three-result family keeps the same one-to-nine-plus-twelve input pattern. Its out
        /// parameters r1, r2 and r3 must each be assigned before the target returns normally. If
        /// the target throws, the caller's variables keep whatever they held before, because
        /// nothing is written back.
        /// </summary>
        internal delegate void TActionA1_R3<A1, R1, R2, R3>(A1 a1, out R1 r1, out R2 r2, out R3 r3);
        internal delegate void TActionA2_R3<A1, A2, R1, R2, R3>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3);
        internal delegate void TActionA3_R3<A1, A2, A3, R1, R2, R3>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3);
        internal delegate void TActionA4_R3<A1, A2, A3, A4, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3);
        internal delegate void TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3);
        internal delegate void TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3);
        internal delegate void TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3);
        internal delegate void TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3);
        internal delegate void TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3);
        internal delegate void TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3);
        
        /// <summary>
        /// From four results onward each family gains an eleven-input shape. If several targets are
        /// combined into one multicast delegate of any out-result shape, every target runs in
        /// order, and the caller sees the out values written by the last one.
        /// </summary>
        internal delegate void TActionA1_R4<A1, R1, R2, R3, R4>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        internal delegate void TActionA2_R4<A1, A2, R1, R2, R3, R4>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        internal delegate void TActionA3_R4<A1, A2, A3, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        internal delegate void TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        internal delegate void TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        internal delegate void TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        internal delegate void TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        internal delegate void TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        internal delegate void TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4);                                                                 
        /// <summary>
        /// This eleven-input shape exists only in the four- to eight-result families. The one-,
        /// two- and three-result families, the _R0 family and the TFunc family have no TActionA11
        /// counterpart, while TFunc declares its own eleven-input shape.
        /// </summary>
        internal delegate void TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        /// <summary>
        /// The twelve-input, four-result shape carries sixteen type parameters and sixteen value
        /// parameters. A target with this signature is bound by writing all four out variables at
        /// the call site.
        /// </summary>
        internal delegate void TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4);
        
        /// <summary>
        /// The five-result family has one to nine inputs plus eleven and twelve, the same as the
        /// four-result family.
        /// </summary>
        internal delegate void TActionA1_R5<A1, R1, R2, R3, R4, R5>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        internal delegate void TActionA2_R5<A1, A2, R1, R2, R3, R4, R5>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        internal delegate void TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        internal delegate void TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        internal delegate void TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        internal delegate void TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        internal delegate void TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        internal delegate void TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        internal delegate void TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        /// <summary>
        /// Eleven inputs plus five outputs gives sixteen parameters. Argument order matters,
        /// because the delegate binds by position: A1 to A11 first, then R1 to R5.
        /// </summary>
        internal delegate void TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);
        internal delegate void TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);

        /// <summary>
        /// The six-result family follows the same input set: one to nine, eleven and twelve.
        /// </summary>
        internal delegate void TActionA1_R6<A1, R1, R2, R3, R4, R5, R6>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);
        internal delegate void TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);

        /// <summary>
        /// The seven-result family keeps the same input set. Seven out variables per call also
        /// means seven locals must be declared at each call site, unless out var declarations are
        /// used inline.
        /// </summary>
        internal delegate void TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);
        internal delegate void TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);

        /// <summary>
        /// The eight-result family is the widest group of out-result shapes, with one to nine,
        /// eleven and twelve inputs.
        /// </summary>
        internal delegate void TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        internal delegate void TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        internal delegate void TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        internal delegate void TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        internal delegate void TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        internal delegate void TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        internal delegate void TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        internal delegate void TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        internal delegate void TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        internal delegate void TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);
        /// <summary>
        /// The largest shape in the file has twelve inputs and eight outputs: twenty type
        /// parameters and twenty value parameters.
        /// </summary>
        internal delegate void TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

        /// <summary>
        /// The no-result family takes one to nine inputs or twelve, and it has no zero-input
        /// member. Although TActionA2_R0&lt;int, string&gt; has the same signature as
        /// System.Action&lt;int, string&gt;, the two delegate types cannot be assigned to each
        /// other. A lambda or method group, however, converts to either one.
        /// </summary>
        internal delegate void TActionA1_R0<A1>(A1 a1);
        internal delegate void TActionA2_R0<A1, A2>(A1 a1 ,A2 a2);
        internal delegate void TActionA3_R0<A1, A2, A3>(A1 a1, A2 a2, A3 a3);
        internal delegate void TActionA4_R0<A1, A2, A3, A4>(A1 a1, A2 a2, A3 a3, A4 a4);
        internal delegate void TActionA5_R0<A1, A2, A3, A4, A5>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5);
        internal delegate void TActionA6_R0<A1, A2, A3, A4, A5, A6>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6);
        internal delegate void TActionA7_R0<A1, A2, A3, A4, A5, A6, A7>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7);
        internal delegate void TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8);
        internal delegate void TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9);
        /// <summary>
        /// The twelve-input no-result shape has no ten- or eleven-input neighbour, so the _R0
        /// family skips from nine inputs to twelve.
        /// </summary>
        internal delegate void TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12);

        /// <summary>
        /// The value-returning family is the only one that covers every input count from zero to
        /// twelve. TFuncA0_R is also the only zero-argument shape in the file. For a multicast
        /// TFunc, the caller receives only the last target's return value.
        /// </summary>
        internal delegate R TFuncA0_R<R>();
        /// <summary>
        /// None of these type parameters is declared in or out, so every delegate here is
        /// invariant. For example, a TFuncA1_R&lt;string, string&gt; value cannot be assigned to a
        /// TFuncA1_R&lt;string, object&gt; variable, even though a method group returning string
        /// converts to either.
        /// </summary>
        internal delegate R TFuncA1_R<A1, R>(A1 a1);
        internal delegate R TFuncA2_R<A1, A2, R>(A1 a1, A2 a2);
        internal delegate R TFuncA3_R<A1,A2,A3,R>(A1 a1, A2 a2, A3 a3);
        /// <summary>
        /// Because R is a plain return value, an async target fits this family by returning a Task,
        /// with R as that task type.
        /// </summary>
        internal delegate R TFuncA4_R<A1,A2,A3,A4,R>(A1 a1, A2 a2, A3 a3, A4 a4);
        internal delegate R TFuncA5_R<A1,A2,A3,A4,A5,R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5);
        internal delegate R TFuncA6_R<A1,A2,A3,A4,A5,A6,R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6);
        internal delegate R TFuncA7_R<A1,A2,A3,A4,A5,A6,A7,R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7);
        internal delegate R TFuncA8_R<A1,A2,A3,A4,A5,A6,A7,A8,R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8);
        internal delegate R TFuncA9_R<A1,A2,A3,A4,A5,A6,A7,A8,A9,R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9);
        /// <summary>
        /// TFuncA10_R is the only ten-input shape declared in the file; no TAction family has an
        /// A10 member.
        /// </summary>
        internal delegate R TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10);
        internal delegate R TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11);
        /// <summary>
        /// This is the widest TFunc shape: twelve inputs plus a return type, thirteen type
        /// parameters in all.
        /// </summary>
        internal delegate R TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12);

        #endregion
    }
}
