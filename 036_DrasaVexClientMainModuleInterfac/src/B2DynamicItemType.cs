namespace DrasaVex.Client.Main.Module.Interface
{
	/// <summary>
	/// The explicit values 1 and 2 leave 0 unused, so a default value of this type matches neither
	/// member.
	/// </summary>
	public enum B2DynamicItemType
	{
		Sheets = 1, // правила создания и удаления страниц
		Rows = 2, // правила создания и удаления строк в таблицах
		TypicalDocSheetNum = Sheets, TypicalDocRow = Rows, PairOfRows = 3,
	}
}
