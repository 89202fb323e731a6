/*
 * Adapts strongly typed delegates to the untyped IWcfQueryCaller interface, so that a caller can
 * invoke a method of 9 to 12 inputs from a plain object array and get its results back as a plain
 * object array. Each proxy keeps one delegate given to its constructor. Its Call casts the array
 * elements, by position, to the argument types and passes them to the delegate. It then packs the
 * out values, or the single return value, into a new array in declaration order. The R0 proxies
 * return null instead of an array.
 */
using Csla.Core;
using Csla.Rules;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Data;
using DrasaVex.CoreLib;
using Csla.Server;
using System.Runtime.Caching;
using DrasaVex.Core;
using Unity;

namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers
	{

		public partial class ProxyForA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller
		{
			/// <summary>
			/// Stores the delegate without a null check, so passing null only fails later, when
			/// Call invokes it and throws NullReferenceException.
			/// </summary>
			public ProxyForA9_R6(TActionA9_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// Implemented explicitly, so it is reachable only through an IWcfQueryCaller reference
			/// and not through the concrete proxy type.
			/// </summary>
			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				// The out locals need no initial value, because the compiler makes the delegate's
				// target assign every out parameter before it returns normally.
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				R6 outParameter5;
				// aParams must hold at least 9 elements, in A1..A9 order. A shorter array throws
				// IndexOutOfRangeException, and a null array throws NullReferenceException.
				// Elements past index 8 are ignored, and a wrongly typed element throws
				// InvalidCastException.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4, out outParameter5);
				// The result positions match the out parameter order, so index 0 holds the R1
				// value and index 5 holds the R6 value. Value type results are boxed into the
				// array.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4, outParameter5 };
			}
		}
		/// <summary>
		/// Same pattern as the previous proxy, with a seventh out result.
		/// </summary>
		public class ProxyForA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller
		{
			/// <summary>
			/// Readonly and assigned only in the constructor, so the wrapped delegate cannot change
			/// after construction. The proxy holds no per-call state, so one instance can serve
			/// repeated calls.
			/// </summary>
			private readonly TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> fMethod;
			public ProxyForA9_R7(TActionA9_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// Each call allocates a fresh result array, so callers may keep or change what they
			/// get back without affecting later calls.
			/// </summary>
			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				R6 outParameter5;
				R7 outParameter6;
				// Casting a null element to a value type argument throws NullReferenceException.
				// Casting null to a reference or nullable argument passes null through.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4, out outParameter5, out outParameter6);
				// Returns 7 elements. For example, with out values 1, "a", …, the array is [1,
				// "a", …], with index 6 holding R7.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4, outParameter5, outParameter6 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 9 inputs and 8 out results.
		/// </summary>
		public class ProxyForA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller
		{
			private readonly TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			public ProxyForA9_R8(TActionA9_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				R6 outParameter5;
				R7 outParameter6;
				R8 outParameter7;
				// Any exception thrown by the delegate propagates unchanged out of Call, and no
				// partial result array is built.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4, out outParameter5, out outParameter6, out outParameter7);
				// Eight elements in R1..R8 order. A caller indexing this array must use the same
				// positions the delegate declares.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4, outParameter5, outParameter6, outParameter7 };
			}
		}
		/// <summary>
		/// Wraps a function that returns a value instead of using out parameters, with 9 inputs.
		/// </summary>
		public class ProxyForA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> : IWcfQueryCaller
		{
			private readonly TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> fMethod;
			public ProxyForA9_R(TFuncA9_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, R> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				// Uses the same positional casts as the out proxies: elements 0 to 8 map to A1 to
				// A9.
				R returnValue = fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8]);
				// Wraps the single return value in a one-element array. A null return gives
				// [null], which differs from the null that the R0 proxies return.
				return new object[] { returnValue };
			}
		}

		/// <summary>
		/// Wraps a delegate with 10 inputs and no results.
		/// </summary>
		public class ProxyForA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> : IWcfQueryCaller
		{
			private readonly TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> fMethod;
			public ProxyForA10_R0(TActionA10_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> aMethod)
			{
				this.fMethod = aMethod;
			}

			/// <summary>
			/// With no results to report, success is signalled only by returning without an
			/// exception.
			/// </summary>
			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				// aParams needs at least 10 elements. Index 9 is cast to A10.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9]);
				// Returns null rather than an empty array, so consumers must check for null before
				// reading a length.
				return null;
			}
		}
		/// <summary>
		/// Wraps a delegate with 10 inputs and one out result.
		/// </summary>
		public class ProxyForA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> : IWcfQueryCaller
		{
			private readonly TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> fMethod;
			public ProxyForA10_R1(TActionA10_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				// The single out parameter follows the 10 inputs, matching the parameter order of
				// the wrapped delegate type.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out outParameter0);
				// A one-element array. Its shape matches the function proxies, so callers cannot
				// tell from the array alone which kind produced it.
				return new object[] { outParameter0 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 10 inputs and 2 out results.
		/// </summary>
		public class ProxyForA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> : IWcfQueryCaller
		{
			private readonly TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> fMethod;
			public ProxyForA10_R2(TActionA10_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				// Example: with 10 elements whose index 9 holds a value of type A10, the delegate
				// runs once and fills both outs.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out outParameter0, out outParameter1);
				// Gives [R1 value, R2 value], so a length-2 array is expected by whatever reads
				// these results.
				return new object[] { outParameter0, outParameter1 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 10 inputs and 3 out results.
		/// </summary>
		public class ProxyForA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> : IWcfQueryCaller
		{
			private readonly TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> fMethod;
			public ProxyForA10_R3(TActionA10_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				// Casting happens in argument order, so if several elements are wrong, the
				// InvalidCastException comes from the lowest index.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out outParameter0, out outParameter1, out outParameter2);
				// Three elements in R1..R3 order.
				return new object[] { outParameter0, outParameter1, outParameter2 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 10 inputs and 4 out results.
		/// </summary>
		public class ProxyForA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> : IWcfQueryCaller
		{
			private readonly TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> fMethod;
			public ProxyForA10_R4(TActionA10_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				// As in the other proxies, the delegate itself gets strongly typed values; only
				// this method touches the untyped array.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out outParameter0, out outParameter1, out outParameter2, out outParameter3);
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 10 inputs and 5 out results.
		/// </summary>
		public class ProxyForA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> : IWcfQueryCaller
		{
			private readonly TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> fMethod;
			public ProxyForA10_R5(TActionA10_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				// Positions 0 to 9 are inputs. Outputs never travel through aParams, so aParams is
				// only read here.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4);
				// Five results; index 4 holds the R5 value.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 10 inputs and 6 out results.
		/// </summary>
		public class ProxyForA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller
		{
			private readonly TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> fMethod;
			public ProxyForA10_R6(TActionA10_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				R6 outParameter5;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4, out outParameter5);
				// Six results in declaration order; a null reference out value stays null in its
				// slot.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4, outParameter5 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 10 inputs and 7 out results.
		/// </summary>
		public class ProxyForA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller
		{
			private readonly TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> fMethod;
			public ProxyForA10_R7(TActionA10_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				R6 outParameter5;
				R7 outParameter6;
				// The out arguments bind to locals, so the delegate writes its results here and
				// nothing else is changed.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4, out outParameter5, out outParameter6);
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4, outParameter5, outParameter6 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 10 inputs and 8 out results.
		/// </summary>
		public class ProxyForA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller
		{
			private readonly TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			public ProxyForA10_R8(TActionA10_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				R6 outParameter5;
				R7 outParameter6;
				R8 outParameter7;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4, out outParameter5, out outParameter6, out outParameter7);
				// Eight results; index 7 holds the R8 value.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4, outParameter5, outParameter6, outParameter7 };
			}
		}
		/// <summary>
		/// Wraps a function with 10 inputs that returns one value.
		/// </summary>
		public class ProxyForA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> : IWcfQueryCaller
		{
			private readonly TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> fMethod;
			public ProxyForA10_R(TFuncA10_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, R> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				// The result is stored as R first, then boxed when placed in the object array.
				R returnValue = fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9]);
				// One-element array, or [null] when the function returns null.
				return new object[] { returnValue };
			}
		}

		/// <summary>
		/// Wraps a delegate with 11 inputs and no results.
		/// </summary>
		public class ProxyForA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> : IWcfQueryCaller
		{
			private readonly TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> fMethod;
			public ProxyForA11_R0(TActionA11_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				// aParams needs at least 11 elements; index 10 is cast to A11.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10]);
				// Null, like the other proxies without results.
				return null;
			}
		}
		/// <summary>
		/// Wraps a delegate with 11 inputs and one out result.
		/// </summary>
		public class ProxyForA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> : IWcfQueryCaller
		{
			private readonly TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> fMethod;
			public ProxyForA11_R1(TActionA11_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out outParameter0);
				// The single out value sits at index 0.
				return new object[] { outParameter0 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 11 inputs and 2 out results.
		/// </summary>
		public class ProxyForA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> : IWcfQueryCaller
		{
			private readonly TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> fMethod;
			public ProxyForA11_R2(TActionA11_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				// For example, an 11-element array yields one delegate call, and its two out
				// values become a 2-element result.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out outParameter0, out outParameter1);
				return new object[] { outParameter0, outParameter1 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 11 inputs and 3 out results.
		/// </summary>
		public class ProxyForA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> : IWcfQueryCaller
		{
			private readonly TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> fMethod;
			public ProxyForA11_R3(TActionA11_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out outParameter0, out outParameter1, out outParameter2);
				// Three results in R1..R3 order.
				return new object[] { outParameter0, outParameter1, outParameter2 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 11 inputs and 4 out results.
		/// </summary>
		public class ProxyForA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> : IWcfQueryCaller
		{
			private readonly TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> fMethod;
			public ProxyForA11_R4(TActionA11_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out outParameter0, out outParameter1, out outParameter2, out outParameter3);
				// Four results in R1..R4 order.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 11 inputs and 5 out results.
		/// </summary>
		public class ProxyForA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> : IWcfQueryCaller
		{
			private readonly TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> fMethod;
			public ProxyForA11_R5(TActionA11_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4);
				// Five results in R1..R5 order.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 11 inputs and 6 out results.
		/// </summary>
		public class ProxyForA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller
		{
			private readonly TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> fMethod;
			public ProxyForA11_R6(TActionA11_R6<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				R6 outParameter5;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4, out outParameter5);
				// Six results in R1..R6 order.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4, outParameter5 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 11 inputs and 7 out results.
		/// </summary>
		public class ProxyForA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller
		{
			private readonly TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> fMethod;
			public ProxyForA11_R7(TActionA11_R7<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				R6 outParameter5;
				R7 outParameter6;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4, out outParameter5, out outParameter6);
				// Seven results in R1..R7 order.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4, outParameter5, outParameter6 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 11 inputs and 8 out results.
		/// </summary>
		public class ProxyForA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller
		{
			private readonly TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
			public ProxyForA11_R8(TActionA11_R8<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				R6 outParameter5;
				R7 outParameter6;
				R8 outParameter7;
				// The out locals are passed after all 11 inputs, matching the delegate's parameter
				// layout.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4, out outParameter5, out outParameter6, out outParameter7);
				// Eight results in R1..R8 order.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4, outParameter5, outParameter6, outParameter7 };
			}
		}
		/// <summary>
		/// Wraps a function with 11 inputs that returns one value.
		/// </summary>
		public class ProxyForA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> : IWcfQueryCaller
		{
			private readonly TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> fMethod;
			public ProxyForA11_R(TFuncA11_R<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, R> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R returnValue = fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10]);
				// The single return value sits at index 0.
				return new object[] { returnValue };
			}
		}

		/// <summary>
		/// Wraps a delegate with 12 inputs and no results.
		/// </summary>
		public class ProxyForA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> : IWcfQueryCaller
		{
			private readonly TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> fMethod;
			public ProxyForA12_R0(TActionA12_R0<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				// aParams needs at least 12 elements; index 11 is cast to A12.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11]);
				// Null signals completion without results.
				return null;
			}
		}
		/// <summary>
		/// Wraps a delegate with 12 inputs and one out result.
		/// </summary>
		public class ProxyForA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> : IWcfQueryCaller
		{
			private readonly TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> fMethod;
			public ProxyForA12_R1(TActionA12_R1<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out outParameter0);
				// One-element result array.
				return new object[] { outParameter0 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 12 inputs and 2 out results.
		/// </summary>
		public class ProxyForA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> : IWcfQueryCaller
		{
			private readonly TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> fMethod;
			public ProxyForA12_R2(TActionA12_R2<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out outParameter0, out outParameter1);
				// Two results in R1, R2 order.
				return new object[] { outParameter0, outParameter1 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 12 inputs and 3 out results.
		/// </summary>
		public class ProxyForA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> : IWcfQueryCaller
		{
			private readonly TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> fMethod;
			public ProxyForA12_R3(TActionA12_R3<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out outParameter0, out outParameter1, out outParameter2);
				// Three results in R1..R3 order.
				return new object[] { outParameter0, outParameter1, outParameter2 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 12 inputs and 4 out results.
		/// </summary>
		public class ProxyForA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> : IWcfQueryCaller
		{
			private readonly TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> fMethod;
			public ProxyForA12_R4(TActionA12_R4<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out outParameter0, out outParameter1, out outParameter2, out outParameter3);
				// Four results in R1..R4 order.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3 };
			}
		}
		/// <summary>
		/// Wraps a delegate with 12 inputs and 5 out results.
		/// </summary>
		public class ProxyForA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> : IWcfQueryCaller
		{
			private readonly TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> fMethod;
			public ProxyForA12_R5(TActionA12_R5<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5> aMethod)
			{
				this.fMethod = aMethod;
			}

			object[] IWcfQueryCaller.Call(object[] aParams)
			{
				R1 outParameter0;
				R2 outParameter1;
				R3 outParameter2;
				R4 outParameter3;
				R5 outParameter4;
				// Indices 0 to 11 are read as inputs, and the five out values are collected
				// afterward.
				fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5], (A7)aParams[6], (A8)aParams[7], (A9)aParams[8], (A10)aParams[9], (A11)aParams[10], (A12)aParams[11], out outParameter0, out outParameter1, out outParameter2, out outParameter3, out outParameter4);
				// Five results; index 4 holds the R5 value.
				return new object[] { outParameter0, outParameter1, outParameter2, outParameter3, outParameter4 };
			}
		}

	}
}
