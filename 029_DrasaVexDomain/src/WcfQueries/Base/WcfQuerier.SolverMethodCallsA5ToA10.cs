/*
 * Sends one solver request per call through SingleSolverCall and maps the reply back onto strongly
 * typed out parameters. Each overload puts its five to ten inputs, in declaration order, into a
 * new object array and passes the QueryType as its underlying int. When an overload declares
 * outputs, it casts the returned object to object[] and unboxes slots from index 0 upward into r1,
 * r2 and so on. The overloads keep no state of their own. Callers and the solver must agree on
 * positions: the reply needs at least as many slots as there are out parameters, and each slot
 * must hold the declared type.
 */
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Domain.WcfQueries.Base
{
    public partial class WcfQuerier : B2WcfQueriesClient
    {
        #region SolverMethodCalls

        /// <summary>
        /// Five inputs, two outputs. The compiler chooses among these overloads by the number of
        /// plain arguments and the number of out arguments, and infers every type parameter from
        /// them. A call such as SolverMethodCall(type, p, q, r, s, t, out int n, out string m)
        /// resolves here with R1 = int and R2 = string.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2)
        {
            // (int)aType sends the enum's underlying number, so renumbering a QueryType member
            // changes what the solver receives. Inputs that are value types are boxed into the
            // array. The cast throws InvalidCastException if the reply is any other type; a null
            // reply passes the cast but throws NullReferenceException at a[0].
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });
            // Slots map by position, a[0] to r1 and a[1] to r2. If a slot is null and R1 is a
            // non-nullable value type, the cast throws NullReferenceException. A boxed value of
            // another type, such as a boxed long read as int, throws InvalidCastException rather
            // than converting. A reply with fewer than two elements throws
            // IndexOutOfRangeException, and extra elements are ignored.
            r1 = (R1)a[0];
            r2 = (R2)a[1];
        }
        /// <summary>
        /// Same pattern with a third output read from a[2]. A two-element reply that the overload
        /// above accepts throws IndexOutOfRangeException here.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });
            // Casts run in order, and out parameters are passed by reference. If a[1] fails to
            // convert, r1 has already been written before the exception leaves the method.
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
        }
        /// <summary>
        /// Four outputs read from a[0] to a[3], so the reply must have a length of at least 4.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
        }
        /// <summary>
        /// Five outputs. With a reply of { 1, 2.0, "x", true, null }, R5 must be a reference type
        /// or a nullable type for the last cast to succeed, because a[4] is null.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
        }
        /// <summary>
        /// Six outputs read from a[0] to a[5]. The reply can be longer than six elements, but only
        /// the first six are read.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
        }
        /// <summary>
        /// Seven outputs. A reply of length 7 is the minimum; a reply of length 6 reads r1 to r6
        /// and then throws at a[6].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            r7 = (R7)a[6];
        }
        /// <summary>
        /// Eight outputs is the largest count among the five-input overloads. The reply needs
        /// indices 0 to 7.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            r7 = (R7)a[6];
            r8 = (R8)a[7];
        }

        /// <summary>
        /// Six inputs and no outputs: the request is sent for its effect and the return value of
        /// SingleSolverCall is discarded.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6)
        {
            // Because the result is never cast, this overload does not detect a reply that is null
            // or not an object[]. Only exceptions raised inside SingleSolverCall reach the caller.
            SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
        }
        /// <summary>
        /// Six inputs, one output. The reply must be an object[] with at least one element, and
        /// only a[0] is read.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1)
        {
            // Index 5 of the request holds a6. The array literal preserves argument order exactly,
            // so the solver side must expect the same positions.
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
            r1 = (R1)a[0];
        }
        /// <summary>
        /// Two outputs from a six-input request, read from a[0] and a[1].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
        }
        /// <summary>
        /// Three outputs. For example, a reply of { 4, "ok", 2.5 } with R1 = int, R2 = string and
        /// R3 = double sets r1 = 4, r2 = "ok" and r3 = 2.5.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
        }
        /// <summary>
        /// Four outputs from a six-input request. The reply length must be at least 4.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
        }
        /// <summary>
        /// Five outputs, read from a[0] to a[4].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
        }
        /// <summary>
        /// Six outputs. Input and output counts match here, but the code does not link the two
        /// arrays; the reply is a separate object returned by SingleSolverCall.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
        }
        /// <summary>
        /// Seven outputs, so the reply needs indices 0 to 6.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            r7 = (R7)a[6];
        }
        /// <summary>
        /// Eight outputs, the largest count among the six-input overloads. The reply must have at
        /// least eight elements.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            r7 = (R7)a[6];
            r8 = (R8)a[7];
        }

        /// <summary>
        /// Seven inputs and no outputs. Whatever SingleSolverCall returns is ignored.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7)
        {
            // The array carries a1 at index 0 through a7 at index 6. No parameter names travel
            // with the values, so swapping two arguments at a call site swaps them in the request.
            SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
        }
        /// <summary>
        /// Seven inputs, one output taken from a[0].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)a[0];
        }
        /// <summary>
        /// Two outputs. The reply must be an object[], not, for example, a List&lt;object&gt;, or
        /// the cast throws before any out parameter is set.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
        }
        /// <summary>
        /// Three outputs, read from a[0] to a[2].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
        }
        /// <summary>
        /// Four outputs from a seven-input request.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
        }
        /// <summary>
        /// Five outputs. A null in a[3] is accepted only if R4 can hold null.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
        }
        /// <summary>
        /// Six outputs, read from a[0] to a[5].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
        }
        /// <summary>
        /// Seven outputs, read from a[0] to a[6].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            r7 = (R7)a[6];
        }
        /// <summary>
        /// Eight outputs, the largest count among the seven-input overloads.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            // If this cast or the one below fails, r1 to r6 already hold their converted values
            // when the exception propagates.
            r7 = (R7)a[6];
            r8 = (R8)a[7];
        }

        /// <summary>
        /// Eight inputs and no outputs, sent only for effect.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8)
        {
            // A reference-typed argument that is null becomes a null element in the request array.
            // Nothing in this method rejects it before the call.
            SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
        }
        /// <summary>
        /// Eight inputs, one output from a[0].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)a[0];
        }
        /// <summary>
        /// Two outputs from an eight-input request.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
        }
        /// <summary>
        /// Three outputs, read from a[0] to a[2].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
        }
        /// <summary>
        /// Four outputs. A reply of length 3 sets r1 to r3 and then throws IndexOutOfRangeException
        /// at a[3].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
        }
        /// <summary>
        /// Five outputs from an eight-input request.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
        }
        /// <summary>
        /// Six outputs, read from a[0] to a[5].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
        }
        /// <summary>
        /// Seven outputs, read from a[0] to a[6].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            r7 = (R7)a[6];
        }
        /// <summary>
        /// Eight outputs, the largest count among the eight-input overloads.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            r7 = (R7)a[6];
            r8 = (R8)a[7];
        }

        /// <summary>
        /// Nine inputs and no outputs. The reply is not examined.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9)
        {
            // The array has length 9, with a9 at index 8.
            SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
        }
        /// <summary>
        /// Nine inputs, one output from a[0].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)a[0];
        }
        /// <summary>
        /// Two outputs from a nine-input request.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
        }
        /// <summary>
        /// Three outputs, read from a[0] to a[2].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
        }
        /// <summary>
        /// Four outputs from a nine-input request.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
        }
        /// <summary>
        /// Five outputs, read from a[0] to a[4].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
        }
        /// <summary>
        /// Six outputs, read from a[0] to a[5].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
        }
        /// <summary>
        /// Seven outputs, read from a[0] to a[6].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            r7 = (R7)a[6];
        }
        /// <summary>
        /// Eight outputs, the largest count among the nine-input overloads. The reply needs indices
        /// 0 to 7.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            r6 = (R6)a[5];
            r7 = (R7)a[6];
            r8 = (R8)a[7];
        }

        /// <summary>
        /// Ten inputs and no outputs. This is the widest request among these overloads.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10)
        {
            // The array has length 10, with a10 at index 9. Its result is discarded as in the
            // other no-output overloads.
            SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
        }
        /// <summary>
        /// Ten inputs, one output from a[0].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)a[0];
        }
        /// <summary>
        /// Two outputs from a ten-input request.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
        }
        /// <summary>
        /// Three outputs, read from a[0] to a[2].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
        }
        /// <summary>
        /// Four outputs from a ten-input request.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
        }
        /// <summary>
        /// Five outputs, read from a[0] to a[4].
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
        }
        /// <summary>
        /// Six outputs is the largest count among the ten-input overloads. The reply must have at
        /// least six elements.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            object[] a = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 });
            r1 = (R1)a[0];
            r2 = (R2)a[1];
            r3 = (R3)a[2];
            r4 = (R4)a[3];
            r5 = (R5)a[4];
            // Last slot read is a[5]. Any elements after it in the reply are ignored.
            r6 = (R6)a[5];
        }

        #endregion

    }
}
