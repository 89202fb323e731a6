/*
 * Describes the Excel layout of the journal of issued invoices (form id 14): one sheet, 23 headed
 * columns A–W labelled 1–23, and a mapping from those columns to data codes with the prefix
 * 1400005. The constructor builds the sheet descriptor and passes it to recreateBookInfos. That
 * method runs the base version and then appends one book entry made from the first descriptor, the
 * column mapping and the separators. When the caller gives no separators, they come from
 * ColumnSeparators, which pairs the header texts with per-column split characters under the key
 * 140000500000.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

#endregion

namespace DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers
{
    internal class NdsBookHelper_10 : BookHelper
    {
        /// <summary>ID формы "Журнал выставленных СФ 2021"</summary>
        protected internal const int cOutFacturaId = 14;

        /// <summary>Эксель</summary>
        protected internal const string cOutFactura = "журнал выставленных СФ 2021";

        /// <summary>Шаблоны кодов страниц в Excel документах</summary>
        private sheetDescriptor[] shDescriptors;

        /// <summary>
        /// shDescriptors is filled before the call because it is the argument. recreateBookInfos is
        /// virtual, so an override in a subclass would run before that subclass's constructor body.
        /// </summary>
        public NdsBookHelper_10()
        {
            shDescriptors = new List<sheetDescriptor>
            {
                new sheetDescriptor(cOutFactura, 'A', 4)
            }.ToArray();

            recreateBookInfos(shDescriptors);
        }


        /// <summary>Пересоздать спецификацию листов Экселя от одного док.типа</summary>
        /// <param name="shD">Таблица шаблонов страниц документа</param>
        /// <param name="separs">Спeцификация разделителей колонки и текст заполнения ее</param>
        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD,
            IList<ColumnVSeparatorDesc> separs = null)
        {
            base.recreateBookInfos(shD, separs);

            // First throws InvalidOperationException when shD is empty, and this override adds no
            // entry for any descriptor after the first.
            sheetDescriptor sd = shD.First();

            ColRefDBType[] outFacturaColRefs = getOutFacturaColRefs();
            // A null separs falls back to the single entry of a freshly built ColumnSeparators
            // dictionary, the 140000500000 list.
            IList<ColumnVSeparatorDesc> outFacturaSeps =
                separs ?? ColumnSeparators.First().Value;
            appendBookInfo(sd, outFacturaColRefs, outFacturaSeps);
        }


        /// <summary>
        /// Selects the entry whose key starts with "14", the text of cOutFacturaId. The one key,
        /// 140000500000, matches, so this is the same list the null fallback uses; First throws
        /// InvalidOperationException if no key matches.
        /// </summary>
        private IList<ColumnVSeparatorDesc> getOutFacturaSeps()
        {
            return ColumnSeparators
                .First(d => d.Key.StartsWith(cOutFacturaId.ToString())).Value;
        }


        /// <summary>
        /// Codes run from 140000500001 to 140000500028 in letter order, and H and J have headers
        /// but no entry here. Each column given two ';'-joined codes (D–G, I, K, L) also appears in
        /// getOutFacturaSplitters; for example, D is split on a space and paired with 140000500004
        /// and 140000500005.
        /// </summary>
        private ColRefDBType[] getOutFacturaColRefs()
        {
            return new[]
            {
                crt("A", "140000500001", "", "i"),
                crt("B", "140000500002", "", "d"),
                crt("C", "140000500003"),
                crt("D", "140000500004;140000500005", realT: numDat),
                crt("E", "140000500006;140000500007", realT: numDat),
                crt("F", "140000500008;140000500009", realT: numDat),
                crt("G", "140000500010;140000500011", realT: numDat),
                crt("I", "140000500012;140000500013", realT: innKpp),
                crt("K", "140000500014;140000500015", realT: innKpp),
                crt("L", "140000500016;140000500017", realT: numDat),
                crt("M", "140000500018", realT: moneyOnlyCode),
                crt("N", "140000500019", "", "n"),
                crt("O", "140000500020", "", "n"),
                crt("P", "140000500021", "", "n"),
                crt("Q", "140000500022", "", "n"),
                crt("R", "140000500023", "", "n"),
                crt("S", "140000500024", "", "n"),
                crt("T", "140000500025"),
                crt("U", "140000500026"),
                crt("V", "140000500027"),
                crt("W", "140000500028", realT: multNum)                
            };
        }


        private Dictionary<string, char> getOutFacturaSplitters()
        {
            // [кол] [разделитель], для следующих колонок
            return new Dictionary<string, char>
            {
                {"D", ' '},
                {"E", ' '},
                {"F", ' '},
                {"G", ' '},
                {"I", '/'},
                {"K", '/'},
                {"L", ' '},
                {"M", ' '}
            };
        }


        private Dictionary<string, string> getOutFacturaColumns()
        {
            return new Dictionary<string, string>
            {
                {"A", "N п/п"},
                {"B", "Дата выставления"},
                {"C", "Код вида операции множественное поле"},
                {"D", "Номер и дата счета-фактуры"},
                {"E", "Номер и дата исправления счета-фактуры"},
                {"F", "Номер и дата корректировочного счета-фактуры"},
                {"G", "Номер и дата исправления корректировочного счета-фактуры"},
                {"H", "Наименование покупателя"},
                {"I", "ИНН/КПП покупателя"},
                {"J", "Сведения из счетов-фактур, полученных от продавцов. Наименование продавца"},
                {"K", "Сведения из счетов-фактур, полученных от продавцов. ИНН/КПП продавца"},
                {"L", "Сведения из счетов-фактур, полученных от продавцов. Номер и дата счета-фактуры"},
                {"M", "Наименование и код валюты"},
                {"N", "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре - всего"},
                {"O", "В том числе сумма налога по счету-фактуре"},
                {"P", "Разница стоимости с учетом налога по корректировочному счету-фактуре. Уменьшение."},
                {"Q", "Разница стоимости с учетом налога по корректировочному счету-фактуре. Увеличение."},
                {"R", "Разница налога по корректировочному счету-фактуре. Уменьшение"},
                {"S", "Разница налога по корректировочному счету-фактуре. Увеличение"},
                {"T", "Регистрационный номер декларации на товары или...(РНПТ)"},
                {"U", "Код количественной единицы измерения товара, используемой в целях осуществления прослеживаемости"},
                {"V", "Количество товара, подлежащего прослеживаемости, в количественной единице измерения товара"},
                {"W", "Стоимость товара, подлежащего прослеживаемости, без НДС в рублях"}
            };
        }


        /// <summary>
        /// A new dictionary is built on every read, combining the 23 headers with the splitters
        /// through getLstColSeparatorDesc.
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>
                {
                    {"140000500000", getLstColSeparatorDesc(getOutFacturaColumns(), getOutFacturaSplitters())}
                };
            }
        }


        /// <summary>
        /// One label per header column A–W, in order, 23 in all.
        /// </summary>
        protected override string[] columnsText
        {
            get
            {
                return new[]
                {
                    "1", "2 ", "3 ", "4 ", "5 ", "6 ", "7 ", "8 ", "9 ", "10 ", "11 ", "12 ", "13 ", "14 ", "15 ", "16 ",
                    "17 ", "18 ", "19 ", "20 ", "21 ", "22 ", "23"
                };
            }
        }
    }
}
