/*
 * Flattens rows of typed Excel cells into one list of linear cell records, each with a row number,
 * column number and optional child coordinates. getLinStructs numbers the rows from startRowNo,
 * adding one per row, and passes each row to rowToLinStructs. That method adds a parent record for
 * each new column. For dictionary-style cells (subColNo > 0), it also splits the value on ";" and
 * adds one child record per piece. assignNlsCellValue sets a summary value on the parent when its
 * column is not multi-select.
 */
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.ObjectBuilder2;

using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Exchange.Excel.Import {
    public class ToLinearStructTranslator {
        private readonly IEnumerable<IList<cellType>> rowsCellTypes;
        private readonly List<B2BGLinearStruct> bigData;
        private readonly int startRowNo;
        private int rowNoCounter;

        public ToLinearStructTranslator(int startRowNo, IEnumerable<IList<cellType>> rowsCellTypes) {
            bigData = new List<B2BGLinearStruct>();
            this.rowsCellTypes = rowsCellTypes;
            this.startRowNo = startRowNo;
        }

        /// <summary>
        /// Rows are numbered by position. For example, with startRowNo 4, the third row gets rowNum
        /// 6, even if earlier rows produced no records.
        /// </summary>
        public List<B2BGLinearStruct> getLinStructs() {
            rowNoCounter = startRowNo;
            foreach (IList<cellType> row in rowsCellTypes) {
                rowToLinStructs(row);
                rowNoCounter++;
            }

            return bigData;
        }


        /// <summary>
        /// Из строки таблицы Excel cells создаём/вносим в-таб. BigData по одному 
        /// ряду B2NetStruct.
        /// Первый - всегда отображает значение заголовка «разряд ячейки»
        /// таких может быть несколько. 
        /// Затем если subColNo > 0, значит - есть словарь дополнительных значений(расш.форматов
        /// ячеек). Таких рядов может быть несколько в зависмости от кол-ва доп. значений сод-ся
        /// в строке. (разделитель «;»)
        /// </summary>
        /// <param name="lstline"></param>
        public void rowToLinStructs(IList<cellType> lstline) {
            int len = lstline.Count;
            int oldColNo = -1;
            B2BGLinearStruct parent = null;
            if (len > 0) {
                int idx = -1;
                while (++idx < len) {
                    var ct = lstline[idx];
                    // Sub-column cells keep their raw text so it can be split first; each piece is
                    // formatted separately further down.
                    var rawValue = ct.p.subColNo > 0 ? ct.cellValue : ExcelUtils.cellStringValue(ct.cellValue, ct.p.dataType);
                    var first = !string.IsNullOrEmpty(rawValue) ?
                        newLinearStruct(rawValue, ct.p.colNo, rowNoCounter) :
                        null;

                    // Empty cells add nothing. A row whose cells are all empty contributes no
                    // records, but still uses up a row number.
                    if (null == first) continue;
                    // Only the first non-empty cell of each column number becomes the parent.
                    // Later cells with the same colNo add only children.
                    if (oldColNo != ct.p.colNo) {
                        addBigData(first);
                        parent = first;
                        oldColNo = ct.p.colNo;
                        // The parent's raw text is cleared here so assignNlsCellValue can replace
                        // it with a summary. Multi-select parents keep the full raw string.
                        if (ct.p.subColNo > 0 && !ct.p.IsMutliSelectDict) parent.cellValue = string.Empty;
                    }

                    if (ct.p.subColNo > 0) {
                        int childRowNo = 1;

                        // Pieces are trimmed, so whitespace-only pieces become empty strings.
                        var V = from s in rawValue.Split(';')
                            select (string.IsNullOrEmpty(s)
                                ? string.Empty
                                : s.Trim());
                        var arrStr = V.ToArray();

                        if (!ct.p.IsMutliSelectDict) assignNlsCellValue(ct.p.subColNo, parent, arrStr);    

                        foreach (var s1 in arrStr) {
                            if (!string.IsNullOrEmpty(s1)) {
                                var childStruct = newLinearSubStruct(
                                    value: ExcelUtils.cellStringValue(s1, ct.p.dataType),
                                    colNo: ct.p.colNo,
                                    rowNo: rowNoCounter,
                                    childRowNo: childRowNo,
                                    childColNo: ct.p.subColNo);
                                addBigData(childStruct);
                            }
                            // childRowNo advances for empty pieces too, so positions stay aligned.
                            // For example, "01; ;03" yields children at childRowNum 1 and 3.
                            childRowNo++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// В таб. EXCEL может встречаться ситуация такого рода:
        /// 00801201200   01  04  01  01              
        ///             02  04  02  02 
        /// а нас интересует значение в ячейке на пересечении 01:гр1.61 и 001:гр1.79(днист. режим)    
        /// таких строк в EXCEL может быть от двух до трёх и больше(для разных ситуаций)      
        ///   </summary>
        /// <param name="subColNo"></param>
        /// <param name="nls"></param>
        /// <param name="V"></param>
        private static void assignNlsCellValue(int subColNo, B2BGLinearStruct nls, string[] V) {
            // Sub-column 1 always overwrites the parent value, while other sub-columns only fill
            // it when it is still empty. With pieces "01","02","03" the parent becomes "01..{3}",
            // and a single piece "01" stays "01".
            if (1 == subColNo || string.IsNullOrEmpty(nls.cellValue)) {
                if (V.Any()) nls.cellValue = (1 == V.Length ? V[0] : V[0] + "..{" + V.Length + "}");
            }
        }

        private void addBigData(B2BGLinearStruct ls) {
            if (null != ls) bigData.Add(ls);
        }

        private static B2BGLinearStruct newLinearSubStruct(string value, int colNo, int rowNo, int childRowNo, int childColNo) {
            return newLinearStruct(value, colNo, rowNo, childRowNo, childColNo);
        }

        /// <summary>
        /// Records built without child coordinates have childRowNum and childColNum of 0, which
        /// marks them as parents.
        /// </summary>
        private static B2BGLinearStruct newLinearStruct(string value, int colNo, int rowNo, int childRowNo = 0, int childColNo = 0) {
            return new B2BGLinearStruct {
                childRowNum = childRowNo,
                childColNum = childColNo,
                cellValue = value,
                rowNum = rowNo,
                colNum = colNo
            };
        }
    }
}
