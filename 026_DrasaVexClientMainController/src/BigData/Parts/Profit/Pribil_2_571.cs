/*
 * Builds the model for one big-data report part and returns it. The base model comes from
 * AllModel.CreateAllModel. The method then finds the model's big-data grid control, adds 35
 * unbound band columns to it and returns the same model. Each column follows one pattern: Caption
 * and NumberColumns run from 1 to 35 in the order of the Add calls, FieldName is "Col" plus that
 * number, and a BDFieldDict key names the kind of value the column holds. Columns 1 to 33 are
 * editable single cells for the certificate, the person, their address and the income and tax
 * figures. Columns 34 and 35 are read-only and carry sub-column codes and a dialog key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;


namespace DrasaVex.Client.Main.Controller.BigData.Parts.Profit
{
    /// <summary>
    /// Has no fields or instance members; the static CreateModel is its whole behavior, and the
    /// class keeps nothing between calls.
    /// </summary>
    public class Pribil_2_571
    {
        /// <summary>
        /// Passes partCode, partName, partHint and rp unchanged to AllModel.CreateAllModel. It then
        /// adds columns to the grid of that model and returns it, so anything CreateAllModel set up
        /// stays as it was. Each call builds a fresh model and adds the 35 columns to whatever
        /// BandColumns its grid already holds. The settings shared by every column are Visible
        /// true, Width 200, IsUnbound true, left alignment and FieldName "Col" plus NumberColumns.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, Controller.StandardReport.ReportParams rp)
        {
            // The rest of the method needs a control of type B2BigGrid in the model returned here.
            // If FirstOrDefault finds none, grid is null and the first BandColumns.Add throws a
            // NullReferenceException. If a matching control is not a B2BigGrid, the cast throws
            // instead.
            var model = AllModel.CreateAllModel(partCode, partName, partHint, rp);
            //getting grid for adding some columns
            var grid = (B2BigGrid) model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            //numbering based on specification
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "1",
                CaptionBand = "Номер справки",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 2000,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_INT,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Column 2 is the date the certificate was drawn up. It and column 10 are the only
            // cells with Type Date and a DateTime editor; every other column uses the String
            // editor. The numbering continues as for column 1: NumberColumns 2 gives ColumnCode
            // 2001, since for columns 1 to 33 the code equals 1999 plus the column number.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "2",
                CaptionBand = "Дата составления",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCode = 2001,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DATETIME ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Column 3 (type) stores a string but is bound to the dictionary key
            // BDF_KEY_DICT_21_571 rather than a plain string key. Like the other dictionary-bound
            // columns here (5, 9, 11 and 12), it keeps the plain String editor and stays editable.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "3",
                CaptionBand = "Тип",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 2002,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DICT_21_571,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Column 4 holds the taxpayer number in the Russian Federation. It is kept as a String
            // cell under BDF_KEY_INN, so this method sets no numeric type or range for it.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "4",
                CaptionBand = "ИНН в Российской Федерации",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 2003,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_INN,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Column 5 holds the taxpayer number in the country of citizenship. Unlike column 4,
            // it is bound to the dictionary key BDF_KEY_DICT_6_571 and not to BDF_KEY_INN, though
            // both are String cells.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "5",
                CaptionBand = "ИНН в стране гражданства",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 2004,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DICT_6_571,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Columns 6 to 8 hold surname, first name and patronymic. The surname alone uses the
            // generic BDF_KEY_STRING key, while the next two have their own name keys.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "6",
                CaptionBand = "Фамилия",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 2005,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_STRING,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // First name, Col7 with ColumnCode 2006, bound to BDF_KEY_FIRST_NAME; otherwise it has
            // the same editable string settings as column 6.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "7",
                CaptionBand = "Имя",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 2006,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_FIRST_NAME ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Patronymic, Col8 with ColumnCode 2007 and key BDF_KEY_MIDDLE_NAME. It is the last of
            // the three name columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "8",
                CaptionBand = "Отчество",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 2007,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_MIDDLE_NAME ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Column 9 holds taxpayer status and is bound to the dictionary key
            // BDF_KEY_DICT_9_571. Its cell is still a plain editable string.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "9",
                CaptionBand = "Статус налогоплательщика",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 2008,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DICT_9_571,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Column 10 holds the date of birth. It repeats column 2's Date type and DateTime
            // editor but is bound to BDF_KEY_BIRTH_DATE instead of BDF_KEY_DATETIME.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "10",
                CaptionBand = "Дата рождения",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 2009,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_BIRTH_DATE ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });
            // Column 11 holds citizenship as a country code, bound to the dictionary key
            // BDF_KEY_DICT_C1017. Column 23 also holds a country code, but under the separate key
            // BDF_KEY_COUNTRY_CODE.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "11",
                CaptionBand = "Гражданство (код страны)",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 2010,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DICT_C1017,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Column 12 holds the code for the kind of identity document, bound to
            // BDF_KEY_DICT_DOC_571. It is the only column here with RowCount 3; every other column
            // sets RowCount to 1.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "12",
                CaptionBand = "Код вида документа, удостоверяющего личность",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 2011,
                RowCount = 3,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DICT_DOC_571,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Column 13 holds the series and number of the identity document whose kind is in
            // column 12. It is a free string under BDF_KEY_DOC_NUMBER.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "13",
                CaptionBand = "Серия и номер документа",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 2012,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DOC_NUMBER ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Columns 14 to 22 split the address in the Russian Federation into nine string
            // columns, each with its own key: postal index, region code, district, city, locality,
            // street, house, building and flat. This one is the postal index under
            // BDF_KEY_POST_INDEX.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "14",
                CaptionBand = "Почтовый индекс",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 2013,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_POST_INDEX ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Region is held as a code in a String cell under BDF_KEY_REGION, not as a
            // dictionary-bound column. Its ColumnCode is 2014 for NumberColumns 15.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "15",
                CaptionBand = "Регион (код)",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCode = 2014,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_REGION ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // District, Col16 with ColumnCode 2015, under BDF_KEY_DISTRICT; same editable string
            // settings as the other address parts.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "16",
                CaptionBand = "Район",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 2015,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DISTRICT ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // City, Col17 with ColumnCode 2016, under BDF_KEY_CITY.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "17",
                CaptionBand = "Город",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 2016,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_CITY ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Locality (village or settlement), Col18 with ColumnCode 2017, under
            // BDF_KEY_LOCALITY. It sits beside column 17, so an address can fill either city or
            // locality.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "18",
                CaptionBand = "Населенный пункт (село, посёлок)",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 2017,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_LOCALITY ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Street (avenue or lane), Col19 with ColumnCode 2018, under BDF_KEY_STREET.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "19",
                CaptionBand = "Улица (проспект, переулок)",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 2018,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_STREET ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // House (holding) number, Col20 with ColumnCode 2019, under BDF_KEY_HOUSE. It is kept
            // as a string, so the number is not typed as numeric here.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "20",
                CaptionBand = "Номер дома (владения)",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 2019,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_HOUSE ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            // Building number, Col21 with ColumnCode 2020, under BDF_KEY_BUILDING. Its properties
            // match the other address columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "21",
                CaptionBand = "Номер корпуса (строения)",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 2020,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_BUILDING ,
                Properties = new B2BigColProperties
                  {
                      Type = CellTypeEnum.String,
                      IsReadOnly = false,
                      Alignment = CellAlignmentEnum.Left,
                      EditorTypeEnum = CellEditorTypeEnum.String
                  }
            });
            // Flat number, Col22 with ColumnCode 2021, under BDF_KEY_FLAT. It is the last of the
            // nine address parts in the Russian Federation.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "22",
                CaptionBand = "Номер квартиры ",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 2021,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_FLAT ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Columns 23 and 24 hold an address outside the Russian Federation. The country code
            // here uses BDF_KEY_COUNTRY_CODE, while column 11's citizenship code uses a dictionary
            // key.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "23",
                CaptionBand = "Код страны",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 2022,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_COUNTRY_CODE ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Column 24 holds the foreign residence address as a single free string under
            // BDF_KEY_FOREIGN_ADDRESS, not split into parts like columns 14 to 22.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "24",
                CaptionBand = "Адрес места жительства за пределами Российской Федерации",
                FieldName = "Col24",
                IsUnbound = true,
                NumberColumns = 24,
                ColumnCode = 2023,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_FOREIGN_ADDRESS ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // From column 25 on, each band caption adds a three-digit code in parentheses (010,
            // 020, 021 and so on) next to the column number. The tax rate cell has Type Integer,
            // is bound to BDF_KEY_FLOAT and still uses the String editor.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "25",
                CaptionBand = "Налоговая ставка (010)",
                FieldName = "Col25",
                IsUnbound = true,
                NumberColumns = 25,
                ColumnCode = 2024,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_FLOAT,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Columns 26 to 28 are the only ones with Type TypeDecimal: total income (020), total
            // deductions (021) and tax base (022). All three stay editable with the String editor.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "26",
                CaptionBand = "Общая сумма дохода (020)",
                FieldName = "Col26",
                IsUnbound = true,
                NumberColumns = 26,
                ColumnCode = 2025,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DECIMAL,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.TypeDecimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Total deductions, Col27 with ColumnCode 2026, under BDF_KEY_DEDUCTION_SUM. It is a
            // decimal cell like columns 26 and 28.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "27",
                CaptionBand = "Общая сумма вычетов (021)",
                FieldName = "Col27",
                IsUnbound = true,
                NumberColumns = 27,
                ColumnCode = 2026,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DEDUCTION_SUM,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.TypeDecimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Tax base (022), Col28 with ColumnCode 2027, under BDF_KEY_TAX_BASE. It is the last
            // decimal column; the tax amounts that follow use Integer.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "28",
                CaptionBand = "Налоговая база (022)",
                FieldName = "Col28",
                IsUnbound = true,
                NumberColumns = 28,
                ColumnCode = 2027,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_TAX_BASE ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.TypeDecimal,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Columns 29 to 33 hold tax amounts as Integer cells, each with its own key:
            // calculated (030), withheld (031), paid (032), over-withheld by the tax agent (033)
            // and not withheld by the tax agent (034). This one is the calculated tax.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "29",
                CaptionBand = "Сумма налога исчисленная (030)",
                FieldName = "Col29",
                IsUnbound = true,
                NumberColumns = 29,
                ColumnCode = 2028,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_TAX_CALCULATED ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Tax withheld (031), Col30 with ColumnCode 2029, under BDF_KEY_TAX_WITHHELD.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "30",
                CaptionBand = "Сумма налога удержанная (031)",
                FieldName = "Col30",
                IsUnbound = true,
                NumberColumns = 30,
                ColumnCode = 2029,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_TAX_WITHHELD,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Tax paid (032), Col31 with ColumnCode 2030, under BDF_KEY_TAX_PAID.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "31",
                CaptionBand = "Сумма налога уплаченная (032)",
                FieldName = "Col31",
                IsUnbound = true,
                NumberColumns = 31,
                ColumnCode = 2030,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_TAX_PAID,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Tax over-withheld by the tax agent (033), Col32 with ColumnCode 2031, under
            // BDF_KEY_TAX_OVERWITHHELD.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "32",
                CaptionBand = "Сумма налога, излишне удержанная налоговым агентом (033)",
                FieldName = "Col32",
                IsUnbound = true,
                NumberColumns = 32,
                ColumnCode = 2031,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_TAX_OVERWITHHELD ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            // Tax not withheld by the tax agent (034), Col33 with ColumnCode 2032, under
            // BDF_KEY_TAX_NOT_WITHHELD. It is the last column that sets ColumnCode and the last
            // editable one.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "33",
                CaptionBand = "Сумма налога, не удержанная налоговым агентом (034)",
                FieldName = "Col33",
                IsUnbound = true,
                NumberColumns = 33,
                ColumnCode = 2032,
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_TAX_NOT_WITHHELD ,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Integer,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "34",
                CaptionBand = "Код - вычет (040 - 043)",
                FieldName = "Col34",
                IsUnbound = true,
                NumberColumns = 34,
                ColumnCodeCount = 2033,
                SubColumnCode = new List<int> { 2034, 2035, 2036, 2037 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DICT_D1004_571,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
                DialogKey = "040043"
            });
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "35",
                CaptionBand = "Стандартный вычет (051 - 052)",
                FieldName = "Col35",
                IsUnbound = true,
                NumberColumns = 35,
                ColumnCodeCount = 2038,
                SubColumnCode = new List<int> { 2040, 2041 },
                RowCount = 1,
                Visible = true,
                Width = 200,
                FieldDictName = BDFieldDict.BDF_KEY_DICT_STD_DEDUCTION_571,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = true,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                },
                DialogKey = "051052"
            });
            // Returns the same object that CreateAllModel produced. In it, only the grid's
            // BandColumns are touched here, and those gain the 35 columns added above.
            return model;
        }
    }
}
