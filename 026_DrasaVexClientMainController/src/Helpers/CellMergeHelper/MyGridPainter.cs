/*
 * Draws grid cells and column headers that span several columns or rows on top of a DevExpress
 * GridView's normal painting. Each draw method reads the current GridViewInfo, collects the
 * laid-out bounds of every covered cell or header, and unions them. It then stretches the first
 * laid-out cell or header to that size and paints it once, so its content fills the merged area.
 * The focused merged cell also gets a black frame around the whole union. IsCustomPainting is true
 * only while one of these draws runs, and the GetUnionRectangle overloads return the same merged
 * area without painting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Skins;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Main.ViewModel.DataGrid;

namespace DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper
{
    public class MyGridPainter : GridPainter
    {
        /// <summary>
        /// Becomes true at the start of a custom draw below and false at its end, so other code can
        /// read it to tell these draws apart from regular painting.
        /// </summary>
        public bool IsCustomPainting { get; set; }

        public MyGridPainter(GridView view)
            : base(view)
        {
           
        }

        /// <summary>
        /// Returns the bounding box of all given rectangles, for example (0,0,10,20) and
        /// (10,0,30,20) give (0,0,40,20). The list needs at least one rectangle because the loop
        /// starts from rectangles[0], which is why every caller returns early on an empty list.
        /// </summary>
        private static Rectangle Union(List<Rectangle> rectangles)
        {
            var result = rectangles[0];
            for (var i = 1; i < rectangles.Count; i++)
            {
               result = Rectangle.Union(result, rectangles[i]);
            }

            return result;
        }

        public void DrawHMergedCell(MyHMergedCell cell, PaintEventArgs e, B2Grid b2Grid)
        {
            var info = View.GetViewInfo() as GridViewInfo;
            if (info == null) return;

            var list = new List<Rectangle>();
            var absoluteIndex = -1;

            // Walks the columns by absolute index from Column1 to Column2 inclusive, so if Column1
            // lies after Column2 nothing is collected. Cells without laid-out info are skipped,
            // and the first cell found becomes the one drawn for the whole span.
            for (var i = cell.Column1.AbsoluteIndex; i <= cell.Column2.AbsoluteIndex; i++)
            {
                var gridCellInfo = info.GetGridCellInfo(cell.RowHandle, View.Columns[i]);
                if (gridCellInfo == null || gridCellInfo.ViewInfo == null)
                    continue;

                
                if (absoluteIndex == -1)
                    absoluteIndex = i;

                list.Add(gridCellInfo.Bounds);
            }

            if (list.Count == 0)
                return;


            var bounds = Union(list);


            var gridCellInfo2 = info.GetGridCellInfo(cell.RowHandle, View.Columns[absoluteIndex]);
            if (gridCellInfo2 == null || gridCellInfo2.ViewInfo == null)
                return;
            // Resizes the editor view info to the union and recalculates it with the current
            // graphics, so the caption and editor layout fall within the merged area rather than
            // the single cell.
            var rect = gridCellInfo2.ViewInfo.Bounds;
            rect.Width = bounds.Width;
            rect.Height = bounds.Height;
            gridCellInfo2.ViewInfo.Bounds = rect;
            gridCellInfo2.ViewInfo.CalcViewInfo(e.Graphics);

            IsCustomPainting = true;

            var graphicsCache = new GraphicsCache(e.Graphics);
            var bounds2 = gridCellInfo2.Bounds;
            // Only the width of the cell bounds grows here; the height stays that of the single
            // row cell.
            var rect2 = new Rectangle(bounds2.X, gridCellInfo2.Bounds.Y, bounds.Width, gridCellInfo2.Bounds.Height);
            gridCellInfo2.Bounds = rect2;


            // Filling with the cell's background first covers whatever the base painter already
            // drew in the neighbouring cells of the span.
            gridCellInfo2.Appearance.FillRectangle(graphicsCache, gridCellInfo2.Bounds);
            DrawRowCell(new GridViewDrawArgs(graphicsCache, info, info.ViewRects.Bounds), gridCellInfo2);

            // Draws a 2-pixel black frame when the focused cell is any cell of this span. For
            // bounds (100,50,80,20) the bars are top (100,50,78,2), right (178,50,2,20), bottom
            // (100,68,79,2) and left (100,50,2,18).
            if (View.FocusedColumn != null && cell.RowHandle == ((GridView)this.View).FocusedRowHandle && View.FocusedColumn.AbsoluteIndex >= cell.Column1.AbsoluteIndex && View.FocusedColumn.AbsoluteIndex <= cell.Column2.AbsoluteIndex)
                    {
                        e.Graphics.FillRectangle(Brushes.Black, new Rectangle(bounds.X, bounds.Y, bounds.Width - 2, 2));
                        e.Graphics.FillRectangle(Brushes.Black, new Rectangle(bounds.Right - 2, bounds.Y, 2, bounds.Height));
                        e.Graphics.FillRectangle(Brushes.Black, new Rectangle(bounds.X, bounds.Bottom - 2, bounds.Width - 1, 2));
                        e.Graphics.FillRectangle(Brushes.Black, new Rectangle(bounds.X, bounds.Y, 2, bounds.Height - 2));
                    }

            IsCustomPainting = false;
        }


        /// <summary>
        /// Follows the same steps as DrawHMergedCell, but down one column over row handles
        /// RowHandle1 to RowHandle2. Here the anchor cell's bounds take both the union width and
        /// height, and no background fill is drawn first.
        /// </summary>
        public void DrawVMergedCell(MyVMergedCell cell, PaintEventArgs e)
        {
            var info = View.GetViewInfo() as GridViewInfo;
            if (info == null) return;


            var list = new List<Rectangle>();
            var absoluteIndex = -1;
            for (var i = cell.RowHandle1; i <= cell.RowHandle2; i++)
            {
                var gridCellInfo = info.GetGridCellInfo(i, cell.Column);
                if (gridCellInfo == null || gridCellInfo.ViewInfo == null)
                    continue;

                if (absoluteIndex == -1)
                    absoluteIndex = i;

                list.Add(gridCellInfo.Bounds);
            }



            if (list.Count == 0)
                return;


            var bounds = Union(list);



            var gridCellInfo2 = info.GetGridCellInfo(absoluteIndex, cell.Column);
            if (gridCellInfo2 == null || gridCellInfo2.ViewInfo == null) return;

            IsCustomPainting = true;

            var rect = gridCellInfo2.ViewInfo.Bounds;
            rect.Width = bounds.Width;
            rect.Height = bounds.Height;
            gridCellInfo2.ViewInfo.Bounds = rect;
            gridCellInfo2.ViewInfo.CalcViewInfo(e.Graphics);


            gridCellInfo2.Bounds = new Rectangle(gridCellInfo2.Bounds.X, gridCellInfo2.Bounds.Y, bounds.Width, bounds.Height);

            var graphicsCache = new GraphicsCache(e.Graphics);
            DrawRowCell(new GridViewDrawArgs(graphicsCache, info, info.ViewRects.Bounds), gridCellInfo2);

            if (cell.Column == View.FocusedColumn && View.FocusedRowHandle >= cell.RowHandle1 && View.FocusedRowHandle <= cell.RowHandle2)
            {
                e.Graphics.FillRectangle(Brushes.Black, new Rectangle(bounds.X, bounds.Y, bounds.Width - 2, 2));
                e.Graphics.FillRectangle(Brushes.Black, new Rectangle(bounds.Right - 2, bounds.Y, 2, bounds.Height));
                e.Graphics.FillRectangle(Brushes.Black, new Rectangle(bounds.X, bounds.Bottom - 2, bounds.Width - 1, 2));
                e.Graphics.FillRectangle(Brushes.Black, new Rectangle(bounds.X, bounds.Y, 2, bounds.Height - 2));
            }

            IsCustomPainting = false;
        }

        /// <summary>
        /// Returns the area DrawHMergedCell would frame, without painting. It is null when there is
        /// no GridViewInfo or no cell in the span has laid-out info.
        /// </summary>
        public Rectangle? GetUnionRectangle(MyHMergedCell cell)
        {
            var info = View.GetViewInfo() as GridViewInfo;
            if (info == null) return null;

            var list = new List<Rectangle>();
            var absoluteIndex = -1;

            for (var i = cell.Column1.AbsoluteIndex; i <= cell.Column2.AbsoluteIndex; i++)
            {
                var gridCellInfo = info.GetGridCellInfo(cell.RowHandle, View.Columns[i]);
                if (gridCellInfo == null || gridCellInfo.ViewInfo == null)
                    continue;
                if (absoluteIndex == -1) absoluteIndex = i;
                list.Add(gridCellInfo.Bounds);
            }

            if (list.Count == 0)
                return null;

            return Union(list);
        }

        /// <summary>
        /// This is the vertical counterpart, returning the union of the laid-out cells from
        /// RowHandle1 to RowHandle2 in one column, or null under the same conditions.
        /// </summary>
        public Rectangle? GetUnionRectangle(MyVMergedCell cell)
        {
            var info = View.GetViewInfo() as GridViewInfo;
            if (info == null) return null;


            var list = new List<Rectangle>();
            var absoluteIndex = -1;
            for (var i = cell.RowHandle1; i <= cell.RowHandle2; i++)
            {
                var gridCellInfo = info.GetGridCellInfo(i, cell.Column);
                if (gridCellInfo == null || gridCellInfo.ViewInfo == null)
                    continue;
                if (absoluteIndex == -1) absoluteIndex = i;
                list.Add(gridCellInfo.Bounds);
            }

            if (list.Count == 0)
                return null;

            return Union(list);
        }

        /// <summary>
        /// Paints one header across all columns in obj.Columns. The first column in the list's
        /// order that has header info supplies the position, height, caption, font and colour, and
        /// the width comes from the union of all headers found. It is drawn with the skin's
        /// column-header element in the Normal state, so no hot or pressed look is applied.
        /// </summary>
        public void DrawMergedColumnHeader(MyMergedColumnHeader obj, PaintEventArgs e)
        {
            var info = View.GetViewInfo() as GridViewInfo;

            if (info == null)
                return;

            GridColumn firstColumn = null;
            var rectangles = new List<Rectangle>();
            foreach (var col in obj.Columns)
            {
                var gridColumnInfoArgs = info.ColumnsInfo[col];
                if (gridColumnInfoArgs == null)
                    continue;

                if (firstColumn == null)
                    firstColumn = col;

                rectangles.Add(gridColumnInfoArgs.Bounds);
            }

            if (!rectangles.Any())
                return;

            if (firstColumn == null)
                return;



            var bounds = Union(rectangles);

            IsCustomPainting = true;

            var gridColumnInfoArgs2 = info.ColumnsInfo[firstColumn];

            if (gridColumnInfoArgs2 != null)
            {
                var rectangle = new Rectangle(
                        gridColumnInfoArgs2.Bounds.X, gridColumnInfoArgs2.Bounds.Y, bounds.Width, gridColumnInfoArgs2.Bounds.Height);

                var objectInfoArg  = new HeaderObjectInfoArgs();
                var painter = new GridSkinElementsPainter(View);
                var cache = new GraphicsCache(e.Graphics);
                objectInfoArg.Assign(new ObjectInfoArgs(cache, rectangle, ObjectState.Normal));
                objectInfoArg.Graphics = e.Graphics;

                painter.Column.DrawObject(objectInfoArg);
                painter.Column.DrawCaption(objectInfoArg, firstColumn.Caption, gridColumnInfoArgs2.Appearance.Font, gridColumnInfoArgs2.Appearance.GetForeBrush(cache), objectInfoArg.Bounds, gridColumnInfoArgs2.Appearance.GetStringFormat());
            }


            IsCustomPainting = false;
        }
    }
}
