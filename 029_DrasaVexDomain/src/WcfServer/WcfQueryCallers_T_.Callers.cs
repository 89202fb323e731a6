/*
 * Turns a server method, given as a delegate whose first parameter is the per-call TContext, into
 * an IWcfQueryCaller<TContext> by wrapping it in the ProxyFor class with the same AxRy suffix as
 * the delegate. MethodCaller overloads take delegates with x inputs and y outputs, and
 * FunctionCaller overloads take delegates that return one R. The compiler chooses the overload
 * from the delegate type and the number of type arguments, and each factory then only forwards
 * aMethod to the proxy constructor. Nothing is kept between calls, and every shape comes back as
 * the same interface type, so callers can be stored together.
 */
using Csla;
using Csla.Serialization.Mobile;

namespace DrasaVex.Domain.WcfServer
{
    public static partial class WcfQueryCallers<TContext>
    {

        #region TActionA0_R0


        /// <summary>
        /// Every MethodCaller overload takes one delegate parameter, and many overloads have the
        /// same number of type parameters. MethodCaller&lt;A1, R1&gt; and MethodCaller&lt;A1,
        /// A2&gt; are one example. The compiler tells them apart only by the delegate type. C# does
        /// not infer delegate parameter types from a method group, so callers must give the type
        /// arguments explicitly or pass an already built delegate. Otherwise the call fails to
        /// compile or binds to an unintended arity.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller(
            TActionA0_R0 aMethod)
        {
            // Each call builds a new proxy around the given delegate. No caller object is cached
            // or shared between calls, even for the same method.
            return new ProxyForA0_R0(aMethod);
        }

        #endregion

        #region TActionA0_R1<R1>


        /// <summary>
        /// The single generic argument R1 here is the type of the one by-reference output. For
        /// MethodCaller&lt;A1&gt; further down, the single argument is an input instead. Which one
        /// binds is decided by the delegate type passed in.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1>(
            TActionA0_R1<R1> aMethod)
        {
            // The return type is generic over TContext only, so the static type R1 does not
            // outlive this call. Callers built from any overload can sit in one collection of
            // IWcfQueryCaller<TContext>.
            return new ProxyForA0_R1<R1>(aMethod);
        }

        #endregion

        #region TActionA0_R2<R1,R2>


        /// <summary>
        /// Factory for a context-only method with two by-reference outputs.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2>(
            TActionA0_R2<R1, R2> aMethod)
        {
            // R1 and R2 are passed to ProxyForA0_R2 in the order received, so the first type
            // argument at the call site describes the delegate's first output.
            return new ProxyForA0_R2<R1, R2>(aMethod);
        }

        #endregion

        #region TActionA0_R3<R1,R2,R3>


        /// <summary>
        /// Factory for the three-output, no-input shape.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3>(
            TActionA0_R3<R1, R2, R3> aMethod)
        {
            // Three type arguments also fit MethodCaller<A1, R1, R2>, MethodCaller<A1, A2, R1> and
            // MethodCaller<A1, A2, A3>. With a method group, only the overload whose delegate the
            // method converts to is applicable.
            return new ProxyForA0_R3<R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA0_R4<R1,R2,R3,R4>


        /// <summary>
        /// Factory for four outputs and no input. Four type parameters are shared with four other
        /// MethodCaller overloads, from one input with three outputs up to four inputs with none.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4>(
            TActionA0_R4<R1, R2, R3, R4> aMethod)
        {
            // aMethod is handed to the proxy unchanged, and this factory does no null check of its
            // own.
            return new ProxyForA0_R4<R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA0_R5<R1,R2,R3,R4,R5>


        /// <summary>
        /// Factory for five outputs and no input. The five-parameter group also holds A1_R4, A2_R3,
        /// A3_R2, A4_R1 and A5_R0.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4, R5>(
            TActionA0_R5<R1, R2, R3, R4, R5> aMethod)
        {
            // Example: MethodCaller<int, int, string, string, bool>(m) lands here only if m is or
            // converts to TActionA0_R5. The same arguments with a method that takes two inputs and
            // fills three outputs bind to the A2_R3 overload instead.
            return new ProxyForA0_R5<R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA0_R6<R1,R2,R3,R4,R5,R6>


        /// <summary>
        /// Six outputs and no input: one of seven MethodCaller overloads with six type parameters,
        /// which run from zero inputs with six outputs to six inputs with none.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4, R5, R6>(
            TActionA0_R6<R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA0_R6<R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA0_R7<R1,R2,R3,R4,R5,R6,R7>


        /// <summary>
        /// Seven outputs and no input. Among the eight MethodCaller overloads with seven type
        /// parameters, this is the only one whose first type argument already names an output.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4, R5, R6, R7>(
            TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA0_R7<R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA0_R8<R1,R2,R3,R4,R5,R6,R7,R8>


        /// <summary>
        /// With no inputs this overload has eight type parameters, which is the same count as
        /// MethodCaller&lt;A1..A8&gt;. Only the delegate type separates the two, so explicit type
        /// arguments must match the intended delegate exactly.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            // Nine MethodCaller overloads share eight type parameters, from this one through
            // MethodCaller<A1..A8>, which makes this the largest same-count group in the class.
            return new ProxyForA0_R8<R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA0_R<R>


        /// <summary>
        /// FunctionCaller is named separately from MethodCaller. Its overloads therefore never
        /// compete with the action overloads that have the same type-parameter count. For example,
        /// FunctionCaller&lt;R&gt; and MethodCaller&lt;R1&gt; both have one type parameter.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<R>(
            TFuncA0_R<R> aMethod)
        {
            // R is the delegate's return type, as TFuncA0_R declares, so it must be a real type. A
            // method returning void cannot bind here and needs a MethodCaller overload. Among
            // FunctionCaller overloads each input count gives a different type-parameter count, so
            // the count alone picks the overload.
            return new ProxyForA0_R<R>(aMethod);
        }

        #endregion

        #region TActionA1_R0<A1>


        /// <summary>
        /// One input and no outputs. This overload shares its single type parameter count with
        /// MethodCaller&lt;R1&gt; for the no-input, one-output shape.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1>(
            TActionA1_R0<A1> aMethod)
        {
            // With MethodCaller<int>(m), this overload applies only if m converts to
            // TActionA1_R0<int>. If m converts to TActionA0_R1<int> instead, the output overload
            // is chosen.
            return new ProxyForA1_R0<A1>(aMethod);
        }

        #endregion

        #region TActionA1_R1<A1,R1>


        /// <summary>
        /// This overload competes with MethodCaller&lt;A1, A2&gt; (two inputs, no output) on
        /// type-parameter count. The delegate argument selects between them.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1>(
            TActionA1_R1<A1, R1> aMethod)
        {
            // Two type parameters are also used by MethodCaller<R1, R2>, so three shapes compete
            // at this count, not two.
            return new ProxyForA1_R1<A1, R1>(aMethod);
        }

        #endregion

        #region TActionA1_R2<A1,R1,R2>


        /// <summary>
        /// Example: MethodCaller&lt;int, string, bool&gt;(m) reads as one int input with string and
        /// bool outputs. Three-argument calls also match MethodCaller&lt;R1, R2, R3&gt;,
        /// MethodCaller&lt;A1, A2, R1&gt; and MethodCaller&lt;A1, A2, A3&gt;, so the delegate type
        /// of m decides.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2>(
            TActionA1_R2<A1, R1, R2> aMethod)
        {
            return new ProxyForA1_R2<A1, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA1_R3<A1,R1,R2,R3>


        /// <summary>
        /// One input and three outputs. The four type parameters are shared with the A0_R4, A2_R2,
        /// A3_R1 and A4_R0 overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3>(
            TActionA1_R3<A1, R1, R2, R3> aMethod)
        {
            return new ProxyForA1_R3<A1, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA1_R4<A1,R1,R2,R3,R4>


        /// <summary>
        /// One input and four outputs, in the five-parameter group with A0_R5, A2_R3, A3_R2, A4_R1
        /// and A5_R0.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4>(
            TActionA1_R4<A1, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA1_R4<A1, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA1_R5<A1,R1,R2,R3,R4,R5>


        /// <summary>
        /// TActionA1_R5 declares its results as out parameters, so a bound method must declare out
        /// on all five. A ref parameter in the same place does not convert.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4, R5>(
            TActionA1_R5<A1, R1, R2, R3, R4, R5> aMethod)
        {
            // Type arguments keep the order input first, then outputs. For MethodCaller<long, int,
            // int, int, int, int>, long is the input and the five ints are outputs.
            return new ProxyForA1_R5<A1, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA1_R6<A1,R1,R2,R3,R4,R5,R6>


        /// <summary>
        /// One input and six outputs, the TActionA1_R6 shape. Seven type parameters put it in a
        /// group of eight MethodCaller overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4, R5, R6>(
            TActionA1_R6<A1, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA1_R6<A1, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA1_R7<A1,R1,R2,R3,R4,R5,R6,R7>


        /// <summary>
        /// One input and seven outputs. With eight type parameters it competes with eight other
        /// MethodCaller overloads, including both no-input eight-output and eight-input no-output.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4, R5, R6, R7>(
            TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA1_R7<A1, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA1_R8<A1,R1,R2,R3,R4,R5,R6,R7,R8>


        /// <summary>
        /// Nine type parameters place this in a group of eight MethodCaller overloads, from A1_R8
        /// through A8_R1. It is the only nine-parameter overload with a single input.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA1_R<A1,R>


        /// <summary>
        /// The type arguments are ordered inputs first, then the result type. FunctionCaller&lt;A1,
        /// R&gt; therefore means one input of type A1 that returns R.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, R>(
            TFuncA1_R<A1, R> aMethod)
        {
            // Example: FunctionCaller<int, string>(f) expects f to take the context and an int and
            // return a string. Writing FunctionCaller<string, int> instead asks for a string input
            // and an int result.
            return new ProxyForA1_R<A1, R>(aMethod);
        }

        #endregion

        #region TActionA2_R0<A1,A2>


        /// <summary>
        /// Two inputs and no output. TActionA2_R0 is the context, then A1 and A2, returning void.
        /// It shares its two type parameters with MethodCaller&lt;A1, R1&gt; and
        /// MethodCaller&lt;R1, R2&gt;.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2>(
            TActionA2_R0<A1, A2> aMethod)
        {
            return new ProxyForA2_R0<A1, A2>(aMethod);
        }

        #endregion

        #region TActionA2_R1<A1,A2,R1>


        /// <summary>
        /// TActionA2_R1 ends in one out parameter after the two inputs. A method whose last
        /// parameter is ref or a plain value instead does not bind to this overload.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1>(
            TActionA2_R1<A1, A2, R1> aMethod)
        {
            // One result comes back through out here rather than as a return value. A method that
            // returns its single result must go through FunctionCaller<A1, A2, R> instead.
            return new ProxyForA2_R1<A1, A2, R1>(aMethod);
        }

        #endregion

        #region TActionA2_R2<A1,A2,R1,R2>


        /// <summary>
        /// Two inputs and two outputs. Its four type parameters match four other MethodCaller
        /// shapes, so an explicit call like MethodCaller&lt;int, int, int, int&gt; relies entirely
        /// on the delegate to resolve.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2>(
            TActionA2_R2<A1, A2, R1, R2> aMethod)
        {
            return new ProxyForA2_R2<A1, A2, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA2_R3<A1,A2,R1,R2,R3>


        /// <summary>
        /// Two inputs and three outputs, the TActionA2_R3 shape, with five type parameters shared
        /// by six MethodCaller overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3>(
            TActionA2_R3<A1, A2, R1, R2, R3> aMethod)
        {
            return new ProxyForA2_R3<A1, A2, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA2_R4<A1,A2,R1,R2,R3,R4>


        /// <summary>
        /// Two inputs and four outputs. Example: MethodCaller&lt;int, string, bool, bool, long,
        /// DateTime&gt; treats int and string as inputs and the rest as outputs.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4>(
            TActionA2_R4<A1, A2, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA2_R4<A1, A2, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA2_R5<A1,A2,R1,R2,R3,R4,R5>


        /// <summary>
        /// Two inputs and five outputs. Seven type parameters put it in the eight-member group that
        /// also holds A0_R7 and A7_R0.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4, R5>(
            TActionA2_R5<A1, A2, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA2_R5<A1, A2, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA2_R6<A1,A2,R1,R2,R3,R4,R5,R6>


        /// <summary>
        /// Two inputs and six outputs. It is one of nine overloads with eight type parameters.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4, R5, R6>(
            TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA2_R6<A1, A2, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA2_R7<A1,A2,R1,R2,R3,R4,R5,R6,R7>


        /// <summary>
        /// Two inputs and seven outputs. Nine type parameters are shared with seven other
        /// MethodCaller overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4, R5, R6, R7>(
            TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA2_R8<A1,A2,R1,R2,R3,R4,R5,R6,R7,R8>


        /// <summary>
        /// Two inputs and eight outputs. Only six MethodCaller overloads have ten type parameters,
        /// A2_R8 through A7_R3, because the eight-input overloads in this class stop at one output.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA2_R<A1,A2,R>


        /// <summary>
        /// FunctionCaller&lt;A1, A2, R&gt; wraps TFuncA2_R. R stays last even though it is the
        /// result, so FunctionCaller&lt;int, string, bool&gt; takes int and string and returns
        /// bool.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, R>(
            TFuncA2_R<A1, A2, R> aMethod)
        {
            return new ProxyForA2_R<A1, A2, R>(aMethod);
        }

        #endregion

        #region TActionA3_R0<A1,A2,A3>


        /// <summary>
        /// Three inputs and no output, TActionA3_R0. Three type parameters are shared with A0_R3,
        /// A1_R2 and A2_R1.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3>(
            TActionA3_R0<A1, A2, A3> aMethod)
        {
            return new ProxyForA3_R0<A1, A2, A3>(aMethod);
        }

        #endregion

        #region TActionA3_R1<A1,A2,A3,R1>


        /// <summary>
        /// Three inputs and one out result, matching TActionA3_R1. The single out parameter is the
        /// fourth after the context.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1>(
            TActionA3_R1<A1, A2, A3, R1> aMethod)
        {
            return new ProxyForA3_R1<A1, A2, A3, R1>(aMethod);
        }

        #endregion

        #region TActionA3_R2<A1,A2,A3,R1,R2>


        /// <summary>
        /// Three inputs and two outputs. This is one of six MethodCaller overloads with five type
        /// parameters.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2>(
            TActionA3_R2<A1, A2, A3, R1, R2> aMethod)
        {
            return new ProxyForA3_R2<A1, A2, A3, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA3_R3<A1,A2,A3,R1,R2,R3>


        /// <summary>
        /// Three inputs and three outputs, the TActionA3_R3 shape. It has six type parameters, like
        /// six other overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3>(
            TActionA3_R3<A1, A2, A3, R1, R2, R3> aMethod)
        {
            return new ProxyForA3_R3<A1, A2, A3, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA3_R4<A1,A2,A3,R1,R2,R3,R4>


        /// <summary>
        /// Three inputs and four outputs. Example: MethodCaller&lt;int, int, int, string, string,
        /// string, string&gt; gives three int inputs and four string outputs.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4>(
            TActionA3_R4<A1, A2, A3, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA3_R4<A1, A2, A3, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA3_R5<A1,A2,A3,R1,R2,R3,R4,R5>


        /// <summary>
        /// Three inputs and five outputs. It has eight type parameters, the same as TActionA8_R0's
        /// overload, so an explicit call with eight ints resolves only through the delegate.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5>(
            TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA3_R5<A1, A2, A3, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA3_R6<A1,A2,A3,R1,R2,R3,R4,R5,R6>


        /// <summary>
        /// Three inputs and six outputs, in the nine-parameter group that runs from A1_R8 to A8_R1.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5, R6>(
            TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA3_R7<A1,A2,A3,R1,R2,R3,R4,R5,R6,R7>


        /// <summary>
        /// Three inputs and seven outputs. It is one of six MethodCaller overloads with ten type
        /// parameters.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(
            TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA3_R8<A1,A2,A3,R1,R2,R3,R4,R5,R6,R7,R8>


        /// <summary>
        /// Three inputs and eight outputs. Eleven type parameters are shared with A4_R7, A5_R6,
        /// A6_R5 and A7_R4 only.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA3_R<A1,A2,A3,R>


        /// <summary>
        /// Three inputs and one returned value. Its four type parameters never clash with the five
        /// four-parameter MethodCaller overloads because the method name differs.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, R>(
            TFuncA3_R<A1, A2, A3, R> aMethod)
        {
            return new ProxyForA3_R<A1, A2, A3, R>(aMethod);
        }

        #endregion

        #region TActionA4_R0<A1,A2,A3,A4>


        /// <summary>
        /// Four inputs and no output, TActionA4_R0. It shares four type parameters with A0_R4,
        /// A1_R3, A2_R2 and A3_R1.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4>(
            TActionA4_R0<A1, A2, A3, A4> aMethod)
        {
            return new ProxyForA4_R0<A1, A2, A3, A4>(aMethod);
        }

        #endregion

        #region TActionA4_R1<A1,A2,A3,A4,R1>


        /// <summary>
        /// Four inputs and one out result. This shape has five type parameters, like six
        /// MethodCaller overloads in total.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1>(
            TActionA4_R1<A1, A2, A3, A4, R1> aMethod)
        {
            return new ProxyForA4_R1<A1, A2, A3, A4, R1>(aMethod);
        }

        #endregion

        #region TActionA4_R2<A1,A2,A3,A4,R1,R2>


        /// <summary>
        /// Four inputs and two outputs. Six type parameters are shared by seven overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2>(
            TActionA4_R2<A1, A2, A3, A4, R1, R2> aMethod)
        {
            return new ProxyForA4_R2<A1, A2, A3, A4, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA4_R3<A1,A2,A3,A4,R1,R2,R3>


        /// <summary>
        /// Four inputs and three outputs, the TActionA4_R3 shape. The first four type arguments are
        /// inputs, and the last three are out types.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3>(
            TActionA4_R3<A1, A2, A3, A4, R1, R2, R3> aMethod)
        {
            return new ProxyForA4_R3<A1, A2, A3, A4, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA4_R4<A1,A2,A3,A4,R1,R2,R3,R4>


        /// <summary>
        /// Four inputs and four outputs. With eight type parameters it is one of nine competing
        /// overloads, so passing an untyped lambda will not select it.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4>(
            TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA4_R4<A1, A2, A3, A4, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA4_R5<A1,A2,A3,A4,R1,R2,R3,R4,R5>


        /// <summary>
        /// Four inputs and five outputs. This is one of eight overloads with nine type parameters.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5>(
            TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA4_R6<A1,A2,A3,A4,R1,R2,R3,R4,R5,R6>


        /// <summary>
        /// Four inputs and six outputs. Ten type parameters are shared by six overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(
            TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA4_R7<A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7>


        /// <summary>
        /// Four inputs and seven outputs. Eleven type parameters are shared by five overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(
            TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA4_R8<A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7,R8>


        /// <summary>
        /// Four inputs and eight outputs. Twelve type parameters are shared only with A5_R7, A6_R6
        /// and A7_R5.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA4_R<A1,A2,A3,A4,R>


        /// <summary>
        /// Four inputs and one returned value. This uses TFuncA4_R and has five type parameters,
        /// with R last.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, R>(
            TFuncA4_R<A1, A2, A3, A4, R> aMethod)
        {
            return new ProxyForA4_R<A1, A2, A3, A4, R>(aMethod);
        }

        #endregion

        #region TActionA5_R0<A1,A2,A3,A4,A5>


        /// <summary>
        /// Five inputs and no output, TActionA5_R0. Five type parameters are shared with five other
        /// MethodCaller overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5>(
            TActionA5_R0<A1, A2, A3, A4, A5> aMethod)
        {
            return new ProxyForA5_R0<A1, A2, A3, A4, A5>(aMethod);
        }

        #endregion

        #region TActionA5_R1<A1,A2,A3,A4,A5,R1>


        /// <summary>
        /// Five inputs and one out result. Six type parameters give seven competing overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1>(
            TActionA5_R1<A1, A2, A3, A4, A5, R1> aMethod)
        {
            return new ProxyForA5_R1<A1, A2, A3, A4, A5, R1>(aMethod);
        }

        #endregion

        #region TActionA5_R2<A1,A2,A3,A4,A5,R1,R2>


        /// <summary>
        /// Five inputs and two outputs. This is one of eight overloads with seven type parameters.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2>(
            TActionA5_R2<A1, A2, A3, A4, A5, R1, R2> aMethod)
        {
            return new ProxyForA5_R2<A1, A2, A3, A4, A5, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA5_R3<A1,A2,A3,A4,A5,R1,R2,R3>


        /// <summary>
        /// Five inputs and three outputs. Eight type parameters place it in the largest group, nine
        /// overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3>(
            TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> aMethod)
        {
            return new ProxyForA5_R3<A1, A2, A3, A4, A5, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA5_R4<A1,A2,A3,A4,A5,R1,R2,R3,R4>


        /// <summary>
        /// Five inputs and four outputs. This is one of eight nine-parameter overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4>(
            TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA5_R5<A1,A2,A3,A4,A5,R1,R2,R3,R4,R5>


        /// <summary>
        /// Five inputs and five outputs. It is one of six ten-parameter overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(
            TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA5_R6<A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6>


        /// <summary>
        /// Five inputs and six outputs. Eleven type parameters are shared by five overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(
            TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA5_R7<A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7>


        /// <summary>
        /// Five inputs and seven outputs. Twelve type parameters are shared by four overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(
            TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA5_R8<A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7,R8>


        /// <summary>
        /// Five inputs and eight outputs. Thirteen type parameters are shared only with A6_R7 and
        /// A7_R6.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA5_R<A1,A2,A3,A4,A5,R>


        /// <summary>
        /// Five inputs and one returned value, the TFuncA5_R shape. It has six type parameters.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, R>(
            TFuncA5_R<A1, A2, A3, A4, A5, R> aMethod)
        {
            return new ProxyForA5_R<A1, A2, A3, A4, A5, R>(aMethod);
        }

        #endregion

        #region TActionA6_R0<A1,A2,A3,A4,A5,A6>


        /// <summary>
        /// Six inputs and no output, TActionA6_R0. This is one of seven six-parameter MethodCaller
        /// overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6>(
            TActionA6_R0<A1, A2, A3, A4, A5, A6> aMethod)
        {
            return new ProxyForA6_R0<A1, A2, A3, A4, A5, A6>(aMethod);
        }

        #endregion

        #region TActionA6_R1<A1,A2,A3,A4,A5,A6,R1>


        /// <summary>
        /// Six inputs and one out result. Seven type parameters are shared by eight overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1>(
            TActionA6_R1<A1, A2, A3, A4, A5, A6, R1> aMethod)
        {
            return new ProxyForA6_R1<A1, A2, A3, A4, A5, A6, R1>(aMethod);
        }

        #endregion

        #region TActionA6_R2<A1,A2,A3,A4,A5,A6,R1,R2>


        /// <summary>
        /// Six inputs and two outputs. Eight type parameters are shared by nine overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2>(
            TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> aMethod)
        {
            return new ProxyForA6_R2<A1, A2, A3, A4, A5, A6, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA6_R3<A1,A2,A3,A4,A5,A6,R1,R2,R3>


        /// <summary>
        /// Six inputs and three outputs. This is one of eight nine-parameter overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3>(
            TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> aMethod)
        {
            return new ProxyForA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA6_R4<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4>


        /// <summary>
        /// Six inputs and four outputs. This is one of six ten-parameter overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(
            TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA6_R5<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5>


        /// <summary>
        /// Six inputs and five outputs. Eleven type parameters are shared by five overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(
            TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA6_R6<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6>


        /// <summary>
        /// Six inputs and six outputs. Twelve type parameters are shared by four overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(
            TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA6_R7<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7>


        /// <summary>
        /// Six inputs and seven outputs. Thirteen type parameters are shared with A5_R8 and A7_R6.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(
            TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA6_R8<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7,R8>


        /// <summary>
        /// Six inputs and eight outputs. Fourteen type parameters are shared only with A7_R7.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA6_R<A1,A2,A3,A4,A5,A6,R>


        /// <summary>
        /// Six inputs and one returned value. This uses TFuncA6_R with seven type parameters.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, A6, R>(
            TFuncA6_R<A1, A2, A3, A4, A5, A6, R> aMethod)
        {
            return new ProxyForA6_R<A1, A2, A3, A4, A5, A6, R>(aMethod);
        }

        #endregion

        #region TActionA7_R0<A1,A2,A3,A4,A5,A6,A7>


        /// <summary>
        /// Seven inputs and no output, TActionA7_R0. This is one of eight seven-parameter
        /// MethodCaller overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7>(
            TActionA7_R0<A1, A2, A3, A4, A5, A6, A7> aMethod)
        {
            return new ProxyForA7_R0<A1, A2, A3, A4, A5, A6, A7>(aMethod);
        }

        #endregion

        #region TActionA7_R1<A1,A2,A3,A4,A5,A6,A7,R1>


        /// <summary>
        /// Seven inputs and one out result. It has eight type parameters, the same count as A0_R8
        /// and A8_R0.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1>(
            TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> aMethod)
        {
            return new ProxyForA7_R1<A1, A2, A3, A4, A5, A6, A7, R1>(aMethod);
        }

        #endregion

        #region TActionA7_R2<A1,A2,A3,A4,A5,A6,A7,R1,R2>


        /// <summary>
        /// Seven inputs and two outputs. This is one of eight nine-parameter overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2>(
            TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> aMethod)
        {
            return new ProxyForA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA7_R3<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3>


        /// <summary>
        /// Seven inputs and three outputs. It is the ten-parameter overload with the most inputs.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(
            TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> aMethod)
        {
            return new ProxyForA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA7_R4<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4>


        /// <summary>
        /// Seven inputs and four outputs. Eleven type parameters are shared by five overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(
            TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA7_R5<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5>


        /// <summary>
        /// Seven inputs and five outputs. Twelve type parameters are shared by four overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(
            TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA7_R6<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6>


        /// <summary>
        /// Seven inputs and six outputs. Thirteen type parameters are shared with A5_R8 and A6_R7.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(
            TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA7_R7<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7>


        /// <summary>
        /// Seven inputs and seven outputs. Fourteen type parameters are shared only with A6_R8.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(
            TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA7_R8<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7,R8>


        /// <summary>
        /// Seven inputs and eight outputs. It is the only MethodCaller with fifteen type
        /// parameters, so explicit type arguments alone already pick it.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA7_R<A1,A2,A3,A4,A5,A6,A7,R>


        /// <summary>
        /// Seven inputs and one returned value. Eight type parameters is the most for any
        /// FunctionCaller here, and the different name keeps it apart from the nine eight-parameter
        /// MethodCaller overloads.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, A6, A7, R>(
            TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R> aMethod)
        {
            return new ProxyForA7_R<A1, A2, A3, A4, A5, A6, A7, R>(aMethod);
        }

        #endregion

        #region TActionA8_R0<A1,A2,A3,A4,A5,A6,A7,A8>


        /// <summary>
        /// This overload has eight type parameters, like the no-input, eight-output MethodCaller.
        /// Pass explicit type arguments or a typed delegate so the eight-input shape is chosen.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8>(
            TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> aMethod)
        {
            // All eight type arguments are inputs to TActionA8_R0, whose delegate returns void and
            // has no out parameters.
            return new ProxyForA8_R0<A1, A2, A3, A4, A5, A6, A7, A8>(aMethod);
        }

        #endregion

        #region TActionA8_R1<A1,A2,A3,A4,A5,A6,A7,A8,R1>


        /// <summary>
        /// This overload has nine type parameters and competes on that count with several other
        /// shapes, such as one input with eight outputs. Only the delegate type disambiguates.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1>(
            TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> aMethod)
        {
            // The first eight type arguments are inputs and the ninth is the single out result of
            // TActionA8_R1.
            return new ProxyForA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1>(aMethod);
        }

        #endregion

    }
}
