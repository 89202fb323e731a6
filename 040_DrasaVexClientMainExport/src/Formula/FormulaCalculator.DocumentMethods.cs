/*
 * Implements the built-in functions and macros of FormulaCalculator: searching cells, a temporary
 * check table, reading the current sheet and row indexes, debug dialogs, evaluating in another
 * document context, and import/export macros. Each F_ function receives the calculator, the
 * formula item, its arguments and a result value that it fills in place. Each M_ macro also gets a
 * write-mode flag and an imported string: in read mode it puts a value into aResult, and in import
 * write mode it stores aImportedValue into aThis.Subjects, aThis.Signs, macro variables or cells.
 * State shared between calls lives in the calculator: the cell storage fCells, the variable stores
 * fVars and fMacroVars, the current document context, and the current sheet, row and pseudo
 * indexes. Most argument errors go to ReportDebugOnlyError, after which the function returns
 * early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using KprSignType = DrasaVex.Client.Main.Export.KprSignType;
using DrasaVex.Client.Main.Export.Cells;

namespace DrasaVex.Client.Main.Export.Formula
{
    /// <summary>
    /// Вычислитель по формуле из шаблона.
    /// </summary>
    internal partial class FormulaCalculator
    {
        #region MethodsOfCells

        #region ValueFind

        /// <summary>Способ итерирования ячейки.</summary>
        private enum ValueFindIterType
        {
            /// <summary>Итерирование определено неверно.</summary>
            None,
            /// <summary>Будем перебирать листы.</summary>
            Sheet,
            /// <summary>Будем перебирать строки.</summary>
            Row,
            /// <summary>Листы и строки.</summary>
            SheetAndRow,
        }

        /// <summary>ValueFind.</summary>
        private static void F_ValueFind(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            // ValueFind needs at least a find type, a search value and one pair of key strings
            // (find key, replace key); with fewer arguments aResult is left as it was.
            int count = aArgs.Count;
            if (count < 3)
            {
                return;
            }

            // Arguments after the first two are read in pairs, so an odd count drops the last
            // unpaired argument: 7 arguments give count 6 and pairs (2,3) and (4,5), with argument
            // 6 ignored.
            if (count % 2 != 0)
            {
                count = (count / 2) * 2;
            }

            // A missing type reads as 0. Types 0 and 2 take the string of the first matching
            // replace cell; type 1 adds up the decimals of every matching replace cell. Any other
            // number skips the switch and leaves aResult untouched.
            int findType = aArgs.GetInt(0, 0);
            switch (findType)
            {
                case 0: // Только первый экземпляр.
                case 1: // Суммировать.
                case 2: // Чтение. Только первый экземпляр.
                    {
                        // A list cannot serve as the search value, so the call ends here without a
                        // result.
                        FormulaValue fv = aArgs.GetValue(1);
                        if (fv.Type == FormulaValueType.List)
                        {
                            return;
                        }

                        // The search string and each cell string both pass through Denull before
                        // the ordinal comparison in ValueFind_ProcessValue.
                        string searchStr = DrasaVex.CoreLib.Stuff.Denull(aArgs.GetString(1, ""));

                        // Pairs are searched in argument order. For types 0 and 2 the first match
                        // in any pair ends the whole call, so later pairs are searched only when
                        // earlier ones found nothing; for type 1 every pair adds into the same
                        // aResult.
                        for (int i = 2; i < count; i += 2)
                        {
                            // Error messages give 1-based argument numbers: for i = 2 the find key
                            // is reported as argument 3 and the replace key as argument 4.
                            CellKey findKey = aArgs.GetStrCellKey(i, false);
                            CellKey replaceKey = aArgs.GetStrCellKey(i + 1, false);

                            if (findKey == null)
                            {
                                aThis.ReportDebugOnlyError(
                                    "Параметр этой функции (" + (i + 1).ToString() + "-й) должен быть строкой с ключом.", aItem);
                                return;
                            }

                            if (replaceKey == null)
                            {
                                aThis.ReportDebugOnlyError(
                                    "Параметр этой функции (" + (i + 2).ToString() + "-й) должен быть строкой с ключом.", aItem);
                                return;
                            }

                            // The masked parts of the find key decide which indexes are walked. A
                            // key that masks neither the sheet nor the row index cannot be
                            // searched, and the call stops with an error.
                            ValueFindIterType findIterType = ValueFindIterType.None;
                            if (findKey.IsSheetMasked() && findKey.IsRowMasked())
                            {
                                findIterType = ValueFindIterType.SheetAndRow;
                            }
                            else if (findKey.IsSheetMasked())
                            {
                                findIterType = ValueFindIterType.Sheet;
                            }
                            else if (findKey.IsRowMasked())
                            {
                                findIterType = ValueFindIterType.Row;
                            }
                            else
                            {
                                aThis.ReportDebugOnlyError("Параметр этой функции (" + (i + 1).ToString() + "-й) должен быть строкой с маскированным ключом.", aItem);
                                return;
                            }

                            IKprCellsStorage cells = aThis.fCells;
                            int RowsCount = 0;
                            int SheetsCount = 0;
                            int RowIndexStep = 0;
                            int SheetIndexStep = 0;

                            
                            // tempKey starts from findKey, with SheetIndex and RowIndex set to 0.
                            // Each probe below overwrites one or both of these indexes before the
                            // cell is read.
                            var tempKey = new CellKey(findKey);
                            tempKey.SheetIndex = 0;
                            tempKey.RowIndex = 0;

                            // Sheet mode walks sheet instances 0 to SheetsCount-1 and keeps the
                            // row index at 0.
                            if (findIterType == ValueFindIterType.Sheet)
                            {
                                SheetsCount = cells.GetSheetsCount(findKey.Sheet);
                                SheetIndexStep = 0;
                                while (SheetIndexStep < SheetsCount)
                                {
                                    tempKey.SheetIndex = SheetIndexStep;
                                    if (ValueFind_ProcessValue(aThis, aResult, cells, findType, tempKey, replaceKey, searchStr))
                                    {
                                        return;
                                    }

                                    SheetIndexStep++;
                                }

                            }
                            else if (findIterType == ValueFindIterType.Row)
                            {
                                // Row mode fixes the sheet instance to the one in findKey and
                                // walks rows 0 to RowsCount-1 of that instance. For example,
                                // RowsCount 3 probes rows 0, 1 and 2.
                                RowsCount = cells.GetRowsCount(findKey.Sheet, findKey.SheetIndex, findKey.Row);
                                tempKey.SheetIndex = findKey.SheetIndex;
                                RowIndexStep = 0;
                                while (RowIndexStep < RowsCount)
                                {
                                    tempKey.RowIndex = RowIndexStep;
                                    if (ValueFind_ProcessValue(aThis, aResult, cells, findType, tempKey, replaceKey, searchStr))
                                    {
                                        return;
                                    }

                                    RowIndexStep++;
                                }

                            }
                            else if (findIterType == ValueFindIterType.SheetAndRow)
                            {
                                // The row count is fetched again for each sheet instance, so each
                                // instance is probed over its own rows. Two instances with 3 and 1
                                // rows give 4 probes in all.
                                SheetsCount = cells.GetSheetsCount(findKey.Sheet);
                                SheetIndexStep = 0;
                                while (SheetIndexStep < SheetsCount)
                                {
                                    tempKey.SheetIndex = SheetIndexStep;
                                    RowsCount = cells.GetRowsCount(tempKey.Sheet, tempKey.SheetIndex, tempKey.Row);
                                    RowIndexStep = 0;
                                    while (RowIndexStep < RowsCount)
                                    {
                                        tempKey.RowIndex = RowIndexStep;
                                        if (ValueFind_ProcessValue(aThis, aResult, cells, findType, tempKey, replaceKey, searchStr))
                                        {
                                            return;
                                        }

                                        RowIndexStep++;
                                    }

                                    SheetIndexStep++;
                                }
                            }
                        }
                        // Reached after every pair has been searched without an early return,
                        // which is always the case for type 1.
                        break;
                    }
            }
        }

        /// <summary>Обработать поиск по индексу.</summary>
        /// <returns>True если обработка должна прерваться, false - если нужно продолжить поиск.</returns>
        private static bool ValueFind_ProcessValue(FormulaCalculator aThis, FormulaValue aResult, IKprCellsStorage aCells, int aFindType, CellKey aFindKey, CellKey aReplaceKey, string aEtalonStr)
        {
            string curStr = DrasaVex.CoreLib.Stuff.Denull(aCells.GetString(aFindKey));
            // The comparison is exact and case-sensitive, with no trimming, so a cell holding "1 "
            // does not match the search string "1".
            if (!string.Equals(aEtalonStr, curStr, StringComparison.Ordinal))
            {
                return false;
            }
            // Эталонное значение совпало, можно выполнять действие.
            aReplaceKey.SheetIndex = aFindKey.SheetIndex;
            // Together with the line above, this moves the replace key onto the matched sheet
            // instance and row, so the value is read from the same row as the match. The caller's
            // replaceKey object is changed and is reused for the next probe.
            aReplaceKey.RowIndex = aFindKey.RowIndex;

            // Returning true stops the search at the first match (types 0 and 2). Type 1 returns
            // false so that summing goes on over every matching row.
            switch(aFindType)
            {
            // Получаем значение.
                case 0:
                case 2:
                {
                    aResult.AssignString(aCells.GetString(aReplaceKey));
                    return true;
                }
            // Суммирование.
                case 1:
                {
                    // The running total starts from whatever aResult already holds, read with a
                    // default of 0. Matches whose replace cells hold 10 and 2.5 on an empty result
                    // give 12.5.
                    decimal v = aResult.AsDecimal(0);
                    v += aCells.GetDecimal(aReplaceKey.Sheet, aReplaceKey.Row, aReplaceKey.Column, aReplaceKey.SheetIndex, aReplaceKey.RowIndex, 0);
                    aResult.AssignDecimal(v);
                    return false;
                }
                // F_ValueFind only calls this method with types 0, 1 or 2.
                default:
                return false;
            }
        }

        #endregion

        #region UseAdd - Добавить строку во временную проверочную таблицу.

        /// <summary>
        /// UseAdd appends the unmasked string form of the row key from argument 1 as a new
        /// one-column row of the list read from argument 0. When argument 0 gives no list, a new
        /// one-column array is created and stored in fVars under the trimmed name.
        /// </summary>
        private static void F_UseAdd(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            // The variable name is trimmed, so a name made only of spaces counts as missing.
            string varName = aArgs.GetString(0, "").Trim();

            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(varName))
            {
                aThis.ReportDebugOnlyError("Не указано имя переменной.", aItem);
                return;
            }

            CellKey key = aArgs.GetStrCellKey(1, true);
            if (key == null)
            {
                aThis.ReportDebugOnlyError("Не указан ключ строки.", aItem);
                return;
            }

            // The key is unmasked and built with the same BuildKey call as in F_UseCheck, so the
            // strings stored here can be found there by exact value.
            aThis.UnmaskKey(key);
            string str = CellKeys.BuildKey(true, key.Sheet, key.SheetIndex, key.Row, key.RowIndex, key.Column);

            // If no key string can be built, nothing is added and no error is reported.
            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(str))
            {
                return;
            }

            FormulaArray ar = aArgs.GetList(0, null);

            if (ar == null)
            {
                ar = new FormulaArray();
                ar.SetColsCount(1);
                aThis.fVars.SetVariable(varName, new FormulaValue(ar, false));
            }

            // AddRow returns the index of the new row, and the key string is placed in its only
            // column, 0.
            int rowIdx = ar.AddRow();
            ar[rowIdx, 0] = new FormulaValue(str, FormulaValueType.String);
        }

        #endregion

        #region UseCheck - проверить наличие ключа строки в таблице проверок.

        /// <summary>
        /// UseCheck returns argument 2 when the unmasked key string from argument 1 is found in the
        /// list from argument 0, and argument 3 otherwise. When argument 0 gives no list, the key
        /// is not even read and argument 3 is returned.
        /// </summary>
        private static void F_UseCheck(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            bool found = false;

            // Перебираем таблицу.
            FormulaArray ar = aArgs.GetList(0, null);

            if (ar != null)
            {
                CellKey key = aArgs.GetStrCellKey(1, true);

                if (key == null)
                {
                    aThis.ReportDebugOnlyError("Не указан ключ строки.", aItem);
                    return;
                }

                aThis.UnmaskKey(key);

                string str = CellKeys.BuildKey(true, key.Sheet, key.SheetIndex, key.Row, key.RowIndex, key.Column);

                if (DrasaVex.CoreLib.Stuff.NotNullOrEmpty(str))
                {
                    // The search goes through FindItem on the table filled by F_UseAdd; any index
                    // of 0 or more counts as found.
                    int keyIdx = ar.FindItem(str, 0, -1);

                    if (keyIdx >= 0)
                    {
                        found = true;
                    }
                }
            }

            // Only the argument of the chosen branch is read.
            if (found)
            {
                aResult.Assign(aArgs.GetValue(2));
            }
            else
            {
                aResult.Assign(aArgs.GetValue(3));
            }
        }

        #endregion

        #endregion

        #region MethodsOfDocument

        #region iRow, iTable, nn, xxx, zzz - макросы, читающие номера строки и таблицы в шаблоне.

        /// <summary>
        /// iRow and xxx both return the calculator's current RowIndex, iTable and nn both return
        /// its SheetIndex, and zzz returns PseudoIndex. None of them reads its arguments.
        /// </summary>
        private static void F_iRow(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            aResult.AssignInt(aThis.RowIndex);
        }

        private static void F_iTable(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            aResult.AssignInt(aThis.SheetIndex);
        }

        private static void F_nn(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            aResult.AssignInt(aThis.SheetIndex);
        }

        private static void F_xxx(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            aResult.AssignInt(aThis.RowIndex);
        }

        private static void F_zzz(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            aResult.AssignInt(aThis.PseudoIndex);
        }

        #endregion

        #region TaxpayerDataByGINN

        /// <summary>Получить данные налогоплательщика по ГИИН - GetTaxpayerDataByGIIN.</summary>
        private static void F_TaxpayerDataByGINN(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
        }

        #endregion

        #region FromUtoch

        /// <summary>
        /// FromUtoch evaluates argument 0 against another document's context and then restores the
        /// current one. The primary document is used when argument 1 is non-empty; otherwise the
        /// previous adjustment is used.
        /// </summary>
        private static void F_FromUtoch(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            string NullOrAdjusting = aArgs.GetString(1, "");
            // Any non-empty second argument selects the primary document. For example,
            // FromUtoch(x, "1") reads from the primary document, while FromUtoch(x) reads from the
            // previous adjustment.
            bool IsPrimary = DrasaVex.CoreLib.Stuff.NotNullOrEmpty(NullOrAdjusting);
            DocumentContext adjustmentContext = null;
            if (IsPrimary)
            {
                adjustmentContext = aThis.GetPrimaryDocContext(aThis.DocID);
            }
            else
            {
                adjustmentContext = aThis.GetPrevAdjustmentContext(aThis.DocID);
            }
            // When there is no such document, aResult is left unchanged and argument 0 is never
            // read.
            if (adjustmentContext == null)
            {
                return;
            }
            DocumentContext _baseContext = aThis.GetCurrentDocContext();
            // The context is switched before aArgs.GetValue(0), so the argument is read while the
            // other document's context is current.
            aThis.SetCurrentDocContext(adjustmentContext);
            try
            {
                aResult.Assign(aArgs.GetValue(0));
            }
            finally
            {
                // The finally block restores the original context even if evaluation throws, so
                // later formulas never run against the other document by mistake.
                aThis.SetCurrentDocContext(_baseContext);
            }
        }

        #endregion

        #region Dbg and Dbg2

        /// <summary>
        /// Dbg shows a debug dialog and passes a value through. With one argument, its value
        /// becomes the result. With two or more, argument 0 is a tag and argument 1 the value, and
        /// any further arguments are ignored.
        /// </summary>
        private static void F_Dbg(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            if (aArgs.Count == 0)
            {
                DrasaVex.Client.UserInterface.OiDialogs.DebugMsgBox("[Пустой вызов Dbg]", "Dbg: Отладка загрузки/выгрузки");
                return;
            }

            if (aArgs.Count > 1)
            {
                string tag = aArgs.GetString(0, "");
                aResult.Assign(aArgs.GetValue(1));
                DrasaVex.Client.UserInterface.OiDialogs.DebugMsgBox(tag + ": " + aResult.Dump(true), "Dbg: Отладка загрузки/выгрузки");
                return;
            }

            aResult.Assign(aArgs.GetValue(0));
            DrasaVex.Client.UserInterface.OiDialogs.DebugMsgBox(aResult.Dump(true), "Dbg: Отладка загрузки/выгрузки");
        }

        /// <summary>Аналог Dbg: выводит диалог перед вычислением параметров, и второй вывод после вычисления параметров.</summary>
        private static void F_Dbg2(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            // The first dialog is shown before aArgs.GetValue is called and the second after it,
            // so the two dialogs bracket the reading of the argument.
            if (aArgs.Count == 0)
            {
                DrasaVex.Client.UserInterface.OiDialogs.DebugMsgBox("[Пустой вызов Dbg2]", "Dbg2: Отладка загрузки/выгрузки");
                return;
            }

            if (aArgs.Count > 1)
            {
                string tag = aArgs.GetString(0, "");
                DrasaVex.Client.UserInterface.OiDialogs.DebugMsgBox(tag + ": перед вычислением выражения.", "Dbg2: Отладка загрузки/выгрузки");
                aResult.Assign(aArgs.GetValue(1));
                DrasaVex.Client.UserInterface.OiDialogs.DebugMsgBox(tag + ": " + aResult.Dump(true), "Dbg2: Отладка загрузки/выгрузки");
                return;
            }

            DrasaVex.Client.UserInterface.OiDialogs.DebugMsgBox("[Dbg2]: перед вычислением выражения.", "Dbg2: Отладка загрузки/выгрузки");
            aResult.Assign(aArgs.GetValue(0));
            DrasaVex.Client.UserInterface.OiDialogs.DebugMsgBox("[Dbg2]: " + aResult.Dump(true), "Dbg2: Отладка загрузки/выгрузки");
        }

        #endregion

        #endregion

        #region MethodsOfMacro

        #region Get/Set property by name.

        /// <summary>Получить строковое значение свойства по его имени.</summary>
        private string CallGetByName(ExchangeSubjects.ICallPropertyByName aObject, string aPropName, FormulaItem aItem)
        {
            // CallGetByName returns null for a blank property name, a null object and an unknown
            // property alike. Only the blank-name and unknown-property cases are reported, always
            // with a null formula item rather than aItem.
            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(aPropName))
            {
                ReportDebugOnlyError("Имя свойства не указано.", null);
                return null;
            }

            if (aObject == null)
            {
                return null;
            }

            string value = "";
            // TryGet overwrites value through the out parameter; a failed lookup reports the
            // property name and returns null.
            if (!aObject.TryGet(aPropName, out value))
            {
                ReportDebugOnlyError("Неизвестное свойство: " + aPropName + ".", null);
                return null;
            }
            return value;
        }

        /// <summary>Установить строковое значение свойства по его имени.</summary>
        private void CallSetByName(ExchangeSubjects.ICallPropertyByName aObject, string aPropName, string aValue, FormulaItem aItem)
        {
            // Mirrors CallGetByName. A null object is ignored silently, and a property that TrySet
            // rejects is reported but does not stop the caller.
            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(aPropName))
            {
                ReportDebugOnlyError("Имя свойства не указано.", null);
                return;
            }

            if (aObject == null)
            {
                return;
            }

            if (!aObject.TrySet(aPropName, aValue))
            {
                ReportDebugOnlyError("Неизвестное свойство: " + aPropName + ".", null);
            }
        }

        #endregion

        #region FileID, FileName, Guid, Version - макросы чтения подсистемных свойств

        /// <summary>FileID (FileID).</summary>
        private static void M_FileID(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // FileID behaves differently in each mode. Export returns argument 0 and raises
            // RaiseOnFileIDOccured. In import write mode the imported value is stored and checked
            // against the file name; in import read mode the stored value is returned. Any other
            // mode does nothing.
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                    {
                        string fileID = aArgs.GetString(0, "");
                        aResult.AssignString(fileID);
                        // Заметим, что в режиме экспорта этот вызов порождает событие, которое в EImportedData записывает полученное значение.
                        aThis.RaiseOnFileIDOccured(fileID);
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        if (aWriteMode)
                        {
                            // Once ImportedData.FileID holds a value, later writes are ignored, so
                            // the first imported FileID wins.
                            if (DrasaVex.CoreLib.Stuff.NotNullOrEmpty(aThis.Subjects.ImportedData.FileID))
                            {
                                return;
                            }
                            string fileID = aImportedValue;
                            aThis.Subjects.ImportedData.FileID = fileID;
                            // The current file name without its extension is compared with the
                            // FileID, ignoring case. A mismatch is only logged at Info level and
                            // the import goes on.
                            string fromFileName = DrasaVex.CoreLib.Stuff.SplitFileName(aThis.RaiseOnGetCurrentFileName(), DrasaVex.CoreLib.EnSplitFilePart.Name);
                            if (DrasaVex.CoreLib.Stuff.NotNullOrEmpty(fromFileName) && !string.Equals(fileID, fromFileName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                aThis.LogError(DrasaVex.Enums.ErrorLevel.Info, "Не совпадают имя файла (" + fromFileName + ") и атрибут ИдФайл из этого файла (" + fileID + ").");
                            }
                            // Receiver codes are parsed only when the file name starts with NO_ or
                            // UT_ in any letter case; other names keep the FileID but leave the
                            // receiver untouched.
                            switch (DrasaVex.CoreLib.Stuff.XToUpperInvariant(DrasaVex.CoreLib.Stuff.Left(fromFileName, 3)))
                            {
                                case "NO_":
                                case "UT_":
                                    {
                                        // The FileID is split on '_', and tokens 3 and 4 (in
                                        // Token's numbering) give the intermediate and receiving
                                        // codes. Each is cut to its first four characters. A
                                        // missing token only raises a warning, and the assignment
                                        // still runs.
                                        string sIMNSInter = DrasaVex.CoreLib.Stuff.Token(fileID, 3, '_', "");
                                        if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(sIMNSInter))
                                        {
                                            aThis.LogError(DrasaVex.Enums.ErrorLevel.Warning, "Атрибут ИдФайл (" + fileID + ") не содержит кода налоговой инспекции-посредника.");
                                        }
                                        aThis.Subjects.Receiver.IntermediateImnsCode = DrasaVex.CoreLib.Stuff.Left(sIMNSInter, 4);
                                        string sIMNSReci = DrasaVex.CoreLib.Stuff.Token(fileID, 4, '_', "");
                                        if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(sIMNSReci))
                                        {
                                            aThis.LogError(DrasaVex.Enums.ErrorLevel.Warning, "Атрибут ИдФайл (" + fileID + ") не содержит кода налоговой инспекции-получателя.");
                                        }
                                        aThis.Subjects.Receiver.AgencyCode_Imns = DrasaVex.CoreLib.Stuff.Left(sIMNSReci, 4);

                                        break;
                                    }
                            }
                        }
                        else
                        {
                            aResult.AssignString(aThis.Subjects.ImportedData.FileID);
                        }
                        break;
                    }
                default:
                    return;
            }
        }

        /// <summary>FileName (FileName).</summary>
        private static void M_FileName(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // Only import read mode returns the current file's name with its extension; every
            // other mode leaves aResult unchanged.
            if ((aThis.MacrosMode == FormulaMacrosMode.Import) && (!aWriteMode))
            {
                aResult.AssignString(DrasaVex.CoreLib.Stuff.SplitFileName(aThis.RaiseOnGetCurrentFileName(), DrasaVex.CoreLib.EnSplitFilePart.NameAndExt));
            }
        }

        /// <summary>Guid (Идентификатор документа (структурированный вид)).</summary>
        private static void M_Guid(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // In export and calculator modes every call makes a new random Guid in its standard
            // hyphenated text form, so two calls never return the same value. Import writes or
            // reads ImportedData.Guid.
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                case FormulaMacrosMode.Calculator:
                    {
                        aResult.AssignString(Guid.NewGuid().ToString());
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        if (aWriteMode)
                        {
                            aThis.Subjects.ImportedData.Guid = aImportedValue;
                        }
                        else
                        {
                            aResult.AssignString(aThis.Subjects.ImportedData.Guid);
                        }
                        break;
                    }
            }
        }

        /// <summary>Version (Версия формата обмена информацией по ТКС).</summary>
        private static void M_Version(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // Follows the same pattern as M_Guid: export and calculator return Exporter's version
            // string, while import writes or reads ImportedData.Version.
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                case FormulaMacrosMode.Calculator:
                    {
                        aResult.AssignString(Exporter.GetVersionStringForExport());
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        if (aWriteMode)
                        {
                            aThis.Subjects.ImportedData.Version = aImportedValue;
                        }
                        else
                        {
                            aResult.AssignString(aThis.Subjects.ImportedData.Version);
                        }
                        break;
                    }
            }
        }

        #endregion

        #region PropGet and PropSet - сохранение и извлечение переменных.

        /// <summary>Записать переменную, переданную первым параметром (если вызов в режиме записи, подставить значение второго параметра).</summary>
        private static void M_PropSet(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // Argument 0 is read as an identifier naming the variable, not as an evaluated value.
            string varName = aArgs.GetIdentifier(0, "");

            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(varName))
            {
                aThis.ReportDebugOnlyError("Не указано имя переменной.", aItem);
                return;
            }

            FormulaValue varValue;

            // With a second argument, its value is stored. With only the name, the imported string
            // is wrapped in a FormulaValue and stored. In both cases the stored value is also
            // returned as the result.
            if (aArgs.Count > 1) 
            {
                varValue = aArgs.GetValue(1);
            }
            else
            {
                varValue = new FormulaValue(aImportedValue);
            }

            // fMacroVars is a separate store from fVars, which F_UseAdd writes to, so macro
            // variables and check tables do not share names.
            aThis.fMacroVars.SetVariable(varName, varValue);
            aResult.Assign(varValue);
        }

        /// <summary>
        /// Writes into the same fMacroVars store as M_PropSet, so a value set here can be read by
        /// M_PropGet in a later formula.
        /// </summary>
        public void PropSet(string aPropName, FormulaValue aValue)
        {
            fMacroVars.SetVariable(aPropName, aValue);
        }

        /// <summary>Получить значение переменной, переданной первым параметром.</summary>
        private static void M_PropGet(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            string varName = aArgs.GetIdentifier(0, "");

            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(varName))
            {
                aThis.ReportDebugOnlyError("Не указано имя переменной.", aItem);
                return;
            }

            aResult.Assign(aThis.fMacroVars.GetVariable(varName));
        }

        /// <summary>Очистить переменные, переданные непосредственно (если вызвать без параметров, очистятся все переменные).</summary>
        private static void M_PropClear(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // With no arguments every macro variable is cleared. Otherwise each non-empty
            // identifier is cleared, and blank ones are skipped without an error.
            if (aArgs.Count == 0)
            {
                aThis.fMacroVars.Clear();
                return;
            }

            for (int i = 0; i < aArgs.Count; i++)
            {
                string varName = aArgs.GetIdentifier(i, "");

                if (DrasaVex.CoreLib.Stuff.NotNullOrEmpty(varName))
                {
                    aThis.fMacroVars.ClearValiable(varName);
                }
            }
        }

        #endregion

        #region Concat for load/save.

        /// <summary>
        /// Concat acts only in write mode. It appends the imported value to the cell's current
        /// text, joined by the separator from argument 1. With separator ";", imports "A" then "B"
        /// leave the cell "A" and then "A;B". Read mode leaves aResult untouched.
        /// </summary>
        private static void M_Concat(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (aArgs.Count < 2)
            {
                aThis.ReportDebugOnlyError("$Concat требует наличия двух аргументов.", aItem);
                return;
            }

            CellKey key = aArgs.GetCellKey(0);
            if (key == null)
            {
                aThis.ReportDebugOnlyError("Ключ ячейки не указан или содержит ошибку.", null);
                return;
            }

            string strConcat = aArgs.GetString(1, "");
            // Пишем обязательно, так как загружаемое значение может быть не пустым.
            if (aWriteMode)
            {
                // An empty or missing cell takes the imported value as it is, so no leading
                // separator appears.
                string str = aThis.GetCellValue(key, "", false);
                if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(str))
                {
                    str = aImportedValue;
                }
                else
                {
                    str = str + strConcat + aImportedValue;
                }

                aThis.SetCellValue(key, str, false);
            }
        }

        #endregion

        #region Taxpayer.

        /// <summary>
        /// Reads or writes a property of aThis.Subjects.Tp by the name given as argument 0, through
        /// CallGetByName or CallSetByName. An unknown name yields a null string in read mode.
        /// </summary>
        private static void M_Taxpayer(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            string propName = aArgs.GetIdentifier(0, "");

            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(propName))
            {
                aThis.ReportDebugOnlyError("Не указано имя запрашиваемого свойства.", aItem);
                return;
            }

            if (!aWriteMode)
            {
                aResult.AssignString(aThis.CallGetByName(aThis.Subjects.Tp, propName, aItem));
            }
            else
            {
                aThis.CallSetByName(aThis.Subjects.Tp, propName, aImportedValue, aItem);
            }
        }

        private static void M_TaxpayerIdentityCard(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            string propName = aArgs.GetIdentifier(0, "");
            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(propName))
            {
                aThis.ReportDebugOnlyError("Не указано имя запрашиваемого свойства.", aItem);
                return;
            }

            // The same by-name access as in M_Taxpayer, applied to the object returned by
            // KprIdentityCard. When that object is null, neither a read nor a write happens and
            // aResult is left as it was.
            ExchangeSubjects.IdentityDoc obj = aThis.Subjects.Tp.KprIdentityCard();
            if (obj != null)
            {
                if (!aWriteMode)
                {
                    aResult.AssignString(aThis.CallGetByName(obj, propName, aItem));
                }
                else
                {
                    aThis.CallSetByName(obj, propName, aImportedValue, aItem);
                }
            }
        }

        private static void M_TaxpayerAddress(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            string propName = aArgs.GetIdentifier(0, "");
            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(propName))
            {
                aThis.ReportDebugOnlyError("Не указано имя запрашиваемого свойства.", aItem);
                return;
            }

            // Same pattern as M_TaxpayerIdentityCard, using the object from KprAddress.
            ExchangeSubjects.Address obj = aThis.Subjects.Tp.KprAddress();
            if (obj != null)
            {
                if (!aWriteMode)
                {
                    aResult.AssignString(aThis.CallGetByName(obj, propName, aItem));
                }
                else
                {
                    aThis.CallSetByName(obj, propName, aImportedValue, aItem);
                }
            }
        }

        private static void M_TaxpayerAddressU(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            string propName = aArgs.GetIdentifier(0, "");
            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(propName))
            {
                aThis.ReportDebugOnlyError("Не указано имя запрашиваемого свойства.", aItem);
                return;
            }

            // Same pattern as M_TaxpayerIdentityCard, using the object from KprAddressU.
            ExchangeSubjects.Address obj = aThis.Subjects.Tp.KprAddressU();
            if (obj != null)
            {
                if (!aWriteMode)
                {
                    aResult.AssignString(aThis.CallGetByName(obj, propName, aItem));
                }
                else
                {
                    aThis.CallSetByName(obj, propName, aImportedValue, aItem);
                }
            }
        }

        private static void M_TaxpayerAddressP(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            string propName = aArgs.GetIdentifier(0, "");
            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(propName))
            {
                aThis.ReportDebugOnlyError("Не указано имя запрашиваемого свойства.", aItem);
                return;
            }

            // Same pattern as M_TaxpayerIdentityCard, using the object from KprAddressP.
            ExchangeSubjects.Address obj = aThis.Subjects.Tp.KprAddressP();
            if (obj != null)
            {
                if (!aWriteMode)
                {
                    aResult.AssignString(aThis.CallGetByName(obj, propName, aItem));
                }
                else
                {
                    aThis.CallSetByName(obj, propName, aImportedValue, aItem);
                }
            }
        }

        private static void M_TaxpayerFio(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            string propName = aArgs.GetIdentifier(0, "");
            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(propName))
            {
                aThis.ReportDebugOnlyError("Не указано имя запрашиваемого свойства.", aItem);
                return;
            }

            // Same pattern as M_TaxpayerIdentityCard, using the object from KprBossFIO.
            ExchangeSubjects.FIO obj = aThis.Subjects.Tp.KprBossFIO();
            if (obj != null)
            {
                if (!aWriteMode)
                {
                    aResult.AssignString(aThis.CallGetByName(obj, propName, aItem));
                }
                else
                {
                    aThis.CallSetByName(obj, propName, aImportedValue, aItem);
                }
            }
        }

        private static void M_TaxpayerType(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                // Reading maps LegalPerson to 1 and every other nature to 0.
                switch (aThis.Subjects.Tp.Nature)
                {
                    case PersonNature.LegalPerson:
                        {
                            aResult.AssignInt(1);
                            break;
                        }
                    case PersonNature.PrivatePerson:
                    default:
                        {
                            aResult.AssignInt(0);
                            break;
                        }
                }
                return;
            }

            // Writing maps 0 to PrivatePerson and 1 to LegalPerson; any other integer leaves
            // Nature unchanged.
            int i = DrasaVex.CoreLib.Stable.StableToInt(aImportedValue, 0);
            switch (i)
            {
                case 0:
                    {
                        aThis.Subjects.Tp.Nature = PersonNature.PrivatePerson;
                        break;
                    }
                case 1:
                    {
                        aThis.Subjects.Tp.Nature = PersonNature.LegalPerson;
                        break;
                    }
            }
        }

        #endregion

        #region AccStreamType - поток учета.

        private static void M_AccStreamType(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                aResult.AssignInt(aThis.Subjects.ImportedData.AccStreamType);
            }
            else
            {
                // The imported text is stored as an integer through StableToInt, with 0 as the
                // default.
                aThis.Subjects.ImportedData.AccStreamType = DrasaVex.CoreLib.Stable.StableToInt(aImportedValue, 0);
            }
        }

        #endregion

        #region ExchangeType - получить тип текущего контекста операции (загрузка/выгрузка).

        private static void M_ExchangeType(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // Returns 0 for calculator, 1 for import and 2 for export. Any other mode leaves
            // aResult unchanged.
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Calculator:
                    {
                        aResult.AssignInt(0);
                        break;
                    }
                case FormulaMacrosMode.Export:
                    {
                        aResult.AssignInt(2);
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        aResult.AssignInt(1);
                        break;
                    }
            }
        }

        #endregion

        #region Sender - информация об отправителе.

        private static void M_Sender(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            string propName = aArgs.GetIdentifier(0, "");

            if (DrasaVex.CoreLib.Stuff.IsNullOrEmpty(propName))
            {
                aThis.ReportDebugOnlyError("Не указано имя запрашиваемого свойства.", aItem);
                return;
            }

            // No null check is needed here, because CallGetByName and CallSetByName already return
            // quietly on a null object.
            ExchangeSubjects.SenderProps obj = aThis.Subjects.Sender;

            if (!aWriteMode)
            {
                aResult.AssignString(aThis.CallGetByName(obj, propName, aItem));
            }
            else
            {
                aThis.CallSetByName(obj, propName, aImportedValue, aItem);
            }
        }

        private static void M_SenderPost(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                aResult.AssignString(aThis.Subjects.Sender.Post);
            }
            else
            {
                aThis.Subjects.Sender.Post = aImportedValue;
            }
        }

        private static void M_SenderPhone(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                aResult.AssignString(aThis.Subjects.Sender.Phone);
            }
            else
            {
                aThis.Subjects.Sender.Phone = aImportedValue;
            }
        }

        private static void M_SenderEmail(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                aResult.AssignString(aThis.Subjects.Sender.Email);
            }
            else
            {
                aThis.Subjects.Sender.Email = aImportedValue;
            }
        }

        private static void M_SenderFio(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // A missing index reads as 0.
            int idx = aArgs.GetInt(0, 0);

            if (!aWriteMode)
            {
                // In read mode, indexes 1 to 3 return the single part at that position. Any other
                // index, including the default 0, returns the whole Fio string.
                if (idx >= 1 && idx <= 3)
                {
                    aResult.AssignString(aThis.Subjects.Sender.Fio[idx]);
                    return;
                }
                else
                {
                    aResult.AssignString(aThis.Subjects.Sender.Fio.Fio);
                    return;
                }
            }
            // In write mode the index is used as given, with no range check of its own.
            aThis.Subjects.Sender.Fio[idx] = aImportedValue;
        }

        #endregion

        #region RecipientID - ид получателя.

        private static void M_RecipientID(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                aResult.AssignString(aThis.Subjects.Receiver.ToImns);
            }
            else
            {
                aThis.Subjects.Receiver.ToImns = aImportedValue;
            }
        }

        #endregion

        #region Подписи.

        /// <summary>SignExists (Тип подписи).</summary>
        private static void M_SignExists(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                // In read mode the first sign's signer type is returned as its integer value; in
                // write mode the imported integer is cast back to KprSignType.
                aResult.AssignInt((int)aThis.Signs.FirstSign().SignerType);
                return;
            }
            aThis.Signs.FirstSign().SignerType = (KprSignType)DrasaVex.CoreLib.Stable.StableToInt(aImportedValue, 0);
        }

        /// <summary>SignFio (Сведения о фамилии, имени, отчестве подписанта).</summary>
        private static void M_SignFio(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            int idx = aArgs.GetInt(0, 0);

            ExchangeSubjects.DocSign obj = aThis.Signs.FirstSign();

            // In import mode the first sign is marked as Boss before the read or write, unless its
            // type is already set. If SignExists wrote a type earlier, that type is kept.
            if (aThis.MacrosMode == FormulaMacrosMode.Import)
            {
                aThis.SetFirstSignType(KprSignType.Boss);
            }
            if (!aWriteMode)
            {
                aResult.AssignString(obj.Fio[idx]);
                return;
            }
            obj.Fio[idx] = aImportedValue;
        }

        /// <summary>
        /// Fills in the first sign's type only while it is still Null and never overwrites a type
        /// that is already set.
        /// </summary>
        private void SetFirstSignType(KprSignType aValue)
        {
            ExchangeSubjects.DocSign obj = Signs.FirstSign();
            if (obj.SignerType != KprSignType.Null)
            {
                return;
            }
            obj.SignerType = aValue;
        }

        #region Boss

        private static void M_Boss(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            switch (aThis.MacrosMode)
            {
                // Export prefers the first sign's FIO when its signer type is Boss and otherwise
                // falls back to KprBossFIO on aThis.Subjects.Tp, using the same part index in both
                // cases.
                case FormulaMacrosMode.Export:
                    {
                        int propIdx = aArgs.GetInt(0, 0);
                        ExchangeSubjects.DocSign objSign = aThis.Signs.FirstSign();

                        if (objSign.SignerType == KprSignType.Boss)
                        {
                            aResult.AssignString(objSign.Fio[propIdx]);
                        }
                        else
                        {
                            aResult.AssignString(aThis.Subjects.Tp.KprBossFIO()[propIdx]);
                        }
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        // Import reuses M_SignFio, so it also marks the first sign as Boss when
                        // the sign has no type yet. Calculator mode leaves aResult unchanged.
                        M_SignFio(aThis, aItem, aArgs, aWriteMode, aImportedValue, aResult);
                        break;
                    }
            }
        }

        #endregion

        #region Доверенности

        private static void M_PresentDocument(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            ExchangeSubjects.DocSign PresDocSign = aThis.Signs.FirstSign();

            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                    {
                        // Export takes PresentDoc from the first sign whenever a signer type has
                        // been set, and otherwise falls back to KprPresentDoc on
                        // aThis.Subjects.Tp.
                        if (PresDocSign.SignerType != KprSignType.Null)
                        {
                            aResult.AssignString(PresDocSign.PresentDoc);
                        }
                        else
                        {
                            aResult.AssignString(aThis.Subjects.Tp.KprPresentDoc());
                        }
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        // Import writes or reads only the first sign's PresentDoc and never falls
                        // back to aThis.Subjects.Tp.
                        if (aWriteMode)
                        {
                            PresDocSign.PresentDoc = aImportedValue;
                        }
                        else
                        {
                            aResult.AssignString(PresDocSign.PresentDoc);
                        }
                        break;
                    }
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
