/*
 * Adapts strongly typed query delegates to the single non-generic IQueryCaller shape, so a
 * dispatcher can hold callers of different signatures side by side, invoke any of them with one
 * QueryParams and get back one QueryResult. Every proxy keeps exactly one delegate, fixed by its
 * constructor in a readonly field. The Call methods read positional arguments from aParams
 * starting at index 0, cast each to its generic parameter, run the delegate and pack what it
 * produced into a new QueryResult. The class names encode the shape: AN means N arguments, RN
 * means N out parameters, and a bare R means the delegate returns a single value.
 */
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher
{
	internal static partial class QueryCallers
	{
		/// <summary>
		/// Proxy for a delegate taking one argument and reporting eight values through out
		/// parameters, the widest output shape among the one-argument proxies here.
		/// </summary>
		internal class ProxyForA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
		{
			/// <summary>
			/// Readonly and assigned only in the constructor, so a proxy calls the same delegate
			/// for its whole lifetime.
			/// </summary>
			private readonly TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			
			/// <summary>
			/// Stores the delegate as given; nothing else happens until Call runs.
			/// </summary>
			internal ProxyForA1_R8(TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			/// <summary>
			/// Implemented explicitly, so this method is reachable only through an IQueryCaller
			/// reference, not through the proxy's own type.
			/// </summary>
			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// These locals need no initial values because C# requires the delegate to assign
				// every out parameter before it returns normally.
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				R7 lReturn7;
				R8 lReturn8;
				// The only input is read from index 0; any further elements in aParams are never
				// read by this proxy. The cast is checked at run time, so an element of the wrong
				// type throws instead of reaching the delegate.
				fMethod(
					(A1) aParams[0],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6,
					out lReturn7,
					out lReturn8
				);
				// Values go into the result in out-parameter order, R1 first and R8 last, so
				// position n in the result always holds the nth out value.
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6,
					lReturn7,
					lReturn8
				);
			}
		}

		/// <summary>
		/// Proxy for a one-argument delegate that returns its single value directly instead of
		/// through an out parameter.
		/// </summary>
		internal class ProxyForA1_R<A1, R> : IQueryCaller
		{
			private readonly TFuncA1_R<A1, R> fMethod;
			
			internal ProxyForA1_R(TFuncA1_R<A1, R> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// The delegate's return value becomes the sole content of the result, so callers
				// see the same one-value shape as an R1 proxy.
				return new QueryResult(
					fMethod(
						(A1) aParams[0]
					)
				);
			}
		}

		/// <summary>
		/// Proxy for a two-argument delegate with no outputs; the query matters only for what the
		/// delegate itself does.
		/// </summary>
		internal class ProxyForA2_R0<A1, A2> : IQueryCaller
		{
			private readonly TActionA2_R0<A1, A2> fMethod;
			
			internal ProxyForA2_R0(TActionA2_R0<A1, A2> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Arguments are taken by fixed position: A1 from index 0 and A2 from index 1. A
				// null element fails the cast when the matching parameter is a value type.
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1]
				);
				// An empty result is still returned, so the dispatcher receives a QueryResult from
				// every call, whatever shape the delegate has.
				return new QueryResult();
			}
		}

		/// <summary>
		/// Proxy for a two-argument delegate that reports one value through an out parameter.
		/// </summary>
		internal class ProxyForA2_R1<A1, A2, R1> : IQueryCaller
		{
			private readonly TActionA2_R1<A1, A2, R1> fMethod;
			
			internal ProxyForA2_R1(TActionA2_R1<A1, A2, R1> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				// Inputs come first and outputs after, matching the delegate's parameter order. If
				// the delegate throws, no result is built and the exception leaves Call unchanged.
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					out lReturn1
				);
				// Wraps the one out value, giving the same result shape as a function proxy with
				// one return value.
				return new QueryResult(
					lReturn1
				);
			}
		}

		/// <summary>
		/// Proxy for two arguments and two out values; for example, inputs at indexes 0 and 1 yield
		/// a result holding lReturn1 then lReturn2.
		/// </summary>
		internal class ProxyForA2_R2<A1, A2, R1, R2> : IQueryCaller
		{
			private readonly TActionA2_R2<A1, A2, R1, R2> fMethod;
			
			internal ProxyForA2_R2(TActionA2_R2<A1, A2, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					out lReturn1,
					out lReturn2
				);
				return new QueryResult(
					lReturn1,
					lReturn2
				);
			}
		}

		/// <summary>
		/// Proxy for two arguments and three out values, read and packed in the same positional
		/// order as the other proxies.
		/// </summary>
		internal class ProxyForA2_R3<A1, A2, R1, R2, R3> : IQueryCaller
		{
			private readonly TActionA2_R3<A1, A2, R1, R2, R3> fMethod;
			
			internal ProxyForA2_R3(TActionA2_R3<A1, A2, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					out lReturn1,
					out lReturn2,
					out lReturn3
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3
				);
			}
		}

		/// <summary>
		/// Proxy for two arguments and four out values.
		/// </summary>
		internal class ProxyForA2_R4<A1, A2, R1, R2, R3, R4> : IQueryCaller
		{
			private readonly TActionA2_R4<A1, A2, R1, R2, R3, R4> fMethod;
			
			internal ProxyForA2_R4(TActionA2_R4<A1, A2, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4
				);
			}
		}

		/// <summary>
		/// Proxy for two arguments and five out values.
		/// </summary>
		internal class ProxyForA2_R5<A1, A2, R1, R2, R3, R4, R5> : IQueryCaller
		{
			private readonly TActionA2_R5<A1, A2, R1, R2, R3, R4, R5> fMethod;
			
			internal ProxyForA2_R5(TActionA2_R5<A1, A2, R1, R2, R3, R4, R5> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5
				);
			}
		}

		/// <summary>
		/// Proxy for two arguments and six out values.
		/// </summary>
		internal class ProxyForA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> : IQueryCaller
		{
			private readonly TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> fMethod;
			
			internal ProxyForA2_R6(TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6
				);
			}
		}

		/// <summary>
		/// Proxy for two arguments and seven out values.
		/// </summary>
		internal class ProxyForA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
		{
			private readonly TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> fMethod;
			
			internal ProxyForA2_R7(TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				R7 lReturn7;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6,
					out lReturn7
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6,
					lReturn7
				);
			}
		}

		/// <summary>
		/// Proxy for two arguments and eight out values; the eight generic output types are fixed
		/// when the proxy is constructed.
		/// </summary>
		internal class ProxyForA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
		{
			private readonly TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			
			internal ProxyForA2_R8(TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				R7 lReturn7;
				R8 lReturn8;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6,
					out lReturn7,
					out lReturn8
				);
				// Eight values in declaration order; a reader of position 7 of this result gets
				// lReturn8.
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6,
					lReturn7,
					lReturn8
				);
			}
		}

		/// <summary>
		/// Proxy for a two-argument delegate that returns a single value.
		/// </summary>
		internal class ProxyForA2_R<A1, A2, R> : IQueryCaller
		{
			private readonly TFuncA2_R<A1, A2, R> fMethod;
			
			internal ProxyForA2_R(TFuncA2_R<A1, A2, R> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// The call and the packing happen in one expression, since there are no out locals
				// to collect first.
				return new QueryResult(
					fMethod(
						(A1) aParams[0],
						(A2) aParams[1]
					)
				);
			}
		}

		/// <summary>
		/// Proxy for a three-argument delegate with no outputs.
		/// </summary>
		internal class ProxyForA3_R0<A1, A2, A3> : IQueryCaller
		{
			private readonly TActionA3_R0<A1, A2, A3> fMethod;
			
			internal ProxyForA3_R0(TActionA3_R0<A1, A2, A3> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Three inputs are taken from indexes 0, 1 and 2; an aParams holding more elements
				// leaves the extras unread.
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2]
				);
				// Yields an empty result after the delegate completes; an exception from the
				// delegate skips this line.
				return new QueryResult();
			}
		}

		/// <summary>
		/// Proxy for three arguments and one out value.
		/// </summary>
		internal class ProxyForA3_R1<A1, A2, A3, R1> : IQueryCaller
		{
			private readonly TActionA3_R1<A1, A2, A3, R1> fMethod;
			
			internal ProxyForA3_R1(TActionA3_R1<A1, A2, A3, R1> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				// The out parameter follows the three inputs, mirroring the delegate's own
				// parameter list.
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					out lReturn1
				);
				return new QueryResult(
					lReturn1
				);
			}
		}

		/// <summary>
		/// Proxy for three arguments and two out values.
		/// </summary>
		internal class ProxyForA3_R2<A1, A2, A3, R1, R2> : IQueryCaller
		{
			private readonly TActionA3_R2<A1, A2, A3, R1, R2> fMethod;
			
			internal ProxyForA3_R2(TActionA3_R2<A1, A2, A3, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					out lReturn1,
					out lReturn2
				);
				return new QueryResult(
					lReturn1,
					lReturn2
				);
			}
		}

		/// <summary>
		/// Proxy for three arguments and three out values.
		/// </summary>
		internal class ProxyForA3_R3<A1, A2, A3, R1, R2, R3> : IQueryCaller
		{
			private readonly TActionA3_R3<A1, A2, A3, R1, R2, R3> fMethod;
			
			internal ProxyForA3_R3(TActionA3_R3<A1, A2, A3, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					out lReturn1,
					out lReturn2,
					out lReturn3
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3
				);
			}
		}

		/// <summary>
		/// Proxy for three arguments and four out values.
		/// </summary>
		internal class ProxyForA3_R4<A1, A2, A3, R1, R2, R3, R4> : IQueryCaller
		{
			private readonly TActionA3_R4<A1, A2, A3, R1, R2, R3, R4> fMethod;
			
			internal ProxyForA3_R4(TActionA3_R4<A1, A2, A3, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4
				);
			}
		}

		/// <summary>
		/// Proxy for three arguments and five out values.
		/// </summary>
		internal class ProxyForA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> : IQueryCaller
		{
			private readonly TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> fMethod;
			
			internal ProxyForA3_R5(TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5
				);
			}
		}

		/// <summary>
		/// Proxy for three arguments and six out values.
		/// </summary>
		internal class ProxyForA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> : IQueryCaller
		{
			private readonly TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> fMethod;
			
			internal ProxyForA3_R6(TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6
				);
			}
		}

		/// <summary>
		/// Proxy for three arguments and seven out values.
		/// </summary>
		internal class ProxyForA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
		{
			private readonly TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> fMethod;
			
			internal ProxyForA3_R7(TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				R7 lReturn7;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6,
					out lReturn7
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6,
					lReturn7
				);
			}
		}

		/// <summary>
		/// Proxy for three arguments and eight out values, the largest shape with three inputs.
		/// </summary>
		internal class ProxyForA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
		{
			private readonly TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			
			internal ProxyForA3_R8(TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				R7 lReturn7;
				R8 lReturn8;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6,
					out lReturn7,
					out lReturn8
				);
				// Packs all eight outputs; with three inputs and eight outputs the delegate has
				// eleven parameters, and only the last eight reach the result.
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6,
					lReturn7,
					lReturn8
				);
			}
		}

		/// <summary>
		/// Proxy for a three-argument delegate that returns one value.
		/// </summary>
		internal class ProxyForA3_R<A1, A2, A3, R> : IQueryCaller
		{
			private readonly TFuncA3_R<A1, A2, A3, R> fMethod;
			
			internal ProxyForA3_R(TFuncA3_R<A1, A2, A3, R> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// The returned value is the only item placed in the result.
				return new QueryResult(
					fMethod(
						(A1) aParams[0],
						(A2) aParams[1],
						(A3) aParams[2]
					)
				);
			}
		}

		/// <summary>
		/// Proxy for a four-argument delegate with no outputs.
		/// </summary>
		internal class ProxyForA4_R0<A1, A2, A3, A4> : IQueryCaller
		{
			private readonly TActionA4_R0<A1, A2, A3, A4> fMethod;
			
			internal ProxyForA4_R0(TActionA4_R0<A1, A2, A3, A4> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Index n of aParams feeds argument n+1, so the fourth argument comes from index
				// 3.
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3]
				);
				// Empty result, consistent with the other no-output proxies.
				return new QueryResult();
			}
		}

		/// <summary>
		/// Proxy for four arguments and one out value.
		/// </summary>
		internal class ProxyForA4_R1<A1, A2, A3, A4, R1> : IQueryCaller
		{
			private readonly TActionA4_R1<A1, A2, A3, A4, R1> fMethod;
			
			internal ProxyForA4_R1(TActionA4_R1<A1, A2, A3, A4, R1> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				// Four casts run in order before the delegate is called, so a bad element at index
				// 0 throws before later elements are checked.
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					out lReturn1
				);
				return new QueryResult(
					lReturn1
				);
			}
		}

		/// <summary>
		/// Proxy for four arguments and two out values.
		/// </summary>
		internal class ProxyForA4_R2<A1, A2, A3, A4, R1, R2> : IQueryCaller
		{
			private readonly TActionA4_R2<A1, A2, A3, A4, R1, R2> fMethod;
			
			internal ProxyForA4_R2(TActionA4_R2<A1, A2, A3, A4, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					out lReturn1,
					out lReturn2
				);
				return new QueryResult(
					lReturn1,
					lReturn2
				);
			}
		}

		/// <summary>
		/// Proxy for four arguments and three out values.
		/// </summary>
		internal class ProxyForA4_R3<A1, A2, A3, A4, R1, R2, R3> : IQueryCaller
		{
			private readonly TActionA4_R3<A1, A2, A3, A4, R1, R2, R3> fMethod;
			
			internal ProxyForA4_R3(TActionA4_R3<A1, A2, A3, A4, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					out lReturn1,
					out lReturn2,
					out lReturn3
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3
				);
			}
		}

		/// <summary>
		/// Proxy for four arguments and four out values.
		/// </summary>
		internal class ProxyForA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> : IQueryCaller
		{
			private readonly TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> fMethod;
			
			internal ProxyForA4_R4(TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4
				);
			}
		}

		/// <summary>
		/// Proxy for four arguments and five out values.
		/// </summary>
		internal class ProxyForA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> : IQueryCaller
		{
			private readonly TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> fMethod;
			
			internal ProxyForA4_R5(TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5
				);
			}
		}

		/// <summary>
		/// Proxy for four arguments and six out values.
		/// </summary>
		internal class ProxyForA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> : IQueryCaller
		{
			private readonly TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> fMethod;
			
			internal ProxyForA4_R6(TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6
				);
			}
		}

		/// <summary>
		/// Proxy for four arguments and seven out values.
		/// </summary>
		internal class ProxyForA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> : IQueryCaller
		{
			private readonly TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> fMethod;
			
			internal ProxyForA4_R7(TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				R7 lReturn7;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6,
					out lReturn7
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6,
					lReturn7
				);
			}
		}

		/// <summary>
		/// Proxy for four arguments and eight out values: twelve delegate parameters in all, four
		/// read from aParams and eight copied into the result.
		/// </summary>
		internal class ProxyForA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> : IQueryCaller
		{
			private readonly TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			
			internal ProxyForA4_R8(TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				R4 lReturn4;
				R5 lReturn5;
				R6 lReturn6;
				R7 lReturn7;
				R8 lReturn8;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					out lReturn1,
					out lReturn2,
					out lReturn3,
					out lReturn4,
					out lReturn5,
					out lReturn6,
					out lReturn7,
					out lReturn8
				);
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3,
					lReturn4,
					lReturn5,
					lReturn6,
					lReturn7,
					lReturn8
				);
			}
		}

		/// <summary>
		/// Proxy for a four-argument delegate that returns one value.
		/// </summary>
		internal class ProxyForA4_R<A1, A2, A3, A4, R> : IQueryCaller
		{
			private readonly TFuncA4_R<A1, A2, A3, A4, R> fMethod;
			
			internal ProxyForA4_R(TFuncA4_R<A1, A2, A3, A4, R> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// Four positional inputs, indexes 0 to 3, feed the call, and its return value
				// becomes the whole result.
				return new QueryResult(
					fMethod(
						(A1) aParams[0],
						(A2) aParams[1],
						(A3) aParams[2],
						(A4) aParams[3]
					)
				);
			}
		}

		/// <summary>
		/// Proxy for a five-argument delegate with no outputs.
		/// </summary>
		internal class ProxyForA5_R0<A1, A2, A3, A4, A5> : IQueryCaller
		{
			private readonly TActionA5_R0<A1, A2, A3, A4, A5> fMethod;
			
			internal ProxyForA5_R0(TActionA5_R0<A1, A2, A3, A4, A5> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				// The fifth argument is read from index 4, the highest index any proxy here reads.
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					(A5) aParams[4]
				);
				// No values to report, so the result is built empty.
				return new QueryResult();
			}
		}

		/// <summary>
		/// Proxy for five arguments and one out value.
		/// </summary>
		internal class ProxyForA5_R1<A1, A2, A3, A4, A5, R1> : IQueryCaller
		{
			private readonly TActionA5_R1<A1, A2, A3, A4, A5, R1> fMethod;
			
			internal ProxyForA5_R1(TActionA5_R1<A1, A2, A3, A4, A5, R1> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				// Five inputs then the out value; a delegate of this type cannot return normally
				// without setting lReturn1.
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					(A5) aParams[4],
					out lReturn1
				);
				return new QueryResult(
					lReturn1
				);
			}
		}

		/// <summary>
		/// Proxy for five arguments and two out values.
		/// </summary>
		internal class ProxyForA5_R2<A1, A2, A3, A4, A5, R1, R2> : IQueryCaller
		{
			private readonly TActionA5_R2<A1, A2, A3, A4, A5, R1, R2> fMethod;
			
			internal ProxyForA5_R2(TActionA5_R2<A1, A2, A3, A4, A5, R1, R2> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					(A5) aParams[4],
					out lReturn1,
					out lReturn2
				);
				return new QueryResult(
					lReturn1,
					lReturn2
				);
			}
		}

		/// <summary>
		/// Proxy for five arguments and three out values.
		/// </summary>
		internal class ProxyForA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> : IQueryCaller
		{
			private readonly TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> fMethod;
			
			internal ProxyForA5_R3(TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> aMethod)
			{
				fMethod = aMethod;
			}

			QueryResult IQueryCaller.Call(QueryParams aParams)
			{
				R1 lReturn1;
				R2 lReturn2;
				R3 lReturn3;
				fMethod(
					(A1) aParams[0],
					(A2) aParams[1],
					(A3) aParams[2],
					(A4) aParams[3],
					(A5) aParams[4],
					out lReturn1,
					out lReturn2,
					out lReturn3
				);
				// Three outputs in order, R1 through R3.
				return new QueryResult(
					lReturn1,
					lReturn2,
					lReturn3
				);
			}
		}

		internal partial class ProxyForA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> : IQueryCaller
		{
			/// <summary>
			/// Holds the delegate for five arguments and four out values; as in the other proxies
			/// it is fixed at construction.
			/// </summary>
			private readonly TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> fMethod;
			
			/// <summary>
			/// Stores the delegate as given, just like the other proxy constructors.
			/// </summary>
			internal ProxyForA5_R4(TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> aMethod)
			{
				fMethod = aMethod;
			}
		}
	}
}
