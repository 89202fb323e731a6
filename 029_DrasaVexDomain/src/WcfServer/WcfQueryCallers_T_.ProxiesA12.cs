
/*
 * Adapts strongly typed handlers that take a context and twelve arguments to one untyped entry
 * point, IWcfQueryCaller<TContext>.Call. A proxy class wraps each delegate shape and stores it at
 * construction. When called, the proxy casts the object array to A1..A12 by position and invokes
 * the handler. It then boxes the out values, or the return value, into a new object array in
 * declared order. Proxies hold no state besides the delegate.
 */
namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers<TContext>
	{
		/// <summary>
		/// Twelve positional arguments follow the context, and their order A1..A12 matches indices
		/// 0..11 that the proxies read from the untyped parameter array.
		/// </summary>
		public delegate void TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12);

		public delegate void TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1);

		public delegate void TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2);

		public delegate void TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3);

		public delegate void TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4);

		public delegate void TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);

		public delegate void TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);

		public delegate void TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);

		/// <summary>
		/// C# forces the handler to assign all eight out parameters before a normal return. That
		/// lets ProxyForA12_R8 box them without supplying defaults.
		/// </summary>
		public delegate void TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);


		/// <summary>
		/// Wraps a handler that has no results. Call is implemented explicitly, so it can be
		/// reached only through an IWcfQueryCaller&lt;TContext&gt; reference, not through the proxy
		/// type itself.
		/// </summary>
		public class ProxyForA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// Set once in the constructor, and readonly, so a proxy instance stays bound to one
			/// handler for its lifetime.
			/// </summary>
			private readonly TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> fMethod;

			/// <summary>
			/// The constructor makes no null check. A null aMethod therefore surfaces as a
			/// NullReferenceException on the first Call, not at construction.
			/// </summary>
			public ProxyForA12_R0(TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// aParams must hold at least twelve elements. Fewer throws IndexOutOfRangeException,
			/// and elements past index 11 are ignored. A null element passed where the type
			/// argument is a non-nullable value type throws when it is unboxed.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// All twelve casts run before the handler does. A type mismatch, such as a boxed
				// long at index 0 when A1 is int, throws InvalidCastException and the handler is
				// never invoked.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11]);
				// Returns null, not an empty array, for the no-result shape. Code that consumes
				// Call has to treat null as no results when this proxy is in use.
				return null;
			}
		}

		/// <summary>
		/// Reads arguments the same way as ProxyForA12_R0, but returns the single out value in a
		/// one-element array.
		/// </summary>
		public class ProxyForA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> fMethod;

			public ProxyForA12_R1(TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Left unassigned here, because the out contract means the handler writes it
				// before any normal return.
				R1 r1;
				// If the handler throws, the exception propagates out of Call and no result array
				// is built.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out r1);
				// A value-type R1 is boxed into a fresh array. For example, an int result of 5
				// comes back as new object[] { 5 } with the value at index 0.
				return new object[] { r1 };
			}
		}

		/// <summary>
		/// Two-result variant. The returned array keeps out order, with r1 at index 0 and r2 at
		/// index 1.
		/// </summary>
		public class ProxyForA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> fMethod;

			public ProxyForA12_R2(TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out r1, out r2);
				return new object[] { r1, r2 };
			}
		}

		/// <summary>
		/// Three-result variant, with the same positional casts and exception behaviour as the
		/// other proxies.
		/// </summary>
		public class ProxyForA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> fMethod;

			public ProxyForA12_R3(TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out r1, out r2, out r3);
				// The array length equals the out count, three here. A new array is allocated on
				// every call, so a caller may keep or modify it without affecting later calls.
				return new object[] { r1, r2, r3 };
			}
		}

		/// <summary>
		/// Four-result variant. Results land at indices 0 to 3 in out-parameter order.
		/// </summary>
		public class ProxyForA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> fMethod;

			public ProxyForA12_R4(TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out r1, out r2, out r3, out r4);
				return new object[] { r1, r2, r3, r4 };
			}
		}

		/// <summary>
		/// Five-result variant. Index 4 of the returned array holds r5.
		/// </summary>
		public class ProxyForA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> fMethod;

			public ProxyForA12_R5(TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> aMethod)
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
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out r1, out r2, out r3, out r4, out r5);
				return new object[] { r1, r2, r3, r4, r5 };
			}
		}

		/// <summary>
		/// Six-result variant, using the same cast-invoke-box sequence.
		/// </summary>
		public class ProxyForA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6> fMethod;

			public ProxyForA12_R6(TActionA12_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6> aMethod)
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
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out r1, out r2, out r3, out r4, out r5, out r6);
				// A reference-type result that the handler set to null stays a null element in the
				// array, so the array length remains six.
				return new object[] { r1, r2, r3, r4, r5, r6 };
			}
		}

		/// <summary>
		/// Seven-result variant. The returned array has length seven, with r7 at index 6.
		/// </summary>
		public class ProxyForA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7> fMethod;

			public ProxyForA12_R7(TActionA12_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7> aMethod)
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
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				return new object[] { r1, r2, r3, r4, r5, r6, r7 };
			}
		}

		/// <summary>
		/// Eight-result variant, the widest out shape that has a proxy in this file.
		/// </summary>
		public class ProxyForA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			public ProxyForA12_R8(TActionA12_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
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
				R8 r8;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				// The returned array has length eight whenever the handler returns normally.
				return new object[] { r1, r2, r3, r4, r5, r6, r7, r8 };
			}
		}

		/// <summary>
		/// Wraps a handler that yields its result as a return value instead of an out parameter.
		/// Callers of Call get the same one-element array shape as from ProxyForA12_R1.
		/// </summary>
		public class ProxyForA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// Holds the value-returning handler, which receives the same twelve positional casts
			/// as the out-parameter proxies.
			/// </summary>
			private readonly TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R> fMethod;

			public ProxyForA12_R(TFuncA12_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// The return value is captured before boxing. A null reference result becomes a
				// null element, not a null array.
				R r = fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11]);
				// Unlike ProxyForA12_R0, this path never returns null itself. On a normal return
				// the array has exactly one element, which may be null.
				return new object[] { r };
			}
		}
	}
}
