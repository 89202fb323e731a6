/*
 * Column factory for the short layout; it only passes the shift-column settings on to
 * bigDataColsFactory.
 */
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;

namespace DrasaVex.Client.Exchange.Excel.BigData
{
    /// <summary>
    /// Short layout size
    /// </summary>
	public sealed class ShortColsFactory : bigDataColsFactory
	{
        public ShortColsFactory(ShiftColProps shiftColProps) : base(shiftColProps) { }
	}
}
