/*
 * Stores a nullable char per row on top of NullableColumn's HasValue, GetNonNullValue,
 * DirectGetNonNullValue, SetNonNullValue and SetToNull. Each nullable getter tests HasValue first
 * and returns null for an empty row. The non-nullable numeric and char getters read the stored
 * char through DirectGetNonNullValue with no HasValue test. Setters follow the same split: a
 * non-null input is cast to char and stored with SetNonNullValue, while a null input, or a null or
 * empty string, calls SetToNull. Chars are handled as their UTF-16 code unit numbers, not as digit
 * text.
 */
using System;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns;

internal class Column_NuChar : NullableColumn<char>
{
	public override OiDataType Type => OiDataType.NuChar;

	public override Type TypeInfo => typeof(char?);


	/// <summary>
	/// A present value becomes a one-character string, e.g. 'A' gives "A". An empty row gives null,
	/// not an empty string.
	/// </summary>
	internal override string? GetAs_String(int aRowIndex) => HasValue(aRowIndex) ? new string(GetNonNullValue(aRowIndex), 1) : null;


	/// <summary>
	/// Tests the code unit, not the text, so the digit '0' (48) reads as true. Only '\0' and an
	/// empty row read as false.
	/// </summary>
	internal override bool GetAs_Bool(int aRowIndex) => HasValue(aRowIndex) && (DirectGetNonNullValue(aRowIndex) != (char)0);

	/// <summary>
	/// Returns null for an empty row, so callers can tell it apart from a stored '\0'. GetAs_Bool
	/// reports both of those as false.
	/// </summary>
	internal override bool? GetAs_NuBool(int aRowIndex) => HasValue(aRowIndex) ? (DirectGetNonNullValue(aRowIndex) != (char)0) : null;


	/// <summary>
	/// Reads the stored char with no HasValue test, unlike GetAs_NuInt8. Narrowing keeps the low 8
	/// bits, e.g. 'é' (233) reads as -23.
	/// </summary>
	internal override sbyte GetAs_Int8(int aRowIndex) => (sbyte)DirectGetNonNullValue(aRowIndex);

	internal override sbyte? GetAs_NuInt8(int aRowIndex) => HasValue(aRowIndex) ? (sbyte?)DirectGetNonNullValue(aRowIndex) : null;


	internal override short GetAs_Int16(int aRowIndex) => (short)DirectGetNonNullValue(aRowIndex);

	internal override short? GetAs_NuInt16(int aRowIndex) => HasValue(aRowIndex) ? (short?)DirectGetNonNullValue(aRowIndex) : null;


	/// <summary>
	/// char converts implicitly to int, so the code unit number comes back, e.g. 'A' gives 65.
	/// </summary>
	internal override int GetAs_Int32(int aRowIndex) => DirectGetNonNullValue(aRowIndex);

	internal override int? GetAs_NuInt32(int aRowIndex) => HasValue(aRowIndex) ? (int?)DirectGetNonNullValue(aRowIndex) : null;


	internal override long GetAs_Int64(int aRowIndex) => DirectGetNonNullValue(aRowIndex);

	internal override long? GetAs_NuInt64(int aRowIndex) => HasValue(aRowIndex) ? (long?)DirectGetNonNullValue(aRowIndex) : null;


	/// <summary>
	/// byte keeps the low 8 bits, e.g. 'Ā' (256) reads as 0.
	/// </summary>
	internal override byte GetAs_UInt8(int aRowIndex) => (byte)DirectGetNonNullValue(aRowIndex);

	internal override byte? GetAs_NuUInt8(int aRowIndex) => HasValue(aRowIndex) ? (byte?)DirectGetNonNullValue(aRowIndex) : null;


	internal override ushort GetAs_UInt16(int aRowIndex) => DirectGetNonNullValue(aRowIndex);

	internal override ushort? GetAs_NuUInt16(int aRowIndex) => HasValue(aRowIndex) ? (ushort?)DirectGetNonNullValue(aRowIndex) : null;


	internal override uint GetAs_UInt32(int aRowIndex) => DirectGetNonNullValue(aRowIndex);

	internal override uint? GetAs_NuUInt32(int aRowIndex) => HasValue(aRowIndex) ? (uint?)DirectGetNonNullValue(aRowIndex) : null;


	internal override ulong GetAs_UInt64(int aRowIndex) => DirectGetNonNullValue(aRowIndex);

	internal override ulong? GetAs_NuUInt64(int aRowIndex) => HasValue(aRowIndex) ? (ulong?)DirectGetNonNullValue(aRowIndex) : null;


	internal override float GetAs_Float(int aRowIndex) => DirectGetNonNullValue(aRowIndex);

	internal override float? GetAs_NuFloat(int aRowIndex) => HasValue(aRowIndex) ? (float?)DirectGetNonNullValue(aRowIndex) : null;


	internal override double GetAs_Double(int aRowIndex) => DirectGetNonNullValue(aRowIndex);

	internal override double? GetAs_NuDouble(int aRowIndex) => HasValue(aRowIndex) ? (double?)DirectGetNonNullValue(aRowIndex) : null;


	internal override decimal GetAs_Decimal(int aRowIndex) => (decimal)DirectGetNonNullValue(aRowIndex);

	internal override decimal? GetAs_NuDecimal(int aRowIndex) => HasValue(aRowIndex) ? (decimal?)DirectGetNonNullValue(aRowIndex) : null;


	internal override char GetAs_Char(int aRowIndex) => DirectGetNonNullValue(aRowIndex);

	internal override char? GetAs_NuChar(int aRowIndex) => HasValue(aRowIndex) ? (char?)DirectGetNonNullValue(aRowIndex) : null;


	internal override void SetFrom_String(int aRowIndex, string? aValue)
	{
		if (aValue.NotNullOrEmpty())
		{
			// Only the first character is kept, e.g. "AB" stores 'A'. Digits are not parsed, so
			// "5" stores '5' (53), not 5.
			SetNonNullValue(aRowIndex, aValue![0]);
		}
		else SetToNull(aRowIndex);
	}


	/// <summary>
	/// true stores the control char 1, not the digit '1', so GetAs_Bool and the numeric getters
	/// read it back as true and 1.
	/// </summary>
	internal override void SetFrom_Bool(int aRowIndex, bool aValue) => SetNonNullValue(aRowIndex, aValue ? (char)1 : (char)0);

	/// <summary>
	/// A null input clears the row through SetToNull, whereas SetFrom_Bool always stores a value.
	/// </summary>
	internal override void SetFrom_NuBool(int aRowIndex, bool? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, aValue!.Value ? (char)1 : (char)0);
		}
		else SetToNull(aRowIndex);
	}


	internal override void SetFrom_Int8(int aRowIndex, sbyte aValue) => SetNonNullValue(aRowIndex, (char)aValue);

	internal override void SetFrom_NuInt8(int aRowIndex, sbyte? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	internal override void SetFrom_Int16(int aRowIndex, short aValue) => SetNonNullValue(aRowIndex, (char)aValue);

	internal override void SetFrom_NuInt16(int aRowIndex, short? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	/// <summary>
	/// Keeps the low 16 bits, e.g. 65601 (65536 + 65) stores 'A'.
	/// </summary>
	internal override void SetFrom_Int32(int aRowIndex, int aValue) => SetNonNullValue(aRowIndex, (char)aValue);

	internal override void SetFrom_NuInt32(int aRowIndex, int? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	internal override void SetFrom_Int64(int aRowIndex, long aValue) => SetNonNullValue(aRowIndex, (char)aValue);

	internal override void SetFrom_NuInt64(int aRowIndex, long? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	internal override void SetFrom_UInt8(int aRowIndex, byte aValue) => SetNonNullValue(aRowIndex, (char)aValue);

	internal override void SetFrom_NuUInt8(int aRowIndex, byte? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	internal override void SetFrom_UInt16(int aRowIndex, ushort aValue) => SetNonNullValue(aRowIndex, (char)aValue);

	internal override void SetFrom_NuUInt16(int aRowIndex, ushort? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	internal override void SetFrom_UInt32(int aRowIndex, uint aValue) => SetNonNullValue(aRowIndex, (char)aValue);

	internal override void SetFrom_NuUInt32(int aRowIndex, uint? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	internal override void SetFrom_UInt64(int aRowIndex, ulong aValue) => SetNonNullValue(aRowIndex, (char)aValue);

	internal override void SetFrom_NuUInt64(int aRowIndex, ulong? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	/// <summary>
	/// Converts to ushort before char, so the fraction is dropped first, e.g. 65.7f stores 'A'
	/// (65).
	/// </summary>
	internal override void SetFrom_Float(int aRowIndex, float aValue) => SetNonNullValue(aRowIndex, (char)(ushort)aValue);

	internal override void SetFrom_NuFloat(int aRowIndex, float? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)(ushort)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	/// <summary>
	/// Takes the same ushort-then-char path as the float setter, e.g. 66.2 stores 'B'.
	/// </summary>
	internal override void SetFrom_Double(int aRowIndex, double aValue) => SetNonNullValue(aRowIndex, (char)(ushort)aValue);

	internal override void SetFrom_NuDouble(int aRowIndex, double? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)(ushort)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	/// <summary>
	/// Decimal to char is a checked conversion, so a value outside 0 to 65535 throws
	/// OverflowException instead of wrapping. 65.9m truncates to 'A'.
	/// </summary>
	internal override void SetFrom_Decimal(int aRowIndex, decimal aValue) => SetNonNullValue(aRowIndex, (char)aValue);

	internal override void SetFrom_NuDecimal(int aRowIndex, decimal? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, (char)aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}


	internal override void SetFrom_Char(int aRowIndex, char aValue) => SetNonNullValue(aRowIndex, aValue);

	internal override void SetFrom_NuChar(int aRowIndex, char? aValue)
	{
		if (aValue != null)
		{
			SetNonNullValue(aRowIndex, aValue!.Value);
		}
		else SetToNull(aRowIndex);
	}

}
