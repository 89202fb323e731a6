/*
 * GridBand subclass whose child-band collection creates OiBandedGridBand instances, so nested
 * bands keep this type. It is hidden from the toolbox and the design surface, and it uses
 * OiBandedGridBandConverter.
 */
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Main.Common.Controls
{
	[ToolboxItem(false)]
	[TypeConverter(typeof(OiBandedGridBandConverter))]
	[DesignTimeVisible(false)]
	public class OiBandedGridBand : GridBand
	{
		public OiBandedGridBand()
			: base()
		{ }

		protected override GridBandCollection CreateBandCollection()
		{
			return new OiBandedGridBandCollection(null, this); 
		}

		protected override OptionsBand CreateOptionsBand()
		{
			return base.CreateOptionsBand();
		}
	}
}
