namespace DrasaVex.Domain.WcfServer
{
    /// <summary>
    /// The generic holder class containing the proxy implementations of all known method signatures.
    /// </summary>
    /// <typeparam name="TContext">The generic context type for the functions/methods called</typeparam>
    public static partial class WcfQueryCallers<TContext>
    {
        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, R1, R2.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> aMethod)
        {
            // Each factory only picks the proxy matching the delegate's arity; the overload is
            // chosen at compile time from the delegate type, so argument and result counts must
            // match exactly.
            return new ProxyForA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> aMethod)
        {
            return new ProxyForA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an function of signature A1, A2, A3, A4, A5, A6, A7, A8 -> R.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, R>(TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> aMethod)
        {
            // FunctionCaller differs from MethodCaller in that the delegate returns its one result
            // instead of writing it to an out parameter; both yield the same interface.
            return new ProxyForA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9>(TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> aMethod)
        {
            // With nine inputs and no results, the proxy from this overload has no output values
            // to report.
            return new ProxyForA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, R1.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> aMethod)
        {
            return new ProxyForA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> aMethod)
        {
            return new ProxyForA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> aMethod)
        {
            return new ProxyForA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an function of signature A1, A2, A3, A4, A5, A6, A7, A8, A9 -> R.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R>(TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> aMethod)
        {
            return new ProxyForA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> aMethod)
        {
            // Ten inputs and no results; the proxy has no output values to report.
            return new ProxyForA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> aMethod)
        {
            return new ProxyForA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> aMethod)
        {
            return new ProxyForA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> aMethod)
        {
            return new ProxyForA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an function of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10 -> R.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R>(TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> aMethod)
        {
            return new ProxyForA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> aMethod)
        {
            // Eleven inputs and no results; the proxy has no output values to report.
            return new ProxyForA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> aMethod)
        {
            return new ProxyForA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> aMethod)
        {
            return new ProxyForA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> aMethod)
        {
            return new ProxyForA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an function of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11 -> R.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> aMethod)
        {
            return new ProxyForA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> aMethod)
        {
            // Twelve inputs and no results, the largest argument count offered here.
            return new ProxyForA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> aMethod)
        {
            return new ProxyForA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> aMethod)
        {
            return new ProxyForA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> aMethod)
        {
            return new ProxyForA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an action of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            // The widest shape in this set: twelve inputs and eight outputs, twenty type
            // parameters in all.
            return new ProxyForA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        /// <summary>
        /// Constructor to a IWcfQueryCaller interface descendant for an function of signature A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12 -> R.
        /// </summary>
        /// <returns>IWcfQueryCaller interface descendant object instance</returns>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R> aMethod)
        {
            return new ProxyForA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(aMethod);
        }

        /// <summary>
        /// Proxy implementation for an action without arguments and return values.
        /// </summary>
        public class ProxyForA0_R0 : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// The wrapped delegate is fixed at construction and never replaced, so one proxy
            /// instance can be registered once and reused for every call.
            /// </summary>
            private readonly TActionA0_R0 fMethod;

            public ProxyForA0_R0(TActionA0_R0 aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// Explicit interface implementation: Call is reachable only through an
            /// IWcfQueryCaller&lt;TContext&gt; reference, which keeps the dispatcher's uniform
            /// entry point separate from the typed delegate.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                // With no arguments and no outputs, aParams is ignored entirely, so any array,
                // including null or an empty one, gives the same call.
                fMethod.Invoke(aContext);
                // Null rather than an empty array marks "no output values"; callers that read the
                // result must check for null before indexing.
                return null;
            }
        }

        public class ProxyForA0_R1<R1> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// The delegate reports its single result through an out parameter rather than a return
            /// value, which is why this proxy belongs to the MethodCaller family and not the
            /// FunctionCaller one.
            /// </summary>
            private readonly TActionA0_R1<R1> fMethod;

            public ProxyForA0_R1(TActionA0_R1<R1> aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// aParams is not read because this signature takes no input arguments; only the
            /// context is passed on.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                // The out local needs no initial value because the language requires the delegate
                // to assign it before returning normally.
                R1 param1;
                // If the delegate throws, no array is built and the exception reaches the caller
                // of Call unchanged.
                fMethod.Invoke(aContext, out param1);
                // The one output is boxed into a one-element array; a value-type result becomes a
                // boxed copy, and a null reference result stays null in slot 0.
                return new object[]{param1};
            }
        }

        public class ProxyForA0_R2<R1, R2> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// Both outputs come back through out parameters, in declaration order R1 then R2.
            /// </summary>
            private readonly TActionA0_R2<R1, R2> fMethod;

            public ProxyForA0_R2(TActionA0_R2<R1, R2> aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// aParams is unused for this zero-argument signature, so its length or contents have
            /// no effect.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 param1;
                R2 param2;
                // The out order here fixes the array order below: slot 0 always holds R1 and slot
                // 1 holds R2.
                fMethod.Invoke(aContext, out param1, out param2);
                // Example: a delegate that sets 7 and "x" yields the array {7, "x"}, with the 7
                // boxed.
                return new object[]{param1, param2};
            }
        }

        public class ProxyForA0_R3<R1, R2, R3> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// Holds a delegate with three out parameters and no inputs besides the context.
            /// </summary>
            private readonly TActionA0_R3<R1, R2, R3> fMethod;

            public ProxyForA0_R3(TActionA0_R3<R1, R2, R3> aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// Only the context is forwarded; aParams is never read.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 param1;
                R2 param2;
                R3 param3;
                // Outputs are gathered strictly by position, so reordering the out arguments would
                // silently swap slots in the returned array.
                fMethod.Invoke(aContext, out param1, out param2, out param3);
                // The array length always equals the number of result type parameters, here 3.
                return new object[]{param1, param2, param3};
            }
        }

        public class ProxyForA0_R4<R1, R2, R3, R4> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// Holds a delegate with four out parameters and no inputs besides the context.
            /// </summary>
            private readonly TActionA0_R4<R1, R2, R3, R4> fMethod;

            public ProxyForA0_R4(TActionA0_R4<R1, R2, R3, R4> aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// Only the context is forwarded; aParams is never read.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 param1;
                R2 param2;
                R3 param3;
                R4 param4;
                // Each out local is definitely assigned once this call returns without throwing.
                fMethod.Invoke(aContext, out param1, out param2, out param3, out param4);
                // Array length is 4; slot i holds the value of result type R(i+1).
                return new object[]{param1, param2, param3, param4};
            }
        }

        public class ProxyForA0_R5<R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// Holds a delegate with five out parameters and no inputs besides the context.
            /// </summary>
            private readonly TActionA0_R5<R1, R2, R3, R4, R5> fMethod;

            public ProxyForA0_R5(TActionA0_R5<R1, R2, R3, R4, R5> aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// Only the context is forwarded; aParams is never read.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 param1;
                R2 param2;
                R3 param3;
                R4 param4;
                R5 param5;
                // Position of each out argument decides its slot in the returned array.
                fMethod.Invoke(aContext, out param1, out param2, out param3, out param4, out param5);
                // Array length is 5, ordered R1 through R5.
                return new object[]{param1, param2, param3, param4, param5};
            }
        }

        public class ProxyForA0_R6<R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// Holds a delegate with six out parameters and no inputs besides the context.
            /// </summary>
            private readonly TActionA0_R6<R1, R2, R3, R4, R5, R6> fMethod;

            public ProxyForA0_R6(TActionA0_R6<R1, R2, R3, R4, R5, R6> aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// Only the context is forwarded; aParams is never read.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 param1;
                R2 param2;
                R3 param3;
                R4 param4;
                R5 param5;
                R6 param6;
                // Position of each out argument decides its slot in the returned array.
                fMethod.Invoke(aContext, out param1, out param2, out param3, out param4, out param5, out param6);
                // Array length is 6, ordered R1 through R6.
                return new object[]{param1, param2, param3, param4, param5, param6};
            }
        }

        public class ProxyForA0_R7<R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// Holds a delegate with seven out parameters and no inputs besides the context.
            /// </summary>
            private readonly TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> fMethod;

            public ProxyForA0_R7(TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// Only the context is forwarded; aParams is never read.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 param1;
                R2 param2;
                R3 param3;
                R4 param4;
                R5 param5;
                R6 param6;
                R7 param7;
                // Position of each out argument decides its slot in the returned array.
                fMethod.Invoke(aContext, out param1, out param2, out param3, out param4, out param5, out param6, out param7);
                // Array length is 7, ordered R1 through R7.
                return new object[]{param1, param2, param3, param4, param5, param6, param7};
            }
        }

        public class ProxyForA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// Holds a delegate with eight out parameters, the largest output count in this set.
            /// </summary>
            private readonly TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

            public ProxyForA0_R8(TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// Only the context is forwarded; aParams is never read.
            /// </summary>
            object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
            {
                R1 param1;
                R2 param2;
                R3 param3;
                R4 param4;
                R5 param5;
                R6 param6;
                R7 param7;
                R8 param8;
                // Position of each out argument decides its slot in the returned array.
                fMethod.Invoke(aContext, out param1, out param2, out param3, out param4, out param5, out param6, out param7, out param8);
                // Array length is 8, ordered R1 through R8; example: outputs 1..8 give {1, 2, 3,
                // 4, 5, 6, 7, 8} boxed.
                return new object[]{param1, param2, param3, param4, param5, param6, param7, param8};
            }
        }

        public partial class ProxyForA0_R<R> : IWcfQueryCaller<TContext>
        {
            /// <summary>
            /// Unlike the action proxies, this one wraps a delegate that returns its single result
            /// directly; the class is partial, so its Call lives in another part of the class.
            /// </summary>
            private readonly TFuncA0_R<R> fMethod;

            /// <summary>
            /// The delegate is stored as given; no null check is made here, so a null delegate
            /// would only fail when it is invoked.
            /// </summary>
            public ProxyForA0_R(TFuncA0_R<R> aMethod)
            {
                fMethod = aMethod;
            }
        }
    }
}
