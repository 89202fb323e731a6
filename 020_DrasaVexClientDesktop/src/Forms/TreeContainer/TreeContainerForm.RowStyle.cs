/*
 * Colors cells of the gvOP grid while DevExpress paints them, using the RowCellStyle event. The
 * State column is colored from the row's DocStatus, with a separate color when the row has a
 * linked DocKon record whose DocKonStatus is above 5. The TelecomChannel column is colored from
 * keywords in its own text. A helper also maps a numeric code to an image index.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Desktop.Properties;
using DrasaVex.Client.Main.Export;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Desktop.Forms;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.Controller;
using System.Drawing.Drawing2D;
using DrasaVex.Client.Main.Export.Excel;
using DevExpress.XtraBars;
using DrasaVex.Client.Main.Pfr;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Events;
using DrasaVex.Client.Desktop.Module.Interface;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    /// <summary>
    /// Контейнер Дерева
    /// </summary>
    public partial class TreeContainerForm : XtraForm
    {
        #region "Создание/Подтверждение документов"
        /// <summary>
        /// Runs for every painted cell, but changes only the State and TelecomChannel columns.
        /// Every other column keeps its default appearance.
        /// </summary>
        private void gvOP_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "State")
            {
                // Checks whether this cell's column is among the selected cells of this row.
                var selCells = gvOP.GetSelectedCells(e.RowHandle);
                bool contains = selCells.Any(c => c.FieldName == e.Column.FieldName);

                int selIndex = gvOP.GetSelectedCells().Length;

                // This unboxing cast needs DocStatus to hold a value in every row that is painted.
                DocumentStatus status = (DocumentStatus)gvOP.GetRowCellValue(e.RowHandle, "DocStatus");
                var docKonGuid = gvOP.GetRowCellValue(e.RowHandle, "DocKonGuid");
                var docKonStatus = gvOP.GetRowCellValue(e.RowHandle, "DocKonStatus");

                // If more than one cell is selected anywhere in the grid and this State cell is
                // one of them, the cell is left uncolored so the selection highlight shows. When
                // only one cell is selected, it is still colored.
                if (selIndex > 1)
                {
                    if (contains)
                    {
                        return;
                    }
                }

                // The integer cast is reached only when DocKonGuid is non-null, because && stops
                // early. Example: Load with a guid and DocKonStatus 6 is Turquoise, while
                // DocKonStatus 5 falls through to LimeGreen.
                if (status == DocumentStatus.Load && docKonGuid!=null && (int)docKonStatus > 5)
                {
                    e.Appearance.ForeColor = Color.Turquoise;
                }
                else
                {
                    // Statuses not listed below keep the default color.
                    switch (status)
                    {
                        case DocumentStatus.Reject:
                            e.Appearance.ForeColor = Color.Tomato;
                            break;

                        case DocumentStatus.Load:
                            e.Appearance.ForeColor = Color.LimeGreen;
                            break;

                        case DocumentStatus.Passed:
                        case DocumentStatus.Send2Pfr:
                            e.Appearance.ForeColor = Color.RoyalBlue;
                            break;
                    }
                }
                return;
            }

            if (e.Column.FieldName == "TelecomChannel")
            {
                DocumentStatus status = (DocumentStatus)gvOP.GetRowCellValue(e.RowHandle, "DocStatus");
                // A null value becomes an empty string so the ToUpper calls below work. An empty
                // string matches none of the keywords.
                var tst = (gvOP.GetRowCellValue(e.RowHandle, "TelecomChannel")?? "").ToString();
                // "ОТПРАВЛЕН" turns the cell blue only for Load or Passed. The checks after this
                // one apply whatever the status.
                if (status == DocumentStatus.Load || status == DocumentStatus.Passed)
                {
                    if (tst.ToUpper().Contains("ОТПРАВЛЕН"))
                    {
                       e.Appearance.ForeColor = Color.RoyalBlue;
                    }
                }
                // The checks run in order and the last match wins. "НЕ ПРИНЯТ…" does not start
                // with "ПРИНЯТ", so it stays red. Text that starts with "ОТКАЗ" but also contains
                // "ДОСТАВЛЕН" ends up RoyalBlue.
                if(tst.ToUpper().StartsWith("НЕ ПРИНЯТ") || tst.ToUpper().StartsWith("ОТКАЗ"))
                { 
                    e.Appearance.ForeColor = Color.Red;
                }
                if (tst.ToUpper().StartsWith("ПРИНЯТ"))
                {
                    e.Appearance.ForeColor = Color.RoyalBlue;
                }
                if (tst.ToUpper().Contains("ДОСТАВЛЕН"))
                {
                    e.Appearance.ForeColor = Color.RoyalBlue;
                }
            }

        }

        #endregion
        #region "Вспомогательные процедуры"

        /// <summary>
        /// Maps codes 0 to 6 to image indexes; for example, code 3 gives 4. Any other code returns
        /// the default 8, the same as code 6.
        /// </summary>
        private int GetNumImage(int code)
        {
            int res = 8;
            switch (code)
            {
                case 0:
                    res = 2;
                    break;
                case 1:
                    res = 6;
                    break;
                case 2:
                    res = 3;
                    break;
                case 3:
                    res = 4;
                    break;
                case 4:
                    res = 7;
                    break;
                case 5:
                    res = 5;
                    break;
                case 6:
                    res = 8;
                    break;

            }
            return res;
        }
        #endregion
    }
}
