/*
 * Builds the model for one report part: a base model with a big data grid, filled with 35 unbound
 * band columns. CreateModel passes its four arguments to AllModel.CreateAllModel and takes the
 * first control whose Type is BigDataGrid from the result. It casts that control to B2BigGrid and
 * appends the columns in display order, then returns the same model object. Each column links a
 * numbered caption, a "ColN" field name, a numeric code and a BDFieldDict entry, and its cell
 * properties set data type, editability and editor. The class keeps no state between calls; the
 * method only changes the model it has just received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Profit
{
    /// <summary>
    /// Holds only the static CreateModel factory, with no fields or constructors, so callers never
    /// need an instance; every column definition lives inside that one method.
    /// </summary>
    public class Pribil_2_635
    {
        /// <summary>
        /// Returns the model produced by AllModel.CreateAllModel after appending thirty-five column
        /// definitions to its big data grid. The four parameters are used only as named arguments
        /// to CreateAllModel, so this method never validates them and does not read rp itself. The
        /// result depends on that call returning a model whose Controls hold a BigDataGrid control
        /// that really is a B2BigGrid. If it does not, the lookup below yields null or the cast
        /// fails, and the first BandColumns.Add throws before anything is returned.
        /// </summary>
        public static B2ReportBigPart CreateModel(string partCode,
                                   string partName,
                                   string partHint,
                                   ReportParams rp)
        {
            // Named arguments map each parameter to the same-named parameter of CreateAllModel, so
            // reordering this method's parameters cannot silently swap the part code, name and
            // hint. Whatever base controls and settings the part needs come from this call.
            // Everything after it only adds columns.
            var model = AllModel.CreateAllModel(partCode: partCode, partName: partName, partHint: partHint, rp: rp);


            // FirstOrDefault picks the first control whose Type is BigDataGrid, so a model with
            // several such controls gets columns only on the first. If no control matches, bigGrid
            // is null and the next Add throws NullReferenceException. The explicit cast throws
            // InvalidCastException when the matching control is not a B2BigGrid. Every column
            // below is appended to this one grid's BandColumns in the order written, and that
            // order matches NumberColumns 1 to 35.
            var bigGrid = (B2BigGrid)model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

            // First column, for the certificate number ("Номер справки"). It sets the pattern the
            // first thirty-three columns follow: Caption is the column number as text, FieldName
            // is "Col" plus that number, and ColumnCode is 1999 plus the number, giving 2000 here.
            // Every column is unbound, visible, 200 wide and left-aligned. This one is an editable
            // string cell with a string editor and RowCount 1.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_01_NOMER_SPRAVKI,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 2 holds the compilation date. It follows the numbering rule, 1999 + 2 = 2001,
            // but it is one of only two columns typed CellTypeEnum.Date, the other being birth
            // date. It pairs that type with the DateTime editor rather than the plain string
            // editor, so entry goes through a date picker while the cell stays editable.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_02_DATA_SOST,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Date,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.DateTime
                                                     }
                                    });
            // Column 3, captioned "Тип" (type), is a plain editable string cell. Its code 2002
            // follows 1999 + 3. The grid does not restrict the allowed values; whatever check
            // exists would sit with the COL_03_TYPE_SPR dictionary entry, not here.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_03_TYPE_SPR,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 4 holds the taxpayer number in the Russian Federation. It is kept as a string
            // rather than an integer, so leading zeros and length are preserved exactly as typed
            // and no numeric range applies. Code 2003 = 1999 + 4.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_04_INN_FL,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 5 stores the taxpayer number in the country of citizenship. Like column 4 it
            // is free string input, because such identifiers need not be numeric. Code 2004
            // follows the same offset from NumberColumns.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_05_INN_CITIZENSHIP,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 6 starts the name group with the surname ("Фамилия"). It is an editable
            // string cell with code 2005. Columns 6, 7 and 8 are laid out next to each other so
            // the three name parts appear side by side in the grid.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_06_FAMILIA,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 7 holds the first name ("Имя"), an editable string cell. Its code is 2006,
            // keeping the 1999 + NumberColumns rule unbroken through the name group.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_07_IMYA,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });

            // Column 8 holds the patronymic ("Отчество"). It has the same settings as the other
            // name columns, with code 2007. Because every column is unbound, leaving it empty is
            // decided by whatever fills and validates the grid, not by this definition.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_08_OTCHESTVO,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });



            // Column 9 holds the taxpayer status as an editable string. Code 2008 = 1999 + 9. As
            // with column 3, the grid applies no list or range to the allowed values.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_09_STATUS,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 10 holds the birth date and repeats the setup of column 2: CellTypeEnum.Date
            // with the DateTime editor. Its code is 2009. If more date columns are added, they
            // need both settings to get the date editor; setting only Type leaves the string
            // editor in place.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_10_DATA_ROJD,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Date,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.DateTime
                                                     }
                                    });
            // Column 11 holds citizenship as a country code, stored as a string. Country codes can
            // have leading zeros, which a numeric type would drop. Code 2010 continues the offset
            // rule.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_11_GRAJD,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 12 holds the identity document type code. It is the only column here with
            // RowCount 3; every other column uses 1. Apart from that it matches its neighbours: an
            // editable string, code 2011 = 1999 + 12, width 200. Whatever the grid does with
            // RowCount, this is the single place where it differs.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_12_KOD_VID_DOC,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 13 holds the document series and number as one free-text string, so spaces or
            // separators typed by the user are kept. Code 2012 follows the offset rule.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_13_SERIA_I_NOMER_DOC,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 14 begins the address group with the postal index. It is a string rather than
            // a number so a leading zero survives. Code 2013 = 1999 + 14. The address parts that
            // follow run in order from region down to flat.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_14_PIND,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 15 holds the region as a code ("Регион (код)"), kept as a string like the
            // other code fields. Its column code is 2014.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_15_REGION,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 16 holds the district ("Район"), an editable string cell with code 2015 and
            // the shared width, alignment and visibility settings.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_16_RAION,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 17 holds the city ("Город"), an editable string with code 2016. It sits
            // between district and locality to match the address order.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_17_GOROD,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 18 holds the settlement (village or township). It is an editable string with
            // code 2017, following 1999 + 18.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_18_NAS_PUNKT,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 19 holds the street (avenue or lane). It is an editable string with code
            // 2018.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_19_ULITSA,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 20 holds the house or property number. It is stored as a string, so values
            // mixing digits and letters are accepted. Code 2019 = 1999 + 20.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_20_DOM,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 21 holds the building or block number. Like the house number it is a string
            // cell with code 2020.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_21_KORP,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 22 holds the flat number. Its band caption ends with a trailing space, and
            // the grid shows it exactly as written. Any code that compares this CaptionBand text
            // must include that space. Code 2021 = 1999 + 22.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_22_KV,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 23 carries the band caption "Код страны" (country code) and is a string cell
            // with code 2022. Its FieldDictName constant differs in form from column 11's, so the
            // two country-related columns map to separate dictionary entries.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_23_KOD_USL,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 24 holds the residence address outside the Russian Federation as one
            // free-text string. It is not split into parts like the domestic address in columns 14
            // to 22. Code 2023 = 1999 + 24.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_24_ADR_USL,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 25 starts the amount block with the tax rate; its band caption carries the
            // bracketed code 010. Its Type is Integer, but the editor is still the string editor,
            // which is the case for all numeric columns here. Type and editor are set separately,
            // and only the date columns change the editor. Code 2024 = 1999 + 25.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_25_NAL_STAVKA,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Integer,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 26 holds the total income; its caption carries the bracketed code 020. It is
            // one of only three Decimal columns, with 27 and 28, so it can keep fractional
            // amounts, where the integer tax columns cannot. Code 2025.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_26_SUMM_DOH,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Decimal,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 27 holds the total of deductions (bracketed code 021). It is a Decimal cell
            // like the income column, so the two amounts share the same numeric type. Code 2026 =
            // 1999 + 27.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_27_SUMM_VYCHET,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Decimal,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 28 holds the tax base (bracketed code 022) and is the last Decimal column.
            // The grid does not compute it from columns 26 and 27; it is its own editable, unbound
            // cell. Code 2027.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_28_NAL_BAZ,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Decimal,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 29 holds the calculated tax (bracketed code 030). It switches back to
            // Integer, as do the tax columns through 33, while the three amount columns before it
            // are Decimal. Code 2028 = 1999 + 29.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_29_NAL_ISCHISL,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Integer,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 30 holds the withheld tax (bracketed code 031). It is an Integer cell using
            // the string editor, with code 2029.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_30_NAL_UDERZANO,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Integer,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 31 holds the paid tax (bracketed code 032). It is an Integer cell with code
            // 2030. The grid does not compare it with the withheld amount in column 30; each is
            // edited on its own.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_31_NAL_UPLACHENO,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Integer,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 32 holds the tax withheld in excess by the tax agent (bracketed code 033). It
            // is an Integer cell with code 2031 = 1999 + 32.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_32_NAL_IZL_UDERZANO,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Integer,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });
            // Column 33 holds the tax the tax agent did not withhold (bracketed code 034). It is
            // the last column that uses ColumnCode; its value 2032 ends the run from 2000 to 2032.
            // The two columns after it use a different code layout.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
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
                                        FieldDictName = BDFieldDict.COL_33_NAL_NE_UDERZANO,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.Integer,
                                                         IsReadOnly = false,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.String
                                                     }
                                    });

            // Column 34 holds income codes paired with deductions, for the range 040 to 043 in its
            // caption. It sets ColumnCodeCount to 2033 instead of ColumnCode; that value still
            // equals 1999 + 34. It also lists four sub-codes, 2034 to 2037, which take the next
            // numbers after it. The cell is read-only and uses the Dialog editor with a DialogKey,
            // so values are entered through a dialog rather than by typing. It is one of two
            // columns that set DialogKey.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
                                    {
                                        Caption = "34",
                                        CaptionBand = "Код - вычет (040 - 043)",
                                        FieldName = "Col34",
                                        IsUnbound = true,
                                        NumberColumns = 34,
                                        ColumnCodeCount = 2033,
                                        SubColumnCode = new List<int>
                                                                   {
                                                                       2034, 2035, 2036, 2037
                                                                   },
                                        RowCount = 1,
                                        Visible = true,
                                        Width = 200,
                                        FieldDictName = BDFieldDict.COL_34_KOD_VYC,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = true,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.Dialog
                                                     },
                                        DialogKey = "040043"
                                    });
            // Column 35 holds standard deductions, for the range 051 to 052 in its caption. It
            // follows column 34's layout: read-only, Dialog editor, its own DialogKey and a
            // sub-code list. Its ColumnCodeCount is 2038, one past column 34's last sub-code, so
            // the codes do not overlap. The sub-code list holds 2040 and 2041. Adding a column
            // after this one needs a code that avoids every value used by ColumnCode,
            // ColumnCodeCount and SubColumnCode above.
            bigGrid.BandColumns.Add(new B2BigGridBandColumn
                                    {
                                        Caption = "35",
                                        CaptionBand = "Стандартный вычет (051 - 052)",
                                        FieldName = "Col35",
                                        IsUnbound = true,
                                        NumberColumns = 35,
                                        ColumnCodeCount = 2038,
                                        SubColumnCode = new List<int>
                                                                   {
                                                                       2040,
                                                                       2041
                                                                   },
                                        RowCount = 1,
                                        Visible = true,
                                        Width = 200,
                                        FieldDictName = BDFieldDict.COL_35_VYC1,
                                        Properties = new B2BigColProperties
                                                     {
                                                         Type = CellTypeEnum.String,
                                                         IsReadOnly = true,
                                                         Alignment = CellAlignmentEnum.Left,
                                                         EditorTypeEnum = CellEditorTypeEnum.Dialog,
                                                     },
                                        DialogKey = "051052"
                                    });

            // The returned object is the same instance CreateAllModel produced. The columns were
            // added to its grid in place, so the caller gets the base controls together with all
            // thirty-five columns.
            return model;
        }
    }
}
