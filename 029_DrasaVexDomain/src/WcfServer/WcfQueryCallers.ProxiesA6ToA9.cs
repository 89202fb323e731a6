/*
 * Lets a caller that holds only an IWcfQueryCaller invoke strongly typed delegates taking six to
 * nine inputs, using one untyped shape: an object array goes in and an object array comes out. A
 * proxy keeps its delegate in a readonly field. On Call it casts the leading array elements, by
 * position, to the delegate's parameter types, invokes the delegate and packs the results into a
 * new array. Results from out parameters come back in declaration order. A function-style
 * delegate's single return value is wrapped in a one-element array. Variants with no results
 * return null. Apart from the stored delegate, no state survives between calls.
 */
namespace DrasaVex.Domain.WcfServer {
    public static partial class WcfQueryCallers {
        public partial class ProxyForA6_R1<A1, A2, A3, A4, A5, A6, R1> : IWcfQueryCaller {
            /// <summary>
            /// Call is an explicit interface implementation, so it can be reached only through an
            /// IWcfQueryCaller reference, never through the proxy's own type. It reads elements 0
            /// through 5, passes them as the six inputs and returns the single out value.
            /// </summary>
            object[] IWcfQueryCaller.Call(object[] aParams) {
                // The local needs no initial value, because C# requires the delegate to assign
                // every out parameter before returning normally. The array built below therefore
                // never holds a value the delegate did not write.
                R1 lR1;
                // Arguments are evaluated left to right, so the first failing cast throws before
                // fMethod runs, and the delegate has no side effects on bad input. A mismatched
                // type throws InvalidCastException. A null element cast to a value-type parameter
                // throws NullReferenceException. An array shorter than six elements throws
                // IndexOutOfRangeException. Elements past index 5 are ignored.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], out lR1);
                // A new array is allocated on every call, so callers may keep or modify it freely.
                // A value-type result is boxed here. For example, an out int of 42 comes back as a
                // boxed 42 at index 0.
                return new object[] {lR1};
            }
        }

        /// <summary>
        /// Same six-input cast sequence, but the delegate reports two results through out
        /// parameters, and they are returned in the order the delegate declares them.
        /// </summary>
        public class ProxyForA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> : IWcfQueryCaller {
            /// <summary>
            /// Because the field is readonly and assigned only in the constructor, the target a
            /// proxy calls cannot change after construction, and one proxy can serve any number of
            /// calls.
            /// </summary>
            private readonly TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> fMethod;
            /// <summary>
            /// The argument is stored without a null check. A null delegate is accepted here and
            /// only fails, with NullReferenceException, at the first Call.
            /// </summary>
            public ProxyForA6_R2(TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                // Locals receive the out values. The array at index k holds the k-th out
                // parameter, so positions are fixed by the delegate signature, not by names.
                R1 lR1; R2 lR2;
                // If fMethod throws, the exception leaves Call unchanged and no result array is
                // built, so callers never see a partially filled result.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], out lR1, out lR2);
                // Example: a delegate that sets R1 = "ok" and R2 = 3 yields the array { "ok",
                // boxed 3 }, with length 2 regardless of the values.
                return new object[] {lR1, lR2};
            }
        }
        /// <summary>
        /// Six inputs with three out results. The returned array always has length 3, matching the
        /// number of out parameters.
        /// </summary>
        public class ProxyForA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> : IWcfQueryCaller {
            private readonly TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> fMethod;
            public ProxyForA6_R3(TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                // R3 is declared last and so ends up at index 2 of the result.
                R1 lR1; R2 lR2; R3 lR3;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], out lR1, out lR2, out lR3);
                return new object[] {lR1, lR2, lR3};
            }
        }
        /// <summary>
        /// Six inputs with four out results, returned as a four-element array in declaration order.
        /// </summary>
        public class ProxyForA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> : IWcfQueryCaller {
            private readonly TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> fMethod;
            public ProxyForA6_R4(TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4;
                // Casting to a reference type such as string lets a null element through as null.
                // Only value-type parameters reject null.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], out lR1, out lR2, out lR3, out lR4);
                return new object[] {lR1, lR2, lR3, lR4};
            }
        }
        /// <summary>
        /// Six inputs with five out results. The pattern is identical to the smaller variants, and
        /// only the number of out locals and array slots grows.
        /// </summary>
        public class ProxyForA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> : IWcfQueryCaller {
            private readonly TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> fMethod;
            public ProxyForA6_R5(TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5;
                // Elements 0 through 5 are consumed. A seventh element, if present, is silently
                // ignored rather than rejected.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], out lR1, out lR2, out lR3, out lR4, out lR5);
                return new object[] {lR1, lR2, lR3, lR4, lR5};
            }
        }
        /// <summary>
        /// Six inputs with six out results, so the result array here is as long as the input
        /// prefix.
        /// </summary>
        public class ProxyForA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller {
            private readonly TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> fMethod;
            public ProxyForA6_R6(TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5; R6 lR6;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], out lR1, out lR2, out lR3, out lR4, out lR5, out lR6);
                // Null out values from reference-type results are stored as null entries. The
                // array length stays 6 either way.
                return new object[] {lR1, lR2, lR3, lR4, lR5, lR6};
            }
        }
        /// <summary>
        /// Six inputs with seven out results.
        /// </summary>
        public class ProxyForA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller {
            private readonly TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> fMethod;
            public ProxyForA6_R7(TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5; R6 lR6; R7 lR7;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], out lR1, out lR2, out lR3, out lR4, out lR5, out lR6, out lR7);
                return new object[] {lR1, lR2, lR3, lR4, lR5, lR6, lR7};
            }
        }
        /// <summary>
        /// Six inputs with eight out results, the largest result count among the six-input
        /// variants.
        /// </summary>
        public class ProxyForA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller {
            private readonly TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
            public ProxyForA6_R8(TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5; R6 lR6; R7 lR7; R8 lR8;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], out lR1, out lR2, out lR3, out lR4, out lR5, out lR6, out lR7, out lR8);
                // Example: eight out values produce an eight-element array. Index 7 holds the
                // value written to the last out parameter, R8.
                return new object[] {lR1, lR2, lR3, lR4, lR5, lR6, lR7, lR8};
            }
        }
        /// <summary>
        /// Function-style variant: the delegate returns its single result directly instead of
        /// through an out parameter, but the caller still receives a one-element array, the same
        /// shape as the single-out variant.
        /// </summary>
        public class ProxyForA6_R<A1, A2, A3, A4, A5, A6, R> : IWcfQueryCaller {
            private readonly TFuncA6_R<A1, A2, A3, A4, A5, A6, R> fMethod;
            public ProxyForA6_R(TFuncA6_R<A1, A2, A3, A4, A5, A6, R> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                // var infers R from the delegate's return type. The value is boxed only when the
                // array is built on the next line, if R is a value type.
                var lResult = fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5]);
                // Wrapping keeps the output an array even for a single result, so callers can
                // index results uniformly across all variants.
                return new object[] {lResult};
            }
        }
        /// <summary>
        /// Seven inputs with no results. The delegate runs for its side effects only.
        /// </summary>
        public class ProxyForA7_R0<A1, A2, A3, A4, A5, A6, A7> : IWcfQueryCaller {
            private readonly TActionA7_R0<A1, A2, A3, A4, A5, A6, A7> fMethod;
            public ProxyForA7_R0(TActionA7_R0<A1, A2, A3, A4, A5, A6, A7> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                // The seventh input comes from aParams[6]. An array of exactly six elements fails
                // here with IndexOutOfRangeException before the delegate runs.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6]);
                // Returns null, not an empty array, so a caller must check for null before reading
                // results from the variants that have no results.
                return null;
            }
        }

        /// <summary>
        /// Seven inputs with one out result, returned at index 0.
        /// </summary>
        public class ProxyForA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> : IWcfQueryCaller {
            private readonly TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> fMethod;
            public ProxyForA7_R1(TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1;
                // Casts unbox a boxed value only to its exact type, so a boxed int passed for a
                // long parameter throws InvalidCastException instead of widening.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], out lR1);
                return new object[] {lR1};
            }
        }

        /// <summary>
        /// Seven inputs with two out results.
        /// </summary>
        public class ProxyForA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> : IWcfQueryCaller {
            private readonly TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> fMethod;
            public ProxyForA7_R2(TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], out lR1, out lR2);
                // Results are placed by position. Swapping the out parameters in the delegate
                // signature swaps their indices here.
                return new object[] {lR1, lR2};
            }
        }
        /// <summary>
        /// Seven inputs with three out results.
        /// </summary>
        public class ProxyForA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> : IWcfQueryCaller {
            private readonly TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> fMethod;
            public ProxyForA7_R3(TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], out lR1, out lR2, out lR3);
                return new object[] {lR1, lR2, lR3};
            }
        }
        /// <summary>
        /// Seven inputs with four out results.
        /// </summary>
        public class ProxyForA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> : IWcfQueryCaller {
            private readonly TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> fMethod;
            public ProxyForA7_R4(TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                // Four locals, one per out parameter, each definitely assigned by the delegate
                // before they are read below.
                R1 lR1; R2 lR2; R3 lR3; R4 lR4;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], out lR1, out lR2, out lR3, out lR4);
                return new object[] {lR1, lR2, lR3, lR4};
            }
        }
        /// <summary>
        /// Seven inputs with five out results.
        /// </summary>
        public class ProxyForA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> : IWcfQueryCaller {
            private readonly TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> fMethod;
            public ProxyForA7_R5(TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], out lR1, out lR2, out lR3, out lR4, out lR5);
                return new object[] {lR1, lR2, lR3, lR4, lR5};
            }
        }
        /// <summary>
        /// Seven inputs with six out results.
        /// </summary>
        public class ProxyForA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller {
            private readonly TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> fMethod;
            public ProxyForA7_R6(TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5; R6 lR6;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], out lR1, out lR2, out lR3, out lR4, out lR5, out lR6);
                return new object[] {lR1, lR2, lR3, lR4, lR5, lR6};
            }
        }
        /// <summary>
        /// Seven inputs with seven out results.
        /// </summary>
        public class ProxyForA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller {
            private readonly TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> fMethod;
            public ProxyForA7_R7(TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5; R6 lR6; R7 lR7;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], out lR1, out lR2, out lR3, out lR4, out lR5, out lR6, out lR7);
                return new object[] {lR1, lR2, lR3, lR4, lR5, lR6, lR7};
            }
        }
        /// <summary>
        /// Seven inputs with eight out results.
        /// </summary>
        public class ProxyForA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller {
            private readonly TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
            public ProxyForA7_R8(TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5; R6 lR6; R7 lR7; R8 lR8;
                // All seven casts complete before any out local is written, so an input error
                // leaves no delegate work done.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], out lR1, out lR2, out lR3, out lR4, out lR5, out lR6, out lR7, out lR8);
                return new object[] {lR1, lR2, lR3, lR4, lR5, lR6, lR7, lR8};
            }
        }
        /// <summary>
        /// Function-style variant with seven inputs: the returned value is wrapped in a one-element
        /// array.
        /// </summary>
        public class ProxyForA7_R<A1, A2, A3, A4, A5, A6, A7, R> : IWcfQueryCaller {
            private readonly TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R> fMethod;
            public ProxyForA7_R(TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                // A null returned by a reference-type R is placed in the array as null. The array
                // itself is never null for this variant.
                var lResult = fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6]);
                return new object[] {lResult};
            }
        }
        /// <summary>
        /// Eight inputs with no results. As with the other no-result variants, Call returns null.
        /// </summary>
        public class ProxyForA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> : IWcfQueryCaller {
            private readonly TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> fMethod;
            public ProxyForA8_R0(TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                // The eighth input is read from aParams[7], so the array needs at least eight
                // elements.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7]);
                return null;
            }
        }

        /// <summary>
        /// Eight inputs with one out result.
        /// </summary>
        public class ProxyForA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> : IWcfQueryCaller {
            private readonly TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> fMethod;
            public ProxyForA8_R1(TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], out lR1);
                return new object[] {lR1};
            }
        }

        /// <summary>
        /// Eight inputs with two out results.
        /// </summary>
        public class ProxyForA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> : IWcfQueryCaller {
            private readonly TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> fMethod;
            public ProxyForA8_R2(TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], out lR1, out lR2);
                return new object[] {lR1, lR2};
            }
        }
        /// <summary>
        /// Eight inputs with three out results.
        /// </summary>
        public class ProxyForA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> : IWcfQueryCaller {
            private readonly TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> fMethod;
            public ProxyForA8_R3(TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], out lR1, out lR2, out lR3);
                return new object[] {lR1, lR2, lR3};
            }
        }
        /// <summary>
        /// Eight inputs with four out results.
        /// </summary>
        public class ProxyForA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> : IWcfQueryCaller {
            private readonly TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> fMethod;
            public ProxyForA8_R4(TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], out lR1, out lR2, out lR3, out lR4);
                return new object[] {lR1, lR2, lR3, lR4};
            }
        }
        /// <summary>
        /// Eight inputs with five out results.
        /// </summary>
        public class ProxyForA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> : IWcfQueryCaller {
            private readonly TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> fMethod;
            public ProxyForA8_R5(TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], out lR1, out lR2, out lR3, out lR4, out lR5);
                return new object[] {lR1, lR2, lR3, lR4, lR5};
            }
        }
        /// <summary>
        /// Eight inputs with six out results.
        /// </summary>
        public class ProxyForA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller {
            private readonly TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> fMethod;
            public ProxyForA8_R6(TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5; R6 lR6;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], out lR1, out lR2, out lR3, out lR4, out lR5, out lR6);
                return new object[] {lR1, lR2, lR3, lR4, lR5, lR6};
            }
        }
        /// <summary>
        /// Eight inputs with seven out results.
        /// </summary>
        public class ProxyForA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller {
            private readonly TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> fMethod;
            public ProxyForA8_R7(TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5; R6 lR6; R7 lR7;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], out lR1, out lR2, out lR3, out lR4, out lR5, out lR6, out lR7);
                return new object[] {lR1, lR2, lR3, lR4, lR5, lR6, lR7};
            }
        }
        /// <summary>
        /// Eight inputs with eight out results, so input and result counts are equal.
        /// </summary>
        public class ProxyForA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller {
            private readonly TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
            public ProxyForA8_R8(TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5; R6 lR6; R7 lR7; R8 lR8;
                // Eight casts followed by eight out arguments, giving a sixteen-argument delegate
                // call. Input positions 0 to 7 map one to one onto A1 to A8.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], out lR1, out lR2, out lR3, out lR4, out lR5, out lR6, out lR7, out lR8);
                return new object[] {lR1, lR2, lR3, lR4, lR5, lR6, lR7, lR8};
            }
        }
        /// <summary>
        /// Function-style variant with eight inputs, which also returns a one-element array.
        /// </summary>
        public class ProxyForA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> : IWcfQueryCaller {
            private readonly TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> fMethod;
            public ProxyForA8_R(TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                var lResult = fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7]);
                return new object[] {lResult};
            }
        }
        /// <summary>
        /// Nine inputs with no results. This variant needs the longest input array, at least nine
        /// elements.
        /// </summary>
        public class ProxyForA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> : IWcfQueryCaller {
            private readonly TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> fMethod;
            public ProxyForA9_R0(TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                // aParams[8] supplies A9. Element order in the input array must match the
                // delegate's parameter order exactly, because nothing matches them by name or
                // type.
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], (A9) aParams[8]);
                // Null signals that there are no results, consistent with the other no-result
                // variants.
                return null;
            }
        }

        /// <summary>
        /// Nine inputs with one out result.
        /// </summary>
        public class ProxyForA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> : IWcfQueryCaller {
            private readonly TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> fMethod;
            public ProxyForA9_R1(TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], (A9) aParams[8], out lR1);
                return new object[] {lR1};
            }
        }

        /// <summary>
        /// Nine inputs with two out results.
        /// </summary>
        public class ProxyForA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> : IWcfQueryCaller {
            private readonly TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> fMethod;
            public ProxyForA9_R2(TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], (A9) aParams[8], out lR1, out lR2);
                return new object[] {lR1, lR2};
            }
        }
        /// <summary>
        /// Nine inputs with three out results.
        /// </summary>
        public class ProxyForA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> : IWcfQueryCaller {
            private readonly TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> fMethod;
            public ProxyForA9_R3(TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], (A9) aParams[8], out lR1, out lR2, out lR3);
                return new object[] {lR1, lR2, lR3};
            }
        }
        /// <summary>
        /// Nine inputs with four out results.
        /// </summary>
        public class ProxyForA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> : IWcfQueryCaller {
            private readonly TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> fMethod;
            public ProxyForA9_R4(TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], (A9) aParams[8], out lR1, out lR2, out lR3, out lR4);
                return new object[] {lR1, lR2, lR3, lR4};
            }
        }
        /// <summary>
        /// Nine inputs with five out results.
        /// </summary>
        public class ProxyForA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> : IWcfQueryCaller {
            private readonly TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> fMethod;
            public ProxyForA9_R5(TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> aMethod) {
                fMethod = aMethod;
            }
            object[] IWcfQueryCaller.Call(object[] aParams) {
                R1 lR1; R2 lR2; R3 lR3; R4 lR4; R5 lR5;
                fMethod((A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4], (A6) aParams[5], (A7) aParams[6], (A8) aParams[7], (A9) aParams[8], out lR1, out lR2, out lR3, out lR4, out lR5);
                // Example: out values 1, 2, 3, 4, 5 return as { 1, 2, 3, 4, 5 }, each boxed if the
                // corresponding R type is a value type.
                return new object[] {lR1, lR2, lR3, lR4, lR5};
            }
        }
        public partial class ProxyForA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller {
            /// <summary>
            /// The readonly delegate for the nine-input, six-result form. As in the other proxies,
            /// once assigned it fixes which target every Call on this instance invokes.
            /// </summary>
            private readonly TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> fMethod;
        }
    }
}
