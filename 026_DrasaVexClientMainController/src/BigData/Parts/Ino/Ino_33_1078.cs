/*
 * Builds the grid model for report section 3.3, which records the person with the actual right to
 * income, in one static factory method that keeps no state of its own. CreateModel gets a base
 * model from AllModel.CreateAllModel and takes the big data grid out of its Controls. It then adds
 * four top-level header bands with nested child bands, hides the RowNum column and appends 35
 * unbound, editable columns, Col1 to Col35. Columns Col4 to Col35 attach to a leaf band by a
 * BandName string equal to that band's name, so band names and column BandName values must be
 * changed together. The same model instance, filled in place, is returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DrasaVex.Core;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Utils;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino
{
    /// <summary>
    /// Модель большой таблицы формы Ф_3.3 Сведения о лице, имеющем фактическое право на доход
    /// </summary>
    public class Ino_33_1078
    {
        /// <summary>
        /// Создание модели
        /// </summary>
        /// <param name="partCode">Код раздела</param>
        /// <param name="partName">Заголовок для navBar на форме отображения БЧ</param>
        /// <param name="partHint">Подсказка для navBar на форме отображения БЧ</param>
        /// <param name="rp">параметры заполнения формы ДонорКлиент</param>
        public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
        {
            // Section heading handed to CreateAllModel together with the caller's partName and
            // partHint. The navBar title and hint arrive as separate arguments, so editing this
            // string changes only the heading given to the base model, not the navigation entry.
            // The string is used nowhere else in the method.
            string sectCaption = "3.3. Сведения о лице, имеющем фактическое право на доход";
            
            // The base model comes from CreateAllModel, built from the caller's arguments, the
            // heading above, a colour and left alignment. The colour is made by
            // ColorTranslator.FromWin32, which reads the integer as a Win32 colour value. Every
            // later step edits this object in place through the grid it contains, so the value
            // returned at the end is this same instance with bands and columns added. No second
            // model is made.
            B2ReportBigPart currentModel = AllModel.CreateAllModel(partCode, partName, partHint, rp, sectCaption, ColorTranslator.FromWin32(13420746), CellAlignmentEnum.Left);

            // Precondition: CreateAllModel must have put a control whose Type is BigDataGrid into
            // Controls, and that control must be a B2BigGrid. If none matches, FirstOrDefault
            // yields null and the first Bands.Add call below fails. If the matching control is
            // another class, the explicit cast throws. When several controls match, only the first
            // in Controls order is used. Every band and column in this method goes into that one
            // grid.
            B2BigGrid gridAll = (B2BigGrid)(currentModel.Controls.FirstOrDefault(c => (c.Type == ControlTypeEnum.BigDataGrid)));

            //Сообщение о налогообложении доходов (их части), направленное налоговым агентом в налоговый орган
            gridAll.Bands.Add(new B2GridBand
            {
                BandName = "b1",
                Caption = "Сообщение о налогообложении доходов (их части), направленное налоговым агентом в налоговый орган",
                Visible = true,
                Align = CellAlignmentEnum.Center,
                RowCount = 3,
                Childs = new List<B2GridBand>
                {
                    new B2GridBand {BandName = "b1.1", Caption = "Дата сообщения", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
                    new B2GridBand {BandName = "b1.2", Caption = "Номер сообщения", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2}
                }
            });

            // Like b1, this parent band uses RowCount 3 and its children use RowCount 2, while the
            // columns attached to the children use RowCount 1. Every banded column added later
            // follows this pattern. The three children map to Col6 (a date with a DateTime
            // editor), Col7 (free text) and Col8, a text column with DictKey "d04". Col10, Col21
            // and Col29 carry the same DictKey.
            gridAll.Bands.Add(new B2GridBand
            {
                BandName = "b2",
                Caption = "Документ, подтверждающий постоянное местонахождение (резидентство) в иностранном государстве",
                Visible = true,
                Align = CellAlignmentEnum.Center,
                RowCount = 3,
                Childs = new List<B2GridBand>
                 {
                     new B2GridBand {BandName = "b2.1", Caption = "Дата документа", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
                     new B2GridBand {BandName = "b2.2", Caption = "Номер документа", Visible = true, Align = CellAlignmentEnum.Center, RowCount = 2},
                     new B2GridBand {BandName = "b2.3", Caption = "Код страны", Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2}
                 }
            });

            // The seven children b3.1 to b3.7 map one-to-one and in order to Col9 through Col15,
            // for example b3.3 to Col11 with caption "100". All seven columns are left-aligned
            // strings. Col9 is the only column in the whole grid that sets MaxMemoLength, with a
            // value of 500. Col10 is the only one of the seven with a DictKey.
            gridAll.Bands.Add(new B2GridBand
            {
                BandName = "b3",
                Caption = "Сведения о юридическом лице или иностранной структуре без образования юридического лица",
                Visible = true,
                Align = CellAlignmentEnum.Center,
                RowCount = 3,
                Childs = new List<B2GridBand>
                 {
                     new B2GridBand {BandName = "b3.1", Caption = "Наименование", Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
                     new B2GridBand {BandName = "b3.2", Caption = "Код страны регистрации (инкорпорации)", Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
                     new B2GridBand {BandName = "b3.3", Caption = "ИНН организации",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
                     new B2GridBand {BandName = "b3.4", Caption = "КПП организации",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
                     new B2GridBand {BandName = "b3.5", Caption = "Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
                     new B2GridBand {BandName = "b3.6", Caption = "Адрес в стране регистрации (инкорпорации)",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
                     new B2GridBand {BandName = "b3.7", Caption = "Номер контактного телефона",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2}
                 }
            });

            // This is the largest band and the only one with three header levels. b4.1 to b4.9 map
            // to Col16 to Col24. b4.10 has its own children b4.10.1 to b4.10.3, which hold Col25
            // to Col27. b4.11 has children b4.11.1 and b4.11.2 for Col28 and Col29, and b4.12
            // holds Col30. The last child, b0, takes its Visible value from
            // B2LocalContext.IsVisibleAll and holds the five columns Col31 to Col35. Those columns
            // read the same flag, so the band and its columns are shown or hidden on the same
            // condition.
            gridAll.Bands.Add(new B2GridBand
           {
						   BandName = "b4",
						   Caption = "Сведения о физическом лице",
						   Visible = true,
               Align = CellAlignmentEnum.Center,
               RowCount = 3,
               Childs = new List<B2GridBand>
                        {
                            new B2GridBand {BandName = "b4.1", Caption = "Фамилия",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {BandName = "b4.2", Caption = "Имя",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {BandName = "b4.3", Caption = "Отчество",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {BandName = "b4.4", Caption = "Пол",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {BandName = "b4.5", Caption = "Дата рождения",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {BandName = "b4.6", Caption = "Гражданство (код страны)",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {BandName = "b4.7", Caption = "Место рождения",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {BandName = "b4.8", Caption = "Код налогоплательщика за пределами Российской Федерации",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {BandName = "b4.9", Caption = "ИНН",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {
								                      BandName = "b4.10", 
								                      Caption = "Сведения о документе, удостоверяющем личность",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2,
											                  Childs = new List<B2GridBand>
											                  {
												                  new B2GridBand {BandName = "b4.10.1", Caption = "Код вида документа",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
												                  new B2GridBand {BandName = "b4.10.2", Caption = "Серия и номер документа",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
												                  new B2GridBand {BandName = "b4.10.3", Caption = "Дата выдачи документа",Visible = true,Align = CellAlignmentEnum.Center}
											                  }

							                      },
							                      new B2GridBand {
								                      BandName = "b4.11",
								                      Caption = "Адрес места жительства (места пребывания) за пределами Российской Федерации",Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2,
											                  Childs = new List<B2GridBand>
											                  {
												                  new B2GridBand {BandName = "b4.11.1", Caption = "Адрес", Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
												                  new B2GridBand {BandName = "b4.11.2", Caption = "Код страны", Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2}
											                  }
							                      },
							                      new B2GridBand {BandName = "b4.12", Caption = "Номер контактного телефона", Visible = true,Align = CellAlignmentEnum.Center,RowCount = 2},
							                      new B2GridBand {BandName = "b0",  Visible = B2LocalContext.IsVisibleAll,  Caption = "Невидимые колонки",Align = CellAlignmentEnum.Center,RowCount = 1}
                        }
                    });


            // col is used only for the RowNum lookup; every new column is built inline. The new
            // columns share one numbering rule. Column n has FieldName "Col" + n, NumberColumns n
            // and ColumnCode 3300 + n. For n from 2 to 30, its Caption is (n − 1) × 10 written
            // with three digits. For example, Col17 gets "160" and 3317, and Col2 gets "010" and
            // 3302. Col1 breaks the caption rule with "001". Inserting a column means renumbering
            // everything after it to keep this rule.
            B2BigGridBandColumn col;

            // Looks up an existing column by name through the grid's string indexer. The column
            // comes from the base model, because this method adds no column with that name.
            // Setting Visible to false leaves the column in the grid's collection and only stops
            // it being shown.
            col = gridAll["RowNum"];
            // The null check lets the method go on when the base grid has no RowNum column. After
            // this point, FieldDictName follows Field(n + 31) for Col3 to Col30: Col3 maps to
            // Field34 and Col30 to Field61. Col1 and Col2 break this rule with Field4 and Field3.
            // Col1 to Col3 have no BandName and set CaptionBand instead. Col1 and Col2 use
            // RowCount 3, while Col3 uses 1. Col4, Col6, Col20 and Col27 are the only Date
            // columns; they are centred and use the DateTime editor. Col5 is the only column with
            // a PatternName, "form_33".
            if (col != null)
                col.Visible = false;

            //Уникальный номер
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "001",
                CaptionBand = "Уникальный номер",
                FieldName = "Col1",
                IsUnbound = true,
                NumberColumns = 1,
                ColumnCode = 3301,
                RowCount = 3,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(2000),
                DictKey = "dict_liz",
                FieldDictName = BDFieldDict.Field4,

                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String

                }
            });

            //Порядковый номер доходa
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "010",
                CaptionBand = "Порядковый номер доходa",
                FieldName = "Col2",
                IsUnbound = true,
                NumberColumns = 2,
                ColumnCode = 3302,
                RowCount = 3,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1300),
                FieldDictName = BDFieldDict.Field3,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String

                }
            });

            //Код признака лица
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "020",
                CaptionBand = "Код признака лица",
                FieldName = "Col3",
                IsUnbound = true,
                NumberColumns = 3,
                ColumnCode = 3303,
                RowCount = 1,
                Visible = true,
                Width = VideoConvert.ConvertTwipsToPixels(1200),
                DictKey = "dict_kpliz",
                FieldDictName = BDFieldDict.Field34,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String

                }
            });

            //Дата сообщения
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "030",
                FieldName = "Col4",
                IsUnbound = true,
                NumberColumns = 4,
                ColumnCode = 3304,
                RowCount = 1,
                Visible = true,
                BandName = "b1.1",
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.Field35,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            //Номер сообщения 
            gridAll.BandColumns.Add(new B2BigGridBandColumn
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
                Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field36,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            //Дата документа, подтверждающего постоянное местонахождение (резидентство) в иностранном государстве
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "050",
                FieldName = "Col6",
                IsUnbound = true,
                NumberColumns = 6,
                ColumnCode = 3306,
                RowCount = 1,
                Visible = true,
                BandName = "b2.1",
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.Field37,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.Date,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Center,
                    EditorTypeEnum = CellEditorTypeEnum.DateTime
                }
            });

            //Номер документа, подтверждающего постоянное местонахождение (резидентство) в иностранном государстве
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "060",
                FieldName = "Col7",
                IsUnbound = true,
                NumberColumns = 7,
                ColumnCode = 3307,
                RowCount = 1,
                Visible = true,
                BandName = "b2.2",
                Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field38,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            //Код страны
            gridAll.BandColumns.Add(new B2BigGridBandColumn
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
                Width = VideoConvert.ConvertTwipsToPixels(1000),
                FieldDictName = BDFieldDict.Field39,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            //Наименование организации
            gridAll.BandColumns.Add(new B2BigGridBandColumn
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
                Width = VideoConvert.ConvertTwipsToPixels(2500),
                FieldDictName = BDFieldDict.Field40,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            //Код страны
            gridAll.BandColumns.Add(new B2BigGridBandColumn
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
                Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.Field41,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            //ИНН организации
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "100",
                FieldName = "Col11",
                IsUnbound = true,
                NumberColumns = 11,
                ColumnCode = 3311,
                RowCount = 1,
                Visible = true,
                BandName = "b3.3",
                Width = VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName = BDFieldDict.Field42,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            //КПП организации
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "110",
                FieldName = "Col12",
                IsUnbound = true,
                NumberColumns = 12,
                ColumnCode = 3312,
                RowCount = 1,
                Visible = true,
                BandName = "b3.4",
                Width = VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName = BDFieldDict.Field43,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            //Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "120",
                FieldName = "Col13",
                IsUnbound = true,
                NumberColumns = 13,
                ColumnCode = 3313,
                RowCount = 1,
                Visible = true,
                BandName = "b3.5",
                Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field44,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            //Адрес в стране регистрации (инкорпорации)
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "130",
                FieldName = "Col14",
                IsUnbound = true,
                NumberColumns = 14,
                ColumnCode = 3314,
                RowCount = 1,
                Visible = true,
                BandName = "b3.6",
                Width = VideoConvert.ConvertTwipsToPixels(2200),
                FieldDictName = BDFieldDict.Field45,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });

            //Номер контактного телефона
            gridAll.BandColumns.Add(new B2BigGridBandColumn
            {
                Caption = "140",
                FieldName = "Col15",
                IsUnbound = true,
                NumberColumns = 15,
                ColumnCode = 3315,
                RowCount = 1,
                Visible = true,
                BandName = "b3.7",
                Width = VideoConvert.ConvertTwipsToPixels(1800),
                FieldDictName = BDFieldDict.Field46,
                Properties = new B2BigColProperties
                {
                    Type = CellTypeEnum.String,
                    IsReadOnly = false,
                    Alignment = CellAlignmentEnum.Left,
                    EditorTypeEnum = CellEditorTypeEnum.String
                }
            });


							//Фамилия
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "150",
								FieldName = "Col16",
								IsUnbound = true,
								NumberColumns = 16,
								ColumnCode = 3316,
								RowCount = 1,
								Visible = true,
								BandName = "b4.1",
								Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field47,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Имя
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "160",
								FieldName = "Col17",
								IsUnbound = true,
								NumberColumns = 17,
								ColumnCode = 3317,
								RowCount = 1,
								Visible = true,
								BandName = "b4.2",
								Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field48,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Отчество
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "170",
								FieldName = "Col18",
								IsUnbound = true,
								NumberColumns = 18,
								ColumnCode = 3318,
								RowCount = 1,
								Visible = true,
								BandName = "b4.3",
								Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field49,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Пол
							gridAll.BandColumns.Add(new B2BigGridBandColumn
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
								Width = VideoConvert.ConvertTwipsToPixels(900),
                FieldDictName = BDFieldDict.Field50,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Дата рождения
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "190",
								FieldName = "Col20",
								IsUnbound = true,
								NumberColumns = 20,
								ColumnCode = 3320,
								RowCount = 1,
								Visible = true,
								BandName = "b4.5",
								Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.Field51,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.Date,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Center,
									EditorTypeEnum = CellEditorTypeEnum.DateTime
								}
							});

							//Гражданство (код страны)
							gridAll.BandColumns.Add(new B2BigGridBandColumn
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
								Width = VideoConvert.ConvertTwipsToPixels(1200),
                FieldDictName = BDFieldDict.Field52,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Место рождения
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "210",
								FieldName = "Col22",
								IsUnbound = true,
								NumberColumns = 22,
								ColumnCode = 3322,
								RowCount = 1,
								Visible = true,
								BandName = "b4.7",
								Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field53,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Код налогоплательщика за пределами Российской Федерации
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "220",
								FieldName = "Col23",
								IsUnbound = true,
								NumberColumns = 23,
								ColumnCode = 3323,
								RowCount = 1,
								Visible = true,
								BandName = "b4.8",
								Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field54,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//ИНН
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "230",
								FieldName = "Col24",
								IsUnbound = true,
								NumberColumns = 24,
								ColumnCode = 3324,
								RowCount = 1,
								Visible = true,
								BandName = "b4.9",
								Width = VideoConvert.ConvertTwipsToPixels(1400),
                FieldDictName = BDFieldDict.Field55,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Код вида документа
							gridAll.BandColumns.Add(new B2BigGridBandColumn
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
								Width = VideoConvert.ConvertTwipsToPixels(1000),
                FieldDictName = BDFieldDict.Field56,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Center,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Серия и номер документа
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "250",
								FieldName = "Col26",
								IsUnbound = true,
								NumberColumns = 26,
								ColumnCode = 3326,
								RowCount = 1,
								Visible = true,
								BandName = "b4.10.2",
								Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field57,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Дата выдачи документа
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "260",
								FieldName = "Col27",
								IsUnbound = true,
								NumberColumns = 27,
								ColumnCode = 3327,
								RowCount = 1,
								Visible = true,
								BandName = "b4.10.3",
								Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.Field58,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.Date,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Center,
									EditorTypeEnum = CellEditorTypeEnum.DateTime
								}
							});

							//Адрес
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "270",
								FieldName = "Col28",
								IsUnbound = true,
								NumberColumns = 28,
								ColumnCode = 3328,
								RowCount = 1,
								Visible = true,
								BandName = "b4.11.1",
								Width = VideoConvert.ConvertTwipsToPixels(2000),
                FieldDictName = BDFieldDict.Field59,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Код страны
							gridAll.BandColumns.Add(new B2BigGridBandColumn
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
								Width = VideoConvert.ConvertTwipsToPixels(1000),
                FieldDictName = BDFieldDict.Field60,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							//Номер контактного телефона
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "290",
								FieldName = "Col30",
								IsUnbound = true,
								NumberColumns = 30,
								ColumnCode = 3330,
								RowCount = 1,
								Visible = true,
								BandName = "b4.12",
								Width = VideoConvert.ConvertTwipsToPixels(1500),
                FieldDictName = BDFieldDict.Field61,
                Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});

							// Col31 is the first of five columns in band b0. Its Visible value is
							// read from B2LocalContext.IsVisibleAll, the same flag the b0 band
							// uses. Its Caption is a twelve-character code instead of the
							// three-digit form used above, and its CaptionBand is an empty string.
							// ColumnCode 3331 and NumberColumns 31 still follow the 3300 + n rule.
							// Unlike Col3 to Col30, whose FieldDictName values all differ, Col31
							// to Col35 all use BDFieldDict.FieldLast.
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "030000100041",
								CaptionBand = "",
								FieldName = "Col31",
								IsUnbound = true,
								NumberColumns = 31,
								ColumnCode = 3331,
								RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
                Width = VideoConvert.ConvertTwipsToPixels(2700),
								BandName = "b0",
								FieldDictName = BDFieldDict.FieldLast,
								Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});
							// Col32 repeats Col31 except for FieldName, NumberColumns, ColumnCode
							// and the last two digits of its Caption. The hidden columns' captions
							// end in n + 10, so Col32 ends in 42 and Col35 ends in 45. Like the
							// other four hidden columns, it has width 2700 and IsReadOnly false,
							// so it is editable whenever IsVisibleAll makes it shown.
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "030000100042",
								CaptionBand = "",
								FieldName = "Col32",
								IsUnbound = true,
								NumberColumns = 32,
								ColumnCode = 3332,
								RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
              Width = VideoConvert.ConvertTwipsToPixels(2700),
								BandName = "b0",
								FieldDictName = BDFieldDict.FieldLast,
								Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});
							// Col33 follows the same rule: NumberColumns 33, ColumnCode 3333 and a
							// caption ending in 43. It shares band b0 and FieldDictName FieldLast
							// with the other hidden columns, so the BandName is its only link to
							// the b0 header declared under b4.
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "030000100043",
								CaptionBand = "",
								FieldName = "Col33",
								IsUnbound = true,
								NumberColumns = 33,
								ColumnCode = 3333,
								RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
              Width = VideoConvert.ConvertTwipsToPixels(2700),
								BandName = "b0",
								FieldDictName = BDFieldDict.FieldLast,
								Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});
							// Col34 continues the sequence with NumberColumns 34 and ColumnCode
							// 3334. Because the hidden columns come after Col30, adding a visible
							// column ahead of them would shift their numbers. Their FieldName,
							// NumberColumns, ColumnCode and caption suffix would then all need
							// changing together.
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "030000100044",
								CaptionBand = "",
								FieldName = "Col34",
								IsUnbound = true,
								NumberColumns = 34,
								ColumnCode = 3334,
								RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
              Width = VideoConvert.ConvertTwipsToPixels(2700),
								BandName = "b0",
								FieldDictName = BDFieldDict.FieldLast,
								Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});
							// Col35 is the last column added; nothing is appended to the grid
							// after it. It uses NumberColumns 35, ColumnCode 3335 and a caption
							// ending in 45, and, like Col31 to Col34, takes its visibility from
							// IsVisibleAll.
							gridAll.BandColumns.Add(new B2BigGridBandColumn
							{
								Caption = "030000100045",
								CaptionBand = "",
								FieldName = "Col35",
								IsUnbound = true,
								NumberColumns = 35,
								ColumnCode = 3335,
								RowCount = 1,
                Visible = B2LocalContext.IsVisibleAll,
                Width = VideoConvert.ConvertTwipsToPixels(2700),
								BandName = "b0",
								FieldDictName = BDFieldDict.FieldLast,
								Properties = new B2BigColProperties
								{
									Type = CellTypeEnum.String,
									IsReadOnly = false,
									Alignment = CellAlignmentEnum.Left,
									EditorTypeEnum = CellEditorTypeEnum.String
								}
							});
            // Returns the model from CreateAllModel, now holding the grid with its four top-level
            // bands, the nested child bands and the 35 new columns. The grid is not returned on
            // its own; callers reach it through the model's Controls.
            return currentModel;
        }
    }
}
