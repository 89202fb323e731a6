/*
 * Describes the one-sheet Excel layout named "Доплист Книги продаж с 2026", columns A through AF,
 * for the BookHelper machinery; its headers, splitters and labels match NdsBookHelper_9, while its
 * field codes and separator key start with 13. The constructor puts one sheetDescriptor into an
 * instance field and passes it to recreateBookInfos, which lets the base run with the same
 * arguments and then appends one book info. That info combines getColRefsDBs3 with either the
 * caller's separators or the single list of ColumnSeparators, made from getColumns and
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
    class NdsBookHelper_9_1 : BookHelper
    {
        const string cBoockForm = "Доплист Книги продаж с 2026";

        /// <summary>
        /// Holds one descriptor, set in the constructor before recreateBookInfos receives it.
        /// </summary>
        private sheetDescriptor[] shDescriptors;

        public NdsBookHelper_9_1()
        {
            List<sheetDescriptor> lstShD_L5Tax = new List<sheetDescriptor>();
            lstShD_L5Tax.Add(new sheetDescriptor(cBoockForm, 'A', 4));
            shDescriptors = lstShD_L5Tax.ToArray();

            // Runs after the field assignment, so the array passed here is already filled.
            recreateBookInfos(shDescriptors);
        }

        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            // The base receives the same arguments first; this override then adds its one sheet.
            base.recreateBookInfos(shD, separs);

            // Later descriptors are ignored; an empty sequence makes First throw
            // InvalidOperationException.
            sheetDescriptor sd = shD.First();
            ColRefDBType[] clRefsDB_L5 = getColRefsDBs3();
            // When separs is null the only entry of ColumnSeparators supplies the default list.
            var separsCur = separs ?? ColumnSeparators.First().Value;

            appendBookInfo(sd, clRefsDB_L5, separsCur);
        }

        /// <summary>
        /// A new single-key dictionary on each read, so First() always returns the list under
        /// "130000000000".
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>()
                {
                    //только одна пара
                    {"130000000000", getLstColSeparatorDesc(getColumns(), getSplitters())}
                };
            }
        }
        private Dictionary<string, char> getSplitters()
        {
            return new Dictionary<string, char>{{"C", ' '},
                {"E", ' '},
                {"F", ' '},
                {"G", ' '},
                {"I", '/'},
                {"K", '/'},
                {"L", ' '},
                {"M", ' '},
                {"N", ' '}};
        }
        /// <summary>
        /// Field codes per column; a semicolon joins two codes for one combined column. The codes
        /// skip around, as with V on 130000400022 after U on 130000400035, so write each one out
        /// explicitly. H and J have no entry, leaving 30 of the 32 headed columns mapped.
        /// </summary>
        private ColRefDBType[] getColRefsDBs3()
        {
            return new ColRefDBType[]{
                xlSheetDescriptor.crt("A", "130000400001","","i"),
                xlSheetDescriptor.crt("B", "130000400002",""),
                xlSheetDescriptor.crt("C", "130000400003;130000400004","", "", numDat),
                xlSheetDescriptor.crt("D", "130000400027",""),
                xlSheetDescriptor.crt("E", "130000400005;130000400006","", "", numDat),
                xlSheetDescriptor.crt("F", "130000400007;130000400008","", "", numDat),
                xlSheetDescriptor.crt("G", "130000400009;130000400010","", "", numDat),
                xlSheetDescriptor.crt("I", "130000400011;130000400012","", "", innKpp),
                xlSheetDescriptor.crt("K", "130000400013;130000400014","", "",innKpp),
                xlSheetDescriptor.crt("L", "130000400015;130000400016","", "",multNumDat),
                xlSheetDescriptor.crt("M", "130000400038;130000400039","", "",multNumDat),
                xlSheetDescriptor.crt("N", "130000400017","", "", moneyOnlyCode),
                xlSheetDescriptor.crt("O", "130000400018","", "n"),
                xlSheetDescriptor.crt("P", "130000400019","", "n"),
                xlSheetDescriptor.crt("Q", "130000400028", "", "n"),
                xlSheetDescriptor.crt("R", "130000400020","", "n"),
                xlSheetDescriptor.crt("S", "130000400021","", "n"),
                xlSheetDescriptor.crt("T", "130000400034","", "n"),
                xlSheetDescriptor.crt("U", "130000400035","", "n"),
                xlSheetDescriptor.crt("V", "130000400022","", "n"),
                xlSheetDescriptor.crt("W", "130000400029","", "n"),
                xlSheetDescriptor.crt("X", "130000400023","", "n"),
                xlSheetDescriptor.crt("Y", "130000400024","", "n"),
                xlSheetDescriptor.crt("Z", "130000400036","", "n"),
                xlSheetDescriptor.crt("AA", "130000400037","", "n"),
                xlSheetDescriptor.crt("AB", "130000400025",""),
                xlSheetDescriptor.crt("AC", "130000400030",""),
                xlSheetDescriptor.crt("AD", "130000400031",""),
                xlSheetDescriptor.crt("AE", "130000400032",""),
                xlSheetDescriptor.crt("AF", "130000400033","", "", multNum),
            };
        }
        /// <summary>
        /// Thirty-two headers, A to AF, equal in count to columnsText.
        /// </summary>
        private Dictionary<string, string> getColumns()
        {
            return new Dictionary<string, string> {
    { "A", "N п/п" },
    { "B", "Код вида операции " },
    { "C", "Номер и дата счета-фактуры продавца" },
    { "D", "Код вида товара " },
    { "E", "Номер и дата исправления счета-фактуры продавца" },
    { "F", "Номер и дата корректировочного счета-фактуры продавца" },
    { "G", "Номер и дата исправления корректировочного счета-фактуры продавца" },
    { "H", "Наименование покупателя" },
    { "I", "ИНН/КПП покупателя" },
    { "J", "Наименование посредника" },
    { "K", "ИНН/ КПП посредника" },
    { "L", "Номер и дата документа, подтверждающего оплату " },
    { "M", "Номер и дата СФ продавца, ранее выставленного при получении оплаты" },
    { "N", "Наименование и код валюты" },
    { "O", "Стоимость продаж по СФ ... в валюте СФ" },
    { "P", "Стоимость продаж по СФ ... в рублях и копейках" },
    { "Q", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 22 %" },
    { "R", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 20 или 18 %" },
    { "S", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 10 %" },
    { "T", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 7%" },
    { "U", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 5 %" },
    { "V", "Стоимость продаж, облагаемых налогом, по СФ...по ставке: 0 %" },
    { "W", "Сумма налога по СФ...по ставке: 22 %" },
    { "X", "Сумма налога по СФ...по ставке: 20 или 18 %" },
    { "Y", "Сумма налога по СФ...по ставке: 10 %" },
    { "Z", "Сумма налога по СФ...по ставке: 7 %" },
    { "AA", "Сумма налога по СФ...по ставке: 5 %" },
    { "AB", "Стоимость продаж, освобождаемых от налога, по СФ.." },
    { "AC", "Регистрационный номер декларации на товары...(РНПТ)" },
    { "AD", "Код количественной единицы измерения товара..." },
    { "AE", "Количество товара, подлежащего прослеживаемости..." },
    { "AF", "Стоимость товара, подлежащего прослеживаемости..." },
            };
        }
        protected override string[] columnsText
        {
            get
            {
                // Labels for A to AF in order; the lettered suffixes, such as "13а" and "13б" on O
                // and P, bring the count to 32.
                return new string[] { "1", "2", "3", "3а", "4", "5", "6", "7", "8", "9", "10", "11", "11а", "12", "13а", "13б",
                "14", "14а", "15", "15а", "15б", "16", "17", "17а", "18", "18а", "18б", "19", "20", "21", "22", "23" };

            }
        }
    }
}
