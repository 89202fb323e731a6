/*
 * Exposes per-type facts about T through the non-generic IGenericTypeInfo interface, and supplies
 * helpers that turn delegates into T-typed delegates. Each interface property forwards to the
 * matching static member of TypeStuff<T>, so code holding only an IGenericTypeInfo reference can
 * read them. The Set*Functor helpers cast through object, so they succeed only when TIn is T at
 * runtime (or TIn equals TOut for the nullable form); otherwise the cast throws
 * InvalidCastException. The Cannot* methods match the delegate shapes Func<T,T,bool>,
 * Func<T,T,int>, Func<T,bool> and Func<T,T>, and throw InvalidOperationException naming the type.
 */
using System;


namespace DrasaVex.CoreLib.Meta
  {
	public partial class TypeStuff<T> : IGenericTypeInfo
	  {
		static void SetBinaryFunctor<TIn>(Func<TIn, TIn, bool> aIn, ref Func<T, T, bool> rOut)
		  {
			// The cast through object lets a Func<TIn,TIn,bool> stand in for a Func<T,T,bool>.
			// Example: with T = int and TIn = int it succeeds; with TIn = long it throws.
			rOut = (Func<T, T, bool>)((object)aIn);
		  }
		static void SetBinaryFunctor<TIn>(Func<TIn, TIn, int> aIn, ref Func<T, T, int> rOut)
		  {
			rOut = (Func<T, T, int>)((object)aIn);
		  }
		static void SetUnaryFunctor<TIn>(Func<TIn, bool> aIn, ref Func<T, bool> rOut)
		  {
			rOut = (Func<T, bool>)((object)aIn);
		  }
		/// <summary>
		/// TIn and TOut are separate parameters, but the cast only succeeds when both are the same
		/// struct type, for example int? to int.
		/// </summary>
		static void SetDenullFunctor<TIn, TOut>(Func<TIn?, TIn> aIn, ref Func<TOut?, TOut> rOut)
			where TIn : struct
				where TOut : struct
		  {
			rOut = (Func<TOut?, TOut>)((object)aIn);
		  }
		static void SetUnaryFunctor<TIn>(Func<TIn, TIn> aIn, ref Func<T, T> rOut)
		  {
			rOut = (Func<T, T>)((object)aIn);
		  }
		static void SetZeroFunctor<TIn>(Func<TIn> aIn, ref Func<T> rOut)
		  {
			rOut = (Func<T>)((object)aIn);
		  }
		/// <summary>
		/// The body always throws, so it can fill a Func&lt;T,T,bool&gt; slot where T has no
		/// comparison. The two arguments are ignored.
		/// </summary>
		static bool CannotCompare_Bool(T aValue1, T aValue2)
		  {
			throw new InvalidOperationException("Cannot compare values of type " + TypeStuff<T>.TypeName + ".");
		  }
		static int CannotCompare_Int(T aValue1, T aValue2)
		  {
			throw new InvalidOperationException("Cannot compare values of type " + TypeStuff<T>.TypeName + ".");
		  }
		static bool CannotOperate1_Bool(T aValue1)
		  {
			throw new InvalidOperationException("Invalid operation for type " + TypeStuff<T>.TypeName + ".");
		  }
		static T CannotOperate1_T(T aValue1)
		  {
			throw new InvalidOperationException("Invalid operation for type " + TypeStuff<T>.TypeName + ".");
		  }
		/// <summary>
		/// Explicit implementation, so these properties are visible only through an
		/// IGenericTypeInfo reference, not on a TypeStuff&lt;T&gt; instance.
		/// </summary>
		Type IGenericTypeInfo.Type
		  {
			get
			  {
				return TypeStuff<T>.Type;
			  }
		  }
		Type IGenericTypeInfo.DenullType
		  {
			get
			  {
				return TypeStuff<T>.DenullType;
			  }
		  }
		EnStdType IGenericTypeInfo.StdType
		  {
			get
			  {
				return TypeStuff<T>.StdType;
			  }
		  }
		EnStdType IGenericTypeInfo.DenullStdType
		  {
			get
			  {
				return TypeStuff<T>.DenullStdType;
			  }
		  }
		bool IGenericTypeInfo.IsValueType
		  {
			get
			  {
				return TypeStuff<T>.IsValueType;
			  }
		  }
		bool IGenericTypeInfo.IsNullableType
		  {
			get
			  {
				return TypeStuff<T>.IsNullableType;
			  }
		  }
		bool IGenericTypeInfo.IsReferenceType
		  {
			get
			  {
				return TypeStuff<T>.IsReferenceType;
			  }
		  }
		bool IGenericTypeInfo.IsIntegerType
		  {
			get
			  {
				return TypeStuff<T>.IsIntegerType;
			  }
		  }
		bool IGenericTypeInfo.IsIntegralType
		  {
			get
			  {
				return TypeStuff<T>.IsIntegralType;
			  }
		  }
		bool IGenericTypeInfo.IsUnsignedType
		  {
			get
			  {
				return TypeStuff<T>.IsUnsignedType;
			  }
		  }
		bool IGenericTypeInfo.IsFloatType
		  {
			get
			  {
				return TypeStuff<T>.IsFloatType;
			  }
		  }
		bool IGenericTypeInfo.IsEnumType
		  {
			get
			  {
				return TypeStuff<T>.IsEnumType;
			  }
		  }
		bool IGenericTypeInfo.IsBool
		  {
			get
			  {
				return TypeStuff<T>.IsBool;
			  }
		  }
		bool IGenericTypeInfo.IsDecimal
		  {
			get
			  {
				return TypeStuff<T>.IsDecimal;
			  }
		  }
		bool IGenericTypeInfo.IsNumbericType
		  {
			get
			  {
				return TypeStuff<T>.IsNumbericType;
			  }
		  }
		bool IGenericTypeInfo.IsString
		  {
			get
			  {
				return TypeStuff<T>.IsString;
			  }
		  }
		bool IGenericTypeInfo.IsDateTime
		  {
			get
			  {
				return TypeStuff<T>.IsDateTime;
			  }
		  }
		bool IGenericTypeInfo.IsGuid
		  {
			get
			  {
				return TypeStuff<T>.IsGuid;
			  }
		  }
		int IGenericTypeInfo.Size
		  {
			get
			  {
				return TypeStuff<T>.Size;
			  }
		  }
	  }
  }
