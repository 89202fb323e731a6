using Csla;
using Csla.Serialization.Mobile;

namespace DrasaVex.Domain.WcfServer
{
    public static partial class WcfQueryCallers<TContext>
    {

        #region TActionA0_R0

        /// <summary>
        /// The nested delegate types are generic in TContext through the enclosing class.
        /// TActionA0_R0 under WcfQueryCallers&lt;X&gt; is therefore a different type from the one
        /// under WcfQueryCallers&lt;Y&gt;. A method can only be wrapped by the factories of the
        /// class closed over its own context type. This shape takes only the context and returns
        /// nothing.
        /// </summary>
        public delegate void TActionA0_R0(
            TContext context);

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
        /// Outputs are declared ref, not out. The wrapped method may therefore read a value already
        /// held in each slot, and it is not required to assign one. Changing these to out would
        /// alter every proxy that invokes the delegate.
        /// </summary>
        public delegate void TActionA0_R1<R1>(
            TContext context,
            ref R1 er1);

        /// <summary>
        /// The single generic argument R1 here is the type of the one by-reference output. For
        /// MethodCaller&lt;A1&gt; further down, the single argument is an input instead. Which one
        /// binds is decided by the delegate type passed in.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1>(
            TActionA0_R1<R1> aMethod)
        {
            return new ProxyForA0_R1<R1>(aMethod);
        }

        #endregion

        #region TActionA0_R2<R1,R2>

        /// <summary>
        /// By-reference outputs always follow the context and any inputs, numbered in order. The
        /// proxies depend on this positional order, so reordering parameters changes which value
        /// lands in which slot.
        /// </summary>
        public delegate void TActionA0_R2<R1, R2>(
            TContext context,
            ref R1 er1,
            ref R2 er2);

        /// <summary>
        /// Factory for a context-only method with two by-reference outputs.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2>(
            TActionA0_R2<R1, R2> aMethod)
        {
            return new ProxyForA0_R2<R1, R2>(aMethod);
        }

        #endregion

        #region TActionA0_R3<R1,R2,R3>

        /// <summary>
        /// Context-only shape with three by-reference outputs.
        /// </summary>
        public delegate void TActionA0_R3<R1, R2, R3>(
            TContext context,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3);

        /// <summary>
        /// Factory for the three-output, no-input shape.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3>(
            TActionA0_R3<R1, R2, R3> aMethod)
        {
            return new ProxyForA0_R3<R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA0_R4<R1,R2,R3,R4>

        public delegate void TActionA0_R4<R1, R2, R3, R4>(
            TContext context,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4);

        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4>(
            TActionA0_R4<R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA0_R4<R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA0_R5<R1,R2,R3,R4,R5>

        public delegate void TActionA0_R5<R1, R2, R3, R4, R5>(
            TContext context,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5);

        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4, R5>(
            TActionA0_R5<R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA0_R5<R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA0_R6<R1,R2,R3,R4,R5,R6>

        public delegate void TActionA0_R6<R1, R2, R3, R4, R5, R6>(
            TContext context,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6);

        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4, R5, R6>(
            TActionA0_R6<R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA0_R6<R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA0_R7<R1,R2,R3,R4,R5,R6,R7>

        public delegate void TActionA0_R7<R1, R2, R3, R4, R5, R6, R7>(
            TContext context,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7);

        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4, R5, R6, R7>(
            TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA0_R7<R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA0_R8<R1,R2,R3,R4,R5,R6,R7,R8>

        /// <summary>
        /// Eight by-reference outputs is the largest output count offered for any input count from
        /// zero through seven.
        /// </summary>
        public delegate void TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8>(
            TContext context,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7,
            ref R8 er8);

        /// <summary>
        /// With no inputs this overload has eight type parameters, which is the same count as
        /// MethodCaller&lt;A1..A8&gt;. Only the delegate type separates the two, so explicit type
        /// arguments must match the intended delegate exactly.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA0_R8<R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA0_R<R>

        /// <summary>
        /// The function shape returns one value directly instead of through ref slots. It has no
        /// by-reference outputs at all.
        /// </summary>
        public delegate R TFuncA0_R<R>(
            TContext context);

        /// <summary>
        /// FunctionCaller is named separately from MethodCaller. Its overloads therefore never
        /// compete with the action overloads that have the same type-parameter count. For example,
        /// FunctionCaller&lt;R&gt; and MethodCaller&lt;R1&gt; both have one type parameter.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<R>(
            TFuncA0_R<R> aMethod)
        {
            return new ProxyForA0_R<R>(aMethod);
        }

        #endregion

        #region TActionA1_R0<A1>

        /// <summary>
        /// Inputs are passed by value after the context. Assignments the wrapped method makes to
        /// them are not visible to the caller.
        /// </summary>
        public delegate void TActionA1_R0<A1>(
            TContext context,
            A1 ea1);

        /// <summary>
        /// One input and no outputs. This overload shares its single type parameter count with
        /// MethodCaller&lt;R1&gt; for the no-input, one-output shape.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1>(
            TActionA1_R0<A1> aMethod)
        {
            return new ProxyForA1_R0<A1>(aMethod);
        }

        #endregion

        #region TActionA1_R1<A1,R1>

        /// <summary>
        /// One input followed by one by-reference output.
        /// </summary>
        public delegate void TActionA1_R1<A1, R1>(
            TContext context,
            A1 ea1,
            ref R1 er1);

        /// <summary>
        /// This overload competes with MethodCaller&lt;A1, A2&gt; (two inputs, no output) on
        /// type-parameter count. The delegate argument selects between them.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1>(
            TActionA1_R1<A1, R1> aMethod)
        {
            return new ProxyForA1_R1<A1, R1>(aMethod);
        }

        #endregion

        #region TActionA1_R2<A1,R1,R2>

        public delegate void TActionA1_R2<A1, R1, R2>(
            TContext context,
            A1 ea1,
            ref R1 er1,
            ref R2 er2);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2>(
            TActionA1_R2<A1, R1, R2> aMethod)
        {
            return new ProxyForA1_R2<A1, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA1_R3<A1,R1,R2,R3>

        public delegate void TActionA1_R3<A1, R1, R2, R3>(
            TContext context,
            A1 ea1,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3>(
            TActionA1_R3<A1, R1, R2, R3> aMethod)
        {
            return new ProxyForA1_R3<A1, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA1_R4<A1,R1,R2,R3,R4>

        public delegate void TActionA1_R4<A1, R1, R2, R3, R4>(
            TContext context,
            A1 ea1,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4>(
            TActionA1_R4<A1, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA1_R4<A1, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA1_R5<A1,R1,R2,R3,R4,R5>

        public delegate void TActionA1_R5<A1, R1, R2, R3, R4, R5>(
            TContext context,
            A1 ea1,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4, R5>(
            TActionA1_R5<A1, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA1_R5<A1, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA1_R6<A1,R1,R2,R3,R4,R5,R6>

        public delegate void TActionA1_R6<A1, R1, R2, R3, R4, R5, R6>(
            TContext context,
            A1 ea1,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4, R5, R6>(
            TActionA1_R6<A1, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA1_R6<A1, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA1_R7<A1,R1,R2,R3,R4,R5,R6,R7>

        public delegate void TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7>(
            TContext context,
            A1 ea1,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4, R5, R6, R7>(
            TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA1_R7<A1, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA1_R8<A1,R1,R2,R3,R4,R5,R6,R7,R8>

        public delegate void TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8>(
            TContext context,
            A1 ea1,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7,
            ref R8 er8);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA1_R<A1,R>

        /// <summary>
        /// Function shape with one input. The return type R is the last type argument, after all
        /// inputs.
        /// </summary>
        public delegate R TFuncA1_R<A1, R>(
            TContext context,
            A1 ea1);

        /// <summary>
        /// The type arguments are ordered inputs first, then the result type. FunctionCaller&lt;A1,
        /// R&gt; therefore means one input of type A1 that returns R.
        /// </summary>
        public static IWcfQueryCaller<TContext> FunctionCaller<A1, R>(
            TFuncA1_R<A1, R> aMethod)
        {
            return new ProxyForA1_R<A1, R>(aMethod);
        }

        #endregion

        #region TActionA2_R0<A1,A2>

        /// <summary>
        /// Two inputs and no outputs.
        /// </summary>
        public delegate void TActionA2_R0<A1, A2>(
            TContext context,
            A1 ea1,
            A2 ea2);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2>(
            TActionA2_R0<A1, A2> aMethod)
        {
            return new ProxyForA2_R0<A1, A2>(aMethod);
        }

        #endregion

        #region TActionA2_R1<A1,A2,R1>

        /// <summary>
        /// Two inputs followed by one by-reference output. The context stays first in every shape.
        /// </summary>
        public delegate void TActionA2_R1<A1, A2, R1>(
            TContext context,
            A1 ea1,
            A2 ea2,
            ref R1 er1);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1>(
            TActionA2_R1<A1, A2, R1> aMethod)
        {
            return new ProxyForA2_R1<A1, A2, R1>(aMethod);
        }

        #endregion

        #region TActionA2_R2<A1,A2,R1,R2>

        public delegate void TActionA2_R2<A1, A2, R1, R2>(
            TContext context,
            A1 ea1,
            A2 ea2,
            ref R1 er1,
            ref R2 er2);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2>(
            TActionA2_R2<A1, A2, R1, R2> aMethod)
        {
            return new ProxyForA2_R2<A1, A2, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA2_R3<A1,A2,R1,R2,R3>

        public delegate void TActionA2_R3<A1, A2, R1, R2, R3>(
            TContext context,
            A1 ea1,
            A2 ea2,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3>(
            TActionA2_R3<A1, A2, R1, R2, R3> aMethod)
        {
            return new ProxyForA2_R3<A1, A2, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA2_R4<A1,A2,R1,R2,R3,R4>

        public delegate void TActionA2_R4<A1, A2, R1, R2, R3, R4>(
            TContext context,
            A1 ea1,
            A2 ea2,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4>(
            TActionA2_R4<A1, A2, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA2_R4<A1, A2, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA2_R5<A1,A2,R1,R2,R3,R4,R5>

        public delegate void TActionA2_R5<A1, A2, R1, R2, R3, R4, R5>(
            TContext context,
            A1 ea1,
            A2 ea2,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4, R5>(
            TActionA2_R5<A1, A2, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA2_R5<A1, A2, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA2_R6<A1,A2,R1,R2,R3,R4,R5,R6>

        public delegate void TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6>(
            TContext context,
            A1 ea1,
            A2 ea2,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4, R5, R6>(
            TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA2_R6<A1, A2, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA2_R7<A1,A2,R1,R2,R3,R4,R5,R6,R7>

        public delegate void TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7>(
            TContext context,
            A1 ea1,
            A2 ea2,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4, R5, R6, R7>(
            TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA2_R8<A1,A2,R1,R2,R3,R4,R5,R6,R7,R8>

        /// <summary>
        /// Largest two-input shape, with ten type parameters in total.
        /// </summary>
        public delegate void TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(
            TContext context,
            A1 ea1,
            A2 ea2,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7,
            ref R8 er8);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA2_R<A1,A2,R>

        /// <summary>
        /// Function shape with two inputs returning one value.
        /// </summary>
        public delegate R TFuncA2_R<A1, A2, R>(
            TContext context,
            A1 ea1,
            A2 ea2);

        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, R>(
            TFuncA2_R<A1, A2, R> aMethod)
        {
            return new ProxyForA2_R<A1, A2, R>(aMethod);
        }

        #endregion

        #region TActionA3_R0<A1,A2,A3>

        /// <summary>
        /// Three inputs, no outputs.
        /// </summary>
        public delegate void TActionA3_R0<A1, A2, A3>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3>(
            TActionA3_R0<A1, A2, A3> aMethod)
        {
            return new ProxyForA3_R0<A1, A2, A3>(aMethod);
        }

        #endregion

        #region TActionA3_R1<A1,A2,A3,R1>

        public delegate void TActionA3_R1<A1, A2, A3, R1>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            ref R1 er1);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1>(
            TActionA3_R1<A1, A2, A3, R1> aMethod)
        {
            return new ProxyForA3_R1<A1, A2, A3, R1>(aMethod);
        }

        #endregion

        #region TActionA3_R2<A1,A2,A3,R1,R2>

        public delegate void TActionA3_R2<A1, A2, A3, R1, R2>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            ref R1 er1,
            ref R2 er2);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2>(
            TActionA3_R2<A1, A2, A3, R1, R2> aMethod)
        {
            return new ProxyForA3_R2<A1, A2, A3, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA3_R3<A1,A2,A3,R1,R2,R3>

        public delegate void TActionA3_R3<A1, A2, A3, R1, R2, R3>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3>(
            TActionA3_R3<A1, A2, A3, R1, R2, R3> aMethod)
        {
            return new ProxyForA3_R3<A1, A2, A3, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA3_R4<A1,A2,A3,R1,R2,R3,R4>

        public delegate void TActionA3_R4<A1, A2, A3, R1, R2, R3, R4>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4>(
            TActionA3_R4<A1, A2, A3, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA3_R4<A1, A2, A3, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA3_R5<A1,A2,A3,R1,R2,R3,R4,R5>

        public delegate void TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5>(
            TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA3_R5<A1, A2, A3, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA3_R6<A1,A2,A3,R1,R2,R3,R4,R5,R6>

        public delegate void TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5, R6>(
            TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA3_R7<A1,A2,A3,R1,R2,R3,R4,R5,R6,R7>

        public delegate void TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(
            TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA3_R8<A1,A2,A3,R1,R2,R3,R4,R5,R6,R7,R8>

        /// <summary>
        /// Largest three-input shape, with eleven type parameters.
        /// </summary>
        public delegate void TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7,
            ref R8 er8);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA3_R<A1,A2,A3,R>

        /// <summary>
        /// Function shape with three inputs.
        /// </summary>
        public delegate R TFuncA3_R<A1, A2, A3, R>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3);

        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, R>(
            TFuncA3_R<A1, A2, A3, R> aMethod)
        {
            return new ProxyForA3_R<A1, A2, A3, R>(aMethod);
        }

        #endregion

        #region TActionA4_R0<A1,A2,A3,A4>

        /// <summary>
        /// Four inputs, no outputs.
        /// </summary>
        public delegate void TActionA4_R0<A1, A2, A3, A4>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4>(
            TActionA4_R0<A1, A2, A3, A4> aMethod)
        {
            return new ProxyForA4_R0<A1, A2, A3, A4>(aMethod);
        }

        #endregion

        #region TActionA4_R1<A1,A2,A3,A4,R1>

        public delegate void TActionA4_R1<A1, A2, A3, A4, R1>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            ref R1 er1);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1>(
            TActionA4_R1<A1, A2, A3, A4, R1> aMethod)
        {
            return new ProxyForA4_R1<A1, A2, A3, A4, R1>(aMethod);
        }

        #endregion

        #region TActionA4_R2<A1,A2,A3,A4,R1,R2>

        public delegate void TActionA4_R2<A1, A2, A3, A4, R1, R2>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            ref R1 er1,
            ref R2 er2);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2>(
            TActionA4_R2<A1, A2, A3, A4, R1, R2> aMethod)
        {
            return new ProxyForA4_R2<A1, A2, A3, A4, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA4_R3<A1,A2,A3,A4,R1,R2,R3>

        public delegate void TActionA4_R3<A1, A2, A3, A4, R1, R2, R3>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3>(
            TActionA4_R3<A1, A2, A3, A4, R1, R2, R3> aMethod)
        {
            return new ProxyForA4_R3<A1, A2, A3, A4, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA4_R4<A1,A2,A3,A4,R1,R2,R3,R4>

        public delegate void TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4>(
            TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA4_R4<A1, A2, A3, A4, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA4_R5<A1,A2,A3,A4,R1,R2,R3,R4,R5>

        public delegate void TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5>(
            TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA4_R6<A1,A2,A3,A4,R1,R2,R3,R4,R5,R6>

        public delegate void TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(
            TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA4_R7<A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7>

        public delegate void TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(
            TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA4_R8<A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7,R8>

        /// <summary>
        /// Largest four-input shape, with twelve type parameters.
        /// </summary>
        public delegate void TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7,
            ref R8 er8);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA4_R<A1,A2,A3,A4,R>

        /// <summary>
        /// Function shape with four inputs.
        /// </summary>
        public delegate R TFuncA4_R<A1, A2, A3, A4, R>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4);

        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, R>(
            TFuncA4_R<A1, A2, A3, A4, R> aMethod)
        {
            return new ProxyForA4_R<A1, A2, A3, A4, R>(aMethod);
        }

        #endregion

        #region TActionA5_R0<A1,A2,A3,A4,A5>

        /// <summary>
        /// Five inputs, no outputs.
        /// </summary>
        public delegate void TActionA5_R0<A1, A2, A3, A4, A5>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5>(
            TActionA5_R0<A1, A2, A3, A4, A5> aMethod)
        {
            return new ProxyForA5_R0<A1, A2, A3, A4, A5>(aMethod);
        }

        #endregion

        #region TActionA5_R1<A1,A2,A3,A4,A5,R1>

        public delegate void TActionA5_R1<A1, A2, A3, A4, A5, R1>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            ref R1 er1);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1>(
            TActionA5_R1<A1, A2, A3, A4, A5, R1> aMethod)
        {
            return new ProxyForA5_R1<A1, A2, A3, A4, A5, R1>(aMethod);
        }

        #endregion

        #region TActionA5_R2<A1,A2,A3,A4,A5,R1,R2>

        public delegate void TActionA5_R2<A1, A2, A3, A4, A5, R1, R2>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            ref R1 er1,
            ref R2 er2);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2>(
            TActionA5_R2<A1, A2, A3, A4, A5, R1, R2> aMethod)
        {
            return new ProxyForA5_R2<A1, A2, A3, A4, A5, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA5_R3<A1,A2,A3,A4,A5,R1,R2,R3>

        public delegate void TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3>(
            TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> aMethod)
        {
            return new ProxyForA5_R3<A1, A2, A3, A4, A5, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA5_R4<A1,A2,A3,A4,A5,R1,R2,R3,R4>

        public delegate void TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4>(
            TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA5_R5<A1,A2,A3,A4,A5,R1,R2,R3,R4,R5>

        public delegate void TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(
            TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA5_R6<A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6>

        public delegate void TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(
            TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA5_R7<A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7>

        public delegate void TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(
            TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA5_R8<A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7,R8>

        /// <summary>
        /// Largest five-input shape, with thirteen type parameters.
        /// </summary>
        public delegate void TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7,
            ref R8 er8);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA5_R<A1,A2,A3,A4,A5,R>

        /// <summary>
        /// Function shape with five inputs.
        /// </summary>
        public delegate R TFuncA5_R<A1, A2, A3, A4, A5, R>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5);

        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, R>(
            TFuncA5_R<A1, A2, A3, A4, A5, R> aMethod)
        {
            return new ProxyForA5_R<A1, A2, A3, A4, A5, R>(aMethod);
        }

        #endregion

        #region TActionA6_R0<A1,A2,A3,A4,A5,A6>

        /// <summary>
        /// Six inputs, no outputs.
        /// </summary>
        public delegate void TActionA6_R0<A1, A2, A3, A4, A5, A6>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6>(
            TActionA6_R0<A1, A2, A3, A4, A5, A6> aMethod)
        {
            return new ProxyForA6_R0<A1, A2, A3, A4, A5, A6>(aMethod);
        }

        #endregion

        #region TActionA6_R1<A1,A2,A3,A4,A5,A6,R1>

        public delegate void TActionA6_R1<A1, A2, A3, A4, A5, A6, R1>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            ref R1 er1);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1>(
            TActionA6_R1<A1, A2, A3, A4, A5, A6, R1> aMethod)
        {
            return new ProxyForA6_R1<A1, A2, A3, A4, A5, A6, R1>(aMethod);
        }

        #endregion

        #region TActionA6_R2<A1,A2,A3,A4,A5,A6,R1,R2>

        public delegate void TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            ref R1 er1,
            ref R2 er2);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2>(
            TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> aMethod)
        {
            return new ProxyForA6_R2<A1, A2, A3, A4, A5, A6, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA6_R3<A1,A2,A3,A4,A5,A6,R1,R2,R3>

        public delegate void TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3>(
            TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> aMethod)
        {
            return new ProxyForA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA6_R4<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4>

        public delegate void TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(
            TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA6_R5<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5>

        public delegate void TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(
            TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA6_R6<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6>

        public delegate void TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(
            TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA6_R7<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7>

        public delegate void TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(
            TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA6_R8<A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7,R8>

        /// <summary>
        /// Largest six-input shape, with fourteen type parameters.
        /// </summary>
        public delegate void TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7,
            ref R8 er8);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA6_R<A1,A2,A3,A4,A5,A6,R>

        /// <summary>
        /// Function shape with six inputs.
        /// </summary>
        public delegate R TFuncA6_R<A1, A2, A3, A4, A5, A6, R>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6);

        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, A6, R>(
            TFuncA6_R<A1, A2, A3, A4, A5, A6, R> aMethod)
        {
            return new ProxyForA6_R<A1, A2, A3, A4, A5, A6, R>(aMethod);
        }

        #endregion

        #region TActionA7_R0<A1,A2,A3,A4,A5,A6,A7>

        /// <summary>
        /// Seven inputs, no outputs.
        /// </summary>
        public delegate void TActionA7_R0<A1, A2, A3, A4, A5, A6, A7>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7>(
            TActionA7_R0<A1, A2, A3, A4, A5, A6, A7> aMethod)
        {
            return new ProxyForA7_R0<A1, A2, A3, A4, A5, A6, A7>(aMethod);
        }

        #endregion

        #region TActionA7_R1<A1,A2,A3,A4,A5,A6,A7,R1>

        public delegate void TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            ref R1 er1);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1>(
            TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> aMethod)
        {
            return new ProxyForA7_R1<A1, A2, A3, A4, A5, A6, A7, R1>(aMethod);
        }

        #endregion

        #region TActionA7_R2<A1,A2,A3,A4,A5,A6,A7,R1,R2>

        public delegate void TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            ref R1 er1,
            ref R2 er2);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2>(
            TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> aMethod)
        {
            return new ProxyForA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2>(aMethod);
        }

        #endregion

        #region TActionA7_R3<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3>

        public delegate void TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(
            TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> aMethod)
        {
            return new ProxyForA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(aMethod);
        }

        #endregion

        #region TActionA7_R4<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4>

        public delegate void TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(
            TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> aMethod)
        {
            return new ProxyForA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(aMethod);
        }

        #endregion

        #region TActionA7_R5<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5>

        public delegate void TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(
            TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> aMethod)
        {
            return new ProxyForA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(aMethod);
        }

        #endregion

        #region TActionA7_R6<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6>

        public delegate void TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(
            TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> aMethod)
        {
            return new ProxyForA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(aMethod);
        }

        #endregion

        #region TActionA7_R7<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7>

        public delegate void TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(
            TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> aMethod)
        {
            return new ProxyForA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(aMethod);
        }

        #endregion

        #region TActionA7_R8<A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7,R8>

        /// <summary>
        /// Largest seven-input shape, with fifteen type parameters, which is the most of any
        /// overload here.
        /// </summary>
        public delegate void TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            ref R1 er1,
            ref R2 er2,
            ref R3 er3,
            ref R4 er4,
            ref R5 er5,
            ref R6 er6,
            ref R7 er7,
            ref R8 er8);

        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(
            TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
        {
            return new ProxyForA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
        }

        #endregion

        #region TFuncA7_R<A1,A2,A3,A4,A5,A6,A7,R>

        /// <summary>
        /// Function shape with seven inputs.
        /// </summary>
        public delegate R TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7);

        public static IWcfQueryCaller<TContext> FunctionCaller<A1, A2, A3, A4, A5, A6, A7, R>(
            TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R> aMethod)
        {
            return new ProxyForA7_R<A1, A2, A3, A4, A5, A6, A7, R>(aMethod);
        }

        #endregion

        #region TActionA8_R0<A1,A2,A3,A4,A5,A6,A7,A8>

        /// <summary>
        /// Eight inputs, no outputs. With eight inputs, at most one by-reference output is offered.
        /// </summary>
        public delegate void TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            A8 ea8);

        /// <summary>
        /// This overload has eight type parameters, like the no-input, eight-output MethodCaller.
        /// Pass explicit type arguments or a typed delegate so the eight-input shape is chosen.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8>(
            TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> aMethod)
        {
            return new ProxyForA8_R0<A1, A2, A3, A4, A5, A6, A7, A8>(aMethod);
        }

        #endregion

        #region TActionA8_R1<A1,A2,A3,A4,A5,A6,A7,A8,R1>

        /// <summary>
        /// Eight inputs followed by a single by-reference output. This is the widest input list
        /// supported.
        /// </summary>
        public delegate void TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1>(
            TContext context,
            A1 ea1,
            A2 ea2,
            A3 ea3,
            A4 ea4,
            A5 ea5,
            A6 ea6,
            A7 ea7,
            A8 ea8,
            ref R1 er1);

        /// <summary>
        /// This overload has nine type parameters and competes on that count with several other
        /// shapes, such as one input with eight outputs. Only the delegate type disambiguates.
        /// </summary>
        public static IWcfQueryCaller<TContext> MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1>(
            TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> aMethod)
        {
            return new ProxyForA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1>(aMethod);
        }

        #endregion

    }
}
