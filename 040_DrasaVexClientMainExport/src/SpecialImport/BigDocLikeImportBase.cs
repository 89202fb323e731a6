/*
 * Writes values read by an import into a document's volumes, in one of two storage modes chosen by
 * fIsBigDoc: in big-doc mode rows are built in memory as BdRows/BdRow/BdCell trees and written to
 * the database in batches under the volume's BdVolumeCode, and otherwise values go into an
 * ImpCellsStorage loaded from the existing document and addressed by sheet, sheet index, row, row
 * index and column. Volumes are registered per enum value, then selected with SetCurrentVolume,
 * and each sub-document is opened with StartNewSubDoc before the U-, M- and Pd-setters write into
 * the current row or sub-row. PrepareStorage must run before any volume is selected, because it
 * assigns fDoc and creates the storage that every later call uses, and fIsBigDoc must already hold
 * its final value by then. SaveStorageAndMarkUnitImported finishes the work by flushing or saving
 * the storage and marking the unit as imported.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Meta;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Export.SpecialImport {
    /// <summary>
    /// The enum type parameter is only constrained to struct; it is turned into an int through
    /// NumericCastTo so that it can key fVolumes.
    /// </summary>
    internal class BigDocLikeImportBase<TItemTypeEnum> where TItemTypeEnum : struct {

        #region Типы и функции для тома

        /// <summary>
        /// Per-volume state. IsCleared lets ClearVolumeIfNotCleared clear a volume at most once,
        /// the Kpr fields locate the volume's block in cell storage, and BdVolumeCode names the
        /// part written in big-doc mode.
        /// </summary>
        protected class TVolumeInfo {
            public TItemTypeEnum VolType;
            public bool IsStarted;
            public bool IsCleared;
            /// <summary>
            /// In cell mode this starts at the number of rows already stored, read on the first
            /// SetCurrentVolume, and StartNewSubDoc raises it by one for each new sub-document.
            /// </summary>
            public int SubDocsCount; // если !fIsBigDoc
            public int KprSheet;
            public int KprSheetIndex;
            public int KprRow;         // для !fIsBigDoc

            /// <summary>
            /// Zero-based index of the latest sub-document: with SubDocsCount 3 the writes go to
            /// row index 2, and with a count of 0 the index is -1.
            /// </summary>
            public int KprRowIndex { get { return SubDocsCount - 1; } } // для !fIsBigDoc
            public string BdVolumeCode;
            /// <summary>
            /// Keys of parent cells whose sub-rows are summarised as a ';'-joined list instead of
            /// the "first, ... (n)" form; FlushBdRows passes this set to SaveToDataBase.
            /// </summary>
            public HashSet<int> BdOneColumnSubBlocks = new HashSet<int>(); // если fIsBigDoc
        }

        /// <summary>
        /// Keyed by the int value of VolType, so every volume type can be registered only once.
        /// </summary>
        protected readonly Dictionary<int, TVolumeInfo> fVolumes = new Dictionary<int, TVolumeInfo>();

        protected static int ItemTypeToInt(TItemTypeEnum aValue) {
            return NumericCastTo<int>.From(aValue);
        }

        protected static TItemTypeEnum IntToItemType(int aValue) {
            return NumericCastTo<TItemTypeEnum>.From(aValue);
        }

        /// <summary>
        /// An object initializer can set BdOneColumnSubBlocks to null, so it is recreated here;
        /// registering the same VolType twice makes Dictionary.Add throw.
        /// </summary>
        protected TVolumeInfo RegisterVolume(TVolumeInfo aVolume) {
            if (aVolume.BdOneColumnSubBlocks == null) {
                aVolume.BdOneColumnSubBlocks = new HashSet<int>();
            }
            fVolumes.Add(ItemTypeToInt(aVolume.VolType), aVolume);
            return aVolume;
        }

        /// <summary>
        /// A null lookup result is turned into ArgumentOutOfRangeException, so callers never get a
        /// null volume back.
        /// </summary>
        protected TVolumeInfo GetVolume(TItemTypeEnum aVolType) {
            TVolumeInfo bVolume = fVolumes.GetValueDef<int, TVolumeInfo>(ItemTypeToInt(aVolType));
            if (bVolume == null) {
                throw new ArgumentOutOfRangeException("Неверный или незарегистрированный тип тома (" + aVolType.ToString() + ").");
            } else {
                return bVolume;
            }
        }

        /// <summary>
        /// Big-doc mode starts from an empty buffer, while cell mode loads the document's existing
        /// cells so that later row counts and writes see what is already stored.
        /// </summary>
        protected void PrepareStorage(DocSlot aDoc) {
            fDoc = aDoc;
            if (fIsBigDoc) {
                fBdRows = new BdRows();
            } else {
                fKprCells = new ImpCellsStorage();
                fKprCells.LoadExistingDoc(aDoc.ID); // здесь же строится индексатор
            }
        }

        /// <summary>
        /// Makes a registered volume current; on its first selection it runs OnBeforeVolumeStart
        /// and, in cell mode, reads the existing row count so that new sub-documents are appended
        /// after the stored rows.
        /// </summary>
        protected void SetCurrentVolume(TItemTypeEnum aVolType) {
            // сбросим из памяти предыдущую строку
            if (fIsBigDoc) {
                // The buffer must be flushed before fCurrVolume changes, because FlushBdRows
                // writes under fCurrVolume.BdVolumeCode; flushing later would put the previous
                // volume's rows into the new volume.
                FlushBdRows();
            }

            TVolumeInfo bVolInfo = GetVolume(aVolType);
            // Selecting the volume again keeps its SubDocsCount, so writing continues where the
            // volume left off.
            if (!bVolInfo.IsStarted) {
                OnBeforeVolumeStart(bVolInfo);
                if (!fIsBigDoc) {
                    // прочитаем старый тип тома и запомним, сколько строк в нем хранится
                    bVolInfo.SubDocsCount = fKprCells.GetRowsCount(bVolInfo.KprSheet, bVolInfo.KprSheetIndex, bVolInfo.KprRow);
                }
                bVolInfo.IsStarted = true;
            }
            fCurrVolume = bVolInfo;
        }

        /// <summary>
        /// Gives default(TItemTypeEnum) while no volume has been selected.
        /// </summary>
        protected TItemTypeEnum CurrVolumeType { get { return fCurrVolume == null ? default(TItemTypeEnum) : fCurrVolume.VolType; } }

        /// <summary>
        /// Hook run once per volume, before its first start, unless ClearVolume has already marked
        /// the volume as started.
        /// </summary>
        protected virtual void OnBeforeVolumeStart(TVolumeInfo aVolume) { }

        /// <summary>
        /// Явная очистка тома. Без проверки, что это уже не было сделано ранее.
        /// </summary>
        /// <param name="aVolType"></param>
        protected void ClearVolume(TItemTypeEnum aVolType) {
            TVolumeInfo bInfo = GetVolume(aVolType);
            ClearVolume(bInfo);
        }

        /// <summary>
        /// In big-doc mode the part is cleared in the database through WcfBigDocQueries; in cell
        /// mode the volume's cells are removed from the in-memory storage and the row count goes
        /// back to zero.
        /// </summary>
        protected virtual void ClearVolume(TVolumeInfo aVolume) {
            if (fIsBigDoc) {
                WcfBigDocQueries.ClearPart_Solo(fDoc.ID, aVolume.BdVolumeCode, fDoc.DbNo);
            } else {
                fKprCells.RemoveCells(aVolume.KprSheet, aVolume.KprSheetIndex, aVolume.KprRow);
                aVolume.SubDocsCount = 0;
                // Marking the volume as started makes a later SetCurrentVolume skip both the hook
                // and the row-count read, so appending starts from row zero.
                aVolume.IsStarted = true;
            }
            // Set in both modes, so ClearVolumeIfNotCleared will not clear the volume a second
            // time.
            aVolume.IsCleared = true;
        }

        protected void ClearVolumeIfNotCleared(TItemTypeEnum aVolType) {
            TVolumeInfo bInfo = GetVolume(aVolType); // один раз залезем в словарь, а затем работаем непосредственно с тем, что там лежит
            // Clears through the type overload, which looks the volume up again by its type.
            if (!bInfo.IsCleared) {
                ClearVolume(aVolType);
            }
        }

        /// <summary>
        /// Same guard for callers that already hold the TVolumeInfo, with no dictionary lookup at
        /// all.
        /// </summary>
        protected void ClearVolumeIfNotCleared(TVolumeInfo aVolume) {
            if (!aVolume.IsCleared) {
                ClearVolume(aVolume);
            }
        }

        /// <summary>
        /// Only big-doc mode does anything here; in cell mode the call only checks that the type is
        /// registered, since GetVolume throws for unknown types in both modes.
        /// </summary>
        protected virtual void ClearAloneEmptyRowInVolume(TItemTypeEnum aVolType) {
            TVolumeInfo bVolInfo = GetVolume(aVolType);
            if (fIsBigDoc) {
                WcfBigDocQueries.ClearAloneEmptyLineInPart_Solo(fDoc.ID, bVolInfo.BdVolumeCode, fDoc.DbNo);
            }
        }

        /// <summary>
        /// In big-doc mode the database is asked whether the part is empty; in cell mode the answer
        /// comes from the in-memory storage, so it also reflects changes that have not been saved
        /// yet.
        /// </summary>
        protected bool VolumeHasItems(TItemTypeEnum aVolType) {
            TVolumeInfo bVolInfo = GetVolume(aVolType);
            if (fIsBigDoc) {
                return !WcfBigDocQueries.IsPartEmpty_Solo(fDoc.ID, bVolInfo.BdVolumeCode, fDoc.DbNo);
            } else {
                // для некрупного раздела считаем, что по крайней мере одна ячейка в первой строке должна иметь значение
                return !fKprCells.IsRowEmpty(bVolInfo.KprSheet, bVolInfo.KprSheetIndex, bVolInfo.KprRow, -1);
            }
        }

        #endregion

        protected DocSlot fDoc;
        /// <summary>
        /// Chooses the storage mode for every method in the class; it must not change after
        /// PrepareStorage, since only one of fBdRows and fKprCells is created.
        /// </summary>
        protected bool fIsBigDoc;
        /// <summary>
        /// Stays null until SetCurrentVolume; StartNewSubDoc does nothing while it is null, and the
        /// Kpr properties fall back to 0.
        /// </summary>
        protected TVolumeInfo fCurrVolume;

        #region Некрупный раздел

        /// <summary>
        /// Created only in cell mode by PrepareStorage, so it stays null in big-doc mode.
        /// </summary>
        protected ImpCellsStorage fKprCells;

        /// <summary>
        /// These properties give 0 when no volume is current, and KprBuildCurrentKey builds every
        /// cell-mode key from them.
        /// </summary>
        protected int KprCurrSheet { get { return fCurrVolume == null ? 0 : fCurrVolume.KprSheet; } }
        protected int KprCurrSheetIndex { get { return fCurrVolume == null ? 0 : fCurrVolume.KprSheetIndex; } }
        protected int KprCurrRow { get { return fCurrVolume == null ? 0 : fCurrVolume.KprRow; } }
        protected int KprCurrRowIndex { get { return fCurrVolume == null ? 0 : fCurrVolume.KprRowIndex; } }

        #endregion

        #region Крупный раздел

        /// <summary>
        /// Некоторый буферный обмен в памяти для крупных разделов.
        /// </summary>
        protected const int cBdMaxCachedRowsCount = 1000;

        /// <summary>
        /// A big-doc cell holds either a plain Value or nested SubRows; when SubRows exist,
        /// BuildLinearStruct writes a summary in the parent's place, followed by one line per
        /// sub-row cell.
        /// </summary>
        protected class BdCell {

            public int Key;
            public string Value;
            public BdRows SubRows;

            /// <summary>
            /// The sub-row list is created the first time it is needed, so cells without sub-rows
            /// keep SubRows null, and SetValue and BuildLinearStruct rely on that.
            /// </summary>
            public BdRow StartNewSubRow() {
                if (SubRows == null) {
                    SubRows = new BdRows();
                }
                return SubRows.StartNewRow();
            }

            /// <summary>
            /// Picks the one-column form by checking with HasOnlySingleColumn whether the sub-rows
            /// use a single column key.
            /// </summary>
            public string BuildSubrowsValue() {
                if (SubRows == null) {
                    return null;
                } else {
                    return BuildSubrowsValue(SubRows.HasOnlySingleColumn());
                }
            }

            /// <summary>
            /// Summary examples, with values taken from cell key 1 of each sub-row: in one-column
            /// form the values "A", empty, "B" give "A;B"; otherwise one non-empty row gives
            /// SubRows[0]'s value plus " (1)", and three non-empty rows starting with "A" give "A,
            /// ... (3)".
            /// </summary>
            public string BuildSubrowsValue(bool aIsOneColumn) {
                if (SubRows == null) {
                    return null;
                } else {
                    int bRowsCount = SubRows.NonEmptyRowsCount();
                    if (bRowsCount > 0) {
                        if (aIsOneColumn) {
                            return string.Join(";", SubRows.Select(x => x.GetFirstValue()).Where(x => x.NotNullOrEmpty()));
                        } else {
                            if (bRowsCount == 1) {
                                return SubRows[0].GetFirstValue() + " (1)";
                            } else {
                                BdRow bFirstRow = SubRows.FirstOrDefault(x => !x.IsEmpty());
                                if (bFirstRow != null) {
                                    return bFirstRow.GetFirstValue() + ", ... (" + bRowsCount.ToString() + ")";
                                }
                            }
                        }
                    }
                    // Reached when no sub-row has any cells, so the summary cell gets a null
                    // value.
                    return null; // все равно отсеется при записи
                }
            }

        }

        protected class BdRow {

            /// <summary>
            /// Cells keyed by column key; a key appears at most once per row.
            /// </summary>
            public readonly Dictionary<int, BdCell> Cells = new Dictionary<int, BdCell>();

            /// <summary>
            /// With aAddIfNotExists false, a missing key gives null and the row is left unchanged.
            /// </summary>
            public BdCell GetCell(int aKey, bool aAddIfNotExists = true) {
                BdCell bCell = Cells.GetValueDef(aKey);
                if (bCell == null) {
                    if (aAddIfNotExists) {
                        bCell = new BdCell { Key = aKey };
                        Cells.Add(aKey, bCell);
                    }
                }
                return bCell;
            }

            public void RemoveCell(int aKey) {
                Cells.Remove(aKey);
            }

            public BdRow StartNewSubRowInCell(int aKey) {
                BdCell bCell = GetCell(aKey, true);
                return bCell.StartNewSubRow();
            }

            /// <summary>
            /// A cell kept only for its sub-rows still counts, so such a row is not empty even if
            /// it has no plain values.
            /// </summary>
            public bool IsEmpty() {
                return Cells == null || Cells.Count == 0;
            }

            /// <summary>
            /// Returns the value of key 1 specifically, not the first cell added, so a row without
            /// key 1 gives null even when it has other cells.
            /// </summary>
            public string GetFirstValue() {
                if (Cells.Count == 0) {
                    return null;
                } else {
                    return this.GetValue(1);
                }
            }

            /// <summary>
            /// A null or empty value never creates a cell: an existing plain cell is removed, and a
            /// cell with sub-rows keeps the sub-rows and only loses its Value.
            /// </summary>
            private void SetValue(int aKey, string aValue) {
                if (aValue.NotNullOrEmpty()) {
                    BdCell bCell = GetCell(aKey, true);
                    bCell.Value = aValue;
                } else {
                    BdCell bCell = GetCell(aKey, false);
                    if (bCell != null) {
                        if (bCell.SubRows == null) {
                            RemoveCell(aKey); // это на тот случай, когда раньше в ячейке было значение, а теперь нет 
                        } else {
                            bCell.Value = null; // она может была создана в MSet..., но в нее так ничего и не записали
                        }
                    }
                }
            }

            public string GetValue(int aKey) {
                BdCell bCell = Cells.GetValueDef(aKey);
                return bCell == null ? null : bCell.Value;
            }

            public void SetString(int aKey, string aValue) {
                SetValue(aKey, aValue);
            }

            /// <summary>
            /// Every typed setter routes through SetValue after StableToString, so the same
            /// empty-value rules hold for all of them.
            /// </summary>
            public void SetInt(int aKey, int aValue) {
                SetValue(aKey, aValue.StableToString());
            }

            public void SetInt(int aKey, int? aValue) {
                SetValue(aKey, aValue.StableToString());
            }

            public void SetDecimal(int aKey, decimal aValue) {
                SetValue(aKey, aValue.StableToString());
            }

            public void SetDecimal(int aKey, decimal? aValue) {
                SetValue(aKey, aValue.StableToString());
            }

            /// <summary>
            /// Money values are stored exactly like decimals.
            /// </summary>
            public void SetMoney(int aKey, decimal aValue) {
                SetDecimal(aKey, aValue);
            }

            public void SetMoney(int aKey, decimal? aValue) {
                SetDecimal(aKey, aValue);
            }

            public void SetDate(int aKey, DateTime? aValue) {
                SetValue(aKey, aValue.StableToString());
            }

        }

        /// <summary>
        /// Ordered list of big-doc rows; it is used both for the document-level buffer and for the
        /// sub-rows of a cell.
        /// </summary>
        protected class BdRows : List<BdRow> {

            public BdRow StartNewRow() {
                var bResult = new BdRow();
                Add(bResult);
                return bResult;
            }

            /// <summary>
            /// An empty list writes nothing; otherwise the rows are flattened with
            /// BuildLinearStruct and sent in one ImportListBigDataCommand call.
            /// </summary>
            public void SaveToDataBase(Guid aDocID, string aVolumeCode, HashSet<int> aOneColumnSubBlocks) {
                if (this.Count == 0) {
                    return;
                }
                var bLinear = BuildLinearStruct(aOneColumnSubBlocks);
                DrasaVex.Domain.BigData.Command.ImportListBigDataCommand.Execute(aDocID, aVolumeCode, bLinear);
            }

            /// <summary>
            /// Flattens rows and sub-rows into cell lines that share one counter. Example: row R1
            /// with cells 1 and 2, then row R2 whose cell 3 has two sub-rows: R1 gets rowNum 1; R2
            /// gets rowNum 2 and a summary line (2,3,0,0); its sub-row cells get childRowNum 3 and
            /// 4; a next row would get rowNum 5. The counter starts at 1 on every call, so each
            /// flushed batch is numbered from 1.
            /// </summary>
            public List<DrasaVex.Domain.BigData.RowCell.B2BGLinearStruct> BuildLinearStruct(HashSet<int> aOneColumnSubBlocks) {
                var bLines = new List<DrasaVex.Domain.BigData.RowCell.B2BGLinearStruct>();

                int bRowNum = 1;
                int bDocRowNum = 0;
                int bSubDocRowNum = 0;
                foreach (var bDocBdRow in this) {
                    // Empty rows produce no lines and use no number.
                    if (bDocBdRow.IsEmpty()) {
                        continue;
                    }
                    // При очистке разделов
                    // -- проблема: в первую строку, которая встретилась при импорте, формировались различные значения вне зависимости от доработок
                    // -- решение: если строка первая, то rowNum=1. Если строка не первая, rowNum=rowNum+1
                    bDocRowNum = bRowNum;
                    // The counter is raised before the cells are visited, so this row's sub-rows
                    // are numbered right after it.
                    bRowNum++;
                    foreach (BdCell bDocCell in bDocBdRow.Cells.Values) {
                        if (bDocCell.SubRows == null) {
                            bLines.Add(
                                new DrasaVex.Domain.BigData.RowCell.B2BGLinearStruct {
                                    rowNum = bDocRowNum, colNum = bDocCell.Key,
                                    childRowNum = 0, childColNum = 0,
                                    cellValue = bDocCell.Value
                                }
                            );
                        } else {
                            // Сводное значение для строки
                            string bSummaryValue;
                            // With no set given, the multi-column "(n)" form is always used;
                            // otherwise a parent key listed in the set gets the ';'-joined list.
                            if (aOneColumnSubBlocks != null) {
                                bSummaryValue = bDocCell.BuildSubrowsValue(aOneColumnSubBlocks.Contains(bDocCell.Key));
                            } else {
                                bSummaryValue = bDocCell.BuildSubrowsValue(false); // пользуемся эвристикой по подстрокам
                            }
                            bLines.Add(
                                new DrasaVex.Domain.BigData.RowCell.B2BGLinearStruct {
                                    rowNum = bDocRowNum, colNum = bDocCell.Key,
                                    childRowNum = 0, childColNum = 0,
                                    cellValue = bSummaryValue
                                }
                            );
                            // Пройдемся по подстрокам
                            foreach (var bSubBdRow in bDocCell.SubRows) {
                                // Empty sub-rows are skipped without using a number.
                                if (bSubBdRow.IsEmpty()) {
                                    continue;
                                }
                                // Sub-rows take their numbers from the same counter as the
                                // top-level rows, which is why top-level rowNum values have gaps
                                // after rows with sub-rows.
                                bSubDocRowNum = bRowNum;
                                bRowNum++;
                                foreach (BdCell bSubDocCell in bSubBdRow.Cells.Values) {
                                    bLines.Add(
                                        new DrasaVex.Domain.BigData.RowCell.B2BGLinearStruct {
                                            rowNum = bDocRowNum, colNum = bDocCell.Key,
                                            childRowNum = bSubDocRowNum, childColNum = bSubDocCell.Key,
                                            cellValue = bSubDocCell.Value
                                        }
                                    );
                                }
                            }

                        }
                    }
                }

                return bLines;
            }

            /// <summary>
            /// Only rows that have at least one cell are counted; this count is the n shown in the
            /// summaries.
            /// </summary>
            public int NonEmptyRowsCount() {
                return this.Count(x => !x.IsEmpty());
            }

            /// <summary>
            /// True when every non-empty row has exactly one cell and all of those cells share one
            /// key; a list with no non-empty rows also gives true.
            /// </summary>
            public bool HasOnlySingleColumn() {
                int bCandidateColumn = 0;
                int bColumnOnRow;
                int bCellsCount;
                foreach (var bBdRow in this) {
                    bCellsCount = bBdRow.Cells.Count;
                    if (bCellsCount == 0) {
                        continue;
                    } else if (bCellsCount > 1) {
                        return false;
                    } else {
                        bColumnOnRow = bBdRow.Cells.Values.First().Key;
                        if (bCandidateColumn == 0) {
                            bCandidateColumn = bColumnOnRow;
                        } else {
                            if (bCandidateColumn != bColumnOnRow) {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }

        }

        protected enum EnSubBlockCaptionType { OneColumn, MultiColumns }

        /// <summary>
        /// Describes one sub-block: the parent cell key, the caption form and the child cell keys.
        /// </summary>
        protected class TBdSubBlockInfo {
            public int ParentCellKey;
            public EnSubBlockCaptionType CaptionType; // всётаки так проще, чем в BdCell[i].SubRows такую инфу анализировать
            public List<int> ChildCellsKeys;
        }

        /// <summary>
        /// Keyed by ParentCellKey, so adding a second item with the same parent key throws;
        /// enumeration walks the dictionary values.
        /// </summary>
        protected class TBdSubBlockInfoList : IEnumerable<TBdSubBlockInfo> {
            private readonly Dictionary<int, TBdSubBlockInfo> fItems = new Dictionary<int, TBdSubBlockInfo>();

            public void Add(TBdSubBlockInfo aItem) {
                fItems.Add(aItem.ParentCellKey, aItem);
            }

            public TBdSubBlockInfo GetItem(int aParentCellKey) {
                return fItems.GetValueDef(aParentCellKey);
            }

            #region IEnumerable<TBdSubBlockInfo> Members

            public IEnumerator<TBdSubBlockInfo> GetEnumerator() {
                return fItems.Values.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return fItems.Values.GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// Row that receives the U-setters in big-doc mode; it is null after a flush until
        /// StartNewSubDoc opens the next row.
        /// </summary>
        protected BdRow fCurrBdRow;
        protected BdRows fBdRows;

        /// <summary>
        /// Per-field sub-line state: in big-doc mode it holds the sub-row that M- and Pd-setters
        /// write to, and in cell mode it counts sub-lines so that MSetValue knows when to append.
        /// Reset prepares it for reuse on the next sub-document.
        /// </summary>
        protected class SubRowInfo {
            public BdRow BdRow;
            public int KprRowsCount;

            public void Reset() {
                BdRow = null;
                KprRowsCount = 0;
            }
        }

        #endregion

        #region Универсальные методы

        /// <summary>
        /// Must be called before any U-setter for a sub-document. Big-doc mode opens a new row, and
        /// cell mode raises SubDocsCount: with 2 stored rows the count becomes 3 and writes go to
        /// row index 2.
        /// </summary>
        protected void StartNewSubDoc() {
            if (fCurrVolume == null) {
                return;
            }
            if (fIsBigDoc) {
                // Keeps at most cBdMaxCachedRowsCount rows in memory; reaching the limit writes
                // the buffer out before the new row is added.
                if (fBdRows.Count >= cBdMaxCachedRowsCount) {
                    FlushBdRows();
                }
                fCurrBdRow = fBdRows.StartNewRow();
            } else {
                ++fCurrVolume.SubDocsCount;
            }
        }

        /// <summary>
        /// A negative aBdKey means the field is not mapped, and the call does nothing in either
        /// mode. In big-doc mode a new sub-row is opened in that cell of the current row; in cell
        /// mode only the sub-line count grows.
        /// </summary>
        protected void StartSubLine(SubRowInfo aInfo, int aBdKey) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    BdCell bBdCell = fCurrBdRow.GetCell(aBdKey, true);
                    aInfo.BdRow = bBdCell.StartNewSubRow();
                } else {
                    ++aInfo.KprRowsCount;
                }
            }
        }

        /// <summary>
        /// Same as StartSubLine but returns the sub-row itself; it gives null in cell mode or for a
        /// negative key.
        /// </summary>
        protected BdRow BdStartSubLine(int aBdKey) { // см. описание на TPartBatchImportBase.BdMStartSubLine
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    BdCell bBdCell = fCurrBdRow.GetCell(aBdKey, true);
                    return bBdCell.StartNewSubRow();
                } else {
                    return null;
                }
            } else {
                return null;
            }
        }

        /// <summary>
        /// Always addresses the current volume's latest sub-document through KprCurrRowIndex, so
        /// StartNewSubDoc must run first.
        /// </summary>
        private CellKey KprBuildCurrentKey(int aKprCol) {
            return new CellKey(KprCurrSheet, KprCurrSheetIndex, KprCurrRow, KprCurrRowIndex, aKprCol);
        }

        /// <summary>
        /// aBdKey gates both modes: a negative key skips the write even in cell mode, where only
        /// aKprCol is used for the address.
        /// </summary>
        protected void USetString(int aKprCol, int aBdKey, string aValue) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    fCurrBdRow.SetString(aBdKey, aValue);
                } else {
                    fKprCells.SetString(KprBuildCurrentKey(aKprCol), aValue);
                }
            }
        }

        protected void USetInt(int aKprCol, int aBdKey, int aValue) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    fCurrBdRow.SetInt(aBdKey, aValue);
                } else {
                    fKprCells.SetInt(KprBuildCurrentKey(aKprCol), aValue);
                }
            }
        }

        protected void USetDecimal(int aKprCol, int aBdKey, decimal aValue) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    fCurrBdRow.SetDecimal(aBdKey, aValue);
                } else {
                    fKprCells.SetDecimal(KprBuildCurrentKey(aKprCol), aValue);
                }
            }
        }

        protected void USetDecimal(int aKprCol, int aBdKey, decimal? aValue) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    fCurrBdRow.SetDecimal(aBdKey, aValue);
                } else {
                    fKprCells.SetDecimal(KprBuildCurrentKey(aKprCol), aValue);
                }
            }
        }

        /// <summary>
        /// The key check repeats the one in USetDecimal, so money values go through the same
        /// decimal path.
        /// </summary>
        protected void USetMoney(int aKprCol, int aBdKey, decimal aValue) {
            if (aBdKey >= 0) {
                USetDecimal(aKprCol, aBdKey, aValue);
            }
        }

        protected void USetMoney(int aKprCol, int aBdKey, decimal? aValue) {
            if (aBdKey >= 0) {
                USetDecimal(aKprCol, aBdKey, aValue);
            }
        }

        protected void USetDate(int aKprCol, int aBdKey, DateTime? aValue) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    fCurrBdRow.SetDate(aBdKey, aValue);
                } else {
                    fKprCells.SetDate(KprBuildCurrentKey(aKprCol), aValue);
                }
            }
        }

        /// <summary>
        /// In big-doc mode the value goes into the sub-row that StartSubLine opened. In cell mode
        /// the first sub-line (count 0 or 1) overwrites the cell and later sub-lines append ';'
        /// plus the value, so three sub-lines "A", "B", "C" leave "A;B;C".
        /// </summary>
        private void MSetValue(int aKprCol, int aBdKey, string aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    aSubLineInfo.BdRow.SetString(aBdKey, aValue);
                } else {
                    CellKey bCellKey = KprBuildCurrentKey(aKprCol);
                    if (aSubLineInfo.KprRowsCount <= 1) {
                        fKprCells.SetString(bCellKey, aValue);
                    } else {
                        fKprCells.SetString(bCellKey, fKprCells.GetString(bCellKey) + ';' + aValue);
                    }
                }
            }
        }

        /// <summary>
        /// The typed M-setters all convert to text with StableToString and then share MSetValue.
        /// </summary>
        protected void MSetString(int aKprCol, int aBdKey, string aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                MSetValue(aKprCol, aBdKey, aValue, aSubLineInfo);
            }
        }

        protected void MSetDecimal(int aKprCol, int aBdKey, decimal aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                MSetValue(aKprCol, aBdKey, aValue.StableToString(), aSubLineInfo);
            }
        }

        protected void MSetDecimal(int aKprCol, int aBdKey, decimal? aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                MSetValue(aKprCol, aBdKey, aValue.StableToString(), aSubLineInfo);
            }
        }

        protected void MSetMoney(int aKprCol, int aBdKey, decimal aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                MSetDecimal(aKprCol, aBdKey, aValue, aSubLineInfo);
            }
        }

        protected void MSetMoney(int aKprCol, int aBdKey, decimal? aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                MSetDecimal(aKprCol, aBdKey, aValue, aSubLineInfo);
            }
        }

        protected void MSetDate(int aKprCol, int aBdKey, DateTime? aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                MSetValue(aKprCol, aBdKey, aValue.StableToString(), aSubLineInfo);
            }
        }

        /// <summary>
        /// Unlike the M-setters, cell mode always overwrites here, so only the value from the last
        /// sub-line stays in the cell; big-doc mode still writes per sub-row.
        /// </summary>
        protected void PdSetString(int aKprCol, int aBdKey, string aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    aSubLineInfo.BdRow.SetString(aBdKey, aValue);
                } else {
                    fKprCells.SetString(KprBuildCurrentKey(aKprCol), aValue);
                }
            }
        }

        protected void PdSetDecimal(int aKprCol, int aBdKey, decimal aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    aSubLineInfo.BdRow.SetDecimal(aBdKey, aValue);
                } else {
                    fKprCells.SetDecimal(KprBuildCurrentKey(aKprCol), aValue);
                }
            }
        }

        protected void PdSetDecimal(int aKprCol, int aBdKey, decimal? aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    aSubLineInfo.BdRow.SetDecimal(aBdKey, aValue);
                } else {
                    fKprCells.SetDecimal(KprBuildCurrentKey(aKprCol), aValue);
                }
            }
        }

        protected void PdSetMoney(int aKprCol, int aBdKey, decimal aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                PdSetDecimal(aKprCol, aBdKey, aValue, aSubLineInfo);
            }
        }

        protected void PdSetMoney(int aKprCol, int aBdKey, decimal? aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                PdSetDecimal(aKprCol, aBdKey, aValue, aSubLineInfo);
            }
        }

        protected void PdSetDate(int aKprCol, int aBdKey, DateTime? aValue, SubRowInfo aSubLineInfo) {
            if (aBdKey >= 0) {
                if (fIsBigDoc) {
                    aSubLineInfo.BdRow.SetDate(aBdKey, aValue);
                } else {
                    fKprCells.SetDate(KprBuildCurrentKey(aKprCol), aValue);
                }
            }
        }

        #endregion

        #region Сохранение прочитанного в базу

        /// <summary>
        /// Big-doc mode writes out the remaining rows and always reports success, whereas cell mode
        /// decides success from the unit's files and the save result.
        /// </summary>
        protected bool SaveStorageAndMarkUnitImported(ImportedUnit aImUnit, DocSlot aDoc) {
            if (fIsBigDoc) {
                FlushBdRows();
                aImUnit.Doc.Doc = aDoc;
                aImUnit.IsImported = true;
                return true;
            } else {
                // analyze unit
                return AnalyseAndSaveKprCells(aImUnit, aDoc);
            }
        }

        private bool AnalyseAndSaveKprCells(ImportedUnit aImUnit, DocSlot aDoc) {
            // At least one file without a critical error is required, so a unit with no files is
            // never marked as imported.
            bool bIsSuccess = aImUnit.Files.Any(x => !x.HasCriticalError());
            if (bIsSuccess) {
                aImUnit.Doc.Doc = aDoc;
                string bSaveError;
                // A failed save adds its message as a critical common error and cancels the
                // imported mark.
                if (!SaveKprStorage(aDoc, out bSaveError)) {
                    aImUnit.CommonErrors.Add(DrasaVex.Enums.ErrorLevel.Critical, bSaveError);
                    bIsSuccess = false;
                }
            }
            if (bIsSuccess) {
                aImUnit.IsImported = true;
            }
            return bIsSuccess;
        }

        /// <summary>
        /// Loads the main template by the document form's FormNum and saves the whole cell storage
        /// with it; in big-doc mode it gives false with no message.
        /// </summary>
        private bool SaveKprStorage(DocSlot aDoc, out string rErrorMessage) {
            rErrorMessage = null;
            if (fIsBigDoc) {
                return false;
            }
            var bTemplateNum = aDoc.DocForm.FormNum;
            MainTemplate bTemplate = LoadMainTemplate(bTemplateNum, out rErrorMessage);
            if (bTemplate == null) {
                // The template loader's message is extended with a note that the loaded data
                // cannot be saved.
                rErrorMessage = rErrorMessage.EndWith(".") + " Сохранение загруженных сведений невозможно.";
                return false;
            }
            fKprCells.SaveToExistingDoc(aDoc.ID, bTemplate);
            return true;
        }
        
        /// <summary>
        /// Writes the buffered rows under the current volume and empties the buffer. fCurrVolume
        /// must be set whenever the buffer holds rows, and StartNewSubDoc must run before more
        /// U-setter calls.
        /// </summary>
        protected void FlushBdRows() {
            if (!fIsBigDoc) {
                return;
            }
            if (fBdRows == null || fBdRows.Count == 0) {
                return;
            }
            fBdRows.SaveToDataBase(fDoc.ID, fCurrVolume.BdVolumeCode, fCurrVolume.BdOneColumnSubBlocks); // пишем
            // Dropped so that no further writes go into a row that has already been saved.
            fCurrBdRow = null;
            fBdRows.Clear(); // очищаем
        }

        #endregion

        #region Прочее

        /// <summary>
        /// Wraps the TemplateProvider error in a message about the form description and returns
        /// null when no template was loaded.
        /// </summary>
        private MainTemplate LoadMainTemplate(int aTemplateNum, out string rErrorMessage) {
            rErrorMessage = null;
            string bTemplateLoadErrorMsg;
            var bTemplate = TemplateProvider.GetMainTemplate(aTemplateNum, out bTemplateLoadErrorMsg);
            if (bTemplate == null) {
                rErrorMessage = "Ошибка описания отчетной формы: " + bTemplateLoadErrorMsg;
                return null;
            }
            return bTemplate;
        }
        #endregion

    }
}
