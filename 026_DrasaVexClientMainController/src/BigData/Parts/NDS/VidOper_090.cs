/*
 * Builds the grid model for a data part whose single column carries the caption "090". The grid is
 * the first BigDataGrid control of the view that AllModel creates from the part code, name, hint
 * and report parameters. It gets the cell id and part name, then one dialog-edited string column
 * bound to the VidOper dictionary.
 */
using System;
using System.Linq;

using DrasaVex.Client.Main.Controller.StandardReport;

using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    public class VidOper_090
    {
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {
            var view = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            var bigGrid = view.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid) as B2BigGrid;
            bigGrid.CellId = cellId;
            bigGrid.Caption = partName;
            #region #1-ая;Код вида операции
            // Position 1: FieldName "Col1" and NumberColumns 1 agree with the ordinal.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn //1
            {
                Caption = "090",
                CaptionBand = "Код вида операции",
                FieldName = "Col1",
                IsUnbound = false,
                NumberColumns = 1,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.VidOper,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });
            #endregion #1;Код вида операции
            return bigGrid;
        }
    }
}
