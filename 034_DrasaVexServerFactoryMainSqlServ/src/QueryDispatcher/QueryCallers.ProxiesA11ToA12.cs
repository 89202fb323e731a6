/*
 * Adapts strongly typed methods with many inputs and several out results to one untyped calling
 * shape, IQueryCaller.Call, which takes a positional QueryParams and returns a QueryResult. The
 * delegate types describe each shape as a void method whose ordinary inputs come first and whose
 * out parameters follow. The proxy classes hold the delegate they call in a readonly field and
 * keep nothing else between calls. On Call, a proxy reads parameters by zero-based position, casts
 * each to its generic type, invokes the delegate, and packs the out values into a new QueryResult
 * in declaration order. The caller must supply params whose count and runtime types match the
 * generic arguments the proxy was built with.
 */
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher;

internal static partial class QueryCallers {
#pragma warning disable S2436

    /// <summary>
    /// Names encode the shape: the number after A is how many ordinary inputs there are, the number
    /// after R how many trailing out parameters, so this one takes nothing and yields nothing.
    /// </summary>
    internal delegate void TActionA0_R0();

    /// <summary>
    /// With zero inputs, all data leaves through out parameters; a method bound here must assign r1
    /// on every path that returns normally, as C# requires for out.
    /// </summary>
    internal delegate void TActionA0_R1<R1>(out R1 r1);

    internal delegate void TActionA0_R2<R1, R2>(out R1 r1, out R2 r2);

    /// <summary>
    /// Outs are positional, so a method bound here must put its first result in r1, its second in
    /// r2 and its third in r3.
    /// </summary>
    internal delegate void TActionA0_R3<R1, R2, R3>(out R1 r1, out R2 r2, out R3 r3);

    internal delegate void TActionA0_R4<R1, R2, R3, R4>(out R1 r1, out R2 r2, out R3 r3, out R4 r4);

    internal delegate void TActionA0_R5<R1, R2, R3, R4, R5>(out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);

    /// <summary>
    /// Six outs in order r1 to r6; only the parameter position, not the name, decides which result
    /// is which.
    /// </summary>
    internal delegate void TActionA0_R6<R1, R2, R3, R4, R5, R6>(out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5,
        out R6 r6
    );

    internal delegate void TActionA0_R7<R1, R2, R3, R4, R5, R6, R7>(out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5,
        out R6 r6, out R7 r7
    );

    /// <summary>
    /// Eight outs is the widest zero-input shape declared here, matching the eight-result proxies
    /// further down.
    /// </summary>
    internal delegate void TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8>(out R1 r1, out R2 r2, out R3 r3, out R4 r4,
        out R5 r5, out R6 r6, out R7 r7, out R8 r8
    );

    /// <summary>
    /// The ten-input group puts a1 to a10 first and outs last, so a proxy can pass positions 0 to 9
    /// of its params in one run before its out locals.
    /// </summary>
    internal delegate void TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(
        A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10
    );

    /// <summary>
    /// One out after ten inputs; in a call such as (x, ..., out R1 r), the out is always the last
    /// argument.
    /// </summary>
    internal delegate void TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5,
        A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1
    );

    internal delegate void TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(A1 a1, A2 a2, A3 a3, A4 a4,
        A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2
    );

    internal delegate void TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(A1 a1, A2 a2, A3 a3,
        A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3
    );

    internal delegate void TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(A1 a1, A2 a2, A3 a3,
        A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4
    );

    /// <summary>
    /// R5 adds five trailing outs; the generic list always names all input types before any result
    /// types.
    /// </summary>
    internal delegate void TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(
        A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
        out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5
    );

    internal delegate void TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(
        A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
        out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6
    );

    internal delegate void TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(
        A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
        out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7
    );

    /// <summary>
    /// Eight outs after ten inputs, giving eighteen generic parameters, which is the reason the
    /// analyzer rule S2436 is switched off around these declarations.
    /// </summary>
    internal delegate void TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(
        A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
        out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8
    );
    /// <summary>
    /// The eleven-input group: ProxyForA11_R1 to ProxyForA11_R3 below bind to the R1 to R3 variants
    /// declared here.
    /// </summary>
    internal delegate void TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(
        A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
        A11 a11
    );

    internal delegate void TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(
        A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
        A11 a11, out R1 r1
    );

    internal delegate void TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(
        A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
        A11 a11, out R1 r1, out R2 r2
    );

    /// <summary>
    /// Three outs after eleven inputs; ProxyForA11_R3 maps them to QueryResult positions 0, 1 and
    /// 2.
    /// </summary>
    internal delegate void TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(
        A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
        A11 a11, out R1 r1, out R2 r2, out R3 r3
    );

#pragma warning restore

    internal partial class ProxyForA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> : IQueryCaller {
        /// <summary>
        /// Reads positions 0 through 10 only; any entries after the eleventh are ignored, and fewer
        /// than eleven entries cannot satisfy the call.
        /// </summary>
        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // Each cast converts from object to a type parameter: a null slot for a non-nullable
            // value type throws NullReferenceException, a mismatched runtime type throws
            // InvalidCastException, and the ! only silences the nullable warning.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!, (A11)aParams[10]!
            );
            // There are no out values, so an empty QueryResult reports completion with nothing to
            // return.
            return new QueryResult();
        }
    }

    /// <summary>
    /// Wraps an eleven-input method with one out result; aMethod from the primary constructor is
    /// stored once and reused on every Call.
    /// </summary>
    internal class ProxyForA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(
        TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> aMethod) : IQueryCaller {
        private readonly TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // Arguments are evaluated and cast left to right before the invocation, so a bad slot
            // throws before the wrapped method runs.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!, (A11)aParams[10]!,
                out R1? lR1
            );
            // lR1 is definitely assigned here because the out contract forces the target to set
            // it; a default value set by the target is passed on like any other.
            return new QueryResult(lR1);
        }
    }

    /// <summary>
    /// Two results: after the call, QueryResult receives lR1 then lR2, so result position 0 is r1
    /// and position 1 is r2.
    /// </summary>
    internal class ProxyForA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(
        TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> aMethod) : IQueryCaller {
        private readonly TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // Same eleven-slot unpacking as the other A11 proxies; only the number of trailing out
            // locals differs.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                out R1? lR1, out R2? lR2
            );
            // Order matters: swapping lR1 and lR2 here would silently swap the results seen by
            // whoever reads the QueryResult by position.
            return new QueryResult(lR1, lR2);
        }
    }

    /// <summary>
    /// Three-result variant for eleven inputs; the result count is fixed by the generic shape, not
    /// by the data.
    /// </summary>
    internal class ProxyForA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(
        TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> aMethod) : IQueryCaller {
        private readonly TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                out R1? lR1, out R2? lR2, out R3? lR3
            );
            // The three out values go into the result in parameter order r1, r2, r3.
            return new QueryResult(lR1, lR2, lR3);
        }
    }

    /// <summary>
    /// The first twelve-input proxy; it differs from the A11 group only in reading one more slot,
    /// aParams[11], into A12.
    /// </summary>
    internal class ProxyForA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(
        TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> aMethod) : IQueryCaller {
        private readonly TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // Example: with twelve values at positions 0 to 11, position 11 becomes a12; with only
            // eleven values, the A12 cast cannot be satisfied.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!, (A11)aParams[10]!,
                (A12)aParams[11]!
            );
            // As with the other zero-result proxies, success is reported through an empty
            // QueryResult.
            return new QueryResult();
        }
    }

    /// <summary>
    /// Twelve inputs and one out result, stored once in fMethod when the proxy is constructed.
    /// </summary>
    internal class ProxyForA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(
        TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> aMethod) : IQueryCaller {
        private readonly TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!, (A11)aParams[10]!,
                (A12)aParams[11]!,
                out R1? lR1
            );
            // The single out value becomes the only entry of the result.
            return new QueryResult(lR1);
        }
    }
    /// <summary>
    /// Twelve inputs, two outs; the generic argument list must name all twelve input types before
    /// R1 and R2.
    /// </summary>
    internal class ProxyForA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(
        TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> aMethod) : IQueryCaller {
        private readonly TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // Example: for A12 = int and a params slot 11 holding a boxed long, the cast to int
            // throws InvalidCastException rather than narrowing the value.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                (A12)aParams[11]!,
                out R1? lR1, out R2? lR2
            );
            // Results come out in the same order as the out parameters: r1 first, then r2.
            return new QueryResult(lR1, lR2);
        }
    }

    /// <summary>
    /// Twelve inputs, three outs; the extra blank line before the closing brace has no effect.
    /// </summary>
    internal class ProxyForA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(
        TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> aMethod) : IQueryCaller {
        private readonly TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                (A12)aParams[11]!,
                out R1? lR1, out R2? lR2, out R3? lR3
            );
            // lR1 to lR3 are assigned by the wrapped method, so all three reach the result in
            // order.
            return new QueryResult(lR1, lR2, lR3);
        }
    
    }

    /// <summary>
    /// From R4 upward the A11 and A12 proxies alternate in this file, one pair for each result
    /// count.
    /// </summary>
    internal class ProxyForA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(
        TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> aMethod) : IQueryCaller {
        private readonly TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // Positions 0 to 10 feed a1 to a11; the four out locals receive r1 to r4.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4
            );
            // Four results, in parameter order.
            return new QueryResult(lR1, lR2, lR3, lR4);
        }
    }
    /// <summary>
    /// Twelve inputs, four outs; the field declaration wraps onto a second line only because of its
    /// length.
    /// </summary>
    internal class ProxyForA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(
        TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> aMethod) : IQueryCaller {
        private readonly TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>
            fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // Twelve positional casts, then four out locals; any cast failure stops the call
            // before the method runs, so no partial result is produced.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                (A12)aParams[11]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4
            );
            // The result holds r1 to r4 at positions 0 to 3.
            return new QueryResult(lR1, lR2, lR3, lR4);
        }
    }

    /// <summary>
    /// Eleven inputs, five outs; apart from the counts, construction and calling follow the same
    /// pattern as the smaller proxies.
    /// </summary>
    internal class ProxyForA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(
        TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> aMethod) : IQueryCaller {
        private readonly TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> fMethod =
            aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4, out R5? lR5
            );
            // Five results, in declaration order.
            return new QueryResult(lR1, lR2, lR3, lR4, lR5);
        }
    }
    /// <summary>
    /// Twelve inputs, five outs.
    /// </summary>
    internal class ProxyForA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(
        TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> aMethod) : IQueryCaller {
        private readonly TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>
            fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                (A12)aParams[11]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4, out R5? lR5
            );
            // Result positions 0 to 4 correspond to r1 to r5.
            return new QueryResult(lR1, lR2, lR3, lR4, lR5);
        }
    }

    /// <summary>
    /// Eleven inputs, six outs.
    /// </summary>
    internal class ProxyForA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(
        TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> aMethod) : IQueryCaller {
        private readonly TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> fMethod =
            aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // Out locals are declared inline with out R? var; for an unconstrained generic, the ?
            // marks nullability and does not wrap a value type in Nullable.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4, out R5? lR5, out R6? lR6
            );
            // Six results, in parameter order.
            return new QueryResult(lR1, lR2, lR3, lR4, lR5, lR6);
        }
    }
    /// <summary>
    /// Twelve inputs, six outs.
    /// </summary>
    internal class ProxyForA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(
        TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6> aMethod) : IQueryCaller {
        private readonly TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>
            fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                (A12)aParams[11]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4, out R5? lR5, out R6? lR6
            );
            // Result positions 0 to 5 correspond to r1 to r6.
            return new QueryResult(lR1, lR2, lR3, lR4, lR5, lR6);
        }
    }

    /// <summary>
    /// Eleven inputs, seven outs.
    /// </summary>
    internal class ProxyForA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(
        TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> aMethod) : IQueryCaller {
        private readonly TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>
            fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4, out R5? lR5, out R6? lR6, out R7? lR7
            );
            // Seven results, in parameter order.
            return new QueryResult(lR1, lR2, lR3, lR4, lR5, lR6, lR7);
        }
    }
    /// <summary>
    /// Twelve inputs, seven outs.
    /// </summary>
    internal class ProxyForA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(
        TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7> aMethod) : IQueryCaller {
        private readonly TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>
            fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                (A12)aParams[11]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4, out R5? lR5, out R6? lR6, out R7? lR7
            );
            // Result positions 0 to 6 correspond to r1 to r7.
            return new QueryResult(lR1, lR2, lR3, lR4, lR5, lR6, lR7);
        }
    }

    /// <summary>
    /// Eleven inputs, eight outs, the largest eleven-input result count in this file.
    /// </summary>
    internal class ProxyForA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(
        TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) : IQueryCaller {
        private readonly TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>
            fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // Example: a target that assigns r8 = 5 ends with lR8 holding 5, which becomes the
            // eighth entry, at index 7, of the result.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4, out R5? lR5, out R6? lR6, out R7? lR7, out R8? lR8
            );
            // Eight results, in parameter order.
            return new QueryResult(lR1, lR2, lR3, lR4, lR5, lR6, lR7, lR8);
        }
    }
    /// <summary>
    /// Twelve inputs, eight outs: twenty generic parameters, the widest proxy here.
    /// </summary>
    internal class ProxyForA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(
        TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) : IQueryCaller {
        private readonly TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>
            fMethod = aMethod;

        QueryResult IQueryCaller.Call(QueryParams aParams) {
            // The twelve casts run before any out is written, so an exception leaves no result at
            // all.
            fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!,
                (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!,
                (A11)aParams[10]!,
                (A12)aParams[11]!,
                out R1? lR1, out R2? lR2, out R3? lR3, out R4? lR4, out R5? lR5, out R6? lR6, out R7? lR7, out R8? lR8
            );
            // Result positions 0 to 7 correspond to r1 to r8.
            return new QueryResult(lR1, lR2, lR3, lR4, lR5, lR6, lR7, lR8);
        }
    }

/// <summary>
/// Unlike the action proxies, this wraps a value-returning function: its single return value
/// becomes the only entry of the QueryResult, with no out parameters.
/// </summary>
internal class ProxyForA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(
    TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> aMethod) : IQueryCaller {
    /// <summary>
    /// The function is stored once and reused on every Call, like the delegate fields of the action
    /// proxies.
    /// </summary>
    private readonly TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> fMethod = aMethod;

    QueryResult IQueryCaller.Call(QueryParams aParams) {
        // The function runs first and its return value goes straight into the QueryResult
        // constructor; if the function or a cast throws, no result is created.
        return new QueryResult(fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!, (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!, (A11)aParams[10]!));
    }
}
/// <summary>
/// The twelve-input counterpart of ProxyForA11_R: it reads one more slot, aParams[11], and returns
/// the function's value as the single result.
/// </summary>
internal class ProxyForA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(
    TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R> aMethod) : IQueryCaller {
    private readonly TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R> fMethod = aMethod;

    QueryResult IQueryCaller.Call(QueryParams aParams) {
        // Same flow as the eleven-input version: positions 0 to 11 are cast, the function is
        // called, and its return value becomes the only entry of the result.
        return new QueryResult(fMethod((A1)aParams[0]!, (A2)aParams[1]!, (A3)aParams[2]!, (A4)aParams[3]!, (A5)aParams[4]!, (A6)aParams[5]!, (A7)aParams[6]!, (A8)aParams[7]!, (A9)aParams[8]!, (A10)aParams[9]!, (A11)aParams[10]!, (A12)aParams[11]!));
    }
}
}
