/*
 * Adapts strongly typed delegates to one untyped calling shape, IWcfQueryCaller<TContext>.Call,
 * which takes a context and an object array and returns an object array. Each nested proxy keeps a
 * delegate that takes the context plus eight, nine or ten typed arguments. The proxy casts the
 * array elements to those argument types by position, invokes the delegate, and packs its out
 * values or its return value, in order, into a new object array. A caller picks the proxy whose
 * argument and result counts match the wrapped method, builds it once with that delegate, and then
 * calls it only through the interface.
 */
namespace DrasaVex.Domain.WcfServer
{
    /// <summary>
    /// Provides a list of generic types to use in simplifying the calling of methods structured like Reader.Select() over the WCF bus. 
    /// This is a workaround of sorts to get around the problem of WCF Proxies not playing well with generic methods.  Without the use 
    /// of these generics, a developer would need to write a non-generic method which wraps a Reader.Select() method for use as it is 
    /// redundent to maintain custom methods for each type of entity being returned.  Using this interface will result in a concrete 
    /// proxy class which inherits from an IWcfQueryCaller allowing the code to call methods/Reader.Select() method without implementing
    /// new/custom code to access it for the sole purpose of making it available for WCF Proxy generation.
    /// </summary>
    public static partial class WcfQueryCallers<TContext>
    {
        /// <summary>
        /// Wraps a delegate that takes the context and eight arguments and reports five results
        /// through out parameters. The A8 classes that follow differ only in how many out values
        /// they collect.
        /// </summary>
        public class ProxyForA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// Set once in the constructor and never replaced, so one proxy instance always
            /// forwards to the same delegate.
            /// </summary>
            private readonly TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> fMethod;
            /// <summary>
            /// The delegate is stored without a null check, so a null argument surfaces as a
            /// NullReferenceException on the first Call, not here.
            /// </summary>
            public ProxyForA8_R5(TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// Explicit interface implementation, so Call can be reached only through an
            /// IWcfQueryCaller&lt;TContext&gt; reference, not on the proxy type itself.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                // These locals are declared unassigned. That compiles because the out arguments
                // below require the delegate to assign every one of them before it returns
                // normally.
                R1 xR1; R2 xR2; R3 xR3; R4 xR4; R5 xR5; 
                // Elements are cast by position, so aParams must hold the eight arguments in
                // declared order; a shorter array throws IndexOutOfRangeException and extra
                // elements are ignored. A wrongly typed element throws InvalidCastException, and
                // null for a non-nullable value-type argument throws NullReferenceException. If
                // the delegate throws, no result array is built.
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out xR1, out xR2, out xR3, out xR4, out xR5);
                // Result order mirrors the out parameters, R1 at index 0 through R5 at index 4.
                // Value-type results are boxed into the array.
                return new object[] { xR1, xR2, xR3, xR4, xR5 };
            }
        }

        /// <summary>
        /// Same adapter with six out results, returned as a six-element array.
        /// </summary>
        public class ProxyForA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> fMethod;
            public ProxyForA8_R6(TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2; R3 xR3; R4 xR4; R5 xR5; R6 xR6; 
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out xR1, out xR2, out xR3, out xR4, out xR5, out xR6);
                return new object[] { xR1, xR2, xR3, xR4, xR5, xR6 };
            }
        }

        /// <summary>
        /// Same adapter with seven out results, returned as a seven-element array.
        /// </summary>
        public class ProxyForA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> fMethod;
            public ProxyForA8_R7(TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2; R3 xR3; R4 xR4; R5 xR5; R6 xR6; R7 xR7; 
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out xR1, out xR2, out xR3, out xR4, out xR5, out xR6, out xR7);
                return new object[] { xR1, xR2, xR3, xR4, xR5, xR6, xR7 };
            }
        }

        /// <summary>
        /// Same adapter with eight out results, the largest out count for eight arguments here.
        /// </summary>
        public class ProxyForA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
            public ProxyForA8_R8(TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2; R3 xR3; R4 xR4; R5 xR5; R6 xR6; R7 xR7; R8 xR8; 
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out xR1, out xR2, out xR3, out xR4, out xR5, out xR6, out xR7, out xR8);
                // For example, if the delegate sets its eight outs to 1 through 8, the caller
                // receives {1, 2, 3, 4, 5, 6, 7, 8} as boxed objects.
                return new object[] { xR1, xR2, xR3, xR4, xR5, xR6, xR7, xR8 };
            }
        }
                /// <summary>
                /// Variant for a delegate that returns one value instead of using out parameters.
                /// Here the eight typed arguments yield one returned value.
                /// </summary>
                public class ProxyForA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> : IWcfQueryCaller<TContext>
        {
            private readonly TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> fMethod;
            public ProxyForA8_R(TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                // The return value is typed R, and it is boxed to object only when placed in the
                // array below.
                var xR = fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7]);
                // The result is always a one-element array, even when the delegate returns null,
                // so callers read index 0 and never get a null array from this proxy.
                return new object[] { xR };
            }
        }
        /// <summary>
        /// Variant for a delegate with nine arguments and no results at all.
        /// </summary>
        public class ProxyForA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> fMethod;
            public ProxyForA9_R0(TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8]);
                // Returns null, not an empty array, so code that reads the result of Call must
                // check for null before indexing or taking its length.
                return null;
            }
        }
        
        /// <summary>
        /// Nine-argument adapter with a single out result, which comes back as a one-element array.
        /// </summary>
        public class ProxyForA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> fMethod;
            public ProxyForA9_R1(TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1;
                // Nine elements are now required: aParams[8] supplies A9, and a short array fails
                // at that index before the delegate runs.
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out xR1);
                return new object[] { xR1 };
            }
        }

        /// <summary>
        /// Nine-argument adapter with two out results.
        /// </summary>
        public class ProxyForA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> fMethod;
            public ProxyForA9_R2(TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> aMethod)
            {
                fMethod = aMethod; 
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2;
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out xR1, out xR2);
                // For example, if the delegate sets R1 to "abc" and R2 to true, Call returns
                // {"abc", true}.
                return new object[] { xR1, xR2 };
            }
        }

        /// <summary>
        /// Nine-argument adapter with three out results, returned in R1, R2, R3 order.
        /// </summary>
        public class ProxyForA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> fMethod;
            public ProxyForA9_R3(TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2; R3 xR3;
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out xR1, out xR2, out xR3);
                return new object[] { xR1, xR2, xR3 };
            }
        }

        /// <summary>
        /// Nine-argument adapter with four out results.
        /// </summary>
        public class ProxyForA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> fMethod;
            public ProxyForA9_R4(TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2; R3 xR3; R4 xR4; 
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out xR1, out xR2, out xR3, out xR4);
                return new object[] { xR1, xR2, xR3, xR4 };
            }
        }

        /// <summary>
        /// Nine-argument adapter with five out results.
        /// </summary>
        public class ProxyForA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> fMethod;
            public ProxyForA9_R5(TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2; R3 xR3; R4 xR4; R5 xR5; 
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out xR1, out xR2, out xR3, out xR4, out xR5);
                return new object[] { xR1, xR2, xR3, xR4, xR5 };
            }
        }

        /// <summary>
        /// Nine-argument adapter with six out results.
        /// </summary>
        public class ProxyForA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> fMethod;
            public ProxyForA9_R6(TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2; R3 xR3; R4 xR4; R5 xR5; R6 xR6; 
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out xR1, out xR2, out xR3, out xR4, out xR5, out xR6);
                return new object[] { xR1, xR2, xR3, xR4, xR5, xR6 };
            }
        }

        /// <summary>
        /// Nine-argument adapter with seven out results.
        /// </summary>
        public class ProxyForA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> fMethod;
            public ProxyForA9_R7(TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2; R3 xR3; R4 xR4; R5 xR5; R6 xR6; R7 xR7; 
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out xR1, out xR2, out xR3, out xR4, out xR5, out xR6, out xR7);
                return new object[] { xR1, xR2, xR3, xR4, xR5, xR6, xR7 };
            }
        }

        /// <summary>
        /// Nine-argument adapter with eight out results, the most any proxy here collects.
        /// </summary>
        public class ProxyForA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
        {
            private readonly TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
            public ProxyForA9_R8(TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 xR1; R2 xR2; R3 xR3; R4 xR4; R5 xR5; R6 xR6; R7 xR7; R8 xR8; 
                fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out xR1, out xR2, out xR3, out xR4, out xR5, out xR6, out xR7, out xR8);
                return new object[] { xR1, xR2, xR3, xR4, xR5, xR6, xR7, xR8 };
            }
        }

        /// <summary>
        /// Nine-argument variant whose delegate returns its single result instead of using out
        /// parameters.
        /// </summary>
        public class ProxyForA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> : IWcfQueryCaller<TContext>
        {
            private readonly TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> fMethod;
            public ProxyForA9_R(TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                var xR = fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8]);
                // Like the eight-argument return-value proxy, this wraps even a null result in a
                // one-element array.
                return new object[] { xR };
            }
        }
        








        /// <summary>
        /// Ten-argument adapter. Among these proxies, ten arguments are handled only through a
        /// return value, with no out-parameter variants.
        /// </summary>
        public class ProxyForA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> : IWcfQueryCaller<TContext>
        {
            private readonly TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> fMethod;
            public ProxyForA10_R(TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                // Needs at least ten elements in aParams, with aParams[9] cast to A10. Elements
                // are matched purely by position, so swapping two arguments of compatible types is
                // not detected here.
                var xR = fMethod.Invoke(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9]);
                // The caller receives the single return value at index 0 of a new one-element
                // array.
                return new object[] { xR };
            }
        }
        




    }
}
