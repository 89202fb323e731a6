/*
 * Implements a column for non-nullable struct values stored one per row in a List<T>, where null
 * cannot be represented: clearing a row writes default(T), and IsNull is never true. Every
 * nullable GetAs_ and SetFrom_ member is routed to its non-nullable counterpart, so a concrete
 * subclass enables both forms by overriding only the plain conversion. Row data is serialized
 * through OiDataSerializing under the prefix that BaseColumn.Serialize passes.
 */
using System.Collections.Generic;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns
{
	/// <summary>
	/// Типизированная колонка с обязательным значением
	/// </summary>
	/// <typeparam name="T">Тип данных</typeparam>
	internal abstract class ValuedColumn<T> : BaseColumn where T : struct
	{
		/// <summary>
		/// Holds one element per row; the reference never changes, so Clear and deserialization
		/// work on this same list.
		/// </summary>
		protected readonly List<T> fData = new List<T>();

		/// <summary>
		/// A new row starts at default(T), for example 0 in an int column, and cannot be told apart
		/// from an explicitly stored zero.
		/// </summary>
		override internal void Grow()
		{ fData.Add(default(T)); }

		/// <summary>
		/// Nulls collapse to default(T): on an int column, SetToNull followed by GetObjectValue
		/// returns a boxed 0. An index outside 0 to Count - 1 throws ArgumentOutOfRangeException
		/// from the List indexer.
		/// </summary>
		public override void SetToNull(int aRowIndex)
		{ fData[aRowIndex] = default(T); }

		/// <summary>
		/// These constant answers never touch fData, so they do not validate aRowIndex.
		/// </summary>
		public override bool IsNull(int aRowIndex)
		{ return false; }

		public override bool HasValue(int aRowIndex)
		{ return true; }

		internal override int Count
		{ get { return fData.Count; } }

		internal override void Clear()
		{ fData.Clear(); }

		/// <summary>
		/// Gives subclasses direct typed access with no conversion; the List index range applies.
		/// </summary>
		protected T ExactGetValue(int aRowIndex)
		{ return fData[aRowIndex]; }

		protected void ExactSetValue(int aRowIndex, T aValue)
		{ fData[aRowIndex] = aValue; }

		/// <summary>
		/// Boxes the stored struct, so the result is never null.
		/// </summary>
		internal override object GetObjectValue(int aRowIndex)
		{ return fData[aRowIndex]; }

		/// <summary>
		/// Each nullable reader wraps the plain reader's result, so it never returns null; if the
		/// plain reader is not overridden, its mismatch exception names the non-nullable type, for
		/// example sbyte rather than sbyte?.
		/// </summary>
		internal override sbyte? GetAs_NuInt8(int aRowIndex) { return GetAs_Int8(aRowIndex); }
		internal override short? GetAs_NuInt16(int aRowIndex) { return GetAs_Int16(aRowIndex); }
		internal override int? GetAs_NuInt32(int aRowIndex) { return GetAs_Int32(aRowIndex); }
		internal override long? GetAs_NuInt64(int aRowIndex) { return GetAs_Int64(aRowIndex); }

		internal override byte? GetAs_NuUInt8(int aRowIndex) { return GetAs_UInt8(aRowIndex); }
		internal override ushort? GetAs_NuUInt16(int aRowIndex) { return GetAs_UInt16(aRowIndex); }
		internal override uint? GetAs_NuUInt32(int aRowIndex) { return GetAs_UInt32(aRowIndex); }
		internal override ulong? GetAs_NuUInt64(int aRowIndex) { return GetAs_UInt64(aRowIndex); }

		internal override float? GetAs_NuFloat(int aRowIndex) { return GetAs_Float(aRowIndex); }
		internal override double? GetAs_NuDouble(int aRowIndex) { return GetAs_Double(aRowIndex); }
		internal override decimal? GetAs_NuDecimal(int aRowIndex) { return GetAs_Decimal(aRowIndex); }

		internal override System.DateTime? GetAs_NuDateTime(int aRowIndex) { return GetAs_DateTime(aRowIndex); }
		internal override System.Guid? GetAs_NuGuid(int aRowIndex) { return GetAs_Guid(aRowIndex); }
		internal override bool? GetAs_NuBool(int aRowIndex) { return GetAs_Bool(aRowIndex); }
		internal override char? GetAs_NuChar(int aRowIndex) { return GetAs_Char(aRowIndex); }

		/// <summary>
		/// Each nullable writer stores a present value through the plain writer and a null through
		/// SetToNull, so SetFrom_NuInt32(row, null) on an int column stores 0.
		/// </summary>
		internal override void SetFrom_NuInt8(int aRowIndex, sbyte? aValue)
		{
			if (aValue != null) this.SetFrom_Int8(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuInt16(int aRowIndex, short? aValue)
		{
			if (aValue != null) this.SetFrom_Int16(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuInt32(int aRowIndex, int? aValue)
		{
			if (aValue != null) this.SetFrom_Int32(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuInt64(int aRowIndex, long? aValue)
		{
			if (aValue != null) this.SetFrom_Int64(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuUInt8(int aRowIndex, byte? aValue)
		{
			if (aValue != null) this.SetFrom_UInt8(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuUInt16(int aRowIndex, ushort? aValue)
		{
			if (aValue != null) this.SetFrom_UInt16(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuUInt32(int aRowIndex, uint? aValue)
		{
			if (aValue != null) this.SetFrom_UInt32(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuUInt64(int aRowIndex, ulong? aValue)
		{
			if (aValue != null) this.SetFrom_UInt64(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuFloat(int aRowIndex, float? aValue)
		{
			if (aValue != null) this.SetFrom_Float(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuDouble(int aRowIndex, double? aValue)
		{
			if (aValue != null) this.SetFrom_Double(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue)
		{
			if (aValue != null) this.SetFrom_Decimal(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuChar(int aRowIndex, char? aValue)
		{
			if (aValue != null) this.SetFrom_Char(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuDateTime(int aRowIndex, System.DateTime? aValue)
		{
			if (aValue != null) this.SetFrom_DateTime(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuGuid(int aRowIndex, System.Guid? aValue)
		{
			if (aValue != null) this.SetFrom_Guid(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		internal override void SetFrom_NuBool(int aRowIndex, bool? aValue)
		{
			if (aValue != null) this.SetFrom_Bool(aRowIndex, aValue.Value);
			else this.SetToNull(aRowIndex);
		}

		/// <summary>
		/// Row values follow the header keys under the same prefix; SerializeContent and
		/// DeserializeContent must use the same prefix and element type for a round trip to work.
		/// </summary>
		protected override void SerializeContent(System.Runtime.Serialization.SerializationInfo aInfo,
				System.Runtime.Serialization.StreamingContext aContext, string aNamePrefix)
		{ OiDataSerializing.SerializeHomogenousList<T>(aInfo, aNamePrefix, fData); }

		protected override void DeserializeContent(System.Runtime.Serialization.SerializationInfo aInfo,
				System.Runtime.Serialization.StreamingContext aContext, string aNamePrefix)
		{ OiDataSerializing.DeserializeHomogenousListTo<T>(aInfo, aNamePrefix, fData); }
	}
}
