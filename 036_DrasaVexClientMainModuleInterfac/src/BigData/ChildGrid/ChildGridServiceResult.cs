/*
 * Returned by IChildGridService.ShowDialog: a record count plus the rows as a DataTable.
 */
using System.Data;

namespace DrasaVex.Client.Main.Module.Interface.BigData.ChildGrid
{
	public class ChildGridServiceResult
	{
		public int RecordCount;
		public DataTable List;
	}
}
