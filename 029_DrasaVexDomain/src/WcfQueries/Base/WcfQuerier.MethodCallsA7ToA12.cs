/*
 * These MethodCall overloads send one query to SingleCall, the inherited call, and unpack its
 * reply into typed out parameters. Each overload turns the query type into its integer value and
 * packs from seven to twelve typed arguments, in declared order, into a new object array.
 * Overloads with out parameters treat the reply as an object array and cast its leading elements,
 * in order, to the out types. Overloads without out parameters ignore the reply. The file has no
 * fields of its own, so each call stands alone apart from whatever SingleCall itself keeps.
 */
using System.ServiceModel;

namespace DrasaVex.Domain.WcfQueries.Base
{
    public partial class WcfQuerier : B2WcfQueriesClient
    {

        /// <summary>
        /// Seven arguments in, three results out. The compiler can infer every type argument at the
        /// call site: A1 to A7 from the argument expressions, and R1 to R3 from the declared types
        /// of the out variables. For example, passing out int count, out string name, out bool ok
        /// makes R1 int, R2 string and R3 bool. Overload choice depends only on how many plain and
        /// out arguments are given, so adding an argument moves the call to a different overload.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3)
        {
            // Casting aType to int sends the enum member's numeric value, so the query is
            // identified by that number and not by the member's name. Value-type arguments are
            // boxed into the array, and their position, not their name, is what the receiver gets.
            // If SingleCall returns something that is not an object array, this cast throws
            // InvalidCastException. If it returns null, the cast succeeds and the first index
            // below throws NullReferenceException.
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            // This is an unboxing or reference cast, not a conversion. An element boxed as int
            // cannot be read as long or double and throws InvalidCastException. A null element
            // throws for a non-nullable value type R1, but it passes through as null for reference
            // types and Nullable types.
            r1 = (R1)retObj[0];
            // Out parameters are aliases for the caller's variables, so r1 is already written in
            // the caller's storage when this line runs. If this cast or a later one throws, the
            // caller keeps the values assigned so far.
            r2 = (R2)retObj[1];
            // Elements after index 2 are never read, so a longer reply is accepted silently. A
            // reply with fewer than three elements throws IndexOutOfRangeException at the first
            // missing index.
            r3 = (R3)retObj[2];
        }
        /// <summary>
        /// Same flow as the three-result form, with a fourth element read from index 3. Result Rn
        /// always comes from index n minus 1.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            // For a reply of length 3, the first three casts succeed and this line throws
            // IndexOutOfRangeException, so the caller's r1 to r3 are left written.
            r4 = (R4)retObj[3];
        }
        /// <summary>
        /// Five results come from indexes 0 to 4. The argument array is still the seven a-values,
        /// so the request sent is the same as in the smaller forms, and only the number of reply
        /// elements read differs.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            // Index 4 is the last element read. A reply of exactly five elements is fully used,
            // and a longer one is partly ignored.
            r5 = (R5)retObj[4];
        }
        /// <summary>
        /// Six results come from indexes 0 to 5 of a seven-argument request.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            // A failure here leaves r1 to r5 already written in the caller's variables, as
            // described above.
            r6 = (R6)retObj[5];
        }
        /// <summary>
        /// Seven arguments and seven results. Request and reply sizes are independent: the reply
        /// need not match the argument count.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            // Index 6 is read last, so the reply must hold at least seven elements.
            r7 = (R7)retObj[6];
        }
        /// <summary>
        /// The widest seven-argument form reads eight results, indexes 0 to 7. With every type
        /// argument inferred, one call such as MethodCall(q, a, b, c, d, e, f, g, out r1, ..., out
        /// r8) binds fifteen type parameters from the call site.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            r7 = (R7)retObj[6];
            // A reply shorter than eight elements throws here, after r1 to r7 have been assigned.
            r8 = (R8)retObj[7];
        }
        /// <summary>
        /// Eight arguments with no out parameters. The reply is discarded, so nothing checks its
        /// type or length, and this form cannot see any result the reply contains.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8)
        {
             // Any exception from SingleCall still reaches the caller, since nothing here catches
             // it.
             SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
        }
        /// <summary>
        /// Eight arguments, one result read from index 0. For example, if the reply is an array
        /// holding one boxed int 5 and the out variable is declared int, then r1 becomes 5.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1)
        {
            // The array literal fixes the argument order a1 to a8. If the caller swaps two
            // arguments of the same type, the call still compiles but sends them in the swapped
            // positions.
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)retObj[0];
        }
        /// <summary>
        /// Two results from indexes 0 and 1 of an eight-argument request.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
        }
        /// <summary>
        /// Three results, read in the same fixed index order as the seven-argument form.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            // Index 2 is read last here, and any further reply elements are ignored.
            r3 = (R3)retObj[2];
        }
        /// <summary>
        /// Four results from indexes 0 to 3.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
        }
        /// <summary>
        /// Five results from indexes 0 to 4.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
        }
        /// <summary>
        /// Six results from indexes 0 to 5.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            // A reply element that holds a boxed value of the wrong type fails here, with r1 to r5
            // already set.
            r6 = (R6)retObj[5];
        }
        /// <summary>
        /// Seven results from indexes 0 to 6.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            r7 = (R7)retObj[6];
        }
        /// <summary>
        /// Eight arguments and eight results, the largest eight-argument form.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            r7 = (R7)retObj[6];
            // Index 7 requires a reply of at least eight elements.
            r8 = (R8)retObj[7];
        }
        /// <summary>
        /// Nine arguments with no results. The reply is dropped without a cast.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9)
        {
             // Passing null for a reference-type argument stores null in the array. A null
             // Nullable argument also stores null, so the receiver cannot tell which declared type
             // it came from.
             SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
        }
        /// <summary>
        /// Nine arguments, one result. To fetch more values, the caller must pick an overload with
        /// more out parameters; this one reads only index 0.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1)
        {
            // The request array has length 9, with a9 at index 8.
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)retObj[0];
        }
        /// <summary>
        /// Two results from indexes 0 and 1.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
        }
        /// <summary>
        /// Three results from indexes 0 to 2.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
        }
        /// <summary>
        /// Four results from indexes 0 to 3.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
        }
        /// <summary>
        /// Five results from indexes 0 to 4.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
        }
        /// <summary>
        /// Six results from indexes 0 to 5.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
        }
        /// <summary>
        /// Seven results from indexes 0 to 6.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            r7 = (R7)retObj[6];
        }
        /// <summary>
        /// Nine arguments and eight results. This shape runs to seventeen type parameters, all of
        /// which can still be inferred from the arguments.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            r7 = (R7)retObj[6];
            // The last cast, from index 7, is where a seven-element reply fails.
            r8 = (R8)retObj[7];
        }
        /// <summary>
        /// Ten arguments with no results. The reply is ignored.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10)
        {
             SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
        }
        /// <summary>
        /// Ten arguments, one result from index 0.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1)
        {
            // The request array has length 10, so a10 is at index 9. The receiver sees only the
            // positions, not the A type parameters, because each element is stored as object.
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)retObj[0];
        }
        /// <summary>
        /// Two results from indexes 0 and 1.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
        }
        /// <summary>
        /// Three results from indexes 0 to 2.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
        }
        /// <summary>
        /// Four results from indexes 0 to 3.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
        }
        /// <summary>
        /// Five results from indexes 0 to 4.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
        }
        /// <summary>
        /// Six results from indexes 0 to 5.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
        }
        /// <summary>
        /// Seven results from indexes 0 to 6.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            r7 = (R7)retObj[6];
        }
        /// <summary>
        /// Ten arguments and eight results, from indexes 0 to 7.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            r7 = (R7)retObj[6];
            // With a reply of length 8, this reads the final element and every reply value is
            // used.
            r8 = (R8)retObj[7];
        }
        /// <summary>
        /// Eleven arguments with no results. The reply is discarded.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11)
        {
             SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
        }
        /// <summary>
        /// Eleven arguments, one result from index 0.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1)
        {
            // The request array has length 11, with a11 at index 10.
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)retObj[0];
        }
        /// <summary>
        /// Two results from indexes 0 and 1.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
        }
        /// <summary>
        /// Three results from indexes 0 to 2.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
        }
        /// <summary>
        /// Four results from indexes 0 to 3.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
        }
        /// <summary>
        /// Five results from indexes 0 to 4.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
        }
        /// <summary>
        /// Six results from indexes 0 to 5.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
        }
        /// <summary>
        /// Seven results from indexes 0 to 6.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            r7 = (R7)retObj[6];
        }
        /// <summary>
        /// Eleven arguments and eight results, from indexes 0 to 7.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            r4 = (R4)retObj[3];
            r5 = (R5)retObj[4];
            r6 = (R6)retObj[5];
            r7 = (R7)retObj[6];
            // A failure here leaves r1 to r7 already assigned in the caller's variables.
            r8 = (R8)retObj[7];
        }
        /// <summary>
        /// Twelve arguments with no results. This is the widest argument list in these overloads.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12)
        {
             // Twelve elements are sent, and the reply is not examined.
             SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
        }
        /// <summary>
        /// Twelve arguments, one result from index 0.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)retObj[0];
        }
        /// <summary>
        /// Twelve arguments, two results from indexes 0 and 1.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
        }
        /// <summary>
        /// Twelve arguments, three results from indexes 0 to 2.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
        }
        /// <summary>
        /// Twelve arguments with four results, the largest result count offered for twelve
        /// arguments. Results come from indexes 0 to 3.
        /// </summary>
        public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(GenericQueries.QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] retObj = (object[])SingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)retObj[0];
            r2 = (R2)retObj[1];
            r3 = (R3)retObj[2];
            // Index 3 is read last, and reply elements beyond it are ignored.
            r4 = (R4)retObj[3];
        }

    }
}
