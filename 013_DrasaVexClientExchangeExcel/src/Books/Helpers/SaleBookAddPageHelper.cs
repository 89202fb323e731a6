using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Books.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel.Composition;

    // Книга продаж
    [Export(ExpBooks.imp_BookAddSucc, typeof(IBookHelper))]
    [ExportMetadata(ExpBooks.md_BookAddPartUid, "130000400501_2")]
    [ExportMetadata(ExpBooks.md_FormatUid, "1031_2021")]
    [ExportMetadata(ExpBooks.md_BookUid, ExpBooks.SaleBook_uid)]
    [ExportMetadata(ExpBooks.md_BookPartUid, ExpBooks.SaleBooksPart_uid)]
    [ExportMetadata(ExpBooks.md_XlsName, cBoockForm)]
    [ExportMetadata(ExpBooks.md_Primary, false)]
    internal class SaleBookAddPageHelper : BookHelper
    {
        /// <summary>
        /// The same constant names the sheet and fills the XlsName export metadata, so the sheet
        /// the helper reads and the name it is registered under cannot drift apart.
        /// </summary>
        private const string cBoockForm = "Доплист КнигиПродаж 2021";

        // (N изм. 2013-11)
        sheetDescriptor[] shDescriptors = new List<sheetDescriptor>
        { 
                new sheetDescriptor(cBoockForm, 'A', 4, 0),

        }.ToArray();

        /// <summary>
        /// The field initializer for shDescriptors runs before this constructor body, so the
        /// descriptor array is already built when recreateBookInfos receives it.
        /// </summary>
        public SaleBookAddPageHelper()
        {
            // This is a virtual call from the constructor. The override below runs and fills the
            // column map before any caller can use the helper.
            recreateBookInfos(shDescriptors);  // (N изм. 2013-11)
        }

        /// <summary>
        /// The base call runs first. The column map for the first sheet is then appended on top of
        /// whatever the base class set up, so swapping the two steps changes the final state.
        /// </summary>
        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            // ReSharper disable once RedundantArgumentNameForLocalVariable
            base.recreateBookInfos(shD, separs: separs);

            // BookForm
            sheetDescriptor shD0 = shD.First();                //BookForm (N изм. 2013-11)
            // The columns are built fresh on every call. Repeated rebuilds therefore never share a
            // ColRefDBType array.
            var cols0 = getColRefsDBs3();
            // A separator list from the caller wins. Only a null one falls back to the helper's
            // own list.
            var separs2 = separs;
            // ColumnSeparators holds a single entry, so First() always takes that entry. Adding a
            // second entry would leave the choice to dictionary enumeration order.
            if (separs2 == null)
                separs2 = ColumnSeparators.First().Value;
            // Only the first sheet descriptor is mapped. Any further descriptors in shD get no
            // columns from this method.
            appendBookInfo(shD0, cols0, separs2);    // Информация о колонках листа с титульной частью (N изм. 2013-11)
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
            // Each letter is bound to one field id, or to two ids joined by ';' when one cell
            // carries two values. Those two-id columns use a getquoter (numDat, innKpp,
            // multNumDat, moneyNameCode) and have a splitter in getSplitters. Columns N to V carry
            // the "n" argument; W to AA do not.
            return new ColRefDBType[]{ // всё.                Кол.
			xlSheetDescriptor.crt("A" , "130000400001"),    // N п/п                         [1] (N изм. 2013-11)
			xlSheetDescriptor.crt("B" , "130000400002"),    // Код вида операции множественное поле [2] (N изм. 2013-11)
			xlSheetDescriptor.crt("C" , "130000400003;130000400004", getquoter: numDat),     // Номер и дата счета-фактуры продавца        [3]+[3а] (N изм. 2013-11)
			xlSheetDescriptor.crt("D" , "130000400027"),    // Код вида товара [4]          (N изм. 2013-11)
			xlSheetDescriptor.crt("E" , "130000400005;130000400006", getquoter: numDat),    // Номер и дата исправления счета-фактуры продавца          [5]+[5а] (N изм. 2013-11)
			xlSheetDescriptor.crt("F" , "130000400007;130000400008", getquoter: numDat),    // Номер и дата корректировочного счета-фактуры продавца     [6]+[6а] (N изм. 2013-11)
			xlSheetDescriptor.crt("G" , "130000400009;130000400010", getquoter: numDat),    // Номер и дата исправления корректировочного счета-фактуры продавца [7]+[7а] (N изм. 2013-11)
			xlSheetDescriptor.crt("H" , "130000400030"),    // Наименование покупателя      [8]    (N изм. 2013-11)
			xlSheetDescriptor.crt("I" , "130000400011;130000400012", getquoter: innKpp),    // ИНН/КПП покупателя      [9]+[9а]  (N изм. 2013-11)
			xlSheetDescriptor.crt("J" , "130000400031"),    // Сведения о посреднике. Наименование посредника [9а1]  (N изм. 2013-11)
			xlSheetDescriptor.crt("K" , "130000400013;130000400014", getquoter: innKpp),    // Сведения о посреднике. ИНН/КПП посредника [9б] (N изм. 2013-11)
			xlSheetDescriptor.crt("L" , "130000400015;130000400016", getquoter: multNumDat),  // Номер и дата документа, подтверждающего оплату [10]  (N изм. 2013-11)
			xlSheetDescriptor.crt("M" , "130000400032;130000400017", getquoter: moneyNameCode),  // Наименование и код валюты [11] (N изм. 2013-11)
			xlSheetDescriptor.crt("N" , "130000400018", "", "n"),       // Стоимость продаж по счету-фактуре, включая суммы налога на добавленную стоимость, - в валюте счета-фактуры
			xlSheetDescriptor.crt("O" , "130000400019", "", "n"),       // Стоимость продаж по счету-фактуре, включая суммы налога на добавленную стоимость, - в рублях и копейках
			xlSheetDescriptor.crt("P" , "130000400028", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 20 процентов [13] (N изм. 2013-11)
			xlSheetDescriptor.crt("Q" , "130000400020", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 18 процентов [14] (N изм. 2013-11)
			xlSheetDescriptor.crt("R" , "130000400021", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 10 процентов [14а] (N изм. 2013-11)
			xlSheetDescriptor.crt("S" , "130000400022", "", "n"),   // Стоимость продаж, облагаемых налогом, по счету-фактуре, в руб. и коп., по ставке 0 процентов [15] (N изм. 2013-11)
			xlSheetDescriptor.crt("T" , "130000400029", "", "n"),   // Сумма налога, предъявляемая продавцом по счету-фактуре, руб. и коп. по ставке 20 процентов [15а] (N изм. 2013-11)
			xlSheetDescriptor.crt("U" , "130000400023", "", "n"),   // Сумма налога, предъявляемая продавцом по счету-фактуре, руб. и коп. по ставке 18 процентов [16] (N изм. 2013-11)
			xlSheetDescriptor.crt("V" , "130000400024", "", "n"),   // Сумма налога, предъявляемая продавцом по счету-фактуре, руб. и коп. по ставке 10 процентов [17] (N изм. 2013-11)
			xlSheetDescriptor.crt("W" , "130000400025"),    // Стоимость продаж, освобождаемых от налога, по счету-фактуре [18]   (N изм. 2013-11)
			xlSheetDescriptor.crt("X" , "130000400033"),    // Регистрационный номер декларации на товары, подлежащие прослеживаемости [Х].  (N изм. 2013-11)
			xlSheetDescriptor.crt("Y" , "130000400034"),    // Код количественной единицы измерения товара, используемой в целях осуществления прослеживаемости [У]. (N изм. 2013-11)
			xlSheetDescriptor.crt("Z" , "130000400035"),    // Количество товара, подлежащего прослеживаемости, в количественной единице измерения товара [Z].  (N изм. 2013-11)
			xlSheetDescriptor.crt("AA", "130000400036")     // Стоимость товара, подлежащего прослеживаемости, без учета НДС, в рублях [АА]. (N изм. 2013-11)
			};
        }

        /// <summary>
        /// Описания столбцов таблицы
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> getColumns()
        {
            // The keys must match the letters in getColRefsDBs3. The values are the titles paired
            // with the splitters in getLstColSeparatorDesc.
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
	{"S", "Стоимость продаж, облагаемых налогом...в рублях и копейках, по ставке 0 процентов"},
	{"T", "Сумма налога по счету-фактуре...в рублях и копейках, по ставке 20 процентов"},
	{"U", "Сумма налога по счету-фактуре...в рублях и копейках, по ставке 18 процентов"},
	{"V", "Сумма налога по счету-фактуре...в рублях и копейках, по ставке 10 процентов"},
	{"W", "Стоимость продаж, освобождаемых от налога, по счету-фактуре...в рублях и копейках"},
	{"X", "Регистрационный номер декларации на товары...(РНПТ)"},
	{"Y", "Код количественной единицы измерения товара, используемой в целях осуществления прослеживаемости "},
	{"Z", "Количество товара, подлежащего прослеживаемости, в количественной единице измерения товара"},
	{"AA", "Стоимость товара, подлежащего прослеживаемости, без НДС в рублях"}
            };
        }

        /// <summary>
        /// Every read builds a new dictionary, so changing the result does not affect later reads.
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                // The single key is the part-level id. Its prefix 1300 matches the 1300004...
                // field ids used by this additional-page layout.
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>()
                {
                    {"130000000000",  getLstColSeparatorDesc(getColumns(), getSplitters())},  // N п/п
                };
            }
        }

        /// <summary>
        /// These are the column-number captions of the form. The trailing spaces are part of the
        /// strings.
        /// </summary>
        protected override string[] columnsText
        {
            get
            {
                return new[]
                {
                    "1"
                    ,"2 ",  "3 ",   "3а ",  "4 ",   "5 ",   "6 ",   "7 ",   "8 ",   "9 ",   "10 "
                    ,"11 ", "12 ", "13а ", "13б ", "14 ",  "14а ", "15 ",  "15а ", "15б ", "16 ", "17 ", "17а ", "18 ", "18а ", "18б ", "19 ", "20 ", "21 ", "22 ", "23"
                };
            }
        }
    }
}
