/*
 * Wraps the untyped SingleCall and StaticSingleCall transport, which take an integer query code
 * and an object array of arguments, in typed generic helpers. Each helper converts the QueryType
 * enum to its integer value and packs its typed arguments in declaration order into a new object
 * array. It makes one call, casts the returned object to object[], and unpacks the leading
 * elements by position into a return value or out parameters. The wrappers hold no fields of their
 * own. The contract between caller and server is only that argument and result positions line up
 * with the generic type parameters. Overloads differ in how many arguments they send, from zero to
 * seven, and how many results they read, up to eight.
 */
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.WcfQueries.Base {
	public partial class WcfQuerier : B2WcfQueriesClient {
		/// <summary>
		/// The params array is forwarded as is. By C# params rules, a caller who passes a single
		/// object[] has that array used as the whole argument list, not as one argument, and a
		/// literal null sends a null array. Only result[0] is read; any further elements are
		/// ignored. Casting to TRes unboxes exactly: a boxed int in result[0] read as long throws
		/// InvalidCastException, and a null read as a non-nullable value type throws
		/// NullReferenceException.
		/// </summary>
		public TRes FunctionCall<TRes>(QueryType aType, params object[] aParams) {
			// If SingleCall returns something other than an object array this cast throws
			// InvalidCastException. If it returns null the cast succeeds, and the indexing on the
			// next line throws NullReferenceException instead. An empty array throws
			// IndexOutOfRangeException there.
			object[] result = (object[]) SingleCall((int) aType, aParams);
			return (TRes) result[0];
		}

		/// <summary>
		/// Same unpacking as FunctionCall, but routed through StaticSingleCall, so it needs no
		/// client instance; whatever connection that call uses is decided outside this method.
		/// </summary>
		public static TRes StaticFunctionCall<TRes>(QueryType aType, params object[] aParams) {
			object[] result = (object[]) StaticSingleCall((int) aType, aParams);
			return (TRes) result[0];
		}

		#region 0-parameter wrappers.
		/// <summary>
		/// The return value of SingleCall is discarded, so this overload suits queries whose
		/// results the caller does not need. With no arguments it sends null rather than an empty
		/// array; every zero-argument overload below does the same.
		/// </summary>
		public void MethodCall(QueryType aType) {
			SingleCall((int) aType, null);
		}

		/// <summary>
		/// With no arguments to pass, the R1 type argument cannot be inferred from an input, so it
		/// comes from the type of the variable given as out r1.
		/// </summary>
		public void MethodCall<R1>(QueryType aType, out R1 r1) {
			object[] result = (object[])SingleCall((int) aType, null);
			r1 = (R1)result[0];
		}

		public void MethodCall<R1,R2>(QueryType aType, out R1 r1, out R2 r2) {
			object[] result = (object[])SingleCall((int) aType, null);
			// Results map strictly by position: result[0] fills r1 and result[1] fills r2.
			// Swapping the order of the out variables at the call site changes which cast is
			// attempted on which element, and usually throws.
			r1 = (R1)result[0]; r2 = (R2)result[1];
		}

		public void MethodCall<R1,R2,R3>(QueryType aType, out R1 r1, out R2 r2, out R3 r3) {
			object[] result = (object[])SingleCall((int) aType, null);
			// The casts run left to right, so if the third cast fails, r1 and r2 have already been
			// assigned. Because the method then exits by exception, the caller cannot read those
			// out variables anyway.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2];
		}

		public void MethodCall<R1, R2, R3, R4>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
			object[] result = (object[])SingleCall((int) aType, null);
			// A result array longer than four elements is accepted; only the first four are read.
			// A shorter one throws IndexOutOfRangeException at the first missing index.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
		}

		public void MethodCall<R1, R2, R3, R4, R5>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
			object[] result = (object[])SingleCall((int) aType, null);
			// Example: if the server returns {1, "a", true, 2.5, null} and the caller asks for
			// int, string, bool, double, string, each element unboxes or casts cleanly and r5
			// becomes null. Asking for int as R5 would throw on the null.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
		}

		public void MethodCall<R1, R2, R3, R4, R5, R6>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
			out R5 r5, out R6 r6) {
			// From six results onward the signature wraps across lines, but the unpacking is the
			// same positional sequence continued to result[5].
			object[] result = (object[])SingleCall((int) aType, null);
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
			r5 = (R5)result[4]; r6 = (R6)result[5];
		}

		public void MethodCall<R1, R2, R3, R4, R5, R6, R7>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
			out R5 r5, out R6 r6, out R7 r7) {
			// Seven results read indices 0 through 6, so the server must return at least seven
			// elements for this query code.
			object[] result = (object[])SingleCall((int) aType, null);
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
			r5 = (R5)result[4]; r6 = (R6)result[5]; r7 = (R7)result[6];
		}

		public void MethodCall<R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
			out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
			// Eight is the largest number of results any overload reads. A query returning more
			// than eight values can only be consumed through FunctionCall, and then only its first
			// element.
			object[] result = (object[])SingleCall((int) aType, null);
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
			r5 = (R5)result[4]; r6 = (R6)result[5]; r7 = (R7)result[6]; r8 = (R8)result[7];
		}
		#endregion

		#region 1-parameter wrappers.
		/// <summary>
		/// The argument is placed in a new one-element array rather than forwarded through params.
		/// An A1 that is itself an array therefore travels as a single element, unlike
		/// FunctionCall, where a lone object[] becomes the whole list. Value-type arguments are
		/// boxed here.
		/// </summary>
		public void MethodCall<A1>(QueryType aType, A1 a1) {
			SingleCall((int) aType, new object[] { a1 });
		}

		public void MethodCall<A1, R1>(QueryType aType, A1 a1, out R1 r1) {
			// Example: MethodCall<int, string>(t, 5, out s) sends {5} with the integer value of t,
			// then reads result[0] as a string. A1 is inferred from 5 and R1 from the type of s.
			object[] result = (object[])SingleCall((int) aType, new object[] { a1 });
			r1 = (R1)result[0];
		}

		public void MethodCall<A1, R1, R2>(QueryType aType, A1 a1, out R1 r1, out R2 r2) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1 });
			// Two results from one argument follow the same positional rule: result[0] then
			// result[1], cast to the types of the out variables in order.
			r1 = (R1)result[0]; r2 = (R2)result[1];
		}

		public void MethodCall<A1, R1, R2, R3>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2];
		}

		public void MethodCall<A1, R1, R2, R3, R4>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
			// Generic type parameters list arguments first, then results. When type arguments are
			// written out explicitly, the A types must come before the R types in that order.
			object[] result = (object[])SingleCall((int) aType, new object[] { a1 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
		}

		public void MethodCall<A1, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1 });
			// Up to five results come back from one argument. Missing trailing elements throw
			// IndexOutOfRangeException rather than leaving defaults.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
		}
		
		public void MethodCall<A1, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, 
			out R4 r4, out R5 r5, out R6 r6) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
			r5 = (R5)result[4]; r6 = (R6)result[5];
		}
		
		public void MethodCall<A1, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, 
			out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
			// The argument array is allocated per call and not kept, so nothing from one call
			// carries into the next through this wrapper.
			object[] result = (object[])SingleCall((int) aType, new object[] { a1 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
			r5 = (R5)result[4]; r6 = (R6)result[5]; r7 = (R7)result[6];
		}
		
		public void MethodCall<A1, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, 
			out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
			r5 = (R5)result[4]; r6 = (R6)result[5]; r7 = (R7)result[6]; r8 = (R8)result[7];
		}
		#endregion

		#region 2-parameter wrappers.
		/// <summary>
		/// Two arguments are packed as {a1, a2} in parameter order. The server must expect them in
		/// that order, since nothing else labels them.
		/// </summary>
		public void MethodCall<A1, A2>(QueryType aType, A1 a1, A2 a2) {
			SingleCall((int) aType, new object[] { a1, a2 });
		}

		public void MethodCall<A1, A2, R1>(QueryType aType, A1 a1, A2 a2, out R1 r1) {
			// With one result this matches FunctionCall with two arguments, except that the type
			// comes from the out variable rather than an explicit generic argument.
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2 }); 
			r1 = (R1)result[0];
		}

		public void MethodCall<A1, A2, R1, R2>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2 });
			r1 = (R1)result[0]; r2 = (R2)result[1];
		}

		public void MethodCall<A1, A2, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2 });
			// Argument count and result count are independent. Here two values go out and three
			// come back, read from indices 0, 1 and 2.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2];
		}

		public void MethodCall<A1, A2, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
		}

		public void MethodCall<A1, A2, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2 });
			// As elsewhere, any element past index 4 is ignored, and a null at any read index is
			// only acceptable when the matching R type is a reference or nullable type.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
		}
		
		public void MethodCall<A1, A2, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, 
			out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5];
		}
		
		public void MethodCall<A1, A2, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, 
			out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
			// The argument array is built before the call, so arguments are evaluated once in
			// parameter order at the call site. The results are then cast after SingleCall
			// returns.
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6];
		}
		
		public void MethodCall<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2,
			out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6]; r8 = (R8)result[7];
		}
		#endregion

		#region 3-parameter wrappers.
		/// <summary>
		/// Three arguments are sent and the return value is discarded. SingleCall still runs, so
		/// any failure it raises still reaches the caller.
		/// </summary>
		public void MethodCall<A1, A2, A3>(QueryType aType, A1 a1, A2 a2, A3 a3) {
			SingleCall((int) aType, new object[] { a1, a2, a3 });
		}

		public void MethodCall<A1, A2, A3, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1) {
			// Example: sending {id, from, to} and reading one result takes result[0] only. The
			// server may return more without error.
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3 }); 
			r1 = (R1)result[0];
		}

		public void MethodCall<A1, A2, A3, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3 });
			r1 = (R1)result[0]; r2 = (R2)result[1];
		}

		public void MethodCall<A1, A2, A3, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3 });
			// Three in, three out. Index i of the result always feeds the (i+1)th out parameter,
			// whatever the argument count.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2];
		}

		public void MethodCall<A1, A2, A3, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
		}

		public void MethodCall<A1, A2, A3, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
		}
		
		public void MethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, 
			out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3 });
			// Six results are read from indices 0 to 5. A server reply of five elements throws at
			// result[5] after r1 to r5 have been set.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5];
		}
		
		public void MethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, 
			out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6];
		}
		
		public void MethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1,
			out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6]; r8 = (R8)result[7];
		}
		#endregion

		#region 4-parameter wrappers.
		/// <summary>
		/// Four arguments with no results read; the object returned by SingleCall is not even cast,
		/// so its shape does not matter here.
		/// </summary>
		public void MethodCall<A1, A2, A3, A4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4) {
			SingleCall((int) aType, new object[] { a1, a2, a3, a4 });
		}

		public void MethodCall<A1, A2, A3, A4, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1) {
			// A single result is taken from result[0]. The cast of the returned object to object[]
			// still requires an object array, not a bare value.
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4 }); 
			r1 = (R1)result[0];
		}

		public void MethodCall<A1, A2, A3, A4, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4 });
			r1 = (R1)result[0]; r2 = (R2)result[1];
		}

		public void MethodCall<A1, A2, A3, A4, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2];
		}

		public void MethodCall<A1, A2, A3, A4, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
		}

		public void MethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4 });
			// Five results from four arguments. Each R type must match the runtime type of its
			// element exactly when unboxing value types; for example, a boxed short cannot be read
			// as int.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
		}
		
		public void MethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, 
			out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5];
		}
		
		public void MethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, 
			out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6];
		}
		
		public void MethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4,
			out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6]; r8 = (R8)result[7];
		}
		#endregion

		#region 5-parameter wrappers.
		public void MethodCall<A1, A2, A3, A4, A5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5) {
			// Five arguments are boxed into a five-element array in declaration order; value-type
			// arguments are copied into their boxes at this point.
			SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5 });
		}

		public void MethodCall<A1, A2, A3, A4, A5, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5 }); 
			r1 = (R1)result[0];
		}

		public void MethodCall<A1, A2, A3, A4, A5, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5 });
			r1 = (R1)result[0]; r2 = (R2)result[1];
		}

		public void MethodCall<A1, A2, A3, A4, A5, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2];
		}

		public void MethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
		}

		public void MethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, 
			A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5 });
			// Same five-result unpacking as the smaller overloads; only the argument count
			// differs.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
		}
		
		public void MethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, 
			A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5];
		}
		
		public void MethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, 
			A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6];
		}
		
		public void MethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, A3 a3, 
			A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, out R8 r8) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6]; r8 = (R8)result[7];
		}
		#endregion

		#region 6-parameter wrappers.
		public void MethodCall<A1, A2, A3, A4, A5, A6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6) {
			// Six arguments are sent; no result is read.
			SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6 });
		}

		public void MethodCall<A1, A2, A3, A4, A5, A6, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6 }); 
			// Reads only result[0], so extra results from the server are ignored.
			r1 = (R1)result[0];
		}

		public void MethodCall<A1, A2, A3, A4, A5, A6, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6 });
			r1 = (R1)result[0]; r2 = (R2)result[1];
		}

		public void MethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2];
		}

		public void MethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, 
			A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6 });
			// Four results from six arguments are read positionally from indices 0 to 3.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3];
		}

		public void MethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, 
			A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
		}
		
		public void MethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, 
			A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5];
		}
		
		public void MethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(QueryType aType, A1 a1, A2 a2, A3 a3,
			A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6 });
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6];
		}
		
		public void MethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(QueryType aType, A1 a1, A2 a2, 
			A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5, out R6 r6, out R7 r7, 
			out R8 r8) {
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6 });
			// Six arguments and eight results is the widest signature in both directions; it needs
			// a result array of at least eight elements.
			r1 = (R1)result[0]; r2 = (R2)result[1]; r3 = (R3)result[2]; r4 = (R4)result[3]; r5 = (R5)result[4];
			r6 = (R6)result[5]; r7 = (R7)result[6]; r8 = (R8)result[7];
		}
		#endregion

		#region 7-parameter wrappers.
		/// <summary>
		/// Seven arguments are the most any wrapper sends. Queries taking more can only go through
		/// FunctionCall, whose params array has no fixed limit.
		/// </summary>
		public void MethodCall<A1, A2, A3, A4, A5, A6, A7>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7) {
			SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
		}

		public void MethodCall<A1, A2, A3, A4, A5, A6, A7, R1>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1) {
			// With seven arguments a single result is read from result[0] under the same cast
			// rules as every other overload.
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6, a7 }); 
			r1 = (R1)result[0];
		}

		public void MethodCall<A1, A2, A3, A4, A5, A6, A7, R1, R2>(QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, out R1 r1, out R2 r2) {
			// Two results are read from indices 0 and 1. This is the largest result count offered
			// for seven arguments, so a seven-argument query returning more must go through
			// SingleCall directly.
			object[] result = (object[])SingleCall((int) aType, new object[] { a1, a2, a3, a4, a5, a6, a7 });
			// The casts follow the out parameter order, so r1 takes result[0] and r2 takes
			// result[1].
			r1 = (R1)result[0]; r2 = (R2)result[1];
		}
		#endregion
	}
}
