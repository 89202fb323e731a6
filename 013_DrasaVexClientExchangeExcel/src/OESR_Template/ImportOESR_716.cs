/*
 * Loads a filled OESR workbook through the ImportOESR base. Clearing parts, saving, and creating
 * dynamic pages and rows are all delegated to docManager. LoadedSheetsCount records how many
 * dynamic sheets already exist when the import starts.
 */
using DocumentFormat.OpenXml.Packaging;
using System.Linq;


namespace DrasaVex.Client.Exchange.Excel.OESR_Template
{
    /** Загрузка сведений OESR из заполненной формы 'CRS-2021-5' в таблицы B2Next  **/
	public class ImportOESR_716 : ImportOESR
    {
        public ImportOESR_716(SpreadsheetDocument xlDoc) : base(xlDoc)
		{
            LoadedSheetsCount = 0;
            // Without report parameters the sheet limit is effectively unbounded; the second
            // constructor takes the limit from Rp instead.
            MaxSheetCount = 1000000000;
        }
        public ImportOESR_716(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
            LoadedSheetsCount = 0;
            MaxSheetCount = Rp.MaxSheetCount;
        }

        public override void getFromDialogSetting(DialogSetting ds)
        {
            base.getFromDialogSetting(ds);
            // If the dialog asks to clear the part, the count restarts at 0; otherwise it starts
            // from the number of dynamic pages already stored under "01".
            LoadedSheetsCount = ds.clearPart ? 0 : getSheetsCount();
        }
        protected override void clearParts(params int[] Parts)
        {
            // Parts are cleared only when the report parameters allow it, whatever parts are
            // requested.
            if (!xlRp.clearData) return;
            docManager.ClearParts(Parts);
        }
        /// <summary>
        /// сохранить результат чтения OESR-формы
        /// </summary>
        protected override void saveImport()
        {
            docManager.saveImport();
        }
        /// <summary>
        /// Определение числа уже загруженных динамических листов
        /// </summary>
        /// <returns></returns>
        private int getSheetsCount()
        {
           var reqs = docManager.getDynamicPagesIndexes("01");
           return reqs.Count();
        }
        protected override int newDynaPage(string pageKey)
        {
            return docManager.appendDynaSheet(pageKey);
        }
        protected override int newDynaRowNo(string rowKey, int pageNo = 0 /* 0 - не указанный номер листа */)
        {
            var reqs = docManager.appendDynaRow(rowKey, pageNo).GetDynamicsList();
            // The new row's number is taken as the last entry of the dynamics list returned after
            // the append.
            return reqs.Last();
        }

    }

}
