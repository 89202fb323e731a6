/*
 * Typed front ends for one untyped call. Each overload takes a QueryType, nine to twelve arguments
 * and zero to eight out results. It boxes the arguments into an object array in parameter order
 * and passes the query's numeric value with that array to StaticSingleSolverCall. When results are
 * expected, it treats the returned object as an object array and casts element i to the type of
 * out parameter i+1. The generic type parameters themselves are not passed on; only the boxed
 * values are, so argument and result positions form the contract with whatever handles the query
 * code.
 */
using System.ServiceModel;
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Domain.WcfQueries.Base
{
	public partial class WcfQuerier : B2WcfQueriesClient
	{
		/// <summary>
		/// Nine arguments and seven results. Type arguments are inferred from the argument
		/// expressions and the declared types of the caller's out variables, so those declarations
		/// decide every cast below.
		/// </summary>
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
		{
			// If the result is null, the cast yields null and the first index access throws
			// NullReferenceException. A non-array result throws InvalidCastException, and an array
			// shorter than the number of outs throws IndexOutOfRangeException.
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
			// Out writes go straight to the caller's variables. If a later cast throws, earlier
			// ones such as r1 to r6 have already been overwritten.
			r7 = (R7)aReturnResult[6];
		}

		/// <summary>
		/// Same as the seven-result form, with an eighth result read from element 7, so the
		/// returned array needs at least eight elements.
		/// </summary>
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
			r7 = (R7)aReturnResult[6];
			r8 = (R8)aReturnResult[7];
		}

		/// <summary>
		/// No-result form: whatever StaticSingleSolverCall returns is ignored, so nothing is cast
		/// or checked here.
		/// </summary>
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10)
		{
			// a1 lands at index 0 and a10 at index 9. A null reference argument stays a null
			// element, and value types are boxed.
			StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
		}
		/// <summary>
		/// Only element 0 is read, so a longer array is accepted and an empty one throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
			// If R1 is a non-nullable value type and element 0 is null, the unboxing cast throws
			// NullReferenceException. With R1 = int? the null passes through.
			r1 = (R1)aReturnResult[0];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
			r1 = (R1)aReturnResult[0];
			// For a reference type R2, a null element gives r2 = null, since reference casts
			// accept null.
			r2 = (R2)aReturnResult[1];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			// Casting from object never applies user-defined conversions. An element must already
			// be an R3, or a subtype of it for reference types.
			r3 = (R3)aReturnResult[2];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			// Unboxing needs the exact boxed type: a boxed int will not unbox to long. A boxed
			// enum, however, may be unboxed to its underlying integer type.
			r4 = (R4)aReturnResult[3];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			// With R5 = object, any element, including null, is accepted unchanged.
			r5 = (R5)aReturnResult[4];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
		}
		/// <summary>
		/// Ten arguments and seven results; elements 0 to 6 are read.
		/// </summary>
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
			r7 = (R7)aReturnResult[6];
		}
		/// <summary>
		/// Eight results need an array of at least eight elements; index 7 feeds r8.
		/// </summary>
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
			r7 = (R7)aReturnResult[6];
			r8 = (R8)aReturnResult[7];
		}

		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11)
		{
			// Eleven elements, a1 at index 0 through a11 at index 10. The query is identified by
			// (int)aType, so renumbering a QueryType member changes which query is sent.
			StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
			// For example, a returned array { 42 } with R1 = int gives r1 = 42, while { 42L }
			// throws InvalidCastException because a boxed long is not an int.
			r1 = (R1)aReturnResult[0];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			// Four results, read in order from indices 0 to 3. A cast failure at index 2 leaves r1
			// and r2 already written.
			r4 = (R4)aReturnResult[3];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			// Six results from indices 0 to 5; any elements after index 5 are ignored.
			r6 = (R6)aReturnResult[5];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
			r7 = (R7)aReturnResult[6];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
			r7 = (R7)aReturnResult[6];
			// The largest result count for eleven arguments: indices 0 to 7 map to r1 to r8.
			r8 = (R8)aReturnResult[7];
		}

		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12)
		{
			// Twelve arguments, a12 at index 11. Nothing is read back, so the return value is
			// dropped.
			StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
			// Twelve arguments and one result, which is element 0.
			r1 = (R1)aReturnResult[0];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			// Indices 0 to 3 go to r1 to r4; for example, an array of three elements throws
			// IndexOutOfRangeException when r4 is read.
			r4 = (R4)aReturnResult[3];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
			// Seven results; element 6 feeds r7.
			r7 = (R7)aReturnResult[6];
		}
		public static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
		{
			object[] aReturnResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
			r1 = (R1)aReturnResult[0];
			r2 = (R2)aReturnResult[1];
			r3 = (R3)aReturnResult[2];
			r4 = (R4)aReturnResult[3];
			r5 = (R5)aReturnResult[4];
			r6 = (R6)aReturnResult[5];
			r7 = (R7)aReturnResult[6];
			// Last cast of the largest overload: index 7 to r8. Elements beyond it, if any, are
			// not read.
			r8 = (R8)aReturnResult[7];
		}
	}
}
