/*
 * Wraps remote query dispatch in strongly typed overloads. Each overload boxes its inputs, in
 * positional order, into a new object array and sends it with the QueryType converted to an int.
 * It then reads the positional elements of the returned object array into its out parameters.
 * Static overloads go through StaticSingleCall or StaticSingleSolverCall, which build a fresh
 * WcfQuerier for one request and dispose it afterwards, so static calls share no client state.
 * Instance overloads call SingleSolverCall on the current object, so the caller owns that client's
 * lifetime. The only contract with the service is position and count: the reply needs at least as
 * many elements as there are outs, each castable to the requested type.
 */
using System;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Domain.WcfQueries.Base
{
    public partial class WcfQuerier : B2WcfQueriesClient
    {
        /// <summary>
        /// Eleven inputs and seven outputs. Element i of the reply goes to out parameter i+1. A
        /// reply of {a, b, c, d, e, f, g, h} fills r1..r7 with a..g and leaves h unread. A reply
        /// with fewer than seven elements throws IndexOutOfRangeException.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            // The cast throws InvalidCastException if the reply is anything other than an object
            // array. A null reply passes the cast but fails with NullReferenceException at the
            // first index.
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            // For value types this is an unboxing cast and needs the exact boxed type. A boxed
            // long 5 in res[0] with R1 = int throws InvalidCastException instead of converting. A
            // null element throws NullReferenceException when R1 is a non-nullable value type.
            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
        }
        /// <summary>
        /// Same as the seven-output form, with one more element read, so the reply must hold at
        /// least eight entries.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11 });
            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
            r8 = (R8)res[7];
        }
        /// <summary>
        /// The reply is discarded without any cast, so a null or non-array reply is accepted. Only
        /// exceptions from the remote call or from disposing the client reach the caller.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12)
        {
            // The generic parameters only fix the static types at the call site. Value-type
            // arguments are boxed here, and the service receives twelve plain object elements in
            // declaration order.
            StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
        }
        /// <summary>
        /// One output: only res[0] is read, and any further elements in the reply are ignored.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1)
        {
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)res[0];
        }
        /// <summary>
        /// With two outputs the reply needs at least two elements. For example, {3, "ok"} with R1 =
        /// int and R2 = string gives r1 = 3 and r2 = "ok".
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2)
        {
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)res[0];
            r2 = (R2)res[1];
        }
        /// <summary>
        /// Three outputs read res[0] through res[2]. A two-element reply throws on res[2] after r1
        /// and r2 have been read.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3)
        {
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
        }
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
        }
        /// <summary>
        /// Five outputs, so the reply must have at least five elements. Each element is cast
        /// independently, so one wrongly typed element fails the whole call.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
        }
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
        }
        /// <summary>
        /// Seven outputs taken from the first seven reply elements, in order.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
        }
        /// <summary>
        /// Twelve inputs and eight outputs, read from res[0] through res[7]. A seven-element reply
        /// fails on res[7] with IndexOutOfRangeException.
        /// </summary>
        public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            var res = (object[])StaticSingleCall((int)aType, new object[] { a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12 });
            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
            r8 = (R8)res[7];
        }

        /// <summary>
        /// Runs one request on a client created for this call only and returns the raw reply. aArgs
        /// is typed object, but every caller in this class passes an object array of boxed inputs.
        /// </summary>
        protected static object StaticSingleCall(int aType, object aArgs)
        {
            object res = null;
            // Holds the exception thrown by SingleCall so it survives the disposal that runs when
            // the using block unwinds.
            Exception exRes = null;
            try
            {
                // Leaving this block disposes the client. For a WCF client that closes the
                // channel, and closing a faulted channel throws
                // CommunicationObjectFaultedException. That exception would otherwise replace the
                // one thrown by the call itself.
                using (var client = new WcfQuerier())
                {
                    // The exception is stored before the rethrow because the rethrow triggers
                    // disposal. If disposal then failed, the faulted-channel exception would be
                    // all the outer handler could see.
                    try { res=client.SingleCall(aType, aArgs); }
                    catch (Exception ex) { exRes=ex; throw; }
                }
            }
            catch (CommunicationObjectFaultedException)
            {
                // If the call failed first, its exception is rethrown through
                // ExceptionDispatchInfo, so the caller sees the real cause with its original stack
                // trace. If the call succeeded and only disposal faulted, exRes is null and the
                // faulted exception itself is rethrown. Other exception types from the call, when
                // disposal succeeds, never match this handler and propagate directly.
                if (exRes != null) ExceptionDispatchInfo.Capture(exRes).Throw();
                else throw;
            }
            // Reached only when both the call and disposal succeed. The reply can still be null,
            // which the typed overloads then reject at their first index.
            return res;
        }
        /// <summary>
        /// Solver counterpart of StaticSingleCall, also with one client per request, but without
        /// the exception bookkeeping around disposal. If disposal throws while an exception from
        /// SingleSolverCall is unwinding, the disposal exception is the one the caller receives.
        /// </summary>
        protected static object StaticSingleSolverCall(int aType, object aArgs) {
            object res;
            using (var client = new WcfQuerier()) {
                res = client.SingleSolverCall(aType, aArgs);
            }
            return res;
        }

        /// <summary>
        /// Instance form for a query that yields one value. The reply must be an object array; its
        /// first element is cast to TRes and the rest are ignored.
        /// </summary>
        public TRes SolverFunctionCall<TRes>(QueryType aType, params object[] aParams) {
            // aParams is sent as the argument array itself. Under C# params rules, a single
            // object[] passed as the only argument becomes that array rather than being wrapped.
            // Calling with no extra arguments sends an empty array, not null.
            var res = (object[])SingleSolverCall((int)aType, aParams);

            // For a value-type TRes this is an unboxing cast, so a boxed int read as long throws
            // InvalidCastException.
            return (TRes)res[0];
        }
        /// <summary>
        /// Same result handling as SolverFunctionCall, but it opens and disposes its own client
        /// through StaticSingleSolverCall, so no instance is needed.
        /// </summary>
        public static TRes StaticSolverFunctionCall<TRes>(QueryType aType, params object[] aParams) {
            var res = (object[])StaticSingleSolverCall((int)aType, aParams);

            return (TRes)res[0];
        }
        /// <summary>
        /// Sends null as the argument list, not an empty array. The reply is discarded, so its
        /// shape is never checked.
        /// </summary>
        public void SolverMethodCall(QueryType aType) {
            SingleSolverCall((int)aType, null);
        }

        /// <summary>
        /// Output-only overloads also send null arguments. These overloads and all the input-taking
        /// ones below use this instance's client rather than creating one per call.
        /// </summary>
        public void SolverMethodCall<R1>(QueryType aType, out R1 r1) {
            var res = (object[])SingleSolverCall((int)aType, null);

            // r1 takes the first reply element. For example, a reply of {true} with R1 = bool
            // gives r1 = true.
            r1 = (R1)res[0];
        }

        /// <summary>
        /// Two outputs with no inputs: the reply must have at least two elements.
        /// </summary>
        public void SolverMethodCall<R1, R2>(QueryType aType, out R1 r1, out R2 r2) {
            var res = (object[])SingleSolverCall((int)aType, null);

            r1 = (R1)res[0];
            r2 = (R2)res[1];
        }

        public void SolverMethodCall<R1, R2, R3>(QueryType aType, out R1 r1, out R2 r2, out R3 r3) {
            var res = (object[])SingleSolverCall((int)aType, null);

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
        }

        /// <summary>
        /// Four outputs read from res[0] through res[3]. Each element must match its own type
        /// argument.
        /// </summary>
        public void SolverMethodCall<R1, R2, R3, R4>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
            var res = (object[])SingleSolverCall((int)aType, null);

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
        }

        public void SolverMethodCall<R1, R2, R3, R4, R5>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
            var res = (object[])SingleSolverCall((int)aType, null);

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
        }

        /// <summary>
        /// Six outputs with no inputs, read in order from the first six reply elements.
        /// </summary>
        public void SolverMethodCall<R1, R2, R3, R4, R5, R6>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
            var res = (object[])SingleSolverCall((int)aType, null);

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
        }

        public void SolverMethodCall<R1, R2, R3, R4, R5, R6, R7>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
            var res = (object[])SingleSolverCall((int)aType, null);

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
        }

        /// <summary>
        /// Eight outputs with no inputs. The reply must hold at least eight elements, read in order
        /// into r1..r8.
        /// </summary>
        public void SolverMethodCall<R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
            var res = (object[])SingleSolverCall((int)aType, null);

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
            r8 = (R8)res[7];
        }

        /// <summary>
        /// One input and no outputs. The argument is still wrapped in a one-element array, so a
        /// null a1 arrives as {null} rather than as a null argument list.
        /// </summary>
        public void SolverMethodCall<A1>(QueryType aType, A1 a1) {
            SingleSolverCall((int)aType, new object[] { a1 });
        }

        /// <summary>
        /// This input-then-output pattern repeats for each input count. The inputs always form a
        /// fresh array of exactly that many elements, and the number of outs only decides how many
        /// reply elements are read.
        /// </summary>
        public void SolverMethodCall<A1, R1>(QueryType aType, A1 a1, out R1 r1) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1 });

            r1 = (R1)res[0];
        }

        public void SolverMethodCall<A1, R1, R2>(QueryType aType, A1 a1, out R1 r1, out R2 r2) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
        }

        public void SolverMethodCall<A1, R1, R2, R3>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
        }

        public void SolverMethodCall<A1, R1, R2, R3, R4>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
        }

        /// <summary>
        /// One input and five outputs. A reply of {1, 2, 3, 4} throws on res[4].
        /// </summary>
        public void SolverMethodCall<A1, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
        }

        public void SolverMethodCall<A1, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
        }

        public void SolverMethodCall<A1, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
        }

        /// <summary>
        /// One input, eight outputs: the longest reply this one-input group reads.
        /// </summary>
        public void SolverMethodCall<A1, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
            r8 = (R8)res[7];
        }

        /// <summary>
        /// Two inputs and no outputs. The reply is ignored, so only exceptions signal failure.
        /// </summary>
        public void SolverMethodCall<A1, A2>(QueryType aType, A1 a1, A2 a2) {
            SingleSolverCall((int)aType, new object[] { a1, a2 });
        }

        /// <summary>
        /// Two inputs sent as a two-element array; only the first reply element is read.
        /// </summary>
        public void SolverMethodCall<A1, A2, R1>(QueryType aType, A1 a1, A2 a2, out R1 r1) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2 });

            r1 = (R1)res[0];
        }

        public void SolverMethodCall<A1, A2, R1, R2>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
        }

        public void SolverMethodCall<A1, A2, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
        }

        public void SolverMethodCall<A1, A2, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
        }

        public void SolverMethodCall<A1, A2, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
        }

        /// <summary>
        /// Two inputs, six outputs, read from res[0] through res[5].
        /// </summary>
        public void SolverMethodCall<A1, A2, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
        }

        public void SolverMethodCall<A1, A2, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
        }

        public void SolverMethodCall<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
            r8 = (R8)res[7];
        }

        /// <summary>
        /// Three inputs and no outputs. Argument order in the array follows the parameter order a1,
        /// a2, a3.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3>(QueryType aType, A1 a1, A2 a2, A3 a3) {
            SingleSolverCall((int)aType, new object[] { a1, a2, a3 });
        }

        public void SolverMethodCall<A1, A2, A3, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3 });

            r1 = (R1)res[0];
        }

        public void SolverMethodCall<A1, A2, A3, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
        }

        /// <summary>
        /// Three inputs and three outputs. Input and output counts are independent, so the reply
        /// length need not match the argument count.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
        }

        public void SolverMethodCall<A1, A2, A3, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
        }

        public void SolverMethodCall<A1, A2, A3, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
        }

        public void SolverMethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
        }

        public void SolverMethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
        }

        /// <summary>
        /// Three inputs and eight outputs; the reply needs at least eight entries.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
            r8 = (R8)res[7];
        }

        /// <summary>
        /// Four inputs and no outputs. A null or non-array reply is accepted because it is never
        /// cast.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4) {
            SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });
        }

        public void SolverMethodCall<A1, A2, A3, A4, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)res[0];
        }

        public void SolverMethodCall<A1, A2, A3, A4, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
        }

        public void SolverMethodCall<A1, A2, A3, A4, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
        }

        /// <summary>
        /// Four inputs and four outputs, each cast from its matching reply position.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
        }

        public void SolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
        }

        public void SolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
        }

        public void SolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
        }

        /// <summary>
        /// Four inputs and eight outputs, unpacked from res[0] through res[7] in order.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4 });

            r1 = (R1)res[0];
            r2 = (R2)res[1];
            r3 = (R3)res[2];
            r4 = (R4)res[3];
            r5 = (R5)res[4];
            r6 = (R6)res[5];
            r7 = (R7)res[6];
            r8 = (R8)res[7];
        }

        /// <summary>
        /// Five inputs and no outputs. Like the other output-less forms, it discards the reply.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5) {
            SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });
        }

        /// <summary>
        /// Five inputs and one output: only res[0] is read, so longer replies are accepted and
        /// their extra elements ignored.
        /// </summary>
        public void SolverMethodCall<A1, A2, A3, A4, A5, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1) {
            var res = (object[])SingleSolverCall((int)aType, new object[] { a1, a2, a3, a4, a5 });

            r1 = (R1)res[0];
        }
        
    }
}
