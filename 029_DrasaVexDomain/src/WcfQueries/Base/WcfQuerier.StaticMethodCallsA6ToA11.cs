/*
 * Static generic overloads that pack six to eleven typed arguments into an object array and pass
 * it to StaticSingleCall, together with the query type converted to its int value. Overloads that
 * declare out parameters treat the returned object as an object array and copy its leading
 * elements, in order, into typed results. Overloads without out parameters ignore whatever
 * StaticSingleCall returns. Arguments and results are matched by position only, and nothing here
 * checks counts or types before casting. The returned array must therefore hold at least as many
 * elements as there are out parameters, each of exactly the requested type.
 */
using DrasaVex.Domain.GenericQueries;
using System.ServiceModel;

namespace DrasaVex.Domain.WcfQueries.Base
{
    public partial class WcfQuerier : B2WcfQueriesClient
    {
        #region method call - single ~ c block
        /// <summary>
        /// Takes six arguments and returns five results. Value-type arguments are boxed as the
        /// array is built, and results are read from indexes 0 to 4. Any further elements in the
        /// returned array are ignored, so a reply with eight entries still works here.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            // The trailing comma after a6 adds no element, so the array holds exactly six entries,
            // a1 at index 0 through a6 at index 5. If StaticSingleCall returns something other
            // than an object array, this cast throws InvalidCastException. If it returns null, the
            // cast succeeds and the first index read below throws NullReferenceException.
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, });
            // Each cast from object to a type parameter unboxes when that parameter is a value
            // type, so the element must be boxed as exactly that type: a boxed int read as R1 =
            // long throws InvalidCastException. A null element cast to a non-nullable value type
            // throws NullReferenceException, while a reference or nullable type simply receives
            // null.
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];
        }

        /// <summary>
        /// Same six inputs as above, with a sixth result read from index 5.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, });
            // The assignments run left to right. If the returned array has only five elements, r1
            // through r5 are already written to the caller's variables when the read of index 5
            // throws IndexOutOfRangeException.
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];
        }

        /// <summary>
        /// Six inputs and seven results, read from indexes 0 to 6.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, });
            // Output position n always comes from index n - 1, so the order of out parameters must
            // match the order of values in the returned array.
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];
        }

        /// <summary>
        /// The widest six-input form, with eight results taken from indexes 0 to 7.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];r8 = (R8)passR[7];
        }

        /// <summary>
        /// First seven-input overload, and it has no results. StaticSingleCall still runs, but its
        /// return value is dropped. Any exception it throws reaches the caller unchanged, because
        /// nothing here catches it.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7)
        {
            // The array length equals the number of inputs: seven entries here, a1 at index 0 to
            // a7 at index 6.
            StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, });
        }

        /// <summary>
        /// Seven inputs and one result. Out argument types take part in generic type inference, so
        /// a caller passing declared variables, such as out int x, can omit the type arguments.
        /// With out var no type is given, so inference fails and R1 must be spelled out.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, });
            // Only index 0 is read. A reply carrying several values still succeeds and delivers
            // just the first one.
            r1 = (R1)passR[0];
        }

        /// <summary>
        /// Seven inputs and two results, read from indexes 0 and 1.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];
        }

        /// <summary>
        /// Seven inputs and three results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, });
            // For example, a reply holding a boxed int, a string and null, read with R1 = int, R2
            // = string and R3 = object, gives r1 the number, r2 the text and r3 null.
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];
        }

        /// <summary>
        /// Seven inputs and four results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];
        }

        /// <summary>
        /// Seven inputs and five results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];
        }

        /// <summary>
        /// Seven inputs and six results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];
        }

        /// <summary>
        /// Seven inputs and seven results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];
        }

        /// <summary>
        /// Seven inputs and eight results, the widest seven-input form.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, });
            // Needs at least eight elements in the reply. With fewer, the first missing index
            // throws only after the earlier outputs have been assigned.
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];r8 = (R8)passR[7];
        }

        /// <summary>
        /// Eight inputs and no results. A call with eight plain arguments picks this overload. A
        /// call with seven plain arguments and one out argument picks the seven-input, one-result
        /// overload instead, because the out modifier takes part in overload resolution.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8)
        {
            // a8 sits at index 7, after the same first seven positions used by the seven-input
            // overloads.
            StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, });
        }

        /// <summary>
        /// Eight inputs and one result.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1)
        {
            // The int conversion of aType keeps the enum's underlying numeric value, so reordering
            // or renumbering QueryType members changes which number is sent.
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, });
            r1 = (R1)passR[0];
        }

        /// <summary>
        /// Eight inputs and two results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];
        }

        /// <summary>
        /// Eight inputs and three results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];
        }

        /// <summary>
        /// Eight inputs and four results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];
        }

        /// <summary>
        /// Eight inputs and five results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];
        }

        /// <summary>
        /// Eight inputs and six results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];
        }

        /// <summary>
        /// Eight inputs and seven results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];
        }

        /// <summary>
        /// Eight inputs and eight results. At this size each call builds an eight-entry input array
        /// and reads eight entries back from the reply.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, });
            // Every one of these casts is checked at run time, not compile time. A type mismatch
            // in any position surfaces here as an exception rather than as a build error.
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];r8 = (R8)passR[7];
        }

        /// <summary>
        /// Nine inputs and no results. The reply is discarded, as in the other result-less
        /// overloads.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9)
        {
            // A null argument goes into the array as a null entry, with no check or substitution.
            // What the receiving side does with it is up to StaticSingleCall.
            StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, });
        }

        /// <summary>
        /// Nine inputs and one result.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, });
            r1 = (R1)passR[0];
        }

        /// <summary>
        /// Nine inputs and two results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];
        }

        /// <summary>
        /// Nine inputs and three results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];
        }

        /// <summary>
        /// Nine inputs and four results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];
        }

        /// <summary>
        /// Nine inputs and five results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];
        }

        /// <summary>
        /// Nine inputs and six results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];
        }

        /// <summary>
        /// Nine inputs and seven results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];
        }

        /// <summary>
        /// Nine inputs and eight results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];r8 = (R8)passR[7];
        }

        /// <summary>
        /// Ten inputs and no results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10)
        {
            StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, });
        }

        /// <summary>
        /// Ten inputs and one result.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1)
        {
            // Ten entries, a1 at index 0 through a10 at index 9. The reply's indexes start again
            // at 0 and are independent of the input positions.
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, });
            r1 = (R1)passR[0];
        }

        /// <summary>
        /// Ten inputs and two results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];
        }

        /// <summary>
        /// Ten inputs and three results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];
        }

        /// <summary>
        /// Ten inputs and four results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];
        }

        /// <summary>
        /// Ten inputs and five results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];
        }

        /// <summary>
        /// Ten inputs and six results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];
        }

        /// <summary>
        /// Ten inputs and seven results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];
        }

        /// <summary>
        /// Ten inputs and eight results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];r7 = (R7)passR[6];r8 = (R8)passR[7];
        }

        /// <summary>
        /// Eleven inputs and no results. This is the largest argument count handled by this set of
        /// overloads.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11)
        {
            // Eleven entries, with a11 at index 10.
            StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, });
        }

        /// <summary>
        /// Eleven inputs and one result.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, });
            r1 = (R1)passR[0];
        }

        /// <summary>
        /// Eleven inputs and two results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];
        }

        /// <summary>
        /// Eleven inputs and three results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];
        }

        /// <summary>
        /// Eleven inputs and four results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];
        }

        /// <summary>
        /// Eleven inputs and five results.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, });
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];
        }

        /// <summary>
        /// Eleven inputs and six results. The eleven-input forms here stop at six results, so a
        /// call with eleven inputs and seven or more out arguments matches none of the overloads in
        /// this file.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] passR = (object[])StaticSingleCall((int)aType, new object[] { a1
                , a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, });
            // Indexes 0 to 5 are read. A sixth missing element throws IndexOutOfRangeException
            // after r1 through r5 are set.
            r1 = (R1)passR[0];r2 = (R2)passR[1];r3 = (R3)passR[2];r4 = (R4)passR[3];r5 = (R5)passR[4];r6 = (R6)passR[5];
        }
        #endregion
    }


}
