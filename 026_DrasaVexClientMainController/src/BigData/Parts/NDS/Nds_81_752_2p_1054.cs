/*
 * Builds the screen model for the first part of the purchase ledger section of a VAT return, as a
 * grid of columns keyed to the form's line codes. CreateModel gets a base model from
 * AllModel.CreateAllModel, finds its big data grid control and appends one band column per form
 * field in display order. When the report is a primary return (correction number zero), it also
 * adds a note saying that this section is not exported for it. The class keeps no state, so each
 * call builds a fresh model from its arguments.
 */
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using System.Collections.Generic;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.NDS
{
	/// <summary>
	/// Книга покупок. Часть первая
	/// </summary>
    public class Nds_81_752_2p_1054
    {
		/// <summary>
		/// Returns the model from AllModel.CreateAllModel with its big data grid filled with
		/// nineteen band columns, Col1 through Col20 without Col16. The part code, name and hint
		/// are passed through unchanged, and rp is used both for the correction check and by
		/// CreateAllModel.
		/// </summary>
		public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
		{
		    // Starts empty, so any correction number other than zero gives CreateAllModel an empty
		    // note.
		    var note = "";
		    // A correction number of zero means a primary return; only then does the note warn
		    // that the section is filled in corrected returns alone and is not uploaded for a
		    // primary one.
		    if (rp.CorrectionNumber == 0)
		        note = "Данный раздел предназначен для заполнения только в уточненной декларации." + System.Environment.NewLine +
		               "Выгрузка раздела для первичной декларации не производится в соответствии с утвержденным ФНС форматом.";
            
			// The base model must already hold a control of type BigDataGrid, because every step
			// below adds columns to it.
			var model = AllModel.CreateAllModel(partCode, partName, partHint, rp, note);

			// FirstOrDefault returns null when no BigDataGrid control exists, and the first Add
			// call below would then throw; the explicit cast also throws if that control is not a
			// B2BigGrid.
			var bigGrid  = (B2BigGrid) model.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

			// Columns are added in the order the grid shows them. Each FieldName ColN matches
			// NumberColumns N and the Group5_RawN dictionary field, so adding a column means
			// keeping all three in step. This record-number column is the only one with RowCount
			// 5.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "008",
					CaptionBand = "Порядковый номер записи",
					FieldName = "Col1",
					IsUnbound = true,
					NumberColumns = 1,
					ColumnCode = 8124, //008
					RowCount = 5,
					Visible = true,
					Width = 100,
					FieldDictName= BDFieldDict.Group5_Raw1,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			// Uses ColumnCodeCount plus SubColumnCode rather than a single ColumnCode, so the one
			// cell is tied to two codes. The cell is read-only, and its values come from the
			// VidOper dictionary, which permits more than one selection.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "010",
					CaptionBand="Код вида операции",
					FieldName = "Col2",
					IsUnbound = true,
					NumberColumns = 2,
					ColumnCodeCount =  8100, //010
					SubColumnCode= new List<int>(){8101}, //010_16-17
					RowCount = 1,
					Visible = true,
					Width = 200,
					DictKey = Dictionary.VidOper.ToString(),
					DialogKey = Dictionary.VidOper.ToString(),
					IsMutliSelectDict = true,
					FieldDictName= BDFieldDict.Group5_Raw2,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = true,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			// A plain editable text column bound to a single code, the same pattern used for the
			// seller invoice numbers and correction numbers that follow.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "020",
					CaptionBand = "Номер счета-фактуры продавца",
					FieldName = "Col3",
					IsUnbound = true,
					NumberColumns = 3,
					ColumnCode = 8102, //020
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw3,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			// Date columns such as this one use CellTypeEnum.Date, centre alignment and the
			// DateTime editor, while number columns use String with a Spin editor.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "030",
					CaptionBand = "Дата счета-фактуры продавца",
					FieldName = "Col4",
					IsUnbound = true,
					NumberColumns = 4,
					ColumnCode = 8103, //030
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw4,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.DateTime
					}
				});

			// Paired with the next column: 040 holds the correction number of the seller invoice
			// and 050 holds its date.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "040",
					CaptionBand = "Номер исправления счета-фактуры продавца",
					FieldName = "Col5",
					IsUnbound = true,
					NumberColumns = 5,
					ColumnCode = 8104, //040
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw5,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			// Date half of the 040/050 pair, set up the same way as the 030 date column.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "050",
					CaptionBand = "Дата исправления счета-фактуры продавца",
					FieldName = "Col6",
					IsUnbound = true,
					NumberColumns = 6,
					ColumnCode = 8105, //050
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw6,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.DateTime
					}
				});

			// Begins the adjustment invoice fields: 060 and 070 give the adjustment invoice's
			// number and date, and 080 and 090 give its correction number and date.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "060",
					CaptionBand = "Номер корректировочного счета-фактуры продавца",
					FieldName = "Col7",
					IsUnbound = true,
					NumberColumns = 7,
					ColumnCode = 8106, //060
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw7,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			// Date of the adjustment invoice, using the same date cell settings as 030 and 050.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "070",
					CaptionBand = "Дата корректировочного счета-фактуры продавца",
					FieldName = "Col8",
					IsUnbound = true,
					NumberColumns = 8,
					ColumnCode = 8107, //070
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw8,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.DateTime
					}
				});

			// Correction number of the adjustment invoice, an editable text cell like 040.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "080",
					CaptionBand = "Номер исправления корректировочного счета-фактуры продавца",
					FieldName = "Col9",
					IsUnbound = true,
					NumberColumns = 9,
					ColumnCode = 8108, //080
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw9,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			// Last of the invoice date fields, with the same Date type and DateTime editor as the
			// others.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "090",
					CaptionBand = "Дата исправления корректировочного счета-фактуры продавца",
					FieldName = "Col10",
					IsUnbound = true,
					NumberColumns = 10,
					ColumnCode = 8109, //090
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw10,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.Date,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Center,
						EditorTypeEnum = CellEditorTypeEnum.DateTime
					}
				});

			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "100, 110",
					CaptionBand = "Документ, подтверждающий оплату налога",
					FieldName = "Col11",
					IsUnbound = true,
					NumberColumns = 11,
					ColumnCodeCount = 8110,  //100
					SubColumnCode= new List<int>(){8111,  //100_16-17
											8112}, //110
					RowCount = 1,
					Visible = true,
					Width = 200,
					DialogKey = "100110",
					FieldDictName= BDFieldDict.Group5_Raw11,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = true,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Dialog
					}
				});

			// Another dialog-edited composite cell, opened with key "120". It has RowCount 3,
			// while other dialog columns use 1.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "120",
					CaptionBand = "Дата принятия на учет товаров (работ, услуг), имущественных прав",
					FieldName = "Col12",
					IsUnbound = true,
					NumberColumns = 12,
					ColumnCodeCount = 8113,  //120
					SubColumnCode= new List<int>(){8114},  //120_16-17
					RowCount = 3,
					Visible = true,
					Width = 200,
					DialogKey = "120",
					FieldDictName= BDFieldDict.Group5_Raw12,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = true,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Dialog
					}
				});

			// The seller cell spans the 130 codes for parts 0-15 and 16-17 under one count code,
			// and is edited only through the "130" dialog.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "130",
					CaptionBand = "Продавец",
					FieldName = "Col13",
					IsUnbound = true,
					NumberColumns = 13,
					ColumnCodeCount = 8115,   //130
					SubColumnCode= new List<int>(){8116, //130_0-15
											8117}, //130_16-17
					RowCount = 1,
					Visible = true,
					Width = 200,
					DialogKey = "130",
					FieldDictName= BDFieldDict.Group5_Raw13,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = true,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Dialog
					}
				});

			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "140",
					CaptionBand = "ИНН посредника (комиссионера, агента, экспедитора, застройщика)",
					FieldName = "Col14",
					IsUnbound = true,
					NumberColumns = 14,
					ColumnCode = 8118, //140.1
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw14,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "140",
					CaptionBand = "КПП посредника (комиссионера, агента, экспедитора, застройщика)",
					FieldName = "Col15",
					IsUnbound = true,
					NumberColumns = 15,
					ColumnCode = 8119, //140.2
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw15,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});


			// Currency code as editable text. FieldName, NumberColumns and the dictionary field
			// all use 17 here, keeping the index rule given for the first column.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "160",
					CaptionBand = "Код валюты по ОКВ",
					FieldName = "Col17",
					IsUnbound = true,
					NumberColumns = 17,
					ColumnCode = 8121, //160
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw17,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			// Money columns use MoneyWithFraction with right alignment. This one holds the
			// purchase amount in the invoice currency, including tax.
			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "170",
					CaptionBand = "Стоимость покупок по счету-фактуре, разница стоимости по корректировочному счету-фактуре (включая налог), в валюте счета-фактуры",
					FieldName = "Col18",
					IsUnbound = true,
					NumberColumns = 18,
					ColumnCode = 8122, //170
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw18,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.MoneyWithFraction,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "180",
					CaptionBand = "Сумма налога по счету-фактуре, разница суммы налога по корректировочному счету-фактуре, принимаемая к вычету в рублях и копейках",
					FieldName = "Col19",
					IsUnbound = true,
					NumberColumns = 19,
					ColumnCode = 8123, //180
					RowCount = 1,
					Visible = true,
					Width = 200,
					FieldDictName= BDFieldDict.Group5_Raw19,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.MoneyWithFraction,
						IsReadOnly = false,
						Alignment = CellAlignmentEnum.Right,
						EditorTypeEnum = CellEditorTypeEnum.Spin
					}
				});

			bigGrid.BandColumns.Add(
				new B2BigGridBandColumn()
				{
					Caption = "200-230",
					CaptionBand = "Информация по прослеживаемости товаров",
					FieldName = "Col20",
					IsUnbound = true,
					NumberColumns = 20,
					ColumnCodeCount = 8127,  //200
					SubColumnCode= new List<int>(){8128, //210
											8129, //220
											8130, //230.1(230.2-не используется, но должен передаваться из Декларации в БД)
											8131}, //230.3
					RowCount = 1,
					Visible = true,
					Width = 200,
					DialogKey = "Trace",
					FieldDictName= BDFieldDict.Group5_Raw20,
					Properties = new B2BigColProperties
					{
						Type = CellTypeEnum.String,
						IsReadOnly = true,
						Alignment = CellAlignmentEnum.Left,
						EditorTypeEnum = CellEditorTypeEnum.Dialog
					}
				});

			// The grid is changed in place through the reference taken from model.Controls, so
			// returning model also returns the columns added above.
			return model;
		}
    }
}
