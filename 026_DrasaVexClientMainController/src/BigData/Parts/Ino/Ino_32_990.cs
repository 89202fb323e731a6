/*
 * Builds the model for one BigData part, the income and tax calculation sheet.
 * AllModel.CreateAllModel produces the base part, and the grid control found inside it is then
 * reshaped. The grid's RowNum column is hidden if present, and column definitions are appended one
 * by one, so the order of the Add calls is the order of grid.BandColumns. Each column ties a
 * caption code to an unbound field ColN and a column code of 3200 plus N, with a cell type, an
 * alignment and an editor, and optionally a dictionary key or a BDFieldDict field.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Parts.Ino
{
	using System;
	using System.Linq;
	using System.Drawing;

	using ViewModel.Enums;

	using ViewModel.BigData;
	using ViewModel.AllProperties;
	using ViewModel.Interfaces;
	using ViewModel.Constants;
	using ViewModel.Utils;

	using DrasaVex.Core;





	/// <summary>Класс создания BigData части</summary>
	public class Ino_32_990
	{
		///<summary>Модель Файла</summary>
		public static B2ReportBigPart CreateModel(string partCode, string partName, string partHint, StandardReport.ReportParams rp)
		{
            // This heading text goes to CreateAllModel together with the part code, name, hint and
            // report parameters, and it is the only per-part text passed in that call.
            const string KDInterface = "3.2. Сведения о доходах и расчет суммы налога.";
            // ColorTranslator.FromWin32 reads the integer as a Win32 COLORREF, with red in the low
            // byte and blue in the third byte. The resulting color and the Left alignment are
            // handed to CreateAllModel as settings of the base part.
            B2ReportBigPart part = AllModel.CreateAllModel(partCode, partName, partHint, rp, KDInterface, System.Drawing.ColorTranslator.FromWin32(13420746), CellAlignmentEnum.Left);
            //
            // B2BigGrid
            //
            var grid = part.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid) as B2BigGrid;
			//
			// B2BigGridBandColumn

		    var col = grid["RowNum"];
            // The check covers a null result from the lookup by field name, so a base grid without
            // a RowNum column passes through unchanged instead of failing on the assignment.
            if (col != null)
		    {
		        // Only visibility changes here: the column stays in the collection under its field
		        // name, so code that looks up RowNum by name still finds it.
		        col.Visible = false;
		    }


		    // For every column in this list, FieldName is "Col" plus NumberColumns and ColumnCode
		    // is 3200 plus NumberColumns; here N is 1, giving Col1 and 3201. Every N below is
		    // distinct, so a new column needs an unused N with all three values kept in step.
		    grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "001",
				CaptionBand = "Уникальный номер",
				FieldName = "Col1",
				IsUnbound = true,
				NumberColumns = 1,
				ColumnCode = 3201,
				RowCount = 3,
				Visible = true,
				Width = 2000.ConvertTwipsToPixels(),
				DictKey = "dict_liz",
				FieldDictName = BDFieldDict.Field123,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// Only the first two columns set RowCount to 3, and every later column uses 1.
			// FieldDictName values do not follow N either: Col1 maps to Field123 while Col2 maps
			// to Field122.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "010",
				CaptionBand = "Порядковый номер доходa",
				FieldName = "Col2",
				IsUnbound = true,
				NumberColumns = 2,
				ColumnCode = 3202,
				RowCount = 3,
				Visible = true,
				Width = 1300.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field122,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Double,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// Col29 and Col30 are added between Col2 and Col3, so the list follows the caption
			// codes in ascending order (010, 014, 016, 020) rather than the field numbers. A new
			// column's position is therefore picked by its caption, not by its N.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "014",
				CaptionBand = "Признак наличия ведомости банк. контроля",
				FieldName = "Col29",
				IsUnbound = true,
				NumberColumns = 29,
				ColumnCode = 3229,
				RowCount = 1,
				Visible = true,
				Width = 900.ConvertTwipsToPixels(),
				DictKey = "dict_da_net",
				FieldDictName = BDFieldDict.Field171,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// Only this column sets PatternName, here "form_32". It has no DictKey, so unlike 014
			// before it, its value is not linked to a dictionary.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "016",
				CaptionBand = "Номер ведомости банковского контроля",
				FieldName = "Col30",
				IsUnbound = true,
				NumberColumns = 30,
				ColumnCode = 3230,
				RowCount = 1,
				Visible = true,
				Width = 2100.ConvertTwipsToPixels(),
				PatternName = "form_32",
				FieldDictName = BDFieldDict.Field172,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// Code columns pair a DictKey with a String cell and no special editor. The key is a
			// plain string literal, so a misspelled key is not caught at compile time.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "020",
				CaptionBand = "Код дохода",
				FieldName = "Col3",
				IsUnbound = true,
				NumberColumns = 3,
				ColumnCode = 3203,
				RowCount = 1,
				Visible = true,
				Width = 950.ConvertTwipsToPixels(),
				DictKey = "dict_kvdox",
				FieldDictName = BDFieldDict.Field124,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// Widths are written in twips, where 1440 twips make one inch, and each is passed
			// through ConvertTwipsToPixels. This 2200-twip column is about 1.53 inches wide, the
			// widest so far.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "030",
				CaptionBand = "Символ дохода",
				FieldName = "Col4",
				IsUnbound = true,
				NumberColumns = 4,
				ColumnCode = 3204,
				RowCount = 1,
				Visible = true,
				Width = 2200.ConvertTwipsToPixels(),
				DictKey = "dict_NVD",
				FieldDictName = BDFieldDict.Field125,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// Amount columns 040, 090, 100, 120 and 121 use CellTypeEnum.Decimal, while 010, 130
			// and 140 use Double. Changing a column's type changes which numeric cell kind the
			// grid gets for it.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "040",
				CaptionBand = "Сумма дохода в валюте выплаты",
				FieldName = "Col5",
				IsUnbound = true,
				NumberColumns = 5,
				ColumnCode = 3205,
				RowCount = 1,
				Visible = true,
				Width = 1700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field126,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Decimal,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// The currency code is kept as a String cell rather than a number and is linked to the
			// currency_dig dictionary key.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "050",
				CaptionBand = "Код валюты выплаты дохода",
				FieldName = "Col6",
				IsUnbound = true,
				NumberColumns = 6,
				ColumnCode = 3206,
				RowCount = 1,
				Visible = true,
				Width = 900.ConvertTwipsToPixels(),
				DictKey = "currency_dig",
				FieldDictName = BDFieldDict.Field127,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// The date columns 060, 080 and 110 combine CellTypeEnum.Date with the DateTime editor
			// and Right alignment. Every other column is centered or left-aligned.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "060",
				CaptionBand = "Дата выплаты дохода",
				FieldName = "Col7",
				IsUnbound = true,
				NumberColumns = 7,
				ColumnCode = 3207,
				RowCount = 1,
				Visible = true,
				Width = 1500.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field128,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Date,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Right,
					EditorTypeEnum = CellEditorTypeEnum.DateTime
				}
			});
			// This is the only Integer-typed column in the list; the other numeric columns use
			// Decimal or Double.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "070",
				CaptionBand = "Ставка налога, в %",
				FieldName = "Col8",
				IsUnbound = true,
				NumberColumns = 8,
				ColumnCode = 3208,
				RowCount = 1,
				Visible = true,
				Width = 800.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field129,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Integer,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// This second date column is set up like 060 apart from its caption, field, code and
			// dictionary field.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "080",
				CaptionBand = "Дата исчисления (удержания) налога",
				FieldName = "Col9",
				IsUnbound = true,
				NumberColumns = 9,
				ColumnCode = 3209,
				RowCount = 1,
				Visible = true,
				Width = 1500.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field130,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Date,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Right,
					EditorTypeEnum = CellEditorTypeEnum.DateTime
				}
			});
			// This column is Decimal and editable with no background marker. Column 100, which
			// follows, has the same type but also carries BColor Calculated.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "090",
				CaptionBand = "Сумма налога, удержанная у источника выплаты дохода между датами исполнения первой и второй частей РЕПО",
				FieldName = "Col10",
				IsUnbound = true,
				NumberColumns = 10,
				ColumnCode = 3210,
				RowCount = 1,
				Visible = true,
				Width = 1800.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field131,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Decimal,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// BColor Calculated gives the cell the calculated background while IsReadOnly stays
			// false, so the value can still be typed over. Columns 130, 140 and the * flag column
			// use the same pairing.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "100",
				CaptionBand = "Сумма налога в валюте выплаты дохода",
				FieldName = "Col11",
				IsUnbound = true,
				NumberColumns = 11,
				ColumnCode = 3211,
				RowCount = 1,
				Visible = true,
				Width = 1700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field132,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Decimal,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None,
                    BColor = B2Color.Calculated
				}
			});
            // Hint strings use RTF control words: \\par in the C# literal becomes \par, a
            // paragraph break, and \b ... \b0 switches bold on and off. The doubled backslash is
            // needed in a regular string literal, because a single one would be read as a C#
            // escape.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
				Caption = "110",
				CaptionBand = "Срок уплаты налога в бюджет",
                Hint = "Сроком уплаты по стр.110 является 28 число следующего за отчетным периодом месяца.\\parСледует учитывать, что срок уплаты переносится с учетом выходных и праздничных дней.\\parВ 2024 году в соответствии с Постановлением РФ от 10 августа 2023 г. N 1314 переносятся следующие выходные дни:\\par с субботы 6 января на пятницу 10 мая;\\par с воскресенья 7 января на вторник 31 декабря;\\par с субботы 27 апреля на понедельник 29 апреля;\\par с субботы 2 ноября на вторник 30 апреля;\\par с субботы 28 декабря на понедельник 30 декабря.\\par\\parТаким образом, нерабочими днями будут:\\par – с 30 декабря 2023 года по 8 января 2024 года.\\par - с 23 по 25 февраля,\\par - с 8 по 10 марта,\\par - \\bс 28 апреля по 1 мая\\b0,\\par - с 9 по 12 мая,\\par - 12 июня,\\par - с 3 по 4 ноября,\\par - с 29 по 31 декабря.",
                FieldName = "Col12",
				IsUnbound = true,
				NumberColumns = 12,
				ColumnCode = 3212,
				RowCount = 1,
				Visible = true,
				Width = 1500.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field133,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Date,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Right,
					EditorTypeEnum = CellEditorTypeEnum.DateTime
				}
            });
            // Long explanations go into Hint while CaptionBand stays a short header, and this Hint
            // uses the same RTF control words as the one above. The blank line before FieldName
            // has no effect on the initializer.
            grid.BandColumns.Add(new B2BigGridBandColumn()
            {
				Caption = "120",
				CaptionBand = "Официальный курс рубля на дату выплаты дохода",
				Hint = "По строке 120 указывается официальный курс иностранной валюты к рублю ЦБ РФ на дату выплаты дохода, если такой доход был выплачен в иностранной валюте.\\par\\b С 2025 года также действует следующее дополнение:\\b0\\parВ случае если курс рубля установлен ЦБ РФ для 100, 1000 или 10000 единиц иностранной валюты, то по строке 120 отражается курс рубля в пересчете на единицу иностранной валюты, округленный до четырех знаков после запятой.",

                FieldName = "Col13",
				IsUnbound = true,
				NumberColumns = 13,
				ColumnCode = 3213,
				RowCount = 1,
				Visible = true,
				Width = 1500.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field134,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Decimal,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
            });
			// Inside this Hint, \" puts a literal double quote into the string, so the text
			// contains "100" in quotes. Without the backslash the literal would end early.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "121",
				CaptionBand = "Количество единиц валюты за 1 руб. (с 2025 не заполняется)",
				Hint = "Указывается в случае, если официальный курс валюты к рублю установлен \\b не в соотношении 1:1 \\b0 , например, 100 Японских иен за 1 рубль. В этом случае следует указать \"100\".\\parПоле предназначено для расчета, не печатается и не выгружается в xml-файл.\\par\\b С 2025 г. не заполняется\\b0",
				FieldName = "Col14",
				IsUnbound = true,
				NumberColumns = 14,
				ColumnCode = 3214,
				RowCount = 1,
				Visible = true,
				Width = 1200.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field135,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Decimal,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// Col31 sits between Col14 and Col16 because its caption is 130, yet it still follows
			// the 3200 plus N rule with code 3231. It is Double with the Calculated background.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "130",
				CaptionBand = "Сумма дохода (в рублях)",
				FieldName = "Col31",
				IsUnbound = true,
				NumberColumns = 31,
				ColumnCode = 3231,
				RowCount = 1,
				Visible = true,
				Width = 1700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field173,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Double,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None,
					BColor = B2Color.Calculated,
				}
			});
			// The two ruble sums, 130 and 140, both use Double and the Calculated background, and
			// both stay editable.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "140",
				CaptionBand = "Сумма налога (в рублях)",
				FieldName = "Col16",
				IsUnbound = true,
				NumberColumns = 16,
				ColumnCode = 3216,
				RowCount = 1,
				Visible = true,
				Width = 1700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field137,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.Double,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None,
					BColor = B2Color.Calculated
				}
			});
			// This is another dictionary-linked code column, keyed by dict_kfpd, with a String
			// cell and centered text.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "150",
				CaptionBand = "Код фактического права на доход",
				FieldName = "Col17",
				IsUnbound = true,
				NumberColumns = 17,
				ColumnCode = 3217,
				RowCount = 1,
				Visible = true,
				Width = 1200.ConvertTwipsToPixels(),
				DictKey = "dict_kfpd",
				FieldDictName = BDFieldDict.Field138,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Center,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// MaxMemoLength 500 is set only on 160 and 170, the two long free-text columns, which
			// are also left-aligned and 2700 twips wide (1.875 inches). The other columns leave it
			// unset.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "160",
				CaptionBand = "Основание применения пониженной ставки налога или освобождения от исчисления и удержания налога",
				FieldName = "Col18",
				IsUnbound = true,
				NumberColumns = 18,
				ColumnCode = 3218,
				RowCount = 1,
				Visible = true,
                MaxMemoLength = 500,
				Width = 2700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field139,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// The settings match 160 exactly apart from caption, field, code and dictionary field.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "170",
				CaptionBand = "Наименование организации, выпустившей ценную бумагу, цифровой финансовый актив",
				FieldName = "Col19",
				IsUnbound = true,
				NumberColumns = 19,
				ColumnCode = 3219,
				RowCount = 1,
				Visible = true,
                MaxMemoLength = 500,
				Width = 2700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field140,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// This column is a String cell, left-aligned, with no DictKey and no MaxMemoLength set
			// here.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "180",
				CaptionBand = "ИНН организации",
				FieldName = "Col20",
				IsUnbound = true,
				NumberColumns = 20,
				ColumnCode = 3220,
				RowCount = 1,
				Visible = true,
				Width = 1700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field141,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// Col32 follows Col20 because its caption, 190, comes next, even though 32 is the
			// highest N in the list.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "190",
				CaptionBand = "Регистрационный номер ценной бумаги/ номер решения о выпуске цифрового финансового актива",
				FieldName = "Col32",
				IsUnbound = true,
				NumberColumns = 32,
				ColumnCode = 3232,
				RowCount = 1,
				Visible = true,
				Width = 1900.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.Field174,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// The * column has FieldDictName None, so unlike the numbered columns it is not mapped
			// to a BDFieldDict field. Its CaptionBand lists the values 1 to 4, and it has the
			// Calculated background while staying editable.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "*",
				CaptionBand = "*флаг для Р.1 (стр.110 по сроку уплаты): 1-1-й срок, 2-2-й срок, 3-3-й срок, 4-неизвестно",
				FieldName = "Col22",
				IsUnbound = true,
				NumberColumns = 22,
				ColumnCode = 3222,
				RowCount = 1,
				Visible = true,
				Width = 1200.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.None,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None,
					BColor = B2Color.Calculated
				}
			});
			// Col23 to Col28 share every setting except caption, field and code. Visible is read
			// from B2LocalContext.IsVisibleAll once, when the column object is built, so changing
			// that flag afterwards does not show or hide the columns of a part already created
			// here.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "020002200021",
				CaptionBand = "Невидимая колонка",
				FieldName = "Col23",
				IsUnbound = true,
				NumberColumns = 23,
				ColumnCode = 3223,
				RowCount = 1,
				Visible = B2LocalContext.IsVisibleAll,
				Width = 2700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.None,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// The captions of this group are twelve-digit strings that differ only in their last
			// two digits, running 21 to 26 across Col23 to Col28.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "020002200022",
				CaptionBand = "Невидимая колонка",
				FieldName = "Col24",
				IsUnbound = true,
				NumberColumns = 24,
				ColumnCode = 3224,
				RowCount = 1,
				Visible = B2LocalContext.IsVisibleAll,
				Width = 2700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.None,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// This is the third column of the flag-controlled group: N is 25, giving field Col25
			// and code 3225.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "020002200023",
				CaptionBand = "Невидимая колонка",
				FieldName = "Col25",
				IsUnbound = true,
				NumberColumns = 25,
				ColumnCode = 3225,
				RowCount = 1,
				Visible = B2LocalContext.IsVisibleAll,
				Width = 2700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.None,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// This is the fourth column of the same group (Col26, code 3226), with identical
			// width, type and alignment.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "020002200024",
				CaptionBand = "Невидимая колонка",
				FieldName = "Col26",
				IsUnbound = true,
				NumberColumns = 26,
				ColumnCode = 3226,
				RowCount = 1,
				Visible = B2LocalContext.IsVisibleAll,
				Width = 2700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.None,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// This is the fifth column of the group (Col27, code 3227), which also has
			// FieldDictName None.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "020002200025",
				CaptionBand = "Невидимая колонка",
				FieldName = "Col27",
				IsUnbound = true,
				NumberColumns = 27,
				ColumnCode = 3227,
				RowCount = 1,
				Visible = B2LocalContext.IsVisibleAll,
				Width = 2700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.None,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// This is the last column added to the grid (Col28, code 3228), with its visibility
			// again taken from IsVisibleAll at creation time.
			grid.BandColumns.Add(new B2BigGridBandColumn()
			{
				Caption = "020002200026",
				CaptionBand = "Невидимая колонка",
				FieldName = "Col28",
				IsUnbound = true,
				NumberColumns = 28,
				ColumnCode = 3228,
				RowCount = 1,
				Visible = B2LocalContext.IsVisibleAll,
				Width = 2700.ConvertTwipsToPixels(),
				FieldDictName = BDFieldDict.None,
				Properties = new B2BigColProperties()
				{
					Type = CellTypeEnum.String,
					IsReadOnly = false,
					Alignment = CellAlignmentEnum.Left,
					EditorTypeEnum = CellEditorTypeEnum.None
				}
			});
			// The grid was taken from part.Controls as a reference, so the columns added above are
			// already part of the returned model and no copy is made.
			return part;
		}
	}
}
