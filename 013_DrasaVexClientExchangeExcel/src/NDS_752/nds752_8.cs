using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.NDS_752 {
    /// <summary>
    /// Purchase ledger section with bigPartID 1, loaded by PurchaseHelper.
    /// </summary>
    public sealed class nds752_8 : nds752 {
        public nds752_8(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp) {
        }

        override protected int bigPartID { get { return 1; } }

        // Создать загрузчик книги
        override protected BookHelper createBookHelper() {
            return new PurchaseHelper();
        }

        override protected ColRefDBType[] initColDescriptors() {
            return new ColRefDBType[] {
                TemplateImporter.crtB("A", "1", "", null, null), // {columnNo} (Порядковый номер)
                TemplateImporter.crtB("B", "2", "", kvo, null), // KondIzg (Код поставщика )
                TemplateImporter.crtB("C", "3,4", "", numDat, null), // NomSchFact / DateSchFact ({number, date})
                TemplateImporter.crtB("D", "5,6", "", numDat, null), // NomKorig / DateKorig ( {number, date} номер/дата корректировочного СФ )
                TemplateImporter.crtB("E", "7,8", "", numDat, null), // NomIspr / DataIspr ( {number, date} номер/дата исправленного СФ )
                TemplateImporter.crtB("F", "9,10", "", numDat, null), // NomKorigIspr / DataKorigIspr ( {number, date} номер/дата исправленного корректировочного СФ )
                TemplateImporter.crtB("G", "11", "", multNumDat, null), // NomSchFactPokup / DateSchFactPokup ({number, date})
                TemplateImporter.crtB("H", "12", "", multDate, null), // DateSchFactPokup ({date})
                TemplateImporter.crtB("J", "13", "", multInnKpp, null), // NaimPok (ИНН/КПП)
                TemplateImporter.crtB("L", "14,15", "", innKpp, null), // NaimIzg (ИНН/КПП)
                TemplateImporter.crtB("M", "17", "", moneyNameCode, null), // {index} (Наименование валюты)
                TemplateImporter.crtB("N", "18", "n", null, null), // {sumWithNdsVal} (Стоимость покупок с учетом налога - всего в валюте счета-фактуры)
                TemplateImporter.crtB("O", "19", "n", null, null), // {sumNdsVal} (Сумма НДС)
                TemplateImporter.crtB("P", "20", "", ipRegNo, null), // IpRegNomer 
                TemplateImporter.crtB("Q", "20", "", ipCode, null), // IpCode
                TemplateImporter.crtB("R", "20", "n", ipQuant, null), // IpQuant
                TemplateImporter.crtB("S", "20", "n", ipCost, null), // IpCost
            };
        }
    }
}
