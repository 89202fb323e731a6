using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Main.Common.Controls
{
	/// <summary>
	/// Provides type conversion for the OiBandedGridBand type.
	/// </summary>
	public class OiBandedGridBandConverter : ComponentConverter
	{
		/// <summary>
		/// Initializes a new instance of the OiBandedGridBandConverter class.
		/// </summary>
		/// <param name="type">The type of object the converter wraps.</param>
		public OiBandedGridBandConverter(Type type)
			: base(type)
		{
		}
	}
}
