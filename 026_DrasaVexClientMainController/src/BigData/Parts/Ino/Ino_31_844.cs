/*
 * Builds the grid model for report section 3.3, which records the person holding the actual right
 * to income. CreateModel gets a base part model carrying the section label from
 * AllModel.CreateAllModel and takes that model's big-data grid control. It then changes that grid
 * in place: first a tree of header bands, then 35 unbound column definitions, and finally it
 * returns the same model object. Columns attach to bands only through matching BandName strings,
 * so the band tree and the column list must be edited together. Five trailing service columns sit
 * in a band whose visibility, like theirs, follows B2LocalContext.IsVisibleAll.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino
{
	/// <summary>
	/// Holds no fields or state, so nothing carries over between calls; all work happens inside the
	/// single static factory method below.
	/// </summary>
	public class Ino_31_844 
	{
		/// <summary>
		/// partCode, partName, partHint and rp go straight to AllModel.CreateAllModel, and this
		/// method reads none of them itself. The result is the model CreateAllModel produced, with
		/// the grid inside it extended by the bands and columns defined here.
		/// </summary>
		public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
		{
			// Section heading passed to CreateAllModel; in Russian it reads "3.3. Information on
			// the person having the actual right to income". It is a verbatim @-string, so any
			// edit changes the displayed text directly.
			const string labelCaption = @"3.3. Сведения о лице, имеющем фактическое право на доход";

			// CreateAllModel receives the heading, a header colour and left alignment for the
			// label. The colour is given as a Win32 COLORREF integer, which
			// ColorTranslator.FromWin32 reads with red in the lowest byte, then green, then blue,
			// not as a 0xRRGGBB value; any replacement value must use the same byte order.
			var addModel = AllModel.CreateAllModel(partCode, partName, partHint, rp, labelCaption, ColorTranslator.FromWin32(13420746), CellAlignmentEnum.Left);
			// Precondition: the model from CreateAllModel must contain a control whose Type is
			// BigDataGrid. When none exists, FirstOrDefault returns null and the cast passes null
			// through, so the failure shows up as a NullReferenceException at the first Bands.Add
			// rather than here. A control of that type that is not a B2BigGrid throws
			// InvalidCastException on this line instead.
			var dataGrid =(B2BigGrid) addModel.Controls.FirstOrDefault(c=>c.Type == ControlTypeEnum.BigDataGrid);
			// Top-level band b1, "Notice on taxation of income (or part of it) sent by the tax
			// agent to the tax authority", groups the notice date and number, filled by columns
			// 030 and 040 (Col4, Col5). Top-level bands in this grid carry RowCount 3 and their
			// direct children RowCount 2.
			dataGrid.Bands.Add(new B2GridBand
			{
				BandName = "b1",Caption = @"Сообщение о налогообложении доходов (их части), направленное налоговым агентом в налоговый орган",Visible = true,Align = CellAlignmentEnum.Center,RowCount =3,
				Childs = new List<B2GridBand>
				{
					new B2GridBand
					{
						// Leaf bands b1.1 "Notice date" and b1.2 "Notice number"; each is the
						// parent of exactly one column, reached through that column's BandName
						// (Col4 and Col5).
						BandName = "b1.1",Caption = @"Дата сообщения",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b1.2",Caption = @"Номер сообщения",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					}
				}
			});
			// Band b2, "Document confirming permanent location (residence) in a foreign state",
			// holds the document's date, number and country code as children, filled by columns
			// 050 to 070 (Col6 to Col8).
			dataGrid.Bands.Add
			(
				new B2GridBand
				{
					BandName = "b2",Caption = @"Документ, подтверждающий постоянное местонахождение (резидентство) в иностранном государстве",Visible = true,
					Align = CellAlignmentEnum.Center,RowCount =3,
					Childs = new List<B2GridBand>
					{
						new B2GridBand
						{
							// Leaf bands b2.1 to b2.3. The last, "Country code", hosts Col8, which
							// uses DictKey "d04", the same key given to every other country-code
							// column in this grid.
							BandName = "b2.1",Caption = @"Дата документа",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						},
						new B2GridBand
						{
							BandName = "b2.2",Caption = @"Номер документа",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						},
						new B2GridBand
						{
							BandName = "b2.3",Caption = @"Код страны",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						}
					}
				}
			);
			// Band b3, "Information on the legal entity or foreign structure without forming a
			// legal entity", has seven children, one per column 080 to 140 (Col9 to Col15). They
			// are name, registration country, Russian INN and KPP, foreign taxpayer code or SWIFT
			// code, foreign address and phone.
			dataGrid.Bands.Add
			(
				new B2GridBand
				{
					BandName = "b3",Caption = @"Сведения о юридическом лице или иностранной структуре без образования юридического лица",Visible = true,
					Align = CellAlignmentEnum.Center,RowCount =3,
					Childs = new List<B2GridBand>
					{
						new B2GridBand
						{
							// The names b3.1 to b3.7 are matched literally by the BandName of Col9
							// to Col15. Renaming a band here without changing its column leaves
							// that column pointing at a band name that no longer exists.
							BandName = "b3.1",Caption = @"Наименование",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						},
						new B2GridBand
						{
							BandName = "b3.2",Caption = @"Код страны регистрации (инкорпорации)",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						},
						new B2GridBand
						{
							BandName = "b3.3",Caption = @"ИНН организации в Российской Федерации",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						},
						new B2GridBand
						{
							BandName = "b3.4",Caption = @"КПП организации в Российской Федерации",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						},
						new B2GridBand
						{
							BandName = "b3.5",Caption = @"Код налогоплательщика в стране регистрации (инкорпорации) / СВИФТ код",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						},
						new B2GridBand
						{
							BandName = "b3.6",Caption = @"Адрес за пределами Российской Федерации",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						},
						new B2GridBand
						{
							BandName = "b3.7",Caption = @"Номер контактного телефона",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
						}
					}
				}
			);
			// Band b4, "Information on the individual", is the deepest branch. It has twelve named
			// children, two of which (b4.10 identity document and b4.11 foreign address) have
			// children of their own, plus a last child b0 "Invisible columns" for service fields.
			// Band b0 takes its Visible value from B2LocalContext.IsVisibleAll and has RowCount 1.
			dataGrid.Bands.Add(new B2GridBand
			{
				BandName = "b4",Caption = @"Сведения о физическом лице",Visible = true,Align = CellAlignmentEnum.Center,RowCount =3,
				Childs = new List<B2GridBand>
				{
					new B2GridBand
					{
						// b4.1 to b4.3 are surname, first name and patronymic, fed by Col16 to
						// Col18. b4.4 "Sex" feeds Col19, which uses DictKey "dict_pol", and b4.5
						// "Date of birth" feeds the date column Col20.
						BandName = "b4.1",Caption = @"Фамилия",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b4.2",Caption = @"Имя",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b4.3",Caption = @"Отчество",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b4.4",Caption = @"Пол",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b4.5",Caption = @"Дата рождения",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b4.6",Caption = @"Гражданство (код страны)",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b4.7",Caption = @"Место рождения",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b4.8",Caption = @"Код налогоплательщика в иностранном государстве",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b4.9",Caption = @"ИНН",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b4.10",Caption = @"Сведения о документе, удостоверяющем личность",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2,
						Childs = new List<B2GridBand>
						{
							new B2GridBand
							{
								// Third level under b4.10 "Identity document details": the
								// document type code (Col25, DictKey "d_vd"), the series and
								// number (Col26) and the issue date (Col27).
								BandName = "b4.10.1",Caption = @"Код вида документа",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
							},
							new B2GridBand
							{
								BandName = "b4.10.2",Caption = @"Серия и номер документа",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
							},
							new B2GridBand
							{
								BandName = "b4.10.3",Caption = @"Дата выдачи документа",Visible = true,Align = CellAlignmentEnum.Center
							}
						}
					},
					new B2GridBand
					{
						BandName = "b4.11",Caption = @"Адрес места жительства (места пребывания) за пределами Российской Федерации",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2,
						Childs = new List<B2GridBand>
						{
							new B2GridBand
							{
								// Third level under b4.11 "Residence address outside the Russian
								// Federation": the address text (Col28) and its country code
								// (Col29, DictKey "d04").
								BandName = "b4.11.1",Caption = @"Адрес",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
							},
							new B2GridBand
							{
								BandName = "b4.11.2",Caption = @"Код страны",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
							}
						}
					},
					new B2GridBand
					{
						BandName = "b4.12",Caption = @"Номер контактного телефона",Visible = true,Align = CellAlignmentEnum.Center,RowCount =2
					},
					new B2GridBand
					{
						BandName = "b0",Caption = @"Невидимые колонки",Visible = B2LocalContext.IsVisibleAll,Align = CellAlignmentEnum.Center,RowCount =1
					}
				}
			});
			// The base grid from CreateAllModel may already hold a RowNum column. The indexer
			// looks it up by field name, and the null check leaves a grid without that column
			// unchanged.
			B2BigGridBandColumn dgv_sirowNumCol = dataGrid["RowNum"]; 
			// The column is hidden rather than removed, so it stays in the grid and only drops out
			// of view.
			if (dgv_sirowNumCol != null) dgv_sirowNumCol.Visible = false;
			// Col1, code 001 "Unique number", is one of three columns (Col1 to Col3) with no
			// BandName. It therefore shows its own header from CaptionBand, with RowCount 3, the
			// same value the top-level bands use. It is a right-aligned string linked to DictKey
			// "dict_liz". Widths are given in twips, 1/1440 inch, so 2000 twips is about 1.39
			// inches before VideoConvert turns it into pixels.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"001",
					CaptionBand = @"Уникальный номер",
					FieldName = "Col1",
					IsUnbound = true,
					NumberColumns = 1,
					ColumnCode = 3101,
					RowCount = 3,
					Visible = true,
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					DictKey = "dict_liz",
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_5585,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col2, code 010 "Serial number of income", is also band-less with RowCount 3. Its
			// cell type is Double, it uses the string editor type and is right-aligned, and it has
			// no DictKey.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"010",
					CaptionBand = @"Порядковый номер доходa",
					FieldName = "Col2",
					IsUnbound = true,
					NumberColumns = 2,
					ColumnCode = 3102,
					RowCount = 3,
					Visible = true,
					Width = VideoConvert.ConvertTwipsToPixels(1300, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_5584,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.Double,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col3, code 020 "Person attribute code", is the last band-less column. It uses
			// RowCount 1 and takes its values through DictKey "dict_kpliz".
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"020",
					CaptionBand = @"Код признака лица",
					FieldName = "Col3",
					IsUnbound = true,
					NumberColumns = 3,
					ColumnCode = 3103,
					RowCount = 1,
					Visible = true,
					Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
					DictKey = "dict_kpliz",
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6773,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// From this column through Col30, each column sits under one leaf band through
			// BandName, has RowCount 1 and follows a fixed numbering. For column n, FieldName is
			// "Col"+n, NumberColumns is n and ColumnCode is 3100+n, and the caption is (n−1)×10
			// zero-padded to three digits. For example, Col4 gives caption 030 and code 3104. Date
			// columns such as this one pair CellTypeEnum.Date with the DateTime editor and centred
			// alignment.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"030",
					FieldName = "Col4",
					IsUnbound = true,
					NumberColumns = 4,
					ColumnCode = 3104,
					RowCount = 1,
					Visible = true,
					BandName = "b1.1",
					Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6774,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.DateTime
					}
				}
			);
			// Col5, the notice number under b1.2, is the only column in this grid given a
			// PatternName ("form_33"). This method only assigns the name. Apart from that, it is a
			// left-aligned free-text string.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"040",
					FieldName = "Col5",
					IsUnbound = true,
					NumberColumns = 5,
					ColumnCode = 3105,
					RowCount = 1,
					Visible = true,
					BandName = "b1.2",
					PatternName = "form_33",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6775,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col6, the residence document's date under b2.1, repeats Col4's date settings: Date
			// type, DateTime editor, centred, 1500 twips wide.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"050",
					FieldName = "Col6",
					IsUnbound = true,
					NumberColumns = 6,
					ColumnCode = 3106,
					RowCount = 1,
					Visible = true,
					BandName = "b2.1",
					Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6776,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.DateTime
					}
				}
			);
			// Col7, the document number under b2.2, is free text: left-aligned, string editor and
			// no dictionary key, at 2000 twips.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"060",
					FieldName = "Col7",
					IsUnbound = true,
					NumberColumns = 7,
					ColumnCode = 3107,
					RowCount = 1,
					Visible = true,
					BandName = "b2.2",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6777,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col8, the country code under b2.3, is narrow at 1000 twips (about 0.69 inch). Like
			// the other dictionary-bound codes except Col25, it is right-aligned.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"070",
					FieldName = "Col8",
					IsUnbound = true,
					NumberColumns = 8,
					ColumnCode = 3108,
					RowCount = 1,
					Visible = true,
					BandName = "b2.3",
					DictKey = "d04",
					Width = VideoConvert.ConvertTwipsToPixels(1000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6778,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col9, the organisation name under b3.1, is at 2500 twips the widest of the columns
			// whose Visible is fixed to true.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"080",
					FieldName = "Col9",
					IsUnbound = true,
					NumberColumns = 9,
					ColumnCode = 3109,
					RowCount = 1,
					Visible = true,
					BandName = "b3.1",
					Width = VideoConvert.ConvertTwipsToPixels(2500, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6779,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col10, the country of registration (incorporation) under b3.2, shares DictKey "d04"
			// with Col8, Col21 and Col29.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"090",
					FieldName = "Col10",
					IsUnbound = true,
					NumberColumns = 10,
					ColumnCode = 3110,
					RowCount = 1,
					Visible = true,
					BandName = "b3.2",
					DictKey = "d04",
					Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6780,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col11, the organisation's Russian INN under b3.3, is typed as a string. The digits
			// are therefore held as text rather than as a number, and leading zeros survive.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"100",
					FieldName = "Col11",
					IsUnbound = true,
					NumberColumns = 11,
					ColumnCode = 3111,
					RowCount = 1,
					Visible = true,
					BandName = "b3.3",
					Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6781,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col12, the Russian KPP under b3.4, has the same settings as Col11: string,
			// left-aligned, 1200 twips.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"110",
					FieldName = "Col12",
					IsUnbound = true,
					NumberColumns = 12,
					ColumnCode = 3112,
					RowCount = 1,
					Visible = true,
					BandName = "b3.4",
					Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6782,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col13 under b3.5 takes either the taxpayer code in the country of registration or a
			// SWIFT code in one string field. Nothing in this definition tells the two apart.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"120",
					FieldName = "Col13",
					IsUnbound = true,
					NumberColumns = 13,
					ColumnCode = 3113,
					RowCount = 1,
					Visible = true,
					BandName = "b3.5",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6783,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col14, the organisation's address outside Russia under b3.6, is 2200 twips wide.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"130",
					FieldName = "Col14",
					IsUnbound = true,
					NumberColumns = 14,
					ColumnCode = 3114,
					RowCount = 1,
					Visible = true,
					BandName = "b3.6",
					Width = VideoConvert.ConvertTwipsToPixels(2200, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6784,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col15, the organisation's contact phone under b3.7, is the last column of band b3.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"140",
					FieldName = "Col15",
					IsUnbound = true,
					NumberColumns = 15,
					ColumnCode = 3115,
					RowCount = 1,
					Visible = true,
					BandName = "b3.7",
					Width = VideoConvert.ConvertTwipsToPixels(1800, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6785,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col16 opens band b4. Col16 to Col18 (surname, first name, patronymic) have identical
			// settings apart from caption, field name, number, code and band.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"150",
					FieldName = "Col16",
					IsUnbound = true,
					NumberColumns = 16,
					ColumnCode = 3116,
					RowCount = 1,
					Visible = true,
					BandName = "b4.1",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6786,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col17, first name under b4.2, is a left-aligned string at 2000 twips.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"160",
					FieldName = "Col17",
					IsUnbound = true,
					NumberColumns = 17,
					ColumnCode = 3117,
					RowCount = 1,
					Visible = true,
					BandName = "b4.2",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6787,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col18, patronymic under b4.3, ends the name group.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"170",
					FieldName = "Col18",
					IsUnbound = true,
					NumberColumns = 18,
					ColumnCode = 3118,
					RowCount = 1,
					Visible = true,
					BandName = "b4.3",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6788,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col19 under b4.4 "Sex" is the narrowest column at 900 twips (0.625 inch) and takes
			// its values through DictKey "dict_pol".
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"180",
					FieldName = "Col19",
					IsUnbound = true,
					NumberColumns = 19,
					ColumnCode = 3119,
					RowCount = 1,
					Visible = true,
					BandName = "b4.4",
					DictKey = "dict_pol",
					Width = VideoConvert.ConvertTwipsToPixels(900, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6789,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col20, the date of birth under b4.5, is one of four date columns, together with
			// Col4, Col6 and Col27. All four pair CellTypeEnum.Date with the DateTime editor and
			// centred alignment.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"190",
					FieldName = "Col20",
					IsUnbound = true,
					NumberColumns = 20,
					ColumnCode = 3120,
					RowCount = 1,
					Visible = true,
					BandName = "b4.5",
					Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6790,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.DateTime
					}
				}
			);
			// Col21, the citizenship country code under b4.6, uses the shared "d04" dictionary.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"200",
					FieldName = "Col21",
					IsUnbound = true,
					NumberColumns = 21,
					ColumnCode = 3121,
					RowCount = 1,
					Visible = true,
					BandName = "b4.6",
					DictKey = "d04",
					Width = VideoConvert.ConvertTwipsToPixels(1200, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6791,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col22, the place of birth under b4.7, is free text with no dictionary.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"210",
					FieldName = "Col22",
					IsUnbound = true,
					NumberColumns = 22,
					ColumnCode = 3122,
					RowCount = 1,
					Visible = true,
					BandName = "b4.7",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6792,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col23, the taxpayer code in the foreign state under b4.8, is kept apart from the
			// Russian INN in Col24.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"220",
					FieldName = "Col23",
					IsUnbound = true,
					NumberColumns = 23,
					ColumnCode = 3123,
					RowCount = 1,
					Visible = true,
					BandName = "b4.8",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6793,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col24, the individual's INN under b4.9, is a left-aligned string, 1400 twips wide.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"230",
					FieldName = "Col24",
					IsUnbound = true,
					NumberColumns = 24,
					ColumnCode = 3124,
					RowCount = 1,
					Visible = true,
					BandName = "b4.9",
					Width = VideoConvert.ConvertTwipsToPixels(1400, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6794,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col25 under b4.10.1 sits on the third band level (b4, then b4.10, then b4.10.1). It
			// is the only dictionary-bound column aligned Center rather than Right, and it uses
			// DictKey "d_vd".
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"240",
					FieldName = "Col25",
					IsUnbound = true,
					NumberColumns = 25,
					ColumnCode = 3125,
					RowCount = 1,
					Visible = true,
					BandName = "b4.10.1",
					DictKey = "d_vd",
					Width = VideoConvert.ConvertTwipsToPixels(1000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6795,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col26 under b4.10.2 holds the identity document's series and number together in one
			// string.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"250",
					FieldName = "Col26",
					IsUnbound = true,
					NumberColumns = 26,
					ColumnCode = 3126,
					RowCount = 1,
					Visible = true,
					BandName = "b4.10.2",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6796,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col27, the document's issue date under b4.10.3, uses the same date settings as Col4,
			// Col6 and Col20.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"260",
					FieldName = "Col27",
					IsUnbound = true,
					NumberColumns = 27,
					ColumnCode = 3127,
					RowCount = 1,
					Visible = true,
					BandName = "b4.10.3",
					Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6797,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.DateTime
					}
				}
			);
			// Col28 under b4.11.1 holds the foreign residence address as text. Its country goes
			// separately in Col29.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"270",
					FieldName = "Col28",
					IsUnbound = true,
					NumberColumns = 28,
					ColumnCode = 3128,
					RowCount = 1,
					Visible = true,
					BandName = "b4.11.1",
					Width = VideoConvert.ConvertTwipsToPixels(2000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6798,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col29 under b4.11.2 is the last of the four columns bound to DictKey "d04".
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"280",
					FieldName = "Col29",
					IsUnbound = true,
					NumberColumns = 29,
					ColumnCode = 3129,
					RowCount = 1,
					Visible = true,
					BandName = "b4.11.2",
					DictKey = "d04",
					Width = VideoConvert.ConvertTwipsToPixels(1000, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6799,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col30, the individual's phone under b4.12, is the last column with Visible fixed to
			// true. It is also the last whose caption follows the (n−1)×10 numbering.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"290",
					FieldName = "Col30",
					IsUnbound = true,
					NumberColumns = 30,
					ColumnCode = 3130,
					RowCount = 1,
					Visible = true,
					BandName = "b4.12",
					Width = VideoConvert.ConvertTwipsToPixels(1500, MeasureDirection.Horizontal),
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_6800,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col31 to Col35 are service columns in band b0. Their Visible value, like the band's,
			// is read from B2LocalContext.IsVisibleAll at the moment this method runs, so a later
			// change to that flag does not reach a grid already built. Their captions are fixed
			// 12-digit codes, CaptionBand is empty and FieldDictName is Fld_BDFieldDict_Id_0, and
			// each is 2700 twips wide.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"030000100041",
					CaptionBand = @"",
					FieldName = "Col31",
					IsUnbound = true,
					NumberColumns = 31,
					ColumnCode = 3131,
					RowCount = 1,
					Visible = B2LocalContext.IsVisibleAll,
					Width = VideoConvert.ConvertTwipsToPixels(2700, MeasureDirection.Horizontal),
					BandName = "b0",
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_0,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col32 repeats Col31's settings apart from caption, field name, number and code.
			// Across Col31 to Col35, the captions differ only in their last two digits, 41 to 45.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"030000100042",
					CaptionBand = @"",
					FieldName = "Col32",
					IsUnbound = true,
					NumberColumns = 32,
					ColumnCode = 3132,
					RowCount = 1,
					Visible = B2LocalContext.IsVisibleAll,
					Width = VideoConvert.ConvertTwipsToPixels(2700, MeasureDirection.Horizontal),
					BandName = "b0",
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_0,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col33 keeps the same pattern: FieldName Col33, NumberColumns 33, ColumnCode 3133.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"030000100043",
					CaptionBand = @"",
					FieldName = "Col33",
					IsUnbound = true,
					NumberColumns = 33,
					ColumnCode = 3133,
					RowCount = 1,
					Visible = B2LocalContext.IsVisibleAll,
					Width = VideoConvert.ConvertTwipsToPixels(2700, MeasureDirection.Horizontal),
					BandName = "b0",
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_0,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col34 keeps the same pattern with code 3134 and the same visibility flag.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"030000100044",
					CaptionBand = @"",
					FieldName = "Col34",
					IsUnbound = true,
					NumberColumns = 34,
					ColumnCode = 3134,
					RowCount = 1,
					Visible = B2LocalContext.IsVisibleAll,
					Width = VideoConvert.ConvertTwipsToPixels(2700, MeasureDirection.Horizontal),
					BandName = "b0",
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_0,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Col35 is the last column added. Its NumberColumns of 35 matches the count of
			// BandColumns.Add calls in this method.
			dataGrid.BandColumns.Add
			(
				new B2BigGridBandColumn
				{
					Caption = @"030000100045",
					CaptionBand = @"",
					FieldName = "Col35",
					IsUnbound = true,
					NumberColumns = 35,
					ColumnCode = 3135,
					RowCount = 1,
					Visible = B2LocalContext.IsVisibleAll,
					Width = VideoConvert.ConvertTwipsToPixels(2700, MeasureDirection.Horizontal),
					BandName = "b0",
					FieldDictName = BDFieldDict.Fld_BDFieldDict_Id_0,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.String
					}
				}
			);
			// Returns the object CreateAllModel produced, not a new one. The bands and columns
			// reach it only through the grid control taken from its Controls.
			return addModel;
		}
	}
}
