
/*
 * Declares delegate shapes for handlers that take the TContext plus one argument of type A1, and
 * return from zero to four results through out parameters.
 */
namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers<TContext>
	{
		public delegate void TActionA1_R0<A1>(TContext aContext, A1 a1);

		public delegate void TActionA1_R1<A1, R1>(TContext aContext, A1 a1, out R1 r1);

		public delegate void TActionA1_R2<A1, R1, R2>(TContext aContext, A1 a1, out R1 r1, out R2 r2);

		public delegate void TActionA1_R3<A1, R1, R2, R3>(TContext aContext, A1 a1, out R1 r1, out R2 r2, out R3 r3);

		public delegate void TActionA1_R4<A1, R1, R2, R3, R4>(TContext aContext, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4);





	}
}
