/*
 * Describes one worksheet layout, named by cBoockForm, mapping columns A through T to codes,
 * header captions and separators. The constructor passes shDescriptors to recreateBookInfos. That
 * method runs the base BookHelper rebuild and then appends one book info built from getColRefsDBs3
 * and the list held under ColumnSeparators. ColumnSeparators pairs the getColumns captions with
 * the getSplitters characters. columnsText labels the same twenty columns by position, so all four
 * tables are kept in step by column letter or order.
 */
#region

using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

#endregion

namespace DrasaVex.Client.Exchange.Excel.Books._2026.Helpers
{
    public class PrchaseBookHelper_1085 : BookHelper
    {
        /// <summary>
        /// Caption of the only sheet described; it reads as the purchase book form from 2026.
        /// </summary>
        private const string cBoockForm = "Форма книги покупок с 2026";

        /// <summary>
        /// This field initializer runs before the constructor body, so recreateBookInfos already
        /// receives this one-element array when the constructor calls it.
        /// </summary>
        private sheetDescriptor[] shDescriptors = new List<sheetDescriptor>
        {
            new sheetDescriptor(cBoockForm, 'A', 4)
        }.ToArray();

        public PrchaseBookHelper_1085()
        {
            recreateBookInfos(shDescriptors);
        }

        /// <summary>
        /// Only the first descriptor gets the appended columns. An empty shD makes First() throw
        /// InvalidOperationException, and by then the base rebuild has already run.
        /// </summary>
        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            base.recreateBookInfos(shD, separs);
            // Here separs reaches only the base call. The appended info always takes the list
            // under the single ColumnSeparators key, even when a caller passes its own separs.
            appendBookInfo(shD.First(), getColRefsDBs3(), ColumnSeparators.First().Value);
        }

        /// <summary>
        /// Each column maps to one code or to two codes joined by ';'. The two-code columns C–H, K,
        /// M and N are exactly the keys of getSplitters. Only A, B and C carry a third argument,
        /// the values 1, 2 and 3.
        /// </summary>
        private ColRefDBType[] getColRefsDBs3()
        {
            return new[]
            {
                xlSheetDescriptor.crt("A", "100000400001", "1", "i"),
                xlSheetDescriptor.crt("B", "100000400002", "2"),
                xlSheetDescriptor.crt("C", "100000400003;100000400004", "3", "", numDat),
                xlSheetDescriptor.crt("D", "100000400005;100000400006", "", "", numDat),
                xlSheetDescriptor.crt("E", "100000400007;100000400008", "", "",numDat),
                xlSheetDescriptor.crt("F", "100000400009;100000400010", "", "",numDat),
                xlSheetDescriptor.crt("G", "100000400011;100000400012", "", "", multNumDat),
                xlSheetDescriptor.crt("H", "100000400029;100000400030", "", "", multNumDat),
                xlSheetDescriptor.crt("I", "100000400013", "", "", multDate),
                xlSheetDescriptor.crt("J", "100000400022"),
                xlSheetDescriptor.crt("K", "100000400014;100000400015", "", "", innKpp),
                xlSheetDescriptor.crt("L", "100000400023"),
                xlSheetDescriptor.crt("M", "100000400016;100000400017", "", "", innKpp),
                xlSheetDescriptor.crt("N", "100000400024;100000400019", "", "", moneyNameCode),
                xlSheetDescriptor.crt("O", "100000400020", "", "n"),
                xlSheetDescriptor.crt("P", "100000400021", "", "n"),
                xlSheetDescriptor.crt("Q", "100000400025"),
                xlSheetDescriptor.crt("R", "100000400026"),
                xlSheetDescriptor.crt("S", "100000400027"),
                xlSheetDescriptor.crt("T", "100000400028", "", "n", multNum)
            };
        }

        /// <summary>
        /// A space splits the number-and-date columns C–H and the currency column N. A '/' splits K
        /// and M, whose captions read INN/KPP.
        /// </summary>
        private Dictionary<string, char> getSplitters()
        {
            return new Dictionary<string, char>
            {
                {"C", ' '},
                {"D", ' '},
                {"E", ' '},
                {"F", ' '},
                {"G", ' '},
                {"H", ' '},
                {"K", '/'},
                {"M", '/'},
                {"N", ' '}
            };
        }

        private Dictionary<string, string> getColumns()
        {
            return new Dictionary<string, string>
            {
                {"A", "N п/п"},
                {"B", "Код вида операции"},
                {"C", "Номер и дата счета-фактуры продавца"},
                {"D", "Номер и дата исправления счета-фактуры продавца"},
                {"E", "Номер и дата корректировочного счета-фактуры продавца"},
                {"F", "Номер и дата исправления корректировочного счета-фактуры продавца"},
                {"G", "Номер и дата документа, подтверждающего уплату налога"},
                {"H", "Номер и дата СФ при отгрузке в счет ранее полученной оплаты"},
                {"I", "Дата принятия на учет товаров (работ, услуг), имущественных прав"},
                {"J", "Наименование продавца"},
                {"K", "ИНН/КПП продавца"},
                {"L", "Сведения о посреднике. Наименование посредника"},
                {"M", "Сведения о посреднике. ИНН/КПП посредника"},
                {"N", "Наименование и код валюты"},
                {"O", "Стоимость покупок по счету-фактуре...в валюте счета-фактуры"},
                {"P", "Сумма НДС по счету-фактуре...в рублях и копейках"},
                {"Q", "Регистрационный номер декларации на товары..."},
                {"R", "Код количественной единицы измерения товара..."},
                {"S", "Количество товара, подлежащего прослеживаемости..."},
                {"T", "Стоимость товара, подлежащего прослеживаемости, без НДС..."}
            };
        }

        /// <summary>
        /// Each read builds a new one-entry dictionary and re-runs getColumns and getSplitters,
        /// which is why recreateBookInfos can take First().Value. The key 100000000000 shares the
        /// leading 10 of every code above, for example 100000400001 for column A.
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>
                {
                    {"100000000000", getLstColSeparatorDesc(getColumns(), getSplitters())}
                };
            }
        }

        protected override string[] columnsText => new[]
        {
            "1", "2", "3",  "4",  "5", "6",  "7", "7а",  "8",  "9", "10", "11", "12","13","14","15","16","17","18","19"
        };
    }

}
