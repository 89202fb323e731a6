/*
 * Builds lookup tables that map database sheet and row identities to an order number taken from
 * each table row. The sheet table is keyed by a 64-bit value packed by PackSheetKey, and the row
 * table by a TKey128 built in PackRowKey. The two table builders read the same "Key", "SheetNum"
 * and "OrderNum" columns, and the row builder also reads "RowNum".
 */
using System.Collections.Generic;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Client.Main.Export.Cells {
    internal static class StorageUtils {
        /// <summary>
        /// The sheet key fills the high 32 bits and the index the low 32 bits. Casting the index to
        /// uint keeps a negative index from sign-extending into the key half. For example, key 3
        /// and index 1 give 0x0000000300000001.
        /// </summary>
        internal static ulong PackSheetKey(int aSheetKey, int aSheetIndex)
        {
            return (((ulong)aSheetKey) << 32) | ((uint)aSheetIndex);
        }

        internal static TKey128 PackRowKey(int aSheetKey, int aSheetIndex, int aRowKey, int aRowIndex)
        {
            return new TKey128(aSheetKey, aSheetIndex, aRowKey, aRowIndex);
        }

        /// <summary>
        /// The sheet key is parsed from a two-character slice of the Key string, with 0 passed as
        /// the fallback argument.
        /// </summary>
        internal static Dictionary<ulong, int> BuildDbToScreenSheets(OiDataTable aTable)
        {
            OiDataColumn wKeyCol = aTable.FindColumn("Key");
            OiDataColumn wIndexCol = aTable.FindColumn("SheetNum");
            OiDataColumn wOrderCol = aTable.FindColumn("OrderNum");
            Dictionary<ulong, int> wRes = new Dictionary<ulong, int>();
            foreach (OiDataRow wRow in aTable.Rows)
            {
                string wKeyStr = wRow.GetString(wKeyCol);
                int wSheetKey = Stable.StableToInt(Stuff.Left(wKeyStr, 2), 0);
                int wSheetIndex = wRow.GetInt32(wIndexCol);
                int wOrder = wRow.GetInt32(wOrderCol);
                wRes.Enrich(PackSheetKey(wSheetKey, wSheetIndex), wOrder);
            }
            return wRes;
        }

        /// <summary>
        /// The row key is parsed from the slice of Key taken by XSubstring(…, 2, 5), which follows
        /// the two-character sheet slice used by BuildDbToScreenSheets.
        /// </summary>
        internal static Dictionary<TKey128, int> BuildDbToScreenRows(OiDataTable aTable)
        {
            OiDataColumn wKeyCol = aTable.FindColumn("Key");
            OiDataColumn wSheetIndexCol = aTable.FindColumn("SheetNum");
            OiDataColumn wRowIndexCol = aTable.FindColumn("RowNum");
            OiDataColumn wOrderCol = aTable.FindColumn("OrderNum");
            Dictionary<TKey128, int> wRes = new Dictionary<TKey128, int>();
            foreach (OiDataRow wRow in aTable.Rows)
            {
                string wKeyStr = wRow.GetString(wKeyCol);
                int wSheetKey = Stable.StableToInt(Stuff.Left(wKeyStr, 2), 0);
                int wRowKey = Stable.StableToInt(Stuff.XSubstring(wKeyStr, 2, 5), 0);
                int wSheetIndex = wRow.GetInt32(wSheetIndexCol);
                int wRowIndex = wRow.GetInt32(wRowIndexCol);
                int wOrder = wRow.GetInt32(wOrderCol);
                wRes.Enrich(PackRowKey(wSheetKey, wSheetIndex, wRowKey, wRowIndex), wOrder);
            }
            return wRes;
        }
    }
}
