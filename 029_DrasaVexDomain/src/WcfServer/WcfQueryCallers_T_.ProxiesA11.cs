
/*
 * Adapters that let a generic caller invoke a typed handler through IWcfQueryCaller<TContext>,
 * passing a context plus eleven untyped inputs and getting untyped outputs back. Each delegate
 * describes one handler shape: eleven inputs and zero to eight out values, or eleven inputs and a
 * return value. Each ProxyForA11_* class wraps one such delegate. Its Call casts
 * aParams[0]..aParams[10] to A1..A11, invokes the handler, and copies the out values, or the
 * return value, into a new array in parameter order. An adapter holds only the delegate given to
 * its constructor, so Call keeps no state between invocations, and elements past index 10 are
 * never read.
 */
namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers<TContext>
	{
		/// <summary>
		/// Eleven inputs map to aParams[0]..aParams[10].
		/// </summary>
		public delegate void TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11);

		/// <summary>
		/// Same eleven inputs as the no-output shape, plus one out value that the adapter reads
		/// after the call and stores at index 0.
		/// </summary>
		public delegate void TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1);

		/// <summary>
		/// Two out values, which the adapter returns as { r1, r2 }.
		/// </summary>
		public delegate void TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2);

		public delegate void TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3);

		public delegate void TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4);

		public delegate void TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);

		public delegate void TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);

		public delegate void TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);

		/// <summary>
		/// The widest out-value shape here: eight outputs, so eight generic result types.
		/// </summary>
		public delegate void TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);


		/// <summary>
		/// Adapter for eleven inputs and no outputs. It requires at least eleven elements in
		/// aParams.
		/// </summary>
		public class ProxyForA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// The handler this adapter forwards to. It is set once in the constructor and never
			/// reassigned.
			/// </summary>
			private readonly TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> fMethod;

			/// <summary>
			/// The delegate is stored as given with no null check, so a null handler only fails
			/// when Call invokes it, with NullReferenceException.
			/// </summary>
			public ProxyForA11_R0(TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// Every cast is evaluated before the handler runs. A single bad element anywhere in
			/// 0..10 stops the call.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// A null element is accepted for a reference or nullable type. For a plain value
				// type it throws NullReferenceException when unboxed.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10]);
				// Null, not an empty array, signals that there are no results.
				return null;
			}
		}

		/// <summary>
		/// Adapter for eleven inputs and one output. It returns a one-element array.
		/// </summary>
		public class ProxyForA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// Handler with one out value; it is the only state the adapter keeps.
			/// </summary>
			private readonly TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> fMethod;

			public ProxyForA11_R1(TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// Index 10 is the last one read. With ten elements the access throws
			/// IndexOutOfRangeException.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// Declared without a value; C# requires the handler to assign an out parameter
				// before it returns normally, so r1 is always set when it is packed below.
				R1 r1;
				// If the handler throws, nothing is packed and the exception reaches the caller of
				// Call unchanged.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out r1);
				// A value-type R1 is boxed, so an int 5 becomes an object holding 5 at index 0.
				return new object[] { r1 };
			}
		}

		/// <summary>
		/// Adapter for eleven inputs and two outputs; its result always has length 2.
		/// </summary>
		public class ProxyForA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> fMethod;

			public ProxyForA11_R2(TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				// All eleven casts happen before the handler runs, so a bad element leaves the
				// handler uncalled and both out values unused.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out r1, out r2);
				// The order follows the out parameters, so a caller reads r2 at index 1.
				return new object[] { r1, r2 };
			}
		}

		/// <summary>
		/// Adapter for eleven inputs and three outputs, returned at indices 0..2.
		/// </summary>
		public class ProxyForA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> fMethod;

			public ProxyForA11_R3(TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out r1, out r2, out r3);
				// The result always has length 3, even when some out values are null or default.
				return new object[] { r1, r2, r3 };
			}
		}

		/// <summary>
		/// Adapter for eleven inputs and four outputs, returned at indices 0..3.
		/// </summary>
		public class ProxyForA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> fMethod;

			public ProxyForA11_R4(TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out r1, out r2, out r3, out r4);
				// For example, a caller reads r4 at index 3.
				return new object[] { r1, r2, r3, r4 };
			}
		}

		/// <summary>
		/// Adapter for eleven inputs and five outputs, returned at indices 0..4.
		/// </summary>
		public class ProxyForA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> fMethod;

			public ProxyForA11_R5(TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> aMethod)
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
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out r1, out r2, out r3, out r4, out r5);
				// Value-type outputs are boxed one by one as the array is built.
				return new object[] { r1, r2, r3, r4, r5 };
			}
		}

		/// <summary>
		/// Adapter for eleven inputs and six outputs, returned at indices 0..5.
		/// </summary>
		public class ProxyForA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> fMethod;

			public ProxyForA11_R6(TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> aMethod)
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
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out r1, out r2, out r3, out r4, out r5, out r6);
				// The result always has length 6, and r6 sits at index 5.
				return new object[] { r1, r2, r3, r4, r5, r6 };
			}
		}

		/// <summary>
		/// Adapter for eleven inputs and seven outputs, returned at indices 0..6.
		/// </summary>
		public class ProxyForA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> fMethod;

			public ProxyForA11_R7(TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> aMethod)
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
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				// The result always has length 7, and r7 sits at index 6.
				return new object[] { r1, r2, r3, r4, r5, r6, r7 };
			}
		}

		/// <summary>
		/// Adapter for eleven inputs and eight outputs. The result holds r1..r8 at indices 0..7.
		/// </summary>
		public class ProxyForA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			public ProxyForA11_R8(TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// The array length is always 8, whatever the handler put in each out value.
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
				// An input that fails its cast stops the call here, before any of the eight out
				// values exist.
				fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				return new object[] { r1, r2, r3, r4, r5, r6, r7, r8 };
			}
		}

		/// <summary>
		/// Adapter for eleven inputs and a return value. Its result has the same one-element shape
		/// as the one-output adapter.
		/// </summary>
		public class ProxyForA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> : IWcfQueryCaller<TContext>
		{
			/// <summary>
			/// Handler that gives its single result as a return value rather than through an out
			/// parameter.
			/// </summary>
			private readonly TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> fMethod;

			/// <summary>
			/// Like the other constructors, it accepts whatever delegate it is given.
			/// </summary>
			public ProxyForA11_R(TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// The caller sees the same array shape whether the handler used an out value or a
			/// return value.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// A null return value is stored as a null element. The array itself is still
				// non-null and has length 1.
				R r = fMethod(aContext, (A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10]);
				// This array is built fresh on every call, so changing it cannot affect later
				// calls.
				return new object[] { r };
			}
		}
	}
}
