using System.Linq;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;

namespace DrasaVex.Client.Exchange.Excel.NDS_BigData.NDS_1084 {
    /// <summary>
    /// Column map for the section with bigPartID 4, loaded through NdsBookHelper_9_1. Rows are read
    /// by sheet letter, so a template whose columns shift needs this table changed to match.
    /// </summary>
    public class nds1084_91 : nds1084 {
        public nds1084_91(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) {

        }

        /// <summary>
        /// Section ID for this part. The nds1054_91 map in another namespace also uses 4, so the
        /// value is only unique within the base class it is read by.
        /// </summary>
        override protected int bigPartID { get { return 4; } }

        // Создать загрузчик книги
        override protected BookHelper createBookHelper() {
            return new NdsBookHelper_9_1();
        }

        override protected ColRefDBType[] initColDescriptors() {
            // Columns H and J are never listed, so their cells are not read. Each entry pairs a
            // sheet column with one or more line codes; "3,4" means one cell feeds two codes
            // through its parser.
            return new ColRefDBType[] {
                TemplateImporter.crtB("A", "1", "i", null, null), // {columnNo} (Порядковый номер)
                TemplateImporter.crtB("B", "2", "", kvo, null), // KondIzg (Код поставщика )
                TemplateImporter.crtB("C", "3,4", "", numDat, null), // NomSchFact / DateSchFact ({number, date})
                TemplateImporter.crtB("D", "25", "", kvt, null), // KondIzgRev (Код вида операции )
                TemplateImporter.crtB("E", "6,7", "", numDat, null), // NomKorig / DateKorig ( {number, date} номер/дата корректировочного СФ )
                TemplateImporter.crtB("F", "8,9", "", numDat, null), // NomIspr / DataIspr ( {number, date} номер/дата исправленного СФ )
                TemplateImporter.crtB("G", "10,11", "", numDat, null), // NomKorigIspr / DataKorigIspr ( {number, date} номер/дата исправленного корректировочного СФ )
                TemplateImporter.crtB("I", "12", "", multInnKpp, null), // NaimIzg (ИНН/КПП)
                TemplateImporter.crtB("K", "13,14", "", innKpp, null), // NaimIzgPok (ИНН/КПП)
                TemplateImporter.crtB("L", "15", "", multNumDat, null), // NomSchFactPr / DateSchFactPr ( {number, date} номер/дата счет-фактуры покупателю )
                TemplateImporter.crtB("M", "33", "", multNumDat, null), // {sumWithoutNds} (Стоимость товаров (работ, услуг), имущественных прав без налога - всего)
                TemplateImporter.crtB("N", "16", "", moneyNameCode, null), // {index} (Наименование валюты)
                TemplateImporter.crtB("O", "17", "n", null, null), // {sumWithNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом налога - всего в валюте счета-фактуры)
                TemplateImporter.crtB("P", "18", "n", null, null), // {sumNdsVal} (Сумма акциза)
                TemplateImporter.crtB("Q", "26", "n", null, null), // {sumNdsVal} (Сумма НДС)
                TemplateImporter.crtB("R", "19", "n", null, null), // {sumNdsVal} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("S", "20", "n", null, null), // {sumWithoutNdsRub} (Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях)
                TemplateImporter.crtB("T", "29", "n", null, null), // {sumNdsRub} (Сумма акциза)
                TemplateImporter.crtB("U", "30", "n", null, null), // {sumNdsRub} (Сумма НДС)
                TemplateImporter.crtB("V", "21", "n", null, null), // {sumWithNdsRub} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("W", "27", "n", null, null), // {sumWithoutNdsRub} ( Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях --> В том числе сумма, подлежащая вычету ) 
                TemplateImporter.crtB("X", "22", "n", null, null), // {sumNdsRub} (Сумма акциза)
                TemplateImporter.crtB("Y", "23", "n", null, null), // {sumNdsRub} (Сумма НДС)
                TemplateImporter.crtB("Z", "31", "n", null, null), // {sumWithNdsRub} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("AA", "32", "n", null, null), // {sumWithNdsRub} (Стоимость товаров (работ, услуг), имущественных прав с учетом суммы НДС)
                TemplateImporter.crtB("AB", "24", "n", null, null), // {fullSum} ( Стоимость товаров (работ, услуг), имущественных прав без налога - всего в рублях --> В том числе сумма, подлежащая вычету ) 
                TemplateImporter.crtB("AC", "28", "", ipRegNo, null), // IpRegNomer 
                TemplateImporter.crtB("AD", "28", "", ipCode, null), // IpCode
                TemplateImporter.crtB("AE", "28", "", ipQuant, null), // IpQuant
                TemplateImporter.crtB("AF", "28", "", ipCost, null), // IpCost
            };
        }
    }

    /// <summary>
    /// Section that keeps no column map of its own and delegates all work to nds_1083_Part_2. The
    /// descriptors, the book helper and the execution all come from that one instance.
    /// </summary>
    internal class nds1084_Part_2 : nds1084 {
        /// <summary>
        /// Built lazily on first use by the Part_2 property. The base constructor may already call
        /// the overrides below, and this field is not yet set at that point.
        /// </summary>
        DrasaVex.Client.Exchange.Excel.Books._2026.NDS.nds_1083_Part_2 _p2 = null;

        public nds1084_Part_2(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp) {

        }

        /// <summary>
        /// The single nds_1083_Part_2 instance is reused, so dialog settings, column descriptors
        /// and saving all act on the same BH object.
        /// </summary>
        private DrasaVex.Client.Exchange.Excel.Books._2026.NDS.nds_1083_Part_2 Part_2 {
            get {
                if (null == _p2) {
                    _p2 = new DrasaVex.Client.Exchange.Excel.Books._2026.NDS.nds_1083_Part_2(xlDoc, xlRp);
                }
                return _p2;
            }
        }

        /// <summary>
        /// Section ID 71 sits apart from the small IDs 1 to 7 used by the other section maps.
        /// </summary>
        override protected int bigPartID { get { return 71; } }

        /// <summary>
        /// Saving happens only when the delegate reports data. An empty sheet returns false and
        /// writes nothing.
        /// </summary>
        public override bool execute() {
            var issetData = Part_2.execute();
            if (issetData) Part_2.saveImport();
            return issetData;
        }

        /// <summary>
        /// Settings go to the shared helper first, and the descriptors are rebuilt afterwards. That
        /// order lets the rebuild see the crts produced from the new settings.
        /// </summary>
        override public void getFromDialogSetting(DialogSetting ds) {
            Part_2.BH.assignFromDialogSetting(ds);
            resetSheetDescriptors();
        }

        /// <summary>
        /// Only the first bookInfos entry is used, and First() throws if the list is empty.
        /// </summary>
        override protected ColRefDBType[] initColDescriptors() {
            return Part_2.BH.bookInfos.First().crts;
        }

        /// <summary>
        /// Returns the delegate's helper itself, so this class and Part_2 share one loader.
        /// </summary>
        override protected BookHelper createBookHelper() {
            return Part_2.BH;
        }
    }
}
