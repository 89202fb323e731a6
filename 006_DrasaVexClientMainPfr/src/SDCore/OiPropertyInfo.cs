using System;
using System.Reflection;
using System.Linq.Expressions;
using System.ComponentModel;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Meta;
using DrasaVex.Client.Main.Pfr.Utils;
using Csla;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	/// <summary>
	/// Describes one property of TRecord, chosen by a lambda such as r =&gt; r.Amount, and moves
	/// its value to and from text, numbers, dates, flags and identifiers. Each GetAs_/SetFrom_ pair
	/// takes the field's own type directly; any other type is refused with an invalid cast
	/// exception unless aForceConvert is true.
	/// </summary>
	public class OiPropertyInfo<TRecord, TValue> : OiPropertyInfoBase where TRecord : IOiBindableRecord
	{
		#region Types,statics ...

		/// <summary>
		/// Static fields are per closed generic type, so every OiPropertyInfo&lt;TRecord,
		/// TValue&gt; pair shares one copy, built once by the static constructor.
		/// </summary>
		private static readonly Type fRecordType;
		private static readonly TypeStuff<TValue> fValueTypeInfo;
		private static readonly GenericTypeInfoBase fValueBaseTypeInfo;

		#endregion

		#region Public Properties

		#region Reference Properties

		public readonly Expression<Func<TRecord, TValue>> PropExpression;
		public readonly Action<TRecord, TValue> PropSetter;
		public readonly Func<TRecord, TValue> PropGetter;

		#endregion

		#region OiPropertyInfoBase override implementation

		public override Type RecordType { get { return fRecordType; } }

		public override Type ValueType { get { return fValueBaseTypeInfo.Type; } }

		public override GenericTypeInfoBase ValueTypeInfo { get { return fValueBaseTypeInfo; } }
		#endregion

		#endregion

		#region Constructors

		static OiPropertyInfo()
		{
			fRecordType = typeof(TRecord);

			fValueTypeInfo = new TypeStuff<TValue>();

			// ValueType and ValueTypeInfo both come from this shared base info, so instances never
			// hold their own type data.
			fValueBaseTypeInfo = TypeStuff<TValue>.BaseInfo;
		}

		public OiPropertyInfo(int aIndex, Expression<Func<TRecord, TValue>> aPropExpression) : this(aIndex, aPropExpression, OiPropertyFlags.None, null)
		{ }
		public OiPropertyInfo(int aIndex, Expression<Func<TRecord, TValue>> aPropExpression, OiPropertyFlags aFlags) : this(aIndex, aPropExpression, aFlags, null)
		{ }
		public OiPropertyInfo(int aIndex, Expression<Func<TRecord, TValue>> aPropExpression, String aCaption) : this(aIndex, aPropExpression, OiPropertyFlags.None, aCaption)
		{ }
		/// <summary>
		/// Order matters: Name and the flags must be set before the setter is compiled, because
		/// IsReadOnly decides whether a setter is built at all, and PropChangedArgs needs Name.
		/// </summary>
		public OiPropertyInfo(int aIndex, Expression<Func<TRecord, TValue>> aPropExpression, OiPropertyFlags aFlags, String aCaption)
		{
			Index = aIndex;

			Name = GetPropertyName(aPropExpression);
			Flags = aFlags;
			Caption = aCaption;

			PropExpression = aPropExpression;

			IsReadOnly = ((aFlags & OiPropertyFlags.ReadOnly) == OiPropertyFlags.ReadOnly);
			// SubRecord is tested before List, so when both flags are given the property is
			// treated as a sub-record. AutoCreate is read only for these two structural types and
			// is ignored for simple values.
			if ((aFlags & OiPropertyFlags.SubRecord) == OiPropertyFlags.SubRecord)
			{
				StructuralType = OiPropStructuralType.SubRecord;
				IsAutoCreate = ((aFlags & OiPropertyFlags.AutoCreate) == OiPropertyFlags.AutoCreate);
			}
			else if ((aFlags & OiPropertyFlags.List) == OiPropertyFlags.List)
			{
				StructuralType = OiPropStructuralType.List;
				IsAutoCreate = ((aFlags & OiPropertyFlags.AutoCreate) == OiPropertyFlags.AutoCreate);
			}
			else
				StructuralType = OiPropStructuralType.Simple;

			// The getter is compiled for every structural type, so GetAs_SubRecord and GetAs_List
			// can read the child object.
			PropGetter = GetCompiledGetter(aPropExpression);

			// Sub-records and lists never get a setter, so SetValue leaves them unchanged. A
			// simple property with no public setter is downgraded to read-only here, even if the
			// flags did not say so.
			if ((StructuralType == OiPropStructuralType.Simple) && !IsReadOnly)
			{
				PropSetter = GetCompiledSetter(aPropExpression);
				if (PropSetter == null)
					IsReadOnly = true;
			}

			PropChangedArgs = new PropertyChangedEventArgs(Name);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// The expression body must be a direct property access such as r =&gt; r.Amount. A
		/// converting body (UnaryExpression) or a field makes these casts throw. GetPropertyName
		/// accepts the converting form, but this method does not.
		/// </summary>
		protected static Action<TRecord, TValue> GetCompiledSetter(Expression<Func<TRecord, TValue>> aPropExpression)
		{
			var memberExpression = (MemberExpression)aPropExpression.Body;
			var property = (PropertyInfo)memberExpression.Member;
			var setMethod = property.GetSetMethod();

			// this will be null for read-only properties
			if (setMethod == null)
			{
				return null;
			}

			// set up the lambda input parameters
			var instance = Expression.Parameter(typeof(TRecord), "x");
			var argument = Expression.Parameter(typeof(TValue), "y");

			// add the parameters together so we have arg and arg2.
			var setterCall = Expression.Call(instance, setMethod, argument);

			// compile it
			// Expression<Action<TClass, int>> = (TClass x, int y) => x.property = y;
			var setter = Expression.Lambda<Action<TRecord, TValue>>(setterCall, instance, argument);
			return setter.Compile();
		}

		/// <summary>
		/// Same precondition as GetCompiledSetter. A property with no public getter leaves
		/// getMethod null, and Expression.Call then throws, so the constructor fails for write-only
		/// properties.
		/// </summary>
		protected static Func<TRecord, TValue> GetCompiledGetter(Expression<Func<TRecord, TValue>> aPropExpression)
		{
			var memberExpression = (MemberExpression)aPropExpression.Body;
			var property = (PropertyInfo)memberExpression.Member;
			var getMethod = property.GetGetMethod();

			// set up the lambda input parameter... getter returns TValue
			var instance = Expression.Parameter(typeof(TRecord), "x");

			// create the lambda
			// Expression<Func<TClass, int>> = (TClass x) => x.property;
			var getter = Expression.Lambda<Func<TRecord, TValue>>(Expression.Call(instance, getMethod), instance);
			return getter.Compile();
		}

		protected static string GetPropertyName(Expression<Func<TRecord, TValue>> aPropExpression)
		{
			// A lambda whose result is boxed or converted wraps the member access in a Convert
			// node. The operand is unwrapped so the property name is still found.
			var memberExpression = aPropExpression.Body as UnaryExpression != null
									   ? (aPropExpression.Body as UnaryExpression).Operand as MemberExpression
									   : aPropExpression.Body as MemberExpression;
			var property = memberExpression.Member as PropertyInfo;
			return property.Name;
		}
		#endregion

		#region Accessors

		public TValue GetValue(TRecord aRecord)
		{
			return PropGetter(aRecord);
		}

		/// <summary>
		/// Writes to read-only, sub-record and list properties are silently dropped rather than
		/// raising an error.
		/// </summary>
		public void SetValue(TRecord aRecord, TValue aValue)
		{
			if (PropSetter != null)
				PropSetter(aRecord, aValue);
		}
		#endregion

		#region Data Exchange

		#region OiPropertyInfoBase override implementation
		/// <summary>
		/// For non-nullable value types this writes the type's default, such as 0 or false, not a
		/// true null.
		/// </summary>
		public override void SetToNull(IOiBindableRecord aRecord)
		{
			SetValue((TRecord)aRecord, default(TValue));
		}

		/// <summary>
		/// Non-nullable value types always report true, so a stored 0 counts as a value.
		/// </summary>
		public override bool HasValue(IOiBindableRecord aRecord)
		{
			if (TypeStuff<TValue>.IsNullableType)
				return (GetValue((TRecord)aRecord) != null);
			else if (TypeStuff<TValue>.IsReferenceType)
				return (GetValue((TRecord)aRecord) != null);
			return true;
		}

		/// <summary>
		/// Gets<para/>
		///  - string: returns orig value<para/>
		///  - forceConvert == true<para/>
		///       - int, uint, long, ulong, enum, decimal, double: uses string conversion<para/>
		///       - datetime: uses string conversion<para/>
		///       - guid: uses string conversion<para/>
		///       - bool: returns "1" or "0"
		/// </summary>
		public override string GetAs_String(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsString)
				return CastTo<String>.From<TValue>(GetValue((TRecord)aRecord));
			else if (aForceConvert)
			{
				TValue value = GetValue((TRecord)aRecord);
				// Nullable types return null here before any conversion. A null reference of a
				// non-nullable type falls through to the branch for its type.
				if (TypeStuff<TValue>.IsNullableType && (value == null))
					return null;

				if (TypeStuff<TValue>.IsIntegerType || TypeStuff<TValue>.IsEnumType)
				{
					// Unsigned types go through ulong so values above long.MaxValue keep their
					// sign. For example, ulong.MaxValue gives "18446744073709551615", not "-1".
					if (TypeStuff<TValue>.IsUnsignedType)
						return Stable.StableToString(NumericCastTo<ulong>.FromAnyValued(value));
					return Stable.StableToString(NumericCastTo<long>.FromAnyValued(value));
				}
				if (TypeStuff<TValue>.IsDecimal)
					return Stable.StableToString(NumericCastTo<decimal>.FromAnyValued(value));
				if (TypeStuff<TValue>.IsFloatType)
					return Stable.StableToString(NumericCastTo<double>.FromAnyValued(value));
				if (TypeStuff<TValue>.IsDateTime)
					return Stable.StableToString(CastTo<DateTime>.From(value));
				if (TypeStuff<TValue>.IsGuid)
					return CastTo<Guid>.From(value).ToString();
				if (TypeStuff<TValue>.IsBool)
					return CastTo<bool>.From(value) ? "1" : "0";
			}
			// Reached when the field is not a string and aForceConvert is false, or when forced
			// but the type is none of the handled ones.
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(String));
		}

		/// <summary>
		/// Sets value<para/>
		///  - string: sets orig value<para/>
		///  - forceConvert==true<para/>
		///       - int, uint, long, ulong, enum, decimal, double: uses "str to" conversion<para/>
		///       - datetime: uses "str to" conversion<para/>
		///       - guid: uses "str to" conversion<para/>
		///       - bool: sets true when value is not "" and not "0", otherwise false
		/// </summary>
		public override void SetFrom_String(IOiBindableRecord aRecord, String aValue, bool aForceConvert)
		{
			TRecord obj = (TRecord)aRecord;
			if (TypeStuff<TValue>.IsString)
				SetValue(obj, CastTo<TValue>.From(aValue));
			else if (aForceConvert)
			{
				// Empty or null text clears nullable fields first, before any parsing is tried.
				if (TypeStuff<TValue>.IsNullableType && aValue.IsNullOrEmpty())
				{
					SetValue(obj, NullableNull<TValue>.Value);
					return;
				}
				else if (TypeStuff<TValue>.IsIntegerType || TypeStuff<TValue>.IsEnumType)
				{
					if (TypeStuff<TValue>.IsUnsignedType)
					{
						ulong value;
						// On a failed parse there is no return, so control falls to the end of the
						// method. There a nullable field is cleared and a non-nullable field keeps
						// its old value. For example, "abc" into an int? stores null, but into an
						// int nothing changes.
						if (Stable.TryStrToUInt64(aValue, out value))
						{
							SetValue(obj, NumericCastTo<TValue>.From(value));
							return;
						}
					}
					else
					{
						long value;
						if (Stable.TryStrToInt64(aValue, out value))
						{
							SetValue(obj, NumericCastTo<TValue>.From(value));
							return;
						}
					}
				}
				else if (TypeStuff<TValue>.IsDecimal)
				{
					decimal value;
					if (Stable.TryStrToDecimal(aValue, out value))
					{
						SetValue(obj, NumericCastTo<TValue>.From(value));
						return;
					}
				}
				else if (TypeStuff<TValue>.IsFloatType)
				{
					double value;
					if (Stable.TryStrToDbl(aValue, out value))
					{
						SetValue(obj, NumericCastTo<TValue>.From(value));
						return;
					}
				}
				else if (TypeStuff<TValue>.IsDateTime)
				{
					DateTime? value = Stable.StrToDate(aValue);
					if (value != null)
					{
						SetValue(obj, CastTo<TValue>.From(value.Value));
						return;
					}
				}
				else if (TypeStuff<TValue>.IsGuid)
				{
					Guid value;
					if (Guid.TryParse(aValue, out value))
					{
						SetValue(obj, CastTo<TValue>.From(value));
						return;
					}
				}
				else if (TypeStuff<TValue>.IsBool)
				{
					// Any non-empty text other than "0" counts as true, so "false" and "no" both
					// store true.
					SetValue(obj, CastTo<TValue>.From(aValue.NotNullOrEmpty() && (aValue != "0")));
					return;
				}
			}
			// Also reached when aForceConvert is false, so a non-string nullable field is cleared
			// rather than refused. Non-nullable fields are left unchanged without an error.
			if (TypeStuff<TValue>.IsNullableType)
			{
				SetValue((TRecord)aRecord, default(TValue));
			}
		}

		/// <summary>
		/// returns:<para/>
		///  - int: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - int, uint, long, ulong, decimal, double: numeric conversion<para/>
		///       - string: "str to" conversion
		/// </summary>
		public override int GetAs_Int(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<int>.FromAnyNullable(GetValue((TRecord)aRecord));
				return NumericCastTo<int>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert && TypeStuff<TValue>.IsString)
			{
				// Text that cannot be parsed yields 0 instead of an error.
				return Stable.StableToInt(CastTo<string>.From(GetValue((TRecord)aRecord)), 0);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(int));
		}

		/// <summary>
		/// sets value:<para/>
		///  - int: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - int, uint, long, ulong, decimal, double: numeric conversion<para/>
		///       - string: "to str " conversion
		/// </summary>
		public override void SetFrom_Int(IOiBindableRecord aRecord, int aValue, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
				SetValue((TRecord)aRecord, NumericCastTo<TValue>.From(aValue));
			else if (aForceConvert && TypeStuff<TValue>.IsString)
			{
				SetValue((TRecord)aRecord, CastTo<TValue>.From(Stable.StableToString(aValue)));
			}
			else
				throw CreateInvalidCastExpeption(typeof(int), typeof(TValue));
		}

		/// <summary>
		/// same as <see cref="GetAs_Int"/> but supports nullable types too. throws excepton when trying to read NULL and forcedConvert is false
		/// </summary>
		public override int? GetAs_NuInt(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<int?>.FromAnyNullable(GetValue((TRecord)aRecord));
				// When TValue is not nullable the result is never null.
				return NumericCastTo<int?>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert)
			{
				// A null string returns null here, before GetAs_Int can turn it into 0. For types
				// other than numbers and strings, GetAs_Int then throws.
				if (!HasValue(aRecord))
					return null;
				return GetAs_Int(aRecord, aForceConvert);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(int?));
		}

		/// <summary>
		/// same as <see cref="SetFrom_Int(IOiBindableRecord, int, bool)"/> but supports nullable types too. null is considered as no-value.
		/// </summary>
		public override void SetFrom_NuInt(IOiBindableRecord aRecord, int? aValue, bool aForceConvert)
		{
			// Null goes through SetToNull, so a non-nullable target gets 0, even when
			// aForceConvert is false and the type would otherwise be refused.
			if (aValue != null)
				SetFrom_Int(aRecord, aValue.Value, aForceConvert);
			else
				SetToNull(aRecord);
		}

		/// <summary>
		/// returns:<para/>
		///  - int: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - int, uint, long, ulong, decimal, double: numeric conversion<para/>
		///       - string: "str to" conversion
		/// </summary>
		public override long GetAs_Int64(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<long>.FromAnyNullable(GetValue((TRecord)aRecord));
				return NumericCastTo<long>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert && TypeStuff<TValue>.IsString)
			{
				// Text that cannot be parsed yields 0 instead of an error.
				return Stable.StableToInt64(CastTo<string>.From(GetValue((TRecord)aRecord)), 0);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(long));
		}

		/// <summary>
		/// sets value:<para/>
		///  - int: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - int, uint, long, ulong, decimal, double: numeric conversion<para/>
		///       - string: "to str " conversion
		/// </summary>
		public override void SetFrom_Int64(IOiBindableRecord aRecord, long aValue, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
				SetValue((TRecord)aRecord, NumericCastTo<TValue>.From(aValue));
			else if (aForceConvert && TypeStuff<TValue>.IsString)
			{
				SetValue((TRecord)aRecord, CastTo<TValue>.From(Stable.StableToString(aValue)));
			}
			else
				throw CreateInvalidCastExpeption(typeof(long), typeof(TValue));
		}

		/// <summary>
		/// same as <see cref="GetAs_Int64"/> but supports nullable types too. throws excepton when trying to read NULL and forcedConvert is false
		/// </summary>
		public override long? GetAs_NuInt64(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<long?>.FromAnyNullable(GetValue((TRecord)aRecord));
				return NumericCastTo<long?>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert)
			{
				if (!HasValue(aRecord))
					return null;
				return GetAs_Int64(aRecord, aForceConvert);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(long?));
		}

		/// <summary>
		/// same as <see cref="SetFrom_Int64(IOiBindableRecord, long, bool)"/> but supports nullable types too. null is considered as no-value.
		/// </summary>
		public override void SetFrom_NuInt64(IOiBindableRecord aRecord, long? aValue, bool aForceConvert)
		{
			if (aValue != null)
				SetFrom_Int64(aRecord, aValue.Value, aForceConvert);
			else
				SetToNull(aRecord);
		}

		/// <summary>
		/// returns:<para/>
		///  - decimal: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - int, uint, long, ulong, decimal, double: numeric conversion<para/>
		///       - string: "str to" conversion
		/// </summary>
		public override decimal GetAs_Dec(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<decimal>.FromAnyNullable(GetValue((TRecord)aRecord));
				return NumericCastTo<decimal>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert && TypeStuff<TValue>.IsString)
			{
				// Text that cannot be parsed yields 0m instead of an error.
				return Stable.StableToDecimal(CastTo<string>.From(GetValue((TRecord)aRecord)), 0.0m);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(decimal));
		}

		/// <summary>
		/// sets value:<para/>
		///  - decimal: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - int, uint, long, ulong, decimal, double: numeric conversion<para/>
		///       - string: "to str " conversion
		/// </summary>
		public override void SetFrom_Dec(IOiBindableRecord aRecord, decimal aValue, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
				SetValue((TRecord)aRecord, NumericCastTo<TValue>.From(aValue));
			else if (aForceConvert && TypeStuff<TValue>.IsString)
			{
				SetValue((TRecord)aRecord, CastTo<TValue>.From(Stable.StableToString(aValue)));
			}
			else
				throw CreateInvalidCastExpeption(typeof(decimal), typeof(TValue));
		}

		/// <summary>
		/// same as <see cref="GetAs_Dec"/> but supports nullable types too. throws excepton when trying to read NULL and forcedConvert is false
		/// </summary>
		public override decimal? GetAs_NuDec(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<decimal?>.FromAnyNullable(GetValue((TRecord)aRecord));
				return NumericCastTo<decimal?>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert)
			{
				if (!HasValue(aRecord))
					return null;
				return GetAs_Dec(aRecord, aForceConvert);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(decimal?));
		}

		/// <summary>
		/// same as <see cref="SetFrom_Dec(IOiBindableRecord, decimal, bool)"/> but supports nullable types too. null is considered as no-value.
		/// </summary>
		public override void SetFrom_NuDec(IOiBindableRecord aRecord, decimal? aValue, bool aForceConvert)
		{
			if (aValue != null)
				SetFrom_Dec(aRecord, aValue.Value, aForceConvert);
			else
				SetToNull(aRecord);
		}

		/// <summary>
		/// returns:<para/>
		///  - double: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - int, uint, long, ulong, decimal, double: numeric conversion<para/>
		///       - string: "str to" conversion
		/// </summary>
		public override double GetAs_Double(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<double>.FromAnyNullable(GetValue((TRecord)aRecord));
				return NumericCastTo<double>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert && TypeStuff<TValue>.IsString)
			{
				// Text that cannot be parsed yields 0 instead of an error.
				return Stable.StableToDbl(CastTo<string>.From(GetValue((TRecord)aRecord)), 0);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(double));
		}

		/// <summary>
		/// sets value:<para/>
		///  - double: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - int, uint, long, ulong, decimal, double: numeric conversion<para/>
		///       - string: "to str " conversion
		/// </summary>
		public override void SetFrom_Double(IOiBindableRecord aRecord, double aValue, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
				SetValue((TRecord)aRecord, NumericCastTo<TValue>.From(aValue));
			else if (aForceConvert && TypeStuff<TValue>.IsString)
			{
				SetValue((TRecord)aRecord, CastTo<TValue>.From(Stable.StableToString(aValue)));
			}
			else
				throw CreateInvalidCastExpeption(typeof(double), typeof(TValue));
		}

		/// <summary>
		/// same as <see cref="GetAs_Double"/> but supports nullable types too. throws excepton when trying to read NULL and forcedConvert is false
		/// </summary>
		public override double? GetAs_NuDouble(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsNumbericType)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<double?>.FromAnyNullable(GetValue((TRecord)aRecord));
				return NumericCastTo<double?>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert)
			{
				if (!HasValue(aRecord))
					return null;
				return GetAs_Double(aRecord, aForceConvert);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(double?));
		}

		/// <summary>
		/// same as <see cref="SetFrom_Double"/> but supports nullable types too. null is considered as no-value.
		/// </summary>
		public override void SetFrom_NuDouble(IOiBindableRecord aRecord, double? aValue, bool aForceConvert)
		{
			if (aValue != null)
				SetFrom_Double(aRecord, aValue.Value, aForceConvert);
			else
				SetToNull(aRecord);
		}

		/// <summary>
		/// returns:<para/>
		///  - DATE: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - String: "str to" conversion
		/// </summary>
		public override DateTime? GetAs_NuDate(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsDateTime)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<DateTime?>.FromAnyNullable(GetValue((TRecord)aRecord));
				// When TValue is not nullable the result is never null.
				return NumericCastTo<DateTime?>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert && TypeStuff<TValue>.IsString)
			{
				String value = CastTo<string>.From(GetValue((TRecord)aRecord));
				// Text that cannot be parsed is expected to come back as null rather than throw,
				// matching its use in SetFrom_String.
				return Stable.StrToDate(value);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(DateTime?));
		}

		/// <summary>
		/// sets value:<para/>
		///  - DATE: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - String: "to str " conversion
		/// </summary>
		public override void SetFrom_NuDate(IOiBindableRecord aRecord, DateTime? aValue, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsDateTime)
			{
				if (TypeStuff<TValue>.IsNullableType)
					SetValue((TRecord)aRecord, CastTo<TValue>.From(aValue));
				else if (aValue != null)
					SetValue((TRecord)aRecord, CastTo<TValue>.From(aValue.Value));
				else
					SetValue((TRecord)aRecord, default(TValue));
			}
			else if (aForceConvert)
			{
				// With aForceConvert set, types other than string and date are skipped without an
				// error, unlike the numeric setters, which throw.
				if (TypeStuff<TValue>.IsString)
					SetValue((TRecord)aRecord, CastTo<TValue>.From(Stable.StableToString(aValue)));
				return;
			}
			else
				throw CreateInvalidCastExpeption(typeof(DateTime?), typeof(TValue));
		}
		#endregion

		#region Nullable<Boolean>

		/// <summary>
		/// returns:<para/>
		///  - bool: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - Int, Uint, Long, ULong, Decimal, Double: numeric conversion (except "false" semantic)<para/>
		///       - String: "str to" conversion, empty or "0" means "false", otherwise "true" (yes, false has to be translated back)
		/// </summary>
		public override bool GetAs_Bool(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsBool)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<bool>.FromAnyNullable(GetValue((TRecord)aRecord));
				return NumericCastTo<bool>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert)
			{
				if (TypeStuff<TValue>.IsNumbericType)
				{
					// Numbers are narrowed to int before the flag test, so how a fraction such as
					// 0.5 or a value outside the int range maps depends on that narrowing.
					if (TypeStuff<TValue>.IsNullableType)
						return ConvertUtils.IntToBool(NumericCastTo<int>.FromAnyNullable(GetValue((TRecord)aRecord)));
					return ConvertUtils.IntToBool(NumericCastTo<int>.FromAnyValued(GetValue((TRecord)aRecord)));
				}
				if (TypeStuff<TValue>.IsString)
					return ConvertUtils.StrToBool(CastTo<string>.From(GetValue((TRecord)aRecord)), false);
			}
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(bool));
		}

		/// <summary>
		/// sets value:<para/>
		///  - bool: orig-value<para/>
		///  - forceConvert==true<para/>
		///       - Int, Uint, Long, ULong, Decimal, Double: numeric conversion (except "false" semantic)<para/>
		///       - String: "to str" conversion, false is "0" otherwise is "1" (yes, false has to be translated)
		/// </summary>
		public override void SetFrom_Bool(IOiBindableRecord aRecord, bool aValue, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsBool)
			{
				SetValue((TRecord)aRecord, NumericCastTo<TValue>.From(aValue));
				return;
			}
			if (aForceConvert)
			{
				if (TypeStuff<TValue>.IsNumbericType)
				{
					SetValue((TRecord)aRecord, CastTo<TValue>.From(ConvertUtils.BoolToInt(aValue)));
					return;
				}
				if (TypeStuff<TValue>.IsString)
				{
					SetValue((TRecord)aRecord, CastTo<TValue>.From(ConvertUtils.BoolToString(aValue)));
					return;
				}
			}
			throw CreateInvalidCastExpeption(typeof(bool), typeof(TValue));
		}

		/// <summary>
		/// same as <see cref="GetAs_Bool"/> but supports nullable types too. throws excepton when trying to read NULL and forcedConvert is false
		/// </summary>
		public override bool? GetAs_NuBool(IOiBindableRecord aRecord, bool aForceConvert)
		{
			if (TypeStuff<TValue>.IsBool)
			{
				if (TypeStuff<TValue>.IsNullableType)
					return NumericCastTo<bool?>.FromAnyNullable(GetValue((TRecord)aRecord));
				return NumericCastTo<bool?>.FromAnyValued(GetValue((TRecord)aRecord));
			}
			else if (aForceConvert)
			{
				if (TypeStuff<TValue>.IsNumbericType)
				{
					if (TypeStuff<TValue>.IsNullableType)
						return ConvertUtils.IntToNuBool(NumericCastTo<int?>.FromAnyNullable(GetValue((TRecord)aRecord)));
					return ConvertUtils.IntToNuBool(NumericCastTo<int?>.FromAnyValued(GetValue((TRecord)aRecord)));
				}
				if (TypeStuff<TValue>.IsString)
					return ConvertUtils.StrToNuBool(CastTo<string>.From(GetValue((TRecord)aRecord)));
			}
			// The exception names bool rather than bool? as the target type.
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(bool));
		}

		/// <summary>
		/// same as <see cref="SetFrom_Bool(IOiBindableRecord, bool, bool)"/> but supports nullable types too. null is considered as no-value.
		/// </summary>
		public override void SetFrom_NuBool(IOiBindableRecord aRecord, bool? aValue, bool aForceConvert)
		{
			if (aValue != null)
				SetFrom_Bool(aRecord, aValue.Value, aForceConvert);
			else
				SetToNull(aRecord);
		}
		#endregion

		#region object
		/// <summary>
		/// sets value to object<para/>
		/// null sets the property to its default value; a value of the property's own type, its non-nullable type or a string is taken over directly or converted,<para/>
		/// any other value is passed to the cast of the property's type.<para/>
		/// the safest way to use is to call OiPropertyBase.GetAs_XXX to obtain the value of the type required by underlaying property. using this result will be the most safest operation.<para/>
		/// </summary>
		public override void SetFrom_Object(IOiBindableRecord aRecord, Object aValue, bool aForceConvert)
		{
			// Null never reaches the type checks below; it always goes through SetToNull.
			if (aValue == null)
			{
				SetToNull(aRecord);
				return;
			}
			Type t = aValue.GetType();
			// An exact match or the non-nullable form is stored with a plain cast, so
			// aForceConvert does not matter there. Text is routed through SetFrom_String and
			// follows its parsing rules.
			if (t == TypeStuff<TValue>.Type)
				SetValue((TRecord)aRecord, CastTo<TValue>.From(aValue));
			else if (t == TypeStuff<TValue>.DenullType)
				SetValue((TRecord)aRecord, CastTo<TValue>.From(aValue));
			else if (t == typeof(String))
				SetFrom_String(aRecord, (String)aValue, aForceConvert);
			else
			{
				// Other runtime types, such as int for a long field, are passed to the cast as
				// they are. Whether that succeeds depends on CastTo, not on aForceConvert.
				SetValue((TRecord)aRecord, CastTo<TValue>.From(aValue));
			}
		}

		public override object GetAs_SubRecord(IOiBindableRecord aRecord)
		{
			if (StructuralType == OiPropStructuralType.SubRecord)
				return GetValue((TRecord)aRecord);
			// Only sub-record properties are returned; simple values and lists throw.
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(IOiBindableRecord));
		}

		public override object GetAs_List(IOiBindableRecord aRecord)
		{
			if (StructuralType == OiPropStructuralType.List)
				return GetValue((TRecord)aRecord);
			// The exception names IOiBindableRecord as the target type even though a list is
			// requested.
			throw CreateInvalidCastExpeption(typeof(TValue), typeof(IOiBindableRecord));
		}
		#endregion
		#endregion
	}
}
