/*
 * Declares a contract for a store of string cell values addressed by CellKey. It covers typed
 * setters, prefix and range enumeration, sheet and row counts and emptiness tests, plus conversion
 * of sheet and row indexes between screen and database numbering. Implementations own the stored
 * values; this interface only fixes the call shapes.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.Cells
{
    public interface IKprCellsStorage
    {
        bool ReadOnly { get; }

        bool HasKey(CellKey aKey);

        String GetString(CellKey aKey);
        String GetString(CellKey aKey, String aDefault);

        int GetSheetsCount(int aSheet);
        int GetRowsCount(int aSheet, int aSheetIndex, int aRow);

        /// <summary>
        /// When aSheetIndex is omitted, callers pass -1; the implementation decides what -1
        /// selects.
        /// </summary>
        bool IsSheetEmpty(int aSheet, int aSheetIndex = -1);
        /// <summary>
        /// When aRowIndex is omitted, callers pass -1 in the same way as IsSheetEmpty.
        /// </summary>
        bool IsRowEmpty(int aSheet, int aSheetIndex, int aRow, int aRowIndex = -1);

        IEnumerable<String> CellsInPrefixRange_StringValues(CellKey aKey1, CellKey aKey2);
        IEnumerable<String> CellsWithPrefix_StringValues(CellKey aKey);
        IEnumerable<CellKey> CellsInPrefixRange_Keys(CellKey aKey1, CellKey aKey2);
        IEnumerable<CellKey> CellsWithPrefix_Keys(CellKey aKey);

        void ClearCell(CellKey aKey);
        void SetString(CellKey aKey, String aValue);
        void SetInt(CellKey aKey, int aValue);
        /// <summary>
        /// The nullable overloads sit beside the plain ones, so int?, double? and DateTime? values
        /// can be passed without unwrapping.
        /// </summary>
        void SetInt(CellKey aKey, int? aValue);
        void SetDouble(CellKey aKey, double aValue);
        void SetDouble(CellKey aKey, double? aValue);
        void SetDate(CellKey aKey, DateTime aValue);
        void SetDate(CellKey aKey, DateTime? aValue);
        void CopyValue(CellKey aSrcKey, CellKey aDestKey);
        void MoveValue(CellKey aSrcKey, CellKey aDestKey);

        bool IsScreenToDbMisordering { get; }

        int ScreenToDb_SheetIndex(int aSheet, int aSheetIndex);
        int DbToScreen_SheetIndex(int aSheet, int aSheetIndex);

        /// <summary>
        /// Returns both converted indexes through out parameters, so a sheet and row pair converts
        /// in one call; DbToScreen_SheetAndRowIndex has the same shape in the other direction.
        /// </summary>
        void ScreenToDb_SheetAndRowIndex(int aSheet, int aSheetIndex, int aRow, int aRowIndex,
            out int rSheetDbIndex, out int rRowDbIndex);
        void DbToScreen_SheetAndRowIndex(int aSheet, int aSheetDbIndex, int aRow, int aRowDbIndex,
            out int rSheetScreenIndex, out int rRowScreenIndex);

        String Dump();
    }
}
