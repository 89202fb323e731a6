/*
 * Builds the model for one report part that is shown as a data-entry grid. It asks
 * AllModel.CreateAllModel for a base model with a fixed background color and left alignment, and
 * finds the big-data grid control inside that model. It then hides the grid's RowNum column and
 * appends thirteen editable, unbound band columns. Their order in BandColumns follows the order of
 * the Add calls. The class is static, holds no state, and returns the finished model to the
 * caller.
 */
using System; 
using System.Drawing;
using System.Linq;

using DrasaVex.CoreDb;
using DrasaVex.Client.Main.Common; 

using DrasaVex.Client.Main.ViewModel.Constants; 
using DrasaVex.Client.Main.ViewModel.Utils; 
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.AllProperties; 
using DrasaVex.Client.Main.ViewModel; 
using DrasaVex.Client.Main.ViewModel.Enums; 
using DrasaVex.Client.Main.ViewModel.Interfaces; 
using DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino {
    /// <summary>
    /// Holds only the static factory below; nothing in the class keeps state between calls.
    /// </summary>
    public class Ino_42_1078 {

        /// <summary>
        /// The three part strings and the report parameters go straight to CreateAllModel. Every
        /// column this method adds is identical on each call, whatever input is passed.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp){
            // Passed to CreateAllModel unchanged, as an empty string.
            var dataAdapterName = "";
            // FromWin32 reads the integer as a Win32 COLORREF. In that layout the low byte is red
            // and the third byte is blue, so the digits are not RGB order.
            var backColor = ColorTranslator.FromWin32(13420746);

            // The base model must already contain the grid control. This method only finds that
            // grid and fills in its columns.
            var p = AllModel.CreateAllModel(partCode, partName, partHint, rp, dataAdapterName, backColor, CellAlignmentEnum.Left);
            // This requires a control of type BigDataGrid that is a B2BigGrid. If no such control
            // exists, FirstOrDefault yields null and the indexer on the next use throws. If the
            // matching control is not a B2BigGrid, the cast throws.
            var grid = (B2BigGrid)p.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // Looks up the row-number column by field name.
            var bc = grid["RowNum"];
            // The null check lets this method work when the base grid has no RowNum column; in
            // that case nothing is hidden.
            if (bc != null) {
                bc.Visible = false;
            }

            // In every column below, ColumnCode equals 4200 plus NumberColumns, for example 4201
            // with 1. FieldName carries the same number as NumberColumns, for example Col1 with 1.
            // This column and the next use RowCount 3; every later column uses 1. The DictKey ties
            // the column to a named dictionary.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "001",
                CaptionBand = "Уникальный номер",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 4201,
                RowCount = 3,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1300, MeasureDirection.Horizontal),
                DictKey = "dict_liz_4",
                FieldDictName = BDFieldDict.BigField123,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // This column is typed Double but still uses the String editor. It has no DictKey, so
            // values are typed in rather than picked from a dictionary.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Порядковый номер доходa",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCode = 4202,
                RowCount = 3,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
                FieldDictName = BDFieldDict.BigField122,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This is a String cell backed by a dictionary key, like Col1, Col5, Col6, Col8 and
            // Col13.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "014",
                CaptionBand = "Признак наличия ведомости банк. контроля",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 4203,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
                DictKey = "dict_da_net",
                FieldDictName = BDFieldDict.BigField171,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This is the only column here with a PatternName, given as "form_32". At 2200 twips
            // it is the second-widest column after Col14.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Номер ведомости банковского контроля",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 4204,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(2200, MeasureDirection.Horizontal),
                PatternName = "form_32",
                FieldDictName = BDFieldDict.BigField172,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // At 950 twips this is among the narrowest columns; only Col8 at 900 is narrower. Its
            // values come from the "dict_kvdox_4" dictionary.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                CaptionBand = "Код дохода",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 4205,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(950, MeasureDirection.Horizontal),
                DictKey = "dict_kvdox_4",
                FieldDictName = BDFieldDict.BigField124,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This is a String column bound to the "dict_NVD" dictionary key.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "Символ дохода",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 4206,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
                DictKey = "dict_NVD",
                FieldDictName = BDFieldDict.BigField125,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This is the only column typed MoneyWithFraction. Col10 instead uses the
            // four-fraction money type.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Сумма дохода в валюте выплаты",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 4207,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1700, MeasureDirection.Horizontal),
                FieldDictName = BDFieldDict.BigField126,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This is the narrowest column at 900 twips. Its values come from the "currency_dig"
            // dictionary.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Код валюты выплаты дохода",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 4208,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(900, MeasureDirection.Horizontal),
                DictKey = "currency_dig",
                FieldDictName = BDFieldDict.BigField127,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This is the only Date column and the only one aligned Right. The other columns use
            // Center or Left.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Дата выплаты дохода",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 4209,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
                FieldDictName = BDFieldDict.BigField128,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This is the only column with a Hint. The \par inside the string is left as literal
            // text, because the escaped backslash puts the two characters into the hint rather
            // than a line break. The type is MoneyWithQuatroFraction, unlike the plain money type
            // used for Col7.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Официальный курс рубля на дату выплаты дохода",
                Hint = "По строке 080 указывается официальный курс иностранной валюты к рублю ЦБ РФ на дату выплаты дохода, если такой доход был выплачен в иностранной валюте.\\par В случае если курс рубля установлен ЦБ РФ для 100, 1000 или 10000 единиц иностранной валюты, то по строке 080 отражается курс рубля в пересчете на единицу иностранной валюты, округленный до восьми знаков после запятой.",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 4210,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
                FieldDictName = BDFieldDict.BigField134,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.MoneyWithQuatroFraction,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // The numbering steps from Col10/10/4210 straight to Col12/12/4212; no Col11 is added
            // in this method. This is the only column whose properties set BColor to
            // B2Color.Calculated. It is still editable, because IsReadOnly is false.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Сумма дохода (в рублях)",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 4212,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
                FieldDictName = BDFieldDict.BigField173,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                    BColor = B2Color.Calculated
                }
            });

            // This column has the same Caption "100" as the next one. The two are told apart by
            // CaptionBand, FieldName Col13 versus Col14, and ColumnCode 4213 versus 4214. It uses
            // Left alignment and a dictionary key.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Основание освобождения от исчисления и удержания налога",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 4213,
                RowCount = 1,
                Visible = true,
                DictKey = "dict_knun",
                Width = VideoConvert.ConvertTwipsToPixels(1400, MeasureDirection.Horizontal),
                FieldDictName = BDFieldDict.BigField175,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // This is the widest column at 2700 twips. It is the only column with MaxMemoLength,
            // set to 500. It has no DictKey, so it holds free text next to the dictionary-backed
            // Col13.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Иное основание освобождения от исчисления и удержания налога",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 4214,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(2700, MeasureDirection.Horizontal),
                FieldDictName = BDFieldDict.BigField176,
                MaxMemoLength = 500,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Returns the model created by CreateAllModel. The grid edits above change that
            // model's own control, so the returned part already carries the new columns.
            return p;
        }

    }
}
