/*
 * Band collection whose CreateBand returns OiBandedGridBand, so bands created through it are of
 * the project's band type.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Main.Common.Controls
{
	public class OiBandedGridBandCollection : GridBandCollection
	{
		public OiBandedGridBandCollection(BandedGridView aView, GridBand aOwnerBand) :
			base(aView, aOwnerBand)
		{ }

		public override GridBand CreateBand()
		{
			return new OiBandedGridBand();
		}
	}
}
