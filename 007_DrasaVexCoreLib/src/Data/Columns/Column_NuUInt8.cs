/*
 * Stores a nullable 8-bit unsigned value per row, with the same getter and setter layout as
 * Column_NuUInt16. Getters whose result can be null first test HasValue and return null for a null
 * row. Setters store through SetNonNullValue or clear the row with SetToNull. Signed input and
 * input wider than a byte is narrowed with a plain C# cast, so only values 0 to 255 are kept
 * unchanged.
 */
using System;

namespace DrasaVex.CoreLib.Data.Columns
  {
  // #########################################################################
  internal class Column_NuUInt8 : NullableColumn<byte>
    {
    /// <summary>
    /// The type tag here and the CLR type in TypeInfo describe the same nullable byte and have to
    /// change together.
    /// </summary>
    public override OiDataType Type { get { return OiDataType.NuUInt8; } }
    public override Type TypeInfo { get { return typeof(Nullable<byte>); } }
    
    /// <summary>
    /// A null row yields null rather than an empty string; a set row is unwrapped to byte and
    /// formatted by Stable.StableToString.
    /// </summary>
    internal override String GetAs_String( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = GetNonNullValue(aRowIndex);  return Stable.StableToString((byte)_tmp_Result);}
      return null;
      }

    /// <summary>
    /// A null row reads as false because &amp;&amp; skips the read when HasValue is false; any
    /// non-zero byte, such as 255, reads as true.
    /// </summary>
    internal override Boolean GetAs_Bool ( int aRowIndex ) { return HasValue(aRowIndex) && DirectGetNonNullValue(aRowIndex) != 0; }
    internal override Nullable<Boolean> GetAs_NuBool( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      // Same non-zero test as GetAs_Bool, but a null row stays null here instead of becoming
      // false.
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return _tmp_Result != 0;}
      return null;
      }

    /// <summary>
    /// Of the numeric getters, only this one can change a stored byte: above 127 the unchecked cast
    /// turns negative, so 200 reads as -56. Like the other non-nullable getters except GetAs_Bool
    /// and GetAs_String, it reads without a HasValue check.
    /// </summary>
    internal override SByte GetAs_Int8 ( int aRowIndex ) { return (SByte)DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<SByte> GetAs_NuInt8( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (SByte)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// Int16 through Double take the byte by implicit widening, so 0 to 255 arrive unchanged.
    /// </summary>
    internal override Int16 GetAs_Int16( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Int16> GetAs_NuInt16( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Int16)_tmp_Result;}
      return null;
      }

    internal override Int32 GetAs_Int32( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Int32> GetAs_NuInt32( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Int32)_tmp_Result;}
      return null;
      }

    internal override Int64 GetAs_Int64( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Int64> GetAs_NuInt64( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Int64)_tmp_Result;}
      return null;
      }

    internal override Byte GetAs_UInt8( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Byte> GetAs_NuUInt8( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (byte)_tmp_Result;}
      return null;
      }

    internal override UInt16 GetAs_UInt16( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<UInt16> GetAs_NuUInt16( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (UInt16)_tmp_Result;}
      return null;
      }

    internal override UInt32 GetAs_UInt32( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<UInt32> GetAs_NuUInt32( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (UInt32)_tmp_Result;}
      return null;
      }

    internal override UInt64 GetAs_UInt64( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<UInt64> GetAs_NuUInt64( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (UInt64)_tmp_Result;}
      return null;
      }

    internal override Single GetAs_Float( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Single> GetAs_NuFloat( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Single)_tmp_Result;}
      return null;
      }

    internal override Double GetAs_Double( int aRowIndex ) { return DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Double> GetAs_NuDouble( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Double)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// Decimal holds every byte exactly, so the explicit cast loses nothing.
    /// </summary>
    internal override Decimal GetAs_Decimal( int aRowIndex ) { return (Decimal)DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Decimal> GetAs_NuDecimal( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (Decimal)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// The byte becomes the code unit with the same number, so 65 reads as 'A' and 233 as 'é'.
    /// </summary>
    internal override char GetAs_Char( int aRowIndex ) { return (char)DirectGetNonNullValue(aRowIndex); }
    internal override Nullable<Char> GetAs_NuChar( int aRowIndex )
      {
      Nullable<byte> _tmp_Result;
      if( HasValue(aRowIndex) ) { _tmp_Result = DirectGetNonNullValue(aRowIndex);  return (char)_tmp_Result;}
      return null;
      }

    /// <summary>
    /// Null or empty text and text the parser rejects both leave the row null instead of throwing,
    /// so a bad string clears any earlier value of the row.
    /// </summary>
    internal override void SetFrom_String( int aRowIndex, String aValue )
      {
      Byte _tmp_DestValue;
      if ( Stuff.NotNullOrEmpty(aValue) )
        { if (Stable.TryStrToByte(aValue, out _tmp_DestValue)) { SetNonNullValue (aRowIndex, _tmp_DestValue ); } else { SetToNull (aRowIndex); } }
      else
        SetToNull ( aRowIndex );
      }

    /// <summary>
    /// true is stored as 1 and false as 0, which the non-zero test in GetAs_Bool turns back into
    /// the same bool.
    /// </summary>
    internal override void SetFrom_Bool( int aRowIndex, Boolean aValue ) { SetNonNullValue (aRowIndex, (aValue ? (byte)1 : (byte)0) ); }
    /// <summary>
    /// Every nullable setter below follows this pattern: a null argument calls SetToNull, otherwise
    /// the unwrapped value goes through the same conversion as its non-nullable twin.
    /// </summary>
    internal override void SetFrom_NuBool( int aRowIndex, Nullable<Boolean> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (aValue.Value ? (byte)1 : (byte)0) ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// Negative input wraps under an unchecked cast, so -1 is stored as 255 and -128 as 128.
    /// </summary>
    internal override void SetFrom_Int8( int aRowIndex, SByte aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuInt8( int aRowIndex, Nullable<SByte> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// 16-bit and wider integers keep only their low 8 bits under an unchecked cast: 300 is stored
    /// as 44 and 256 as 0.
    /// </summary>
    internal override void SetFrom_Int16( int aRowIndex, Int16 aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuInt16( int aRowIndex, Nullable<Int16> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_Int32( int aRowIndex, Int32 aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuInt32( int aRowIndex, Nullable<Int32> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_Int64( int aRowIndex, Int64 aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuInt64( int aRowIndex, Nullable<Int64> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// Byte input is the only setter that stores its argument without any conversion.
    /// </summary>
    internal override void SetFrom_UInt8( int aRowIndex, Byte aValue ) { SetNonNullValue (aRowIndex, aValue ); }
    internal override void SetFrom_NuUInt8( int aRowIndex, Nullable<Byte> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_UInt16( int aRowIndex, UInt16 aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuUInt16( int aRowIndex, Nullable<UInt16> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_UInt32( int aRowIndex, UInt32 aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuUInt32( int aRowIndex, Nullable<UInt32> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_UInt64( int aRowIndex, UInt64 aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuUInt64( int aRowIndex, Nullable<UInt64> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// The float cast drops the fraction toward zero, so 2.9 is stored as 2.
    /// </summary>
    internal override void SetFrom_Float( int aRowIndex, Single aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuFloat( int aRowIndex, Nullable<Single> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    internal override void SetFrom_Double( int aRowIndex, Double aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuDouble( int aRowIndex, Nullable<Double> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// Decimal conversion truncates, 7.8 becomes 7, and the decimal cast throws OverflowException
    /// when the truncated value lies outside 0 to 255, for example 256, whatever the checked
    /// context.
    /// </summary>
    internal override void SetFrom_Decimal( int aRowIndex, Decimal aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuDecimal( int aRowIndex, Nullable<Decimal> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }

    /// <summary>
    /// Characters above U+00FF lose their high byte under an unchecked cast, so U+0100 is stored as
    /// 0 while 'A' stays 65.
    /// </summary>
    internal override void SetFrom_Char( int aRowIndex, char aValue ) { SetNonNullValue (aRowIndex, (Byte)aValue ); }
    internal override void SetFrom_NuChar( int aRowIndex, Nullable<Char> aValue )
      {
      if ( aValue != null ) SetNonNullValue (aRowIndex, (Byte)aValue.Value ); else SetToNull (aRowIndex);
      }
    } // end of Column_NuUInt8
  } // end of namespace DrasaVex.CoreLib.Data.Columns
