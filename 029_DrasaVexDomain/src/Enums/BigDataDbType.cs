namespace DrasaVex.Domain.Enums
{
	public enum BigDataDbType
	{
		/// <summary>
		/// The numbering starts at 1, so a default of 0 matches no member.
		/// </summary>
		OneDataBase = 1, // он же "шардинг", одна база данных в которой все клиентские данные
		ManyDataBase = 2, // у каждого клиента своя база данных
		DataBase = 100,
		Postgre = 101,
		Table = 102,
		Sqlite = 104,
		BigData_BDNO = 103,
	}
}
