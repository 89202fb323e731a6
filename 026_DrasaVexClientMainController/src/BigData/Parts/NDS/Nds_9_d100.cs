/*
 * Builds the line-100 buyer grid. It creates the standard part model, finds the control whose Type
 * is BigDataGrid, sets the caller's cell id and uses the part name as the caption. It then adds
 * two bound, editable string columns, both captioned "100". They use the same two dictionary
 * fields as the line-180 grid, so only the captions differ, and the grid rather than the model is
 * returned.
 */
using System.Linq;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    /// <summary>
    /// Сведения из журнала учета полученных и выставленных счетов-фактур (раздел 9)
    ///  9. Таблица 1 - Покупатель (Строка 100)
    /// </summary>
    public class Nds_9_d100
    {
        /// <summary>
        /// Static and without state; cellId is stored on the grid exactly as passed, null included.
        /// </summary>
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {
            // The model comes first because the grid is looked up among its controls.
            var allPart = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // Looks the grid up by Type and casts it: with no BigDataGrid control this gives null
            // and the next line throws, and a matching control that is not a B2BigGrid makes the
            // cast throw.
            var grid = (B2BigGrid)allPart.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            grid.CellId = cellId;
            grid.Caption = partName;
            // Col1 (NumberColumns 1) holds the buyer's INN, bound to XM9_1_STR_INN, editable and
            // left-aligned.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "ИНН покупателя",
                FieldName = "Col1",
                IsUnbound = false,
                NumberColumns = 1,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_1_STR_INN,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Col2 holds the buyer's KPP through XM9_1_STR_KPPNAL and keeps caption "100", so one
            // form line spans both columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "КПП покупателя",
                FieldName = "Col2",
                IsUnbound = false,
                NumberColumns = 2,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.XM9_1_STR_KPPNAL,
                Properties = new B2BigColProperties()
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Only the grid is returned; callers never see the model it came from.
            return grid;
        }
    }
}
