/*
 * Builds the grid for one part. It creates the standard part model, takes the big-data grid out of
 * it, tags the grid with the caller's cell id and uses the part name as its caption. It then
 * appends two bound string columns, Col1 and Col2, both captioned "180". Only the grid goes back
 * to the caller, not the model around it.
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
    /// 9.1 Таблица 7 - Покупатель (Строка 180)
    /// </summary>
    public class Nds_91_d180
    {
        /// <summary>
        /// Static and without state; cellId is copied onto the grid as given, null included.
        /// </summary>
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {
            // The model is built first because the grid is taken from its Controls list; the four
            // descriptive arguments go to CreateAllModel unchanged.
            var allPart = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            // Takes the big-grid control of the model: a model without one gives null here and the next
            // line throws.
            var grid = allPart.Controls.OfType<B2BigGrid>().FirstOrDefault();
            // Cell id and caption are set before any column is added, and partName serves as both
            // the model's name and the grid caption.
            grid.CellId = cellId;
            grid.Caption = partName;
            // Col1 (NumberColumns 1) is a bound, editable, left-aligned string tied to the
            // XM9_1_STR_INN dictionary field; its band caption names it the buyer's INN.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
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
            // Col2 keeps the caption "180" and the same string setup but binds XM9_1_STR_KPPNAL,
            // so one form line spans two grid columns; FieldName ColN and NumberColumns N stay in
            // step.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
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

            // The grid alone is returned; the model built at the start is not handed back.
            return grid;
        }

    }
}
