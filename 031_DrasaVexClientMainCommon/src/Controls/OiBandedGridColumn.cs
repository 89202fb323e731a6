/*
 * BandedGridColumn subclass; its constructor and its Assign override only call the base, adding no
 * behavior of their own.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DrasaVex.Client.Main.Common.Controls
{
	public class OiBandedGridColumn : BandedGridColumn
	{
		public OiBandedGridColumn()
			: base()
		{ }

		protected override void Assign(GridColumn aColumn)
		{
			base.Assign(aColumn);
		}
	}
}
