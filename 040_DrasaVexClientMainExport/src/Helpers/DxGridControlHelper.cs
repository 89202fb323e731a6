using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.Main.Export.Helpers
{
	/// <summary>
	/// Адаптер, обертывающий DevExpress.XtraGrid.GridControl.
	///	Позволяет выполнять удобные действия с компонентом.
	/// </summary>
	public class DxGridControlHelper
	{
		private GridControl fBase;
		
		public DxGridControlHelper(GridControl aBase)
		{
			fBase = aBase;
		}

		/// <summary>
		/// Доступ к исходному компоненту.
		/// </summary>
		public GridControl Base { get { return fBase; } }

		/// <summary>
		/// Assumes the main view is a GridView; any other view type makes the cast throw.
		/// </summary>
		private GridView View { get { return (GridView)fBase.MainView; } }
		/// <summary>
		/// Returns the first selected row handle, which in a grouped grid may be a group row and
		/// not a data index.
		/// </summary>
		public int GetSelectedRowIndex(int aDefault = -1)
		{
			if (View.SelectedRowsCount > 0)
				return View.GetSelectedRows()[0];
			return aDefault;
		}
	}
}
