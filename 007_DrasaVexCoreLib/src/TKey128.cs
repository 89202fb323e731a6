/*
 * A value type holding two 64-bit halves, V1 and V2, compared as one unsigned 128-bit number with
 * V1 as the high half. Equality, ordering and hashing all use both halves.
 */
using System;


namespace DrasaVex.CoreLib
{
	#region TKey128
	/// <summary>
	/// 128-разрядное беззнаковое целое число. Используется в качестве составного ключа.
	/// </summary>
	public struct TKey128 : IEquatable<TKey128>
	{
		private UInt64 V1, V2;

		public TKey128(UInt64 aValue1, UInt64 aValue2)
		{
			this.V1 = aValue1;
			this.V2 = aValue2;
		}
		public TKey128(int aValue1, int aValue2, int aValue3, int aValue4)
		{
			// Casting the low int to UInt32 stops sign extension. Example: aValue1 = 1 and aValue2
			// = -1 give 0x00000001FFFFFFFF, not all ones.
			this.V1 = (UInt64)((Int64)aValue1 << 32) | (UInt32)aValue2;
			this.V2 = (UInt64)((Int64)aValue3 << 32) | (UInt32)aValue4;
		}

		/// <summary>
		/// Combines each half's two 32-bit words as x*33 ^ y, then mixes the two results the same
		/// way.
		/// </summary>
		public override int GetHashCode()
		{
			UInt32 v11 = (UInt32)(V1 >> 32);
			UInt32 v12 = (UInt32)(V1 & 0xFFFFFFFF);
			UInt32 v21 = (UInt32)(V2 >> 32);
			UInt32 v22 = (UInt32)(V2 & 0xFFFFFFFF);
			UInt32 rez1 = ((v11 << 5) + v11) ^ (v12);
			UInt32 rez2 = ((v21 << 5) + v21) ^ (v22);
			return (int)(((rez1 << 5) + rez1) ^ rez2);
		}

		#region Compare operators
		public static bool operator == (TKey128 a1, TKey128 a2)
		{return (a1.V1 == a2.V1) && (a1.V2 == a2.V2);}
		public static bool operator != (TKey128 a1, TKey128 a2)
		{return (a1.V1 != a2.V1) || !(a1.V2 == a2.V2);}
		/// <summary>
		/// Orders by V1 first and uses V2 only when the V1 values are equal.
		/// </summary>
		public static bool operator < (TKey128 a1, TKey128 a2)
		{return (a1.V1 < a2.V1) || ((a1.V1 == a2.V1) && (a1.V2 < a2.V2));}
		public static bool operator <= (TKey128 a1, TKey128 a2)
		{return (a1.V1 < a2.V1) || ((a1.V1 == a2.V1) && !(a1.V2 > a2.V2));}
		public static bool operator > (TKey128 a1, TKey128 a2)
		{return (a1.V1 > a2.V1) || ((a1.V1 == a2.V1) && (a1.V2 > a2.V2));}
		public static bool operator >= (TKey128 a1, TKey128 a2)
		{return (a1.V1 > a2.V1) || ((a1.V1 == a2.V1) && !(a1.V2 < a2.V2));}
		#endregion

		#region Equals methods
		public bool Equals(TKey128 other)
		{
			return this.V1 == other.V1 && this.V2 == other.V2;
		}
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (!(obj is TKey128))
				return false;
			var other = (TKey128)obj;
			return this.V1 == other.V1 && this.V2 == other.V2;
		}
		#endregion
	}
	#endregion
}
