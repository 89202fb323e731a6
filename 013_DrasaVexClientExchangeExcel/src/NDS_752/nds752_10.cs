using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.NDS_752 {
    /// <summary>
    /// Journal section with bigPartID 5. It uses LogFacturaInvoiceHelper with loadCode 14, and
    /// nds752_11 reuses the same helper class with loadCode 15.
    /// </summary>
    public sealed class nds752_10 : nds752 {
        public nds752_10(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) {

        }

        /// <summary>
        /// Section ID for this part of the journal.
        /// </summary>
        override protected int bigPartID { get { return 5; } }

        // Создать загрузчик книги
        override protected BookHelper createBookHelper() {
            // loadCode is the only thing that separates this loader from nds752_11. The two values
            // must not be swapped.
            return new LogFacturaInvoiceHelper() { loadCode = NdsBookHelper_10.cOutFacturaId };
        }

        override protected ColRefDBType[] initColDescriptors() {
            // Column B is skipped, and the data starts again at C. The four customs columns T to W
            // all map to line 24.
            return new ColRefDBType[] {
                TemplateImporter.crtB("A", "1", "", null, null), // {columnNo} (Порядковый номер)
                TemplateImporter.crtB("C", "2", "", kvo, null), // KondIzg (Код поставщика )
                TemplateImporter.crtB("D", "3,4", "", numDat, null), // NomSchFact / DateSchFact ({number, date})
                TemplateImporter.crtB("E", "5,6", "", numDat, null), // NomKorig / DateKorig ( {number, date} номер/дата корректировочного СФ )
                TemplateImporter.crtB("F", "7,8", "", numDat, null), // NomIspr / DataIspr ( {number, date} номер/дата исправленного СФ )
                TemplateImporter.crtB("G", "9,10", "", numDat, null), // NomKorigIspr / DataKorigIspr ( {number, date} номер/дата исправленного корректировочного СФ )
                TemplateImporter.crtB("I", "11,12", "", innKpp, null), // NaimIzg (ИНН/КПП)
                TemplateImporter.crtB("K", "13,14", "", innKpp, null), // NaimIzgPok (ИНН/КПП)
                TemplateImporter.crtB("L", "15,16", "", numDat, null), // NomSchFactPr / DateSchFactPr ( {number, date} номер/дата счет-фактуры покупателю )
                TemplateImporter.crtB("M", "17", "", moneyNameCode, null), // {index} (Наименование валюты)
                TemplateImporter.crtB("N", "18", "n", null, null), // {sumWithNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом налога - всего в валюте счета-фактуры)
                TemplateImporter.crtB("O", "19", "n", null, null), // {sumNdsVal} (Сумма акциза)
                TemplateImporter.crtB("P", "20", "n", null, null), // {sumNdsVal} (Сумма НДС)
                TemplateImporter.crtB("Q", "21", "n", null, null), // {sumNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("R", "22", "n", null, null), // {sumWithoutNdsRub} (Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях)
                TemplateImporter.crtB("S", "23", "n", null, null), // {sumNdsRub} ( Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях --> В том числе сумма, подлежащая вычету ) 
                TemplateImporter.crtB("T", "24", "", ipRegNo, null), // IpRegNomer 
                TemplateImporter.crtB("U", "24", "", ipCode, null), // IpCode
                TemplateImporter.crtB("V", "24", "", ipQuant, null), // IpQuant
                TemplateImporter.crtB("W", "24", "", ipCost, null), // IpCost
            };
        }
    }
}
