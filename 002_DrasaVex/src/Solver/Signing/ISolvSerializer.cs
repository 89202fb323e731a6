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
}
