/*
 * Describes the Excel layout of the purchase book form from 2026: one sheet, 20 headed columns
 * A–T, and a mapping from columns to data codes with the prefix 1000004. The constructor builds
 * the sheet descriptor and hands it to recreateBookInfos. That method runs the base version and
 * then appends one book entry from the first descriptor, the mapping from getColRefsDBs3, and
 * either the given separators or the default list under key 100000000000. The default list
 * combines the header texts with per-column split characters.
 */
namespace DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using DrasaVex.Client.Exchange.Excel.Books.Helpers;
    using DrasaVex.Client.Exchange.Excel.Common;

    public class NdsBookHelper_8 : BookHelper
    {
        private const string cBoockForm = "Форма книги покупок с 2026";

        /// <summary>Шаблоны кодов страниц в Excel документах</summary>
        private sheetDescriptor[] shDescriptors;

        /// <summary>
        /// The descriptor is set before the virtual recreateBookInfos call, which receives it; a
        /// subclass override would run before that subclass's constructor body.
        /// </summary>
        public NdsBookHelper_8()
        {
            shDescriptors = new List<sheetDescriptor>
            {
                new sheetDescriptor(cBoockForm, 'A', 4)
            }.ToArray();

            recreateBookInfos(shDescriptors);
        }


        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD,
            IList<ColumnVSeparatorDesc> separs = null)
        {
            base.recreateBookInfos(shD, separs);

            // First throws InvalidOperationException on an empty shD, and only the first
            // descriptor receives an entry.
            sheetDescriptor sd = shD.First();

            ColRefDBType[] descColRefs = this.getColRefsDBs3();
            IList<ColumnVSeparatorDesc> descSeps =
                separs ?? ColumnSeparators.First().Value;
            appendBookInfo(sd, descColRefs, descSeps);
        }

        private ColRefDBType[] getColRefsDBs3()
        {
            return new[]
            {
                crt("A", "100000400001", "1", "i"),
                crt("B", "100000400002", "2"),
                crt("C", "100000400003;100000400004", "3", realT: numDat),
                crt("D", "100000400005;100000400006", realT: numDat),
                crt("E", "100000400007;100000400008", realT: numDat),
                crt("F", "100000400009;100000400010", realT: numDat),
                crt("G", "100000400011;100000400012", realT: multNumDat),
                crt("H", "100000400026;100000400027", realT: multNumDat),
                crt("I", "100000400013", realT: multDate),
                crt("K", "100000400014;100000400015", realT: innKpp),
                crt("M", "100000400016;100000400017", realT: innKpp),
                crt("N", "100000400019", realT: moneyOnlyCode),
                crt("O", "100000400020", "", "n"),
                crt("P", "100000400021", "", "n"),
                crt("Q", "100000400022"),
                crt("R", "100000400023"),
                crt("S", "100000400024"),
                crt("T", "100000400025", "", "n", realT: multNum),
            };
        }

        /// <summary>
        /// K and M, typed innKpp, split on '/'. The number-and-date columns C–H split on a space,
        /// and so does N, even though it maps to a single moneyOnlyCode code.
        /// </summary>
        private Dictionary<string, char> getSplitters()
        {
            // [кол] [разделитель], для следующих колонок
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
                {"N", ' '},
            };
        }

        /// <summary>
        /// Колонки книги покупок для Excel
        /// </summary>
        private Dictionary<string, string> getColumns()
        {
            return new Dictionary<string, string>
            {
                {"A", "N п/п"},
                {"B", "Код вида операции"},
                {"C", "Номер и дата счета-фактуры продавца"},
                {"D", "Номер и дата исправления счета-фактуры продавца"},
                {"E", "Номер и дата корректировочного счета-фактуры продавца"},
                {
                    "F",
                    "Номер и дата исправления корректировочного счета-фактуры продавца"
                },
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
        /// Колонки и разделители для Excel
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            // Returns a new dictionary on every read, so the null-separators path in
            // recreateBookInfos rebuilds the list from the header and splitter tables each time.
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>
                {
                    {"100000000000", getLstColSeparatorDesc(this.getColumns(), getSplitters())}
                };
            }
        }

        /// <summary>
        /// 20 labels for A–T, in order. "7а" sits between "7" and "8" and belongs to column H, so
        /// the later letters I–T carry 8–19.
        /// </summary>
        protected override string[] columnsText => new[]
        {
            "1", "2", "3", "4", "5", "6", "7", "7а", "8", "9", "10", "11", "12", "13", "14", "15", "16",
            "17", "18", "19"
        };

    }
}
