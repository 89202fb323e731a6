/*
 * Builds a worksheet part by streaming a copy of a source worksheet through an OpenXmlWriter and
 * appending new data rows after the source rows. The expected order is constructor, optional
 * Styler assignment, StartWrite(false), any WriteRow or WriteRows calls, then WriteOther, which
 * closes the sheet data, copies the source elements after it and closes the writer. With styles
 * for the writer's sheet, values are converted per column type and get style indexes; otherwise
 * they become plain string cells.
 */
using DS = DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using X = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Practices.ObjectBuilder2;
using A_Office = DocumentFormat.OpenXml.Office.Drawing;
using X_Vml = DocumentFormat.OpenXml.Vml.Spreadsheet;

namespace DrasaVex.Client.Exchange.Excel.Common.Templater
{
    public class dataWriter
    {
        public string writerName { get { return _writerName; } }

        public dataWriter(string writerName, WorksheetPart srcWorkSheetPart, WorksheetPart dstWorksheetPart)
        {
            _hasStyles = false;
            _writerName = writerName;
            this.srcWorkSheetPart = srcWorkSheetPart;
            this.dstWorksheetPart = dstWorksheetPart;
            // With an empty source no writer is created, and every write method returns early.
            if (!srcWorkSheetPart.Worksheet.Elements().Any()) return;
            dstWS = new DS.Worksheet();
            theWriter = OpenXmlWriter.Create(this.dstWorksheetPart);
            theWriter.WriteStartElement(dstWS);
        }
        /// <summary>
        /// Инициализация. Запись шапки,включая заголовки колонок.
        /// </summary>
        public void StartWrite(bool aWriteOthers)
        {
            if (null == theWriter) return;
            // The position of SheetData splits the source into elements written before the rows
            // and elements written by WriteOther after them.
            masterElements = srcWorkSheetPart.Worksheet.Elements().ToList();
            idxSheetData = masterElements.FindIndex(item => item is DS.SheetData);
            sheetData = idxSheetData < 0 ? null : masterElements[idxSheetData] as DS.SheetData;
            //Запись всего до начала секции с данными  //idxSheetData == -1 когда данных нет и записывается всё
            idxSheetData = idxSheetData < 0 ? masterElements.Count - 1 : idxSheetData;
            for (int i = 0; i < idxSheetData; i++)
            {
                theWriter.WriteElement(masterElements[i]);
            }
            //запись неизменного
            idxRow = 0;
            if (null != sheetData)
            {
                DS.SheetData sheetDataN = new DS.SheetData();
                // SheetData is left open so rows can be appended; WriteOther writes its end
                // element.
                theWriter.WriteStartElement(sheetDataN);
                foreach (OpenXmlElement child in sheetData.ChildElements)
                {
                    theWriter.WriteElement(child);
                    // Keeps the last copied row index so newRow continues from it, e.g. source
                    // rows ending at 5 make the first new row 6.
                    idxRow = (child as DS.Row).RowIndex;
                }
                // True finishes the sheet at once, leaving no room for new rows; without SheetData
                // this branch is skipped and WriteOther must be called separately.
                if (aWriteOthers)
                {
                    WriteOther();
                }
            }
        }

        public void WriteOther()
        {
            if (null == theWriter) return;
            if (null != sheetData)
            {
                // This end element closes SheetData and the one below closes Worksheet; after
                // Close no write method may be called.
                theWriter.WriteEndElement();
            }
            // Запись всего остального после секции данных
            for (int i = idxSheetData + 1; i < masterElements.Count; i++)
            {
                theWriter.WriteElement(masterElements[i]);
            }

            theWriter.WriteEndElement();
            theWriter.Close();
        }
        #region Хелпер

        private DS.Row newRow()
        {
            DS.Row r = new DS.Row();
            r.RowIndex = ++idxRow; 
            return r;
        }
        private DS.Cell newCell(string value)
        {
            DS.Cell c = new DS.Cell();
            if (!string.IsNullOrEmpty(value))
            {
                c.CellValue = new DS.CellValue(value);
                c.DataType = new EnumValue<DS.CellValues>(DS.CellValues.String);
            }
            return c;
        }

        private DS.Cell newCell(string value, cellStyle cellStyle, int rowIdx = -1, int cellIdx = -1)
        {
            string s_value = value;
            bool ok = true;
            if (!string.IsNullOrEmpty(value))
            {
                switch (cellStyle.type)
                {
                    case cellDataType.dtDate:
                        // Each converter reports whether the text parsed and returns the text to
                        // store; isDecimal8 selects a separate numeric converter.
                        ok = ExcelUtils.tryExcelDate(value, out s_value);
                        break;
                    case cellDataType.dtNumber:
                        ok = cellStyle.isDecimal8 ? ExcelUtils.tryExcelDecimal8(value, out s_value) : ExcelUtils.tryExcelNumber(value, out s_value);
                        break;
                    case cellDataType.dtInteger:
                        ok = ExcelUtils.tryExcelInteger(value, out s_value);
                        break;
                }
            }
            // A failed conversion that still returns text falls back to the styler's default
            // style, and the data type follows whichever style was chosen; a failed conversion
            // with no text keeps the column style and leaves the cell empty.
            cellStyle s = ok ? cellStyle : (string.IsNullOrEmpty(s_value) ? cellStyle : this.Styler.defCellStyle);
            DS.Cell c = new DS.Cell();
            // A reference needs both indexes; the default -1 leaves it unset.
            c.CellReference = rowIdx > -1 && cellIdx > -1 ? ExcelUtils.colIndexToAZ((uint)cellIdx) + rowIdx : null; //ссылка на ячейку
            c.StyleIndex = s.idx;                                                    //определяем стиль ячейки
            c.DataType = translateDataType(s.type);
            c.CellValue = string.IsNullOrEmpty(s_value) ? null : new DS.CellValue(s_value); //записываем данные в ячейку
            return c;
        }
        
        private EnumValue<DS.CellValues> translateDataType(cellDataType dt)
        {
            // Every type other than dtString, dates included, is written as a number.
            return dt == cellDataType.dtString ? new EnumValue<DS.CellValues>(DS.CellValues.String) : new EnumValue<DS.CellValues>(DS.CellValues.Number);
        }

        #endregion


        /// <param name="row">Строка или массив значений ячеек</param>
        public void WriteRow(IEnumerable<string> row)
        {
            if (null == theWriter) return;
            if (null == row) return; 

            DS.Row r = newRow(); //define new row

            // Each value takes the style at the same position in CellStyles, so the styles array
            // must be at least as long as the row; that position is also the column index for the
            // reference.
            if (_hasStyles)
            {
                row
                    .Select((cellValue, idx) => new {cellValue,idx})
                    .ForEach(A =>
                        r.AppendChild(newCell(A.cellValue, CellStyles[A.idx], (int)r.RowIndex.Value, A.idx)));
            }
            else
            {
                row.ForEach(value => r.AppendChild(newCell(value))); //add cell with value      
            }
            theWriter.WriteElement(r); //write new row
        }

        /// <summary>
        /// Запись строк
        /// </summary>
        /// <param name="rows">Коллекция строк или коллекций значений ячеек</param>
        public void WriteRows(IEnumerable<IEnumerable<string>> rows)
        {
            if (null == rows) return;
            foreach (var row in rows)
            {
                WriteRow(row);
            }
        }

        /// <summary>
        /// Assigning looks up styles by this writer's name and recomputes _hasStyles, so it must
        /// happen before rows are written; null switches back to plain string cells.
        /// </summary>
        public Styler Styler { get { return _styler; } set { _styler = value; _sheetCellStyles = null; if (null != _styler) _sheetCellStyles = _styler.sheetStilesBySheetName(_writerName); _hasStyles = hasStyles(); } }

        private bool hasStyles()
        {
            return _sheetCellStyles != null && _sheetCellStyles.hasStyles();
        }

        public cellStyle[] CellStyles
        {
            get
            {
                // Read only from WriteRow when _hasStyles is true, which means _sheetCellStyles is
                // set.
                return _sheetCellStyles.Styles;
            }

        }


        private WorksheetPart srcWorkSheetPart;
        private WorksheetPart dstWorksheetPart;
        OpenXmlWriter theWriter;
        private DS.Worksheet dstWS;
        private string _writerName;
        List<OpenXmlElement> masterElements;
        int idxSheetData;
        DS.SheetData sheetData;
        uint idxRow;
        private Styler _styler;
        private bool _hasStyles;
        private SheetCellStyles _sheetCellStyles;
    }
}
