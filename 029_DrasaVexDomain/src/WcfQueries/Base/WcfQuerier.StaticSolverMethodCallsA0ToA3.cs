/*
 * Typed wrappers around an untyped solver call. Each overload takes a query type and a fixed
 * number of arguments, packs the arguments in order into an object array, and passes the enum cast
 * to int to SingleSolverCall (instance overloads) or StaticSingleSolverCall (static overloads).
 * The reply is cast to object[], and its elements are copied by position into the out parameters:
 * element 0 to r1, element 1 to r2, and so on, each cast to the type the caller chose. No state is
 * kept between calls, and overloads without out parameters drop the reply unread.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Domain.WcfQueries.Base
{
	/// <summary>
	/// Klasa służąca za WcfClienta do interfejsu kwerend, wszystkie kwerendy WCF powinny dziedziczyć dokładnie po tej klasie.
	/// </summary>
	public partial class WcfQuerier : B2WcfQueriesClient
	{
        /// <summary>
        /// Ten arguments and seven results. The generic types are inferred from the argument values
        /// and from the declared types of the caller's out variables, so a call with ten inputs and
        /// seven out variables resolves to this overload. The solver reply must hold at least seven
        /// elements, in the order r1 to r7.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10,
                               R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
                                                           out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            // Position in the array is the only thing that tells the callee which value is which,
            // so a1 must stay at index 0 and a10 at index 9. Value-type arguments are boxed here.
            // The explicit cast of the reply throws InvalidCastException if the call returns
            // anything but an object[]. A null reply passes the cast but then fails with
            // NullReferenceException on the first element read.
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            // Each element is cast or unboxed to its out type. Unboxing needs the exact boxed
            // type: a boxed int read into R1 = long throws InvalidCastException. A null element
            // read into a non-nullable value type throws NullReferenceException, while for
            // reference types null passes through unchanged.
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            // If the reply has only six elements, reading index 6 throws IndexOutOfRangeException.
            // By then r1 to r6 have already been written through their references, because out
            // parameters write straight into the caller's variables.
            r7 = (R7)tmpResult[6];
        }
        /// <summary>
        /// Same as the seven-result overload, with an eighth value read from index 7. Elements
        /// beyond index 7 are ignored, so a reply of ten elements still unpacks without error.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10,
                               R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10,
                                                           out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
            r8 = (R8)tmpResult[7];
        }
        /// <summary>
        /// Eleven arguments and no results. The call is made only for its effect, and whatever
        /// SingleSolverCall returns is dropped without the object[] cast, so a reply of any shape,
        /// including null, is accepted.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11)
        {
            SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
        }
        /// <summary>
        /// Eleven arguments and one result taken from element 0 of the reply. It differs from the
        /// eleven-argument, no-result overload only by the out parameter and the extra type
        /// parameter R1.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11,
                                                                                        out R1 r1)
        {
            // The argument array has eleven elements, one per argument, with a11 at index 10.
            // Arguments and results travel in separate arrays, so this index has no bearing on
            // where r1 is read.
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            // A reply such as { 42 } with R1 = int gives r1 = 42. A reply of { 42L } would throw,
            // because a boxed long cannot be unboxed as int.
            r1 = (R1)tmpResult[0];
        }
        /// <summary>
        /// Two results. With a reply of { 3, "ok" }, R1 = int and R2 = string, r1 becomes 3 and r2
        /// becomes "ok". Swapping the two out types would throw InvalidCastException on the first
        /// cast.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11,
                                                                                            out R1 r1, out R2 r2)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
        }
        /// <summary>
        /// Three results read from indices 0 to 2. A reply with only two elements fails on r3 after
        /// r1 and r2 have already been set.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11,
                                                                                        out R1 r1, out R2 r2, out R3 r3)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
        }
        /// <summary>
        /// Four results. The eleven-argument overloads differ only in how many leading reply
        /// elements they read, here indices 0 to 3.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11,
                                                                                                    out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
        }
        /// <summary>
        /// Five results from indices 0 to 4. The order of the out parameters must follow the order
        /// of the values in the reply, since nothing else matches them up.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11,
                                                                            out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
        }
        /// <summary>
        /// Six results from indices 0 to 5. The reply may be longer; surplus elements are never
        /// touched.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11,
                                                                                out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
        }
        /// <summary>
        /// Seven results from indices 0 to 6. Each cast is checked separately, so a type mismatch
        /// at index 4 leaves r1 to r4 set and r5 to r7 unwritten.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11,
                                                                                out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
        }
        /// <summary>
        /// Eight results read from indices 0 to 7, the largest result count any overload here
        /// supports.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11,
                                                                                out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
            r8 = (R8)tmpResult[7];
        }
        /// <summary>
        /// Twelve arguments and no results. The reply is neither cast nor read, so this overload
        /// never fails on the shape of what comes back.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12)
        {
            SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
        }
        /// <summary>
        /// Twelve arguments and one result. a12 sits at index 11 of the argument array, while the
        /// result still comes from index 0 of the reply.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12,
                                                                                            out R1 r1)
        {
            // The same packing pattern as the smaller overloads, extended to twelve elements.
            // Adding or removing a parameter means changing both the signature and this array, in
            // the same position.
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)tmpResult[0];
        }
        /// <summary>
        /// Two results from indices 0 and 1. A null reply reaches the indexer as a null array and
        /// throws NullReferenceException before r1 is assigned.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12,
                                                                                            out R1 r1, out R2 r2)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
        }
        /// <summary>
        /// Three results from indices 0 to 2. Results are read strictly in ascending order, so the
        /// first failing index decides which out values were already written.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12,
                                                                                        out R1 r1, out R2 r2, out R3 r3)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
        }
        /// <summary>
        /// Four results from indices 0 to 3. Type parameters R1 to R4 come from the caller's out
        /// variables, so declaring an out variable as object accepts any element type without a
        /// cast failure.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12,
                                                                                                out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
        }
        /// <summary>
        /// Five results from indices 0 to 4. A reply of exactly five elements is the minimum this
        /// overload accepts.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12,
                                                                                        out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
        }
        /// <summary>
        /// Six results from indices 0 to 5. With a reply of { 1, 2, 3, 4, 5, 6, 7 } the seventh
        /// element is ignored.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12,
                                                                            out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
        }
        /// <summary>
        /// Seven results from indices 0 to 6, with twelve inputs packed as a1 to a12 at indices 0
        /// to 11.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12,
                                                                                out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
        }
        /// <summary>
        /// Twelve arguments and eight results, the widest instance overload here. The reply must
        /// hold at least eight elements, read from indices 0 to 7.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12,
                                                                                out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] tmpResult = (object[])SingleSolverCall((Int32)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
            r8 = (R8)tmpResult[7];
        }

		#region StaticMethods

		/// <summary>
		/// Static counterpart that needs no client instance and routes through
		/// StaticSingleSolverCall instead of the instance SingleSolverCall. With no arguments it
		/// passes null rather than a zero-length array as the argument list, and the reply is
		/// discarded.
		/// </summary>
		public static void StaticSolverMethodCall(QueryType aType)
        {
            StaticSingleSolverCall((int)aType, null);
        }
		/// <summary>
		/// No arguments and one result. The null argument list is sent as in the no-result
		/// overload, while the reply is cast to object[] and element 0 unpacked, as in the instance
		/// overloads.
		/// </summary>
		public static void StaticSolverMethodCall<R1>(QueryType aType, out R1 r1)
		{
            // The query type is cast to int here rather than Int32. Both name the same type, so
            // the code passed matches the instance path for the same QueryType value.
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, null);
            r1 = (R1)tmpResult[0];
		}
        /// <summary>
        /// Two results from indices 0 and 1, with no inputs. A reply of { true, 7 } with R1 = bool
        /// and R2 = int gives r1 = true and r2 = 7.
        /// </summary>
        public static void StaticSolverMethodCall<R1, R2>(QueryType aType, out R1 r1, out R2 r2)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, null);
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
        }
        /// <summary>
        /// Three results from indices 0 to 2. The same rules hold as for the instance overloads:
        /// exact unboxing for value types, and an IndexOutOfRangeException when the reply is too
        /// short.
        /// </summary>
        public static void StaticSolverMethodCall<R1, R2, R3>(QueryType aType, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, null);
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
        }
        /// <summary>
        /// Four results from indices 0 to 3, with no inputs.
        /// </summary>
        public static void StaticSolverMethodCall<R1, R2, R3, R4>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, null);
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
        }
        /// <summary>
        /// Five results from indices 0 to 4, with no inputs.
        /// </summary>
        public static void StaticSolverMethodCall<R1, R2, R3, R4, R5>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, null);
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
        }
        /// <summary>
        /// Six results from indices 0 to 5, with no inputs.
        /// </summary>
        public static void StaticSolverMethodCall<R1, R2, R3, R4, R5, R6>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, null);
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
        }
        /// <summary>
        /// Seven results from indices 0 to 6, with no inputs.
        /// </summary>
        public static void StaticSolverMethodCall<R1, R2, R3, R4, R5, R6, R7>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, null);
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
        }
        /// <summary>
        /// Eight results from indices 0 to 7, the most any argument-free overload reads.
        /// </summary>
        public static void StaticSolverMethodCall<R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, null);
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
            r8 = (R8)tmpResult[7];
        }





        /// <summary>
        /// One argument and no results. The value is wrapped in a one-element array, so even a null
        /// a1 is sent as { null } rather than as a null list, unlike the argument-free overloads.
        /// </summary>
        public static void StaticSolverMethodCall<A1>(QueryType aType, A1 a1)
        {
            StaticSingleSolverCall((int)aType, new object[] { a1 });
        }
        /// <summary>
        /// One argument and one result. Passing a1 = 5 and receiving { "five" } with R1 = string
        /// gives r1 = "five".
        /// </summary>
        public static void StaticSolverMethodCall<A1, R1>(QueryType aType, A1 a1, out R1 r1)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1 });
            r1 = (R1)tmpResult[0];
        }
        /// <summary>
        /// One argument and two results, from indices 0 and 1 of the reply.
        /// </summary>
        public static void StaticSolverMethodCall<A1, R1, R2>(QueryType aType, A1 a1, out R1 r1, out R2 r2)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
        }
        /// <summary>
        /// One argument and three results, from indices 0 to 2.
        /// </summary>
        public static void StaticSolverMethodCall<A1, R1, R2, R3>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
        }
        /// <summary>
        /// One argument and four results, from indices 0 to 3.
        /// </summary>
        public static void StaticSolverMethodCall<A1, R1, R2, R3, R4>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
        }
        /// <summary>
        /// One argument and five results, from indices 0 to 4.
        /// </summary>
        public static void StaticSolverMethodCall<A1, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
        }
        /// <summary>
        /// One argument and six results, from indices 0 to 5.
        /// </summary>
        public static void StaticSolverMethodCall<A1, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
        }
        /// <summary>
        /// One argument and seven results, from indices 0 to 6.
        /// </summary>
        public static void StaticSolverMethodCall<A1, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
        }
        /// <summary>
        /// One argument and eight results, from indices 0 to 7.
        /// </summary>
        public static void StaticSolverMethodCall<A1, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
            r8 = (R8)tmpResult[7];
        }

        /// <summary>
        /// Two arguments packed as { a1, a2 }, with the reply discarded. Overloads with the same
        /// inputs are told apart by their number of out parameters.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2>(QueryType aType, A1 a1, A2 a2)
        {
            StaticSingleSolverCall((int)aType, new object[] { a1, a2 });
        }
        /// <summary>
        /// Two arguments and one result. Because type inference uses the out variable's declared
        /// type, a caller wanting a nullable value can declare the out variable as int? so that a
        /// null element does not throw.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, R1>(QueryType aType, A1 a1, A2 a2, out R1 r1)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2 });
            r1 = (R1)tmpResult[0];
        }
        /// <summary>
        /// Two arguments and two results, from indices 0 and 1.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, R1, R2>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
        }
        /// <summary>
        /// Two arguments and three results, from indices 0 to 2.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
        }
        /// <summary>
        /// Two arguments and four results, from indices 0 to 3.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
        }
        /// <summary>
        /// Two arguments and five results, from indices 0 to 4.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
        }
        /// <summary>
        /// Two arguments and six results, from indices 0 to 5.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
        }
        /// <summary>
        /// Two arguments and seven results, from indices 0 to 6.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
        }
        /// <summary>
        /// Two arguments and eight results, from indices 0 to 7.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
            r8 = (R8)tmpResult[7];
        }
        /// <summary>
        /// Three arguments packed as { a1, a2, a3 }, with the reply discarded.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, A3>(QueryType aType, A1 a1, A2 a2, A3 a3)
        {
            StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3 });
        }
        /// <summary>
        /// Three arguments and one result from index 0.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, A3, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3 });
            r1 = (R1)tmpResult[0];
        }
        /// <summary>
        /// Three arguments and two results, from indices 0 and 1.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, A3, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
        }
        /// <summary>
        /// Three arguments and three results, from indices 0 to 2.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, A3, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
        }
        /// <summary>
        /// Three arguments and four results, from indices 0 to 3.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, A3, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
        }
        /// <summary>
        /// Three arguments and five results, from indices 0 to 4.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, A3, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
        }
        /// <summary>
        /// Three arguments and six results, from indices 0 to 5.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
        }
        /// <summary>
        /// Three arguments and seven results, from indices 0 to 6.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
        }
        /// <summary>
        /// The largest static overload: three inputs, and eight outputs read from indices 0 to 7. A
        /// reply shorter than eight elements throws after the earlier outputs are written.
        /// </summary>
        public static void StaticSolverMethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] tmpResult = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3 });
            r1 = (R1)tmpResult[0];
            r2 = (R2)tmpResult[1];
            r3 = (R3)tmpResult[2];
            r4 = (R4)tmpResult[3];
            r5 = (R5)tmpResult[4];
            r6 = (R6)tmpResult[5];
            r7 = (R7)tmpResult[6];
            r8 = (R8)tmpResult[7];
        }
		#endregion
	}
}
