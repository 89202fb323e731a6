/*
 * Adapts strongly typed delegates that take five to eight inputs to the single untyped
 * IQueryCaller.Call entry point, so a dispatcher can invoke any of them the same way. Each proxy
 * stores one delegate, passed to its constructor and held in a readonly field. On Call it reads
 * positional slots from QueryParams, casts slot i to input type A(i+1), and invokes the delegate.
 * It then packs the delegate's out values, its return value or nothing into a new QueryResult. In
 * the class names, the number after A counts the inputs, R with a number counts the out values,
 * and a bare R means one return value.
 */
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher
{
    internal static partial class QueryCallers
    {
        internal partial class ProxyForA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> : IQueryCaller
        {
            /// <summary>
            /// Reads slots 0 to 4 of aParams and casts them to A1 to A5 in that order, then passes
            /// four out locals. C# requires the delegate to assign every out argument before it
            /// returns normally, so p1 to p4 are always set when the QueryResult is built, in the
            /// same order the delegate wrote them.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out p1, out p2, out p3, out p4); return new QueryResult(p1, p2, p3, p4); }
        }

        /// <summary>
        /// Wraps a delegate with five inputs that reports five values through out parameters rather
        /// than a return value.
        /// </summary>
        internal class ProxyForA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> : IQueryCaller
        {
            /// <summary>
            /// Assigned only in the constructor and never replaced, so every Call on this instance
            /// reaches the same delegate.
            /// </summary>
            private readonly TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> fMethod;

            /// <summary>
            /// Stores the delegate as given. Call invokes it directly, so a null delegate shows up
            /// as a NullReferenceException on the first Call, not here.
            /// </summary>
            internal ProxyForA5_R5(TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Only slots 0 to 4 are read, so any extra entries in aParams are ignored. A slot
            /// holding a value of the wrong type makes its cast throw before the delegate runs.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out p1, out p2, out p3, out p4, out p5); return new QueryResult(p1, p2, p3, p4, p5); }
        }

        /// <summary>
        /// Same pattern as the other five-input proxies, widened to six out values.
        /// </summary>
        internal class ProxyForA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> : IQueryCaller
        {
            /// <summary>
            /// The delegate type fixes both the input types and the out types, so the casts in Call
            /// are checked against A1 to A5 at run time.
            /// </summary>
            private readonly TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> fMethod;

            internal ProxyForA5_R6(TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// If the delegate throws, the exception passes straight out of Call and no QueryResult
            /// is created. The partially set out locals are discarded.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; R6 p6; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out p1, out p2, out p3, out p4, out p5, out p6); return new QueryResult(p1, p2, p3, p4, p5, p6); }
        }

        /// <summary>
        /// Five inputs, seven out values, all returned in one QueryResult.
        /// </summary>
        internal class ProxyForA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
        {
            private readonly TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> fMethod;

            internal ProxyForA5_R7(TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Example: with aParams holding x0 to x4, this runs fMethod(x0, x1, x2, x3, x4, out p1
            /// … out p7) and returns QueryResult(p1 … p7).
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; R6 p6; R7 p7; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out p1, out p2, out p3, out p4, out p5, out p6, out p7); return new QueryResult(p1, p2, p3, p4, p5, p6, p7); }
        }

        /// <summary>
        /// Five inputs, eight out values. This is the widest output shape in these proxies.
        /// </summary>
        internal class ProxyForA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
        {
            private readonly TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

            internal ProxyForA5_R8(TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// The eight out locals are declared without initial values; the out contract makes the
            /// delegate fill them before QueryResult reads them.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; R6 p6; R7 p7; R8 p8; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out p1, out p2, out p3, out p4, out p5, out p6, out p7, out p8); return new QueryResult(p1, p2, p3, p4, p5, p6, p7, p8); }
        }

        /// <summary>
        /// Wraps a five-input delegate that hands back its single value as a return value instead
        /// of through an out parameter.
        /// </summary>
        internal class ProxyForA5_R<A1, A2, A3, A4, A5, R> : IQueryCaller
        {
            private readonly TFuncA5_R<A1, A2, A3, A4, A5, R> fMethod;

            internal ProxyForA5_R(TFuncA5_R<A1, A2, A3, A4, A5, R> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// The return value goes straight into a one-value QueryResult, so no locals are
            /// needed. Compare the R1 proxies, which produce one value through an out parameter.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { return new QueryResult(fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4])); }
        }

        /// <summary>
        /// Wraps a six-input delegate that produces no values.
        /// </summary>
        internal class ProxyForA6_R0<A1, A2, A3, A4, A5, A6> : IQueryCaller
        {
            private readonly TActionA6_R0<A1, A2, A3, A4, A5, A6> fMethod;

            internal ProxyForA6_R0(TActionA6_R0<A1, A2, A3, A4, A5, A6> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// After the delegate returns, an empty QueryResult is returned. Callers still get a
            /// result object, even for queries that yield nothing.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5]); return new QueryResult(); }
        }

        /// <summary>
        /// Six inputs, one out value.
        /// </summary>
        internal class ProxyForA6_R1<A1, A2, A3, A4, A5, A6, R1> : IQueryCaller
        {
            private readonly TActionA6_R1<A1, A2, A3, A4, A5, A6, R1> fMethod;

            internal ProxyForA6_R1(TActionA6_R1<A1, A2, A3, A4, A5, A6, R1> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Slot 5 is cast to A6. The single out value becomes the only entry passed to
            /// QueryResult.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out p1); return new QueryResult(p1); }
        }

        /// <summary>
        /// Six inputs, two out values.
        /// </summary>
        internal class ProxyForA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> : IQueryCaller
        {
            private readonly TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> fMethod;

            internal ProxyForA6_R2(TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Example: aParams [x0 … x5] leads to fMethod(x0 … x5, out p1, out p2) and then
            /// QueryResult(p1, p2). The input order and output order both follow the type-parameter
            /// order.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out p1, out p2); return new QueryResult(p1, p2); }
        }

        /// <summary>
        /// Six inputs, three out values.
        /// </summary>
        internal class ProxyForA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> : IQueryCaller
        {
            private readonly TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> fMethod;

            internal ProxyForA6_R3(TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// All six casts are evaluated left to right before the call, so a bad slot stops the
            /// call before any work in the delegate.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out p1, out p2, out p3); return new QueryResult(p1, p2, p3); }
        }

        /// <summary>
        /// Six inputs, four out values.
        /// </summary>
        internal class ProxyForA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> : IQueryCaller
        {
            private readonly TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> fMethod;

            internal ProxyForA6_R4(TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Outputs are passed to QueryResult in out-parameter order p1 to p4, so callers read
            /// them positionally in that order.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out p1, out p2, out p3, out p4); return new QueryResult(p1, p2, p3, p4); }
        }

        /// <summary>
        /// Six inputs, five out values.
        /// </summary>
        internal class ProxyForA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> : IQueryCaller
        {
            private readonly TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> fMethod;

            internal ProxyForA6_R5(TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out p1, out p2, out p3, out p4, out p5); return new QueryResult(p1, p2, p3, p4, p5); }
        }

        /// <summary>
        /// Six inputs, six out values.
        /// </summary>
        internal class ProxyForA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> : IQueryCaller
        {
            private readonly TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> fMethod;

            internal ProxyForA6_R6(TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Only slots 0 to 5 are consulted; the locals p1 to p6 live only for this one Call, so
            /// no state carries over between calls.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; R6 p6; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out p1, out p2, out p3, out p4, out p5, out p6); return new QueryResult(p1, p2, p3, p4, p5, p6); }
        }

        /// <summary>
        /// Six inputs, seven out values.
        /// </summary>
        internal class ProxyForA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
        {
            private readonly TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> fMethod;

            internal ProxyForA6_R7(TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; R6 p6; R7 p7; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out p1, out p2, out p3, out p4, out p5, out p6, out p7); return new QueryResult(p1, p2, p3, p4, p5, p6, p7); }
        }

        /// <summary>
        /// Six inputs, eight out values.
        /// </summary>
        internal class ProxyForA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
        {
            private readonly TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

            internal ProxyForA6_R8(TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; R6 p6; R7 p7; R8 p8; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out p1, out p2, out p3, out p4, out p5, out p6, out p7, out p8); return new QueryResult(p1, p2, p3, p4, p5, p6, p7, p8); }
        }

        /// <summary>
        /// Six inputs, one return value wrapped as a single-entry result.
        /// </summary>
        internal class ProxyForA6_R<A1, A2, A3, A4, A5, A6, R> : IQueryCaller
        {
            private readonly TFuncA6_R<A1, A2, A3, A4, A5, A6, R> fMethod;

            internal ProxyForA6_R(TFuncA6_R<A1, A2, A3, A4, A5, A6, R> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// The delegate's return value is the only thing stored in the result; nothing else
            /// from the call is captured.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { return new QueryResult(fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5])); }
        }

        /// <summary>
        /// Seven inputs and no outputs. Call runs the delegate and returns an empty QueryResult.
        /// </summary>
        internal class ProxyForA7_R0<A1, A2, A3, A4, A5, A6, A7> : IQueryCaller
        {
            private readonly TActionA7_R0<A1, A2, A3, A4, A5, A6, A7> fMethod;

            internal ProxyForA7_R0(TActionA7_R0<A1, A2, A3, A4, A5, A6, A7> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Slot 6 maps to A7. The empty QueryResult is built only after the delegate returns
            /// normally.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6]); return new QueryResult(); }
        }

        /// <summary>
        /// Seven inputs, one out value.
        /// </summary>
        internal class ProxyForA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> : IQueryCaller
        {
            private readonly TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> fMethod;

            internal ProxyForA7_R1(TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out p1); return new QueryResult(p1); }
        }

        /// <summary>
        /// Seven inputs, two out values.
        /// </summary>
        internal class ProxyForA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> : IQueryCaller
        {
            private readonly TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> fMethod;

            internal ProxyForA7_R2(TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Example: aParams [x0 … x6] leads to fMethod(x0 … x6, out p1, out p2) and then
            /// QueryResult(p1, p2).
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out p1, out p2); return new QueryResult(p1, p2); }
        }

        /// <summary>
        /// Seven inputs, three out values.
        /// </summary>
        internal class ProxyForA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> : IQueryCaller
        {
            private readonly TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> fMethod;

            internal ProxyForA7_R3(TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out p1, out p2, out p3); return new QueryResult(p1, p2, p3); }
        }

        /// <summary>
        /// Seven inputs, four out values.
        /// </summary>
        internal class ProxyForA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> : IQueryCaller
        {
            private readonly TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> fMethod;

            internal ProxyForA7_R4(TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out p1, out p2, out p3, out p4); return new QueryResult(p1, p2, p3, p4); }
        }

        /// <summary>
        /// Seven inputs, five out values.
        /// </summary>
        internal class ProxyForA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> : IQueryCaller
        {
            private readonly TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> fMethod;

            internal ProxyForA7_R5(TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out p1, out p2, out p3, out p4, out p5); return new QueryResult(p1, p2, p3, p4, p5); }
        }

        /// <summary>
        /// Seven inputs, six out values.
        /// </summary>
        internal class ProxyForA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> : IQueryCaller
        {
            private readonly TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> fMethod;

            internal ProxyForA7_R6(TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; R6 p6; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out p1, out p2, out p3, out p4, out p5, out p6); return new QueryResult(p1, p2, p3, p4, p5, p6); }
        }

        /// <summary>
        /// Seven inputs, seven out values.
        /// </summary>
        internal class ProxyForA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
        {
            private readonly TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> fMethod;

            internal ProxyForA7_R7(TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; R6 p6; R7 p7; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out p1, out p2, out p3, out p4, out p5, out p6, out p7); return new QueryResult(p1, p2, p3, p4, p5, p6, p7); }
        }

        /// <summary>
        /// Seven inputs, eight out values. Here the generic parameter list reaches fifteen types.
        /// </summary>
        internal class ProxyForA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
        {
            private readonly TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

            internal ProxyForA7_R8(TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Reads slots 0 to 6 and fills eight out locals. The QueryResult built from them holds
            /// the eight values in declaration order.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; R4 p4; R5 p5; R6 p6; R7 p7; R8 p8; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out p1, out p2, out p3, out p4, out p5, out p6, out p7, out p8); return new QueryResult(p1, p2, p3, p4, p5, p6, p7, p8); }
        }

        /// <summary>
        /// Seven inputs, one return value.
        /// </summary>
        internal class ProxyForA7_R<A1, A2, A3, A4, A5, A6, A7, R> : IQueryCaller
        {
            private readonly TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R> fMethod;

            internal ProxyForA7_R(TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// The return value goes directly into the QueryResult constructor, so the result holds
            /// exactly what the delegate returned.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { return new QueryResult(fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6])); }
        }

        /// <summary>
        /// Eight inputs and no outputs, the widest input shape here.
        /// </summary>
        internal class ProxyForA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> : IQueryCaller
        {
            private readonly TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> fMethod;

            internal ProxyForA8_R0(TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Slot 7 is the highest index read by any proxy in these classes. The call returns an
            /// empty QueryResult once the delegate completes.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7]); return new QueryResult(); }
        }

        /// <summary>
        /// Eight inputs, one out value.
        /// </summary>
        internal class ProxyForA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> : IQueryCaller
        {
            private readonly TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> fMethod;

            internal ProxyForA8_R1(TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Example: aParams [x0 … x7] leads to fMethod(x0 … x7, out p1) and then
            /// QueryResult(p1).
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out p1); return new QueryResult(p1); }
        }

        /// <summary>
        /// Eight inputs, two out values.
        /// </summary>
        internal class ProxyForA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> : IQueryCaller
        {
            private readonly TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> fMethod;

            internal ProxyForA8_R2(TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> aMethod) { fMethod = aMethod; }

            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out p1, out p2); return new QueryResult(p1, p2); }
        }

        /// <summary>
        /// Eight inputs, three out values.
        /// </summary>
        internal class ProxyForA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> : IQueryCaller
        {
            private readonly TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> fMethod;

            internal ProxyForA8_R3(TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> aMethod) { fMethod = aMethod; }

            /// <summary>
            /// Any exception from a cast or from the delegate leaves Call without building a
            /// result.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) { R1 p1; R2 p2; R3 p3; fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out p1, out p2, out p3); return new QueryResult(p1, p2, p3); }
        }

        internal partial class ProxyForA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> : IQueryCaller
        {
            /// <summary>
            /// Holds the eight-input, four-output delegate. It is assigned once, in the constructor
            /// below.
            /// </summary>
            private readonly TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> fMethod;

            /// <summary>
            /// Stores the delegate unchanged; the instance keeps this one delegate for its whole
            /// lifetime.
            /// </summary>
            internal ProxyForA8_R4(TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> aMethod) { fMethod = aMethod; }
        }
    }
}
