/*
 * Describes the Excel layout of the journal of received invoices (form id 15): one sheet, 23
 * headed columns A–W labelled 1–23, and a mapping from those columns to data codes with the prefix
 * 1500005. The constructor builds the sheet descriptor and passes it to recreateBookInfos. That
 * method runs the base version and then appends one book entry made from the first descriptor, the
 * column mapping and the separators. When the caller gives no separators, the default comes from
 * ColumnSeparators, which pairs the header texts with per-column split characters under the key
 * 150000500000.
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
    internal class NdsBookHelper_11 : BookHelper
    {
        /// <summary>ID формы "Журнала полученных СФ 2021"</summary>
        protected internal const int cInFacturaId = 15;

        /// <summary>Эксель</summary>
        protected internal const string cInFactura = "журнал полученных СФ 2021";

        /// <summary>Шаблоны кодов страниц в Excel документах</summary>
        private sheetDescriptor[] shDescriptors;

        /// <summary>
        /// The descriptor array must be assigned before the call because it is the argument passed
        /// on. Since recreateBookInfos is virtual, it would dispatch to a subclass override before
        /// that subclass's constructor body runs.
        /// </summary>
        public NdsBookHelper_11()
        {
            shDescriptors = new List<sheetDescriptor>
            {
                new sheetDescriptor(cInFactura, 'A', 4)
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

            // Only the first descriptor gets an entry here, and an empty shD makes First throw
            // InvalidOperationException.
            sheetDescriptor sd = shD.First();

            ColRefDBType[] inFacturaColRefs = getInFacturaColRefs();
            // Without separs, this uses the sole entry of a ColumnSeparators dictionary built on
            // this access, keyed 150000500000.
            IList<ColumnVSeparatorDesc> inFacturaSeps =
                separs ?? ColumnSeparators.First().Value;
            appendBookInfo(sd, inFacturaColRefs, inFacturaSeps);
        }


        /// <summary>
        /// Finds the entry whose key begins with "15", which is cInFacturaId as text. The only key,
        /// 150000500000, matches, so this yields the same list as the null fallback; First throws
        /// InvalidOperationException when nothing matches.
        /// </summary>
        private IList<ColumnVSeparatorDesc> getInFacturaSeps()
        {
            return ColumnSeparators
                .First(d => d.Key.StartsWith(cInFacturaId.ToString())).Value;
        }

        private ColRefDBType[] getInFacturaColRefs()
        {
            return new[]
            {
                crt("A", "150000500001", "", "i"),
                crt("B", "150000500002", "", "d"),
                crt("C", "150000500003"),
                crt("D", "150000500004;150000500005", realT: numDat),
                crt("E", "150000500006;150000500007", realT: numDat),
                crt("F", "150000500008;150000500009", realT: numDat),
                crt("G", "150000500010;150000500011", realT: numDat),
                crt("I", "150000500012;150000500013", realT: innKpp),
                crt("K", "150000500014;150000500015", realT: innKpp),
                crt("L", "150000500016"),
                crt("M", "150000500017", realT: moneyOnlyCode),
                crt("N", "150000500018", "", "n"),
                crt("O", "150000500019", "", "n"),
                crt("P", "150000500020", "", "n"),
                crt("Q", "150000500021", "", "n"),
                crt("R", "150000500022", "", "n"),
                crt("S", "150000500023", "", "n"),
                crt("T", "150000500024"),
                crt("U", "150000500025"),
                crt("V", "150000500026"),
                crt("W", "150000500027", realT: multNum)
            };
        }

        /// <summary>
        /// Unlike the issued journal, L has no splitter here because it maps to one code. M is
        /// split on a space even though it maps to a single moneyOnlyCode code.
        /// </summary>
        private Dictionary<string, char> getInFacturaSplitters()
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
                {"M", ' '}
            };
        }

        private Dictionary<string, string> getInFacturaColumns()
        {
            return new Dictionary<string, string>
            {
                {"A", "N п/п"},
                {"B", "Дата получения"},
                {"C", "Код вида операции"},
                {"D", "Номер и дата счета-фактуры"},
                {"E", "Номер и дата исправления счета-фактуры"},
                {"F", "Номер и дата корректировочного счета-фактуры"},
                {"G", "Номер и дата исправления корректировочного счета-фактуры"},
                {"H", "Наименование продавца"},
                {"I", "ИНН/КПП продавца"},
                {
                    "J",
                    "Сведения о посреднической деятельности... Наименование субкомиссионера"
                },
                {
                    "K",
                    "Сведения о посреднической деятельности... ИНН/КПП субкомиссионера"
                },
                {
                    "L",
                    "Сведения о посреднической деятельности... Код вида сделки"
                },
                {"M", "Наименование и код валюты"},
                {"N", "Стоимость товаров (работ, услуг), имущественных прав по счету-фактуре"},
                {"O", "В том числе сумма налога по счету-фактуре"},
                {
                    "P",
                    "Разница стоимости с учетом налога по корректировочному счету-фактуре. Уменьшение"
                },
                {
                    "Q",
                    "Разница стоимости с учетом налога по корректировочному счету-фактуре. Увеличение"
                },
                {"R", "Разница налога по корректировочному счету-фактуре. Уменьшение"},
                {"S", "Разница налога по корректировочному счету-фактуре. Увеличение"},
                {"T", "Регистрационный номер декларации на товары ... (РНПТ)"},
                {
                    "U",
                    "Код количественной единицы измерения товара, используемой в целях осуществления прослеживаемости"
                },
                {
                    "V",
                    "Количество товара, подлежащего прослеживаемости, в количественной единице измерения товара"
                },
                {
                    "W",
                    "Стоимость товара, подлежащего прослеживаемости, без НДС в рублях"
                }
            };
        }

        /// <summary>
        /// Rebuilt on each read from the 23 headers and the splitters via getLstColSeparatorDesc,
        /// so repeated reads return distinct instances.
        /// </summary>
        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                return new Dictionary<string, IList<ColumnVSeparatorDesc>>
                {
                    {"150000500000", getLstColSeparatorDesc(getInFacturaColumns(), getInFacturaSplitters())}
                };
            }
        }

        /// <summary>
        /// Labels 1–23, one per header column A–W, in order.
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
