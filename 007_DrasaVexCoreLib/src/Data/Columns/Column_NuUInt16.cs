/*
 * Stores a nullable 16-bit unsigned value per row and converts it to and from the other column
 * types. Getters whose result can be null first test HasValue and return null for a null row.
 * Setters either store a converted value with SetNonNullValue or mark the row null with SetToNull.
 * Narrowing and sign-changing conversions are plain C# casts, so their results follow the checked
 * or unchecked context the code is built in.
 */
using System;

namespace DrasaVex.CoreLib.Data.Columns
  {
  // #########################################################################
  internal class Column_NuUInt16 : NullableColumn<UInt16>
    {
    /// <summary>
    /// The type tag here and the CLR type in TypeInfo describe the same nullable 16-bit element and
    /// have to change together.
    /// </summary>
    public override OiDataType Type { get { return OiDataType.NuUInt16; } }
    public override Type TypeInfo { get { return typeof(Nullable<UInt16>); } }
    
    /// <summary>
    /// A null row yields null rather than an empty string; a set row is unwrapped to UInt16 and
    /// formatted by Stable.StableToString.
    /// </summary>
    internal override String GetAs_String( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = GetNonNullValue(aRowIndex);  return Stable.StableToString((UInt16)_tmp_Result);}
      return null;
      }

    /// <summary>
    /// A null row reads as false because &amp;&amp; skips the read when HasValue is false; any
    /// non-zero value, for example 7, reads as true.
    /// </summary>
    internal override Boolean GetAs_Bool ( int aRowIndex ) { return HasValue(aRowIndex) && DirectGetNonNullValue(aRowIndex) != 0; }
    internal override Nullable<Boolean> GetAs_NuBool( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      // Same non-zero test as GetAs_Bool, but a null row stays null here instead of becoming
      // false.
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return _tmp_Result != 0;}
      return null;
      }

    /// <summary>
    /// Like every non-nullable getter except GetAs_Bool and GetAs_String, this reads without a
    /// HasValue check; the cast keeps only the low byte, so under an unchecked cast 200 comes back
    /// as -56.
    /// </summary>
    internal override SByte GetAs_Int8 ( int aRowIndex ) { return (SByte)DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<SByte> GetAs_NuInt8( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (SByte)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// Values above 32767 change sign under an unchecked cast, for example 40000 reads as -25536.
    /// </summary>
    internal override Int16 GetAs_Int16( int aRowIndex ) { return (Int16)DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Int16> GetAs_NuInt16( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Int16)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// Int32, Int64, UInt32, UInt64, Single and Double all take the value by implicit widening, so
    /// every UInt16 from 0 to 65535 arrives unchanged.
    /// </summary>
    internal override Int32 GetAs_Int32( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Int32> GetAs_NuInt32( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Int32)_tmp_Result;}
      return null;
      }

    internal override Int64 GetAs_Int64( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Int64> GetAs_NuInt64( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Int64)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// Only the low 8 bits survive an unchecked cast, so 300 reads as 44.
    /// </summary>
    internal override Byte GetAs_UInt8( int aRowIndex ) { return (Byte)DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Byte> GetAs_NuUInt8( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (byte)_tmp_Result;}
      return null;
      }

    internal override UInt16 GetAs_UInt16( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<UInt16> GetAs_NuUInt16( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (UInt16)_tmp_Result;}
      return null;
      }

    internal override UInt32 GetAs_UInt32( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<UInt32> GetAs_NuUInt32( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (UInt32)_tmp_Result;}
      return null;
      }

    internal override UInt64 GetAs_UInt64( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<UInt64> GetAs_NuUInt64( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (UInt64)_tmp_Result;}
      return null;
      }

    internal override Single GetAs_Float( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Single> GetAs_NuFloat( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Single)_tmp_Result;}
      return null;
      }

    internal override Double GetAs_Double( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Double> GetAs_NuDouble( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Double)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// Decimal holds every UInt16 exactly, so the explicit cast loses nothing.
    /// </summary>
    internal override Decimal GetAs_Decimal( int aRowIndex ) { return (Decimal)DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Decimal> GetAs_NuDecimal( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Decimal)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// The value is taken as a UTF-16 code unit, so 65 reads as 'A'; char and UInt16 share the
    /// range 0 to 65535.
    /// </summary>
    internal override char GetAs_Char( int aRowIndex ) { return (char)DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Char> GetAs_NuChar( int aRowIndex )
      {
      Nullable<UInt16> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (char)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// Null or empty text and text the parser rejects both leave the row null instead of throwing,
    /// so a bad string clears any earlier value of the row.
    /// </summary>
    internal override void SetFrom_String( int aRowIndex, String aValue )
      {
      UInt16 _tmp_DestValue;
      if ( Stuff.NotNullOrEmpty(aValue) )
        { if (Stable.TryStrToUShort(aValue, out _tmp_DestValue)) { SetNonNullValue (aRowIndex, _tmp_DestValue ); } else { SetToNull (aRowIndex); } }
      else
        SetToNull ( aRowIndex );
      }

    /// <summary>
    /// true is stored as 1 and false as 0, which the non-zero test in GetAs_Bool turns back into
    /// the same bool.
    /// </summary>
    internal override void SetFrom_Bool( int aRowIndex, Boolean aValue ) { SetNonNullValue (aRowIndex, (aValue ? (UInt16)1 : (UInt16)0) ); }
    /// <summary>
    /// Every nullable setter below follows this pattern: a null argument calls SetToNull, otherwise
    /// the unwrapped value goes through the same conversion as its non-nullable twin.
    /// </summary>
    internal override void SetFrom_NuBool( int aRowIndex, Nullable<Boolean> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (aValue.Value ? (UInt16)1 : (UInt16)0) ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// Negative input wraps under an unchecked cast, so -1 is stored as 65535.
    /// </summary>
    internal override void SetFrom_Int8( int aRowIndex, SByte aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuInt8( int aRowIndex, Nullable<SByte> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_Int16( int aRowIndex, Int16 aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuInt16( int aRowIndex, Nullable<Int16> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// Wider integers keep only their low 16 bits under an unchecked cast: 70000 is stored as 4464
    /// and 65536 as 0.
    /// </summary>
    internal override void SetFrom_Int32( int aRowIndex, Int32 aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuInt32( int aRowIndex, Nullable<Int32> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_Int64( int aRowIndex, Int64 aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuInt64( int aRowIndex, Nullable<Int64> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_UInt8( int aRowIndex, Byte aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuUInt8( int aRowIndex, Nullable<Byte> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_UInt16( int aRowIndex, UInt16 aValue ) { SetNonNullValue (aRowIndex, aValue ); }
    internal override void SetFrom_NuUInt16( int aRowIndex, Nullable<UInt16> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_UInt32( int aRowIndex, UInt32 aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuUInt32( int aRowIndex, Nullable<UInt32> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_UInt64( int aRowIndex, UInt64 aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuUInt64( int aRowIndex, Nullable<UInt64> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// The float cast drops the fraction toward zero, so 3.7 is stored as 3.
    /// </summary>
    internal override void SetFrom_Float( int aRowIndex, Single aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuFloat( int aRowIndex, Nullable<Single> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_Double( int aRowIndex, Double aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuDouble( int aRowIndex, Nullable<Double> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// Decimal conversion also truncates, 12.9 becomes 12, but the decimal cast throws
    /// OverflowException whenever the truncated value lies outside 0 to 65535, whatever the checked
    /// context.
    /// </summary>
    internal override void SetFrom_Decimal( int aRowIndex, Decimal aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuDecimal( int aRowIndex, Nullable<Decimal> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// Every char fits, so 'A' is stored as 65 and reads back as 'A' through GetAs_Char.
    /// </summary>
    internal override void SetFrom_Char( int aRowIndex, char aValue ) { SetNonNullValue (aRowIndex, (UInt16)aValue ); }
    internal override void SetFrom_NuChar( int aRowIndex, Nullable<Char> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (UInt16)aValue.Value ); else SetToNull (aRowIndex);
      }
    } // end of Column_NuUInt16
  } // end of namespace DrasaVex.CoreLib.Data.Columns
