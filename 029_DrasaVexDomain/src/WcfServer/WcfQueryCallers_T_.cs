/*
 * Adapts strongly typed handler delegates to one untyped calling shape,
 * IWcfQueryCaller<TContext>.Call, which takes a context and an object[] of arguments and returns
 * an object[] of results. Each nested proxy holds one delegate. On Call it casts aParams entries
 * by position to the delegate's parameter types, passes the context through unchanged, and invokes
 * the delegate. It then packs the out values or the return value into a new array in declaration
 * order. Handlers with no outputs yield null instead of an array, so callers must handle both a
 * null and a non-null result.
 */
namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers<TContext>
	{
		public partial class ProxyForA0_R<R> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// Reads nothing from aParams, so the array's length and contents do not matter here,
			/// and even a null aParams goes unused. Only the context reaches fMethod, and its
			/// return value becomes the single element of the result.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				var result = fMethod(aContext);
				// A value-type result is boxed into the array. A null reference result still
				// produces a one-element array holding null, which callers can tell apart from the
				// bare null that the no-output proxies return.
				object[] outErray = new object[]
				{
					result
				};
				return outErray;
			}
		}

		/// <summary>
		/// Wraps a handler that takes the context plus one argument and produces nothing; its Call
		/// reads only aParams[0].
		/// </summary>
		public class ProxyForA1_R0<A1> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// Assigned once by the constructor and read on every Call; nothing in the class
			/// reassigns it.
			/// </summary>
			private TActionA1_R0<A1> fMethod;

			/// <summary>
			/// Stores the delegate as given; the proxy adds no behaviour beyond the argument casts
			/// and result handling in Call.
			/// </summary>
			public ProxyForA1_R0(TActionA1_R0<A1> aMethod)	{ fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// When A1 is a value type this cast is an unboxing conversion, which must match
				// exactly. A boxed int in aParams[0] with A1 = long throws InvalidCastException,
				// and a null element throws NullReferenceException. For a reference-type A1 a null
				// element passes through as null. An empty aParams throws IndexOutOfRangeException
				// before fMethod runs.
				fMethod(aContext, (A1) aParams[0]);
				// Returns null rather than an empty array, so callers must read a null result as
				// "no outputs".
				return null;
			}
		}

		/// <summary>
		/// Wraps a handler that takes one argument and reports a single value through an out
		/// parameter instead of a return value.
		/// </summary>
		public class ProxyForA1_R1<A1, R1> : IWcfQueryCaller<TContext>
		{
			private TActionA1_R1<A1, R1> fMethod;

			public ProxyForA1_R1(TActionA1_R1<A1, R1> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Left unassigned because C# requires fMethod to assign every out parameter before
				// it returns normally. If fMethod throws, the exception leaves Call and no array
				// is built.
				R1 r1;
				fMethod(aContext, (A1) aParams[0], out r1);
				// The one-element array mirrors the out parameter, so index 0 of the result is r1.
				object[] outErray = new object[]
				{
					r1
				};
				return outErray;
			}
		}

		/// <summary>
		/// Same pattern with two out values; the result array has length two.
		/// </summary>
		public class ProxyForA1_R2<A1, R1, R2> : IWcfQueryCaller<TContext>
		{
			private TActionA1_R2<A1, R1, R2> fMethod;

			public ProxyForA1_R2(TActionA1_R2<A1, R1, R2> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1) aParams[0],  out r1, out r2);
				// Result positions follow the out parameter order: r1 at index 0 and r2 at index
				// 1. Reordering the handler's out parameters changes what callers find at each
				// index.
				object[] outErray = new object[]
				{
					r1,
					r2
				};
				return outErray;
			}
		}


		/// <summary>
		/// One argument in, three out values back. The result length equals the out parameter
		/// count, three here.
		/// </summary>
		public class ProxyForA1_R3<A1, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private TActionA1_R3<A1, R1, R2, R3> fMethod;

			public ProxyForA1_R3(TActionA1_R3<A1, R1, R2, R3> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				// The cast runs while the arguments are evaluated, before fMethod starts. A bad
				// aParams[0] therefore means fMethod never runs and no result is built.
				fMethod(aContext, (A1) aParams[0], out r1, out r2, out r3);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3
				};
				return outErray;
			}
		}


		/// <summary>
		/// One argument in, four out values back in a four-element array.
		/// </summary>
		public class ProxyForA1_R4<A1, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private TActionA1_R4<A1, R1, R2, R3, R4> fMethod;

			public ProxyForA1_R4(TActionA1_R4<A1, R1, R2, R3, R4> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				// Example: with aParams = { 7 } and A1 = int, fMethod receives (aContext, 7, out
				// r1, out r2, out r3, out r4) and Call returns { r1, r2, r3, r4 }. Any entries
				// after aParams[0] are ignored.
				fMethod(aContext, (A1) aParams[0], out r1, out r2, out r3, out r4);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4
				};
				return outErray;
			}
		}


		/// <summary>
		/// One argument in, five out values back.
		/// </summary>
		public class ProxyForA1_R5<A1, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private TActionA1_R5<A1, R1, R2, R3, R4, R5> fMethod;

			public ProxyForA1_R5(TActionA1_R5<A1, R1, R2, R3, R4, R5> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				fMethod(aContext, (A1) aParams[0], out r1, out r2, out r3, out r4, out r5);
				// Value types among R1 to R5 are boxed one by one, and each element keeps its own
				// runtime type. Callers cast each index back to the matching R type.
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5
				};
				return outErray;
			}
		}


		/// <summary>
		/// One argument in, six out values back in a six-element array.
		/// </summary>
		public class ProxyForA1_R6<A1, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private TActionA1_R6<A1, R1, R2, R3, R4, R5, R6> fMethod;

			public ProxyForA1_R6(TActionA1_R6<A1, R1, R2, R3, R4, R5, R6> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				fMethod(aContext, (A1) aParams[0], out r1, out r2, out r3, out r4, out r5, out r6);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6
				};
				return outErray;
			}
		}


		/// <summary>
		/// One argument in, seven out values back in a seven-element array.
		/// </summary>
		public class ProxyForA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> fMethod;

			public ProxyForA1_R7(TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				fMethod(aContext, (A1) aParams[0], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6,
					r7
				};
				return outErray;
			}
		}


		/// <summary>
		/// Largest one-argument shape here: a single cast in and eight out values back.
		/// </summary>
		public class ProxyForA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			public ProxyForA1_R8(TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { fMethod = aMethod; }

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
				// Only aParams[0] is read, so an argument array of length one is enough. The eight
				// outs fill an eight-element array in declaration order.
				fMethod(aContext, (A1) aParams[0], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6,
					r7,
					r8
				};
				return outErray;
			}
		}


		/// <summary>
		/// Unlike the classes above that gather out parameters, this one wraps a delegate with an
		/// ordinary return value, which becomes the only element of the result.
		/// </summary>
		public class ProxyForA1_R<A1, R> : IWcfQueryCaller<TContext>
		{
			private TFuncA1_R<A1, R> fMethod;

			public ProxyForA1_R(TFuncA1_R<A1, R> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Typed as R here; a value-type result is boxed only when it is stored in the
				// array below.
				R result = fMethod(aContext, (A1) aParams[0]);
				object[] outErray = new object[]
				{
					result
				};
				return outErray;
			}
		}




		/// <summary>
		/// Two arguments, no outputs; Call returns null after the handler finishes.
		/// </summary>
		public class ProxyForA2_R0<A1, A2> : IWcfQueryCaller<TContext>
		{
			private TActionA2_R0<A1, A2> fMethod;

			public ProxyForA2_R0(TActionA2_R0<A1, A2> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Arguments are evaluated left to right, so aParams[0] is cast before aParams[1].
				// If either cast throws, fMethod is never called. aParams needs at least two
				// elements, and any extra ones are ignored.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1]);
				return null;
			}
		}

		/// <summary>
		/// Two arguments in, one out value back.
		/// </summary>
		public class ProxyForA2_R1<A1, A2, R1> : IWcfQueryCaller<TContext>
		{
			private TActionA2_R1<A1, A2, R1> fMethod;

			public ProxyForA2_R1(TActionA2_R1<A1, A2, R1> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				// aParams[0] maps to A1 and aParams[1] to A2 strictly by index, so the caller must
				// send arguments in the handler's declared order. Two same-typed arguments sent in
				// swapped order cast without error and reach the handler swapped.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], out r1);
				object[] outErray = new object[]
				{
					r1
				};
				return outErray;
			}
		}

		/// <summary>
		/// Two arguments in, two out values back.
		/// </summary>
		public class ProxyForA2_R2<A1, A2, R1, R2> : IWcfQueryCaller<TContext>
		{
			private TActionA2_R2<A1, A2, R1, R2> fMethod;

			public ProxyForA2_R2(TActionA2_R2<A1, A2, R1, R2> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				// Example: aParams = { "id", 3 } with A1 = string and A2 = int gives
				// fMethod(aContext, "id", 3, out r1, out r2), and Call returns { r1, r2 }.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], out r1, out r2);
				object[] outErray = new object[]
				{
					r1,
					r2
				};
				return outErray;
			}
		}


		/// <summary>
		/// Two arguments in, three out values back.
		/// </summary>
		public class ProxyForA2_R3<A1, A2, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private TActionA2_R3<A1, A2, R1, R2, R3> fMethod;

			public ProxyForA2_R3(TActionA2_R3<A1, A2, R1, R2, R3> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], out r1, out r2, out r3);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3
				};
				return outErray;
			}
		}


		/// <summary>
		/// Two arguments in, four out values back.
		/// </summary>
		public class ProxyForA2_R4<A1, A2, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private TActionA2_R4<A1, A2, R1, R2, R3, R4> fMethod;

			public ProxyForA2_R4(TActionA2_R4<A1, A2, R1, R2, R3, R4> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], out r1, out r2, out r3, out r4);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4
				};
				return outErray;
			}
		}


		/// <summary>
		/// Two arguments in, five out values back.
		/// </summary>
		public class ProxyForA2_R5<A1, A2, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private TActionA2_R5<A1, A2, R1, R2, R3, R4, R5> fMethod;

			public ProxyForA2_R5(TActionA2_R5<A1, A2, R1, R2, R3, R4, R5> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], out r1, out r2, out r3, out r4, out r5);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5
				};
				return outErray;
			}
		}


		/// <summary>
		/// Two arguments in, six out values back.
		/// </summary>
		public class ProxyForA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> fMethod;

			public ProxyForA2_R6(TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], out r1, out r2, out r3, out r4, out r5, out r6);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6
				};
				return outErray;
			}
		}


		/// <summary>
		/// Two arguments in, seven out values back.
		/// </summary>
		public class ProxyForA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> fMethod;

			public ProxyForA2_R7(TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6,
					r7
				};
				return outErray;
			}
		}


		/// <summary>
		/// Largest two-argument shape here: two casts in and eight out values back in an
		/// eight-element array.
		/// </summary>
		public class ProxyForA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			public ProxyForA2_R8(TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { fMethod = aMethod; }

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
				// Both casts finish before any out value is produced. A failed cast therefore
				// leaves r1 to r8 unassigned and no array built.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6,
					r7,
					r8
				};
				return outErray;
			}
		}


		/// <summary>
		/// Two arguments and a plain return value, wrapped as a one-element result.
		/// </summary>
		public class ProxyForA2_R<A1, A2, R> : IWcfQueryCaller<TContext>
		{
			private TFuncA2_R<A1, A2, R> fMethod;

			public ProxyForA2_R(TFuncA2_R<A1, A2, R> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// The result is never null as an array. Even a null return from fMethod yields {
				// null }.
				R result = fMethod(aContext, (A1) aParams[0], (A2) aParams[1]);
				object[] outErray = new object[]
				{
					result
				};
				return outErray;
			}
		}




		/// <summary>
		/// Three arguments, no outputs.
		/// </summary>
		public class ProxyForA3_R0<A1, A2, A3> : IWcfQueryCaller<TContext>
		{
			private TActionA3_R0<A1, A2, A3> fMethod;

			public ProxyForA3_R0(TActionA3_R0<A1, A2, A3> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// aParams must hold at least three elements. Index 2 is read last, so with only
				// two entries the first two casts succeed and then IndexOutOfRangeException is
				// thrown before fMethod runs.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2]);
				return null;
			}
		}

		/// <summary>
		/// Three arguments in, one out value back.
		/// </summary>
		public class ProxyForA3_R1<A1, A2, A3, R1> : IWcfQueryCaller<TContext>
		{
			private TActionA3_R1<A1, A2, A3, R1> fMethod;

			public ProxyForA3_R1(TActionA3_R1<A1, A2, A3, R1> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				// The context always goes first and is never taken from aParams. Index 0 of
				// aParams is the first handler argument after the context.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], out r1);
				object[] outErray = new object[]
				{
					r1
				};
				return outErray;
			}
		}

		/// <summary>
		/// Three arguments in, two out values back.
		/// </summary>
		public class ProxyForA3_R2<A1, A2, A3, R1, R2> : IWcfQueryCaller<TContext>
		{
			private TActionA3_R2<A1, A2, A3, R1, R2> fMethod;

			public ProxyForA3_R2(TActionA3_R2<A1, A2, A3, R1, R2> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], out r1, out r2);
				object[] outErray = new object[]
				{
					r1,
					r2
				};
				return outErray;
			}
		}


		/// <summary>
		/// Three arguments in, three out values back.
		/// </summary>
		public class ProxyForA3_R3<A1, A2, A3, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private TActionA3_R3<A1, A2, A3, R1, R2, R3> fMethod;

			public ProxyForA3_R3(TActionA3_R3<A1, A2, A3, R1, R2, R3> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], out r1, out r2, out r3);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3
				};
				return outErray;
			}
		}


		/// <summary>
		/// Three arguments in, four out values back.
		/// </summary>
		public class ProxyForA3_R4<A1, A2, A3, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private TActionA3_R4<A1, A2, A3, R1, R2, R3, R4> fMethod;

			public ProxyForA3_R4(TActionA3_R4<A1, A2, A3, R1, R2, R3, R4> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], out r1, out r2, out r3, out r4);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4
				};
				return outErray;
			}
		}


		/// <summary>
		/// Three arguments in, five out values back.
		/// </summary>
		public class ProxyForA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> fMethod;

			public ProxyForA3_R5(TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], out r1, out r2, out r3, out r4, out r5);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5
				};
				return outErray;
			}
		}


		/// <summary>
		/// Three arguments in, six out values back.
		/// </summary>
		public class ProxyForA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> fMethod;

			public ProxyForA3_R6(TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], out r1, out r2, out r3, out r4, out r5, out r6);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6
				};
				return outErray;
			}
		}


		/// <summary>
		/// Three arguments in, seven out values back.
		/// </summary>
		public class ProxyForA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> fMethod;

			public ProxyForA3_R7(TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6,
					r7
				};
				return outErray;
			}
		}


		/// <summary>
		/// Largest three-argument shape: three casts in and eight out values back.
		/// </summary>
		public class ProxyForA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			public ProxyForA3_R8(TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { fMethod = aMethod; }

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
				// Example: aParams = { a, b, c } produces a result of length eight, no matter how
				// many inputs were sent. The input count and the output count are independent.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6,
					r7,
					r8
				};
				return outErray;
			}
		}


		/// <summary>
		/// Three arguments and a plain return value.
		/// </summary>
		public class ProxyForA3_R<A1, A2, A3, R> : IWcfQueryCaller<TContext>
		{
			private TFuncA3_R<A1, A2, A3, R> fMethod;

			public ProxyForA3_R(TFuncA3_R<A1, A2, A3, R> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// The three casts run in index order before the call. The returned value is boxed
				// into the single-element array below if R is a value type.
				R result = fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2]);
				object[] outErray = new object[]
				{
					result
				};
				return outErray;
			}
		}




		/// <summary>
		/// Four arguments, no outputs.
		/// </summary>
		public class ProxyForA4_R0<A1, A2, A3, A4> : IWcfQueryCaller<TContext>
		{
			private TActionA4_R0<A1, A2, A3, A4> fMethod;

			public ProxyForA4_R0(TActionA4_R0<A1, A2, A3, A4> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Reads indexes 0 to 3, so aParams must hold at least four elements.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3]);
				return null;
			}
		}

		/// <summary>
		/// Four arguments in, one out value back.
		/// </summary>
		public class ProxyForA4_R1<A1, A2, A3, A4, R1> : IWcfQueryCaller<TContext>
		{
			private TActionA4_R1<A1, A2, A3, A4, R1> fMethod;

			public ProxyForA4_R1(TActionA4_R1<A1, A2, A3, A4, R1> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				// Same index-to-parameter mapping as the other classes, extended to aParams[3] for
				// A4; r1 becomes index 0 of the result.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], out r1);
				object[] outErray = new object[]
				{
					r1
				};
				return outErray;
			}
		}

		/// <summary>
		/// Four arguments in, two out values back.
		/// </summary>
		public class ProxyForA4_R2<A1, A2, A3, A4, R1, R2> : IWcfQueryCaller<TContext>
		{
			private TActionA4_R2<A1, A2, A3, A4, R1, R2> fMethod;

			public ProxyForA4_R2(TActionA4_R2<A1, A2, A3, A4, R1, R2> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], out r1, out r2);
				object[] outErray = new object[]
				{
					r1,
					r2
				};
				return outErray;
			}
		}


		/// <summary>
		/// Four arguments in, three out values back.
		/// </summary>
		public class ProxyForA4_R3<A1, A2, A3, A4, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private TActionA4_R3<A1, A2, A3, A4, R1, R2, R3> fMethod;

			public ProxyForA4_R3(TActionA4_R3<A1, A2, A3, A4, R1, R2, R3> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], out r1, out r2, out r3);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3
				};
				return outErray;
			}
		}


		/// <summary>
		/// Four arguments in, four out values back.
		/// </summary>
		public class ProxyForA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> fMethod;

			public ProxyForA4_R4(TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], out r1, out r2, out r3, out r4);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4
				};
				return outErray;
			}
		}


		/// <summary>
		/// Four arguments in, five out values back.
		/// </summary>
		public class ProxyForA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> fMethod;

			public ProxyForA4_R5(TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], out r1, out r2, out r3, out r4, out r5);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5
				};
				return outErray;
			}
		}


		/// <summary>
		/// Four arguments in, six out values back.
		/// </summary>
		public class ProxyForA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> fMethod;

			public ProxyForA4_R6(TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				// Out values are gathered only after fMethod returns normally. A partially filled
				// result is never produced.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], out r1, out r2, out r3, out r4, out r5, out r6);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6
				};
				return outErray;
			}
		}


		/// <summary>
		/// Four arguments in, seven out values back.
		/// </summary>
		public class ProxyForA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> fMethod;

			public ProxyForA4_R7(TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				R7 r7;
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6,
					r7
				};
				return outErray;
			}
		}


		/// <summary>
		/// Largest shape in this set of classes: four casts in and eight out values back.
		/// </summary>
		public class ProxyForA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			public ProxyForA4_R8(TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) { fMethod = aMethod; }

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
				// Example: aParams = { 1, 2, 3, 4 } with all A types int reaches fMethod as
				// (aContext, 1, 2, 3, 4, out r1 … out r8), and Call returns { r1, …, r8 }.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				object[] outErray = new object[]
				{
					r1,
					r2,
					r3,
					r4,
					r5,
					r6,
					r7,
					r8
				};
				return outErray;
			}
		}


		/// <summary>
		/// Four arguments and a plain return value.
		/// </summary>
		public class ProxyForA4_R<A1, A2, A3, A4, R> : IWcfQueryCaller<TContext>
		{
			private TFuncA4_R<A1, A2, A3, A4, R> fMethod;

			public ProxyForA4_R(TFuncA4_R<A1, A2, A3, A4, R> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// If any of the four casts throws, fMethod does not run and no result array is
				// built.
				R result = fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3]);
				object[] outErray = new object[]
				{
					result
				};
				return outErray;
			}
		}




		/// <summary>
		/// Five arguments, no outputs.
		/// </summary>
		public class ProxyForA5_R0<A1, A2, A3, A4, A5> : IWcfQueryCaller<TContext>
		{
			private TActionA5_R0<A1, A2, A3, A4, A5> fMethod;

			public ProxyForA5_R0(TActionA5_R0<A1, A2, A3, A4, A5> aMethod) { fMethod = aMethod; }

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Reads indexes 0 to 4, so aParams must hold at least five elements. The casts
				// follow the same unboxing rules as the smaller variants.
				fMethod(aContext, (A1) aParams[0], (A2) aParams[1], (A3) aParams[2], (A4) aParams[3], (A5) aParams[4]);
				// Null signals "no outputs", matching every other variant that has neither out
				// parameters nor a return value.
				return null;
			}
		}


	}
}
