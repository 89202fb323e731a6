using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.NDS_752 {
    /// <summary>
    /// Journal section with bigPartID 6, using loadCode 15. Unlike nds752_10, column L has no
    /// parser here and is mapped to a single line, 15.
    /// </summary>
    public sealed class nds752_11 : nds752 {
        public nds752_11(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) {

        }

        /// <summary>
        /// Section ID for this part of the journal.
        /// </summary>
        override protected int bigPartID { get { return 6; } }

        // Создать загрузчик книги
        override protected BookHelper createBookHelper() {
            // This differs from nds752_10 only in loadCode 15.
            return new LogFacturaInvoiceHelper() { loadCode = NdsBookHelper_11.cInFacturaId };
        }

        override protected ColRefDBType[] initColDescriptors() {
            // From column L on, every line code is one lower than in nds752_10, because L holds
            // one code instead of two. The customs columns therefore land on line 23.
            return new ColRefDBType[] {
                TemplateImporter.crtB("A", "1", "", null, null), // {columnNo} (Порядковый номер)
                TemplateImporter.crtB("C", "2", "", kvo, null), // KondIzg (Код поставщика )
                TemplateImporter.crtB("D", "3,4", "", numDat, null), // NomSchFact / DateSchFact ({number, date})
                TemplateImporter.crtB("E", "5,6", "", numDat, null), // NomKorig / DateKorig ( {number, date} номер/дата корректировочного СФ )
                TemplateImporter.crtB("F", "7,8", "", numDat, null), // NomIspr / DataIspr ( {number, date} номер/дата исправленного СФ )
                TemplateImporter.crtB("G", "9,10", "", numDat, null), // NomKorigIspr / DataKorigIspr ( {number, date} номер/дата исправленного корректировочного СФ )
                TemplateImporter.crtB("I", "11,12", "", innKpp, null), // NaimIzg (ИНН/КПП)
                TemplateImporter.crtB("K", "13,14", "", innKpp, null), // NaimIzgPok (ИНН/КПП)
                TemplateImporter.crtB("L", "15", "", null, null), // NomSchFactPr / DateSchFactPr ( {number, date} номер/дата счет-фактуры покупателю )
                TemplateImporter.crtB("M", "16", "", moneyNameCode, null), // {index} (Наименование валюты)
                TemplateImporter.crtB("N", "17", "n", null, null), // {sumWithNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом налога - всего в валюте счета-фактуры)
                TemplateImporter.crtB("O", "18", "n", null, null), // {sumNdsVal} (Сумма акциза)
                TemplateImporter.crtB("P", "19", "n", null, null), // {sumNdsVal} (Сумма НДС)
                TemplateImporter.crtB("Q", "20", "n", null, null), // {sumNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("R", "21", "n", null, null), // {sumWithoutNdsRub} (Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях)
                TemplateImporter.crtB("S", "22", "n", null, null), // {sumNdsRub} ( Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях --> В том числе сумма, подлежащая вычету ) 
                TemplateImporter.crtB("T", "23", "", ipRegNo, null), // IpRegNomer 
                TemplateImporter.crtB("U", "23", "", ipCode, null), // IpCode
                TemplateImporter.crtB("V", "23", "", ipQuant, null), // IpQuant
                TemplateImporter.crtB("W", "23", "", ipCost, null), // IpCost
            };
        }
    }
}
