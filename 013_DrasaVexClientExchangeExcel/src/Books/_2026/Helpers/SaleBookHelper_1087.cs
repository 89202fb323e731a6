/*
 * Describes one worksheet layout of thirty-two columns, A through AF, with codes that all start
 * with 1200004, plus header captions and separators. The constructor hands the shared descriptor
 * array to recreateBookInfos. That method runs the base BookHelper rebuild and then appends one
 * book info from getColRefsDBs3 and a separator list. ColumnSeparators joins the getColumns
 * captions with the getSplitters characters, and columnsText supplies the printed labels in column
 * order. The tables match the additional-sheet layout column for column, differing in the code
 * prefix 12 and the sheet caption.
 */
#region

using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

#endregion

namespace DrasaVex.Client.Exchange.Excel.Books._2026.Helpers
{
    public class SaleBookHelper_1087 : BookHelper
    {
        /// <summary>
        /// Caption of the only sheet described; it reads as the sales book from 2026.
        /// </summary>
        private const string cBoockForm = "Книга продаж с 2026";

        /// <summary>
        /// This field is static, so one array is shared by every instance. Its initializer runs
        /// before the first instance constructor, so the constructor always sees it filled.
        /// </summary>
        private static sheetDescriptor[] shDescriptors = new List<sheetDescriptor>()
        {
            new sheetDescriptor(cBoockForm, 'A', 4)
        }.ToArray();

        public SaleBookHelper_1087()
        {
            recreateBookInfos(shDescriptors);
        }

        /// <summary>
        /// Only the first descriptor of shD gets the appended columns. An empty shD makes First()
        /// throw InvalidOperationException once the base rebuild has finished.
        /// </summary>
        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            base.recreateBookInfos(shD, separs);
            // A non-null separs replaces the list under the single ColumnSeparators key. The
            // constructor passes none, so it always appends with that list.
            appendBookInfo(shD.First(), getColRefsDBs3(), separs ?? ColumnSeparators.First().Value);
        }

        /// <summary>
        /// The codes are keyed by column, not by position. D takes 120000400027, and Q, W, T, U, Z
        /// and AA take 28, 29, 37, 38, 39 and 40. So inserting a column means choosing its code
        /// explicitly. The nine two-code columns C, E, F, G, I, K, L, M and N are exactly the
        /// getSplitters keys. O through AA and AF carry "n", while AB through AE carry none.
        /// </summary>
        private ColRefDBType[] getColRefsDBs3()
        {
            return new[]
            {
                xlSheetDescriptor.crt("A", "120000400001", "", "i"),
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
                xlSheetDescriptor.crt("M", "120000400041;120000400042", "", "", multNumDat),
                xlSheetDescriptor.crt("N", "120000400032;120000400017", "", "", moneyNameCode),
                xlSheetDescriptor.crt("O", "120000400018", "", "n"),
                xlSheetDescriptor.crt("P", "120000400019", "", "n"),
                xlSheetDescriptor.crt("Q", "120000400028", "", "n"),
                xlSheetDescriptor.crt("R", "120000400020", "", "n"),
                xlSheetDescriptor.crt("S", "120000400021", "", "n"),
                xlSheetDescriptor.crt("T", "120000400037", "", "n"),
                xlSheetDescriptor.crt("U", "120000400038", "", "n"),
                xlSheetDescriptor.crt("V", "120000400022", "", "n"),
                xlSheetDescriptor.crt("W", "120000400029", "", "n"),
                xlSheetDescriptor.crt("X", "120000400023", "", "n"),
                xlSheetDescriptor.crt("Y", "120000400024", "", "n"),
                xlSheetDescriptor.crt("Z", "120000400039", "", "n"),
                xlSheetDescriptor.crt("AA", "120000400040", "", "n"),
                xlSheetDescriptor.crt("AB", "120000400025"),
                xlSheetDescriptor.crt("AC", "120000400033"),
                xlSheetDescriptor.crt("AD", "120000400034"),
                xlSheetDescriptor.crt("AE", "120000400035"),
                xlSheetDescriptor.crt("AF", "120000400036", "", "n", multNum)
            };
        }

        /// <summary>
        /// Captions by column letter. Q–V hold the sale values taxed at 22, 20 or 18, 10, 7, 5 and
        /// 0 percent, and W–AA the tax amounts at the same rates except 0 percent. So the value
        /// columns number six and the tax columns five.
        /// </summary>
        private Dictionary<string, string> getColumns()
        {
            return new Dictionary<string, string>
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
                {"M", "Номер и дата СФ продавца, ранее выставленного при получении оплаты"}, 
                {"N", "Наименование и код валюты"}, 
                {"O", "Стоимость продаж по СФ ... в валюте СФ"}, 
                {"P", "Стоимость продаж по СФ ... в рублях и копейках"}, 
                {"Q", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 22 %"}, 
                {"R", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 20 или 18 %"}, 
                {"S", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 10 %"}, 
                {"T", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 7%"}, 
                {"U", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 5 %"}, 
                {"V", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 0 %"}, 
                {"W", "Сумма налога по СФ...по ставке: 22 %"}, 
                {"X", "Сумма налога по СФ...по ставке: 20 или 18 %"}, 
                {"Y", "Сумма налога по СФ...по ставке: 10 %"}, 
                {"Z", "Сумма налога по СФ...по ставке: 7 %"}, 
                {"AA", "Сумма налога по СФ...по ставке: 5 %"}, 
                {"AB", "Стоимость продаж, освобождаемых от налога, по СФ.."}, 
                {"AC", "Регистрационный номер декларации на товары...(РНПТ)"}, 
                {"AD", "Код количественной единицы измерения товара..."}, 
                {"AE", "Количество товара, подлежащего прослеживаемости..."}, 
                {"AF", "Стоимость товара, подлежащего прослеживаемости..."}
            };
        }

        private Dictionary<string,char> getSplitters()
        {
            return new Dictionary<string, char>
            {
                {"C", ' '},
                {"E", ' '},
                {"F", ' '},
                {"G", ' '},
                {"I", '/'},
                {"K", '/'},
                {"L", ' '},
                {"M", ' '},
                {"N", ' '}
            };
        }

        /// <summary>
        /// Each read creates a new one-entry dictionary and re-runs both builders. The key
        /// 120000000000 shares the leading 12 of every code above, for example 120000400001 for
        /// column A.
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>
                {
                    {
                        "120000000000", 
                        getLstColSeparatorDesc(getColumns(), getSplitters())
                    }
                };
            }
        }

        /// <summary>
        /// Thirty-two labels, one per column from A to AF. For example, D is 3а, M is 11а, O and P
        /// are 13а and 13б, X is 17а and AF is 23. Every label except "1" and "23" carries a
        /// trailing space.
        /// </summary>
        protected override string[] columnsText => new[]
        {
            "1",
            "2 ",
            "3 ",
            "3а ",
            "4 ",
            "5 ",
            "6 ",
            "7 ",
            "8 ",
            "9 ", 
            "10 ",
            "11 ",
            "11а ", 
            "12 ",
            "13а ",
            "13б ", 
            "14 ",
            "14а ",
            "15 ",
            "15а ", 
            "15б ", 
            "16 ",
            "17 ",
            "17а ",
            "18 ",
            "18а ",
            "18б ",
            "19 ", 
            "20 ", 
            "21 ", 
            "22 ", 
            "23"
        };
    }

}
