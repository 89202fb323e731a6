/*
 * Defines the shared contract for a table column that stores one value per row, along with the
 * factory and serialization entry points for concrete column types. Typed access goes through
 * paired GetAs_ and SetFrom_ virtuals that throw a type-mismatch ArgumentException by default, so
 * a subclass enables a conversion only by overriding it. SetObjectValue routes an untyped value to
 * one of those setters by its runtime type. CreateColumn maps an OiDataType or a CLR Type to a new
 * column instance. CreateDeserialized rebuilds a column from the keys Serialize writes, creating
 * it through the same factory before the subclass restores its row data.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns
{
	/// <summary>
	/// Row storage lives entirely in subclasses; this class only tracks identity (Table, Index,
	/// Name) and supplies the default failing conversions, the object-value dispatcher and the
	/// factories.
	/// </summary>
	internal abstract class BaseColumn : OiDataColumn
	{
		/// <summary>
		/// Set only from inside the assembly; CreateDeserialized never assigns it, so a column
		/// rebuilt from serialized data has a null Table until its owner sets it.
		/// </summary>
		public OiDataTable Table
		{
			get;
			internal set;
		}

		/// <summary>
		/// Written by Serialize under the "idx" key and restored by CreateDeserialized, so the
		/// stored position survives a round trip.
		/// </summary>
		public int Index
		{
			get;
			internal set;
		}

		public string Name
		{
			get;
			internal set;
		}

		/// <summary>
		/// Serialize stores this value as an int, and CreateColumn(OiDataType) uses it to rebuild
		/// the column, so a subclass must report the member that creates that same subclass or a
		/// round trip yields a different column class.
		/// </summary>
		public abstract OiDataType Type
		{
			get;
		}

		/// <summary>
		/// The CLR type of the stored values; the default GetAs_ methods use it as the source and
		/// the default SetFrom_ methods as the destination in their mismatch messages.
		/// </summary>
		public abstract Type TypeInfo
		{
			get;
		}

		/// <summary>
		/// Extends storage by one row; the subclass decides the initial value of the new slot.
		/// </summary>
		internal abstract void Grow();

		/// <summary>
		/// How a null is represented is up to the subclass; SetObjectValue calls this for both a
		/// null reference and DBNull.
		/// </summary>
		public abstract void SetToNull(int aRowIndex);

		public abstract bool IsNull(int aRowIndex);

		public abstract bool HasValue(int aRowIndex);

		internal abstract int Count { get; }

		internal abstract void Clear();

		protected virtual void SerializeContent(SerializationInfo aInfo, StreamingContext aContext,
				string aNamePrefix) { }
		protected virtual void DeserializeContent(SerializationInfo aInfo, StreamingContext aContext,
				string aNamePrefix) { }

		/// <summary>
		/// Returns the row's value boxed as object, the untyped counterpart to the GetAs_ readers.
		/// </summary>
		internal abstract object GetObjectValue(int aRowIndex);

		/// <summary>
		/// Each default reader throws an ArgumentException from TypeMismatchError with the column's
		/// TypeInfo as source and the requested type as destination; for example, GetAs_Int8 on a
		/// column whose TypeInfo is string reports that string does not convert to sbyte. A
		/// subclass overrides only the readers it can satisfy.
		/// </summary>
		internal virtual sbyte GetAs_Int8(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(sbyte)); }
		internal virtual sbyte? GetAs_NuInt8(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(sbyte?)); }
		internal virtual short GetAs_Int16(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(short)); }
		internal virtual short? GetAs_NuInt16(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(short?)); }
		internal virtual int GetAs_Int32(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(int)); }
		internal virtual int? GetAs_NuInt32(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(int?)); }
		internal virtual long GetAs_Int64(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(long)); }
		internal virtual long? GetAs_NuInt64(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(long?)); }

		internal virtual byte GetAs_UInt8(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(byte)); }
		internal virtual byte? GetAs_NuUInt8(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(byte?)); }
		internal virtual ushort GetAs_UInt16(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(ushort)); }
		internal virtual ushort? GetAs_NuUInt16(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(ushort?)); }
		internal virtual uint GetAs_UInt32(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(uint)); }
		internal virtual uint? GetAs_NuUInt32(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(uint?)); }
		internal virtual ulong GetAs_UInt64(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(ulong)); }
		internal virtual ulong? GetAs_NuUInt64(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(ulong?)); }

		internal virtual float GetAs_Float(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(float)); }
		internal virtual float? GetAs_NuFloat(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(float?)); }
		internal virtual double GetAs_Double(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(double)); }
		internal virtual double? GetAs_NuDouble(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(double?)); }
		internal virtual decimal GetAs_Decimal(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(decimal)); }
		internal virtual decimal? GetAs_NuDecimal(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(decimal?)); }

		internal virtual char GetAs_Char(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(char)); }
		internal virtual char? GetAs_NuChar(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(char?)); }

		internal virtual DateTime GetAs_DateTime(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(DateTime)); }
		internal virtual DateTime? GetAs_NuDateTime(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(DateTime?)); }

		internal virtual Guid GetAs_Guid(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(Guid)); }
		internal virtual Guid? GetAs_NuGuid(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(Guid?)); }

		internal virtual bool GetAs_Bool(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(bool)); }
		internal virtual bool? GetAs_NuBool(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(bool?)); }

		internal virtual string GetAs_String(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(string)); }
		internal virtual byte[] GetAs_ByteArray(int aRowIndex) { throw TypeMismatchError(TypeInfo, typeof(byte[])); }

		/// <summary>
		/// The default writers mirror the readers with the roles reversed: the incoming value's
		/// type is the source and TypeInfo the destination, so an unsupported write names both
		/// types in the exception.
		/// </summary>
		internal virtual void SetFrom_Int8(int aRowIndex, sbyte aValue) { throw TypeMismatchError(typeof(sbyte), TypeInfo); }
		internal virtual void SetFrom_NuInt8(int aRowIndex, sbyte? aValue) { throw TypeMismatchError(typeof(sbyte?), TypeInfo); }
		internal virtual void SetFrom_Int16(int aRowIndex, short aValue) { throw TypeMismatchError(typeof(short), TypeInfo); }
		internal virtual void SetFrom_NuInt16(int aRowIndex, short? aValue) { throw TypeMismatchError(typeof(short?), TypeInfo); }
		internal virtual void SetFrom_Int32(int aRowIndex, int aValue) { throw TypeMismatchError(typeof(int), TypeInfo); }
		internal virtual void SetFrom_NuInt32(int aRowIndex, int? aValue) { throw TypeMismatchError(typeof(int?), TypeInfo); }
		internal virtual void SetFrom_Int64(int aRowIndex, long aValue) { throw TypeMismatchError(typeof(long), TypeInfo); }
		internal virtual void SetFrom_NuInt64(int aRowIndex, long? aValue) { throw TypeMismatchError(typeof(long?), TypeInfo); }

		internal virtual void SetFrom_UInt8(int aRowIndex, byte aValue) { throw TypeMismatchError(typeof(byte), TypeInfo); }
		internal virtual void SetFrom_NuUInt8(int aRowIndex, byte? aValue) { throw TypeMismatchError(typeof(byte?), TypeInfo); }
		internal virtual void SetFrom_UInt16(int aRowIndex, ushort aValue) { throw TypeMismatchError(typeof(ushort), TypeInfo); }
		internal virtual void SetFrom_NuUInt16(int aRowIndex, ushort? aValue) { throw TypeMismatchError(typeof(ushort?), TypeInfo); }
		internal virtual void SetFrom_UInt32(int aRowIndex, uint aValue) { throw TypeMismatchError(typeof(uint), TypeInfo); }
		internal virtual void SetFrom_NuUInt32(int aRowIndex, uint? aValue) { throw TypeMismatchError(typeof(uint?), TypeInfo); }
		internal virtual void SetFrom_UInt64(int aRowIndex, ulong aValue) { throw TypeMismatchError(typeof(ulong), TypeInfo); }
		internal virtual void SetFrom_NuUInt64(int aRowIndex, ulong? aValue) { throw TypeMismatchError(typeof(ulong?), TypeInfo); }

		internal virtual void SetFrom_Float(int aRowIndex, float aValue) { throw TypeMismatchError(typeof(float), TypeInfo); }
		internal virtual void SetFrom_NuFloat(int aRowIndex, float? aValue) { throw TypeMismatchError(typeof(float?), TypeInfo); }
		internal virtual void SetFrom_Double(int aRowIndex, double aValue) { throw TypeMismatchError(typeof(double), TypeInfo); }
		internal virtual void SetFrom_NuDouble(int aRowIndex, double? aValue) { throw TypeMismatchError(typeof(double?), TypeInfo); }
		internal virtual void SetFrom_Decimal(int aRowIndex, decimal aValue) { throw TypeMismatchError(typeof(decimal), TypeInfo); }
		internal virtual void SetFrom_NuDecimal(int aRowIndex, decimal? aValue) { throw TypeMismatchError(typeof(decimal?), TypeInfo); }

		internal virtual void SetFrom_Char(int aRowIndex, char aValue) { throw TypeMismatchError(typeof(char), TypeInfo); }
		internal virtual void SetFrom_NuChar(int aRowIndex, char? aValue) { throw TypeMismatchError(typeof(char?), TypeInfo); }

		internal virtual void SetFrom_DateTime(int aRowIndex, DateTime aValue) { throw TypeMismatchError(typeof(DateTime), TypeInfo); }
		internal virtual void SetFrom_NuDateTime(int aRowIndex, DateTime? aValue) { throw TypeMismatchError(typeof(DateTime?), TypeInfo); }

		internal virtual void SetFrom_Guid(int aRowIndex, Guid aValue) { throw TypeMismatchError(typeof(Guid), TypeInfo); }
		internal virtual void SetFrom_NuGuid(int aRowIndex, Guid? aValue) { throw TypeMismatchError(typeof(Guid?), TypeInfo); }

		internal virtual void SetFrom_Bool(int aRowIndex, bool aValue) { throw TypeMismatchError(typeof(bool), TypeInfo); }
		internal virtual void SetFrom_NuBool(int aRowIndex, bool? aValue) { throw TypeMismatchError(typeof(bool?), TypeInfo); }

		internal virtual void SetFrom_String(int aRowIndex, string aValue) { throw TypeMismatchError(typeof(string), TypeInfo); }
		internal virtual void SetFrom_ByteArray(int aRowIndex, byte[] aValue) { throw TypeMismatchError(typeof(byte[]), TypeInfo); }

		/// <summary>
		/// Accepts an untyped value and calls the SetFrom_ overload chosen by its runtime type, so
		/// whether the write succeeds still depends on the subclass overriding that overload. A
		/// null reference and DBNull both clear the row through SetToNull. A string goes to
		/// SetFrom_String and a byte array to SetFrom_ByteArray; any other reference type throws
		/// InvalidOperationException naming the type.
		/// </summary>
		internal void SetObjectValue(int aRowIndex, object aValue)
		{
			if (aValue == null)
				this.SetToNull(aRowIndex);
			else
			{
				// The comparisons below use type equality, not assignability; for example, a boxed
				// int always takes the SetFrom_Int32 path even when the column stores long, and
				// that column's SetFrom_Int32 decides whether to accept it.
				var VType = aValue.GetType();
				// For speed, the most common types are tested first. A value type not in this
				// list, such as an enum, TimeSpan or DateTimeOffset, throws
				// InvalidOperationException.
				if (VType.IsValueType)
				{
					if (typeof(int) == VType)
						this.SetFrom_Int32(aRowIndex, (int)aValue);
					else if (typeof(double) == VType)
						this.SetFrom_Double(aRowIndex, (double)aValue);
					else if (typeof(decimal) == VType)
						this.SetFrom_Decimal(aRowIndex, (decimal)aValue);
					else if (typeof(DateTime) == VType)
						this.SetFrom_DateTime(aRowIndex, (DateTime)aValue);
					else if (typeof(Guid) == VType)
						this.SetFrom_Guid(aRowIndex, (Guid)aValue);
					else if (typeof(long) == VType)
						this.SetFrom_Int64(aRowIndex, (long)aValue);
					else if (typeof(short) == VType)
						this.SetFrom_Int16(aRowIndex, (short)aValue);
					else if (typeof(sbyte) == VType)
						this.SetFrom_Int8(aRowIndex, (sbyte)aValue);
					else if (typeof(byte) == VType)
						this.SetFrom_UInt8(aRowIndex, (byte)aValue);
					else if (typeof(ushort) == VType)
						this.SetFrom_UInt16(aRowIndex, (ushort)aValue);
					else if (typeof(uint) == VType)
						this.SetFrom_UInt32(aRowIndex, (uint)aValue);
					else if (typeof(ulong) == VType)
						this.SetFrom_UInt64(aRowIndex, (ulong)aValue);
					else if (typeof(float) == VType)
						this.SetFrom_Float(aRowIndex, (float)aValue);
					else if (typeof(bool) == VType)
						this.SetFrom_Bool(aRowIndex, (bool)aValue);
					else if (typeof(char) == VType)
						this.SetFrom_Char(aRowIndex, (char)aValue);
					else
						throw new InvalidOperationException("Тип " + VType.ToString() + " не поддерживается.");
				}
				else
				{
					// Strings are stored through SetFrom_String, while DBNull is treated the same
					// as a null reference and clears the row rather than failing.
					if (typeof(String) == VType)
						this.SetFrom_String(aRowIndex, (string)aValue);
					else if (typeof(DBNull) == VType)
						this.SetToNull(aRowIndex);
					else
					{
						var VUType = Nullable.GetUnderlyingType(VType);
						if (VUType != null)
						{
							if (typeof(int?) == VType)
								this.SetFrom_NuInt32(aRowIndex, (int?)aValue);
							else if (typeof(double?) == VType)
								this.SetFrom_NuDouble(aRowIndex, (double?)aValue);
							else if (typeof(decimal?) == VType)
								this.SetFrom_NuDecimal(aRowIndex, (decimal?)aValue);
							else if (typeof(DateTime?) == VType)
								this.SetFrom_NuDateTime(aRowIndex, (DateTime?)aValue);
							else if (typeof(Guid?) == VType)
								this.SetFrom_NuGuid(aRowIndex, (Guid?)aValue);
							else if (typeof(long?) == VType)
								this.SetFrom_NuInt64(aRowIndex, (long?)aValue);
							else if (typeof(short?) == VType)
								this.SetFrom_NuInt16(aRowIndex, (short?)aValue);
							else if (typeof(sbyte?) == VType)
								this.SetFrom_NuInt8(aRowIndex, (sbyte?)aValue);
							else if (typeof(byte?) == VType)
								this.SetFrom_NuUInt8(aRowIndex, (byte?)aValue);
							else if (typeof(ushort?) == VType)
								this.SetFrom_NuUInt16(aRowIndex, (ushort?)aValue);
							else if (typeof(uint?) == VType)
								this.SetFrom_NuUInt32(aRowIndex, (uint?)aValue);
							else if (typeof(ulong?) == VType)
								this.SetFrom_NuUInt64(aRowIndex, (ulong?)aValue);
							else if (typeof(float?) == VType)
								this.SetFrom_NuFloat(aRowIndex, (float?)aValue);
							else if (typeof(bool?) == VType)
								this.SetFrom_NuBool(aRowIndex, (bool?)aValue);
							else if (typeof(char?) == VType)
								this.SetFrom_NuChar(aRowIndex, (char?)aValue);
						}
						else
						{
							// Only an exact byte[] is accepted; other arrays and collections fall
							// through to the exception.
							if (typeof(Byte[]) == VType)
								this.SetFrom_ByteArray(aRowIndex, (byte[])aValue);
							else
								throw new InvalidOperationException("Тип " + VType.ToString() + " не поддерживается.");
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps each supported OiDataType member to a new, empty column of the matching concrete
		/// class, with the Nu* members selecting the nullable variants. Any other value, including
		/// an integer cast to the enum that names no member, throws an ArgumentException carrying
		/// its numeric value, which CreateDeserialized wraps.
		/// </summary>
		internal static BaseColumn CreateColumn(OiDataType aType)
		{
			switch (aType)
			{
				case OiDataType.Int8:		return new Column_Int8();
				case OiDataType.Int16:		return new Column_Int16();
				case OiDataType.Int32:		return new Column_Int32();
				case OiDataType.Int64:		return new Column_Int64();

				case OiDataType.UInt8:		return new Column_UInt8();
				case OiDataType.UInt16:		return new Column_UInt16();
				case OiDataType.UInt32:		return new Column_UInt32();
				case OiDataType.UInt64:		return new Column_UInt64();

				case OiDataType.Float:		return new Column_Float();
				case OiDataType.Double:		return new Column_Double();
				case OiDataType.Decimal:	return new Column_Decimal();

				case OiDataType.Char:		return new Column_Char();
				case OiDataType.DateTime:	return new Column_DateTime();
				case OiDataType.Guid:		return new Column_Guid();
				case OiDataType.Bool:		return new Column_Bool();
				case OiDataType.String:		return new Column_String();
				case OiDataType.ByteArray:	return new Column_ByteArray();

				case OiDataType.NuInt8:		return new Column_NuInt8();
				case OiDataType.NuInt16:	return new Column_NuInt16();
				case OiDataType.NuInt32:	return new Column_NuInt32();
				case OiDataType.NuInt64:	return new Column_NuInt64();

				case OiDataType.NuUInt8:	return new Column_NuUInt8();
				case OiDataType.NuUInt16:	return new Column_NuUInt16();
				case OiDataType.NuUInt32:	return new Column_NuUInt32();
				case OiDataType.NuUInt64:	return new Column_NuUInt64();

				case OiDataType.NuFloat:	return new Column_NuFloat();
				case OiDataType.NuDouble:	return new Column_NuDouble();
				case OiDataType.NuDecimal:	return new Column_NuDecimal();

				case OiDataType.NuChar:		return new Column_NuChar();
				case OiDataType.NuDateTime:	return new Column_NuDateTime();
				case OiDataType.NuGuid:		return new Column_NuGuid();
				case OiDataType.NuBool:		return new Column_NuBool();

				default:					throw new ArgumentException("Недопустимый тип колонки (" + ((int)aType).ToString() + ").");
			}
		}

		/// <summary>
		/// Resolves a CLR type through OiDataTypeUtils.GetDataType and then uses the enum overload;
		/// a null argument throws ArgumentNullException before any lookup.
		/// </summary>
		internal static BaseColumn CreateColumn(Type aType)
		{
			if (aType == null)
				throw new ArgumentNullException();
			else
			{
				OiDataType VType = OiDataTypeUtils.GetDataType(aType);
				// A result equal to default(OiDataType) is treated as no mapping and rejected with
				// an ArgumentException naming the CLR type, so that enum value can never be
				// created through this overload.
				if (VType == default(OiDataType))
					throw new ArgumentException("Недопустимый тип колонки (" + aType.ToString() + ").");
				else
					return CreateColumn(VType);
			}
		}

		/// <summary>
		/// Public aliases that forward to the abstract Type and TypeInfo properties.
		/// </summary>
		public OiDataType DataType
		{ 
			get { return this.Type; }
		}

		public Type DataTypeInfo
		{ 
			get { return this.TypeInfo; }
		}

		/// <summary>
		/// Writes the header under the caller's prefix so several columns can share one
		/// SerializationInfo; for the prefix "c0." the keys are "c0.name", "c0.idx" and "c0.type".
		/// The type goes in as a plain int, and the subclass content is added last under the same
		/// prefix.
		/// </summary>
		public void Serialize(SerializationInfo aInfo, StreamingContext aContext,
				string aNamePrefix)
		{
			aInfo.AddValue(aNamePrefix + "name", this.Name);
			aInfo.AddValue(aNamePrefix + "idx", this.Index);
			aInfo.AddValue(aNamePrefix + "type", (int)this.Type, typeof(int));
			SerializeContent(aInfo, aContext, aNamePrefix);
		}

		/// <summary>
		/// Reads back the three header keys that Serialize wrote under the same prefix and builds
		/// the column through CreateColumn. It sets Name and Index before the subclass restores its
		/// row data, so DeserializeContent can already rely on those two properties. A missing key
		/// makes SerializationInfo throw SerializationException.
		/// </summary>
		public static BaseColumn CreateDeserialized(SerializationInfo aInfo, StreamingContext aContext,
				string aNamePrefix)
		{
			string VName = aInfo.GetString(aNamePrefix + "name");
			int VIndex = aInfo.GetInt32(aNamePrefix + "idx");
			// The stored int is cast back without a range check here; an unknown value is caught
			// by CreateColumn below.
			OiDataType VType = (OiDataType)aInfo.GetInt32(aNamePrefix + "type");
			BaseColumn VColumn = null;
			try
			{
				VColumn = CreateColumn(VType);
			}
			catch (Exception ex)
			{
				// Any factory failure becomes an InvalidOperationException with the original kept
				// as InnerException, so callers see a deserialization error rather than an
				// argument error.
				throw new InvalidOperationException(
						"Ошибка десериализации: " + ex.Message, ex);
			}
			VColumn.Name = VName;
			VColumn.Index = VIndex;
			VColumn.DeserializeContent(aInfo, aContext, aNamePrefix);
			return VColumn;
		}

		/// <summary>
		/// Message-only variant, used when neither type is known.
		/// </summary>
		protected static ArgumentException TypeMismatchError()
		{ return new ArgumentException("Несоответствие типов."); }

		/// <summary>
		/// Builds the message from whichever types are non-null: with both it says the source does
		/// not convert to the destination, with one it says there is no conversion from or to it,
		/// and with none it falls back to the plain message.
		/// </summary>
		protected static ArgumentException TypeMismatchError(Type aSrcType, Type aDestType)
		{
			if (aSrcType != null && aDestType != null)
				return new ArgumentException("Несоответствие типов (" +
						aSrcType.ToString() + " не преобразуется в " +
						aDestType.ToString() + ").");
			else if (aSrcType != null)
				return new ArgumentException("Несоответствие типов " +
						"(отсутствует преобразование из " + aSrcType.ToString() + ").");
			else if (aDestType != null)
				return new ArgumentException("Несоответствие типов " +
						"(отсутствует преобразование к " + aDestType.ToString() + ").");
			else
				return TypeMismatchError();
		}
	}
}
