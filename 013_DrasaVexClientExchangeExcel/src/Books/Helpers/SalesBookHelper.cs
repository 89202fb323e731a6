/*
 * Describes the 27-column sales-book layout for columns A to AA and the single sheet it fills.
 * getColumns gives each column its caption, getColRefsDBs3 links it to one or two data keys, and
 * getSplitters gives the separator character for the columns that combine two keys.
 * ColumnSeparators merges the captions and splitters into one list under the key "120000000000".
 * The constructor calls recreateBookInfos, which runs the base rebuild and then adds these cell
 * links to the first sheet. Columns C, E to G, I, K, L and M also hand their two keys to a
 * combining formatter.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Books.Helpers
{
    /// <summary>
    /// Класс для создания эекземпляра объекта Helper для Книги продаж-28.12.2020-год.
    /// Внимание! Этот рапорт предстоит отправлять начиная только с второго квартала 2021 года.
    /// Известен с 28.11.2011. Дата последнего обновления 28.12.2020.
    /// </summary>
    public class SalesBookHelper : BookHelper
    {
        //form of this excel report
        private const string cBoockForm = @"Книга продаж с 2021";

        /// <summary>
        /// The static shDescriptors array is initialized before any instance exists, so the
        /// constructor can use it. It passes null separators, which makes recreateBookInfos fall
        /// back to the default list from ColumnSeparators.
        /// </summary>
        public SalesBookHelper()
        {
            recreateBookInfos(shDescriptors, null);
        }

        /// <summary>
        /// Пересоздает описания книги и дополняет их описанием ячеек первого листа через appendBookInfo
        /// </summary>
        /// <param name="shD"></param>
        /// <param name="separs"></param>
        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD,
            IList<ColumnVSeparatorDesc> separs = null)
        {
            // The base rebuild runs first, and the cell links for this layout are appended after
            // whatever it produces.
            base.recreateBookInfos(shD, separs);
            // Only the first sheet receives cell links. An empty shD makes First throw
            // InvalidOperationException.
            var sh1 = shD.First();
            var colRefs = getColRefsDBs3();

            // A null separs selects the first entry of ColumnSeparators. That dictionary has
            // exactly one entry, so the default is the list built from getColumns and
            // getSplitters.
            var separ = separs ?? ColumnSeparators.First().Value;
            appendBookInfo(sh1, colRefs, separ);
        }


        /// <summary>
        /// Соотвествие колонок рапорта фиксированным Excel ячейкам
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> getColumns()
        {
            // The trailing numbers are zero-based column positions, from A=0 to AA=26. The letters
            // must stay in line with the letters used in getColRefsDBs3 and getSplitters.
            return new Dictionary<string, string>
        {
            {"A", "N п/п"},//0
            {"B","Код вида операции "},//1
            {"C", "Номер и дата счета-фактуры продавца"},//2
            {"D", "Код вида товара "},//3
            {"E", "Номер и дата исправления счета-фактуры продавца"},//4
            {"F", "Номер и дата корректировочного счета-фактуры продавца"},//5
            {"G", "Номер и дата исправления корректировочного счета-фактуры продавца"},//6
            {"H", "Наименование покупателя"},//7
            {"I", "ИНН/КПП покупателя"},//8
            {"J", "Наименование посредника"},//9
            {"K", "ИНН/ КПП посредника"},//10
            {"L", "Номер и дата документа, подтверждающего оплату "},//11
            {"M", "Наименование и код валюты"},//12
            {"N", "Стоимость продаж по счету-фактуре... :в валюте счета-фактуры"},//13
            {"O", "Стоимость продаж по счету-фактуре... :в рублях и копейках"},//14
            {"P","Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 20 процентов"},//15
            {"Q","Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 18 процентов"},//16
            {"R","Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 10 процентов"},//17
            {"S","Стоимость продаж, облагаемых налогом, по счету-фактуре...по ставке: 0 процентов"},//18
            {"T","Сумма налога по счету-фактуре...по ставке: 20 процентов"},//19
            {"U","Сумма налога по счету-фактуре...по ставке: 18 процентов"},//20
            {"V","Сумма налога по счету-фактуре...по ставке: 10 процентов"},//21
            {"W", "Стоимость продаж, освобождаемых от налога, по счету-фактуре.."},//22
            {"X", "Регистрационный номер декларации на товары...(РНПТ)"},//23
            {"Y", "Код количественной единицы измерения товара..."},//24
            {"Z", "Количество товара, подлежащего прослеживаемости..."},//25
            {"AA", "Стоимость товара, подлежащего прослеживаемости..."}//26
        };
        }

        /// <summary>
        /// Описываем все ячейки рапорта, которые будут заполняться из базы данных
        /// </summary>
        /// <returns></returns>
        private ColRefDBType[] getColRefsDBs3()
        {
            // The entries follow sheet order, not key order; column D, for example, uses key
            // ...027. A pair of keys joined by ';' supplies the two parts that the fifth argument
            // formats into one cell, such as number plus date or INN plus KPP. Columns N through W
            // pass "n" as the fourth argument, and the text columns leave it out.
            return new[]
        {
            xlSheetDescriptor.crt("A", "120000400001"),
            xlSheetDescriptor.crt("B", "120000400002"),
            xlSheetDescriptor.crt("C", "120000400003;120000400004", "", "", numDat),
            xlSheetDescriptor.crt("D", "120000400027"),
            xlSheetDescriptor.crt("E", "120000400005;120000400006", "", "", numDat),
            xlSheetDescriptor.crt("F", "120000400007;120000400008", "", "", numDat),
            xlSheetDescriptor.crt("G", "120000400009;120000400010", "", "", numDat),
            xlSheetDescriptor.crt("H", "120000400030"),
            xlSheetDescriptor.crt("I", "120000400011;120000400012", "", "", innKpp),
            xlSheetDescriptor.crt("J", "120000400031"),
            xlSheetDescriptor.crt("K", "120000400013;120000400014", "", "", innKpp),
            xlSheetDescriptor.crt("L", "120000400015;120000400016", "", "", multNumDat),
            xlSheetDescriptor.crt("M", "120000400032;120000400017", "", "", moneyNameCode),
            xlSheetDescriptor.crt("N", "120000400018", "", "n"),
            xlSheetDescriptor.crt("O", "120000400019", "", "n"),
            xlSheetDescriptor.crt("P", "120000400028", "", "n"),
            xlSheetDescriptor.crt("Q", "120000400020", "", "n"),
            xlSheetDescriptor.crt("R", "120000400021", "", "n"),
            xlSheetDescriptor.crt("S", "120000400022", "", "n"),
            xlSheetDescriptor.crt("T","120000400029", "", "n"),
            xlSheetDescriptor.crt("U", "120000400023", "", "n"),
            xlSheetDescriptor.crt("V", "120000400024", "", "n"),
            xlSheetDescriptor.crt("W", "120000400025", "", "n"),
            xlSheetDescriptor.crt("X", "120000400033"),
            xlSheetDescriptor.crt("Y", "120000400034"),
            xlSheetDescriptor.crt("Z", "120000400035"),
            xlSheetDescriptor.crt("AA", "120000400036")
        };
        }

        /// <summary>
        /// Описываем ячейки рапорта, которые необходимо разделить, и символ-разделитель для каждой из них.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, char> getSplitters()
        {
            return new Dictionary<string, char>
        {
            {"C", ' '},//2
            {"E", ' '},//4
            {"F", ' '},//5
            {"G", ' '},//6
            {"I", '/'},//8
            {"K", '/'},//10
            {"L", ' '},//11
            {"M", ' '}//12
        };
        }

        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            // Each read builds a new dictionary and a new separator list, so changes made to a
            // returned value are not kept.
            get { return new Dictionary<string, IList<ColumnVSeparatorDesc>> { { "120000000000", getLstColSeparatorDesc(getColumns(), getSplitters()) } }; }
        }

        protected override string[] columnsText
        {
            get
            {
                // These are header numbering labels, some with Cyrillic letter suffixes such as
                // 3а. There are 31 of them. Every entry except the first and the last ends with a
                // space, and that space is part of the value.
                return new[]{
                    "1",
                    "2 ",
                    "3 ",
                    "3а ",
                    "4 ","5 ","6 ",
                    "7 ","8 ","9 ","10 ",
                    "11 ","12 ","13а ","13б ",
                    "14 ","14а ","15 ","15а ","15б ",
                    "16 ","17 ","17а ",
                    "18 ","18а ","18б ",
                    "19 ",
                    "20 ",
                    "21 ",
                    "22 ",
                    "23"};
            }
        }

        /// <summary>
        /// Указание имени первого листа в рапорте
        /// </summary>
        private static readonly sheetDescriptor[] shDescriptors = new List<sheetDescriptor>
        {
            new sheetDescriptor(cBoockForm, 'A', 4, 0)
        }.ToArray();
    }
}
