/*
 * Describes one worksheet layout of thirty-two columns, A through AF, with codes that all start
 * with 1300004, plus header captions and separators. The constructor passes shDescriptors to
 * recreateBookInfos. That method runs the base BookHelper rebuild and appends one book info from
 * getColRefsDBs3 and a separator list. ColumnSeparators pairs the getColumns captions with the
 * getSplitters characters under one key. columnsText gives the thirty-two printed labels in column
 * order. The column letters in getColRefsDBs3, getColumns and getSplitters, and the positions in
 * columnsText, have to agree for a column to line up across the tables.
 */
#region

using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

#endregion

namespace DrasaVex.Client.Exchange.Excel.Books._2026.Helpers
{
    public class SaleBookAddPage_Helper_1088 : BookHelper
    {
        /// <summary>
        /// Caption of the only sheet described; it reads as the additional sheet of the sales book
        /// from 2026.
        /// </summary>
        private const string cBoockForm = "Доплист Книги продаж с 2026";

        /// <summary>
        /// This field initializer runs before the constructor body, so recreateBookInfos receives
        /// this one-element array.
        /// </summary>
        private sheetDescriptor[] shDescriptors = new List<sheetDescriptor>()
        {
            new sheetDescriptor(cBoockForm, 'A', 4)
        }.ToArray();

        public SaleBookAddPage_Helper_1088()
        {
            recreateBookInfos(shDescriptors);
        }

        /// <summary>
        /// Only the first descriptor gets the appended columns. An empty shD makes First() throw
        /// InvalidOperationException after the base rebuild has run.
        /// </summary>
        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            base.recreateBookInfos(shD, separs);
            // A non-null separs overrides the list under the single ColumnSeparators key. The
            // constructor passes none, so it always uses that list.
            appendBookInfo(shD.First(), getColRefsDBs3(), separs ?? ColumnSeparators.First().Value);
        }

        /// <summary>
        /// Each read builds a new one-entry dictionary and calls getColumns and getSplitters again.
        /// The key 130000000000 shares the leading 13 of every code in getColRefsDBs3.
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {

            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>
                {
                    {"130000000000", getLstColSeparatorDesc(getColumns(), getSplitters())}
                };
            }
        }

        private Dictionary<string, char>  getSplitters()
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
        /// The codes do not follow column order. For example, D is 130000400027 between C's 03/04
        /// and E's 05/06, and Q, W, T, U, Z and AA take 28, 29, 37, 38, 39 and 40. So a code has to
        /// be matched by column letter, not by position. Columns O through AA and AF carry the "n"
        /// flag, while AB through AE carry none. Only AF has multNum.
        /// </summary>
        private ColRefDBType[] getColRefsDBs3()
        {
            return new[]
            {
                xlSheetDescriptor.crt("A", "130000400001", "", "i"),
                xlSheetDescriptor.crt("B", "130000400002"),
                xlSheetDescriptor.crt("C", "130000400003;130000400004", "", "", numDat),
                xlSheetDescriptor.crt("D", "130000400027"),
                xlSheetDescriptor.crt("E", "130000400005;130000400006", "", "",numDat),
                xlSheetDescriptor.crt("F", "130000400007;130000400008", "", "",numDat),
                xlSheetDescriptor.crt("G", "130000400009;130000400010", "", "", numDat),
                xlSheetDescriptor.crt("H", "130000400030"),
                xlSheetDescriptor.crt("I", "130000400011;130000400012", "", "", innKpp),
                xlSheetDescriptor.crt("J", "130000400031"),
                xlSheetDescriptor.crt("K", "130000400013;130000400014", "", "", innKpp),
                xlSheetDescriptor.crt("L", "130000400015;130000400016", "", "", multNumDat),
                xlSheetDescriptor.crt("M", "130000400041;130000400042", "", "", multNumDat),
                xlSheetDescriptor.crt("N", "130000400032;130000400017", "", "", moneyNameCode),
                xlSheetDescriptor.crt("O", "130000400018", "", "n"),
                xlSheetDescriptor.crt("P", "130000400019", "", "n"),
                xlSheetDescriptor.crt("Q", "130000400028", "", "n"),
                xlSheetDescriptor.crt("R", "130000400020", "", "n"),
                xlSheetDescriptor.crt("S", "130000400021", "", "n"),
                xlSheetDescriptor.crt("T", "130000400037", "", "n"),
                xlSheetDescriptor.crt("U", "130000400038", "", "n"),
                xlSheetDescriptor.crt("V", "130000400022", "", "n"),
                xlSheetDescriptor.crt("W", "130000400029", "", "n"),
                xlSheetDescriptor.crt("X", "130000400023", "", "n"),
                xlSheetDescriptor.crt("Y", "130000400024", "", "n"),
                xlSheetDescriptor.crt("Z", "130000400039", "", "n"),
                xlSheetDescriptor.crt("AA", "130000400040", "", "n"),
                xlSheetDescriptor.crt("AB", "130000400025"),
                xlSheetDescriptor.crt("AC", "130000400033"),
                xlSheetDescriptor.crt("AD", "130000400034"),
                xlSheetDescriptor.crt("AE", "130000400035"),
                xlSheetDescriptor.crt("AF", "130000400036", "", "n", multNum)
            };
        }

        /// <summary>
        /// Captions by column letter. Q–V are the sale values taxed at 22, 20 or 18, 10, 7, 5 and 0
        /// percent. W–AA are the tax amounts at 22, 20 or 18, 10, 7 and 5 percent, so there is no 0
        /// percent tax amount column.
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

        
        /// <summary>
        /// Thirty-two labels, one per column from A to AF. Letter suffixes mark the inserted
        /// columns: D is 3а, M is 11а, O and P are 13а and 13б, and Q–V run 14, 14а, 15, 15а, 15б,
        /// 16. All labels except "1" and "23" end in a space.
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
