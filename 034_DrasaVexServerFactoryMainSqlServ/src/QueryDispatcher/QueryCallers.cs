/*
 * Turns typed delegates into IQueryCaller objects. Each overload takes one aMethod of a
 * TActionAn_Rm or TFuncAn_R type and hands it unchanged to the constructor of the ProxyFor type
 * with the same shape. The type arguments go to that constructor in the same order, and the new
 * proxy comes back through the shared interface. Code that keeps many callers can then store and
 * use them only as IQueryCaller, without knowing each generic shape. The methods keep no state and
 * need no call order, and every call builds a fresh proxy, so wrapping one delegate twice yields
 * two distinct objects.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.QueryDispatcher
{
	#region Query callers

	static partial class QueryCallers
	{
		#region Proxies for 0 parameter methods

		/// <summary>
		/// The one non-generic overload. A call with no type arguments, such as MethodCaller(m)
		/// where m is a TActionA0_R0, binds here without any inference.
		/// </summary>
		static internal IQueryCaller MethodCaller( TActionA0_R0 aMethod )
		{
			// aMethod is passed on as is and nothing here checks it for null, so what a null
			// delegate does is decided by the ProxyForA0_R0 constructor.
			return new ProxyForA0_R0( aMethod );
		}

		/// <summary>
		/// This overload has one type parameter, as MethodCaller&lt;A1&gt; below does. For
		/// MethodCaller&lt;int&gt;(m), the compiler chooses between them only by whether m converts
		/// to TActionA0_R1&lt;int&gt; or to TActionA1_R0&lt;int&gt;.
		/// </summary>
		static internal IQueryCaller MethodCaller< R1 >( TActionA0_R1< R1 > aMethod )
		{
			// R1 flows straight into the proxy's type argument list, so the proxy is always closed
			// over the same type that was bound or inferred for this call.
			return new ProxyForA0_R1< R1 >( aMethod );
		}

		/// <summary>
		/// Three MethodCaller overloads share two type parameters: TActionA0_R2, TActionA1_R1 and
		/// TActionA2_R0. For MethodCaller&lt;int,string&gt;(m), only the one whose parameter type m
		/// converts to is applicable.
		/// </summary>
		static internal IQueryCaller MethodCaller< R1,R2 >( TActionA0_R2< R1,R2 > aMethod )
		{
			return new ProxyForA0_R2< R1,R2 >( aMethod );
		}

		/// <summary>
		/// Each step down this group adds one R type parameter, and the delegate and proxy names
		/// carry the same R count as the list here.
		/// </summary>
		static internal IQueryCaller MethodCaller< R1,R2,R3 >( TActionA0_R3< R1,R2,R3 > aMethod )
		{
			return new ProxyForA0_R3< R1,R2,R3 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< R1,R2,R3,R4 >( TActionA0_R4< R1,R2,R3,R4 > aMethod )
		{
			return new ProxyForA0_R4< R1,R2,R3,R4 >( aMethod );
		}

		/// <summary>
		/// The type argument count grows with R, but the body stays the same single constructor
		/// call. A new shape therefore needs a matching ProxyFor type as well as an overload here.
		/// </summary>
		static internal IQueryCaller MethodCaller< R1,R2,R3,R4,R5 >( TActionA0_R5< R1,R2,R3,R4,R5 > aMethod )
		{
			return new ProxyForA0_R5< R1,R2,R3,R4,R5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< R1,R2,R3,R4,R5,R6 >( TActionA0_R6< R1,R2,R3,R4,R5,R6 > aMethod )
		{
			return new ProxyForA0_R6< R1,R2,R3,R4,R5,R6 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< R1,R2,R3,R4,R5,R6,R7 >( TActionA0_R7< R1,R2,R3,R4,R5,R6,R7 > aMethod )
		{
			return new ProxyForA0_R7< R1,R2,R3,R4,R5,R6,R7 >( aMethod );
		}

		/// <summary>
		/// This is the widest zero-A method form: eight R type arguments, passed in R1..R8 order to
		/// ProxyForA0_R8.
		/// </summary>
		static internal IQueryCaller MethodCaller< R1,R2,R3,R4,R5,R6,R7,R8 >( TActionA0_R8< R1,R2,R3,R4,R5,R6,R7,R8 > aMethod )
		{
			return new ProxyForA0_R8< R1,R2,R3,R4,R5,R6,R7,R8 >( aMethod );
		}

		/// <summary>
		/// The name FunctionCaller keeps TFuncA0_R&lt;R&gt; out of overload resolution against
		/// MethodCaller&lt;R1&gt;(TActionA0_R1&lt;R1&gt;), even though both take one type argument.
		/// Callers choose the set by the method name, not by the argument.
		/// </summary>
		static internal IQueryCaller FunctionCaller< R >( TFuncA0_R< R > aMethod )
		{
			// The result is typed only as IQueryCaller, so code holding it cannot tell a function
			// proxy from a method proxy by the static type.
			return new ProxyForA0_R< R >( aMethod );
		}

		#endregion
		#region Proxies for 1 parameter methods

		/// <summary>
		/// A type parameters lead the list and R ones follow. This overload has no R at all, so its
		/// list holds just A1.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1 >( TActionA1_R0< A1 > aMethod )
		{
			return new ProxyForA1_R0< A1 >( aMethod );
		}

		/// <summary>
		/// Example: a variable m of type TActionA1_R1&lt;int,string&gt; lets C# infer A1=int and
		/// R1=string, which yields new ProxyForA1_R1&lt;int,string&gt;(m) as an IQueryCaller. A1
		/// can't be inferred from a method group or an implicitly typed lambda, so such calls need
		/// the type arguments written out.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,R1 >( TActionA1_R1< A1,R1 > aMethod )
		{
			// The order is kept: A1 first, then R1. Writing MethodCaller<string,int> where
			// <int,string> was meant binds the two types the other way round.
			return new ProxyForA1_R1< A1,R1 >( aMethod );
		}

		/// <summary>
		/// Three type parameters are shared here with MethodCaller&lt;R1,R2,R3&gt;,
		/// MethodCaller&lt;A1,A2,R1&gt; and MethodCaller&lt;A1,A2,A3&gt;. Only aMethod's parameter
		/// type separates them.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,R1,R2 >( TActionA1_R2< A1,R1,R2 > aMethod )
		{
			return new ProxyForA1_R2< A1,R1,R2 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,R1,R2,R3 >( TActionA1_R3< A1,R1,R2,R3 > aMethod )
		{
			return new ProxyForA1_R3< A1,R1,R2,R3 >( aMethod );
		}

		/// <summary>
		/// No check runs on the shape at run time. The shapes on offer are fixed by which overloads
		/// exist, so a delegate type with no matching overload is rejected when the call is
		/// compiled.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,R1,R2,R3,R4 >( TActionA1_R4< A1,R1,R2,R3,R4 > aMethod )
		{
			return new ProxyForA1_R4< A1,R1,R2,R3,R4 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,R1,R2,R3,R4,R5 >( TActionA1_R5< A1,R1,R2,R3,R4,R5 > aMethod )
		{
			return new ProxyForA1_R5< A1,R1,R2,R3,R4,R5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,R1,R2,R3,R4,R5,R6 >( TActionA1_R6< A1,R1,R2,R3,R4,R5,R6 > aMethod )
		{
			return new ProxyForA1_R6< A1,R1,R2,R3,R4,R5,R6 >( aMethod );
		}

		/// <summary>
		/// Eight type arguments here: one A and seven R. This count equals that of
		/// MethodCaller&lt;A1..A8&gt; and of every other A-plus-R split summing to eight.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,R1,R2,R3,R4,R5,R6,R7 >( TActionA1_R7< A1,R1,R2,R3,R4,R5,R6,R7 > aMethod )
		{
			return new ProxyForA1_R7< A1,R1,R2,R3,R4,R5,R6,R7 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,R1,R2,R3,R4,R5,R6,R7,R8 >( TActionA1_R8< A1,R1,R2,R3,R4,R5,R6,R7,R8 > aMethod )
		{
			// Nine type arguments pass through unchanged, with A1 first and R1..R8 after it.
			return new ProxyForA1_R8< A1,R1,R2,R3,R4,R5,R6,R7,R8 >( aMethod );
		}

		/// <summary>
		/// This is the one-A function form. Its proxy gets the same two type arguments in A1, R
		/// order.
		/// </summary>
		static internal IQueryCaller FunctionCaller< A1,R >( TFuncA1_R< A1,R > aMethod )
		{
			return new ProxyForA1_R< A1,R >( aMethod );
		}

		#endregion
		#region Proxies for 2 parameters methods

		/// <summary>
		/// With no R, this overload is chosen when aMethod is a TActionA2_R0. For example,
		/// MethodCaller&lt;int,string&gt;(m) with m of that type lands here rather than on the
		/// A0_R2 or A1_R1 overload.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2 >( TActionA2_R0< A1,A2 > aMethod )
		{
			return new ProxyForA2_R0< A1,A2 >( aMethod );
		}

		/// <summary>
		/// Three type arguments, A1, A2 and R1, are forwarded in the order they are declared.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,R1 >( TActionA2_R1< A1,A2,R1 > aMethod )
		{
			return new ProxyForA2_R1< A1,A2,R1 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,R1,R2 >( TActionA2_R2< A1,A2,R1,R2 > aMethod )
		{
			return new ProxyForA2_R2< A1,A2,R1,R2 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,R1,R2,R3 >( TActionA2_R3< A1,A2,R1,R2,R3 > aMethod )
		{
			return new ProxyForA2_R3< A1,A2,R1,R2,R3 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,R1,R2,R3,R4 >( TActionA2_R4< A1,A2,R1,R2,R3,R4 > aMethod )
		{
			return new ProxyForA2_R4< A1,A2,R1,R2,R3,R4 >( aMethod );
		}

		/// <summary>
		/// Seven type arguments pass through. The overload is fixed at compile time from aMethod's
		/// type, so no run-time dispatch happens in this class.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,R1,R2,R3,R4,R5 >( TActionA2_R5< A1,A2,R1,R2,R3,R4,R5 > aMethod )
		{
			return new ProxyForA2_R5< A1,A2,R1,R2,R3,R4,R5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,R1,R2,R3,R4,R5,R6 >( TActionA2_R6< A1,A2,R1,R2,R3,R4,R5,R6 > aMethod )
		{
			return new ProxyForA2_R6< A1,A2,R1,R2,R3,R4,R5,R6 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,R1,R2,R3,R4,R5,R6,R7 >( TActionA2_R7< A1,A2,R1,R2,R3,R4,R5,R6,R7 > aMethod )
		{
			return new ProxyForA2_R7< A1,A2,R1,R2,R3,R4,R5,R6,R7 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,R1,R2,R3,R4,R5,R6,R7,R8 >( TActionA2_R8< A1,A2,R1,R2,R3,R4,R5,R6,R7,R8 > aMethod )
		{
			return new ProxyForA2_R8< A1,A2,R1,R2,R3,R4,R5,R6,R7,R8 >( aMethod );
		}

		/// <summary>
		/// Each FunctionCaller carries exactly one R, matching the single R in its TFunc type. The
		/// MethodCaller forms for zero to eight A type parameters run from R0 to R8.
		/// </summary>
		static internal IQueryCaller FunctionCaller< A1,A2,R >( TFuncA2_R< A1,A2,R > aMethod )
		{
			return new ProxyForA2_R< A1,A2,R >( aMethod );
		}

		#endregion
		#region Proxies for 3 parameter methods

		/// <summary>
		/// This is the first overload with three A type parameters. With no R, its proxy is closed
		/// over A1, A2 and A3 only.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3 >( TActionA3_R0< A1,A2,A3 > aMethod )
		{
			return new ProxyForA3_R0< A1,A2,A3 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,R1 >( TActionA3_R1< A1,A2,A3,R1 > aMethod )
		{
			return new ProxyForA3_R1< A1,A2,A3,R1 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,R1,R2 >( TActionA3_R2< A1,A2,A3,R1,R2 > aMethod )
		{
			return new ProxyForA3_R2< A1,A2,A3,R1,R2 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,R1,R2,R3 >( TActionA3_R3< A1,A2,A3,R1,R2,R3 > aMethod )
		{
			return new ProxyForA3_R3< A1,A2,A3,R1,R2,R3 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,R1,R2,R3,R4 >( TActionA3_R4< A1,A2,A3,R1,R2,R3,R4 > aMethod )
		{
			return new ProxyForA3_R4< A1,A2,A3,R1,R2,R3,R4 >( aMethod );
		}

		/// <summary>
		/// Eight type arguments: three A and five R, forwarded in that order to ProxyForA3_R5.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3,R1,R2,R3,R4,R5 >( TActionA3_R5< A1,A2,A3,R1,R2,R3,R4,R5 > aMethod )
		{
			return new ProxyForA3_R5< A1,A2,A3,R1,R2,R3,R4,R5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,R1,R2,R3,R4,R5,R6 >( TActionA3_R6< A1,A2,A3,R1,R2,R3,R4,R5,R6 > aMethod )
		{
			return new ProxyForA3_R6< A1,A2,A3,R1,R2,R3,R4,R5,R6 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,R1,R2,R3,R4,R5,R6,R7 >( TActionA3_R7< A1,A2,A3,R1,R2,R3,R4,R5,R6,R7 > aMethod )
		{
			return new ProxyForA3_R7< A1,A2,A3,R1,R2,R3,R4,R5,R6,R7 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,R1,R2,R3,R4,R5,R6,R7,R8 >( TActionA3_R8< A1,A2,A3,R1,R2,R3,R4,R5,R6,R7,R8 > aMethod )
		{
			return new ProxyForA3_R8< A1,A2,A3,R1,R2,R3,R4,R5,R6,R7,R8 >( aMethod );
		}

		/// <summary>
		/// This is the function form for three A type parameters. The one R comes last, as in every
		/// FunctionCaller.
		/// </summary>
		static internal IQueryCaller FunctionCaller< A1,A2,A3,R >( TFuncA3_R< A1,A2,A3,R > aMethod )
		{
			return new ProxyForA3_R< A1,A2,A3,R >( aMethod );
		}

		#endregion
		#region Proxies for 4 parameter methods

		/// <summary>
		/// Four type parameters, all A. This shares its generic count with
		/// MethodCaller&lt;R1,R2,R3,R4&gt; and with the other splits of four, and aMethod's type
		/// picks among them.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3,A4 >( TActionA4_R0< A1,A2,A3,A4 > aMethod )
		{
			return new ProxyForA4_R0< A1,A2,A3,A4 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,R1 >( TActionA4_R1< A1,A2,A3,A4,R1 > aMethod )
		{
			return new ProxyForA4_R1< A1,A2,A3,A4,R1 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,R1,R2 >( TActionA4_R2< A1,A2,A3,A4,R1,R2 > aMethod )
		{
			return new ProxyForA4_R2< A1,A2,A3,A4,R1,R2 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,R1,R2,R3 >( TActionA4_R3< A1,A2,A3,A4,R1,R2,R3 > aMethod )
		{
			return new ProxyForA4_R3< A1,A2,A3,A4,R1,R2,R3 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,R1,R2,R3,R4 >( TActionA4_R4< A1,A2,A3,A4,R1,R2,R3,R4 > aMethod )
		{
			return new ProxyForA4_R4< A1,A2,A3,A4,R1,R2,R3,R4 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,R1,R2,R3,R4,R5 >( TActionA4_R5< A1,A2,A3,A4,R1,R2,R3,R4,R5 > aMethod )
		{
			return new ProxyForA4_R5< A1,A2,A3,A4,R1,R2,R3,R4,R5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,R1,R2,R3,R4,R5,R6 >( TActionA4_R6< A1,A2,A3,A4,R1,R2,R3,R4,R5,R6 > aMethod )
		{
			return new ProxyForA4_R6< A1,A2,A3,A4,R1,R2,R3,R4,R5,R6 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7 >( TActionA4_R7< A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7 > aMethod )
		{
			return new ProxyForA4_R7< A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7 >( aMethod );
		}

		/// <summary>
		/// Twelve type arguments: four A then eight R.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7,R8 >( TActionA4_R8< A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7,R8 > aMethod )
		{
			return new ProxyForA4_R8< A1,A2,A3,A4,R1,R2,R3,R4,R5,R6,R7,R8 >( aMethod );
		}

		/// <summary>
		/// The function form for four A type parameters. It is told apart from
		/// MethodCaller&lt;A1,A2,A3,A4,R1&gt; by name alone, since both take five type arguments.
		/// </summary>
		static internal IQueryCaller FunctionCaller< A1,A2,A3,A4,R >( TFuncA4_R< A1,A2,A3,A4,R > aMethod )
		{
			return new ProxyForA4_R< A1,A2,A3,A4,R >( aMethod );
		}

		#endregion
		#region Proxies for 5 parameter methods

		/// <summary>
		/// Five A and no R. The proxy is closed over A1..A5 in declared order.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5 >( TActionA5_R0< A1,A2,A3,A4,A5 > aMethod )
		{
			return new ProxyForA5_R0< A1,A2,A3,A4,A5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,R1 >( TActionA5_R1< A1,A2,A3,A4,A5,R1 > aMethod )
		{
			return new ProxyForA5_R1< A1,A2,A3,A4,A5,R1 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,R1,R2 >( TActionA5_R2< A1,A2,A3,A4,A5,R1,R2 > aMethod )
		{
			return new ProxyForA5_R2< A1,A2,A3,A4,A5,R1,R2 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,R1,R2,R3 >( TActionA5_R3< A1,A2,A3,A4,A5,R1,R2,R3 > aMethod )
		{
			return new ProxyForA5_R3< A1,A2,A3,A4,A5,R1,R2,R3 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,R1,R2,R3,R4 >( TActionA5_R4< A1,A2,A3,A4,A5,R1,R2,R3,R4 > aMethod )
		{
			return new ProxyForA5_R4< A1,A2,A3,A4,A5,R1,R2,R3,R4 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5 >( TActionA5_R5< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5 > aMethod )
		{
			return new ProxyForA5_R5< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6 >( TActionA5_R6< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6 > aMethod )
		{
			return new ProxyForA5_R6< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7 >( TActionA5_R7< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7 > aMethod )
		{
			return new ProxyForA5_R7< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7,R8 >( TActionA5_R8< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7,R8 > aMethod )
		{
			// Thirteen type arguments are forwarded, five A before eight R, so reordering them at
			// a call site changes the proxy's shape.
			return new ProxyForA5_R8< A1,A2,A3,A4,A5,R1,R2,R3,R4,R5,R6,R7,R8 >( aMethod );
		}

		/// <summary>
		/// The function form for five A type parameters. Its proxy takes six type arguments with R
		/// last.
		/// </summary>
		static internal IQueryCaller FunctionCaller< A1,A2,A3,A4,A5,R >( TFuncA5_R< A1,A2,A3,A4,A5,R > aMethod )
		{
			return new ProxyForA5_R< A1,A2,A3,A4,A5,R >( aMethod );
		}

		#endregion
		#region Proxies for 6 parameter methods

		/// <summary>
		/// Six A and no R. This overload applies only when aMethod converts to TActionA6_R0 with
		/// those six types.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6 >( TActionA6_R0< A1,A2,A3,A4,A5,A6 > aMethod )
		{
			return new ProxyForA6_R0< A1,A2,A3,A4,A5,A6 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,R1 >( TActionA6_R1< A1,A2,A3,A4,A5,A6,R1 > aMethod )
		{
			return new ProxyForA6_R1< A1,A2,A3,A4,A5,A6,R1 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,R1,R2 >( TActionA6_R2< A1,A2,A3,A4,A5,A6,R1,R2 > aMethod )
		{
			return new ProxyForA6_R2< A1,A2,A3,A4,A5,A6,R1,R2 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,R1,R2,R3 >( TActionA6_R3< A1,A2,A3,A4,A5,A6,R1,R2,R3 > aMethod )
		{
			return new ProxyForA6_R3< A1,A2,A3,A4,A5,A6,R1,R2,R3 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4 >( TActionA6_R4< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4 > aMethod )
		{
			return new ProxyForA6_R4< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5 >( TActionA6_R5< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5 > aMethod )
		{
			return new ProxyForA6_R5< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6 >( TActionA6_R6< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6 > aMethod )
		{
			return new ProxyForA6_R6< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7 >( TActionA6_R7< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7 > aMethod )
		{
			return new ProxyForA6_R7< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7,R8 >( TActionA6_R8< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7,R8 > aMethod )
		{
			// Fourteen type arguments pass through here: six A then eight R.
			return new ProxyForA6_R8< A1,A2,A3,A4,A5,A6,R1,R2,R3,R4,R5,R6,R7,R8 >( aMethod );
		}

		/// <summary>
		/// The function form for six A type parameters, with R as the seventh type argument.
		/// </summary>
		static internal IQueryCaller FunctionCaller< A1,A2,A3,A4,A5,A6,R >( TFuncA6_R< A1,A2,A3,A4,A5,A6,R > aMethod )
		{
			return new ProxyForA6_R< A1,A2,A3,A4,A5,A6,R >( aMethod );
		}

		#endregion
		#region Proxies for 7 parameter methods

		/// <summary>
		/// Seven A type parameters and no R. Nothing else changes from the smaller groups: one
		/// constructor call, one new object per call.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7 >( TActionA7_R0< A1,A2,A3,A4,A5,A6,A7 > aMethod )
		{
			return new ProxyForA7_R0< A1,A2,A3,A4,A5,A6,A7 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,R1 >( TActionA7_R1< A1,A2,A3,A4,A5,A6,A7,R1 > aMethod )
		{
			return new ProxyForA7_R1< A1,A2,A3,A4,A5,A6,A7,R1 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,R1,R2 >( TActionA7_R2< A1,A2,A3,A4,A5,A6,A7,R1,R2 > aMethod )
		{
			return new ProxyForA7_R2< A1,A2,A3,A4,A5,A6,A7,R1,R2 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3 >( TActionA7_R3< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3 > aMethod )
		{
			return new ProxyForA7_R3< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4 >( TActionA7_R4< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4 > aMethod )
		{
			return new ProxyForA7_R4< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5 >( TActionA7_R5< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5 > aMethod )
		{
			return new ProxyForA7_R5< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6 >( TActionA7_R6< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6 > aMethod )
		{
			return new ProxyForA7_R6< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7 >( TActionA7_R7< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7 > aMethod )
		{
			return new ProxyForA7_R7< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7,R8 >( TActionA7_R8< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7,R8 > aMethod )
		{
			// Fifteen type arguments: seven A and eight R.
			return new ProxyForA7_R8< A1,A2,A3,A4,A5,A6,A7,R1,R2,R3,R4,R5,R6,R7,R8 >( aMethod );
		}

		/// <summary>
		/// The function form for seven A type parameters, with eight type arguments in all.
		/// </summary>
		static internal IQueryCaller FunctionCaller< A1,A2,A3,A4,A5,A6,A7,R >( TFuncA7_R< A1,A2,A3,A4,A5,A6,A7,R > aMethod )
		{
			return new ProxyForA7_R< A1,A2,A3,A4,A5,A6,A7,R >( aMethod );
		}

		#endregion
		#region Proxies for 8 parameter methods

		/// <summary>
		/// Eight A and no R. Its generic count of eight is also held by
		/// MethodCaller&lt;A1..A7,R1&gt; and the other eight-way splits.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8 >( TActionA8_R0< A1,A2,A3,A4,A5,A6,A7,A8 > aMethod )
		{
			return new ProxyForA8_R0< A1,A2,A3,A4,A5,A6,A7,A8 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,R1 >( TActionA8_R1< A1,A2,A3,A4,A5,A6,A7,A8,R1 > aMethod )
		{
			return new ProxyForA8_R1< A1,A2,A3,A4,A5,A6,A7,A8,R1 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2 >( TActionA8_R2< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2 > aMethod )
		{
			return new ProxyForA8_R2< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3 >( TActionA8_R3< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3 > aMethod )
		{
			return new ProxyForA8_R3< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4 >( TActionA8_R4< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4 > aMethod )
		{
			return new ProxyForA8_R4< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5 >( TActionA8_R5< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5 > aMethod )
		{
			return new ProxyForA8_R5< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5,R6 >( TActionA8_R6< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5,R6 > aMethod )
		{
			return new ProxyForA8_R6< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5,R6 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5,R6,R7 >( TActionA8_R7< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5,R6,R7 > aMethod )
		{
			return new ProxyForA8_R7< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5,R6,R7 >( aMethod );
		}

		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5,R6,R7,R8 >( TActionA8_R8< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5,R6,R7,R8 > aMethod )
		{
			// This is the widest overload: eight A and eight R, sixteen type arguments in all,
			// handed in that order to ProxyForA8_R8.
			return new ProxyForA8_R8< A1,A2,A3,A4,A5,A6,A7,A8,R1,R2,R3,R4,R5,R6,R7,R8 >( aMethod );
		}

		/// <summary>
		/// The function form for eight A type parameters, closing ProxyForA8_R with nine type
		/// arguments.
		/// </summary>
		static internal IQueryCaller FunctionCaller< A1,A2,A3,A4,A5,A6,A7,A8,R >( TFuncA8_R< A1,A2,A3,A4,A5,A6,A7,A8,R > aMethod )
		{
			return new ProxyForA8_R< A1,A2,A3,A4,A5,A6,A7,A8,R >( aMethod );
		}

		#endregion
		#region Proxies for 9 parameter methods

		/// <summary>
		/// Nine A and no R. Within this class body, the nine-A group is the only one lacking a
		/// FunctionCaller and the R2..R8 shapes.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,A9 >( TActionA9_R0< A1,A2,A3,A4,A5,A6,A7,A8,A9 > aMethod )
		{
			return new ProxyForA9_R0< A1,A2,A3,A4,A5,A6,A7,A8,A9 >( aMethod );
		}

		/// <summary>
		/// This is the last overload here: nine A and one R, ten type arguments forwarded in that
		/// order to ProxyForA9_R1.
		/// </summary>
		static internal IQueryCaller MethodCaller< A1,A2,A3,A4,A5,A6,A7,A8,A9,R1 >( TActionA9_R1< A1,A2,A3,A4,A5,A6,A7,A8,A9,R1 > aMethod )
		{
			return new ProxyForA9_R1< A1,A2,A3,A4,A5,A6,A7,A8,A9,R1 >( aMethod );
		}

		#endregion
	}

	#endregion
}
