#region
using System;
using System.Collections.Generic;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using DrasaVex.Core;
using DrasaVex.Domain;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;         // OpenXmlException
#endregion

namespace DrasaVex.Client.Exchange.Excel.OESR_Template
{
    /// <summary>
    /// Шаг 7/7 Загрузка данных из XLSX выполняется из одного shell
    /// Этот класс осуществляет импорт данных из внешних данных XLSX в шаблоне формы 
    /// OD_0023_OESR
    /// </summary>
    public class ImportOESR_777 : ImportOESR
    {
        private int DynoPageNo = 0;
        /// <summary>
        /// Maps a page and row-key pair to the last dynamic row number handed out for it. It is
        /// cleared after each parsed Excel row.
        /// </summary>
        private readonly Dictionary<long, int> dictDynaRows;  ///< Для номера строки: DynaPages x ControlLists 
        private int _shiftPageNo = 0;                         ///< Для номера страницы: DynaPages x ControlLists

        /// <summary>
        /// Dictionary for CellValues
        /// </summary>
        private Dictionary<String, String> _cellVals;

        public ImportOESR_777(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc) : base(xlDoc) {
            dictDynaRows = new Dictionary<long, int>();
            createNewDictionaryCellValues();

            DynoPageNo = 0;
            _shiftPageNo = 0;
        }

        public ImportOESR_777(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) {
            dictDynaRows = new Dictionary<long, int>();
            createNewDictionaryCellValues();

            DynoPageNo = 0;
            _shiftPageNo = 0;
        }

        protected override void clearParts(params int[] Parts)
        {
            if (!xlRp.clearData) return;

            DynoPageNo = 0;
            /// Для CRS - очистка всех parts
            docManager.crsClearDoc();
        }

        protected override int newDynaPage(string pageKey)
        {
            // Dynamic pages are numbered from 1 in creation order. pageKey is not used.
            return ++DynoPageNo;
        }

        protected override int newDynaRowNo(string rowKey, int pageNo = 0)
        {
            /// rowKey == 1000000xx000000xxx string
            long concat = pageNo + 1000000 * (1000 * Int32.Parse(rowKey.Substring(0, 2)) + Int32.Parse(rowKey.Substring(4, 3)));
            int dynaRowNo = 0;
            if (!dictDynaRows.ContainsKey(concat))
            {
                // The first use of a key gets row 0, and each repeat gets the next number: 1, 2,
                // and so on.
                dictDynaRows.Add(concat, dynaRowNo);
            }
            else
            {
                dynaRowNo = 1 + dictDynaRows[concat];
                dictDynaRows[concat] = dynaRowNo;
            }
            return dynaRowNo;
        }

        protected override void afterRowParced()
        {
            base.afterRowParced();

            dictDynaRows.Clear();
        }

        /// <summary>
        /// Вывести данные из CellValue - в на сервер
        /// </summary>
        /// <param name="cellValue"> Значение ячейки </param>
        /// <param name="cellKey"> Ключ ячейки </param>
        ///<remarks> Поддержка для Tabular-моделей</remarks>
        protected override void setB2CellValue(String cellValue, String cellKey, int idxPage = 0, int idxRow = 0)
        {
            // Empty values are not stored. A duplicate path throws from Dictionary.Add.
            if (!String.IsNullOrEmpty(cellValue))
            {
                var path = crsCellKey2(cellKey, idxPage, idxRow);
                cellValues.Add(path, cellValue);
            }
        }

        /// ok - ok -> upd 
        /// ok - no, ok -> upd : change
        /// no - no -> noop 
        /// no = ok -> del
        public void trySetB2CellValue(String cellValue, String cellKey, int idxPage = 0, int idxRow = 0)
        {
            // Empty values remove an existing entry, and non-empty values insert or overwrite it,
            // so unlike setB2CellValue, duplicates never throw.
            var path = crsCellKey2(cellKey, idxPage, idxRow);
            if (String.IsNullOrEmpty(cellValue))
            {
                if (cellValues.ContainsKey(path))
                {
                    cellValues.Remove(path);
                }
            }

            if (!String.IsNullOrEmpty(cellValue))
            {
                if (cellValues.ContainsKey(path))
                {
                    cellValues[path] = cellValue;
                }
                else
                    cellValues.Add(path, cellValue);
            }
        }

        /// <summary>
        /// !!! кастомный вариант - прямые номера в ключах  с нумерацией блоков с 1 при формировании 
        /// </summary>
        private String crsCellKey2(
            String cellKey, int pageNo, int rowNo)
        {
            // The page and row are zero-padded to 8 digits each, for example page 3, row 0 gives
            // key + "00000003" + "00000000". Values beyond 8 digits would lengthen the key.
            return cellKey + pageNo.ToString("00000000") + rowNo.ToString("00000000");
        }

        protected Dictionary<String, String> cellValues => _cellVals;

        protected void createNewDictionaryCellValues() => _cellVals = new Dictionary<string, string>();

        /// <summary>
        /// сохранить набор сrs-атрибутов оттсканированных из строки или нескольких строк Excel-шаблона
        /// </summary>
        private void crsSaveCellValues(Dictionary<String, String> _cellValues)
        {
            if (0 == xlRp.CorrectionNo)     // не коррекция 
            {
                docManager.crsSaveCellValues(_cellValues);
            }
            else
            {
                docManager.crsUpdateImport(_cellValues);
            }
            // The same dictionary object is cleared after saving. Callers that reuse it must not
            // depend on its earlier contents.
            _cellValues.Clear();
        }

        protected override void saveImport()
        {
            // After this save, a new dictionary is created for the values that follow.
            crsSaveCellValues(cellValues);
            createNewDictionaryCellValues();
        }
    }
}
