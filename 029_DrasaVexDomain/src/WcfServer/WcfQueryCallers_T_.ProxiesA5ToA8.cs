/*
 * Adapts typed query delegates to the untyped IWcfQueryCaller<TContext>.Call(context, object[])
 * entry point, so a dispatcher can invoke a delegate with positional, boxed arguments and get its
 * results back as an object array. Each proxy stores one delegate given at construction, with no
 * other state, so an instance can be built once and called repeatedly. Call unboxes
 * aParams[0..n-1] into the delegate's parameter types in order, passes the context first, and
 * collects results. The _R1 to _R8 proxies pack out values in out-parameter order, the _R proxies
 * wrap the single return value in a one-element array, and the _R0 proxies return null.
 */
namespace DrasaVex.Domain.WcfServer
{
	/// <summary>
	/// Delegates para métodos que executam consultas de uma requisição WCF
	/// </summary>
	public static partial class WcfQueryCallers<TContext>
	{
		#region Request com 5 parâmetros

		#region Métodos Wcf para Request com 5 parâmetros
		/// <summary>
		/// Wraps a five-argument delegate that reports one result through an out parameter; the
		/// caller sees a one-element result array.
		/// </summary>
		public class ProxyForA5_R1<A1, A2, A3, A4, A5, R1> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// Set once by the constructor and never reassigned; a null delegate is accepted here
			/// and fails only when Call runs, with a NullReferenceException.
			/// </summary>
			private readonly TActionA5_R1<A1, A2, A3, A4, A5, R1> fMethod;
			
			public ProxyForA5_R1(TActionA5_R1<A1, A2, A3, A4, A5, R1> aMethod)
			{
				fMethod = aMethod;
			}

			/// <summary>
			/// Implemented explicitly, so Call is reachable only through an
			/// IWcfQueryCaller&lt;TContext&gt; reference, not through a ProxyForA5_R1 variable.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				// Each cast is an unbox or reference cast that must match exactly: if A1 is int
				// and aParams[0] holds a boxed long, InvalidCastException is thrown, and a null
				// element for a value-type parameter throws NullReferenceException. aParams needs
				// at least five elements or IndexOutOfRangeException occurs, and extra elements
				// are ignored. Because every argument is evaluated before the invocation, a failed
				// cast means the delegate never runs.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out r1);
				// A value-type r1 is boxed into index 0; if the delegate throws, no array is built
				// and the exception propagates to the caller of Call.
				return new object[] { r1 };
			}
		}

		/// <summary>
		/// Same pattern with two out results, returned in the order the delegate declares them.
		/// </summary>
		public class ProxyForA5_R2<A1, A2, A3, A4, A5, R1, R2> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA5_R2<A1, A2, A3, A4, A5, R1, R2> fMethod;
			
			public ProxyForA5_R2(TActionA5_R2<A1, A2, A3, A4, A5, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out r1, out r2);
				// Position carries the meaning: r1 lands at index 0 and r2 at index 1, so
				// reordering the out parameters of the delegate silently swaps what callers read.
				return new object[] { r1, r2};
			}
		}

		/// <summary>
		/// Five positional arguments in, three out results back as a three-element array.
		/// </summary>
		public class ProxyForA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> fMethod;
			
			public ProxyForA5_R3(TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out r1, out r2, out r3);
				// Array length equals the number of out parameters, here three, so callers can
				// index 0 to 2.
				return new object[] { r1, r2, r3};
			}
		}

		/// <summary>
		/// Four out results; input handling matches the other five-argument proxies, including
		/// exact-type unboxing.
		/// </summary>
		public class ProxyForA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> fMethod;
			
			public ProxyForA5_R4(TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out r1, out r2, out r3, out r4);
				// Results occupy indexes 0 to 3 in declaration order.
				return new object[] { r1, r2, r3, r4};
			}
		}

		/// <summary>
		/// Five out results from a five-argument delegate.
		/// </summary>
		public class ProxyForA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> fMethod;
			
			public ProxyForA5_R5(TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out r1, out r2, out r3, out r4, out r5);
				return new object[] { r1, r2, r3, r4, r5};
			}
		}

		/// <summary>
		/// Six out results; the array grows by one slot per out parameter.
		/// </summary>
		public class ProxyForA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> fMethod;
			
			public ProxyForA5_R6(TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out r1, out r2, out r3, out r4, out r5, out r6);
				return new object[] { r1, r2, r3, r4, r5, r6};
			}
		}

		/// <summary>
		/// Seven out results from five positional arguments.
		/// </summary>
		public class ProxyForA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> fMethod;
			
			public ProxyForA5_R7(TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				return new object[] { r1, r2, r3, r4, r5, r6, r7};
			}
		}

		/// <summary>
		/// Largest five-argument variant: eight out results.
		/// </summary>
		public class ProxyForA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			
			public ProxyForA5_R8(TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				R8 r8;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				// Eight boxed results, for example r8 at index 7; unassigned outs cannot occur
				// since C# requires the delegate body to assign every out parameter.
				return new object[] { r1, r2, r3, r4, r5, r6, r7, r8};
			}
		}

		/// <summary>
		/// Five-argument variant for a delegate that returns its result directly instead of through
		/// an out parameter.
		/// </summary>
		public class ProxyForA5_R<A1, A2, A3, A4, A5, R> : IWcfQueryCaller<TContext>
		{
			private readonly TFuncA5_R<A1, A2, A3, A4, A5, R> fMethod;
			public ProxyForA5_R(TFuncA5_R<A1, A2, A3, A4, A5, R> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Argument unboxing and its failure cases are the same as in the out-based
				// proxies; only the result comes from the return value.
				R r = fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4]);
				// Wrapped in a one-element array so callers read index 0 exactly as they would for
				// ProxyForA5_R1.
				return new object[] { r };
			}
		}
		#endregion
		#endregion

		#region Request com 6 parâmetros

		#region Métodos Wcf para Request com 6 parâmetros
		/// <summary>
		/// Six-argument delegate with no results at all.
		/// </summary>
		public class ProxyForA6_R0<A1, A2, A3, A4, A5, A6> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA6_R0<A1, A2, A3, A4, A5, A6> fMethod;
			
			public ProxyForA6_R0(TActionA6_R0<A1, A2, A3, A4, A5, A6> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				 // Requires at least six elements, with aParams[5] cast to A6; the delegate runs
				 // only if all six casts succeed.
				 fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5]);
				// Returns null rather than an empty array, so code consuming the result must test
				// for null before reading Length or indexing.
				return null;
			}
		}

		/// <summary>
		/// Six positional arguments, one out result.
		/// </summary>
		public class ProxyForA6_R1<A1, A2, A3, A4, A5, A6, R1> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA6_R1<A1, A2, A3, A4, A5, A6, R1> fMethod;
			
			public ProxyForA6_R1(TActionA6_R1<A1, A2, A3, A4, A5, A6, R1> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				// Six casts precede the out argument; a shorter aParams fails at the first missing
				// index with IndexOutOfRangeException.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out r1);
				return new object[] { r1 };
			}
		}

		/// <summary>
		/// Six arguments, two out results in declaration order.
		/// </summary>
		public class ProxyForA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> fMethod;
			
			public ProxyForA6_R2(TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out r1, out r2);
				return new object[] { r1, r2};
			}
		}

		/// <summary>
		/// Six arguments, three out results.
		/// </summary>
		public class ProxyForA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> fMethod;
			
			public ProxyForA6_R3(TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out r1, out r2, out r3);
				return new object[] { r1, r2, r3};
			}
		}

		/// <summary>
		/// Six arguments, four out results.
		/// </summary>
		public class ProxyForA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> fMethod;
			
			public ProxyForA6_R4(TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out r1, out r2, out r3, out r4);
				return new object[] { r1, r2, r3, r4};
			}
		}

		/// <summary>
		/// Six arguments, five out results.
		/// </summary>
		public class ProxyForA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> fMethod;
			
			public ProxyForA6_R5(TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out r1, out r2, out r3, out r4, out r5);
				return new object[] { r1, r2, r3, r4, r5};
			}
		}

		/// <summary>
		/// Six arguments, six out results.
		/// </summary>
		public class ProxyForA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> fMethod;
			
			public ProxyForA6_R6(TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out r1, out r2, out r3, out r4, out r5, out r6);
				return new object[] { r1, r2, r3, r4, r5, r6};
			}
		}

		/// <summary>
		/// Six arguments, seven out results.
		/// </summary>
		public class ProxyForA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> fMethod;
			
			public ProxyForA6_R7(TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				return new object[] { r1, r2, r3, r4, r5, r6, r7};
			}
		}

		/// <summary>
		/// Six arguments, eight out results, the largest six-argument form.
		/// </summary>
		public class ProxyForA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			
			public ProxyForA6_R8(TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				R8 r8;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				// Eight slots, r1 at index 0 through r8 at index 7.
				return new object[] { r1, r2, r3, r4, r5, r6, r7, r8};
			}
		}

		/// <summary>
		/// Six-argument form that takes the delegate's return value as the single result.
		/// </summary>
		public class ProxyForA6_R<A1, A2, A3, A4, A5, A6, R> : IWcfQueryCaller<TContext>
		{
			private readonly TFuncA6_R<A1, A2, A3, A4, A5, A6, R> fMethod;
			public ProxyForA6_R(TFuncA6_R<A1, A2, A3, A4, A5, A6, R> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R r = fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5]);
				// One-element array holding the possibly boxed return value; a null return yields
				// an array containing null, not a null array.
				return new object[] { r };
			}
		}
		#endregion
		#endregion

		#region Request com 7 parâmetros

		#region Métodos Wcf para Request com 7 parâmetros
		/// <summary>
		/// Seven-argument delegate with no results.
		/// </summary>
		public class ProxyForA7_R0<A1, A2, A3, A4, A5, A6, A7> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA7_R0<A1, A2, A3, A4, A5, A6, A7> fMethod;
			
			public ProxyForA7_R0(TActionA7_R0<A1, A2, A3, A4, A5, A6, A7> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				 // Reads indexes 0 to 6; elements beyond index 6 are not inspected.
				 fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6]);
				// Null signals "no results", matching the other _R0 proxies.
				return null;
			}
		}

		/// <summary>
		/// Seven arguments, one out result.
		/// </summary>
		public class ProxyForA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> fMethod;
			
			public ProxyForA7_R1(TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out r1);
				// r1 is the only element of the returned array.
				return new object[] { r1 };
			}
		}

		/// <summary>
		/// Seven arguments, two out results.
		/// </summary>
		public class ProxyForA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> fMethod;
			
			public ProxyForA7_R2(TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out r1, out r2);
				return new object[] { r1, r2};
			}
		}

		/// <summary>
		/// Seven arguments, three out results.
		/// </summary>
		public class ProxyForA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> fMethod;
			
			public ProxyForA7_R3(TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out r1, out r2, out r3);
				return new object[] { r1, r2, r3};
			}
		}

		/// <summary>
		/// Seven arguments, four out results.
		/// </summary>
		public class ProxyForA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> fMethod;
			
			public ProxyForA7_R4(TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out r1, out r2, out r3, out r4);
				return new object[] { r1, r2, r3, r4};
			}
		}

		/// <summary>
		/// Seven arguments, five out results.
		/// </summary>
		public class ProxyForA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> fMethod;
			
			public ProxyForA7_R5(TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out r1, out r2, out r3, out r4, out r5);
				return new object[] { r1, r2, r3, r4, r5};
			}
		}

		/// <summary>
		/// Seven arguments, six out results.
		/// </summary>
		public class ProxyForA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> fMethod;
			
			public ProxyForA7_R6(TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out r1, out r2, out r3, out r4, out r5, out r6);
				return new object[] { r1, r2, r3, r4, r5, r6};
			}
		}

		/// <summary>
		/// Seven arguments, seven out results.
		/// </summary>
		public class ProxyForA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> fMethod;
			
			public ProxyForA7_R7(TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				return new object[] { r1, r2, r3, r4, r5, r6, r7};
			}
		}

		/// <summary>
		/// Seven arguments, eight out results.
		/// </summary>
		public class ProxyForA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			
			public ProxyForA7_R8(TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				R8 r8;
				// Casting happens left to right, so with a bad aParams[2] and a bad aParams[5] the
				// exception reports the index 2 cast.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				return new object[] { r1, r2, r3, r4, r5, r6, r7, r8};
			}
		}

		/// <summary>
		/// Seven-argument form returning its single result directly.
		/// </summary>
		public class ProxyForA7_R<A1, A2, A3, A4, A5, A6, A7, R> : IWcfQueryCaller<TContext>
		{
			private readonly TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R> fMethod;
			public ProxyForA7_R(TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// The context is passed first and is not taken from aParams, so aParams holds only
				// the seven query arguments.
				R r = fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6]);
				return new object[] { r };
			}
		}
		#endregion
		#endregion

		#region Request com 8 parâmetros

		#region Métodos Wcf para Request com 8 parâmetros
		/// <summary>
		/// Eight-argument delegate with no results.
		/// </summary>
		public class ProxyForA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> fMethod;
			
			public ProxyForA8_R0(TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				 // aParams must hold at least eight elements, with aParams[7] cast to A8.
				 fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7]);
				// Returns null; the caller learns nothing from Call except that no exception was
				// thrown.
				return null;
			}
		}

		/// <summary>
		/// Eight arguments, one out result.
		/// </summary>
		public class ProxyForA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> fMethod;
			
			public ProxyForA8_R1(TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out r1);
				// Boxed r1 returned alone.
				return new object[] { r1 };
			}
		}

		/// <summary>
		/// Eight arguments, two out results.
		/// </summary>
		public class ProxyForA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> fMethod;
			
			public ProxyForA8_R2(TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out r1, out r2);
				// r1 at index 0, r2 at index 1.
				return new object[] { r1, r2};
			}
		}

		/// <summary>
		/// Eight arguments, three out results.
		/// </summary>
		public class ProxyForA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> fMethod;
			
			public ProxyForA8_R3(TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out r1, out r2, out r3);
				// Three-element array in out-parameter order.
				return new object[] { r1, r2, r3};
			}
		}

		/// <summary>
		/// Eight arguments, four out results, the widest combination in this set.
		/// </summary>
		public class ProxyForA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> fMethod;
			
			public ProxyForA8_R4(TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				// The context goes first, then eight unboxed arguments, then four outs; the
				// delegate runs only if every cast succeeds.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out r1, out r2, out r3, out r4);
				// Four boxed results at indexes 0 to 3, in the order the delegate assigns them as
				// out parameters.
				return new object[] { r1, r2, r3, r4};
			}
		}
		#endregion
		#endregion
	}
}
