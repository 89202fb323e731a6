/*
 * Describes one worksheet layout, named by cBoockForm, mapping columns A through T to codes that
 * all start with 1100004, plus header captions and separators. The constructor passes
 * shDescriptors to recreateBookInfos. That method runs the base BookHelper rebuild and then
 * appends one book info from getColRefsDBs3 and a separator list. ColumnSeparators combines the
 * getColumns captions with the getSplitters characters. columnsText labels the same twenty columns
 * by position.
 */
#region

using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

#endregion

namespace DrasaVex.Client.Exchange.Excel.Books._2026.Helpers
{
    public class PurchaseBookAddPage_Helper_1086 : BookHelper
    {
        /// <summary>
        /// Caption of the only sheet described; it reads as the additional sheet of the purchase
        /// book from 2026.
        /// </summary>
        private const string cBoockForm = "Доплист книги покупок с 2026";

        /// <summary>
        /// This field initializer runs before the constructor body, so recreateBookInfos receives
        /// this one-element array.
        /// </summary>
        private sheetDescriptor[] shDescriptors = new List<sheetDescriptor>()
        {
            new sheetDescriptor(cBoockForm, 'A', 4)
        }.ToArray();

        public PurchaseBookAddPage_Helper_1086()
        {
            recreateBookInfos(shDescriptors);
        }

        /// <summary>
        /// Only the first descriptor of shD gets the appended columns. An empty shD makes First()
        /// throw after the base rebuild has already run.
        /// </summary>
        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            base.recreateBookInfos(shD, separs);
            // A caller-supplied separs is used when it is non-null. Otherwise the list under the
            // single ColumnSeparators key is used, and the constructor always takes that fallback
            // because it passes no separs.
            appendBookInfo(shD.First(), getColRefsDBs3(), separs ?? ColumnSeparators.First().Value);
        }

        /// <summary>
        /// Column letters map to one code or to two ';'-joined codes. The nine two-code columns
        /// C–H, K, M and N match the getSplitters keys one for one. Only A ("i") and T ("n") carry
        /// a fourth argument, so O and P have no flag here.
        /// </summary>
        private ColRefDBType[] getColRefsDBs3()
        {
            return new[]
            {
                xlSheetDescriptor.crt("A", "110000400001", "", "i"),
                xlSheetDescriptor.crt("B", "110000400002"),
                xlSheetDescriptor.crt("C", "110000400003;110000400004", "", "", numDat),
                xlSheetDescriptor.crt("D", "110000400005;110000400006", "", "", numDat),
                xlSheetDescriptor.crt("E", "110000400007;110000400008", "", "",numDat),
                xlSheetDescriptor.crt("F", "110000400009;110000400010", "", "",numDat),
                xlSheetDescriptor.crt("G", "110000400011;110000400012", "", "", multNumDat),
                xlSheetDescriptor.crt("H", "110000400029;110000400030", "", "", multNumDat),
                xlSheetDescriptor.crt("I", "110000400013", "", "", multDate),
                xlSheetDescriptor.crt("J", "110000400022"),
                xlSheetDescriptor.crt("K", "110000400014;110000400015", "", "", innKpp),
                xlSheetDescriptor.crt("L", "110000400023"),
                xlSheetDescriptor.crt("M", "110000400016;110000400017", "", "", innKpp),
                xlSheetDescriptor.crt("N", "110000400024;110000400019", "", "", moneyNameCode),
                xlSheetDescriptor.crt("O", "110000400020"),
                xlSheetDescriptor.crt("P", "110000400021"),
                xlSheetDescriptor.crt("Q", "110000400025"),
                xlSheetDescriptor.crt("R", "110000400026"),
                xlSheetDescriptor.crt("S", "110000400027"),
                xlSheetDescriptor.crt("T", "110000400028", "", "n", multNum)
            };
        }

        /// <summary>
        /// A space splits the number-and-date columns and N. A '/' splits K and M, whose captions
        /// read INN/KPP. Every key here is a two-code column above.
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
        /// Each read builds a new one-entry dictionary. The key 110000000000 shares the leading 11
        /// of every code in getColRefsDBs3, for example 110000400001.
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>
                {
                    {"110000000000", getLstColSeparatorDesc(getColumns(), getSplitters())}
                };
            }
        }

        /// <summary>
        /// Twenty labels for A–T, with 7а for column H. Every label except "1" and "19" ends in a
        /// space, so those eighteen strings hold that trailing space.
        /// </summary>
        protected override string[] columnsText => new[]
        {
            "1", "2 ", "3 ",  "4 ",  "5 ", "6 ",  "7 ", "7а ",  "8 ",  "9 ", "10 ", "11 ", "12 ","13 ","14 ","15 ","16 ","17 ","18 ","19"
        };
    }

}
