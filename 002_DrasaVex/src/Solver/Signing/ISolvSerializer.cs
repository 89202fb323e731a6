/*
	Интерфейс сериализатора в решателе.
*/


namespace DrasaVex.Solver.Signing
{
	public interface ISolvSerializer
	{
		void WriteString( string aName, string aValue );
		void WriteInt( string aName, int aValue );
		/// <summary>
		/// Limit constants use -1 for no limit, and this call sits beside WriteInt for such values.
		/// </summary>
		void WriteIntOrInf( string aName, int aValue );
	}

	public static class SolvSerializerExt
	{
		/// <summary>An enum field goes into the signed data as its number.</summary>
		public static void WriteEnum<T>(this ISolvSerializer aSer, string aName, T aValue) where T : struct
			=> aSer.WriteInt(aName, System.Convert.ToInt32(aValue));
	}
}
