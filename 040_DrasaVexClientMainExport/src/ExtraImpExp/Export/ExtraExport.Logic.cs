/*
 * Builds the export text file for one report document. generateStrings walks every page, sheet,
 * row and cell of the form description and pulls each value from the key-value container into
 * "mns:value" lines. Header values are then filled in, and the header, data lines and closing
 * markers are written to a new file. ExecExport stores the export params first because header
 * initialisation reads the sender through them. The count of data lines goes into the КолПокФОтч
 * header field, so the body is always built before the header is printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Collections;
using System.Linq.Expressions;
using Csla;
using DrasaVex.Domain.Value.Info;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export {
    partial class ExtraExport {
        /// <summary>
        /// Hook that internalInitHeaderValues calls last, so an override sees all shared header
        /// values and can adjust them; the base does nothing.
        /// </summary>
        protected virtual void InitHeader() { }

        public void ExecExport(string aFolder, ExportingParams aParams, ExportedDocument aResult) {
            // Получить данные формы и запонить соответствующие структуры
            exportParams = aParams;
            exportResult = aResult;
            List<string> Strings = new List<string>();
            // The count excludes the "###" row separators: two row instances of three cells each
            // add 8 lines but return 6.
            int KolPok = generateStrings(Strings);

            KolPokFOtch = KolPok.ToString();

            // Also builds FileName and takes the next delivery number from the persisted counter,
            // so FileName is valid only after this call.
            internalInitHeaderValues();
            var fileInfo = new FileInfo(Path.Combine(aFolder, this.FileName));
            // The file is registered in the result before writing but marked completed only after
            // every line is written, so an exception inside the using block leaves IsCompleted
            // false.
            ExportedFile ef = exportResult.AddFile(FileType.MainFile, fileInfo.FullName);
            // FileMode.Create replaces any existing file with the same name.
            using (StreamWriter streamWriter = new StreamWriter(new FileStream(fileInfo.FullName, FileMode.Create), Encoding.GetEncoding(866))) {
                // печать заголовка в файл
                PrintHeader(streamWriter);
                // печать данных в файл
                foreach(string s in Strings) streamWriter.WriteLine(s);
                // печать заключительной части в файл
                streamWriter.WriteLine("@@@");

                // The file always ends with "@@@" followed by "===".
                streamWriter.WriteLine("===");
                ef.IsCompleted = true;
            }
            // Set after the writer is disposed, so the document counts as completed only once the
            // file has been flushed and closed.
            aResult.IsCompleted = true;
        }
    }
    //------------------------------------------------------------------------------
    #region ExtraExport.Generating.Content
    partial class ExtraExport {
        // построение содержательной части отчета
        // формирование и сохранение ключевых значений
        // собственно заполнения значениями строк и прочее
        private int generateStrings(List<string> strings) {
            // Counts only value lines, including those that fall back to defValue.
            int kol = 0;
            foreach(dictPage pg in dictPages.pages) {
                // A dynamic page repeats once per sheet index found for its code; a static page,
                // or a dynamic one with no matching element, runs once with index 0.
                IEnumerable<int> pSootv = pg.isDynamic ? findDynamicsSheets(pg.pgCode) : getNullLst();
                foreach(int numSheetNo in pSootv) {
                    foreach(dictRows rw in pg.rows) {
                        // Dynamic rows are looked up within the current sheet index, so the same
                        // row code can repeat a different number of times on each sheet.
                        IEnumerable<int> rwSootv = rw.isDynamic ? findDynamicsRows(rw.rwCode,numSheetNo) : getNullLst();
                        foreach(int numRowNo in rwSootv) {
                            foreach(KeyValuePair<string,rowInfo> kvp in rw.rows) {
                                // The container key is the cell key followed by the page and row
                                // codes for the current indexes; an empty cellKey writes defValue
                                // without a lookup.
                                string val = (!string.IsNullOrEmpty(kvp.Value.cellKey))
                                    ? kvp.Value.Text(kbContainer.GetValueEx(kvp.Value.cellKey + pg.pageCode(numSheetNo) + rw.rowCode(numRowNo)))
                                    : kvp.Value.defValue;
                                strings.Add(kvp.Value.mns + ":" + val);
                                kol++;
                            }
                            // Every row instance ends with "###", even when it has no cells.
                            strings.Add("###");
                        }
                    }
                }
            }
            return kol;
        }
        IEnumerable<int> findDynamicsSheets(string SheetKey) {
            foreach(Main.Module.Interface.IB2Dynamic elem in repElements) {
                // The first element whose Type prints as "Sheets" and whose key matches wins;
                // later matches are ignored.
                if ((elem.Type.ToString() == "Sheets") && (elem.SheetKey == SheetKey)) return elem.GetDynamicsList();
            }
            return getNullLst();
        }

        IEnumerable<int> findDynamicsRows(string RowKey, int SheetIndex) {
            foreach(Main.Module.Interface.IB2Dynamic elem in repElements) {
                // Matches on type "Rows", row key and sheet index together.
                if ((elem.Type.ToString() == "Rows") && (elem.RowKey == RowKey) && (elem.SheetIndex == SheetIndex)) return elem.GetDynamicsList();
            }
            return getNullLst();
        }
        /// <summary>
        /// Returns a new single-element list each call, so an unmatched page or row is still
        /// emitted once, with index 0.
        /// </summary>
        IEnumerable<int> getNullLst() { return new List<int>(new int[] { 0 }); }

        protected string getCellValue(string cellKey, int pgNo = 0, int rowNo = 0) {
            // Both indexes are zero-padded to eight digits: cellKey "X", pgNo 2, rowNo 15 gives
            // key "X0000000200000015".
            string pgCode = pgNo.ToString("00000000");
            string rwCode = rowNo.ToString("00000000");
            return kbContainer.GetValueEx(cellKey + pgCode + rwCode);
        }
        //------------------------------
        private string getUploadsCount() {
            ValueInfo vrc = DataPortal.Fetch<ValueInfo>(KEY_DELIVERY_NUM);
            int iVal;
            // A missing, empty or non-integer stored value counts as 0, so the first export gets
            // 1; a stored "41" yields 42.
            int rValue = 1 + ((null != vrc) && !string.IsNullOrEmpty(vrc.Value) && int.TryParse(vrc.Value,out iVal) ? int.Parse(vrc.Value) : 0);
            // Padded to eight digits: 42 becomes "00000042".
            string rcValue = rValue.ToString().PadLeft(8,'0');

            // The incremented number is saved at once, so each call uses up one delivery number
            // even if the export later fails.
            Domain.Value.Command.UpdateValue.Execute(KEY_DELIVERY_NUM, rValue.ToString());
            return rcValue;
        }

        const string KEY_DELIVERY_NUM = "DELIVERY_NUM";
    }
    #endregion
}
