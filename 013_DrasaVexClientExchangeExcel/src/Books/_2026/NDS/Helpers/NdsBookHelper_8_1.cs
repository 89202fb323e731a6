/*
 * Describes a one-sheet Excel layout, the sheet named "Доплист книги покупок с 2026", for the
 * BookHelper machinery: each column letter is tied to one or two field codes, a header text, a
 * printed column label and, for combined columns, a splitter character. The constructor puts the
 * single sheetDescriptor into an instance field and passes it to recreateBookInfos. That override
 * lets the base run with the same arguments, then appends one book info from getColRefsDBs3 and,
 * unless separators are supplied, the only list in ColumnSeparators, which pairs getColumns with
 * getSplitters.
 */
using DrasaVex.Client.Exchange.Excel.Books;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

using DrasaVex.Client.Main.Module.Interface;

using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers
{
    class NdsBookHelper_8_1 : BookHelper
    {
        const string cBoockForm = "Доплист книги покупок с 2026";

        /// <summary>
        /// Holds exactly one descriptor; it is filled in the constructor before recreateBookInfos
        /// reads it.
        /// </summary>
        private sheetDescriptor[] shDescriptors;

        public NdsBookHelper_8_1()
        {
            List<sheetDescriptor> lstShD_L5Tax = new List<sheetDescriptor>();
            lstShD_L5Tax.Add(new sheetDescriptor(cBoockForm, 'A', 4));
            shDescriptors = lstShD_L5Tax.ToArray();

            // Must follow the assignment above, since shDescriptors is the argument passed.
            recreateBookInfos(shDescriptors);
        }

        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            // The base runs first with the same shD and separs; this override only adds the one
            // sheet afterwards.
            base.recreateBookInfos(shD, separs);

            // Only the first descriptor is used; an empty sequence makes First throw
            // InvalidOperationException.
            sheetDescriptor sd = shD.First();
            ColRefDBType[] clRefsDB_L5 = getColRefsDBs3();
            // With no separators from the caller, the single entry of ColumnSeparators is used;
            // that property builds new header and splitter maps on every read.
            var separsCur = separs ?? ColumnSeparators.First().Value;

            appendBookInfo(sd, clRefsDB_L5, separsCur);
        }
        /// <summary>
        /// Ties sheet columns to field codes. A value like "110000400003;110000400004" gives two
        /// codes to one column; the two-code columns C to H, K and M all have a splitter in
        /// getSplitters, and N has one too with a single code. J and L have headers in getColumns
        /// but no entry here.
        /// </summary>
        private ColRefDBType[] getColRefsDBs3()
        {
            return new ColRefDBType[]{
                xlSheetDescriptor.crt("A", "110000400001","","i"),
                xlSheetDescriptor.crt("B", "110000400002"),
                xlSheetDescriptor.crt("C", "110000400003;110000400004", "", "", numDat),
                xlSheetDescriptor.crt("D", "110000400005;110000400006", "", "" , numDat),
                xlSheetDescriptor.crt("E", "110000400007;110000400008", "", "", numDat),
                xlSheetDescriptor.crt("F", "110000400009;110000400010", "", "", numDat),
                xlSheetDescriptor.crt("G", "110000400011;110000400012", "", "", multNumDat),
                xlSheetDescriptor.crt("H", "110000400026;110000400027", "", "", multNumDat),
                xlSheetDescriptor.crt("I", "110000400013", "", "", multDate),
                xlSheetDescriptor.crt("K", "110000400014;110000400015", "", "", innKpp),
                xlSheetDescriptor.crt("M", "110000400016;110000400017", "", "", innKpp),
                xlSheetDescriptor.crt("N", "110000400019", "", "", moneyOnlyCode),
                xlSheetDescriptor.crt("O", "110000400020", "", "n"),
                xlSheetDescriptor.crt("P", "110000400021", "", "n"),
                xlSheetDescriptor.crt("Q", "110000400022", "", ""),
                xlSheetDescriptor.crt("R", "110000400023", "", ""),
                xlSheetDescriptor.crt("S", "110000400024", "", ""),
                xlSheetDescriptor.crt("T", "110000400025", "", "n", multNum),
            };
        }
        /// <summary>
        /// Character between the parts of each combined column: a space for the number-and-date
        /// columns C to H and the currency column N, '/' for the two-part K and M.
        /// </summary>
        private Dictionary<string, char> getSplitters()
        {
            return new Dictionary<string, char>{{"C", ' '},
                {"D", ' '},
                {"E", ' '},
                {"F", ' '},
                {"G", ' '},
                {"H", ' '},
                {"K", '/'},
                {"M", '/'},
                {"N", ' '}};

        }
        /// <summary>
        /// Twenty headers, A to T, the same count as columnsText.
        /// </summary>
        private Dictionary<string, string> getColumns()
        {
            return new Dictionary<string, string> {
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
                {"T", "Стоимость товара, подлежащего прослеживаемости, без НДС..."},
            };
        }
        /// <summary>
        /// Each read returns a new dictionary with one key, so First() in recreateBookInfos always
        /// lands on that key's list.
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>()
                {
                    //только одна пара
                    {"110000000000", getLstColSeparatorDesc(getColumns(), getSplitters())}
                };
            }
        }
        protected override string[] columnsText
        {
            get
            {
                return new string[] { "1", "2 ", "3 ", "4 ", "5 ", "6 ", "7 ", "7а ", "8 ", "9 ", "10 ", "11 ", "12 ", "13 ", "14 ", "15 ", "16 ", "17 ", "18 ", "19" };

            }
        }
    }
}
