/*
 * Adapts strongly typed query delegates to the single untyped IQueryCaller.Call(QueryParams) entry
 * point, for delegates with eight to eleven arguments. Each proxy stores one delegate, set once in
 * its constructor. On Call, it reads aParams by zero-based position, casts each entry to the
 * matching type parameter, invokes the delegate, and packs the produced values into a QueryResult.
 * The suffix gives the shape: A<n>_R<m> takes n arguments and m out values, and A<n>_R takes n
 * arguments and returns one value. Parameter order in aParams must therefore match the delegate's
 * declared order exactly.
 */
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher
{
	internal static partial class QueryCallers
	{
		#region Dispacthing Query Method
		internal partial class ProxyForA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> : IQueryCaller
		{
			/// <summary>
			/// Works like every other Call here: entries 0 to 7 of aParams become A1 to A8, the
			/// four out values fill r1 to r4, and the result lists them in that order.
			/// </summary>
			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// These locals need no initial values because they are passed as out, which makes
				// the called method assign each one before it returns normally.
				R1 r1;R2 r2;R3 r3;R4 r4;
				// C# evaluates arguments left to right, so every cast runs before the delegate
				// does; if any cast fails, the query method is never invoked and nothing is
				// returned.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out r1, out r2, out r3, out r4);
				// The order of values in the result mirrors the out parameter order, so r1 is the
				// first item a consumer reads back.
				return new QueryResult(r1, r2, r3, r4);
			}
		}

		/// <summary>
		/// Eight arguments and five out values; for example, a query returning a count, a total and
		/// three flags would map those five outs to result positions one to five.
		/// </summary>
		internal class ProxyForA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> : IQueryCaller
		{
			/// <summary>
			/// Readonly and assigned only in the constructor, so a proxy stays bound to one query
			/// method for its whole life.
			/// </summary>
			private readonly TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> fMethod;

			/// <summary>
			/// No null check is made here; invoking a null delegate throws NullReferenceException,
			/// and that happens only when Call runs.
			/// </summary>
			internal ProxyForA8_R5(TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Five uninitialised locals, one per out parameter, later gathered into the
				// result.
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out r1, out r2, out r3, out r4, out r5);
				// The result holds exactly five values in the order R1 to R5.
				return new QueryResult(r1, r2, r3, r4, r5);
			}
		}

		/// <summary>
		/// Same pattern as the other eight-argument proxies, but with six out values.
		/// </summary>
		internal class ProxyForA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> : IQueryCaller
		{
			private readonly TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> fMethod;

			internal ProxyForA8_R6(TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;R6 r6;
				// Casts run on aParams[0] through aParams[7]; any entries beyond index 7 are not
				// read by this proxy.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out r1, out r2, out r3, out r4, out r5, out r6);
				return new QueryResult(r1, r2, r3, r4, r5, r6);
			}
		}

		/// <summary>
		/// Eight arguments with seven out values collected into the result.
		/// </summary>
		internal class ProxyForA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
		{
			private readonly TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> fMethod;

			internal ProxyForA8_R7(TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;R6 r6;R7 r7;
				// The delegate receives eight typed arguments followed by seven out slots, in
				// exactly the order its type declares.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				return new QueryResult(r1, r2, r3, r4, r5, r6, r7);
			}
		}

		/// <summary>
		/// The largest eight-argument out shape in this group: eight inputs and eight outputs.
		/// </summary>
		internal class ProxyForA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
		{
			private readonly TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			internal ProxyForA8_R8(TActionA8_R8<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// One local per output, R1 through R8, all assigned by the called method.
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;R6 r6;R7 r7;R8 r8;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				// The outputs appear in the result in declaration order, r1 first and r8 last.
				return new QueryResult(r1, r2, r3, r4, r5, r6, r7, r8);
			}
		}

		/// <summary>
		/// For queries that return a single value directly instead of through out parameters.
		/// </summary>
		internal class ProxyForA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> : IQueryCaller
		{
			private readonly TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> fMethod;

			internal ProxyForA8_R(TFuncA8_R<A1, A2, A3, A4, A5, A6, A7, A8, R> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// The delegate's return value is passed straight into the result, so the result
				// carries one item: what the function returned.
				return new QueryResult(fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7]));
			}
		}

		/// <summary>
		/// Nine arguments and no results, for queries that only have side effects.
		/// </summary>
		internal class ProxyForA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> : IQueryCaller
		{
			private readonly TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> fMethod;

			internal ProxyForA9_R0(TActionA9_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Only the call itself matters here; positions 0 to 8 of aParams are cast to A1 to
				// A9.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8]);
				// An empty result still gives callers a uniform return type even when the query
				// produces nothing.
				return new QueryResult();
			}
		}

		/// <summary>
		/// Nine arguments with one out value.
		/// </summary>
		internal class ProxyForA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> : IQueryCaller
		{
			private readonly TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> fMethod;

			internal ProxyForA9_R1(TActionA9_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Declared without a value because the out argument obliges the called method to
				// set it.
				R1 r1;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out r1);
				return new QueryResult(r1);
			}
		}

		/// <summary>
		/// Nine arguments with two out values; example: with aParams holding nine entries, index 8
		/// becomes A9, and the two outs become result items one and two.
		/// </summary>
		internal class ProxyForA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> : IQueryCaller
		{
			private readonly TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> fMethod;

			internal ProxyForA9_R2(TActionA9_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;
				// Arguments and out slots are passed together in one call, inputs first, then
				// outputs.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out r1, out r2);
				return new QueryResult(r1, r2);
			}
		}

		/// <summary>
		/// Nine arguments with three out values, returned in R1, R2, R3 order.
		/// </summary>
		internal class ProxyForA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> : IQueryCaller
		{
			private readonly TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> fMethod;

			internal ProxyForA9_R3(TActionA9_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out r1, out r2, out r3);
				return new QueryResult(r1, r2, r3);
			}
		}

		/// <summary>
		/// Nine arguments with four out values.
		/// </summary>
		internal class ProxyForA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> : IQueryCaller
		{
			private readonly TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> fMethod;

			internal ProxyForA9_R4(TActionA9_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out r1, out r2, out r3, out r4);
				return new QueryResult(r1, r2, r3, r4);
			}
		}

		/// <summary>
		/// Nine arguments with five out values.
		/// </summary>
		internal class ProxyForA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> : IQueryCaller
		{
			private readonly TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> fMethod;

			internal ProxyForA9_R5(TActionA9_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out r1, out r2, out r3, out r4, out r5);
				return new QueryResult(r1, r2, r3, r4, r5);
			}
		}

		/// <summary>
		/// Nine arguments with six out values.
		/// </summary>
		internal class ProxyForA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> : IQueryCaller
		{
			private readonly TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> fMethod;

			internal ProxyForA9_R6(TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;R6 r6;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out r1, out r2, out r3, out r4, out r5, out r6);
				return new QueryResult(r1, r2, r3, r4, r5, r6);
			}
		}

		/// <summary>
		/// Nine arguments with seven out values.
		/// </summary>
		internal class ProxyForA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
		{
			private readonly TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> fMethod;

			internal ProxyForA9_R7(TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;R6 r6;R7 r7;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				return new QueryResult(r1, r2, r3, r4, r5, r6, r7);
			}
		}

		/// <summary>
		/// Nine arguments with eight out values, the widest nine-argument shape here.
		/// </summary>
		internal class ProxyForA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
		{
			private readonly TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			internal ProxyForA9_R8(TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;R6 r6;R7 r7;R8 r8;
				// Index 8 is the last parameter read; the out values r1 to r8 follow the nine
				// inputs.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				return new QueryResult(r1, r2, r3, r4, r5, r6, r7, r8);
			}
		}

		/// <summary>
		/// Nine arguments and a single returned value, which becomes the only result item.
		/// </summary>
		internal class ProxyForA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> : IQueryCaller
		{
			private readonly TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> fMethod;

			internal ProxyForA9_R(TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Return value and wrapping happen in one expression, so the result exists only
				// after the function returns.
				return new QueryResult(fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8]));
			}
		}

		/// <summary>
		/// Ten arguments and no results; Call returns an empty QueryResult after the delegate runs.
		/// </summary>
		internal class ProxyForA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> : IQueryCaller
		{
			private readonly TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> fMethod;

			internal ProxyForA10_R0(TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Reads aParams[0] through aParams[9]; index 9 maps to A10.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9]);
				return new QueryResult();
			}
		}

		/// <summary>
		/// Ten arguments with one out value.
		/// </summary>
		internal class ProxyForA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> : IQueryCaller
		{
			private readonly TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> fMethod;

			internal ProxyForA10_R1(TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1);
				return new QueryResult(r1);
			}
		}

		/// <summary>
		/// Ten arguments with two out values.
		/// </summary>
		internal class ProxyForA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> : IQueryCaller
		{
			private readonly TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> fMethod;

			internal ProxyForA10_R2(TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2);
				return new QueryResult(r1, r2);
			}
		}

		/// <summary>
		/// Ten arguments with three out values.
		/// </summary>
		internal class ProxyForA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> : IQueryCaller
		{
			private readonly TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> fMethod;

			internal ProxyForA10_R3(TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3);
				return new QueryResult(r1, r2, r3);
			}
		}

		/// <summary>
		/// Ten arguments with four out values.
		/// </summary>
		internal class ProxyForA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> : IQueryCaller
		{
			private readonly TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> fMethod;

			internal ProxyForA10_R4(TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4);
				return new QueryResult(r1, r2, r3, r4);
			}
		}

		/// <summary>
		/// Ten arguments with five out values.
		/// </summary>
		internal class ProxyForA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> : IQueryCaller
		{
			private readonly TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> fMethod;

			internal ProxyForA10_R5(TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4, out r5);
				return new QueryResult(r1, r2, r3, r4, r5);
			}
		}

		/// <summary>
		/// Ten arguments with six out values.
		/// </summary>
		internal class ProxyForA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> : IQueryCaller
		{
			private readonly TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> fMethod;

			internal ProxyForA10_R6(TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;R6 r6;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4, out r5, out r6);
				return new QueryResult(r1, r2, r3, r4, r5, r6);
			}
		}

		/// <summary>
		/// Ten arguments with seven out values.
		/// </summary>
		internal class ProxyForA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
		{
			private readonly TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> fMethod;

			internal ProxyForA10_R7(TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;R6 r6;R7 r7;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4, out r5, out r6, out r7);
				return new QueryResult(r1, r2, r3, r4, r5, r6, r7);
			}
		}

		/// <summary>
		/// Ten arguments with eight out values.
		/// </summary>
		internal class ProxyForA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
		{
			private readonly TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;

			internal ProxyForA10_R8(TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 r1;R2 r2;R3 r3;R4 r4;R5 r5;R6 r6;R7 r7;R8 r8;
				// Eighteen delegate parameters in all: ten cast inputs followed by eight out
				// slots.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out r1, out r2, out r3, out r4, out r5, out r6, out r7, out r8);
				return new QueryResult(r1, r2, r3, r4, r5, r6, r7, r8);
			}
		}

		/// <summary>
		/// Ten arguments and a single returned value.
		/// </summary>
		internal class ProxyForA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> : IQueryCaller
		{
			private readonly TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> fMethod;

			internal ProxyForA10_R(TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Ten positions are cast in order, and the function's return value becomes the
				// only result item.
				return new QueryResult(fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9]));
			}
		}

		internal partial class ProxyForA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> : IQueryCaller
		{
			/// <summary>
			/// Holds the eleven-argument, no-result delegate, bound once at construction like the
			/// other proxies.
			/// </summary>
			private readonly TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> fMethod;

			/// <summary>
			/// Stores the delegate as given; no check is made on it here.
			/// </summary>
			internal ProxyForA11_R0(TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> aMethod)
			{
				fMethod = aMethod;
			}
		}

		#endregion
	}
}
