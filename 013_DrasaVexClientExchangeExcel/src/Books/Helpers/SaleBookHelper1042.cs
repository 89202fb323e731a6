namespace DrasaVex.Client.Exchange.Excel.Books.Helpers
{
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using Common;

	/// <summary>
	/// Книга продаж
	/// </summary>
	[Export(ExpBooks.imp_Book, typeof(IBookHelper))]
	[ExportMetadata(ExpBooks.md_FormatUid, "1042_2025")]
	[ExportMetadata(ExpBooks.md_BookUid, ExpBooks.SaleBook_uid)]
	[ExportMetadata(ExpBooks.md_BookPartUid, ExpBooks.SaleBooksPart_uid)]
	[ExportMetadata(ExpBooks.md_XlsName, cBoockForm)]
	[ExportMetadata(ExpBooks.md_Primary, true)]
	internal sealed class SaleBookHelper1042: BookHelper
	{
		/// <summary>
		/// The same constant names the sheet and fills the XlsName export metadata, so the sheet
		/// name and the registration name cannot diverge.
		/// </summary>
		private const string cBoockForm = "Книга продаж с 2025";

		/// <summary>
		/// This array is static and is built once per type. Every instance passes the same
		/// descriptor objects to recreateBookInfos.
		/// </summary>
		private static sheetDescriptor[] shDescriptors = new List<sheetDescriptor>
		{
			new sheetDescriptor(cBoockForm, 'A', 4, 0),
		}.ToArray();

		/// <summary>
		/// Книга продаж
		/// </summary>
		public SaleBookHelper1042()
		{
			// The class is sealed, so this virtual call from the constructor always reaches the
			// override below.
			recreateBookInfos(shDescriptors);
		}

		/// <summary>
		/// The base setup runs first, then the first sheet's column map is appended.
		/// </summary>
		public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
		{
			// ReSharper disable once RedundantArgumentNameForLocalVariable
			base.recreateBookInfos(shD, separs: separs);

			// BookForm
			var shD0 = shD.First();

			// The main book uses the 1200004... field ids, while the additional pages use
			// 1300004.... The letter layout is the same as the 2025 additional page.
			var cols0 = getColRefsDBs3();
			// A caller's separator list takes priority. Null falls back to the helper's own list.
			var separs2 = separs;
			// ColumnSeparators has one entry, so First() is fixed. Adding entries would make the
			// choice depend on enumeration order.
			if(separs2 == null)
				separs2 = ColumnSeparators.First().Value;
			// Only the first descriptor in shD gets columns.
			appendBookInfo(shD0, cols0, separs2);
		}

		/// <summary>
		/// Описания столбцов таблицы
		/// </summary>
		/// <returns></returns>
		private Dictionary<string, string> getColumns()
		{
			// The keys must match the letters in getColRefsDBs3. Some titles keep trailing spaces,
			// and those spaces are part of the text.
			return new Dictionary<string, string>()
			{
				{"A", "N п/п"},
				{"B", "Код вида операции "},
				{"C", "Номер и дата счета-фактуры продавца"},
				{"D", "Код вида товара "},
				{"E", "Номер и дата исправления счета-фактуры продавца"},
				{"F", "Номер и дата корректировочного счета-фактуры продавца"},
				{"G", "Номер и дата исправления корректировочного счета-фактуры продавца"},
				{"H", "Наименование покупателя"},
				{"I", "ИНН/КПП покупателя"},
				{"J", "Наименование посредника"},
				{"K", "ИНН/ КПП посредника"},
				{"L", "Номер и дата документа, подтверждающего оплату "},
				{"M", "Наименование и код валюты"},
				{"N", "Стоимость продаж по счету-фактуре... :в валюте счета-фактуры"},
				{"O", "Стоимость продаж по счету-фактуре... :в рублях и копейках"},
				{"P", "Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 20 процентов"},
				{"Q", "Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 18 процентов"},
				{"R", "Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 10 процентов"},
				{"S", "Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 7 процентов"},
				{"T", "Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 5 процентов"},
				{"U", "Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 0 процентов"},
				{"V", "Сумма налога по счету-фактуре...по ставке: 20 процентов"},
				{"W", "Сумма налога по счету-фактуре...по ставке: 18 процентов"},
				{"X", "Сумма налога по счету-фактуре...по ставке: 10 процентов"},
				{"Y", "Сумма налога по счету-фактуре...по ставке: 7 процентов"},
				{"Z", "Сумма налога по счету-фактуре...по ставке: 5 процентов"},
				{"AA", "Стоимость продаж, освобождаемых от налога, по счету-фактуре.."},
				{"AB", "Регистрационный номер декларации на товары...(РНПТ)"},
				{"AC", "Код количественной единицы измерения товара..."},
				{"AD", "Количество товара, подлежащего прослеживаемости..."},
				{"AE", "Стоимость товара, подлежащего прослеживаемости..."}
			};
		}

		/// <summary>
		/// Описания столбцов таблицы - ExcelColumn <-> ColumnRefDescriptor
		/// </summary>
		/// <returns></returns>
		private ColRefDBType[] getColRefsDBs3()
		{
			// Columns C, E, F, G, I, K, L and M each hold two ids joined by ';', and each has a
			// splitter in getSplitters. Columns N to AA carry "n". The layout runs from A to AE,
			// with 7% and 5% in S/T and Y/Z.
			return new[]{
			xlSheetDescriptor.crt("A", "120000400001"),                                  // N п/п [1] (N изм. 2013-11)
			xlSheetDescriptor.crt("B", "120000400002"),     // Код вида операции [2] (N изм. 2013-11)
			xlSheetDescriptor.crt("C", "120000400003;120000400004", getquoter: numDat),     // Номер и дата счета-фактуры продавца [3]+[3а] (N изм. 2013-11)
			xlSheetDescriptor.crt("D", "120000400027"),     // Код вида товара [4] (N изм. 2013-11)
			xlSheetDescriptor.crt("E", "120000400005;120000400006", getquoter: numDat),     // Номер и дата исправления счета-фактуры продавца [5]+[5а] (N изм. 2013-11)
			xlSheetDescriptor.crt("F", "120000400007;120000400008", getquoter: numDat),     // Номер и дата корректировочного счета-фактуры продавца [6]+[6а] (N изм. 2013-11)
			xlSheetDescriptor.crt("G", "120000400009;120000400010", getquoter: numDat),     // Номер и дата исправления корректировочного счета-фактуры продавца [7]+[7а] (N изм. 2013-11)
			xlSheetDescriptor.crt("H", "120000400030"),     // Наименование покупателя [8] (N изм. 2013-11)
			xlSheetDescriptor.crt("I", "120000400011;120000400012", getquoter: innKpp),     // ИНН/КПП покупателя [9]+[9а] (N изм. 2013-11)
			xlSheetDescriptor.crt("J", "120000400031"),     // Сведения о посреднике. Наименование посредника [9а1] (N изм. 2013-11)
			xlSheetDescriptor.crt("K", "120000400013;120000400014", getquoter: innKpp),     // Сведения о посреднике. ИНН/КПП посредника [9б] (N изм. 2013-11)
			xlSheetDescriptor.crt("L", "120000400015;120000400016", getquoter: multNumDat),  // Номер и дата документа, подтверждающего оплату [10] (N изм. 2013-11)
			xlSheetDescriptor.crt("M", "120000400032;120000400017", getquoter: moneyNameCode),  // Наименование и код валюты [11] (N изм. 2013-11)
			xlSheetDescriptor.crt("N", "120000400018", "", "n"), // Стоимость продаж по счету-фактуре, включая суммы налога на добавленную стоимость, - в валюте счета-фактуры
			xlSheetDescriptor.crt("O", "120000400019", "", "n"), // Стоимость продаж по счету-фактуре, включая суммы налога на добавленную стоимость, - в рублях и копейках
			xlSheetDescriptor.crt("P", "120000400028", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 20 процентов[13а] (N изм. 2013-11)
			xlSheetDescriptor.crt("Q", "120000400020", "", "n"),
			xlSheetDescriptor.crt("R", "120000400021", "", "n"),
			xlSheetDescriptor.crt("S", "120000400037", "", "n"),
			xlSheetDescriptor.crt("T", "120000400038", "", "n"),
			xlSheetDescriptor.crt("U", "120000400022", "", "n"),
			xlSheetDescriptor.crt("V", "120000400029", "", "n"),   // Сумма налога, предъявляемая покупателю по счету-фактуре, руб. и коп. по ставке 20 процентов [15а] (N изм. 2013-11)
			xlSheetDescriptor.crt("W", "120000400023", "", "n"),
			xlSheetDescriptor.crt("X", "120000400024", "", "n"),
			xlSheetDescriptor.crt("Y", "120000400039", "", "n"),
			xlSheetDescriptor.crt("Z", "120000400040", "", "n"),
			xlSheetDescriptor.crt("AA", "120000400025", "", "n"), // Стоимость продаж, освобождаемых от налога, по счету-фактуре [18] (N изм. 2013-11)
			xlSheetDescriptor.crt("AB", "120000400033"),     // Регистрационный номер декларации на товары, подлежащие прослеживаемости [Х]. (N изм. 2013-11)
			xlSheetDescriptor.crt("AC", "120000400034"),     // Код количественной единицы измерения товара, используемой в целях осуществления прослеживаемости [У]. (N изм. 2013-11)
			xlSheetDescriptor.crt("AD", "120000400035"),     // Количество товара, подлежащего прослеживаемости, в количественной единице измерения товара [Z]. (N изм. 2013-11)
			xlSheetDescriptor.crt("AE", "120000400036")      // Стоимость товара, подлежащего прослеживаемости, без учета НДС, в рублях [АА]. (N изм. 2013-11)
		};
		}
		/// <summary>
		/// Разделители
		/// </summary>
		/// <returns></returns>
		private Dictionary<string, char> getSplitters()
		{
			return new Dictionary<string, char>(){
				{ "C",  ' '},    // Номер и дата счета-фактуры продавца
				{ "E",  ' '},    // Номер и дата исправления счета-фактуры продавца
				{ "F",  ' '},    // Номер и дата корректировочного счета-фактуры продавца
				{ "G",  ' '},    // Номер и дата исправления корректировочного счета-фактуры продавца
				{ "I",  '/'},                            // ИНН/КПП покупателя
				{ "K",  '/'},                            // ИНН/КПП посредника
				{ "L",  ' '},    // Номер и дата документа, подтверждающего оплату
				{ "M",  ' '}                                    // Наименование
			};
		}

		/// <summary>
		/// A new dictionary is built on each read. The 1200 key matches the prefix of the main
		/// book's field ids.
		/// </summary>
		public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
		{
			get
			{
				return new Dictionary<string, IList<ColumnVSeparatorDesc>>()
				{
					{"120000000000",  getLstColSeparatorDesc(getColumns(), getSplitters())},  // N п/п
				};
			}
		}

		/// <summary>
		/// There are 31 captions for the 31 columns from A to AE. The trailing spaces are part of
		/// the strings.
		/// </summary>
		protected override string[] columnsText
		{
			get
			{
				return new[]
				{
					"1",
                    "2 ",  "3 ",   "3а ",  "4 ",   "5 ",   "6 ",   "7 ",   "8 ",   "9 ",   "10 " ,
                    "11 ", "12 ", "13а ", "13б ", "14 ",  "14а ", "15 ",  "15а ", "15б ", "16 ", "17 ", "17а ", "18 ", "18а ", "18б ", "19 ", "20 ", "21 ", "22 ", "23"
				};
			}
		}
	}
}
