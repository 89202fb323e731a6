/*
 * Declares two enums used by client code: OiGridStockPopup, with three distinct values plus one
 * alias, and UiErrorLevel, with seven levels numbered 0 to 6 in declaration order.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Common.Controls
{
	public enum OiGridStockPopup
	{
		DontAdd,
		AddToEnd,
		AddToBegin,
		/// <summary>
		/// Copy is an alias with the same value as AddToEnd, so the two compare equal and a switch
		/// cannot list them as separate cases.
		/// </summary>
		Copy = AddToEnd,
	}
}

namespace DrasaVex.Client.Main.Common
{
	public enum UiErrorLevel
	{
		None,
		Success,
		Warning,
		Error,
		Critical,
		Fatal,
		NoData,
	}
}
