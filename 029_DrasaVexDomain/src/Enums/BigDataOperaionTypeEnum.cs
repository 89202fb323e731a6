namespace DrasaVex.Domain.Enums
{
	//		 Важно! Если в енам вносятся изменения, то необходимо поменять их в sql процедуре "". (dbo.GetOpeaionIdByName)
	public enum BigDataOperaionTypeEnum
	{
		/// <summary>
		/// These values are mirrored in an SQL procedure, so any change here must be made there
		/// too.
		/// </summary>
		AddRow = 1,
		DeleteRow = 2,
		UpdateValue = 3,
		UpdateChildRows = 4,
		ClearRow = 5,
		ClearPart = 6,
		DeleteChildRows = 7,
		ClearEmptyRow = 8,
		UpdateRow = 100,
		// names the controller (026) uses
		WriteRows = UpdateRow, GetFilterData = 103, ExportToBookAndImportFromBook = 104,
		ClearEmptyPart = 101, RecreateChildRow = 102,
	}
}
