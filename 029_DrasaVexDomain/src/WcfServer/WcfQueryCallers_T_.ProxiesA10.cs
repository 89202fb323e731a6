
/*
 * Adapts strongly typed handlers that take ten inputs and zero to eight outputs to the untyped
 * IWcfQueryCaller<TContext> call shape. Each proxy holds one handler delegate, set once in its
 * constructor. Call casts aParams[0]..aParams[9] to the input types, passes the context through
 * unchanged, and invokes the handler with fresh out locals. It then packs those outputs, in order,
 * into a new object array, or returns null when there are none. The proxies hold no state besides
 * the handler, so the only order they need is construct, then Call.
 */
namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers<TContext>
	{
		/// <summary>
		/// Ten inputs map one-to-one onto aParams[0]..aParams[9], in declaration order.
		/// </summary>
		public delegate void TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10);

		/// <summary>
		/// The suffix after R counts out parameters. TActionA10_R3, for example, takes thirteen
		/// parameters after the context: ten inputs, then r1, r2 and r3.
		/// </summary>
		public delegate void TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1);

		public delegate void TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2);

		public delegate void TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3);

		public delegate void TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4);

		public delegate void TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);

		public delegate void TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);

		public delegate void TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);

		/// <summary>
		/// With the context this delegate has nineteen parameters, eighteen of them after the
		/// context, and ProxyForA10_R8 below is the adapter that invokes it.
		/// </summary>
		public delegate void TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

		/// <summary>
		/// Adapter for ten inputs and no outputs. aParams must have at least ten elements, and any
		/// extras are ignored.
		/// </summary>
		public class ProxyForA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// The handler stays bound for the proxy's lifetime because the field is readonly, so
			/// one proxy instance can serve many calls without ever changing target.
			/// </summary>
			private readonly TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> fMethod;

			public ProxyForA10_R0(TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> aMethod)
			{
				// A null aMethod is accepted here as given. It fails only on the first Call, as a
				// NullReferenceException from invoking the delegate.
				this.fMethod = aMethod;
			}

			/// <summary>
			/// The casts run left to right before the handler is invoked. The first element that is
			/// missing or of the wrong type throws, and the handler is not called.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Position matters, not name. aParams[k] always becomes input A(k+1), so
				// reordering parameters breaks every client that sends them.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9]);
				// Null means "no results", the same as for the other adapters without outputs.
				return null;
			}
		}

		/// <summary>
		/// Adapter for ten inputs and one output. It returns a one-element array holding r1.
		/// </summary>
		public class ProxyForA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// The delegate type fixes both the ten input casts and the single out type, so one
			/// closed generic proxy matches exactly one handler signature.
			/// </summary>
			private readonly TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> fMethod;

			public ProxyForA10_R1(TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// aParams needs ten elements. With nine, the access to index 9 throws
			/// IndexOutOfRangeException.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Left unassigned because an out argument obliges the handler to assign r1 before
				// it returns normally, which makes the read below definitely assigned.
				R1 r1;
				// The outputs follow the ten inputs in the call. They are not taken from aParams.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1);
				// A value-type R1 such as int is boxed into element 0. A reference output that the
				// handler set to null becomes a null element.
				return new object[] { r1 };
			}
		}

		/// <summary>
		/// For R1 through R8 the result length equals the number of outputs, here two with r1 at
		/// index 0 and r2 at index 1, while R0 returns null rather than an empty array.
		/// </summary>
		public class ProxyForA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> fMethod;

			public ProxyForA10_R2(TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// Unboxing casts need the exact boxed type. A boxed int in aParams[2] cast to a long
			/// A3 throws InvalidCastException. A null element fails for a value-type input but
			/// passes through unchanged for a reference-type input.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2);
				// A new array is built on every call, so a caller can keep or modify it without
				// affecting later calls or other callers.
				return new object[] { r1, r2 };
			}
		}

		/// <summary>
		/// Three outputs give the result { r1, r2, r3 }, with the positions following the out
		/// parameter order of the delegate.
		/// </summary>
		public class ProxyForA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> fMethod;

			public ProxyForA10_R3(TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				// If aParams itself is null, reading index 0 throws NullReferenceException before
				// any cast or handler call.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3);
				return new object[] { r1, r2, r3 };
			}
		}

		/// <summary>
		/// Only the number of out locals and result slots grows from one adapter to the next. The
		/// ten input casts stay identical, so a change to input handling must be repeated in every
		/// class.
		/// </summary>
		public class ProxyForA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> fMethod;

			public ProxyForA10_R4(TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4);
				// Index 3 holds r4. A client that reads results by position depends on this order
				// as much as on the input order.
				return new object[] { r1, r2, r3, r4 };
			}
		}

		public class ProxyForA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> fMethod;

			public ProxyForA10_R5(TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				// aContext is neither read nor checked by the proxy. Whatever the caller supplies,
				// including null, reaches the handler as is.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4, out r5);
				return new object[] { r1, r2, r3, r4, r5 };
			}
		}

		public class ProxyForA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> fMethod;

			public ProxyForA10_R6(TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				R5 r5;
				R6 r6;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4, out r5, out r6);
				// The outputs are copied only after the handler returns, so the array holds their
				// final values rather than any intermediate ones.
				return new object[] { r1, r2, r3, r4, r5, r6 };
			}
		}

		/// <summary>
		/// Seven outputs map to result indices 0 to 6, one past each other in the order r1 to r7.
		/// </summary>
		public class ProxyForA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> fMethod;

			public ProxyForA10_R7(TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				this.fMethod = aMethod;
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
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				return new object[] { r1, r2, r3, r4, r5, r6, r7 };
			}
		}

		/// <summary>
		/// Adapter for the largest shape in this file: ten inputs and eight outputs.
		/// </summary>
		public class ProxyForA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// Holds the handler for the widest shape in this file. Like the other fields it is
			/// assigned once and then only invoked.
			/// </summary>
			private readonly TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			/// <summary>
			/// The constructor only stores the delegate and does no validation, so a mismatch
			/// between handler and client arguments shows up at Call time, not here.
			/// </summary>
			public ProxyForA10_R8(TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// Result indices 0..7 hold r1..r8. Value-type outputs are boxed into the array.
			/// </summary>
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
				// An exception from the handler propagates with no partial result, even if some
				// out values were already assigned.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				// This is the widest mapping here: aParams[0..9] go in, and result[0..7] come back
				// as r1 to r8.
				return new object[] { r1, r2, r3, r4, r5, r6, r7, r8 };
			}
		}
	}
}
