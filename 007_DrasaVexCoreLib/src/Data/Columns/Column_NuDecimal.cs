/*
 * Stores a column of nullable decimal cells and converts between that storage and each primitive
 * type the column interface reads or writes. The nullable getters return null for an empty cell,
 * while the plain numeric and char getters call DirectGetNonNullValue without a HasValue check.
 * Setters either store through SetNonNullValue or clear the cell with SetToNull. Reading out of
 * decimal uses C# explicit casts, so integer targets drop the fraction and out-of-range values
 * throw OverflowException.
 */
using System;

namespace DrasaVex.CoreLib.Data.Columns
{
	internal class Column_NuDecimal : NullableColumn<decimal>
	{
		/// <summary>
		/// The type code pairs with TypeInfo: the cell is presented to callers as
		/// Nullable&lt;decimal&gt;.
		/// </summary>
		public override OiDataType Type { get { return OiDataType.NuDecimal; } }
		public override Type TypeInfo { get { return typeof( decimal? ); } }
		//
		internal override String GetAs_String( int aRowIndex ) { if( this.HasValue( aRowIndex ) ) return Stable.StableToString( GetNonNullValue( aRowIndex ) ); return null; }
		/// <summary>
		/// A null cell reads as false here but as null in GetAs_NuBool; any nonzero value, such as
		/// 0.5m or -2m, reads as true, which matches SetFrom_Bool storing 1 or 0.
		/// </summary>
		internal override Boolean GetAs_Bool( int aRowIndex ) { return this.HasValue( aRowIndex ) ? ( DirectGetNonNullValue( aRowIndex ) != 0 ) : false; }
		internal override Boolean? GetAs_NuBool( int aRowIndex ) { return this.HasValue( aRowIndex ) ? ( DirectGetNonNullValue( aRowIndex ) != 0 ) : (Boolean?)null; }
		/// <summary>
		/// Explicit decimal-to-integer casts truncate toward zero: 3.7m gives 3 and -3.7m gives -3,
		/// while 200m does not fit SByte and throws OverflowException; the same holds for each
		/// integer getter below.
		/// </summary>
		internal override SByte GetAs_Int8( int aRowIndex ) { return (SByte)DirectGetNonNullValue( aRowIndex ); }
		internal override SByte? GetAs_NuInt8( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (SByte)DirectGetNonNullValue( aRowIndex ) : (SByte?)null; }
		internal override Int16 GetAs_Int16( int aRowIndex ) { return (Int16)DirectGetNonNullValue( aRowIndex ); }
		internal override Int16? GetAs_NuInt16( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (Int16)DirectGetNonNullValue( aRowIndex ) : (Int16?)null; }
		internal override Int32 GetAs_Int32( int aRowIndex ) { return (Int32)DirectGetNonNullValue( aRowIndex ); }
		internal override Int32? GetAs_NuInt32( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (Int32)DirectGetNonNullValue( aRowIndex ) : (Int32?)null; }
		internal override Int64 GetAs_Int64( int aRowIndex ) { return (Int64)DirectGetNonNullValue( aRowIndex ); }
		internal override Int64? GetAs_NuInt64( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (Int64)DirectGetNonNullValue( aRowIndex ) : (Int64?)null; }
		internal override Byte GetAs_UInt8( int aRowIndex ) { return (Byte)DirectGetNonNullValue( aRowIndex ); }
		internal override Byte? GetAs_NuUInt8( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (Byte)DirectGetNonNullValue( aRowIndex ) : (Byte?)null; }
		internal override UInt16 GetAs_UInt16( int aRowIndex ) { return (UInt16)DirectGetNonNullValue( aRowIndex ); }
		internal override UInt16? GetAs_NuUInt16( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (UInt16)DirectGetNonNullValue( aRowIndex ) : (UInt16?)null; }
		internal override UInt32 GetAs_UInt32( int aRowIndex ) { return (UInt32)DirectGetNonNullValue( aRowIndex ); }
		internal override UInt32? GetAs_NuUInt32( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (UInt32)DirectGetNonNullValue( aRowIndex ) : (UInt32?)null; }
		internal override UInt64 GetAs_UInt64( int aRowIndex ) { return (UInt64)DirectGetNonNullValue( aRowIndex ); }
		internal override UInt64? GetAs_NuUInt64( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (UInt64)DirectGetNonNullValue( aRowIndex ) : (UInt64?)null; }
		/// <summary>
		/// Decimal to Single or Double never throws, since both ranges exceed decimal's, but digits
		/// beyond what float or double can hold are rounded away.
		/// </summary>
		internal override Single GetAs_Float( int aRowIndex ) { return (Single)DirectGetNonNullValue( aRowIndex ); }
		internal override Single? GetAs_NuFloat( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (Single)DirectGetNonNullValue( aRowIndex ) : (Single?)null; }
		internal override Double GetAs_Double( int aRowIndex ) { return (Double)DirectGetNonNullValue( aRowIndex ); }
		internal override Double? GetAs_NuDouble( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (Double)DirectGetNonNullValue( aRowIndex ) : (Double?)null; }
		internal override Decimal GetAs_Decimal( int aRowIndex ) { return DirectGetNonNullValue( aRowIndex ); }
		internal override Decimal? GetAs_NuDecimal( int aRowIndex ) { return this.HasValue( aRowIndex ) ? DirectGetNonNullValue( aRowIndex ) : (Decimal?)null; }
		/// <summary>
		/// The number is read as a UTF-16 code, so 65m gives 'A'; a fraction is dropped and values
		/// outside 0 to 65535 throw OverflowException.
		/// </summary>
		internal override Char GetAs_Char( int aRowIndex ) { return (char)DirectGetNonNullValue( aRowIndex ); }
		internal override Char? GetAs_NuChar( int aRowIndex ) { return this.HasValue( aRowIndex ) ? (char)DirectGetNonNullValue( aRowIndex ) : (Char?)null; }
		//
		internal override void SetFrom_String( int aRowIndex, String aValue ) { if( aValue.NotNullOrEmpty() ) { Decimal v; if( Stable.TryStrToDecimal( aValue, out v, 0.0m ) == true ) this.SetNonNullValue( aRowIndex, v ); else this.SetToNull( aRowIndex ); } else this.SetToNull( aRowIndex ); }
		/// <summary>
		/// Booleans are stored as 1 or 0, so a later GetAs_Int32 on the cell returns 1 for true.
		/// </summary>
		internal override void SetFrom_Bool( int aRowIndex, Boolean aValue ) { this.SetNonNullValue( aRowIndex, aValue ? 1 : 0 ); }
		/// <summary>
		/// A null input clears the cell instead of storing 0, as in each Nu setter below, keeping
		/// null distinct from false or zero.
		/// </summary>
		internal override void SetFrom_NuBool( int aRowIndex, Boolean? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ? 1 : 0 ); else this.SetToNull( aRowIndex ); }
		/// <summary>
		/// Integer inputs widen implicitly to decimal, which holds every SByte through UInt64 value
		/// exactly, so these setters neither round nor throw; UInt64.MaxValue is stored unchanged.
		/// </summary>
		internal override void SetFrom_Int8( int aRowIndex, SByte aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuInt8( int aRowIndex, SByte? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
		internal override void SetFrom_Int16( int aRowIndex, Int16 aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuInt16( int aRowIndex, Int16? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
		internal override void SetFrom_Int32( int aRowIndex, Int32 aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuInt32( int aRowIndex, Int32? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
		internal override void SetFrom_Int64( int aRowIndex, Int64 aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuInt64( int aRowIndex, Int64? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
		internal override void SetFrom_UInt8( int aRowIndex, Byte aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuUInt8( int aRowIndex, Byte? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
		internal override void SetFrom_UInt16( int aRowIndex, UInt16 aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuUInt16( int aRowIndex, UInt16? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
		internal override void SetFrom_UInt32( int aRowIndex, UInt32 aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuUInt32( int aRowIndex, UInt32? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
		internal override void SetFrom_UInt64( int aRowIndex, UInt64 aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuUInt64( int aRowIndex, UInt64? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
		/// <summary>
		/// Float-to-decimal throws OverflowException for NaN, infinities or magnitudes beyond
		/// decimal's range, and rounds to about 7 significant digits, so 0.1f is stored as 0.1m.
		/// </summary>
		internal override void SetFrom_Float( int aRowIndex, Single aValue ) { this.SetNonNullValue( aRowIndex, (Decimal)aValue ); }
		internal override void SetFrom_NuFloat( int aRowIndex, Single? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, (Decimal)aValue.Value ); else this.SetToNull( aRowIndex ); }
		/// <summary>
		/// Same rules as the float setter, but about 15 significant digits are kept.
		/// </summary>
		internal override void SetFrom_Double( int aRowIndex, Double aValue ) { this.SetNonNullValue( aRowIndex, (Decimal)aValue ); }
		internal override void SetFrom_NuDouble( int aRowIndex, Double? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, (Decimal)aValue.Value ); else this.SetToNull( aRowIndex ); }
		internal override void SetFrom_Decimal( int aRowIndex, Decimal aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuDecimal( int aRowIndex, Decimal? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
		/// <summary>
		/// A char widens implicitly to its numeric code, so 'A' is stored as 65m and GetAs_Char
		/// turns it back.
		/// </summary>
		internal override void SetFrom_Char( int aRowIndex, Char aValue ) { this.SetNonNullValue( aRowIndex, aValue ); }
		internal override void SetFrom_NuChar( int aRowIndex, Char? aValue ) { if( aValue != null ) this.SetNonNullValue( aRowIndex, aValue.Value ); else this.SetToNull( aRowIndex ); }
	}
}
