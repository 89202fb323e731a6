using DrasaVex.Core.DataServicesContracts;

namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers<TContext>
	{
		/// <summary>
		/// Every handler shape in this class takes the context first, then the inputs in order,
		/// then the outputs. The adapters rely on that order when they build the argument list.
		/// </summary>
		public delegate void TActionA0_R0(TContext aContext);

		public delegate void TActionA0_R1<R1>(TContext aContext, out R1 r1);

		public delegate void TActionA0_R2<R1, R2>(TContext aContext, out R1 r1, out R2 r2);

		public delegate void TActionA0_R3<R1, R2, R3>(TContext aContext, out R1 r1, out R2 r2, out R3 r3);

		public delegate void TActionA0_R4<R1, R2, R3, R4>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4);

		public delegate void TActionA0_R5<R1, R2, R3, R4, R5>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);

		public delegate void TActionA0_R6<R1, R2, R3, R4, R5, R6>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);

		public delegate void TActionA0_R7<R1, R2, R3, R4, R5, R6, R7>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);

		public delegate void TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);

		/// <summary>
		/// Adapter for a handler with no inputs and no outputs. It never reads aParams, so a null
		/// or empty array is accepted.
		/// </summary>
		public class ProxyForA0_R0 : IWcfQueryCaller<TContext>
		{
			private readonly TActionA0_R0 fMethod;

			/// <summary>
			/// The handler is stored without a null check. A null handler only fails later, inside
			/// Call.
			/// </summary>
			public ProxyForA0_R0(TActionA0_R0 aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// Returns null rather than an empty array. Callers must treat null as "no results",
			/// not as an error.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				fMethod(aContext);
				return null;
			}
		}

		/// <summary>
		/// Adapter for a handler with no inputs and one output. The result is always a one-element
		/// array.
		/// </summary>
		public class ProxyForA0_R1<R1> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA0_R1<R1> fMethod;

			public ProxyForA0_R1(TActionA0_R1<R1> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// aParams is ignored here, so any length, including null, works.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// The compiler requires the handler to assign every out value, so each slot holds
				// whatever the handler wrote. For a value type the slot holds a boxed copy.
				R1 r1;
				fMethod(aContext, out r1);
				// If the handler throws, no array is built and the exception reaches the caller
				// unchanged.
				return new object[] { r1 };
			}
		}

		public class ProxyForA0_R2<R1, R2> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA0_R2<R1, R2> fMethod;

			public ProxyForA0_R2(TActionA0_R2<R1, R2> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, out r1, out r2);
				return new object[] { r1, r2 };
			}
		}

		public class ProxyForA0_R3<R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA0_R3<R1, R2, R3> fMethod;

			public ProxyForA0_R3(TActionA0_R3<R1, R2, R3> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, out r1, out r2, out r3);
				return new object[] { r1, r2, r3 };
			}
		}

		public class ProxyForA0_R4<R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA0_R4<R1, R2, R3, R4> fMethod;

			public ProxyForA0_R4(TActionA0_R4<R1, R2, R3, R4> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, out r1, out r2, out r3, out r4);
				return new object[] { r1, r2, r3, r4 };
			}
		}

		public class ProxyForA0_R5<R1, R2, R3, R4, R5> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA0_R5<R1, R2, R3, R4, R5> fMethod;

			public ProxyForA0_R5(TActionA0_R5<R1, R2, R3, R4, R5> aMethod)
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
				fMethod(aContext, out r1, out r2, out r3, out r4, out r5);
				return new object[] { r1, r2, r3, r4, r5 };
			}
		}

		public class ProxyForA0_R6<R1, R2, R3, R4, R5, R6> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA0_R6<R1, R2, R3, R4, R5, R6> fMethod;

			public ProxyForA0_R6(TActionA0_R6<R1, R2, R3, R4, R5, R6> aMethod)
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
				fMethod(aContext, out r1, out r2, out r3, out r4, out r5, out r6);
				return new object[] { r1, r2, r3, r4, r5, r6 };
			}
		}

		public class ProxyForA0_R7<R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> fMethod;

			public ProxyForA0_R7(TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> aMethod)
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
				fMethod(aContext, out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				return new object[] { r1, r2, r3, r4, r5, r6, r7 };
			}
		}

		/// <summary>
		/// Largest output count in this file. The array order matches r1..r8, so index 7 is r8.
		/// </summary>
		public class ProxyForA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			public ProxyForA0_R8(TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// The result length always equals the number of out parameters, 8 here. The receiving
			/// side has to read the array by position.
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
				fMethod(aContext, out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				return new object[] { r1, r2, r3, r4, r5, r6, r7, r8 };
			}
		}
	}
}
