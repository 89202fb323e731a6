/*
 * Turns typed delegates into IQueryCaller objects, so that any of them can be invoked through the
 * single signature Call(QueryParams). MethodCaller and FunctionCaller are chosen by overload
 * resolution on the delegate type, and each builds the proxy class that matches the delegate's
 * argument count and result count. When Call runs, a proxy casts the QueryParams entries by
 * position to the delegate's argument types and invokes the stored delegate. It then packs the out
 * values, or a function's return value, into a new QueryResult in declaration order. A proxy's
 * only field is its readonly delegate, so Call keeps no state between invocations.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher
{
    using DrasaVex.Domain.GenericQueries;

    internal static partial class QueryCallers
    {
        #region Method callers
        // 9 params, 2 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> aMethod) { return new ProxyForA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(aMethod); }
        // 9 params, 3 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> aMethod) { return new ProxyForA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(aMethod); }
        // 9 params, 4 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> aMethod) { return new ProxyForA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(aMethod); }
        // 9 params, 5 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> aMethod) { return new ProxyForA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(aMethod); }
        // 9 params, 6 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> aMethod) { return new ProxyForA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(aMethod); }
        // 9 params, 7 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> aMethod) { return new ProxyForA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(aMethod); }
        // 9 params, 8 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { return new ProxyForA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod); }
        #endregion
        #region Function callers
        // 9 params
        internal static IQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R>(TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> aMethod) { return new ProxyForA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R>(aMethod); }
        #endregion
        #region Method callers
        // 10 params, 0 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> aMethod) { return new ProxyForA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(aMethod); }
        // 10 params, 1 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> aMethod) { return new ProxyForA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(aMethod); }
        // 10 params, 2 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> aMethod) { return new ProxyForA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(aMethod); }
        // 10 params, 3 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> aMethod) { return new ProxyForA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(aMethod); }
        // 10 params, 4 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> aMethod) { return new ProxyForA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(aMethod); }
        // 10 params, 5 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> aMethod) { return new ProxyForA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(aMethod); }
        // 10 params, 6 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> aMethod) { return new ProxyForA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(aMethod); }
        // 10 params, 7 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> aMethod) { return new ProxyForA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(aMethod); }
        // 10 params, 8 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { return new ProxyForA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod); }
        #endregion
        #region Function callers
        // 10 params
        internal static IQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R>(TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> aMethod) { return new ProxyForA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R>(aMethod); }
        #endregion
        #region Method callers
        // 11 params, 0 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> aMethod) { return new ProxyForA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(aMethod); }
        // 11 params, 1 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> aMethod) { return new ProxyForA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(aMethod); }
        // 11 params, 2 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> aMethod) { return new ProxyForA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(aMethod); }
        // 11 params, 3 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> aMethod) { return new ProxyForA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(aMethod); }
        // 11 params, 4 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> aMethod) { return new ProxyForA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(aMethod); }
        // 11 params, 5 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> aMethod) { return new ProxyForA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(aMethod); }
        // 11 params, 6 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> aMethod) { return new ProxyForA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(aMethod); }
        // 11 params, 7 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> aMethod) { return new ProxyForA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(aMethod); }
        // 11 params, 8 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { return new ProxyForA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod); }
        #endregion
        #region Function callers
        // 11 params
        internal static IQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> aMethod) { return new ProxyForA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(aMethod); }
        #endregion
        #region Method callers
        // 12 params, 0 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> aMethod) { return new ProxyForA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(aMethod); }
        // 12 params, 1 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> aMethod) { return new ProxyForA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(aMethod); }
        // 12 params, 2 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> aMethod) { return new ProxyForA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(aMethod); }
        // 12 params, 3 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> aMethod) { return new ProxyForA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(aMethod); }
        // 12 params, 4 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> aMethod) { return new ProxyForA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(aMethod); }
        // 12 params, 5 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> aMethod) { return new ProxyForA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(aMethod); }
        // 12 params, 6 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6> aMethod) { return new ProxyForA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(aMethod); }
        // 12 params, 7 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7> aMethod) { return new ProxyForA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(aMethod); }
        // 12 params, 8 return-values
        internal static IQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { return new ProxyForA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod); }
        #endregion
        #region Function callers
        // 12 params
        internal static IQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R> aMethod) { return new ProxyForA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(aMethod); }
        #endregion
        
        /// <summary>
        /// Adapts a delegate that takes no arguments and reports no values. This class is private,
        /// unlike the proxies that follow, so only code inside QueryCallers (including its other
        /// partial parts) can construct it.
        /// </summary>
        private class ProxyForA0_R0 : IQueryCaller
        {
            /// <summary>
            /// Assigned once by the constructor and never changed. No null check is made, so a null
            /// delegate only shows up when Call invokes it and a NullReferenceException is thrown.
            /// </summary>
            private readonly TActionA0_R0 fMethod;
            /// <summary>
            /// Stores the delegate reference as given; nothing is invoked until Call.
            /// </summary>
            internal ProxyForA0_R0(TActionA0_R0 aMethod) { fMethod = aMethod; }
            /// <summary>
            /// Implemented explicitly, so Call is reachable only through an IQueryCaller reference,
            /// which is the type every factory method returns. aParams is never read here, so any
            /// entries a caller passes are ignored.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                // Runs the delegate before the result is built. Nothing here catches exceptions,
                // so an exception from the delegate leaves Call without producing a QueryResult.
                this.fMethod();
                // An empty QueryResult signals that there are no return values, keeping the reply
                // type uniform with the proxies that do report values.
                return new QueryResult();
            }
        }
        /// <summary>
        /// Adapts a parameterless delegate that reports one value through an out parameter.
        /// </summary>
        internal class ProxyForA0_R1<R1> : IQueryCaller
        {
            private readonly TActionA0_R1<R1> fMethod;
            internal ProxyForA0_R1(TActionA0_R1<R1> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                // Declared without a value because C# requires the delegate to assign every out
                // parameter before returning normally. That guarantees r1 is assigned by the time
                // it is read below.
                R1 r1;
                this.fMethod(out r1);
                // The single out value becomes the only entry of the result. For example, a
                // delegate that sets r1 to 42 yields a QueryResult holding just 42.
                var lResult = new QueryResult(r1);
                return lResult;
            }
        }
        /// <summary>
        /// Same adapter pattern, with two out values.
        /// </summary>
        internal class ProxyForA0_R2<R1, R2> : IQueryCaller
        {
            private readonly TActionA0_R2<R1, R2> fMethod;
            internal ProxyForA0_R2(TActionA0_R2<R1, R2> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                // Out arguments are passed in declaration order, and that order decides which slot
                // of the result each value lands in.
                this.fMethod(out r1, out r2);
                // Result positions mirror the out-parameter order. A delegate that sets r1 = "a"
                // and r2 = 7 yields "a" first and 7 second. Swapping arguments here would swap the
                // slots callers read, and nothing would fail.
                var lResult = new QueryResult(r1, r2);
                return lResult;
            }
        }
        /// <summary>
        /// Three out values; the body follows the two-value proxy with one more local and one more
        /// result slot.
        /// </summary>
        internal class ProxyForA0_R3<R1, R2, R3> : IQueryCaller
        {
            /// <summary>
            /// Its delegate type fixes the count of out parameters at three, matching the three
            /// locals below.
            /// </summary>
            private readonly TActionA0_R3<R1, R2, R3> fMethod;
            internal ProxyForA0_R3(TActionA0_R3<R1, R2, R3> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                // All three locals are filled by the delegate before control returns here, unless
                // it throws.
                this.fMethod(out r1, out r2, out r3);
                // The argument count of the QueryResult constructor equals the number of R type
                // parameters, here three.
                var lResult = new QueryResult(r1, r2, r3);
                return lResult;
            }
        }
        /// <summary>
        /// Four out values, following the same shape.
        /// </summary>
        internal class ProxyForA0_R4<R1, R2, R3, R4> : IQueryCaller
        {
            private readonly TActionA0_R4<R1, R2, R3, R4> fMethod;
            internal ProxyForA0_R4(TActionA0_R4<R1, R2, R3, R4> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                // Out arguments keep R1..R4 order, so a caller reading the result by position sees
                // the delegate's parameters in the order they were declared.
                this.fMethod(out r1, out r2, out r3, out r4);
                // Four entries, one per out parameter, in declaration order.
                var lResult = new QueryResult(r1, r2, r3, r4);
                return lResult;
            }
        }
        /// <summary>
        /// Five out values.
        /// </summary>
        internal class ProxyForA0_R5<R1, R2, R3, R4, R5> : IQueryCaller
        {
            private readonly TActionA0_R5<R1, R2, R3, R4, R5> fMethod;
            internal ProxyForA0_R5(TActionA0_R5<R1, R2, R3, R4, R5> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                // A throw from the delegate propagates straight out of Call, and no partial result
                // is built from the locals it may already have set.
                this.fMethod(out r1, out r2, out r3, out r4, out r5);
                // The result is constructed only after the call has returned normally.
                var lResult = new QueryResult(r1, r2, r3, r4, r5);
                return lResult;
            }
        }
        /// <summary>
        /// Six out values.
        /// </summary>
        internal class ProxyForA0_R6<R1, R2, R3, R4, R5, R6> : IQueryCaller
        {
            private readonly TActionA0_R6<R1, R2, R3, R4, R5, R6> fMethod;
            internal ProxyForA0_R6(TActionA0_R6<R1, R2, R3, R4, R5, R6> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                // Locals are typed R1..R6, so no casts are needed on the way out; values go into
                // the result exactly as the delegate produced them.
                this.fMethod(out r1, out r2, out r3, out r4, out r5, out r6);
                // Six positional entries, first to last matching R1 to R6.
                var lResult = new QueryResult(r1, r2, r3, r4, r5, r6);
                return lResult;
            }
        }
        /// <summary>
        /// Seven out values.
        /// </summary>
        internal class ProxyForA0_R7<R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
        {
            private readonly TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> fMethod;
            internal ProxyForA0_R7(TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                R7 r7;
                // Same sequence as the smaller proxies: declare the locals, invoke once, then
                // pack.
                this.fMethod(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
                // Seven entries in declaration order.
                var lResult = new QueryResult(r1, r2, r3, r4, r5, r6, r7);
                return lResult;
            }
        }
        /// <summary>
        /// Eight out values, the largest result count among the parameterless proxies.
        /// </summary>
        internal class ProxyForA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
        {
            private readonly TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
            internal ProxyForA0_R8(TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                R7 r7;
                R8 r8;
                // Invoked once per Call, so a delegate with side effects runs exactly once per
                // dispatch.
                this.fMethod(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
                // Eight entries; the position of each equals its out-parameter position, counted
                // from zero.
                var lResult = new QueryResult(r1, r2, r3, r4, r5, r6, r7, r8);
                return lResult;
            }
        }
        /// <summary>
        /// Adapts a parameterless function. Unlike the out-based proxies, its single result comes
        /// from the return value.
        /// </summary>
        internal class ProxyForA0_R<R> : IQueryCaller
        {
            /// <summary>
            /// A function delegate rather than an action, which is why Call needs no out locals.
            /// </summary>
            private readonly TFuncA0_R<R> fMethod;
            internal ProxyForA0_R(TFuncA0_R<R> aMethod) { fMethod = aMethod; }
            /// <summary>
            /// As in the other proxies, aParams is not read because the function takes no
            /// arguments.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams) 
            {
                // The return value goes directly into a one-entry QueryResult. A function
                // returning 5 and a ProxyForA0_R1 whose delegate sets its out value to 5 both
                // build their result from a single constructor argument.
                var lResult = new QueryResult(this.fMethod());
                return lResult;
            }
        }
        /// <summary>
        /// The first proxy that reads from QueryParams; it passes one argument and reports nothing.
        /// </summary>
        internal class ProxyForA1_R0<A1> : IQueryCaller
        {
            /// <summary>
            /// Typed to take one A1 argument, so the value read from QueryParams must convert to
            /// A1.
            /// </summary>
            private readonly TActionA1_R0<A1> fMethod;
            internal ProxyForA1_R0(TActionA1_R0<A1> aMethod) { fMethod = aMethod; }
            /// <summary>
            /// Only position 0 of aParams is read; any further entries are ignored.
            /// </summary>
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                // The cast to A1 is checked at run time. If the stored value cannot be converted
                // to A1, the cast throws before the delegate runs.
                this.fMethod((A1) aParams[0]);
                // Empty result, as in ProxyForA0_R0, since the delegate reports no values.
                return new QueryResult();
            }
        }
        /// <summary>
        /// One input argument and one out value.
        /// </summary>
        internal class ProxyForA1_R1<A1, R1> : IQueryCaller
        {
            /// <summary>
            /// Argument types come first and out types after, in the delegate's type parameters;
            /// the call below follows the same order.
            /// </summary>
            private readonly TActionA1_R1<A1, R1> fMethod;
            internal ProxyForA1_R1(TActionA1_R1<A1, R1> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                // Filled by the delegate through out; never read before the call.
                R1 r1;
                // The input comes from position 0 and is cast to A1. The out value comes back into
                // r1. For example, if aParams[0] holds 10 and the delegate sets r1 to 20, the
                // result holds 20.
                this.fMethod((A1) aParams[0], out r1);
                // Only the out value is returned; the input argument is not echoed back into the
                // result.
                var lResult = new QueryResult(r1);
                return lResult;
            }
        }
        /// <summary>
        /// One input argument and two out values.
        /// </summary>
        internal class ProxyForA1_R2<A1, R1, R2> : IQueryCaller
        {
            private readonly TActionA1_R2<A1, R1, R2> fMethod;
            internal ProxyForA1_R2(TActionA1_R2<A1, R1, R2> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                // The cast of aParams[0] is evaluated before the delegate is entered, so a bad
                // argument value fails without running the delegate.
                this.fMethod((A1) aParams[0], out r1, out r2);
                // Two entries in R1, R2 order.
                var lResult = new QueryResult(r1, r2);
                return lResult;
            }
        }
        /// <summary>
        /// One input argument and three out values.
        /// </summary>
        internal class ProxyForA1_R3<A1, R1, R2, R3> : IQueryCaller
        {
            private readonly TActionA1_R3<A1, R1, R2, R3> fMethod;
            internal ProxyForA1_R3(TActionA1_R3<A1, R1, R2, R3> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                // Inputs are passed first, then the outs, matching the parameter order of the
                // TActionA1_R3 delegate.
                this.fMethod((A1) aParams[0], out r1, out r2, out r3);
                // Three result entries, independent of how many inputs were consumed.
                var lResult = new QueryResult(r1, r2, r3);
                return lResult;
            }
        }
        /// <summary>
        /// One input argument and four out values.
        /// </summary>
        internal class ProxyForA1_R4<A1, R1, R2, R3, R4> : IQueryCaller
        {
            private readonly TActionA1_R4<A1, R1, R2, R3, R4> fMethod;
            internal ProxyForA1_R4(TActionA1_R4<A1, R1, R2, R3, R4> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                // One positional read from aParams, then four out slots filled by the delegate.
                this.fMethod((A1) aParams[0], out r1, out r2, out r3, out r4);
                // Four entries in declaration order.
                var lResult = new QueryResult(r1, r2, r3, r4);
                return lResult;
            }
        }
        /// <summary>
        /// One input argument and five out values.
        /// </summary>
        internal class ProxyForA1_R5<A1, R1, R2, R3, R4, R5> : IQueryCaller
        {
            private readonly TActionA1_R5<A1, R1, R2, R3, R4, R5> fMethod;
            internal ProxyForA1_R5(TActionA1_R5<A1, R1, R2, R3, R4, R5> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                // Any exception, whether from the cast or from the delegate, propagates to the
                // caller of Call unchanged.
                this.fMethod((A1) aParams[0], out r1, out r2, out r3, out r4, out r5);
                // Five entries, R1 through R5.
                var lResult = new QueryResult(r1, r2, r3, r4, r5);
                return lResult;
            }
        }
        /// <summary>
        /// One input argument and six out values.
        /// </summary>
        internal class ProxyForA1_R6<A1, R1, R2, R3, R4, R5, R6> : IQueryCaller
        {
            private readonly TActionA1_R6<A1, R1, R2, R3, R4, R5, R6> fMethod;
            internal ProxyForA1_R6(TActionA1_R6<A1, R1, R2, R3, R4, R5, R6> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                // Same order throughout: cast the input, invoke once, then collect the outs.
                this.fMethod((A1) aParams[0], out r1, out r2, out r3, out r4, out r5, out r6);
                // Six entries, positioned as the out parameters are declared.
                var lResult = new QueryResult(r1, r2, r3, r4, r5, r6);
                return lResult;
            }
        }
        /// <summary>
        /// One input argument and seven out values, the largest result count for single-argument
        /// delegates in this part of the class.
        /// </summary>
        internal class ProxyForA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
        {
            /// <summary>
            /// Readonly, so the wrapped delegate is fixed for the life of the proxy.
            /// </summary>
            private readonly TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> fMethod;
            internal ProxyForA1_R7(TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> aMethod) { fMethod = aMethod; }
            QueryResult IQueryCaller.Call(QueryParams aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                R7 r7;
                // The input at position 0 is cast to A1, and the seven outs come back in
                // declaration order.
                this.fMethod((A1) aParams[0], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
                // Seven entries; the entry at index k holds the value of out parameter k+1.
                var lResult = new QueryResult(r1, r2, r3, r4, r5, r6, r7);
                return lResult;
            }
        }


    }
}
