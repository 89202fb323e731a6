/*
 * Builds the nested turnover data for the form and exposes licence rows to the report writers.
 * formDatasets first reads two row sections at index 0, then reads two further sections on every
 * page of 010000000000 after the first. For each filled row it registers the producer in the
 * producer dictionary, finds the product-code entry and the producer entry under it, and appends
 * either a movement record or a supplier record there. Each part that has rows gets its own
 * strОбъемОборота, so records land under the block of the page they were read from. The
 * licensed-activity list is built once and cached, while the unlicensed value is read again on
 * every access.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11
{
    /// <summary>
    /// Abstract base for form number 11 exports. Subclasses only supply the form version, and all
    /// data gathering lives here.
    /// </summary>
    public abstract class ExportDataAlco499 : ExportDataAlco
    {
        public ExportDataAlco499(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        {
        }

        /// <summary>
        /// Fixed form number returned for every subclass. Neither ExportDataAlco499_30 nor
        /// ExportDataAlco499_31 overrides it.
        /// </summary>
        public override string НомФорм
        {
            get { return "11"; }
        }

        /// <summary>
        /// Appends to ОбъемОборота and never clears it, so a second call with true adds a second
        /// set of blocks. With false nothing is read or added.
        /// </summary>
        public override void formDatasets(bool form)
        {
            if (!form) return;

            //ОбъемОборота
            IList<strОборот> lstТекОборот = null;
            // The first block is created only when at least one of its two sections has rows.
            // Otherwise lstТекОборот stays null, which does no harm because both loops below then
            // have no rows to visit. The block takes НаимОрг and КПП from the base class, an empty
            // third value and the flag false, whereas page blocks pass true.
            if (getDynamicRowsIndexes("020001700000", 0).Any() || getDynamicRowsIndexes("020000800000", 0).Any())
            { ОбъемОборота.Add(new strОбъемОборота(НаимОрг, КПП, "", false)); lstТекОборот = ОбъемОборота.Last().lstОборот; }
            // Movement rows are used only when their 001 cell is non-empty. Cell 003 is the
            // product code and 004–006 are the producer name, INN and KPP. Cells 007–021 plus 025
            // are passed on unchanged as the sixteen movement values.
            foreach (int row in getDynamicRowsIndexes("020000800000", 0))
            {
                if (!string.IsNullOrEmpty(getDynaRowCellValue("020000800001", row)))
                    appendСведПроизвИмпорт_Движение(lstТекОборот, getDynaRowCellValue("020000800003", row)
                        , getDynaRowCellValue("020000800004", row)
                        , getDynaRowCellValue("020000800005", row)
                        , getDynaRowCellValue("020000800006", row)
                        , getDynaRowCellValue("020000800007", row)
                        , getDynaRowCellValue("020000800008", row)
                        , getDynaRowCellValue("020000800009", row)
                        , getDynaRowCellValue("020000800010", row)
                        , getDynaRowCellValue("020000800011", row)
                        , getDynaRowCellValue("020000800012", row)
                        , getDynaRowCellValue("020000800013", row)
                        , getDynaRowCellValue("020000800014", row)
                        , getDynaRowCellValue("020000800015", row)
                        , getDynaRowCellValue("020000800016", row)
                        , getDynaRowCellValue("020000800017", row)
                        , getDynaRowCellValue("020000800018", row)
                        , getDynaRowCellValue("020000800019", row)
                        , getDynaRowCellValue("020000800020", row)
                        , getDynaRowCellValue("020000800021", row)
                        , getDynaRowCellValue("020000800025", row)
                        );
            }

            // Supplier rows use the same 001 filter. Cell 003 is the product code, 004–006 the
            // producer and 007–009 the supplier name, INN and KPP. Cells 014–017 are passed before
            // 010–013: 014–017 go to ДатаЗакупки, НомерТТН, НомерДТ and Объем, and 010–013 go to
            // лицСерияНомер, лицДатаВыдачи, лицДатаОкончания and лицКемВыдана.
            foreach (int row in getDynamicRowsIndexes("020001700000", 0))
            {
                if (!string.IsNullOrEmpty(getDynaRowCellValue("020001700001", row)))
                    appendСведПроизвИмпорт_Поставщик(lstТекОборот, getDynaRowCellValue("020001700003", row)
                        , getDynaRowCellValue("020001700004", row)
                        , getDynaRowCellValue("020001700005", row)
                        , getDynaRowCellValue("020001700006", row)
                        , getDynaRowCellValue("020001700007", row)
                        , getDynaRowCellValue("020001700008", row)
                        , getDynaRowCellValue("020001700009", row)
                        , getDynaRowCellValue("020001700014", row)
                        , getDynaRowCellValue("020001700015", row)
                        , getDynaRowCellValue("020001700016", row)
                        , getDynaRowCellValue("020001700017", row)
                        , getDynaRowCellValue("020001700010", row)
                        , getDynaRowCellValue("020001700011", row)
                        , getDynaRowCellValue("020001700012", row)
                        , getDynaRowCellValue("020001700013", row)
                        );
            }

            // Skip(1) drops the first page index. With pages 0, 1 and 2, only pages 1 and 2 are
            // visited here, and each of them may open its own block.
            foreach (int page in getDynamicPagesIndexes("010000000000").Skip(1))
            {
                // A block is opened only for a page with rows in either section. Its three values
                // come from row 0 of that page, cells 010001000005, 010000100005 and 010000200005,
                // with the flag true.
                if (getDynamicRowsIndexes("010000800000", page).Any() || getDynamicRowsIndexes("010001700000", page).Any())
                {
                    ОбъемОборота.Add(new strОбъемОборота(getDynaRowCellValue("010001000005", 0, page)
                        , getDynaRowCellValue("010000100005", 0, page)
                        , getDynaRowCellValue("010000200005", 0, page)
                        , true));
                    // Rebinding here sends the rows below into this page's block. A page without
                    // rows leaves the reference on the previous block, but its loops then add
                    // nothing.
                    lstТекОборот = ОбъемОборота.Last().lstОборот;
                }

                // Same cell mapping as the movement rows of the first part, read from this page.
                foreach (int row in getDynamicRowsIndexes("010000800000", page))
                {
                    if (!string.IsNullOrEmpty(getDynaRowCellValue("010000800001", row, page)))
                        appendСведПроизвИмпорт_Движение(lstТекОборот, getDynaRowCellValue("010000800003", row, page)
                        , getDynaRowCellValue("010000800004", row, page)
                        , getDynaRowCellValue("010000800005", row, page)
                        , getDynaRowCellValue("010000800006", row, page)
                        , getDynaRowCellValue("010000800007", row, page)
                        , getDynaRowCellValue("010000800008", row, page)
                        , getDynaRowCellValue("010000800009", row, page)
                        , getDynaRowCellValue("010000800010", row, page)
                        , getDynaRowCellValue("010000800011", row, page)
                        , getDynaRowCellValue("010000800012", row, page)
                        , getDynaRowCellValue("010000800013", row, page)
                        , getDynaRowCellValue("010000800014", row, page)
                        , getDynaRowCellValue("010000800015", row, page)
                        , getDynaRowCellValue("010000800016", row, page)
                        , getDynaRowCellValue("010000800017", row, page)
                        , getDynaRowCellValue("010000800018", row, page)
                        , getDynaRowCellValue("010000800019", row, page)
                        , getDynaRowCellValue("010000800020", row, page)
                        , getDynaRowCellValue("010000800021", row, page)
                        , getDynaRowCellValue("010000800025", row, page)
                        );
                }

                // Same supplier mapping as the first part, including 014–017 being passed before
                // 010–013.
                foreach (int row in getDynamicRowsIndexes("010001700000", page))
                {
                    if (!string.IsNullOrEmpty(getDynaRowCellValue("010001700001", row, page)))
                        appendСведПроизвИмпорт_Поставщик(lstТекОборот, getDynaRowCellValue("010001700003", row, page)
                        , getDynaRowCellValue("010001700004", row, page)
                        , getDynaRowCellValue("010001700005", row, page)
                        , getDynaRowCellValue("010001700006", row, page)
                        , getDynaRowCellValue("010001700007", row, page)
                        , getDynaRowCellValue("010001700008", row, page)
                        , getDynaRowCellValue("010001700009", row, page)
                        , getDynaRowCellValue("010001700014", row, page)
                        , getDynaRowCellValue("010001700015", row, page)
                        , getDynaRowCellValue("010001700016", row, page)
                        , getDynaRowCellValue("010001700017", row, page)
                        , getDynaRowCellValue("010001700010", row, page)
                        , getDynaRowCellValue("010001700011", row, page)
                        , getDynaRowCellValue("010001700012", row, page)
                        , getDynaRowCellValue("010001700013", row, page)
                        );
                }
            }
        }



        //Поставщик
        private void appendСведПроизвИмпорт_Поставщик(IList<strОборот> lstОборот, string кодПродукц
           , string ПроизвНазв, string ПроизвИНН, string ПроизвКПП
           , string ПоставщНазв, string ПоставщИНН, string ПоставщКПП
           , string ДатаЗакупки, string НомерТТН, string НомерДТ, string Объем,
           string лицСерияНомер, string лицДатаВыдачи, string лицДатаОкончания, string лицКемВыдана)
        {
            // Registers the producer and takes the ИД of the dictionary entry at the returned
            // index. That ID, not the name, is what keys the producer under the product.
            int ix1 = appendСловарьПроизводителиИмпортеры(ПроизвНазв, ПроизвИНН, ПроизвКПП);
            int proizvID = СловарьПроизводителиИмпортеры[ix1].ИД;

            // Index of the product-code entry in the current block's list. Its сведПроизвИмпорт
            // list is then searched by producer ID.
            int ix2 = strОборот.appendStrОборот(lstОборот, кодПродукц);
            IList<strСведПроизвИмпорт> lstСведПроизвИмпорт = lstОборот[ix2].сведПроизвИмпорт;

            // Index of the entry for this producer ID. Supplier records are appended under that
            // entry.
            int ix3 = strСведПроизвИмпорт.appendСведПроизвИмпорт(lstСведПроизвИмпорт, proizvID);
            IList<strПоставщик> lstПоставщик = lstСведПроизвИмпорт[ix3].lstПоставщик;

            // Supplier and purchase strings are forwarded as received; nothing here parses or
            // checks them.
            appendПоставщикПродукция(lstПоставщик, ПоставщНазв, ПоставщИНН, ПоставщКПП
                , ДатаЗакупки, НомерТТН, НомерДТ, Объем,
                лицСерияНомер, лицДатаВыдачи, лицДатаОкончания, лицКемВыдана);
        }

        //Производитель
        private void appendСведПроизвИмпорт_Движение(IList<strОборот> lstОборот, string кодПродукц
            , string ПроизвНазв, string ПроизвИНН, string ПроизвКПП
            , string П100000000006, string П100000000007, string П100000000008, string П100000000009, string П100000000010
            , string П100000000011, string П100000000012, string П100000000013, string П100000000014, string П100000000015
            , string П100000000016, string П100000000017, string П100000000018, string П100000000019, string П100000000020
            , string П100000000021)
        {
            // Same three-level lookup as the supplier path: producer ID from the dictionary, then
            // the product-code entry, then the producer entry. Only the leaf record differs.
            int ix1 = appendСловарьПроизводителиИмпортеры(ПроизвНазв, ПроизвИНН, ПроизвКПП);
            int proizvID = СловарьПроизводителиИмпортеры[ix1].ИД;

            int ix2 = strОборот.appendStrОборот(lstОборот, кодПродукц);
            IList<strСведПроизвИмпорт> lstСведПроизвИмпорт = lstОборот[ix2].сведПроизвИмпорт;

            // The sixteen movement values go to the producer entry's lstДвижение in the order
            // received.
            int ix3 = strСведПроизвИмпорт.appendСведПроизвИмпорт(lstСведПроизвИмпорт, proizvID);
            appendДвижение(lstСведПроизвИмпорт[ix3].lstДвижение,
                            П100000000006, П100000000007, П100000000008, П100000000009, П100000000010
                           , П100000000011, П100000000012, П100000000013, П100000000014, П100000000015
                           , П100000000016, П100000000017, П100000000018, П100000000019, П100000000020
                           , П100000000021);
        }

        /// <summary>
        /// Thin forwarder to strДвижение.appendДвижение that keeps the sixteen values in their
        /// order.
        /// </summary>
        private void appendДвижение(IList<strДвижение> lstДвижение
            , string П100000000006, string П100000000007, string П100000000008, string П100000000009, string П100000000010
            , string П100000000011, string П100000000012, string П100000000013, string П100000000014, string П100000000015
            , string П100000000016, string П100000000017, string П100000000018, string П100000000019, string П100000000020
            , string П100000000021)
        {
            strДвижение.appendДвижение(lstДвижение, П100000000006, П100000000007, П100000000008, П100000000009, П100000000010
                                   , П100000000011, П100000000012, П100000000013, П100000000014, П100000000015
                                   , П100000000016, П100000000017, П100000000018, П100000000019, П100000000020
                                   , П100000000021);
        }

        /// <summary>
        /// True when section 600063000000 has any row at index 0. This matches whether a freshly
        /// built Лицензии list would be non-empty.
        /// </summary>
        public bool hasЛицензВидДеят()
        {
            return getDynamicRowsIndexes("600063000000", 0).Any();
        }

        /// <summary>
        /// Built on first read and kept in лицензии, so later changes to the form's cells are not
        /// reflected.
        /// </summary>
        public IList<ВидДеятЛицензии> Лицензии
        {
            get
            {
                if (лицензии == null)
                    лицензии = создайСписокЛицензии();
                return лицензии;
            }
        }


        /// <summary>
        /// One entry per row of section 600063000000, in row order. Rows are not filtered on empty
        /// cells.
        /// </summary>
        private IList<ВидДеятЛицензии> создайСписокЛицензии()
        {
            IList<ВидДеятЛицензии> лицензииСписок = new List<ВидДеятЛицензии>();
            foreach (int row in getDynamicRowsIndexes("600063000000", 0))
            {
                string ВидДеят = getDynaRowCellValue("600063000002", row);
                string ДатаНачЛиц = getDynaRowCellValue("600063000003", row);
                string ДатаОконЛиц = getDynaRowCellValue("600063000004", row);
                // Cells 003 and 004 are joined with one space, so "A" and "B" give "A B" and two
                // empty cells give " ".
                string СерНомЛиц = ДатаНачЛиц + " " + ДатаОконЛиц;

                // The constructor order is activity, ДатаНачЛиц, ДатаОконЛиц, СерНомЛиц. So cell
                // 005 lands in ДатаНачЛиц, 006 in ДатаОконЛиц and the joined string in СерНомЛиц.
                лицензииСписок.Add(
                    new ВидДеятЛицензии(ВидДеят,
                    getDynaRowCellValue("600063000005", row),
                    getDynaRowCellValue("600063000006", row),
                    СерНомЛиц
                    ));
            }

            return лицензииСписок;
        }


        /// <summary>
        /// Recomputed on every read, unlike the cached Лицензии.
        /// </summary>
        public string нелицензВидДеят
        {
            get
            {
                return getНелицензВидДеят();
            }
        }

        /// <summary>
        /// True when section 600075000000 has any row at index 0.
        /// </summary>
        public bool hasНелицензВидДеят()
        {
            return getDynamicRowsIndexes("600075000000", 0).Any();
        }

        /// <summary>
        /// Takes cell 002 of the first row only and ignores any others. Returns "" when the section
        /// has no rows.
        /// </summary>
        private string getНелицензВидДеят()
        {
            string НелицензВидДеят = "";
            foreach (int row in getDynamicRowsIndexes("600075000000", 0))
            {
                НелицензВидДеят = getDynaRowCellValue("600075000002", row);
                break;
            }

            return НелицензВидДеят;
        }

        /// <summary>
        /// Cache behind Лицензии; it stays null until the first read.
        /// </summary>
        private IList<ВидДеятЛицензии> лицензии;

        /// <summary>
        /// A value type, so reading an item from the list yields a copy, and editing that copy does
        /// not change the list.
        /// </summary>
        public struct ВидДеятЛицензии
        {
            public string ВидДеят;
            public string ДатаОконЛиц;
            public string ДатаНачЛиц;
            public string СерНомЛиц;

            public ВидДеятЛицензии(string ВидДеят, string ДатаНачЛиц, string ДатаОконЛиц, string СерНомЛиц)
            {
                this.ВидДеят = ВидДеят;
                this.ДатаНачЛиц = ДатаНачЛиц;
                this.ДатаОконЛиц = ДатаОконЛиц;
                this.СерНомЛиц = СерНомЛиц;
            }
        }
    }
}
