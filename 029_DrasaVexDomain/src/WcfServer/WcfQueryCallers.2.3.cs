using DrasaVex.Core.DataServicesContracts;

namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers<TContext>
	{
		/// <summary>
		/// The single input comes right after the context and before any outputs.
		/// </summary>
		public delegate void TActionA1_R0<A1>(TContext aContext, A1 a1);

		public delegate void TActionA1_R1<A1, R1>(TContext aContext, A1 a1, out R1 r1);

		public delegate void TActionA1_R2<A1, R1, R2>(TContext aContext, A1 a1, out R1 r1, out R2 r2);

		public delegate void TActionA1_R3<A1, R1, R2, R3>(TContext aContext, A1 a1, out R1 r1, out R2 r2, out R3 r3);

		public delegate void TActionA1_R4<A1, R1, R2, R3, R4>(TContext aContext, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4);

		/// <summary>
		/// Adapter for one input and no outputs. It needs aParams to hold at least one element.
		/// </summary>
		public class ProxyForA1_R0<A1> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA1_R0<A1> fMethod;

			public ProxyForA1_R0(TActionA1_R0<A1> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// A null aParams throws NullReferenceException, and an empty one throws
			/// IndexOutOfRangeException. Elements past index 0 are ignored.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				// The cast fails with InvalidCastException when the element has the wrong runtime
				// type. A null element cast to a non-nullable value type throws
				// NullReferenceException. No conversion is done, so a boxed int will not cast to
				// long.
				fMethod(aContext, (A1)aParams[0]);
				return null;
			}
		}

		public class ProxyForA1_R1<A1, R1> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA1_R1<A1, R1> fMethod;

			public ProxyForA1_R1(TActionA1_R1<A1, R1> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// The input is cast before the call. A bad argument therefore fails before the handler
			/// runs, and no outputs are produced.
			/// </summary>
			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				fMethod(aContext, (A1)aParams[0], out r1);
				return new object[] { r1 };
			}
		}

		public class ProxyForA1_R2<A1, R1, R2> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA1_R2<A1, R1, R2> fMethod;

			public ProxyForA1_R2(TActionA1_R2<A1, R1, R2> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				fMethod(aContext, (A1)aParams[0], out r1, out r2);
				return new object[] { r1, r2 };
			}
		}

		public class ProxyForA1_R3<A1, R1, R2, R3> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA1_R3<A1, R1, R2, R3> fMethod;

			public ProxyForA1_R3(TActionA1_R3<A1, R1, R2, R3> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				fMethod(aContext, (A1)aParams[0], out r1, out r2, out r3);
				return new object[] { r1, r2, r3 };
			}
		}

		/// <summary>
		/// Largest output count for a single input. The result array holds r1..r4 at indices 0..3.
		/// </summary>
		public class ProxyForA1_R4<A1, R1, R2, R3, R4> : IWcfQueryCaller<TContext>
		{
			private readonly TActionA1_R4<A1, R1, R2, R3, R4> fMethod;

			public ProxyForA1_R4(TActionA1_R4<A1, R1, R2, R3, R4> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller<TContext>.Call(TContext aContext, object[] aParams)
			{
				R1 r1;
				R2 r2;
				R3 r3;
				R4 r4;
				fMethod(aContext, (A1)aParams[0], out r1, out r2, out r3, out r4);
				return new object[] { r1, r2, r3, r4 };
			}
		}
	}
}
