/*
 * Builds the grid model for subsection 3.4, which covers income and the tax computed under
 * paragraph 6.1 of article 105.3 of the Tax Code. CreateModel gets a base part from
 * AllModel.CreateAllModel and finds its BigDataGrid control. It hides the RowNum column if there
 * is one and then appends eleven unbound band columns. Each column links a form line code (001 to
 * 100) to a field name Col1..Col11, a column number 1..11, a column code 3401..3411 and a
 * BDFieldDict entry. The same part is then returned, with its grid changed in place.
 */
using System;
using System.Drawing;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Utils;

namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino
{
	/// <summary>
	/// BigData для подраздела 3.4 (доходы и налог согласно пункту 6.1 статьи 105.3 НК РФ).
	/// </summary>
	public class Ino_34_1078
	{
		/// <summary>
		/// Returns the finished part for the caller to show. partCode, partName, partHint and rp
		/// are passed unchanged to CreateAllModel, together with the title, a background colour and
		/// left alignment.
		/// </summary>
		public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, ReportParams rp)
		{
			// The full subsection title given to the base model. partName is passed to
			// CreateAllModel separately, so this title does not come from it.
			const string title = "Подраздел 3.4. Сведения о доходах и расчет суммы налога согласно пункту 6.1 статьи 105.3 Налогового кодекса Российской Федерации";
			// ColorTranslator.FromWin32 turns a Win32 colour integer into a Color. The base model
			// is built before any column is added, so its grid already exists when the code looks
			// it up.
			B2ReportBigPart part = AllModel.CreateAllModel(partCode, partName, partHint, rp, title, ColorTranslator.FromWin32(13420746), CellAlignmentEnum.Left);

			// Precondition: the base model must hold a control with Type BigDataGrid that is a
			// B2BigGrid. The direct cast throws InvalidCastException for any other type, and the
			// calls that follow need a non-null grid.
			var grid = (B2BigGrid) part.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);

			// The indexer looks up an existing column by field name. The null check below lets the
			// code work whether or not the base model created a RowNum column.
			var unbound = grid["RowNum"];
			// If a RowNum column exists it is only hidden, not removed, so other code that looks
			// it up still finds it.
			if (unbound != null)
				unbound.Visible = false;

			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "001",
				CaptionBand = "Уникальный номер",
				FieldName = "Col1",
				IsUnbound = true,
				NumberColumns = 1,
				ColumnCode = 3401,
				RowCount = 3,
				Visible = true,
				Width = (1300.ConvertTwipsToPixels()),
				DictKey = "dict_liz",
				FieldDictName = BDFieldDict.cr_iz_nalo_otch6,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.Masking
				}
			});

			// Income sequence number, an integer. Like the unique-number column, it uses RowCount
			// 3, while the columns from 020 to 080 use 1.
			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "010",
				CaptionBand = "Порядковый номер доходa",
				FieldName = "Col2",
				IsUnbound = true,
				NumberColumns = 2,
				ColumnCode = 3402,
				RowCount = 3,
				Visible = true,
				Width = (1200.ConvertTwipsToPixels()),
				FieldDictName = BDFieldDict.cf_na_4,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.Integer,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.Masking
				}
			});

			// Income code, taken from the dict_kvdox_34 dictionary through DictKey.
			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "020",
				CaptionBand = "Код дохода",
				FieldName = "Col3",
				IsUnbound = true,
				NumberColumns = 3,
				ColumnCode = 3403,
				RowCount = 1,
				Visible = true,
				Width = (950.ConvertTwipsToPixels()),
				DictKey = "dict_kvdox_34",
				FieldDictName = BDFieldDict.ck_na_34,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.Masking
				}
			});

			// Income amount in roubles, stored as Integer, so the cell holds whole numbers.
			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "030",
				CaptionBand = "Сумма дохода (в рублях)",
				FieldName = "Col4",
				IsUnbound = true,
				NumberColumns = 4,
				ColumnCode = 3404,
				RowCount = 1,
				Visible = true,
				Width = (1200.ConvertTwipsToPixels()),
				FieldDictName = BDFieldDict.cs_na_34,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.Integer,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.Masking
				}
			});

			// Payment date, edited with a DateTime editor and right-aligned. The Hint text tells
			// the user which date to enter.
			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "040",
				CaptionBand = "Дата выплаты дохода",
				FieldName = "Col5",
				IsUnbound = true,
				NumberColumns = 5,
				Hint = "По строке 040 \"Дата выплаты дохода\" указывается последний день календарного года, в котором совершена сделка.",
                ColumnCode = 3405,
				RowCount = 1,
				Visible = true,
				Width = (1500.ConvertTwipsToPixels()),
				FieldDictName = BDFieldDict.dpu_1078,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.Date,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Right,
					EditorTypeEnum = CellEditorTypeEnum.DateTime
				}
			});

			// Tax rate in percent. It is the only Double column, so fractional rates can be
			// entered.
			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "050",
				CaptionBand = "Ставка налога, в %",
				FieldName = "Col6",
				IsUnbound = true,
				NumberColumns = 6,
                ColumnCode = 3406,
				RowCount = 1,
				Visible = true,
				Width = (800.ConvertTwipsToPixels()),
				FieldDictName = BDFieldDict.cstv_na_34,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.Double,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.Masking
				}
			});

			// Tax amount. BColor marks it with the Calculated colour, but IsReadOnly is false, so
			// the user can still edit it.
			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "060",
				CaptionBand = "Сумма налога (в рублях)",
				FieldName = "Col7",
				IsUnbound = true,
				NumberColumns = 7,
                ColumnCode = 3407,
				RowCount = 1,
				Visible = true,
				Width = (1200.ConvertTwipsToPixels()),
				FieldDictName = BDFieldDict.csn_na_34,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.Integer,
					IsReadOnly = false,
					BColor = B2Color.Calculated,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.Masking
				}
			});

			// Tax due date, also a DateTime column, with a Hint that states the required date.
			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "070",
				CaptionBand = "Срок уплаты налога в бюджет",
				FieldName = "Col8",
				IsUnbound = true,
				NumberColumns = 8,
                ColumnCode = 3408,
				RowCount = 1,
				Hint = @"По строке 070 ""Срок уплаты налога в бюджет"" указывается дата предельного срока уплаты налога в бюджет Российской Федерации в соответствии с пунктом 6.1 статьи 105.3 Кодекса - 28 марта, года следующего за налоговым периодом.",
				Visible = true,
				Width = (1500.ConvertTwipsToPixels()),
				FieldDictName = BDFieldDict.dupn_1078,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.Date,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Right,
					EditorTypeEnum = CellEditorTypeEnum.DateTime
				}
			});

			// Grounds for a reduced rate or exemption. This is a left-aligned string column, and
			// MaxMemoLength is set to 500.
			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "080",
				CaptionBand = "Основание применения пониженной ставки налога или освобождения от исчисления и удержания налога",
				FieldName = "Col9",
				IsUnbound = true,
				NumberColumns = 9,
                ColumnCode = 3409,
				RowCount = 1,
				Visible = true,
				MaxMemoLength = 500,
				Width = (2700.ConvertTwipsToPixels()),
				FieldDictName = BDFieldDict.csso_34,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.Masking
				}
			});

			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "090",
				CaptionBand = "Уникальный номер (в отношении которого произведена корректировка)",
				FieldName = "Col10",
				IsUnbound = true,
				NumberColumns = 10,
                ColumnCode = 3410,
				RowCount = 3,
				Visible = true,
				Width = (1300.ConvertTwipsToPixels()),
                FieldDictName = BDFieldDict.cr_iz_6f,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.Masking
				}
			});

			// The last column, numbered 11. A new column would follow as Col12, number 12, code
			// 3412, if the pattern is kept.
			grid.BandColumns.Add(new B2BigGridBandColumn
			{
				Caption = "100",
				CaptionBand = "Порядковый номер доходa (в отношении которого произведена корректировка)",
				FieldName = "Col11",
				IsUnbound = true,
				NumberColumns = 11,
                ColumnCode = 3411,
				RowCount = 3,
				Visible = true,
				Width = (1200.ConvertTwipsToPixels()),
                FieldDictName = BDFieldDict.cf_3f,
				Properties = new B2BigColProperties
				{
					Type = CellTypeEnum.Integer,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.Masking
				}
			});

			// The columns were added through grid, which was taken from part.Controls, so the
			// returned part includes them.
			return part;
		}
	}
}
