/*
 * Builds random test values for each OiDataType and compares two OiDataTable instances column by
 * column. All randomness comes from one shared static Random, and TossCoin and TossDice supply the
 * weighted choices that GetTestValue, GetRandomNumber and GetRandomString build on. CompareTables
 * reports a mismatch by returning false and leaving its description in LastError.
 */
using System;
using System.Linq;

namespace DrasaVex.CoreLib.Data
{
	internal class OiDataTester
	{
		protected static readonly Random fRnd = new Random();
		public String            LastError;
		
		/// <summary>
		/// Checks column and row counts, then each column's name, type and count, then every cell.
		/// Two values match when both are null or their ToString texts are equal. Returns at the
		/// first mismatch found.
		/// </summary>
		public Boolean CompareTables(OiDataTable T1, OiDataTable T2)
		{
			if (T1.ColCount != T2.ColCount) return NonEqualError("ColCount");
			if (T1.RowCount != T2.RowCount) return NonEqualError("RowCount");
			for (Int32 C=0; C<T1.ColCount; C++) {
				var Col1 = T1.Columns[C] as Columns.BaseColumn;
				var Col2 = T2.Columns[C] as Columns.BaseColumn;
				if (Col1.Name    != Col2.Name   ) return NonEqualError("Column["+C+"].Name");
				if (Col1.DataType!= Col2.DataType) return NonEqualError("Column["+C+"].DataType");
				if (Col1.Count   != Col2.Count  ) return NonEqualError("Column["+C+"].Count");
				for (Int32 R=0; R<T1.RowCount; R++) {
					var V1 = T1.Rows[R].GetValue(Col1);
					var V2 = T2.Rows[R].GetValue(Col2);
					if (V1==null || V2==null) {
						if (V1!=null || V2!=null) return NonEqualError("Row["+R+"]["+Col1.Name+"].Value ("+(V1!=null?V1.ToString():"null")+" vs "+(V2!=null?V2.ToString():"null")+")");
					} else {
						if (V1.ToString() != V2.ToString()) return NonEqualError("Row["+R+"]["+Col1.Name+"].Value ("+(V1!=null?V1.ToString():"null")+" vs "+(V2!=null?V2.ToString():"null")+")");
					}
				}
			}
			return true;
		}
		
		
		public static object GetTestValue(OiDataType aType)
		{
			// The nullable flag is masked off so nullable and plain kinds share one case; about
			// one call in ten for a nullable kind yields null instead.
			if ((aType & OiDataType.NullableFlag) == OiDataType.NullableFlag && TossCoin(0.1)) return null;
			switch (aType & ~OiDataType.NullableFlag) 
			{
				case OiDataType.Int8   :
				// The numeric type returned is picked by the weights, not by aType: for
				// 12,3,3,3,3,3 the total is 27, so a Byte comes back with chance 12/27.
				case OiDataType.UInt8  : return GetRandomNumber(120, 12,3,3,3,3,3);
				case OiDataType.Int16  :
				case OiDataType.UInt16 : return GetRandomNumber(32000, 3,12,3,3,3,3);
				case OiDataType.Int32  :
				case OiDataType.UInt32 : return GetRandomNumber(2000000000, 3,3,12,3,3,3);
				case OiDataType.Int64  :
				case OiDataType.UInt64 : return GetRandomNumber(2000000000, 3,3,12,3,3,3);
				case OiDataType.Float  :
				case OiDataType.Double :
				case OiDataType.Decimal: return GetRandomNumber(2000000000, 3,3,3,3,12,12);
				case OiDataType.Bool   : return TossCoin(0.6);
				case OiDataType.Char   : return (Char)fRnd.Next(1088, 1151);
				case OiDataType.String : return GetRandomString();
				case OiDataType.Guid   : return Guid.NewGuid();
				// Next's upper bound is exclusive, so the date lies 2 to 999 days before today.
				case OiDataType.DateTime:	return DateTime.Today.AddDays(-fRnd.Next(2, 1000));
				default                : return null;
			}
		}
		
		
		static object GetRandomNumber(Int32 aMaxValue, 
			Double aInt8Weight, Double aInt16Weight, Double aInt32Weight, Double aInt64Weight, Double aDblWeight, Double aDecWeight)
		{
			// TossDice returns 1 to 6 here, or 0 when every weight is zero, which the default
			// branch turns into Int32 0.
			Int32 i = TossDice(aInt8Weight,aInt16Weight,aInt32Weight,aInt64Weight, aDblWeight, aDecWeight);
			switch (i) {
				case 1: return (Byte)fRnd.Next(1,Math.Max(aMaxValue,120));
				case 2: return (Int16)fRnd.Next(1,Math.Max(aMaxValue,32000));
				case 3: return (Int32)fRnd.Next(1,Math.Max(aMaxValue,2000000000));
				// The added constant pushes Int64 values above the Int32 range.
				case 4: return (Int64)fRnd.Next(1,Math.Max(aMaxValue,2000000000)) + 200000000000000L;
				case 5: return (Double)(fRnd.NextDouble() * aMaxValue);
				case 6: return (Decimal)(Double)(fRnd.NextDouble() * aMaxValue);
				default: return (Int32)0;
			}
		}
		
		
		static object GetRandomString()
		{
			if (TossCoin(0.1)) return null;
			Int32 i=0;
			if (TossCoin(0.001)) {
				String L = "ыдфлордлпфру ыфуклпоу куцлощшуокпоук пзщукзщ пзуйщозщу кпзщуок пзщуо vejgoikjeop igpoiejrgpojeqpog jqeporjgpeqroj peqorj 89437598234513425  фывщлораплфр лдьавырл лфоыврл влор врпвлдор воар ловрлопо к";
				// Each line multiplies the length by five, so the result holds 125 copies of the
				// literal.
				L = L + L + L + L + L;
				L = L + L + L + L + L;
				L = L + L + L + L + L;
				return L;
			}
			// Chances are nested: 1% for 1000 to 1999 chars, then 10% of the rest for 100 to 199,
			// then 30% of what remains for 20 to 49, otherwise 5 to 9.
			if      (TossCoin(0.010)) i = fRnd.Next(1000,2000);
			else if (TossCoin(0.100)) i = fRnd.Next(100,200);
			else if (TossCoin(0.300)) i = fRnd.Next(20,50);
			else					  i = fRnd.Next(5,10);
			var S = new System.Text.StringBuilder();
			// Every fourth position, starting at 0, takes a char from the first range and the
			// others from the second.
			for (Int32 j=0; j<i; j++) if ((j%4)==0) {
				S.Append((Char)fRnd.Next(32,126));
			} else {
				S.Append((Char)fRnd.Next(1088,1103));
			}
			return S.ToString();
		}
		
		
		protected static Boolean TossCoin(Double aSuccessChance)
		{
			return fRnd.NextDouble() <= aSuccessChance;
		}
		
	
		protected static Int32 TossDice(params Double[] aFacetsWeights)
		{
			// Walks the cumulative weights: with 2,1,1 the total is 4, and a dice of 2.5 fails at
			// 2 and stops at 3, returning face 2.
			Double total = aFacetsWeights.Sum();
			if (total <= 0) return 0;
			Double dice = fRnd.NextDouble() * total;
			Double curr = 0;
			for (Int32 i=0; i<aFacetsWeights.Length; i++) {
				curr += aFacetsWeights[i];
				if (dice <= curr) return i+1;
			}
			return aFacetsWeights.Length-1;
		}
		
		
		protected Boolean NonEqualError(String aParamName)
		{
			LastError = "Несовпадение параметров: "+aParamName+".";
			return false;
		}
		protected Boolean Error(String aMessage)
		{
			LastError = aMessage;
			return false;
		}
	}
}
