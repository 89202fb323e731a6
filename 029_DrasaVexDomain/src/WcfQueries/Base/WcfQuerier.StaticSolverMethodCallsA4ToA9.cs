/*
 * Forwards a solver query with four to nine typed arguments to StaticSingleSolverCall and hands
 * back up to eight typed results through out parameters. Each overload turns the QueryType into
 * its int value, boxes its arguments into a new object array in parameter order, and makes exactly
 * one call. Overloads without out parameters drop whatever comes back. Overloads with out
 * parameters cast the reply to object[] and unbox element i into out parameter i+1, so the reply
 * must list its values in the same order as the out parameters. The groups with four to eight
 * arguments go up to eight results, while the nine-argument group stops at six.
 */
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Domain.WcfQueries.Base
{
    public partial class WcfQuerier : B2WcfQueriesClient
    {

        /// <summary>
        /// Fire-and-forget form for four arguments. The reply is never cast, so a reply of any
        /// shape, including null, raises nothing here. The new modifier hides any inherited member
        /// with this signature, so calls through WcfQuerier bind to this overload.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4)
        {
            // The enum goes out as its underlying int. Value-type arguments are boxed into a fresh
            // four-slot array, and a null reference argument simply fills its slot as null.
            StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });
        }

        /// <summary>
        /// Single-result form. The caller chooses R1, and it must match the runtime type in the
        /// reply's first slot exactly, because nothing here converts between types.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1)
        {
            object[] result;
            // The cast to object[] throws InvalidCastException if the reply is some other type. A
            // null reply passes this cast and fails only when slot 0 is read, with
            // NullReferenceException.
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            // Unboxing is exact: a boxed int in slot 0 read as long or double throws
            // InvalidCastException. A null in slot 0 throws NullReferenceException when R1 is a
            // non-nullable value type, but yields null for a reference or Nullable type.
            r1 = (R1)result[0];
        }
        /// <summary>
        /// Two-result form. Example: a1..a4 go out as a four-element array, and a reply of {x, y,
        /// z} gives r1 = x and r2 = y. z is ignored, because only the first two slots are read.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            // Out parameters are filled in index order and written straight through to the
            // caller's variables. If this second cast fails, r1 has already been set.
            r1 = (R1)result[0];
            r2 = (R2)result[1];
        }
        /// <summary>
        /// Three results. The reply needs at least three elements; otherwise reading slot 2 throws
        /// IndexOutOfRangeException after r1 and r2 are already written.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
        }
        /// <summary>
        /// Four arguments and four results. The argument count and the result count are
        /// independent, so the request array and the reply array need not be the same length.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            // Slot indexes run from 0 to 4 while the out parameters are numbered 1 to 5. When
            // editing any overload, keep each cast reading index n-1 for parameter rn, or a value
            // is read twice and another skipped.
            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
        }
        /// <summary>
        /// Six results from four arguments. C# can infer all ten type parameters from the argument
        /// types and from explicitly typed out variables. With out var, R1..R6 have no source, so
        /// they must be spelled out.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
        }
        /// <summary>
        /// Seven results. One call to StaticSingleSolverCall feeds all seven outputs, since the
        /// reply array is read slot by slot rather than queried once per result.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
        }
        /// <summary>
        /// Largest four-argument form. Eight results is the upper bound in every group except the
        /// nine-argument one, so a reply needing more outputs has no matching overload.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
            r8 = (R8)result[7];
        }

        /// <summary>
        /// The five-argument group mirrors the four-argument group exactly; only the size of the
        /// request array differs.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5)
        {
            // The return value is discarded, so only an exception thrown by StaticSingleSolverCall
            // itself can reach the caller from this overload.
            StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });
        }

        /// <summary>
        /// One result from five arguments. The first reply slot is unboxed to R1, and any further
        /// slots are ignored.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1)
        {
            object[] result;
            // The reply is held in a local so every slot can be read from a single call instead of
            // repeating the request.
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });

            r1 = (R1)result[0];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
        }
        /// <summary>
        /// Example with arguments (1, 2, 3, 4, 5) and reply {"a", 7, true, 2.5}: r1 = "a" as
        /// string, r2 = 7 as int, r3 = true as bool, r4 = 2.5 as double. Each cast must name the
        /// boxed type exactly.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
        }
        /// <summary>
        /// Six results from five arguments. A reply with only five elements sets r1 to r5 and then
        /// throws on slot 5.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
        }
        /// <summary>
        /// Largest five-argument form, with eight results read from reply slots 0 through 7.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
            r8 = (R8)result[7];
        }

        /// <summary>
        /// The six-argument group starts. The request array grows to six slots, but results still
        /// start at slot 0 of the reply, whatever the argument count.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6)
        {
            // Arguments are boxed in parameter order, so the callee sees a1 at index 0 and a6 at
            // index 5. Reordering the array initializer would silently swap inputs.
            StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
        }

        /// <summary>
        /// One result from six arguments. It is read from slot 0 exactly as in the smaller groups.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });

            r1 = (R1)result[0];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2)
        {
            object[] result;
            // A reply that is not an object[] fails here, before either out parameter is touched,
            // so neither r1 nor r2 is written.
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
        }
        /// <summary>
        /// Four results. Example: a reply {p, q, r, s, t} sets r1..r4 to p, q, r and s, and t is
        /// left unread.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
        }
        /// <summary>
        /// Six arguments and six results. Request and reply happen to be the same length here, but
        /// that is not required by the code.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
        }
        /// <summary>
        /// Largest six-argument form. The eight casts run in sequence, and the first failing one
        /// stops the rest.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
            r8 = (R8)result[7];
        }

        /// <summary>
        /// The seven-argument group starts, with the same zero to eight result forms as the groups
        /// above.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7)
        {
            // The reply is discarded. Boxing still happens for each value-type argument, one
            // allocation each plus the seven-slot array.
            StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
        }

        /// <summary>
        /// One result from seven arguments. Extra reply elements beyond slot 0 are ignored rather
        /// than rejected.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });

            r1 = (R1)result[0];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
        }
        /// <summary>
        /// Three results. An empty reply array throws IndexOutOfRangeException on slot 0 before
        /// anything is assigned.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
        }
        /// <summary>
        /// Five results from seven arguments, read from reply slots 0 to 4 in order.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
        }
        /// <summary>
        /// Seven results. Every out parameter is assigned on the normal path, as C# requires before
        /// a method with out parameters returns.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
        }
        /// <summary>
        /// Largest seven-argument form, with eight results. Type arguments R1..R8 follow A1..A7 in
        /// the type parameter list.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
            r8 = (R8)result[7];
        }

        /// <summary>
        /// The eight-argument group starts. Its request array holds a1 through a8 at indexes 0 to
        /// 7.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8)
        {
            // Fire-and-forget with eight boxed arguments. The int form of aType is the only other
            // value sent.
            StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
        }

        /// <summary>
        /// One result from eight arguments. A null reply array fails with NullReferenceException on
        /// this read.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });

            r1 = (R1)result[0];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
        }
        /// <summary>
        /// Four results. A reply typed as a derived array such as string[] still passes the cast to
        /// object[] through array covariance, and each slot then casts to the R type the caller
        /// chose.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
        }
        /// <summary>
        /// Seven results from eight arguments, using the same slot-to-parameter mapping as every
        /// other overload.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
        }
        /// <summary>
        /// Largest eight-argument form. Sixteen type parameters, eight inputs followed by eight
        /// outputs.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            r6 = (R6)result[5];
            r7 = (R7)result[6];
            r8 = (R8)result[7];
        }

        /// <summary>
        /// The nine-argument group starts. It offers zero to six results, with no forms for seven
        /// or eight.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9)
        {
            // The request array holds nine boxed values. The reply, if any, is ignored.
            StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
        }

        /// <summary>
        /// One result from nine arguments, taken from slot 0 of the reply.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });

            r1 = (R1)result[0];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
        }

        /// <summary>
        /// Three results. The reply must have at least three elements, and the extra ones are
        /// ignored.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
        }
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
        }
        
        /// <summary>
        /// Five results from nine arguments. A failing cast on slot k leaves r1 to rk already
        /// written.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
        }
        /// <summary>
        /// Largest nine-argument form, with six results. A query returning seven or more values
        /// with nine inputs has no overload here.
        /// </summary>
        public new static void StaticSolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] result;
            result = (object[])StaticSingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });

            r1 = (R1)result[0];
            r2 = (R2)result[1];
            r3 = (R3)result[2];
            r4 = (R4)result[3];
            r5 = (R5)result[4];
            // The last cast reads slot 5. Every earlier out parameter has already been set by the
            // time it runs.
            r6 = (R6)result[5];
        }
    }
}
