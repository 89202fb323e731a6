/*
 * Turns strongly typed delegates into IWcfQueryCaller objects that can be driven with untyped
 * object arrays. Each static FunctionCaller and MethodCaller overload wraps the delegate it
 * receives in a proxy that matches the delegate's count of inputs and outputs. When Call runs on
 * one of the nested proxies, it casts aParams[i] to the type of input i+1 and invokes the stored
 * delegate. It then packs the outputs into a new object array, either the out parameters in
 * declaration order or the single return value of a function delegate. Nested proxies with no
 * outputs return null, and each holds only its readonly delegate, so no state carries over between
 * calls.
 */
namespace DrasaVex.Domain.WcfServer
{
    // ReSharper disable once InconsistentNaming
    public static partial class WcfQueryCallers
    {
        /// <summary>
        /// Wraps a delegate with eight inputs and one return value. Across these factories the A
        /// count is the number of inputs, an R followed by a digit is the number of out parameters,
        /// and a bare R is a returned value. The returned object is typed only as IWcfQueryCaller,
        /// so callers see just Call.
        /// </summary>
        public static IWcfQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, R>(TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> aMethod)
        {
            return new ProxyForA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R>(aMethod);
        }

        /// <summary>
        /// Eight inputs and eight out parameters. The compiler picks among the MethodCaller
        /// overloads by the number of type arguments and by the delegate type of aMethod, here
        /// TActionA8_R8.
        /// </summary>
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }


        /// <summary>
        /// Starts the nine-input set, laid out like the sets that follow: one FunctionCaller for a
        /// delegate that returns a value, then MethodCaller overloads for zero through eight out
        /// parameters.
        /// </summary>
        public static IWcfQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R>(TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> aMethod)
        {
            return new ProxyForA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R>(aMethod);
        }

        /// <summary>
        /// Nine inputs and no outputs. Its nine type parameters match the count of FunctionCaller
        /// for eight inputs, but the two have different method names, so they never compete in
        /// overload resolution.
        /// </summary>
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9>(TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> aMethod)
        {
            return new ProxyForA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9>(aMethod);
        }

        /// <summary>
        /// Nine inputs plus one out parameter gives ten type parameters, the same count as
        /// MethodCaller for ten inputs and no outputs. Only the delegate type, TActionA9_R1 against
        /// TActionA10_R0, tells the two overloads apart.
        /// </summary>
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> aMethod)
        {
            return new ProxyForA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> aMethod)
        {
            return new ProxyForA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> aMethod)
        {
            return new ProxyForA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }


        /// <summary>
        /// Ten-input set: a FunctionCaller for a returned value, then MethodCaller for zero through
        /// eight out parameters, in the same order as the nine-input set.
        /// </summary>
        public static IWcfQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R>(TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> aMethod)
        {
            return new ProxyForA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R>(aMethod);
        }

        /// <summary>
        /// Ten inputs and no outputs. This overload shares its type-parameter count with the
        /// nine-input, one-out overload, so the delegate type decides which one applies.
        /// </summary>
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> aMethod)
        {
            return new ProxyForA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(aMethod);
        }

        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> aMethod)
        {
            return new ProxyForA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> aMethod)
        {
            return new ProxyForA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> aMethod)
        {
            return new ProxyForA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }


        /// <summary>
        /// Eleven-input set, with the same FunctionCaller and then MethodCaller R0 to R8 layout as
        /// the smaller sets.
        /// </summary>
        public static IWcfQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> aMethod)
        {
            return new ProxyForA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R>(aMethod);
        }

        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> aMethod)
        {
            return new ProxyForA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(aMethod);
        }

        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> aMethod)
        {
            return new ProxyForA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> aMethod)
        {
            return new ProxyForA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> aMethod)
        {
            return new ProxyForA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }


        /// <summary>
        /// Twelve-input set, the largest input count in these factories. Like the others, it has
        /// one FunctionCaller and nine MethodCaller overloads covering zero through eight out
        /// parameters.
        /// </summary>
        public static IWcfQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R> aMethod)
        {
            return new ProxyForA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R>(aMethod);
        }

        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> aMethod)
        {
            return new ProxyForA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(aMethod);
        }

        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> aMethod)
        {
            return new ProxyForA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> aMethod)
        {
            return new ProxyForA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> aMethod)
        {
            return new ProxyForA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(aMethod);
        }
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }
        /// <summary>
        /// Twelve inputs and eight out parameters give twenty type arguments, the widest overload
        /// here.
        /// </summary>
        public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        /// <summary>
        /// Adapts a delegate with no inputs and no outputs. aParams is never read, so Call accepts
        /// null, an empty array or any other array.
        /// </summary>
        public class ProxyForA0_R0 : IWcfQueryCaller
        {
            /// <summary>
            /// Set once by the constructor and readonly afterwards, so every Call on this instance
            /// invokes the same delegate.
            /// </summary>
            private readonly TActionA0_R0 fMethod;

            public ProxyForA0_R0(TActionA0_R0 aMethod)
            {
                fMethod = aMethod;
            }

            /// <summary>
            /// Implemented explicitly, so Call is reachable only through an IWcfQueryCaller
            /// reference and not through a variable typed as the proxy class.
            /// </summary>
            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                fMethod();
                // Null rather than an empty array marks a delegate with no results. ProxyForA0_R
                // returns a one-element array even when its value is null, so the two cases stay
                // distinguishable.
                return null;
            }
        }

        /// <summary>
        /// Adapts a delegate with no inputs and a single out parameter. Its result comes back in a
        /// one-element array.
        /// </summary>
        public class ProxyForA0_R1<R1> : IWcfQueryCaller
        {
            private readonly TActionA0_R1<R1> fMethod;

            public ProxyForA0_R1(TActionA0_R1<R1> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                // Left unassigned here. The delegate's out parameter must fill it before the call
                // returns, which is why it can be read afterwards.
                R1 r1;
                fMethod(out r1);
                // If R1 is a value type, storing it in the object array boxes it. The caller reads
                // the result back at index 0 and casts or unboxes it to R1.
                return new object[] { r1 };
            }
        }

        /// <summary>
        /// Adapts a delegate with no inputs and two out parameters.
        /// </summary>
        public class ProxyForA0_R2<R1, R2> : IWcfQueryCaller
        {
            private readonly TActionA0_R2<R1, R2> fMethod;

            public ProxyForA0_R2(TActionA0_R2<R1, R2> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                fMethod(out r1, out r2);
                // Outputs land in out-parameter order, with r1 at index 0 and r2 at index 1. A
                // caller that swaps the indexes gets the wrong value, or an InvalidCastException
                // if the types differ.
                return new object[] { r1, r2 };
            }
        }

        /// <summary>
        /// Adapts a delegate with no inputs and three out parameters, returned in a three-element
        /// array.
        /// </summary>
        public class ProxyForA0_R3<R1, R2, R3> : IWcfQueryCaller
        {
            private readonly TActionA0_R3<R1, R2, R3> fMethod;

            public ProxyForA0_R3(TActionA0_R3<R1, R2, R3> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                fMethod(out r1, out r2, out r3);
                return new object[] { r1, r2, r3 };
            }
        }

        /// <summary>
        /// Adapts a delegate with no inputs and four out parameters.
        /// </summary>
        public class ProxyForA0_R4<R1, R2, R3, R4> : IWcfQueryCaller
        {
            private readonly TActionA0_R4<R1, R2, R3, R4> fMethod;

            public ProxyForA0_R4(TActionA0_R4<R1, R2, R3, R4> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                fMethod(out r1, out r2, out r3, out r4);
                // Example: with R1 to R4 as int, string, bool and double, Call returns a
                // four-element array holding a boxed int, a string, a boxed bool and a boxed
                // double, in that order.
                return new object[] { r1, r2, r3, r4 };
            }
        }

        /// <summary>
        /// Adapts a delegate with no inputs and five out parameters. The array length always equals
        /// the out-parameter count, five here.
        /// </summary>
        public class ProxyForA0_R5<R1, R2, R3, R4, R5> : IWcfQueryCaller
        {
            private readonly TActionA0_R5<R1, R2, R3, R4, R5> fMethod;

            public ProxyForA0_R5(TActionA0_R5<R1, R2, R3, R4, R5> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                fMethod(out r1, out r2, out r3, out r4, out r5);
                return new object[] { r1, r2, r3, r4, r5 };
            }
        }

        /// <summary>
        /// Adapts a delegate with no inputs and six out parameters.
        /// </summary>
        public class ProxyForA0_R6<R1, R2, R3, R4, R5, R6> : IWcfQueryCaller
        {
            private readonly TActionA0_R6<R1, R2, R3, R4, R5, R6> fMethod;

            public ProxyForA0_R6(TActionA0_R6<R1, R2, R3, R4, R5, R6> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                fMethod(out r1, out r2, out r3, out r4, out r5, out r6);
                return new object[] { r1, r2, r3, r4, r5, r6 };
            }
        }

        /// <summary>
        /// Adapts a delegate with no inputs and seven out parameters.
        /// </summary>
        public class ProxyForA0_R7<R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller
        {
            private readonly TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> fMethod;

            public ProxyForA0_R7(TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                R7 r7;
                fMethod(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
                return new object[] { r1, r2, r3, r4, r5, r6, r7 };
            }
        }

        /// <summary>
        /// Adapts a delegate with no inputs and eight out parameters, the most any A0 proxy here
        /// supports.
        /// </summary>
        public class ProxyForA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller
        {
            private readonly TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

            public ProxyForA0_R8(TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
            {
                fMethod = aMethod;
            }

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
                fMethod(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
                // Eight results come back in one array, with r8 at index 7.
                return new object[] { r1, r2, r3, r4, r5, r6, r7, r8 };
            }
        }

        /// <summary>
        /// Adapts a no-input delegate that returns its value rather than writing out parameters.
        /// </summary>
        public class ProxyForA0_R<R> : IWcfQueryCaller
        {
            private readonly TFuncA0_R<R> fMethod;

            public ProxyForA0_R(TFuncA0_R<R> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                // A value type returned here is boxed when placed in the array on the next line.
                R r = fMethod();
                // Wrapping the single return value in a one-element array lets callers read
                // function results and single out results the same way, at index 0.
                return new object[] { r };
            }
        }


        /// <summary>
        /// Adapts a delegate with one input and no outputs.
        /// </summary>
        public class ProxyForA1_R0<A1> : IWcfQueryCaller
        {
            private readonly TActionA1_R0<A1> fMethod;

            public ProxyForA1_R0(TActionA1_R0<A1> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                // Only aParams[0] is read, and any further elements are ignored. The cast throws
                // InvalidCastException if the element is not an A1, and IndexOutOfRangeException
                // if the array is empty. A null element cast to a non-nullable value-type A1
                // throws NullReferenceException, as does a null aParams.
                fMethod((A1)aParams[0]);
                // Returns null for the same reason as ProxyForA0_R0: the delegate has no outputs
                // to report.
                return null;
            }
        }

        /// <summary>
        /// Adapts a delegate with one input and one out parameter.
        /// </summary>
        public class ProxyForA1_R1<A1, R1> : IWcfQueryCaller
        {
            private readonly TActionA1_R1<A1, R1> fMethod;

            public ProxyForA1_R1(TActionA1_R1<A1, R1> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                // The converted first input comes first in the call, followed by the out slot. The
                // input-then-output order must match the delegate's parameter list.
                fMethod((A1)aParams[0], out r1);
                // The single out value is returned at index 0, and the input is not echoed back.
                return new object[] { r1 };
            }
        }

        /// <summary>
        /// Adapts a delegate with one input and two out parameters.
        /// </summary>
        public class ProxyForA1_R2<A1, R1, R2> : IWcfQueryCaller
        {
            private readonly TActionA1_R2<A1, R1, R2> fMethod;

            public ProxyForA1_R2(TActionA1_R2<A1, R1, R2> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                // Example: for ProxyForA1_R2 with int, string and bool and aParams {5}, the
                // delegate runs as fMethod(5, out r1, out r2). Call then returns the two-element
                // array {r1, r2}.
                fMethod((A1)aParams[0], out r1, out r2);
                return new object[] { r1, r2 };
            }
        }

        /// <summary>
        /// Adapts a delegate with one input and three out parameters.
        /// </summary>
        public class ProxyForA1_R3<A1, R1, R2, R3> : IWcfQueryCaller
        {
            private readonly TActionA1_R3<A1, R1, R2, R3> fMethod;

            public ProxyForA1_R3(TActionA1_R3<A1, R1, R2, R3> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                fMethod((A1)aParams[0], out r1, out r2, out r3);
                // The input does not occupy a slot in the result, so the three outputs sit at
                // indexes 0 to 2.
                return new object[] { r1, r2, r3 };
            }
        }

        /// <summary>
        /// Adapts a delegate with one input and four out parameters.
        /// </summary>
        public class ProxyForA1_R4<A1, R1, R2, R3, R4> : IWcfQueryCaller
        {
            private readonly TActionA1_R4<A1, R1, R2, R3, R4> fMethod;

            public ProxyForA1_R4(TActionA1_R4<A1, R1, R2, R3, R4> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                fMethod((A1)aParams[0], out r1, out r2, out r3, out r4);
                return new object[] { r1, r2, r3, r4 };
            }
        }

        /// <summary>
        /// Adapts a delegate with one input and five out parameters.
        /// </summary>
        public class ProxyForA1_R5<A1, R1, R2, R3, R4, R5> : IWcfQueryCaller
        {
            private readonly TActionA1_R5<A1, R1, R2, R3, R4, R5> fMethod;

            public ProxyForA1_R5(TActionA1_R5<A1, R1, R2, R3, R4, R5> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                // Only one element is taken from aParams whatever the output count, so a
                // single-element array is enough for every A1 proxy.
                fMethod((A1)aParams[0], out r1, out r2, out r3, out r4, out r5);
                return new object[] { r1, r2, r3, r4, r5 };
            }
        }

        /// <summary>
        /// Adapts a delegate with one input and six out parameters.
        /// </summary>
        public class ProxyForA1_R6<A1, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller
        {
            private readonly TActionA1_R6<A1, R1, R2, R3, R4, R5, R6> fMethod;

            public ProxyForA1_R6(TActionA1_R6<A1, R1, R2, R3, R4, R5, R6> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                fMethod((A1)aParams[0], out r1, out r2, out r3, out r4, out r5, out r6);
                // Six results are returned, indexed 0 to 5 in out-parameter order.
                return new object[] { r1, r2, r3, r4, r5, r6 };
            }
        }

        /// <summary>
        /// Adapts a delegate with one input and seven out parameters.
        /// </summary>
        public class ProxyForA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller
        {
            private readonly TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> fMethod;

            public ProxyForA1_R7(TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> aMethod)
            {
                fMethod = aMethod;
            }

            object[] IWcfQueryCaller.Call(object[] aParams)
            {
                R1 r1;
                R2 r2;
                R3 r3;
                R4 r4;
                R5 r5;
                R6 r6;
                R7 r7;
                // All seven out locals are filled by the delegate during this call before any of
                // them is packed.
                fMethod((A1)aParams[0], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
                // Returns a new array on each call, so results from separate calls never share
                // storage.
                return new object[] { r1, r2, r3, r4, r5, r6, r7 };
            }
        }

    }

}
