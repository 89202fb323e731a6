/*
 * Internal banded column collection whose CreateColumn returns OiBandedGridColumn, so columns
 * created through it are of the project's column type.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DrasaVex.Client.Main.Common.Controls
{
	internal class OiBandedGridColumnCollection : BandedGridColumnCollection
	{
		public OiBandedGridColumnCollection(ColumnView aView)
			: base(aView) { }

		protected override GridColumn CreateColumn()
		{
			return new OiBandedGridColumn();
		}
	}
}
