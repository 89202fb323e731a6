/*
 * Describes the one-sheet Excel layout named "Книга продаж с 2026", columns A through AF, for the
 * BookHelper machinery. The sheet descriptor array is static and built once by the static
 * constructor; every instance constructor passes that same array to recreateBookInfos. The
 * override lets the base run with the same arguments and then appends one book info from
 * getColRefsDBs3 plus, unless the caller supplies separators, the single list in ColumnSeparators.
 * That list is built from the headers of getColumns and the splitter characters of getSplitters.
 */
using DrasaVex.Client.Exchange.Excel.Books;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

using DrasaVex.Client.Main.Module.Interface;

using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers
{
    class NdsBookHelper_9 : BookHelper
    {
        const string cBoockForm = "Книга продаж с 2026";

        /// <summary>
        /// Shared by all instances; the runtime runs the static constructor before the first
        /// instance constructor, so the array is set when it is passed on.
        /// </summary>
        static sheetDescriptor[] shDescriptors;

        static NdsBookHelper_9()
        {
            List<sheetDescriptor> lstShD_L5Tax = new List<sheetDescriptor>();
            lstShD_L5Tax.Add(new sheetDescriptor(cBoockForm, 'A', 4));
            shDescriptors = lstShD_L5Tax.ToArray();
        }

        public NdsBookHelper_9()
        {
            // Each new instance rebuilds its book infos from the shared array.
            recreateBookInfos(shDescriptors);
        }

        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            // The base receives the same arguments first; this override then adds its one sheet.
            base.recreateBookInfos(shD, separs);

            // Only the first descriptor is read; an empty sequence makes First throw
            // InvalidOperationException.
            sheetDescriptor sd = shD.First();
            ColRefDBType[] clRefsDB_L5 = getColRefsDBs3();
            // A null separs falls back to the one entry of ColumnSeparators, rebuilt on this read.
            var separsCur = separs ?? ColumnSeparators.First().Value;

            appendBookInfo(sd, clRefsDB_L5, separsCur);
        }
        /// <summary>
        /// Thirty-two headers, A to AF, the same count as columnsText; several texts end in a
        /// space.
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
        /// <summary>
        /// Ties columns to field codes. Codes do not follow column order: Q takes 120000400028
        /// while R takes 120000400020, so a new column needs its code written out, not counted.
        /// Every two-code column (C, E, F, G, I, K, L, M) has a splitter; H and J have headers but
        /// no entry, so 30 of the 32 columns are mapped.
        /// </summary>
        private ColRefDBType[] getColRefsDBs3()
        {
            return new ColRefDBType[]{
                xlSheetDescriptor.crt("A", "120000400001","","i"),
                xlSheetDescriptor.crt("B", "120000400002",""),
                xlSheetDescriptor.crt("C", "120000400003;120000400004","", "", numDat),
                xlSheetDescriptor.crt("D", "120000400027",""),
                xlSheetDescriptor.crt("E", "120000400005;120000400006","", "", numDat),
                xlSheetDescriptor.crt("F", "120000400007;120000400008","", "", numDat),
                xlSheetDescriptor.crt("G", "120000400009;120000400010","", "", numDat),
                xlSheetDescriptor.crt("I", "120000400011;120000400012","", "", innKpp),
                xlSheetDescriptor.crt("K", "120000400013;120000400014","", "",innKpp),
                xlSheetDescriptor.crt("L", "120000400015;120000400016","", "",multNumDat),
                xlSheetDescriptor.crt("M", "120000400038;120000400039","", "",multNumDat),
                xlSheetDescriptor.crt("N", "120000400017","", "", moneyOnlyCode),
                xlSheetDescriptor.crt("O", "120000400018","", "n"),
                xlSheetDescriptor.crt("P", "120000400019","", "n"),
                xlSheetDescriptor.crt("Q", "120000400028", "", "n"),
                xlSheetDescriptor.crt("R", "120000400020","", "n"),
                xlSheetDescriptor.crt("S", "120000400021","", "n"),
                xlSheetDescriptor.crt("T", "120000400034","", "n"),
                xlSheetDescriptor.crt("U", "120000400035","", "n"),
                xlSheetDescriptor.crt("V", "120000400022","", "n"),
                xlSheetDescriptor.crt("W", "120000400029","", "n"),
                xlSheetDescriptor.crt("X", "120000400023","", "n"),
                xlSheetDescriptor.crt("Y", "120000400024","", "n"),
                xlSheetDescriptor.crt("Z", "120000400036","", "n"),
                xlSheetDescriptor.crt("AA", "120000400037","", "n"),
                xlSheetDescriptor.crt("AB", "120000400025",""),
                xlSheetDescriptor.crt("AC", "120000400030",""),
                xlSheetDescriptor.crt("AD", "120000400031",""),
                xlSheetDescriptor.crt("AE", "120000400032",""),
                xlSheetDescriptor.crt("AF", "120000400033","", "", multNum),
            };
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
        /// Builds a fresh one-key dictionary on each read, so First() in recreateBookInfos always
        /// picks the list under "120000000000".
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>()
                {
                    //только одна пара
                    {"120000000000", getLstColSeparatorDesc(getColumns(), getSplitters())}
                };
            }
        }
        protected override string[] columnsText
        {
            get
            {
                // Thirty-two labels in column order: D is "3а", M is "11а", Q is "14" and R is
                // "14а"; keeping the count at 32 keeps each label on its column.
                return new string[] { "1", "2", "3", "3а", "4", "5", "6", "7", "8", "9", "10", "11", "11а", "12", "13а", "13б",
                "14", "14а", "15", "15а", "15б", "16", "17", "17а", "18", "18а", "18б", "19", "20", "21", "22", "23" };

            }
        }
    }
}
