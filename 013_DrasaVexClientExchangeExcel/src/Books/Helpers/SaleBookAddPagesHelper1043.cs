using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Books.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Книга продаж доплист 2025
    /// </summary>
    [Export(ExpBooks.imp_BookAddSucc, typeof(IBookHelper))]
    [ExportMetadata(ExpBooks.md_BookAddPartUid, "130000400501_43")]
    [ExportMetadata(ExpBooks.md_FormatUid, "1043_2025")]
    [ExportMetadata(ExpBooks.md_BookUid, ExpBooks.SaleBook_uid)]
    [ExportMetadata(ExpBooks.md_BookPartUid, ExpBooks.SaleBooksPart_uid)]
    [ExportMetadata(ExpBooks.md_XlsName, cBoockForm)]
    [ExportMetadata(ExpBooks.md_Primary, false)]
    internal class SaleBookAddPagesHelper1043 : BookHelper
    {
        /// <summary>
        /// The same constant names the sheet and fills the XlsName export metadata, so the sheet
        /// name and the registration name stay in step.
        /// </summary>
        private const string cBoockForm = "Доплист КнигиПродаж 2025";

        /// <summary>
        /// This field is per instance and is initialized before the constructor body runs.
        /// </summary>
        sheetDescriptor[] shDescriptors = new List<sheetDescriptor>
        { 
            new sheetDescriptor(cBoockForm, 'A', 4, 0),

        }.ToArray();

        /// <summary>
        /// This is the 2025 additional page, registered as non-primary under format 1043_2025. It
        /// shares the 1300004... field ids with the 2021 page.
        /// </summary>
        public SaleBookAddPagesHelper1043()
        {
            // This is a virtual call from the constructor. The override below fills the column map
            // before the helper is used.
            recreateBookInfos(shDescriptors);  
        }

        /// <summary>
        /// The base call runs first, then this method appends the first sheet's columns. The order
        /// of those two steps matters.
        /// </summary>
        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            // ReSharper disable once RedundantArgumentNameForLocalVariable
            base.recreateBookInfos(shD, separs: separs);

            // BookForm
            sheetDescriptor shD0 = shD.First();
            // The columns are rebuilt on every call, so no array is shared between rebuilds.
            var cols0 = getColRefsDBs3();
            // A separator list passed by the caller is used as is. Only null falls back to
            // ColumnSeparators.
            var separs2 = separs;
            // With exactly one entry in ColumnSeparators, First() is fixed. A second entry would
            // make the choice depend on enumeration order.
            if (separs2 == null)
                separs2 = ColumnSeparators.First().Value;
            // Only the first descriptor in shD receives columns.
            appendBookInfo(shD0, cols0, separs2);    // Информация о колонках листа с титульной частью
        }

        /// <summary>
        /// Разделители
        /// </summary>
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
                { "M",  ' '}                                    // Наименование и код валюты
            };
        }

        /// <summary>
        /// Описания столбцов таблицы - ExcelColumn <-> ColumnRefDescriptor
        /// </summary>
        /// <returns></returns>
        private ColRefDBType[] getColRefsDBs3()
        {
            // Compared with the 2021 page, the 7% and 5% columns (S, T, Y, Z; ids ...037 to
            // ...040) are inserted. This moves 0% to U, tax at 20/18/10% to V/W/X, exempt sales to
            // AA, and the traceability fields to AB to AE. Exempt sales (AA) carry "n" here,
            // unlike column W of the 2021 page.
            return new ColRefDBType[]{ // всё.                Кол.
			xlSheetDescriptor.crt("A" , "130000400001"),    // N п/п
			xlSheetDescriptor.crt("B" , "130000400002"),    // Код вида операции множественное поле 
			xlSheetDescriptor.crt("C" , "130000400003;130000400004", getquoter: numDat),     // Номер и дата счета-фактуры продавца       
			xlSheetDescriptor.crt("D" , "130000400027"),    // Код вида товара 
			xlSheetDescriptor.crt("E" , "130000400005;130000400006", getquoter: numDat),    // Номер и дата исправления счета-фактуры продавца      
			xlSheetDescriptor.crt("F" , "130000400007;130000400008", getquoter: numDat),    // Номер и дата корректировочного счета-фактуры продавца    
			xlSheetDescriptor.crt("G" , "130000400009;130000400010", getquoter: numDat),    // Номер и дата исправления корректировочного счета-фактуры продавца
			xlSheetDescriptor.crt("H" , "130000400030"),    // Наименование покупателя      
			xlSheetDescriptor.crt("I" , "130000400011;130000400012", getquoter: innKpp),    // ИНН/КПП покупателя      
			xlSheetDescriptor.crt("J" , "130000400031"),    // Сведения о посреднике. Наименование посредника
			xlSheetDescriptor.crt("K" , "130000400013;130000400014", getquoter: innKpp),    // Сведения о посреднике. ИНН/КПП посредника
			xlSheetDescriptor.crt("L" , "130000400015;130000400016", getquoter: multNumDat),  // Номер и дата документа, подтверждающего оплату 
			xlSheetDescriptor.crt("M" , "130000400032;130000400017", getquoter: moneyNameCode),  // Наименование и код валюты 
			xlSheetDescriptor.crt("N" , "130000400018", "", "n"),       // Стоимость продаж по счету-фактуре, включая суммы налога на добавленную стоимость, - в валюте счета-фактуры 
			xlSheetDescriptor.crt("O" , "130000400019", "", "n"),       // Стоимость продаж по счету-фактуре, включая суммы налога на добавленную стоимость, - в рублях и копейках 
			xlSheetDescriptor.crt("P" , "130000400028", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 20 процентов 
			xlSheetDescriptor.crt("Q" , "130000400020", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 18 процентов 
			xlSheetDescriptor.crt("R" , "130000400021", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 10 процентов 
			xlSheetDescriptor.crt("S" , "130000400037", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 7 процентов 
			xlSheetDescriptor.crt("T" , "130000400038", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 5 процентов 
			xlSheetDescriptor.crt("U" , "130000400022", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 0 процентов 
			xlSheetDescriptor.crt("V" , "130000400029", "", "n"),   // Сумма налога, предъявляемая продавцом по счету-фактуре, руб. и коп. по ставке 20 процентов 
			xlSheetDescriptor.crt("W" , "130000400023", "", "n"),   // Сумма налога, предъявляемая продавцом по счету-фактуре, руб. и коп. по ставке 18 процентов 
			xlSheetDescriptor.crt("X" , "130000400024", "", "n"),   // Сумма налога, предъявляемая продавцом по счету-фактуре, руб. и коп. по ставке 10 процентов 
			xlSheetDescriptor.crt("Y" , "130000400039", "", "n"),   // Сумма налога, предъявляемая продавцом по счету-фактуре, руб. и коп. по ставке 7 процентов 
			xlSheetDescriptor.crt("Z" , "130000400040", "", "n"),   // Сумма налога, предъявляемая продавцом по счету-фактуре, руб. и коп. по ставке 5 процентов 
			xlSheetDescriptor.crt("AA", "130000400025", "", "n"),    // Стоимость продаж, освобождаемых от налога, по счету-фактуре 
			xlSheetDescriptor.crt("AB" , "130000400033"),    // Регистрационный номер декларации на товары, подлежащие прослеживаемости [Х]. 
			xlSheetDescriptor.crt("AC" , "130000400034"),    // Код количественной единицы измерения товара, используемой в целях осуществления прослеживаемости [У].
			xlSheetDescriptor.crt("AD" , "130000400035"),    // Количество товара, подлежащего прослеживаемости, в количественной единице измерения товара [Z]. 
			xlSheetDescriptor.crt("AE", "130000400036")     // Стоимость товара, подлежащего прослеживаемости, без учета НДС, в рублях [АА].
			};
        }

        /// <summary>
        /// Описания столбцов таблицы
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> getColumns()
        {
            // The keys must match the letters in getColRefsDBs3, A through AE, including the
            // shifted columns.
            return new Dictionary<string, string>()
            {
	{"A", "N п/п"},
	{"B", "Код вида операции множественное поле"},
	{"C", "Номер и дата счета-фактуры продавца"},
	{"D", "Код вида товара множественное поле"},
	{"E", "Номер и дата исправления счета-фактуры продавца"},
	{"F", "Номер и дата корректировочного счета-фактуры продавца"},
	{"G", "Номер и дата исправления корректировочного счета-фактуры продавца"},
	{"H", "Наименование покупателя"},
	{"I", "ИНН/КПП покупателя"},
	{"J", "Сведения о посреднике. Наименование посредника"},
	{"K", "Сведения о посреднике. ИНН/КПП посредника"},
	{"L", "Номер и дата документа, подтверждающего оплату"},
	{"M", "Наименование и код валюты"},
	{"N", "Стоимость продаж по счету-фактуре...(включая налог). В валюте счета-фактуры"},
	{"O", "Стоимость продаж по счету-фактуре...(включая налог). В рублях и копейках"},
	{"P", "Стоимость продаж, облагаемых налогом...в рублях и копейках, по ставке 20 процентов"},
	{"Q", "Стоимость продаж, облагаемых налогом...в рублях и копейках, по ставке 18 процентов"},
	{"R", "Стоимость продаж, облагаемых налогом...в рублях и копейках, по ставке 10 процентов"},
	{"S", "Стоимость продаж, облагаемых налогом...в рублях и копейках, по ставке 7 процентов"},
	{"T", "Стоимость продаж, облагаемых налогом...в рублях и копейках, по ставке 5 процентов"},
	{"U", "Стоимость продаж, облагаемых налогом...в рублях и копейках, по ставке 0 процентов"},
	{"V", "Сумма налога по счету-фактуре...в рублях и копейках, по ставке 20 процентов"},
	{"W", "Сумма налога по счету-фактуре...в рублях и копейках, по ставке 18 процентов"},
	{"X", "Сумма налога по счету-фактуре...в рублях и копейках, по ставке 10 процентов"},
	{"Y", "Сумма налога по счету-фактуре...в рублях и копейках, по ставке 7 процентов"},
	{"Z", "Сумма налога по счету-фактуре...в рублях и копейках, по ставке 5 процентов"},
	{"AA", "Стоимость продаж, освобождаемых от налога, по счету-фактуре...в рублях и копейках"},
	{"AB", "Регистрационный номер декларации на товары...(РНПТ)"},
	{"AC", "Код количественной единицы измерения товара, используемой в целях осуществления прослеживаемости "},
	{"AD", "Количество товара, подлежащего прослеживаемости, в количественной единице измерения товара"},
	{"AE", "Стоимость товара, подлежащего прослеживаемости, без НДС в рублях"}
            };
        }

        /// <summary>
        /// A new dictionary is built on each get. The 1300 key matches the prefix of this layout's
        /// field ids.
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                // This holds one entry, which recreateBookInfos reads through First().
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>()
                {
                    {"130000000000",  getLstColSeparatorDesc(getColumns(), getSplitters())},  // N п/п
                };
            }
        }

        /// <summary>
        /// There are 31 captions, one for each column from A to AE. The trailing spaces belong to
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
