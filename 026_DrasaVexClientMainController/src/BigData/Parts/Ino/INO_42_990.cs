/*
 * Builds the data model for one report section whose grid describes each entry with fourteen
 * columns. It first gets a ready base model from AllModel.CreateAllModel. It then takes the big
 * data grid from that model's controls, hides its RowNum column and appends the section's columns
 * in a fixed order before returning the model. Every appended column is unbound and not read-only,
 * and carries a position number, a column code and a BDFieldDict field. All work happens in one
 * static method, and nothing is kept between calls.
 */
using System;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Utils;
using Unity;
using System.Drawing;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino
{
    /// <summary>
    /// Holds only the static factory below. The caller supplies the section code, name, hint and
    /// report parameters, which go to the base model unchanged, and gets back the finished model.
    /// </summary>
    public class Ino_42_990
    {
        /// <summary>
        /// Метод создания модели данных для раздела
        /// 
        /// Создаёт модель данных. 
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            var kvartalLit = "";
            // The shared builder receives the caller's arguments plus the empty kvartalLit, a
            // Win32 color value converted through ColorTranslator.FromWin32 and centered
            // alignment. Everything this method adds afterwards is layered on top of that base.
            var Model = AllModel.CreateAllModel(partCode, partName, partHint, rp, kvartalLit, ColorTranslator.FromWin32(13420746), CellAlignmentEnum.Center);

            // Takes the first control of type BigDataGrid and casts it to B2BigGrid. The base
            // model must contain such a control, because with none FirstOrDefault returns null and
            // the lines below use grid without a check. A control of that type that is not a
            // B2BigGrid would make the explicit cast throw.
            var grid = (B2BigGrid)Model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // The null check shows that the name indexer may return nothing, so a base grid
            // without a RowNum column passes through untouched. When the column exists it is only
            // hidden, not removed, so it stays among the grid's columns.
            var lBandColumn = grid["RowNum"];
            if (lBandColumn != null)
            {
                lBandColumn.Visible = false;
            }

            // Columns are appended after whatever the base model already put in the grid. Each one
            // keeps the same numbering: FieldName ColN, NumberColumns N and ColumnCode 4200 plus
            // N, so this one is Col1, 1 and 4201, and Col10 further down is Col10, 10 and 4210.
            // Widths are written in twips and passed through VideoConvert.ConvertTwipsToPixels.
            // DictKey is set on six of the fourteen columns: Col1, Col3, Col5, Col6, Col8 and
            // Col13. This column and the next are the only ones with RowCount 3, and all the
            // others use 1.
            grid.BandColumns.Add(new B2BigGridBandColumn
                                     {
                                         Caption = "001",
                                         CaptionBand = "Уникальный номер",
                                         FieldName = "Col1",
                                         IsUnbound = true,
                                         NumberColumns = 1, ColumnCode = 4201,
                                         RowCount = 3, Visible = true,
                                         Width = VideoConvert.ConvertTwipsToPixels(1300),
                                         DictKey = "dict_liz_4",
                                         FieldDictName = BDFieldDict.Liz,
                                         Properties = new B2BigColProperties
                                         {
                                             Type = CellTypeEnum.String,
                                             IsReadOnly = false,
                                             Alignment = CellAlignmentEnum.Left,
                                             EditorTypeEnum = CellEditorTypeEnum.Dialog,
                                         }
                                     });

            // Col2 has no DictKey and is typed Double. Like Col1, it uses RowCount 3.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Порядковый номер доходa",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2, ColumnCode = 4202,
                RowCount = 3, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName = BDFieldDict.INOIL_NUM,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });

            // Col3 draws on dict_da_net and stores a String. From here to the end, every column
            // uses RowCount 1.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "014",
                CaptionBand = "Признак наличия ведомости банк. контроля",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3, ColumnCode = 4203,
                RowCount = 1, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1200),
                DictKey = "dict_da_net",
                FieldDictName = BDFieldDict.INOIL_IsVB,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String, //0
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });

            // Col4 is the only column given a PatternName, form_32, and it has no DictKey. At 2200
            // twips it is the second widest, after Col14 at 2700.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Номер ведомости банковского контроля",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4, ColumnCode = 4204,
                RowCount = 1, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(2200),
                PatternName = "form_32",
                FieldDictName = BDFieldDict.INOIL_VBNum,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String, //0
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });

            // Col5 takes values from dict_kvdox_4 and is tied to BDFieldDict.Kd. At 950 twips it
            // is narrower than every column except Col8 at 900.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                CaptionBand = "Код дохода",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5, ColumnCode = 4205,
                RowCount = 1, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(950),
                DictKey = "dict_kvdox_4",
                FieldDictName = BDFieldDict.Kd,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String, //0
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });

            // Col6 pairs dict_NVD with BDFieldDict.NVD. Like the other dictionary columns it is
            // left-aligned, except Col13, which is centered.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                CaptionBand = "Символ дохода",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6, ColumnCode = 4206,
                RowCount = 1, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                DictKey ="dict_NVD",
                FieldDictName = BDFieldDict.NVD,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String, //0
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });

            // Col7 is one of four Double columns, with Col2, Col10 and Col12, and none of those
            // four has a DictKey.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                CaptionBand = "Сумма дохода в валюте выплаты",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7, ColumnCode = 4207,
                RowCount = 1, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1700),
                FieldDictName = BDFieldDict.INOIL_SumVal,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double, //7
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });

            // Col8 draws on currency_dig and stores a String. At 900 twips it is the narrowest
            // column in the grid.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                CaptionBand = "Код валюты выплаты дохода",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8, ColumnCode = 4208,
                RowCount = 1, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(900),
                DictKey = "currency_dig",
                FieldDictName = BDFieldDict.INOIL_CodVal,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String, //0
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });

            // Col9 is the only date column: it has the Date type, the DateTime editor and right
            // alignment, while every other column uses the Dialog editor.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                CaptionBand = "Дата выплаты дохода",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9, ColumnCode = 4209,
                RowCount = 1, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.INOIL_DVypl,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Right,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                }
            });

            // The hint is joined from pieces separated by RTF control words: \par starts a
            // paragraph, and \b and \b0 switch bold on and off. Each doubled backslash in the C#
            // literal becomes one backslash in the string. By the hint's rule, a rate of 50.1234
            // roubles quoted per 100 units is shown per unit as 0.501234, rounded to 0.5012.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                CaptionBand = "Официальный курс рубля на дату выплаты дохода",
                Hint = "По строке 080 указывается официальный курс иностранной валюты к рублю ЦБ РФ на дату выплаты дохода, если такой доход был выплачен в иностранной валюте."
                       + "\\par" + "\\b С 2025 года также действует следующее дополнение:" + "\\b0" 
                       + "\\par" + "В случае если курс рубля установлен ЦБ РФ для 100, 1000 или 10000 единиц иностранной валюты, то по строке 080 отражается курс рубля в пересчете на единицу иностранной валюты, округленный до четырех знаков после запятой.",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10, ColumnCode = 4210,
                RowCount = 1, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.INOIL_OfKurs,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double, //7
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });

            // This hint uses the same RTF words, and the quotes around 100 are escaped as \"
            // inside the literal. Col11 is the only Integer column. Its hint says it serves a
            // calculation and is neither printed nor exported to the xml file, and its caption
            // carries an asterisk.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {

                Caption = "081*", 
                CaptionBand = "Количество единиц валюты за 1 руб. (с 2025 не заполняется)",
                Hint = "Указывается в случае, если официальный курс валюты к рублю установлен \\b не в соотношении 1:1 \\b0"
                    + " , например, 100 Японских иен за 1 рубль. В этом случае следует указать \"100\"."
                    + "Поле предназначено для расчета, не печатается и не выгружается в xml-файл."
                    + "\\par" + "\\b С 2025 г. не заполняется" + "\\b0",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11, ColumnCode = 4211,
                RowCount = 1, Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1000),
                FieldDictName = BDFieldDict.INOIL_Nom,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer, //6
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog
                }
            });

            // Col12 is the only column given the B2Color.Calculated background. IsReadOnly still
            // stays false, so the cell keeps the Dialog editor like its neighbours.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                CaptionBand = "Сумма дохода (в рублях)",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12, ColumnCode = 4212,
                RowCount = 1, Visible = true,
                
                Width = VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName = BDFieldDict.INOIL_Inoil,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double, //1
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                    BColor = B2Color.Calculated
                }
            });

            // Col13 and Col14 share the caption 100, so only their FieldName, NumberColumns and
            // ColumnCode tell them apart. Col13 picks its value from dict_knun and is centered.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                CaptionBand = "Основание освобождения от исчисления и удержания налога",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13, ColumnCode = 4213,
                RowCount = 1, Visible = true,
                DictKey = "dict_knun",
                Width = VideoConvert.ConvertTwipsToPixels(1400),
                FieldDictName = BDFieldDict.KNun,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String, //0
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });

            // Col14 has no dictionary and is the widest column at 2700 twips. It is also the only
            // column with MaxMemoLength, set to 500.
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
                Width = VideoConvert.ConvertTwipsToPixels(2700),
                FieldDictName = BDFieldDict.KNunTxt,
                MaxMemoLength = 500,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String, //0
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.Dialog,
                }
            });

            // The result is the base model with its grid extended by the fourteen columns above,
            // in the order they were added.
            return Model;
        }
    }
}
