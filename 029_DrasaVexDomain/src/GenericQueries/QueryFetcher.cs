/*
 * Runs a query chosen by a QueryType through the CSLA data portal and hands its results back as
 * ordinary typed values, so callers never touch the portal or QueryResult directly. Every method
 * follows the same three steps: build a QueryParams criteria object from the query type and the
 * caller's inputs, call DataPortal.Fetch<QueryResult> with it, and unpack the result.
 * FunctionFetch casts the first returned value. MethodFetch gives typed out variables to
 * QueryResult.SetResult. The MethodFetch overloads cover every mix of zero to twelve inputs and
 * zero to eight outputs. The class has no fields, so calls share no state and may run in any
 * order.
 */
using Csla;
using System;

namespace DrasaVex.Domain.GenericQueries
{
    /// <summary>
    /// Fetches a Query
    /// </summary>
    public static class QueryFetcher
    {
        #region FunctionFetch
        /// <summary>
        /// Runs a query whose inputs arrive as a loose object list and returns only the first value
        /// of the result, typed as TRes. Unlike every MethodFetch overload, the inputs go through
        /// QueryParams.CreateByObjectArray rather than CreateByValuesList, and any further entries
        /// in the result's Values are ignored. Example: FunctionFetch&lt;int&gt;(someType, 5, "x")
        /// sends an array holding 5 and "x", then returns Values[0] cast to int. TRes cannot be
        /// inferred because it appears only in the return type, so it must always be written
        /// explicitly at the call site.
        /// </summary>
        public static TRes FunctionFetch<TRes>(QueryType aType, params Object[] aParams)
        {
            // The params rules of C# decide what aParams holds. A call with no extra arguments
            // passes an empty array. An explicit single null passes a null array rather than an
            // array holding one null. A single Object[] argument is used as the array itself
            // instead of being wrapped as one element. Nothing here catches exceptions, so a
            // failure while building the criteria or during the portal fetch reaches the caller
            // unchanged.
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByObjectArray(aType, aParams));
            // The cast is checked at run time, and a boxed value must unbox to exactly TRes. For
            // example, a boxed int read with TRes = long raises InvalidCastException instead of
            // widening to long. A null first value comes back as null for reference types and
            // nullable types. For a non-nullable value type such as int, a null first value makes
            // the cast throw.
            return (TRes)resultBO.Values[0];
        }
        #endregion

        #region MethodFetch
        /// <summary>
        /// Runs a query that has neither inputs nor outputs. The QueryResult returned by the portal
        /// is not kept, so for the caller only the work done during the fetch itself matters. This
        /// is the smallest of the 117 MethodFetch overloads. Calls are told apart only by the
        /// number of plain arguments and the number of out arguments.
        /// </summary>
        public static void MethodFetch(QueryType aType)
        {
            // Dropping the return value does not hide failures. Any exception raised while the
            // criteria is built, or while the portal fetches, propagates to the caller exactly as
            // it does in the overloads that read results.
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType));
        }
        /// <summary>
        /// Single-output form with no inputs. R1 is inferred from the type of the out argument, so
        /// MethodFetch(someType, out int count) needs no explicit type arguments. With out var the
        /// compiler has no type to infer from, so the call must spell it out, as in
        /// MethodFetch&lt;int&gt;(someType, out var count).
        /// </summary>
        public static void MethodFetch<R1>(QueryType aType, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType));
            // C# requires every out parameter to be definitely assigned before a normal return.
            // Here that duty passes to SetResult through its own out parameter, so r1 gets its
            // value there. If the fetch throws, control leaves before SetResult runs and the
            // method never returns normally.
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<R1, R2>(QueryType aType, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType));
            // The out arguments reach SetResult in the order they are declared. Swapping r1 and r2
            // at the call site therefore swaps which variable fills which SetResult slot, even
            // when both have the same type and the code still compiles.
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<R1, R2, R3>(QueryType aType, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        /// <summary>
        /// Only the number of out parameters handed to SetResult changes between the overloads in
        /// this run. The criteria is built the same way each time, from the query type alone. Types
        /// are inferred separately for each out argument, so R1 through R4 may all differ, for
        /// example int, string, decimal and bool.
        /// </summary>
        public static void MethodFetch<R1, R2, R3, R4>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType));
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<R1, R2, R3, R4, R5>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType));
            // Five outputs with no inputs. Each out variable keeps its own static type, so a
            // caller reading a count into a long and a name into a string gets both without
            // casting. Any conversion between what the query produced and R1 to R5 happens inside
            // SetResult, not here.
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<R1, R2, R3, R4, R5, R6>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<R1, R2, R3, R4, R5, R6, R7>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        /// <summary>
        /// This is the largest no-input overload. Eight outputs is the ceiling for every input
        /// count in this class, so a call that asks for nine or more out values matches no
        /// MethodFetch overload and does not compile.
        /// </summary>
        public static void MethodFetch<R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// One-input forms start here. The single argument goes to CreateByValuesList right after
        /// the query type, with its static type A1 inferred from the argument. A literal null gives
        /// the compiler no type to infer from, so such a call must state every type argument, for
        /// example MethodFetch&lt;string&gt;(someType, null).
        /// </summary>
        public static void MethodFetch<A1>(QueryType aType,
            A1 a1)
        {
            // As with the no-input version, the fetched QueryResult is discarded. The one input
            // only steers what the portal runs, and no value comes back to the caller.
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1));
        }
        /// <summary>
        /// Worked example: MethodFetch(someType, 42, out string name) infers A1 = int and R1 =
        /// string. It sends 42 as the only input after someType and lets SetResult fill name from
        /// the fetched result.
        /// </summary>
        public static void MethodFetch<A1, R1>(QueryType aType,
            A1 a1, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, R1, R2>(QueryType aType,
            A1 a1, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1));
            // Two outputs from one input. The two results still arrive through a single fetch, so
            // asking for more outputs here never adds further round trips through the data portal.
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, R1, R2, R3>(QueryType aType,
            A1 a1, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, R1, R2, R3, R4>(QueryType aType,
            A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1));
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        /// <summary>
        /// Eight outputs with one input. Out arguments must carry the out keyword at the call site,
        /// and overload resolution counts that keyword. An overload with a given number of inputs
        /// and outputs therefore never clashes with another that has the same total argument count.
        /// For example, (a1, out r1, out r2) and (a1, a2, out r1) stay distinct.
        /// </summary>
        public static void MethodFetch<A1, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Two-input forms. The inputs keep their order when they are forwarded: a1 then a2, both
        /// after aType. Reversing them at the call site changes what the query receives, and if
        /// both have the same type the compiler cannot catch the mistake.
        /// </summary>
        public static void MethodFetch<A1, A2>(QueryType aType,
            A1 a1, A2 a2)
        {
            // No-output variant with two inputs. The call blocks until DataPortal.Fetch returns,
            // because this synchronous portal call has no asynchronous path here, even though
            // nothing is read from the result.
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2));
        }
        public static void MethodFetch<A1, A2, R1>(QueryType aType,
            A1 a1, A2 a2, out R1 r1)
        {
            // Worked example: MethodFetch(someType, 3, "abc", out bool ok) infers A1 = int, A2 =
            // string and R1 = bool. It builds the criteria from someType, 3 and "abc", then lets
            // SetResult assign ok.
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, R1, R2>(QueryType aType,
            A1 a1, A2 a2, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2));
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Three-input forms follow the same build, fetch and unpack steps. Each type argument is
        /// fixed by the argument's static type, with no widening. A short variable passed where the
        /// query might expect an int is forwarded with A1 = short, because the compiler infers
        /// short.
        /// </summary>
        public static void MethodFetch<A1, A2, A3>(QueryType aType,
            A1 a1, A2 a2, A3 a3)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3));
        }
        public static void MethodFetch<A1, A2, A3, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3)
        {
            // Worked example: with int id, DateTime from, DateTime to, out decimal total, out int
            // count and out double avg, the call infers A1 to A3 as int, DateTime, DateTime and R1
            // to R3 as decimal, int, double. It then forwards all three outputs to SetResult in
            // that order.
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3));
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Four-input forms. No overload checks its arguments. A null reference input is forwarded
        /// to CreateByValuesList as it is, and no early exception is raised here for it.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4));
        }
        public static void MethodFetch<A1, A2, A3, A4, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, A4, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, A4, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, A4, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4));
            // Four inputs and four outputs. With ten arguments at the call site, getting the order
            // of inputs against the query's expectations right is the caller's responsibility,
            // since all of them are forwarded positionally without names.
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, A4, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Five-input forms. The inputs end up inside the criteria object that DataPortal.Fetch
        /// receives. When the CSLA data portal is set up to run remotely, that criteria is
        /// serialized for the trip, so input types then need to be serializable.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4, A5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5));
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5));
            // Five inputs and four outputs. As everywhere else in the class, a new QueryParams and
            // a new QueryResult exist only for the length of this call. Nothing is cached, so
            // repeating the call repeats the whole fetch.
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Six-input forms. Type inference works only if every type argument in the list can be
        /// inferred. If any single input or output type cannot be inferred, all of them must be
        /// written out, which here means six input types plus one per output.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4, A5, A6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6));
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6));
            // Six inputs and four outputs. The out arguments may be fields or array elements as
            // well as locals, because C# accepts any assignable variable for an out parameter.
            // SetResult writes straight into whatever storage the caller passes.
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Seven-input forms. The body stays the same as in the smaller groups; only the list of
        /// values after aType grows. Every input is forwarded in declaration order, from a1 through
        /// a7.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7));
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7));
            // Seven inputs and four outputs. Like every overload with outputs, the result object
            // lives only long enough for SetResult to copy values into the caller's variables, and
            // it is unreachable once the method returns.
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Eight-input forms. From here on the type argument list grows long: a call whose types
        /// cannot all be inferred must spell out eight input types plus the output types. Letting
        /// inference work, by passing typed variables rather than null literals, keeps these calls
        /// readable.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8));
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8));
            // Eight inputs, four outputs: twelve type parameters in total. Inference resolves each
            // one independently from the matching argument, so inputs and outputs may freely mix
            // value types and reference types.
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Nine-input forms. The total argument count is one for the query type, plus nine inputs,
        /// plus the outputs. With eight outputs the call reaches eighteen arguments, and overload
        /// resolution still picks by plain and out counts.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9));
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9));
            // Nine inputs and four outputs. Failures surface the same way as in the smaller
            // overloads: the fetch is neither wrapped nor retried, so the first exception from
            // criteria building or the portal ends the call.
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Ten-input forms, built, fetched and unpacked exactly like the smaller groups. The only
        /// variation is the ten positional values placed after the query type in the
        /// CreateByValuesList call.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10));
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10));
            // Ten inputs and four outputs. If a caller passes the same variable as two out
            // arguments, both parameters refer to one storage location. What it finally holds then
            // depends on the order in which SetResult assigns them.
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Eleven-input forms. The no-output variant again discards the result. It is the one to
        /// choose when eleven values must reach the query and nothing needs to come back.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11));
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11));
            // Eleven inputs and four outputs. The outputs are forwarded in declaration order, r1
            // through r4, just as in the smaller groups. SetResult must be able to supply four
            // values of the inferred types R1 to R4.
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        /// <summary>
        /// Twelve-input forms, the upper limit for inputs. A query needing thirteen or more inputs
        /// matches no MethodFetch overload. Only FunctionFetch accepts an open-ended list, and it
        /// returns a single value.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12)
        {
            DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12));
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12));
            resultBO.SetResult(out r1);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12));
            resultBO.SetResult(out r1, out r2);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12));
            resultBO.SetResult(out r1, out r2, out r3);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12));
            // Twelve inputs and four outputs: sixteen type parameters and seventeen parameters in
            // all. Inference still resolves every type from the arguments when they are typed
            // variables.
            resultBO.SetResult(out r1, out r2, out r3, out r4);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6);
        }
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7)
        {
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12));
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7);
        }
        /// <summary>
        /// The largest overload, with twelve inputs and eight outputs. It declares twenty type
        /// parameters and takes twenty-one parameters: the query type, twelve inputs and eight out
        /// variables. No combination beyond this exists in the class.
        /// </summary>
        public static void MethodFetch<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType,
            A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8)
        {
            // All twelve inputs are forwarded in order after aType, as in every smaller overload.
            // The criteria is handed straight to the synchronous portal fetch, which blocks until
            // the QueryResult comes back or an exception ends the call.
            QueryResult resultBO = DataPortal.Fetch<QueryResult>(QueryParams.CreateByValuesList(aType,
                a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12));
            // SetResult receives all eight out variables in declaration order and must assign each
            // of them. Only after it returns are r1 through r8 readable by the caller.
            resultBO.SetResult(out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
        }
        #endregion
    }
}
