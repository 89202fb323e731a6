/*
 * Abstract base for importers that fill an Excel workbook from book descriptions supplied by a
 * BookHelper that subclasses create. The book infos feed two views, each built on first use: sheet
 * descriptors (name plus first and last data row) and a column separator map. assignDialogSetting
 * walks the sheets actually present in the workbook and gives each the start row of the descriptor
 * with a matching normalized name, or row 1 when none matches.
 */
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
namespace DrasaVex.Client.Exchange.Excel.Books._2026.NDS
{
    /// <summary>
    /// Класс заполнения
    /// </summary>
    public abstract class nds : TemplateImporter
    {
        private bool _cbl = false;
        public bool clearBeforeLoad {
            get { return _cbl; }
            set { _cbl = value; }
        }
        public bool toFirstEmptyRow { get; set; } = false;

        protected nds(SpreadsheetDocument xlDoc, ExcelRepParams Rp) :
       base(xlDoc, Rp)
        {
            // Overrides the field default of false, so every new instance starts with clearing on.
            clearBeforeLoad = true;
            toFirstEmptyRow = false;
        }

        public virtual IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators
        {
            get
            {
                var fColumnSeparators =
                   from i in bookInfos()
                   select i.DSplitters
               ;
                // Only the first book's splitters are used, under the single key "00000"; First()
                // throws if bookInfos is empty.
                IList<ColumnVSeparatorDesc> dfirst = fColumnSeparators.First();
                return new Dictionary<string, IList<ColumnVSeparatorDesc>> { { "00000", dfirst } };
            }
        }
        public readonly char lineSplitter = ';';


        private BookHelper _bh = null;
        protected BookHelper BH
        {
            get
            {
                // Created on first use and reused afterwards, so bookInfos keeps reading the same
                // helper.
                if (null == _bh)
                {
                    _bh = createBookHelper();
                }
                return _bh;
            }
        }
        protected abstract BookHelper createBookHelper();

        protected virtual IList<BookInfo> bookInfos()
        {
            return BH.bookInfos;
        }
        private sheetDescriptor[] _shDescriptors = null;
        protected sheetDescriptor[] sheetDescriptors
        {
            get
            {
                // Cached on first read, so later changes to the book infos are not reflected here.
                if (null == _shDescriptors)
                {
                    _shDescriptors = setSheetDescriptors();
                }
                return _shDescriptors;
            }
        }
        protected override sheetDescriptor[] setSheetDescriptors()
        {
            var fDescriptors =
                from i in bookInfos()
                select i.descriptor
            ;
            return fDescriptors.ToArray();
        }

        protected BookInfo currentBookInfo;

        public override void assignDialogSetting(DialogSetting ds)
        {
            // This local list hides the cached property; the dialog gets one entry per workbook
            // sheet, not one per book info.
            var sheetDescriptors = new List<sheetDescriptor>();
            foreach (Sheet sh in xlSheets.Elements<Sheet>())
            {
                int startRowNo = getStartRowNo(sh);
                string pName = (string)sh.Name;
                sheetDescriptors.Add(
                      new sheetDescriptor
                      {
                          Name = pName
                         ,startRowNo = startRowNo
                      });
            }
            ds.descXlBooks = sheetDescriptors;

        }
        private int getStartRowNo(Sheet sh)
        {
            // Both names go through strNormalize, so differences it removes do not stop a match.
            int sheetIndex = this.sheetDescriptors.FindIndex(d =>
                                                strNormalize(d.Name) == strNormalize((string)sh.Name));
            if (sheetIndex > -1)
            {
                return this.sheetDescriptors[sheetIndex].startRowNo;
            }
            else return 1; //первая строка
        }

        /// <summary>
        /// Номер первой строки данных
        /// </summary>
        public int firstRowNo
        {
            get
            {
                // Reads the first descriptor only, so it throws when there are no descriptors.
                return this.sheetDescriptors.First().startRowNo;
            }
        }
        /// <summary>
        /// Номер последней строки данных
        /// </summary>
        public int lastRowNo
        {
            get
            {
                return this.sheetDescriptors.First().lastRowNo;
            }
        }
    }

}
