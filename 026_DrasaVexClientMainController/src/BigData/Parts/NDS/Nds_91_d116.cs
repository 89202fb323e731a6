using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
    public class Nds_91_d116
    {
        /// <summary>
        /// Создание модели
        /// </summary>
        /// <param name="cellId">Нужно, если одинаковые таблицы в одном отчёте</param>
        public static B2BigGrid CreateModel(string partCode, string partName, string partHint, ReportParams rp, long? cellId)
        {
            // Uses the CreateAllModel overload that takes no notice text.
            B2ReportBigPart model = AllModel.CreateAllModel(partCode, partName, partHint, rp);

            var table = model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid) as B2BigGrid;
            // cellId is stored as given, null included.
            table.CellId = cellId;
            // Only the grid leaves this method, so the part name is copied onto it as its caption.
            table.Caption = partName;
            // 116
            table.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "116",
                CaptionBand = "Код вида товаров",
                FieldName = "Col1",
                IsUnbound = false,
                NumberColumns = 1,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.Fld9template91_Ctrl_116,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            return table;
        }
    }
}
