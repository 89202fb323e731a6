using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.NDS_752 {
    /// <summary>
    /// Sale ledger section with bigPartID 3, loaded by SaleBookHelper1042. Its layout matches
    /// nds1054_91 cell for cell and differs only in the helper.
    /// </summary>
    public sealed class nds1054_9 : nds752 {
        public nds1054_9(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp) {

        }

        /// <summary>
        /// Section ID for this part. Changing it while leaving nds1054_91 at 4 can make two
        /// sections share one ID.
        /// </summary>
        override protected int bigPartID { get { return 3; } }

        // Создать загрузчик книги
        override protected BookHelper createBookHelper() {
            // One new helper is created per importer instance.
            return new SaleBookHelper1042();
        }

        override protected ColRefDBType[] initColDescriptors() {
            // The table skips sheet columns H and J. Line 25 is read from D, ahead of lines 6
            // through 24, so the line codes do not follow sheet order. The codes are matched by
            // value, not by position.
            return new ColRefDBType[] {
                TemplateImporter.crtB("A", "1", "", null, null), // {columnNo} (Порядковый номер)
                TemplateImporter.crtB("B", "2", "", kvo, null), // KondIzg (Код поставщика )
                TemplateImporter.crtB("C", "3,4", "", numDat, null), // NomSchFact / DateSchFact ({number, date})
                TemplateImporter.crtB("D", "25", "", kvt, null), // KondIzgRev (Код вида операции )
                TemplateImporter.crtB("E", "6,7", "", numDat, null), // NomKorig / DateKorig ( {number, date} номер/дата корректировочного СФ )
                TemplateImporter.crtB("F", "8,9", "", numDat, null), // NomIspr / DataIspr ( {number, date} номер/дата исправленного СФ )
                TemplateImporter.crtB("G", "10,11", "", numDat, null), // NomKorigIspr / DataKorigIspr ( {number, date} номер/дата исправленного корректировочного СФ )
                TemplateImporter.crtB("I", "12", "", multInnKpp, null), // NaimIzg (ИНН/КПП)
                TemplateImporter.crtB("K", "13,14", "", innKpp, null), // NaimIzgPok (ИНН/КПП)
                TemplateImporter.crtB("L", "15", "", multNumDat, null), // NomSchFactPr / DateSchFactPr ( {number, date} номер/дата счет-фактуры покупателю )
                TemplateImporter.crtB("M", "16", "", moneyNameCode, null), // {index} (Наименование валюты)
                TemplateImporter.crtB("N", "17", "n", null, null), // {sumWithNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом налога - всего в валюте счета-фактуры)
                TemplateImporter.crtB("O", "18", "n", null, null), // {sumNdsVal} (Сумма акциза)
                TemplateImporter.crtB("P", "26", "n", null, null), // {sumNdsVal} (Сумма НДС)
                TemplateImporter.crtB("Q", "19", "n", null, null), // {sumNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("R", "20", "n", null, null), // {sumWithoutNdsRub} (Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях)
                TemplateImporter.crtB("S", "29", "n", null, null), // {sumNdsRub} (Сумма акциза)
                TemplateImporter.crtB("T", "30", "n", null, null), // {sumNdsRub} (Сумма НДС)
                TemplateImporter.crtB("U", "21", "n", null, null), // {sumWithNdsRub} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("V", "27", "n", null, null), // {sumWithoutNdsRub} ( Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях --> В том числе сумма, подлежащая вычету ) 
                TemplateImporter.crtB("W", "22", "n", null, null), // {sumNdsRub} (Сумма акциза)
                TemplateImporter.crtB("X", "23", "n", null, null), // {sumNdsRub} (Сумма НДС)
                TemplateImporter.crtB("Y", "31", "n", null, null), // {sumWithNdsRub} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("Z", "32", "n", null, null), // {sumWithNdsRub} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("AA", "24", "n", null, null), // {fullSum} ( Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях --> В том числе сумма, подлежащая вычету ) 
                TemplateImporter.crtB("AB", "28", "", ipRegNo, null), // IpRegNomer 
                TemplateImporter.crtB("AC", "28", "", ipCode, null), // IpCode
                TemplateImporter.crtB("AD", "28", "", ipQuant, null), // IpQuant
                TemplateImporter.crtB("AE", "28", "", ipCost, null), // IpCost
            };
        }
    }

    /// <summary>
    /// Additional-sheet section with bigPartID 4. Its columns are identical to nds1054_9, and only
    /// SaleBookAddPagesHelper1043 differs, so a template change must be applied to both.
    /// </summary>
    public sealed class nds1054_91 : nds752 {
        public nds1054_91(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp) {

        }

        /// <summary>
        /// Same value as nds1084_91, which lives in a different namespace.
        /// </summary>
        override protected int bigPartID { get { return 4; } }

        // Создать загрузчик книги
        override protected BookHelper createBookHelper() {
            // The helper type picks additional-sheet handling. The column map alone does not tell
            // the two sale sections apart.
            return new SaleBookAddPagesHelper1043();
        }

        override protected ColRefDBType[] initColDescriptors() {
            // Four columns, AB to AE, all carry line 28. Each has its own parser and supplies one
            // field of the same customs entry: reg number, code, quantity and cost.
            return new ColRefDBType[] {
                TemplateImporter.crtB("A", "1", "", null, null), // {columnNo} (Порядковый номер)
                TemplateImporter.crtB("B", "2", "", kvo, null), // KondIzg (Код поставщика )
                TemplateImporter.crtB("C", "3,4", "", numDat, null), // NomSchFact / DateSchFact ({number, date})
                TemplateImporter.crtB("D", "25", "", kvt, null), // KondIzgRev (Код вида операции )
                TemplateImporter.crtB("E", "6,7", "", numDat, null), // NomKorig / DateKorig ( {number, date} номер/дата корректировочного СФ )
                TemplateImporter.crtB("F", "8,9", "", numDat, null), // NomIspr / DataIspr ( {number, date} номер/дата исправленного СФ )
                TemplateImporter.crtB("G", "10,11", "", numDat, null), // NomKorigIspr / DataKorigIspr ( {number, date} номер/дата исправленного корректировочного СФ )
                TemplateImporter.crtB("I", "12", "", multInnKpp, null), // NaimIzg (ИНН/КПП)
                TemplateImporter.crtB("K", "13,14", "", innKpp, null), // NaimIzgPok (ИНН/КПП)
                TemplateImporter.crtB("L", "15", "", multNumDat, null), // NomSchFactPr / DateSchFactPr ( {number, date} номер/дата счет-фактуры покупателю )
                TemplateImporter.crtB("M", "16", "", moneyNameCode, null), // {index} (Наименование валюты)
                TemplateImporter.crtB("N", "17", "n", null, null), // {sumWithNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом налога - всего в валюте счета-фактуры)
                TemplateImporter.crtB("O", "18", "n", null, null), // {sumNdsVal} (Сумма акциза)
                TemplateImporter.crtB("P", "26", "n", null, null), // {sumNdsVal} (Сумма НДС)
                TemplateImporter.crtB("Q", "19", "n", null, null), // {sumNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("R", "20", "n", null, null), // {sumWithoutNdsRub} (Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях)
                TemplateImporter.crtB("S", "29", "n", null, null), // {sumNdsRub} (Сумма акциза)
                TemplateImporter.crtB("T", "30", "n", null, null), // {sumNdsRub} (Сумма НДС)
                TemplateImporter.crtB("U", "21", "n", null, null), // {sumWithNdsRub} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("V", "27", "n", null, null), // {sumWithoutNdsRub} ( Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях --> В том числе сумма, подлежащая вычету ) 
                TemplateImporter.crtB("W", "22", "n", null, null), // {sumNdsRub} (Сумма акциза)
                TemplateImporter.crtB("X", "23", "n", null, null), // {sumNdsRub} (Сумма НДС)
                TemplateImporter.crtB("Y", "31", "n", null, null), // {sumWithNdsRub} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("Z", "32", "n", null, null), // {sumWithNdsRub} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("AA", "24", "n", null, null), // {fullSum} ( Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях --> В том числе сумма, подлежащая вычету ) 
                TemplateImporter.crtB("AB", "28", "", ipRegNo, null), // IpRegNomer 
                TemplateImporter.crtB("AC", "28", "", ipCode, null), // IpCode
                TemplateImporter.crtB("AD", "28", "", ipQuant, null), // IpQuant
                TemplateImporter.crtB("AE", "28", "", ipCost, null), // IpCost
            };
        }
    }
}
