/*
 * Grid control that registers OiBandedGridViewInfoRegistrator alongside the base views, and
 * creates its default view by looking up the registered view named "OiBandedGridView".
 */
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DrasaVex.Client.Main.Common.Controls
{
	[ToolboxItem(true)]
	public class OiBandedGridControl : GridControl
	{
		protected override void RegisterAvailableViewsCore(InfoCollection aCollection)
		{
			base.RegisterAvailableViewsCore(aCollection);
			// The base views are registered first, then the project's banded view.
			aCollection.Add(new OiBandedGridViewInfoRegistrator());
		}

		protected override DevExpress.XtraGrid.Views.Base.BaseView CreateDefaultView()
		{
			return CreateView("OiBandedGridView");
		}
	}
}
