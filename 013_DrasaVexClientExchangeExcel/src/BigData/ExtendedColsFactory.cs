/*
 * Column factory for the extended layout; it only passes the shift-column settings on to
 * bigDataColsFactory.
 */
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;

namespace DrasaVex.Client.Exchange.Excel.BigData
{
    /// <summary>
    /// Extended layout size
    /// </summary>
	public sealed class ExtendedColsFactory : bigDataColsFactory
	{
		public ExtendedColsFactory(ShiftColProps shiftColProps) : base(shiftColProps) { }
    }
}
