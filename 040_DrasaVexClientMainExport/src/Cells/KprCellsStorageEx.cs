/*
 * Extension methods that read and write typed values in an IKprCellsStorage and walk its sheets
 * and rows. The storage calls they use are GetString, SetString, HasKey, the sheet and row counts,
 * and the emptiness checks. Most accessors come in three addressing forms: explicit sheet, row and
 * column with optional sheet and row indexes; a text key decoded by KeyFromStringOldKey; or a
 * ready CellKey. All three forms end as a CellKey. Values are stored as text: numbers and dates
 * through Stable.StableToString, booleans as "1"/"0", and enums as their Int32. A null or empty
 * value clears the cell by writing null, and the Increase methods read, add and write back.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Cells
{

    /// <summary>
    /// Holds no fields, so every method acts only through the storage passed in. Each CellKey built
    /// here takes its arguments in the same positions: sheet, sheet index, row, row index, column.
    /// </summary>
    public static class KprCellsStorageEx
    {

        /// <summary>
        /// The private readers return the raw stored text; the typed public getters parse it
        /// afterwards, so what a missing or unparseable cell yields is decided by the TryStrTo
        /// helpers and the caller's default, not here.
        /// </summary>
        private static String IntGetValue(IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex, Int32 aRowIndex)
        {
            // Note the argument reordering: the method takes sheet, row, column first, but CellKey
            // wants sheet, sheet index, row, row index, column.
            return aStorage.GetString(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn));
        }

        private static String IntGetValue(IKprCellsStorage aStorage, Int64 aHexOldKey, Int32 aSheetIndex, Int32 aRowIndex)
        {
            // Goes through the packed-number decoder below, so the sheet, row and column come from
            // the digits inside aHexOldKey while the two indexes are the caller's.
            return aStorage.GetString(KeyFromHexOldKey(aHexOldKey, aSheetIndex, aRowIndex));
        }

        private static String IntGetValue(IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex, Int32 aRowIndex)
        {
            // Same as the packed form but decodes a text key; any length or character problem in
            // aOldKey surfaces inside KeyFromStringOldKey.
            return aStorage.GetString(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex));
        }

        /// <summary>
        /// Decodes a packed 64-bit key in which each hex nibble holds one decimal digit. Bits 0–7
        /// give two digits that end up as the CellKey column, bits 20–31 give three row digits, and
        /// bits 40–47 give two digits that end up as the CellKey sheet. Worked example:
        /// 0x120034500007 gives sheet 12, row 345 and column 7.
        /// </summary>
        private static CellKey KeyFromHexOldKey(Int64 aHexOldKey, Int32 aSheetIndex, Int32 aRowIndex)
        {
            // The low byte of the key; despite the local name, this value is passed as the column
            // in the final CellKey.
            var vSheet = unchecked ((int)(aHexOldKey & 0xFF));
            // Shifting before the cast keeps key bits 20–51 in the Int32, so both the row (its low
            // 12 bits) and, after a second shift by 20, the sheet byte (key bits 40–47) are taken
            // from this one value.
            var vRow = unchecked ((int)(aHexOldKey >> 20));
            var vRow1 = vRow & 0x0FFF;
            // vRow >> 20 brings key bits 40–51 down to the bottom; the 0xFF mask keeps only bits
            // 40–47. Despite the local name, this value becomes the CellKey sheet.
            var vSheetIndex = (vRow >> 20) & 0xFF;
            // Turns two nibbles into a two-digit decimal number: 0x12 gives 2 + 1*10 = 12. A
            // nibble above 9 is not rejected, so 0x1A gives 10 + 10 = 20 instead of failing.
            vSheet = (vSheet & 0x0F) + (((vSheet >> 4) & 0x0F) * 10);
            // Same conversion over three nibbles: 0x345 gives 5 + 4*10 + 3*100 = 345, so rows
            // decoded this way lie between 0 and 999 when every nibble is a real digit.
            vRow1 = (vRow1 & 0x0F) + (((vRow1 >> 4) & 0x0F) * 10) + (((vRow1 >> 8) & 0x0F) * 100);
            vSheetIndex = (vSheetIndex & 0x0F) + (((vSheetIndex >> 4) & 0x0F) * 10);
            // The caller's sheet and row indexes are not in the packed number; they are passed
            // through unchanged.
            return new CellKey(vSheetIndex, aSheetIndex, vRow1, aRowIndex, vSheet);
        }

        /// <summary>
        /// Reads fixed character positions of a text key: 0–1 for the sheet, 4–6 for the row and
        /// 10–11 for the column; positions 2–3 and 7–9 are never read. Each character contributes
        /// its low four bits, which is its value for '0' to '9'. The key needs at least 12
        /// characters, or the indexing throws IndexOutOfRangeException.
        /// </summary>
        public static CellKey KeyFromStringOldKey(String aOldKey, Int32 aSheetIndex, Int32 aRowIndex)
        {
            // Example: for "03ab045cde12" the sheet is 10*0 + 3 = 3, the row is 0 + 40 + 5 = 45,
            // and the column is 10*1 + 2 = 12. A non-digit at a read position is not rejected; 'A'
            // (0x41) silently counts as 1.
            var vSheet = (10 * (aOldKey[0] & 0x0F)) + (aOldKey[1] & 0x0F);
            var vRow = (100 * (aOldKey[4] & 0x0F)) + (10 * (aOldKey[5] & 0x0F)) + (aOldKey[6] & 0x0F);
            var vColumn = (10 * (aOldKey[10] & 0x0F)) + (aOldKey[11] & 0x0F);
            return new CellKey(vSheet, aSheetIndex, vRow, aRowIndex, vColumn);
        }

        /// <summary>
        /// The sheet and row indexes default to 0, the first index that IterateSheets and
        /// IterateRows yield, so single-instance callers can omit them.
        /// </summary>
        public static String GetString(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            return aStorage.GetString(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn));
        }

        /// <summary>
        /// Public twin of the private text-key reader, exposed for callers that want the raw text
        /// rather than a parsed value.
        /// </summary>
        public static String GetString(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            return aStorage.GetString(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex));
        }

        /// <summary>
        /// Returns aDefault whenever TryStrToInt rejects the stored text. A failed parse is
        /// therefore indistinguishable from a stored value equal to the default; GetNuInt returns
        /// null in that case instead.
        /// </summary>
        public static Int32 GetInt(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Int32 aDefault = 0)
        {
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToInt(out var vValue)) return vValue;
            return aDefault;
        }

        /// <summary>
        /// Text-key form; only the addressing differs from the overload above, and the
        /// parse-or-default rule is identical.
        /// </summary>
        public static Int32 GetInt(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Int32 aDefault = 0)
        {
            if (IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex).TryStrToInt(out var vValue)) return vValue;
            return aDefault;
        }

        /// <summary>
        /// The CellKey form reads through the storage directly. IncreaseValue relies on it with the
        /// default of 0, so unparseable text counts as 0 when incrementing.
        /// </summary>
        public static Int32 GetInt(this IKprCellsStorage aStorage, CellKey aKey, Int32 aDefault = 0)
        {
            if (aStorage.GetString(aKey).TryStrToInt(out var vValue)) return vValue;
            return aDefault;
        }

        /// <summary>
        /// Nullable variant: null means the stored text did not parse as an Int32, whatever the
        /// reason.
        /// </summary>
        public static Int32? GetNuInt(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToInt(out var vValue)) return vValue;
            return null;
        }

        public static Int32? GetNuInt(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex).TryStrToInt(out var vValue)) return vValue;
            return null;
        }

        /// <summary>
        /// CellKey form of the nullable reader; it has no default parameter because failure is
        /// reported as null.
        /// </summary>
        public static Int32? GetNuInt(this IKprCellsStorage aStorage, CellKey aKey)
        {
            if (aStorage.GetString(aKey).TryStrToInt(out var vValue)) return vValue;
            return null;
        }

        /// <summary>
        /// Decimal reader with the same parse-or-default rule as GetInt, using TryStrToDecimal.
        /// </summary>
        public static Decimal GetDecimal(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Decimal aDefault = 0M)
        {
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToDecimal(out var vValue)) return vValue;
            return aDefault;
        }

        public static Decimal GetDecimal(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Decimal aDefault = 0M)
        {
            if (IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex).TryStrToDecimal(out var vValue)) return vValue;
            return aDefault;
        }

        public static Decimal GetDecimal(this IKprCellsStorage aStorage, CellKey aKey, Decimal aDefault = 0M)
        {
            if (aStorage.GetString(aKey).TryStrToDecimal(out var vValue)) return vValue;
            return aDefault;
        }

        /// <summary>
        /// Nullable decimal reader: null replaces the default when TryStrToDecimal fails.
        /// </summary>
        public static Decimal? GetNuDecimal(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToDecimal(out var vValue)) return vValue;
            return null;
        }

        public static Decimal? GetNuDecimal(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex).TryStrToDecimal(out var vValue)) return vValue;
            return null;
        }

        public static Decimal? GetNuDecimal(this IKprCellsStorage aStorage, CellKey aKey)
        {
            if (aStorage.GetString(aKey).TryStrToDecimal(out var vValue)) return vValue;
            return null;
        }

        /// <summary>
        /// GetMoney parses exactly as GetDecimal does, with the same TryStrToDecimal call and
        /// default, so the two can be used interchangeably on one cell.
        /// </summary>
        public static Decimal GetMoney(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Decimal aDefault = 0M)
        {
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToDecimal(out var vValue)) return vValue;
            return aDefault;
        }

        public static Decimal GetMoney(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Decimal aDefault = 0M)
        {
            if (IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex).TryStrToDecimal(out var vValue)) return vValue;
            return aDefault;
        }

        /// <summary>
        /// The literal 0 default is converted to 0M; the behavior matches the other GetMoney
        /// overloads.
        /// </summary>
        public static Decimal GetMoney(this IKprCellsStorage aStorage, CellKey aKey, Decimal aDefault = 0)
        {
            if (aStorage.GetString(aKey).TryStrToDecimal(out var vValue)) return vValue;
            return aDefault;
        }

        /// <summary>
        /// Nullable money reader, identical in behavior to GetNuDecimal.
        /// </summary>
        public static Decimal? GetNuMoney(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToDecimal(out var vValue)) return vValue;
            return null;
        }

        public static Decimal? GetNuMoney(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex).TryStrToDecimal(out var vValue)) return vValue;
            return null;
        }

        public static Decimal? GetNuMoney(this IKprCellsStorage aStorage, CellKey aKey)
        {
            if (aStorage.GetString(aKey).TryStrToDecimal(out var vValue)) return vValue;
            return null;
        }

        /// <summary>
        /// Double reader: TryStrToDbl decides success, and aDefault (0D unless given) is returned
        /// on failure.
        /// </summary>
        public static Double GetDouble(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Double aDefault = 0D)
        {
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToDbl(out var vValue)) return vValue;
            return aDefault;
        }

        public static Double GetDouble(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Double aDefault = 0D)
        {
            if (IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex).TryStrToDbl(out var vValue)) return vValue;
            return aDefault;
        }

        public static Double GetDouble(this IKprCellsStorage aStorage, CellKey aKey, Double aDefault = 0D)
        {
            if (aStorage.GetString(aKey).TryStrToDbl(out var vValue)) return vValue;
            return aDefault;
        }

        /// <summary>
        /// Nullable double reader; a failed TryStrToDbl gives null.
        /// </summary>
        public static Double? GetNuDouble(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToDbl(out var vValue)) return vValue;
            return null;
        }

        public static Double? GetNuDouble(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex).TryStrToDbl(out var vValue)) return vValue;
            return null;
        }

        public static Double? GetNuDouble(this IKprCellsStorage aStorage, CellKey aKey)
        {
            if (aStorage.GetString(aKey).TryStrToDbl(out var vValue)) return vValue;
            return null;
        }

        /// <summary>
        /// Has no default parameter; the nullable result of Stable.StrToDate is returned as is,
        /// including for empty or unparseable text.
        /// </summary>
        public static DateTime? GetDate(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            return Stable.StrToDate(IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex));
        }

        public static DateTime? GetDate(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            return Stable.StrToDate(IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex));
        }

        public static DateTime? GetDate(this IKprCellsStorage aStorage, CellKey aKey)
        {
            return Stable.StrToDate(aStorage.GetString(aKey));
        }

        /// <summary>
        /// Boolean reader built on StrToBool, so only the texts "0" and "1" are recognized and
        /// anything else yields aDefault.
        /// </summary>
        public static Boolean GetBool(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Boolean aDefault = false)
        {
            return StrToBool(IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex), aDefault);
        }

        public static Boolean GetBool(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, Boolean aDefault = false)
        {
            return StrToBool(IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex), aDefault);
        }

        /// <summary>
        /// Nullable boolean reader built on StrToNuBool; unrecognized text yields null rather than
        /// a default.
        /// </summary>
        public static Boolean? GetNuBool(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            return StrToNuBool(IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex));
        }

        public static Boolean? GetNuBool(this IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            return StrToNuBool(IntGetValue(aStorage, aOldKey, aSheetIndex, aRowIndex));
        }

        /// <summary>
        /// Only the exact texts "0" and "1" remain after XTrim count, matching what BoolToString
        /// writes. Texts such as "true", "yes" or "2" fall back to aDefault, just like an empty
        /// value.
        /// </summary>
        private static Boolean StrToBool(String aValue, Boolean aDefault = false)
        {
            var vStr = aValue.XTrim();
            // Empty text is handled before the switch so it returns aDefault directly.
            if (vStr.IsNullOrEmpty()) return aDefault;
            switch (vStr)
            {
                case "0": return false;
                case "1": return true;
                default: return aDefault;
            }
        }

        /// <summary>
        /// Same recognition rule as StrToBool, but every unrecognized or empty input yields null.
        /// </summary>
        private static Boolean? StrToNuBool(String aValue)
        {
            var vStr = aValue.XTrim();
            if (vStr.IsNullOrEmpty()) return null;
            switch (vStr)
            {
                case "0": return false;
                case "1": return true;
                default: return null;
            }
        }

        /// <summary>
        /// Produces the only two texts the boolean readers accept, so written booleans read back
        /// unchanged.
        /// </summary>
        private static String BoolToString(Boolean aValue)
        {
            return aValue ? "1" : "0";
        }

        private static String BoolToString(Boolean? aValue)
        {
            // A null input yields a null text, the same value the remove helpers pass to
            // SetString.
            return aValue.HasValue ? aValue.Value ? "1" : "0" : null;
        }

        // Enum

        public static T GetEnum<T>(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0, T aDefault = default(T)) where T:struct
        {
            // The stored text is parsed as an Int32 and converted to T by NumericCastTo. No check
            // is made here that the number matches a declared member of T.
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToInt(out var vValue)) return CoreLib.Meta.NumericCastTo<T>.From<Int32>(vValue);
            return aDefault;
        }

        public static T? GetNuEnum<T>(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex = 0, Int32 aRowIndex = 0) where T:struct
        {
            // The conversion targets T? directly, so a parsed number becomes a non-null T?, and a
            // failed parse gives null.
            if (IntGetValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex).TryStrToInt(out var vValue)) return CoreLib.Meta.NumericCastTo<T?>.From<Int32>(vValue);
            return null;
        }

        /// <summary>
        /// Writes the text unchanged. Callers decide beforehand whether to write the value or clear
        /// the cell.
        /// </summary>
        private static void IntSetValue(IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, String aValue, Int32 aSheetIndex, Int32 aRowIndex)
        {
            aStorage.SetString(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn), aValue);
        }

        private static void IntSetValue(IKprCellsStorage aStorage, String aOldKey, String aValue, Int32 aSheetIndex, Int32 aRowIndex)
        {
            aStorage.SetString(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex), aValue);
        }

        /// <summary>
        /// Clearing is done by writing null through SetString. This helper and its two siblings are
        /// what every clearing setter in this class calls, except where a setter calls SetString
        /// with null directly.
        /// </summary>
        private static void IntRemoveValue(IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aSheetIndex, Int32 aRowIndex)
        {
            aStorage.SetString(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn), null);
        }

        private static void IntRemoveValue(IKprCellsStorage aStorage, String aOldKey, Int32 aSheetIndex, Int32 aRowIndex)
        {
            aStorage.SetString(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex), null);
        }

        private static void IntRemoveValue(IKprCellsStorage aStorage, CellKey aKey)
        {
            aStorage.SetString(aKey, null);
        }

        /// <summary>
        /// A null or empty string clears the cell instead of storing it, so this overload never
        /// writes an empty text.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, String aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (!aValue.IsNullOrEmpty())
                IntSetValue(aStorage, aSheet, aRow, aColumn, aValue, aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, String aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (!aValue.IsNullOrEmpty())
                IntSetValue(aStorage, aOldKey, aValue, aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aOldKey, aSheetIndex, aRowIndex);
        }

        /// <summary>
        /// Non-nullable numbers are always written, even 0, as the text produced by
        /// Stable.StableToString.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(aValue), aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, Int32 aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aOldKey, Stable.StableToString(aValue), aSheetIndex, aRowIndex);
        }

        /// <summary>
        /// The CellKey overloads call SetString directly rather than going through IntSetValue; the
        /// stored text is the same.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, Int32 aValue)
        {
            aStorage.SetString(aKey, Stable.StableToString(aValue));
        }

        /// <summary>
        /// A null value clears the cell rather than writing anything, so a stored 0 and a missing
        /// value stay distinct in storage.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, Int32? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aOldKey, Stable.StableToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aOldKey, aSheetIndex, aRowIndex);
        }

        /// <summary>
        /// CellKey form: null goes through IntRemoveValue(CellKey), which writes null.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, Int32? aValue)
        {
            if (aValue.HasValue)
                aStorage.SetString(aKey, Stable.StableToString(aValue.Value));
            else
                IntRemoveValue(aStorage, aKey);
        }

        /// <summary>
        /// Decimal writer; StableToString produces the text, and the value is written even when it
        /// is zero.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Decimal aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(aValue), aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, Decimal aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aOldKey, Stable.StableToString(aValue), aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, Decimal aValue)
        {
            aStorage.SetString(aKey, Stable.StableToString(aValue));
        }

        /// <summary>
        /// Nullable decimal writer; null clears the cell.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Decimal? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, Decimal? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aOldKey, Stable.StableToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aOldKey, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, Decimal? aValue)
        {
            if (aValue.HasValue)
                aStorage.SetString(aKey, Stable.StableToString(aValue.Value));
            else
                IntRemoveValue(aStorage, aKey);
        }

        /// <summary>
        /// Double writer, formatted by the Double overload of Stable.StableToString.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Double aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(aValue), aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, Double aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aOldKey, Stable.StableToString(aValue), aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, Double aValue)
        {
            aStorage.SetString(aKey, Stable.StableToString(aValue));
        }

        /// <summary>
        /// Nullable double writer; null clears the cell.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Double? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, Double? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aOldKey, Stable.StableToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aOldKey, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, Double? aValue)
        {
            if (aValue.HasValue)
                aStorage.SetString(aKey, Stable.StableToString(aValue.Value));
            else
                IntRemoveValue(aStorage, aKey);
        }

        /// <summary>
        /// Dates are written through Stable.StableToString and read back by GetDate through
        /// Stable.StrToDate.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, DateTime aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(aValue), aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, DateTime aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aOldKey, Stable.StableToString(aValue), aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, DateTime aValue)
        {
            aStorage.SetString(aKey, Stable.StableToString(aValue));
        }

        /// <summary>
        /// Nullable date writer; null clears the cell.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, DateTime? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, DateTime? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aOldKey, Stable.StableToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aOldKey, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, DateTime? aValue)
        {
            if (aValue.HasValue)
                aStorage.SetString(aKey, Stable.StableToString(aValue.Value));
            else
                IntRemoveValue(aStorage, aKey);
        }

        /// <summary>
        /// Stored as "1" or "0" by BoolToString, the only texts GetBool and GetNuBool recognize.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Boolean aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aSheet, aRow, aColumn, BoolToString(aValue), aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, Boolean aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            IntSetValue(aStorage, aOldKey, BoolToString(aValue), aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, Boolean aValue)
        {
            aStorage.SetString(aKey, BoolToString(aValue));
        }

        /// <summary>
        /// Nullable boolean writer: null clears the cell rather than storing a third text.
        /// </summary>
        public static void SetValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Boolean? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aSheet, aRow, aColumn, BoolToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, String aOldKey, Boolean? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue)
                IntSetValue(aStorage, aOldKey, BoolToString(aValue.Value), aSheetIndex, aRowIndex);
            else
                IntRemoveValue(aStorage, aOldKey, aSheetIndex, aRowIndex);
        }

        public static void SetValue(this IKprCellsStorage aStorage, CellKey aKey, Boolean? aValue)
        {
            if (aValue.HasValue)
                aStorage.SetString(aKey, BoolToString(aValue.Value));
            else
                IntRemoveValue(aStorage, aKey);
        }

        /// <summary>
        /// The enum value is converted to Int32 by NumericCastTo and stored as a number, the form
        /// GetEnum parses back.
        /// </summary>
        public static void SetEnum<T>(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, T aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0) where T : struct
        {
            var vIntValue = CoreLib.Meta.NumericCastTo<Int32>.From<T>(aValue);
            IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(vIntValue), aSheetIndex, aRowIndex);
        }

        public static void SetEnum<T>(this IKprCellsStorage aStorage, String aOldKey, T aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0) where T : struct
        {
            var vIntValue = CoreLib.Meta.NumericCastTo<Int32>.From<T>(aValue);
            IntSetValue(aStorage, aOldKey, Stable.StableToString(vIntValue), aSheetIndex, aRowIndex);
        }

        public static void SetEnum<T>(this IKprCellsStorage aStorage, CellKey aKey, T aValue) where T : struct
        {
            var vIntValue = CoreLib.Meta.NumericCastTo<Int32>.From<T>(aValue);
            aStorage.SetString(aKey, Stable.StableToString(vIntValue));
        }

        /// <summary>
        /// Nullable enum writer: a value is converted and written as above, and null clears the
        /// cell.
        /// </summary>
        public static void SetEnum<T>(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, T? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0) where T : struct
        {
            if (aValue.HasValue)
            {
                var vIntValue = CoreLib.Meta.NumericCastTo<Int32>.From<T>(aValue.Value);
                IntSetValue(aStorage, aSheet, aRow, aColumn, Stable.StableToString(vIntValue), aSheetIndex, aRowIndex);
            }
            else
                IntRemoveValue(aStorage, aSheet, aRow, aColumn, aSheetIndex, aRowIndex);
        }

        public static void SetEnum<T>(this IKprCellsStorage aStorage, String aOldKey, T? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0) where T : struct
        {
            if (aValue.HasValue)
            {
                var vIntValue = CoreLib.Meta.NumericCastTo<Int32>.From<T>(aValue.Value);
                IntSetValue(aStorage, aOldKey, Stable.StableToString(vIntValue), aSheetIndex, aRowIndex);
            }
            else
                IntRemoveValue(aStorage, aOldKey, aSheetIndex, aRowIndex);
        }

        public static void SetEnum<T>(this IKprCellsStorage aStorage, CellKey aKey, T? aValue) where T : struct
        {
            if (aValue.HasValue)
            {
                var vIntValue = CoreLib.Meta.NumericCastTo<Int32>.From<T>(aValue.Value);
                aStorage.SetString(aKey, Stable.StableToString(vIntValue));
            }
            else
                IntRemoveValue(aStorage, aKey);
        }

        // increasers

        public static void IncreaseValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32 aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            // Builds the key from explicit coordinates and delegates to the CellKey overload,
            // which holds the read-add-write logic.
            aStorage.IncreaseValue(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn), aValue);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, String aOldKey, Int32 aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            aStorage.IncreaseValue(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex), aValue);
        }

        /// <summary>
        /// Read, add and write back. When HasKey reports the key, the current text is parsed with
        /// GetInt (0 if it does not parse) and the sum is written. Otherwise aValue is written as
        /// the first value. Example: a cell holding "5" increased by 3 becomes "8", and a cell
        /// holding "abc" increased by 3 becomes "3".
        /// </summary>
        public static void IncreaseValue(this IKprCellsStorage aStorage, CellKey aKey, Int32 aValue)
        {
            if (aStorage.HasKey(aKey))
            {
                var vCurValue = aStorage.GetInt(aKey);
                vCurValue += aValue;
                // Resolves to the CellKey/Int32 SetValue overload, which always writes, so a sum
                // of 0 is stored rather than clearing the cell.
                aStorage.SetValue(aKey, vCurValue);
            }
            else
                aStorage.SetValue(aKey, aValue);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Int32? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            // A null increment does nothing at all; unlike the nullable SetValue, it never clears
            // the cell.
            if (aValue.HasValue) aStorage.IncreaseValue(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn), aValue.Value);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, String aOldKey, Int32? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue) aStorage.IncreaseValue(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex), aValue.Value);
        }

        /// <summary>
        /// CellKey form of the nullable increment: only a value is forwarded, and null leaves the
        /// storage untouched.
        /// </summary>
        public static void IncreaseValue(this IKprCellsStorage aStorage, CellKey aKey, Int32? aValue)
        {
            if (aValue.HasValue)
            {
                aStorage.IncreaseValue(aKey, aValue.Value);
            }
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Decimal aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            aStorage.IncreaseValue(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn), aValue);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, String aOldKey, Decimal aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            aStorage.IncreaseValue(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex), aValue);
        }

        /// <summary>
        /// Decimal read-add-write: an existing cell is read by GetDecimal with default 0M. Example:
        /// "1.5" increased by 2.25 stores the StableToString text of 3.75.
        /// </summary>
        public static void IncreaseValue(this IKprCellsStorage aStorage, CellKey aKey, Decimal aValue)
        {
            if (aStorage.HasKey(aKey))
            {
                var vCurValue = aStorage.GetDecimal(aKey);
                vCurValue += aValue;
                aStorage.SetValue(aKey, vCurValue);
            }
            else
                aStorage.SetValue(aKey, aValue);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Decimal? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue) aStorage.IncreaseValue(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn), aValue.Value);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, String aOldKey, Decimal? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue) aStorage.IncreaseValue(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex), aValue.Value);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, CellKey aKey, Decimal? aValue)
        {
            if (aValue.HasValue)
            {
                aStorage.IncreaseValue(aKey, aValue.Value);
            }
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Double aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            aStorage.IncreaseValue(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn), aValue);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, String aOldKey, Double aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            aStorage.IncreaseValue(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex), aValue);
        }

        /// <summary>
        /// Double version of the same pattern, reading through GetDouble with default 0D and
        /// writing through the Double SetValue.
        /// </summary>
        public static void IncreaseValue(this IKprCellsStorage aStorage, CellKey aKey, Double aValue)
        {
            if (aStorage.HasKey(aKey))
            {
                var vCurValue = aStorage.GetDouble(aKey);
                vCurValue += aValue;
                aStorage.SetValue(aKey, vCurValue);
            }
            else
                aStorage.SetValue(aKey, aValue);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, Int32 aSheet, Int32 aRow, Int32 aColumn, Double? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue) aStorage.IncreaseValue(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex, aColumn), aValue.Value);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, String aOldKey, Double? aValue, Int32 aSheetIndex = 0, Int32 aRowIndex = 0)
        {
            if (aValue.HasValue) aStorage.IncreaseValue(KeyFromStringOldKey(aOldKey, aSheetIndex, aRowIndex), aValue.Value);
        }

        public static void IncreaseValue(this IKprCellsStorage aStorage, CellKey aKey, Double? aValue)
        {
            if (aValue.HasValue)
            {
                aStorage.IncreaseValue(aKey, aValue.Value);
            }
        }

        /// <summary>
        /// Deferred iterator: GetSheetsCount is called only when enumeration starts, once per
        /// enumeration, so sheets added during the loop are not included. It yields 0 to count−1; a
        /// count of 0 or less yields nothing.
        /// </summary>
        public static IEnumerable<Int32> IterateSheets(this IKprCellsStorage aCells, Int32 aSheet)
        {
            var vSheetCount = aCells.GetSheetsCount(aSheet);
            for (var vSheetIndex = 0; vSheetIndex < vSheetCount; vSheetIndex++)
            {
                yield return vSheetIndex;
            }
        }

        /// <summary>
        /// Same range as IterateSheets, but each index is checked with IsSheetEmpty as it is
        /// reached, so emptiness is judged at that moment rather than up front.
        /// </summary>
        public static IEnumerable<Int32> IterateNonEmptySheets(this IKprCellsStorage aCells, Int32 aSheet)
        {
            var vSheetCount = aCells.GetSheetsCount(aSheet);
            for (var vSheetIndex = 0; vSheetIndex < vSheetCount; vSheetIndex++)
            {
                if (aCells.IsSheetEmpty(aSheet, vSheetIndex)) continue;
                yield return vSheetIndex;
            }
        }

        /// <summary>
        /// Note the storage count takes sheet, sheet index, then row, an order different from this
        /// method's parameters. The count is read once, when enumeration begins.
        /// </summary>
        public static IEnumerable<Int32> IterateRows(this IKprCellsStorage aCells, Int32 aSheet, Int32 aRow, Int32 aSheetIndex)
        {
            var vRowCount = aCells.GetRowsCount(aSheet, aSheetIndex, aRow);
            for (var vRowIndex = 0; vRowIndex < vRowCount; vRowIndex++)
            {
                yield return vRowIndex;
            }
        }

        /// <summary>
        /// The sheet index defaults to 0 here but is required in IterateRows. Each row index is
        /// tested with IsRowEmpty as it is reached, and empty rows are skipped.
        /// </summary>
        public static IEnumerable<Int32> IterateNonEmptyRows(this IKprCellsStorage aCells, Int32 aSheet, Int32 aRow, Int32 aSheetIndex = 0)
        {
            var vRowCount = aCells.GetRowsCount(aSheet, aSheetIndex, aRow);
            for (var vRowIndex = 0; vRowIndex < vRowCount; vRowIndex++)
            {
                if (aCells.IsRowEmpty(aSheet, aSheetIndex, aRow, vRowIndex)) continue;
                yield return vRowIndex;
            }
        }

        /// <summary>
        /// Unlike the other Iterate methods this is not an iterator itself: the context is created
        /// at call time, and the sequence comes from its _Enumerate. RowIndex and StartRowIndex
        /// start at −1, below any index the row loops yield. Both predicates are stored on the
        /// context, which every block exposes.
        /// </summary>
        public static IEnumerable<KprPseudoDynBlock> IteratePseudoDynamics(this IKprCellsStorage aCells, Int32 aSheet, Int32 aRow, Int32 aSheetIndex, Predicate<KprPseudoDynBlockContext> aIsSubRowCondition, Predicate<KprPseudoDynBlockContext> aWhere = null)
        {
            var vContext = new KprPseudoDynBlockContext {
                Cells = aCells,
                Sheet = aSheet,
                Row = aRow,
                SheetIndex = aSheetIndex,
                RowIndex = -1,
                StartRowIndex = -1,
                
                IsSubRowCondition = aIsSubRowCondition,
                WhereCondition = aWhere,
                
            };
            return vContext._Enumerate();
        }

        /// <summary>
        /// Simply forwards to the block's own IterateRows; aCells is not consulted, because the
        /// block carries its context.
        /// </summary>
        public static IEnumerable<Int32> IterateRows(this IKprCellsStorage aCells, KprPseudoDynBlock aRowsBlock)
        {
            return aRowsBlock.IterateRows();
        }

        /// <summary>
        /// Walks StartRowIndex to EndRowIndex inclusive, moving the shared context's RowIndex to
        /// each row before testing the block's WhereCondition, so the predicate sees the candidate
        /// row. Example: a block spanning 3..5 whose condition rejects row 4 yields 3 and 5.
        /// </summary>
        public static IEnumerable<Int32> IterateRows(this KprPseudoDynBlock aRowsBlock)
        {
            var vContext = aRowsBlock.Context;
            // The context is shared, so its RowIndex is saved here and put back after the loop.
            // The restore runs only when the loop reaches its end; a caller that stops enumerating
            // early leaves RowIndex at the last row yielded.
            var vHoldRowIndex = vContext.RowIndex;
            for (var vRowIndex = aRowsBlock.StartRowIndex; vRowIndex <= aRowsBlock.EndRowIndex; vRowIndex++)
            {
                // RowIndex is set before the test and stays set while the caller handles the
                // yielded row, so code reading the context inside the caller's loop sees the
                // current row.
                vContext.RowIndex = vRowIndex;
                // A null WhereCondition accepts every row in the range; a non-null one must return
                // true for the row to be yielded.
                if ((aRowsBlock.WhereCondition != null) && !aRowsBlock.WhereCondition(vContext)) continue;
                yield return vRowIndex;
            }
            vContext.RowIndex = vHoldRowIndex;
        }

    }

}
