/*
 * Wraps a delegate of one of the generic TAction or TFunc delegate types in the ProxyFor object
 * with the same A and R suffix, and hands it back typed as IWcfQueryCaller. Every factory is a
 * single line that passes its argument straight to that proxy's constructor, so the delegate type
 * of the argument decides which proxy gets built. Overloads are grouped into regions by how many
 * leading A type parameters they declare. Inside a region, MethodCaller overloads rise by one R
 * type parameter at a time, and most regions end with a FunctionCaller that has a single R. The
 * class holds no fields, so each call stands alone and no call order is required.
 */
namespace DrasaVex.Domain.WcfServer
{
	public static partial class WcfQueryCallers {
		#region A0
		/// <summary>
		/// The only overload with no type parameters, reached by a call that passes a TActionA0_R0
		/// delegate. Like every factory here, it forwards aMethod to the proxy constructor
		/// unchanged and does no null check of its own.
		/// </summary>
		public static IWcfQueryCaller MethodCaller(TActionA0_R0 aMethod) {
			// A new proxy is allocated on every call, so two calls with the same delegate return
			// two distinct IWcfQueryCaller objects, and comparing them by reference will not find
			// them equal.
			return new ProxyForA0_R0(aMethod);
		}
		/// <summary>
		/// Several overloads share a type-parameter count: MethodCaller&lt;R1, R2&gt; below,
		/// MethodCaller&lt;A1, R1&gt; in the A1 region and MethodCaller&lt;A1, A2&gt; in the A2
		/// region all take two. Explicit type arguments alone therefore do not pick one; the
		/// delegate type of aMethod does.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<R1>(TActionA0_R1<R1> aMethod) {
			return new ProxyForA0_R1<R1>(aMethod);
		}
		/// <summary>
		/// For example, MethodCaller&lt;int, string&gt;(d) with d typed TActionA0_R2&lt;int,
		/// string&gt; binds here and returns a ProxyForA0_R2&lt;int, string&gt;, with int and
		/// string kept in the R1, R2 order they were given.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<R1, R2>(TActionA0_R2<R1, R2> aMethod) {
			return new ProxyForA0_R2<R1, R2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<R1, R2, R3>(TActionA0_R3<R1, R2, R3> aMethod) {
			return new ProxyForA0_R3<R1, R2, R3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<R1, R2, R3, R4>(TActionA0_R4<R1, R2, R3, R4> aMethod) {
			return new ProxyForA0_R4<R1, R2, R3, R4>(aMethod);
		}
		/// <summary>
		/// Across this region, the number after R in TActionA0_Rn equals the number of R type
		/// parameters the overload declares and hands on to ProxyForA0_Rn. An overload added to the
		/// sequence has to keep those counts equal so the delegate and proxy types line up.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<R1, R2, R3, R4, R5>(TActionA0_R5<R1, R2, R3, R4, R5> aMethod) {
			return new ProxyForA0_R5<R1, R2, R3, R4, R5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<R1, R2, R3, R4, R5, R6>(TActionA0_R6<R1, R2, R3, R4, R5, R6> aMethod) {
			return new ProxyForA0_R6<R1, R2, R3, R4, R5, R6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<R1, R2, R3, R4, R5, R6, R7>(TActionA0_R7<R1, R2, R3, R4, R5, R6, R7> aMethod) {
			return new ProxyForA0_R7<R1, R2, R3, R4, R5, R6, R7>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<R1, R2, R3, R4, R5, R6, R7, R8>(TActionA0_R8<R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
			return new ProxyForA0_R8<R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
		}
		/// <summary>
		/// FunctionCaller is a different method name from MethodCaller, so a TFuncA0_R delegate is
		/// never weighed against the TAction overloads during overload resolution. Its single R
		/// type argument is passed unchanged to ProxyForA0_R.
		/// </summary>
		public static IWcfQueryCaller FunctionCaller<R>(TFuncA0_R<R> aMethod) {
			return new ProxyForA0_R<R>(aMethod);
		}
		#endregion
		#region A1
		/// <summary>
		/// The A1 region mirrors A0 with one leading A type parameter added to every signature. In
		/// both the method's type-parameter list and the proxy's, the A parameters come before the
		/// R parameters, and they are forwarded in the order declared.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1>(TActionA1_R0<A1> aMethod) {
			return new ProxyForA1_R0<A1>(aMethod);
		}
		/// <summary>
		/// Example: MethodCaller&lt;int, string&gt;(d) with d typed TActionA1_R1&lt;int, string&gt;
		/// produces ProxyForA1_R1&lt;int, string&gt;, where int fills the A1 slot and string the R1
		/// slot. The same type arguments resolve to the A0 overload instead when d is a
		/// TActionA0_R2&lt;int, string&gt;.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, R1>(TActionA1_R1<A1, R1> aMethod) {
			return new ProxyForA1_R1<A1, R1>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, R1, R2>(TActionA1_R2<A1, R1, R2> aMethod) {
			return new ProxyForA1_R2<A1, R1, R2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, R1, R2, R3>(TActionA1_R3<A1, R1, R2, R3> aMethod) {
			return new ProxyForA1_R3<A1, R1, R2, R3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, R1, R2, R3, R4>(TActionA1_R4<A1, R1, R2, R3, R4> aMethod) {
			return new ProxyForA1_R4<A1, R1, R2, R3, R4>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, R1, R2, R3, R4, R5>(TActionA1_R5<A1, R1, R2, R3, R4, R5> aMethod) {
			return new ProxyForA1_R5<A1, R1, R2, R3, R4, R5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, R1, R2, R3, R4, R5, R6>(TActionA1_R6<A1, R1, R2, R3, R4, R5, R6> aMethod) {
			return new ProxyForA1_R6<A1, R1, R2, R3, R4, R5, R6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, R1, R2, R3, R4, R5, R6, R7>(TActionA1_R7<A1, R1, R2, R3, R4, R5, R6, R7> aMethod) {
			return new ProxyForA1_R7<A1, R1, R2, R3, R4, R5, R6, R7>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
			return new ProxyForA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
		}
		/// <summary>
		/// FunctionCaller&lt;A1, R&gt; shares its name with FunctionCaller&lt;R&gt; but has one
		/// more type parameter. FunctionCaller&lt;int&gt;(f) can therefore bind only to the A0
		/// form, and FunctionCaller&lt;int, bool&gt;(f) only to this one. If the delegate does not
		/// fit, the compiler reports an error rather than falling back to a MethodCaller overload.
		/// </summary>
		public static IWcfQueryCaller FunctionCaller<A1, R>(TFuncA1_R<A1, R> aMethod) {
			return new ProxyForA1_R<A1, R>(aMethod);
		}
		#endregion
		#region A2
		/// <summary>
		/// The A2 region adds a second leading A type parameter. The layout repeats: nine
		/// MethodCaller overloads, from no R up to R8, followed by one FunctionCaller.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2>(TActionA2_R0<A1, A2> aMethod) {
			return new ProxyForA2_R0<A1, A2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, R1>(TActionA2_R1<A1, A2, R1> aMethod) {
			return new ProxyForA2_R1<A1, A2, R1>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, R1, R2>(TActionA2_R2<A1, A2, R1, R2> aMethod) {
			return new ProxyForA2_R2<A1, A2, R1, R2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, R1, R2, R3>(TActionA2_R3<A1, A2, R1, R2, R3> aMethod) {
			return new ProxyForA2_R3<A1, A2, R1, R2, R3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, R1, R2, R3, R4>(TActionA2_R4<A1, A2, R1, R2, R3, R4> aMethod) {
			return new ProxyForA2_R4<A1, A2, R1, R2, R3, R4>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, R1, R2, R3, R4, R5>(TActionA2_R5<A1, A2, R1, R2, R3, R4, R5> aMethod) {
			return new ProxyForA2_R5<A1, A2, R1, R2, R3, R4, R5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, R1, R2, R3, R4, R5, R6>(TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> aMethod) {
			return new ProxyForA2_R6<A1, A2, R1, R2, R3, R4, R5, R6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, R1, R2, R3, R4, R5, R6, R7>(TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> aMethod) {
			return new ProxyForA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
			return new ProxyForA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
		}
		/// <summary>
		/// Example: FunctionCaller&lt;int, int, long&gt;(f) with f typed TFuncA2_R&lt;int, int,
		/// long&gt; returns ProxyForA2_R&lt;int, int, long&gt;. The last type argument always fills
		/// R, and the earlier ones fill A1 and A2 in order.
		/// </summary>
		public static IWcfQueryCaller FunctionCaller<A1, A2, R>(TFuncA2_R<A1, A2, R> aMethod) {
			return new ProxyForA2_R<A1, A2, R>(aMethod);
		}
		#endregion
		#region A3
		/// <summary>
		/// Overloads in the A3 region take three leading A type parameters. An overload's total
		/// type-parameter count is the A count plus the R count: MethodCaller&lt;A1, A2, A3, R1,
		/// R2&gt; declares 3 + 2 = 5, matching ProxyForA3_R2.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3>(TActionA3_R0<A1, A2, A3> aMethod) {
			return new ProxyForA3_R0<A1, A2, A3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, R1>(TActionA3_R1<A1, A2, A3, R1> aMethod) {
			return new ProxyForA3_R1<A1, A2, A3, R1>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, R1, R2>(TActionA3_R2<A1, A2, A3, R1, R2> aMethod) {
			return new ProxyForA3_R2<A1, A2, A3, R1, R2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, R1, R2, R3>(TActionA3_R3<A1, A2, A3, R1, R2, R3> aMethod) {
			return new ProxyForA3_R3<A1, A2, A3, R1, R2, R3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, R1, R2, R3, R4>(TActionA3_R4<A1, A2, A3, R1, R2, R3, R4> aMethod) {
			return new ProxyForA3_R4<A1, A2, A3, R1, R2, R3, R4>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5>(TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> aMethod) {
			return new ProxyForA3_R5<A1, A2, A3, R1, R2, R3, R4, R5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5, R6>(TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> aMethod) {
			return new ProxyForA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> aMethod) {
			return new ProxyForA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(aMethod);
		}
		/// <summary>
		/// The widest overload in this region declares eleven type parameters: three A followed by
		/// eight R.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
			return new ProxyForA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
		}
		public static IWcfQueryCaller FunctionCaller<A1, A2, A3, R>(TFuncA3_R<A1, A2, A3, R> aMethod) {
			return new ProxyForA3_R<A1, A2, A3, R>(aMethod);
		}
		#endregion
		#region A4
		/// <summary>
		/// The A4 region has four leading A type parameters. Each overload still only constructs
		/// its proxy, so the region adds no behaviour beyond the wider signatures.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4>(TActionA4_R0<A1, A2, A3, A4> aMethod) {
			return new ProxyForA4_R0<A1, A2, A3, A4>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, R1>(TActionA4_R1<A1, A2, A3, A4, R1> aMethod) {
			return new ProxyForA4_R1<A1, A2, A3, A4, R1>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, R1, R2>(TActionA4_R2<A1, A2, A3, A4, R1, R2> aMethod) {
			return new ProxyForA4_R2<A1, A2, A3, A4, R1, R2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, R1, R2, R3>(TActionA4_R3<A1, A2, A3, A4, R1, R2, R3> aMethod) {
			return new ProxyForA4_R3<A1, A2, A3, A4, R1, R2, R3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4>(TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> aMethod) {
			return new ProxyForA4_R4<A1, A2, A3, A4, R1, R2, R3, R4>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5>(TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> aMethod) {
			return new ProxyForA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> aMethod) {
			return new ProxyForA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> aMethod) {
			return new ProxyForA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(aMethod);
		}
		/// <summary>
		/// Twelve type parameters here (4 A + 8 R). All of them are forwarded positionally, so the
		/// R1..R8 order must match the order of the delegate type's R slots.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
			return new ProxyForA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
		}
		public static IWcfQueryCaller FunctionCaller<A1, A2, A3, A4, R>(TFuncA4_R<A1, A2, A3, A4, R> aMethod) {
			return new ProxyForA4_R<A1, A2, A3, A4, R>(aMethod);
		}
		#endregion
		#region A5
		/// <summary>
		/// The A5 region has five leading A type parameters and follows the same forwarding pattern
		/// as the regions before it.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5>(TActionA5_R0<A1, A2, A3, A4, A5> aMethod) {
			return new ProxyForA5_R0<A1, A2, A3, A4, A5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, R1>(TActionA5_R1<A1, A2, A3, A4, A5, R1> aMethod) {
			return new ProxyForA5_R1<A1, A2, A3, A4, A5, R1>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, R1, R2>(TActionA5_R2<A1, A2, A3, A4, A5, R1, R2> aMethod) {
			return new ProxyForA5_R2<A1, A2, A3, A4, A5, R1, R2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3>(TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> aMethod) {
			return new ProxyForA5_R3<A1, A2, A3, A4, A5, R1, R2, R3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4>(TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> aMethod) {
			return new ProxyForA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> aMethod) {
			return new ProxyForA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> aMethod) {
			return new ProxyForA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> aMethod) {
			return new ProxyForA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(aMethod);
		}
		/// <summary>
		/// Thirteen type parameters here (5 A + 8 R). As everywhere in the class, aMethod reaches
		/// the proxy unchanged.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
			return new ProxyForA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
		}
		public static IWcfQueryCaller FunctionCaller<A1, A2, A3, A4, A5, R>(TFuncA5_R<A1, A2, A3, A4, A5, R> aMethod) {
			return new ProxyForA5_R<A1, A2, A3, A4, A5, R>(aMethod);
		}
		#endregion
		#region A6
		/// <summary>
		/// The A6 region has six leading A type parameters. As in the other regions, the delegate
		/// type of aMethod decides between overloads with the same number of type parameters.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6>(TActionA6_R0<A1, A2, A3, A4, A5, A6> aMethod) {
			return new ProxyForA6_R0<A1, A2, A3, A4, A5, A6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, R1>(TActionA6_R1<A1, A2, A3, A4, A5, A6, R1> aMethod) {
			return new ProxyForA6_R1<A1, A2, A3, A4, A5, A6, R1>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2>(TActionA6_R2<A1, A2, A3, A4, A5, A6, R1, R2> aMethod) {
			return new ProxyForA6_R2<A1, A2, A3, A4, A5, A6, R1, R2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3>(TActionA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3> aMethod) {
			return new ProxyForA6_R3<A1, A2, A3, A4, A5, A6, R1, R2, R3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(TActionA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4> aMethod) {
			return new ProxyForA6_R4<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(TActionA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5> aMethod) {
			return new ProxyForA6_R5<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(TActionA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6> aMethod) {
			return new ProxyForA6_R6<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(TActionA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7> aMethod) {
			return new ProxyForA6_R7<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7>(aMethod);
		}
		/// <summary>
		/// Fourteen type parameters here (6 A + 8 R).
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
			return new ProxyForA6_R8<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
		}
		public static IWcfQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, R>(TFuncA6_R<A1, A2, A3, A4, A5, A6, R> aMethod) {
			return new ProxyForA6_R<A1, A2, A3, A4, A5, A6, R>(aMethod);
		}
		#endregion
		#region A7
		/// <summary>
		/// The A7 region has seven leading A type parameters. Its MethodCaller overloads again
		/// start with no R and rise by one R per overload.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7>(TActionA7_R0<A1, A2, A3, A4, A5, A6, A7> aMethod) {
			return new ProxyForA7_R0<A1, A2, A3, A4, A5, A6, A7>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1>(TActionA7_R1<A1, A2, A3, A4, A5, A6, A7, R1> aMethod) {
			return new ProxyForA7_R1<A1, A2, A3, A4, A5, A6, A7, R1>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2>(TActionA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2> aMethod) {
			return new ProxyForA7_R2<A1, A2, A3, A4, A5, A6, A7, R1, R2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(TActionA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3> aMethod) {
			return new ProxyForA7_R3<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(TActionA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4> aMethod) {
			return new ProxyForA7_R4<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(TActionA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5> aMethod) {
			return new ProxyForA7_R5<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(TActionA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6> aMethod) {
			return new ProxyForA7_R6<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(TActionA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7> aMethod) {
			return new ProxyForA7_R7<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7>(aMethod);
		}
		/// <summary>
		/// Fifteen type parameters (7 A + 8 R), the most any overload in this class declares.
		/// MethodCaller for A8 with seven R matches this count.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(TActionA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8> aMethod) {
			return new ProxyForA7_R8<A1, A2, A3, A4, A5, A6, A7, R1, R2, R3, R4, R5, R6, R7, R8>(aMethod);
		}
		public static IWcfQueryCaller FunctionCaller<A1, A2, A3, A4, A5, A6, A7, R>(TFuncA7_R<A1, A2, A3, A4, A5, A6, A7, R> aMethod) {
			return new ProxyForA7_R<A1, A2, A3, A4, A5, A6, A7, R>(aMethod);
		}
		#endregion
		#region A8
		/// <summary>
		/// The A8 region has eight leading A type parameters. Its MethodCaller overloads forward to
		/// their proxies exactly as in the other regions, starting again from no R.
		/// </summary>
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8>(TActionA8_R0<A1, A2, A3, A4, A5, A6, A7, A8> aMethod) {
			return new ProxyForA8_R0<A1, A2, A3, A4, A5, A6, A7, A8>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1>(TActionA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1> aMethod) {
			return new ProxyForA8_R1<A1, A2, A3, A4, A5, A6, A7, A8, R1>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(TActionA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2> aMethod) {
			return new ProxyForA8_R2<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(TActionA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3> aMethod) {
			return new ProxyForA8_R3<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(TActionA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4> aMethod) {
			return new ProxyForA8_R4<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(TActionA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5> aMethod) {
			return new ProxyForA8_R5<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(TActionA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6> aMethod) {
			return new ProxyForA8_R6<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6>(aMethod);
		}
		public static IWcfQueryCaller MethodCaller<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(TActionA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7> aMethod) {
			// Like every factory above, this only constructs the proxy. What happens to aMethod
			// when the caller is used through IWcfQueryCaller is decided by ProxyForA8_R7, not by
			// this method.
			return new ProxyForA8_R7<A1, A2, A3, A4, A5, A6, A7, A8, R1, R2, R3, R4, R5, R6, R7>(aMethod);
		}
		#endregion
	}
}
