/*
 * Adjusts the vertical scroll of a layout control so the editor currently visited, a grid cell or
 * a button editor taken from FindSettings, comes into view. Edges are compared in screen
 * coordinates against a band that starts at the editor's own screen top and is as tall as the
 * layout's display area.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.Helpers
{
    public class ScrollHelper
    {
        /// <summary>
        /// Acts only when control is a LayoutControl and the current control is visible; a non-zero
        /// scrollStartPos first sets the scroll position, so the checks below run from that offset.
        /// </summary>
        public static void ScrollToControl(Control control, FindSettings settings, int scrollStartPos = 0)
        {
            LayoutControl layoutControl = control as LayoutControl;
            if (layoutControl != null)
            {
                if (scrollStartPos != 0)
                {
                    layoutControl.Scroller.VScrollPos = scrollStartPos;
                }
                
                if (settings.CurrentControl is GridControl && settings.CurrentControl.Visible)
                {
                    GridControl grid = (GridControl)settings.CurrentControl;
                    GridView gridView = (GridView)grid.DefaultView;
                    GridViewInfo gridViewInfo = (GridViewInfo)gridView.GetViewInfo();
                    // CurrentColumnIdx indexes visible columns, not all columns; a null cell info
                    // leaves the scroll untouched.
                    GridCellInfo currEd = gridViewInfo.GetGridCellInfo(settings.CurrentRowIdx, gridView.VisibleColumns[settings.CurrentColumnIdx]);
                    if (currEd != null)
                    {
                        int startCurrEdit = grid.PointToScreen(grid.Location).Y + currEd.Bounds.Y;
                        int endCurrEdit = grid.PointToScreen(grid.Location).Y + currEd.Bounds.Y + currEd.Bounds.Height;

                        int actSrollPositionY = grid.PointToScreen(new System.Drawing.Point(0, 0)).Y;
                        int actScrollPositionEndY = grid.PointToScreen(new System.Drawing.Point(0, layoutControl.DisplayRectangle.Height)).Y;

                        // Scrolls at least one cell height: a 20-pixel cell overflowing the band
                        // by 5 pixels moves it down 20, an overflow of 50 moves it 50; the upward
                        // case mirrors this.
                        if (endCurrEdit >= actScrollPositionEndY)
                        {
                            layoutControl.Scroller.VScrollPos += Math.Max(currEd.Bounds.Height, (endCurrEdit - actScrollPositionEndY));
                        }
                        else if (startCurrEdit <= actSrollPositionY)
                        {
                            layoutControl.Scroller.VScrollPos -= Math.Max(currEd.Bounds.Height, (actSrollPositionY - startCurrEdit));
                        }
                    }
                }
                else if (settings.CurrentControl is ButtonEdit && settings.CurrentControl.Visible)
                {
                    int actSrollPositionY = settings.CurrentControl.PointToScreen(new System.Drawing.Point(0, 0)).Y;
                    int actScrollPositionEndY = settings.CurrentControl.PointToScreen(new System.Drawing.Point(0, layoutControl.DisplayRectangle.Height)).Y;

                    int startCurrEdit = settings.CurrentControl.PointToScreen(settings.CurrentControl.Location).Y;
                    int endCurrEdit = settings.CurrentControl.PointToScreen(settings.CurrentControl.Location).Y + settings.CurrentControl.Height;

                    // Same rule as for grid cells, with the editor's own height as the minimum
                    // step.
                    if (endCurrEdit >= actScrollPositionEndY)
                    {
                        layoutControl.Scroller.VScrollPos += Math.Max(settings.CurrentControl.Height, (endCurrEdit - actScrollPositionEndY));
                    }
                    else if (startCurrEdit <= actSrollPositionY)
                    {
                        layoutControl.Scroller.VScrollPos -= Math.Max(settings.CurrentControl.Height, (actSrollPositionY - startCurrEdit));
                    }
                }
            }
        }
    }
}
