
/*
 * Declares delegate shapes for handlers that receive a TContext and no other input, and hand back
 * from zero to eight results through out parameters. They are nested in WcfQueryCallers<TContext>,
 * so the enclosing class fixes TContext.
 */
namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers<TContext>
	{
		public delegate void TActionA0_R0(TContext aContext);

		public delegate void TActionA0_R1<R1>(TContext aContext, out R1 r1);

		public delegate void TActionA0_R2<R1, R2>(TContext aContext, out R1 r1, out R2 r2);

		public delegate void TActionA0_R3<R1, R2, R3>(TContext aContext, out R1 r1, out R2 r2, out R3 r3);

		public delegate void TActionA0_R4<R1, R2, R3, R4>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4);

		public delegate void TActionA0_R5<R1, R2, R3, R4, R5>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5);

		public delegate void TActionA0_R6<R1, R2, R3, R4, R5, R6>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6);

		public delegate void TActionA0_R7<R1, R2, R3, R4, R5, R6, R7>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7);

		/// <summary>
		/// This is the widest shape here. C# makes the handler assign all eight out parameters
		/// before it returns normally, so readers of them never see unassigned values.
		/// </summary>
		public delegate void TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8>(TContext aContext, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8);









	}
}
