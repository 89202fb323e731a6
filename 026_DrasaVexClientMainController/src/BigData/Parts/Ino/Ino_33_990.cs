/*
 * Builds the grid layout for report part 3.3, which collects details on the person who has the
 * actual right to income. A base model is made by AllModel.CreateAllModel, and its big data grid
 * is found. A tree of header bands is added to that grid, then 35 editable, unbound columns are
 * attached to the band tree by band name. Control runs once, top to bottom, through the single
 * static method and ends by returning the model. Bands are added before the columns that name
 * them, and every BandName given on a column matches a leaf band defined above. The band and the
 * five columns captioned as invisible take their visibility from B2LocalContext.IsVisibleAll at
 * build time.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;

    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.ViewModel.BigData;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DrasaVex.Client.Main.ViewModel.DataGrid;
    using DrasaVex.Client.Main.ViewModel.AllProperties;


    /// <summary>
    /// Has no fields or instance state. The static CreateModel is all the behaviour here, so
    /// repeated calls build independent models and share nothing between them.
    /// </summary>
    public class Ino_33_990
    {
        #region Сведения о лице, имеющем фактическое право на доход

        /// <summary>
        /// CreateModel - создать PartForm для формы 3.3
        /// </summary>
        /// <param name="partCode">код части формы</param>
        /// <param name="partName">наименование части формы</param>
        /// <param name="partHint">подсказка к части формы</param>
        /// <param name="rp">rp - параметры отчета</param>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // This fixed title is passed to CreateAllModel as its own argument, next to partName.
            // The caller's partName is not replaced by it, so both reach the base model.
            string pname = "3.3. Сведения о лице, имеющем фактическое право на доход";

            // The base model comes back from the shared builder with the header colour and
            // alignment passed as named arguments. 0xCA, 0xC8, 0xCC are red 202, green 200, blue
            // 204, a light grey. The code below only adds bands and columns to a grid inside this
            // model, so res is the object that is finally returned.
            var res = AllModel.CreateAllModel(partCode, partName, partHint, rp, pname, color: Color.FromArgb(0xCA, 0xC8, 0xCC), align: CellAlignmentEnum.Left);

            // The grid is the first control in res.Controls whose Type is BigDataGrid, and it is
            // cast to B2BigGrid. There are four top bands, b1 to b4, each with RowCount 3, and
            // their children use RowCount 2. Under b4, the bands b4.10 and b4.11 have a third
            // level, and b4.10.3 sets no RowCount. The b0 band hangs under b4 rather than at the
            // top, has RowCount 1, and takes its visibility from IsVisibleAll. Columns later
            // attach to these leaf bands by the exact BandName string, so renaming a band here
            // means changing the matching column too.
            var grid = (B2BigGrid)res.Controls.FirstOrDefault(c => c.Type == ViewModel.Enums.ControlTypeEnum.BigDataGrid);

            // b1 - Сообщение о налогообложении доходов (их части), направленное налоговым агентом в налоговый орган
            grid.Bands.Add(new B2GridBand()
            {
                BandName = "b1",
                Caption = "Сообщение о налогообложении доходов (их части), направленное налоговым агентом в налоговый орган",
                Visible = true,
                Align = CellAlignmentEnum.Center,
                RowCount = 3,
                Childs = new List<B2GridBand>()
                {
                    { new B2GridBand() { BandName = "b1.1", Caption = "Дата сообщения", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                    { new B2GridBand() { BandName = "b1.2", Caption = "Номер сообщения", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                }
            });

            // b2 - Документ, подтверждающий постоянное местонахождение (резидентство) в иностранном государстве
            grid.Bands.Add(new B2GridBand()
            {
                BandName = "b2",
                Caption = "Документ, подтверждающий постоянное местонахождение (резидентство) в иностранном государстве",
                Visible = true,
                Align = CellAlignmentEnum.Center,
                RowCount = 3,
                Childs = new List<B2GridBand>()
                {
                    { new B2GridBand() { BandName = "b2.1", Caption = "Дата документа", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                    { new B2GridBand() { BandName = "b2.2", Caption = "Номер документа", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                    { new B2GridBand() { BandName = "b2.3", Caption = "Код страны", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                }
            });

            // b3 - Сведения о юридическом лице или иностранной структуре без образования юридического лица
            grid.Bands.Add(new B2GridBand()
            {
                BandName = "b3",
                Caption = "Сведения о юридическом лице или иностранной структуре без образования юридического лица",
                Visible = true,
                Align = CellAlignmentEnum.Center,
                RowCount = 3,
                Childs = new List<B2GridBand>()
                {
                    { new B2GridBand() { BandName = "b3.1", Caption = "Наименование", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                    { new B2GridBand() { BandName = "b3.2", Caption = "Код страны регистрации (инкорпорации)", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                    { new B2GridBand() { BandName = "b3.3", Caption = "ИНН организации", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                    { new B2GridBand() { BandName = "b3.4", Caption = "КПП организации", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                    { new B2GridBand() { BandName = "b3.5", Caption = "Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                    { new B2GridBand() { BandName = "b3.6", Caption = "Адрес в стране регистрации (инкорпорации)", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                    { new B2GridBand() { BandName = "b3.7", Caption = "Номер контактного телефона", Visible = true , Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2}},
                }
            });


            // b4 - Сведения о физическом лице
            grid.Bands.Add(new B2GridBand()
            {
                BandName = "b4",
                Caption = "Сведения о физическом лице",
                Visible = true,
                Align = CellAlignmentEnum.Center,
                RowCount = 3,
                Childs = new List<B2GridBand>()
                {
                    { new B2GridBand() { BandName = "b4.1", Caption = "Фамилия", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    { new B2GridBand() { BandName = "b4.2", Caption = "Имя", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    { new B2GridBand() { BandName = "b4.3", Caption = "Отчество", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    { new B2GridBand() { BandName = "b4.4", Caption = "Пол", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    { new B2GridBand() { BandName = "b4.5", Caption = "Дата рождения", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    { new B2GridBand() { BandName = "b4.6", Caption = "Гражданство (код страны)", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    { new B2GridBand() { BandName = "b4.7", Caption = "Место рождения", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    { new B2GridBand() { BandName = "b4.8", Caption = "Код налогоплательщика за пределами Российской Федерации", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    { new B2GridBand() { BandName = "b4.9", Caption = "ИНН", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    { new B2GridBand() { BandName = "b4.10", Caption = "Сведения о документе, удостоверяющем личность", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2,
                        Childs = new List<B2GridBand>()
                        {
                            { new B2GridBand() { BandName = "b4.10.1", Caption = "Код вида документа", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                            { new B2GridBand() { BandName = "b4.10.2", Caption = "Серия и номер документа", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                            { new B2GridBand() { BandName = "b4.10.3", Caption = "Дата выдачи документа", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center }},
                        } }},
                    { new B2GridBand() { BandName = "b4.11", Caption = "Адрес места жительства (места пребывания) за пределами Российской Федерации", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2,
                        Childs = new List<B2GridBand>()
                        {
                            { new B2GridBand() { BandName = "b4.11.1", Caption = "Адрес", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                            { new B2GridBand() { BandName = "b4.11.2", Caption = "Код страны", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                        } }},
                    { new B2GridBand() { BandName = "b4.12", Caption = "Номер контактного телефона", Visible = true, Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 2 }},
                    // Скрытые колонки
                    { new B2GridBand() { BandName = "b0", Visible = DrasaVex.Core.B2LocalContext.IsVisibleAll, Caption = "Невидимые колонки", Align = ViewModel.Enums.CellAlignmentEnum.Center, RowCount = 1 }},
                }
            });

            #region RowNum
            // RowNum is looked up by name through the grid indexer, after the bands are in place
            // and before any form column is added.
            var rowNum = grid["RowNum"];
            // The null check lets the method continue when the grid built by CreateAllModel has no
            // column of that name. In that case nothing is hidden.
            if (rowNum != null)
            {
                // Only the Visible flag changes. The column stays in the grid, so anything that
                // reads it by name still finds it.
                rowNum.Visible = false;
            }
            #endregion

            #region odd columns
            // Col1 has no BandName and sits beside the band tree, so CaptionBand supplies its
            // header text and Caption holds the line code "001". The numbering pattern starts here
            // and runs through Col35: FieldName ColN, NumberColumns N and ColumnCode 3300 + N. For
            // example, Col1 gives 3301. DictKey "dict_liz" is paired with FieldDictName
            // fd_dict_liz. A twip is 1/1440 inch, so the width of 2000 twips is about 1.39 inches
            // before conversion to pixels.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "001",
                CaptionBand = "Уникальный номер",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 3301,
                RowCount = 3,
                Visible = true,
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                DictKey = "dict_liz",
                FieldDictName = BDFieldDict.fd_dict_liz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });

            // Col2 continues the caption pattern used through Col30, where the caption is (N − 1)
            // × 10 as three digits. For Col2 that gives "010", and for Col16 it gives "150". Its
            // cell type is Double while the editor is String. It sets FieldDictName fd_dict_voz
            // but no DictKey, unlike Col1 and Col3.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Порядковый номер доходa",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCode = 3302,
                RowCount = 3,
                Visible = true,
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1300),
                FieldDictName = BDFieldDict.fd_dict_voz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Double,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });

            // Col3 is the last column outside the band tree, with CaptionBand text and no
            // BandName. Its RowCount is 1, while Col1 and Col2 use 3, the same as the top bands.
            // DictKey "dict_kpliz" is paired with fd_dict_kpliz, like the key and field-dictionary
            // pairs on Col1, Col19 and Col25.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Код признака лица",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 3303,
                RowCount = 1,
                Visible = true,
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1200),
                DictKey = "dict_kpliz",
                FieldDictName = BDFieldDict.fd_dict_kpliz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });

            // Col4 is the first column placed under a band. BandName "b1.1" puts it under the
            // message date header, so it carries no CaptionBand. Its Date cell type with the
            // DateTime editor and centred alignment is the combination used again on Col6, Col20
            // and Col27.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 3304,
                RowCount = 1,
                Visible = true,
                BandName = "b1.1",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.fd_date,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                },
            });

            // Col5 fills leaf band b1.2. It is the only column in the part with a PatternName,
            // "form_33". The FieldDictName set here is fd_inn.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "040",
                FieldName = "Col5",
                IsUnbound = true,
                NumberColumns = 5,
                ColumnCode = 3305,
                RowCount = 1,
                Visible = true,
                BandName = "b1.2",
                PatternName = "form_33",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_inn,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });

            // Col6 is a date cell under b2.1 and starts the three-column residency document group,
            // Col6 to Col8. Its field dictionary is fd_date_rez, a different entry from fd_date on
            // Col4.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 3306,
                RowCount = 1,
                Visible = true,
                BandName = "b2.1",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.fd_date_rez,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                },
            });
            // Col7 sits under b2.2, with a plain string cell and editor and left alignment. It is
            // linked to fd_nomer_doc.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 3307,
                RowCount = 1,
                Visible = true,
                BandName = "b2.2",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_nomer_doc,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col8 fills b2.3, the last leaf of b2. DictKey "d04" also appears on Col10, Col21 and
            // Col29, the other country-code columns. Each of them pairs it with a different
            // FieldDictName, so a change to that shared key touches four fields.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "070",
                FieldName = "Col8",
                IsUnbound = true,
                NumberColumns = 8,
                ColumnCode = 3308,
                RowCount = 1,
                Visible = true,
                BandName = "b2.3",
                DictKey = "d04",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1000),
                FieldDictName = BDFieldDict.fd_country_code,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col9 opens the legal-entity group b3, which maps b3.1 to b3.7 onto Col9 to Col15 in
            // order. It is the only column with MaxMemoLength set, at 500, and uses the field
            // dictionary fd_fio.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "080",
                FieldName = "Col9",
                IsUnbound = true,
                NumberColumns = 9,
                ColumnCode = 3309,
                RowCount = 1,
                Visible = true,
                BandName = "b3.1",
                MaxMemoLength = 500,
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2500),
                FieldDictName = BDFieldDict.fd_fio,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col10 is the registration-country column under b3.2. It shares DictKey "d04" with
            // the other country columns and uses fd_country_reg as its field dictionary.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "090",
                FieldName = "Col10",
                IsUnbound = true,
                NumberColumns = 10,
                ColumnCode = 3310,
                RowCount = 1,
                Visible = true,
                BandName = "b3.2",
                DictKey = "d04",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.fd_country_reg,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col11 sits under b3.3, with a width of 1200 twips. It maps to fd_innfiz.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 3311,
                RowCount = 1,
                Visible = true,
                BandName = "b3.3",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName = BDFieldDict.fd_innfiz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col12 sits under b3.4 and maps to fd_kpiz. It has the same width and string settings
            // as Col11.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 3312,
                RowCount = 1,
                Visible = true,
                BandName = "b3.4",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName = BDFieldDict.fd_kpiz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col13 under b3.5 has one of the wider string columns, at 2000 twips. That room suits
            // the long combined header for a registration-country taxpayer code or SWIFT code.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 3313,
                RowCount = 1,
                Visible = true,
                BandName = "b3.5",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_kodNalog,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col14 under b3.6 holds the registration address. It is 2200 twips wide and maps to
            // fd_iznIO_adr.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 3314,
                RowCount = 1,
                Visible = true,
                BandName = "b3.6",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2200),
                FieldDictName = BDFieldDict.fd_iznIO_adr,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col15 fills b3.7, the last leaf of b3. It maps to fd_izn_iz_phone, which is separate
            // from fd_phone on Col30 under b4.12.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCode = 3315,
                RowCount = 1,
                Visible = true,
                BandName = "b3.7",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1800),
                FieldDictName = BDFieldDict.fd_izn_iz_phone,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col16 opens the individual group b4. The leaves b4.1 to b4.9 map to Col16 to Col24
            // in order, then the nested leaves continue from Col25. This column maps to
            // fd_surname.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "150",
                FieldName = "Col16",
                IsUnbound = true,
                NumberColumns = 16,
                ColumnCode = 3316,
                RowCount = 1,
                Visible = true,
                BandName = "b4.1",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_surname,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col17 is placed under b4.2 and takes FieldDictName fd_write_sv_b.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "160",
                FieldName = "Col17",
                IsUnbound = true,
                NumberColumns = 17,
                ColumnCode = 3317,
                RowCount = 1,
                Visible = true,
                BandName = "b4.2",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_write_sv_b,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col18 fills b4.3 and maps to fd_patronymic. Its 2000-twip width matches Col16 and
            // Col17.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "170",
                FieldName = "Col18",
                IsUnbound = true,
                NumberColumns = 18,
                ColumnCode = 3318,
                RowCount = 1,
                Visible = true,
                BandName = "b4.3",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_patronymic,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col19 under b4.4 is the narrowest column in the part, at 900 twips. It pairs DictKey
            // "dict_pol" with fd_dict_pol.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "180",
                FieldName = "Col19",
                IsUnbound = true,
                NumberColumns = 19,
                ColumnCode = 3319,
                RowCount = 1,
                Visible = true,
                BandName = "b4.4",
                DictKey = "dict_pol",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(900),
                FieldDictName = BDFieldDict.fd_dict_pol,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col20 under b4.5 is a date cell with the DateTime editor, centred like the other
            // date columns. It maps to fd_write_dr.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "190",
                FieldName = "Col20",
                IsUnbound = true,
                NumberColumns = 20,
                ColumnCode = 3320,
                RowCount = 1,
                Visible = true,
                BandName = "b4.5",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.fd_write_dr,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                },
            });
            // Col21 under b4.6 is the citizenship country code. It uses the shared "d04" key with
            // fd_citizenship.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "200",
                FieldName = "Col21",
                IsUnbound = true,
                NumberColumns = 21,
                ColumnCode = 3321,
                RowCount = 1,
                Visible = true,
                BandName = "b4.6",
                DictKey = "d04",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName = BDFieldDict.fd_citizenship,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col22 fills b4.7 and maps to fd_write_mr. It uses the same string setup as the
            // neighbouring name columns.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "210",
                FieldName = "Col22",
                IsUnbound = true,
                NumberColumns = 22,
                ColumnCode = 3322,
                RowCount = 1,
                Visible = true,
                BandName = "b4.7",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_write_mr,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col23 under b4.8 holds the taxpayer code outside the Russian Federation. It maps to
            // fd_npn_nk.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "220",
                FieldName = "Col23",
                IsUnbound = true,
                NumberColumns = 23,
                ColumnCode = 3323,
                RowCount = 1,
                Visible = true,
                BandName = "b4.8",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_npn_nk,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col24 fills b4.9, the last direct leaf of b4 before the nested groups. It maps to
            // fd_izn_iz.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "230",
                FieldName = "Col24",
                IsUnbound = true,
                NumberColumns = 24,
                ColumnCode = 3324,
                RowCount = 1,
                Visible = true,
                BandName = "b4.9",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1400),
                FieldDictName = BDFieldDict.fd_izn_iz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col25 is the first of three columns under b4.10, the identity-document group,
            // covering b4.10.1 to b4.10.3 as Col25 to Col27. It is the only string column with
            // centred alignment. It pairs DictKey "d_vd" with fd_vid_doc.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "240",
                FieldName = "Col25",
                IsUnbound = true,
                NumberColumns = 25,
                ColumnCode = 3325,
                RowCount = 1,
                Visible = true,
                BandName = "b4.10.1",
                DictKey = "d_vd",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1000),
                FieldDictName = BDFieldDict.fd_vid_doc,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col26 sits under b4.10.2 and holds document series and number, mapped to
            // fd_ser_num_doc.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "250",
                FieldName = "Col26",
                IsUnbound = true,
                NumberColumns = 26,
                ColumnCode = 3326,
                RowCount = 1,
                Visible = true,
                BandName = "b4.10.2",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_ser_num_doc,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col27 fills b4.10.3, the one band in the tree created without a RowCount, so its
            // header height comes from the band's default. It is a centred date cell mapped to
            // fd_date_doc.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "260",
                FieldName = "Col27",
                IsUnbound = true,
                NumberColumns = 27,
                ColumnCode = 3327,
                RowCount = 1,
                Visible = true,
                BandName = "b4.10.3",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.fd_date_doc,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime,
                },
            });
            // Col28 opens the foreign-residence address pair under b4.11, with b4.11.1 and b4.11.2
            // mapped to Col28 and Col29. It maps to fd_adr_mz.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "270",
                FieldName = "Col28",
                IsUnbound = true,
                NumberColumns = 28,
                ColumnCode = 3328,
                RowCount = 1,
                Visible = true,
                BandName = "b4.11.1",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.fd_adr_mz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col29 is the fourth and last column using the shared "d04" key. It pairs that key
            // with fd_country_mz.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "280",
                FieldName = "Col29",
                IsUnbound = true,
                NumberColumns = 29,
                ColumnCode = 3329,
                RowCount = 1,
                Visible = true,
                BandName = "b4.11.2",
                DictKey = "d04",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1000),
                FieldDictName = BDFieldDict.fd_country_mz,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });
            // Col30 fills b4.12, the last visible leaf, and ends the caption series at "290". It
            // maps to fd_phone.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "290",
                FieldName = "Col30",
                IsUnbound = true,
                NumberColumns = 30,
                ColumnCode = 3330,
                RowCount = 1,
                Visible = true,
                BandName = "b4.12",
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.fd_phone,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,
                },
            });

            // Col31 starts the five columns under band b0, Col31 to Col35. They are the only
            // columns sharing one band, and they repeat the same settings: an empty CaptionBand,
            // 2700-twip width, FieldDictName None, a string cell, and Visible taken from
            // IsVisibleAll. Because the band and its columns read the flag separately at build
            // time, both show together when it is true.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030000100041",
                CaptionBand = "",
                FieldName = "Col31",
                IsUnbound = true,
                NumberColumns = 31,
                ColumnCode = 3331,
                RowCount = 1,
                Visible = DrasaVex.Core.B2LocalContext.IsVisibleAll,
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2700),
                BandName = "b0",
                FieldDictName = BDFieldDict.None,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,

                },
            });
            // Col32 differs from Col31 only in FieldName, NumberColumns, ColumnCode and the last
            // digit of its Caption. The 3300 + N rule still holds here, giving 3332.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030000100042",
                CaptionBand = "",
                FieldName = "Col32",
                IsUnbound = true,
                NumberColumns = 32,
                ColumnCode = 3332,
                RowCount = 1,
                Visible = DrasaVex.Core.B2LocalContext.IsVisibleAll,
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2700),
                BandName = "b0",
                FieldDictName = BDFieldDict.None,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,

                },
            });
            // Col33 is the third column under b0, with ColumnCode 3333, and keeps the same
            // hidden-column settings.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030000100043",
                CaptionBand = "",
                FieldName = "Col33",
                IsUnbound = true,
                NumberColumns = 33,
                ColumnCode = 3333,
                RowCount = 1,
                Visible = DrasaVex.Core.B2LocalContext.IsVisibleAll,
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2700),
                BandName = "b0",
                FieldDictName = BDFieldDict.None,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,

                },
            });
            // Col34 is the fourth column under b0, with ColumnCode 3334. Its settings match the
            // rest of the group.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030000100044",
                CaptionBand = "",
                FieldName = "Col34",
                IsUnbound = true,
                NumberColumns = 34,
                ColumnCode = 3334,
                RowCount = 1,
                Visible = DrasaVex.Core.B2LocalContext.IsVisibleAll,
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2700),
                BandName = "b0",
                FieldDictName = BDFieldDict.None,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,

                },
            });
            // Col35 is the last column added, with NumberColumns 35 and ColumnCode 3335. A new
            // column would continue the numbering from 36 and needs a BandName that exists in the
            // tree above.
            grid.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030000100045",
                CaptionBand = "",
                FieldName = "Col35",
                IsUnbound = true,
                NumberColumns = 35,
                ColumnCode = 3335,
                RowCount = 1,
                Visible = DrasaVex.Core.B2LocalContext.IsVisibleAll,
                Width = ViewModel.Utils.VideoConvert.ConvertTwipsToPixels(2700),
                BandName = "b0",
                FieldDictName = BDFieldDict.None,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String,

                },
            });
            #endregion


            // The returned model is the one CreateAllModel produced. It now holds the band tree,
            // the hidden RowNum column when one was found, and the 35 form columns.
            return res;
        }
        #endregion
    }

}
