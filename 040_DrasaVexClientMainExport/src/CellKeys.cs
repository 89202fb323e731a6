/*
 * Recognises, validates, builds and parses fixed-width cell keys in two layouts: a 12-character
 * old key and a 28-character new key. The old key has five slots: two digits, a two-character slot
 * that may hold n or v, a three-character slot that may hold z, a three-character slot that may
 * hold x or v, and two digits. The 28-character form widens the same kinds of slot to 2, 5, 5, 8
 * and 8 characters and puts them in a different order. RecognizeCellKey, StringIsFullOldKey and
 * StringIsPartialOldKey test strings against these slot rules, the BuildKey overloads produce
 * keys, and ParseKey12 reads the digit slots of an old key back as numbers. Both BuildKey
 * overloads write into static StringBuilder fields, clearing them before each use.
 */
using DrasaVex.CoreLib;
using System.Text;

namespace DrasaVex.Client.Main.Export
{
    public static class CellKeys
    {
        /// <summary>
        /// Classifies by length first, since only 12 or 28 characters can match. Each position is
        /// then tested against the characters its slot allows, and the first position that fails
        /// ends the check with None. Letters are accepted in either case here, so 'N' passes just
        /// as 'n' does.
        /// </summary>
        public static RecognizeCellKeyResult RecognizeCellKey(string aString)
        {
            // This guard runs before any indexing, so null or empty input yields None rather than
            // an exception.
            if (Stuff.IsNullOrEmpty(aString))
            {
                return RecognizeCellKeyResult.None;
            }
            // In the old layout, positions 0-1 are digits, 2-3 are a digit or n/v, 4-6 are a digit
            // or z, 7-9 are a digit or x/v, and 10-11 are digits. For example, "03nnzzzxxx07" and
            // "030101200407" both give OldCellKey.
            if (aString.Length == 12)
            {
                char c = aString[0];
                if ((c >= '0') && (c <= '9'))
                {
                    c = aString[1];
                    if ((c >= '0') && (c <= '9'))
                    {
                        c = aString[2];
                        // The n/v slot uses early returns instead of nesting, but the effect is
                        // the same: any other character ends the match with None.
                        if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                        {
                            return RecognizeCellKeyResult.None;
                        }
                        c = aString[3];
                        if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                        {
                            return RecognizeCellKeyResult.None;
                        }
                        c = aString[4];
                        if ((((c >= '0') && (c <= '9')) || (c == 'z')) || (c == 'Z'))
                        {
                            c = aString[5];
                            if ((((c >= '0') && (c <= '9')) || (c == 'z')) || (c == 'Z'))
                            {
                                c = aString[6];
                                if ((((c >= '0') && (c <= '9')) || (c == 'z')) || (c == 'Z'))
                                {
                                    c = aString[7];
                                    // Positions 7-9 accept x or v, the same letters the first
                                    // BuildKey overload looks for at position 7 of an old key.
                                    if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                    {
                                        c = aString[8];
                                        if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                        {
                                            c = aString[9];
                                            if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                            {
                                                c = aString[10];
                                                if ((c >= '0') && (c <= '9'))
                                                {
                                                    c = aString[11];
                                                    if ((c >= '0') && (c <= '9'))
                                                    {
                                                        // This return is reached only when all twelve
                                                        // positions have passed.
                                                        return RecognizeCellKeyResult.OldCellKey;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (aString.Length == 0x1c)
            {
                // In the 28-character layout, positions 0-1 are digits, 2-6 are a digit or z, 7-11
                // are digits, 12-19 are a digit or n/v, and 20-27 are a digit or x/v. This is the
                // order the first BuildKey overload writes.
                char c = aString[0];
                if ((c >= '0') && (c <= '9'))
                {
                    c = aString[1];
                    if ((c >= '0') && (c <= '9'))
                    {
                        c = aString[2];
                        if ((((c >= '0') && (c <= '9')) || (c == 'z')) || (c == 'Z'))
                        {
                            c = aString[3];
                            if ((((c >= '0') && (c <= '9')) || (c == 'z')) || (c == 'Z'))
                            {
                                c = aString[4];
                                if ((((c >= '0') && (c <= '9')) || (c == 'z')) || (c == 'Z'))
                                {
                                    c = aString[5];
                                    if ((((c >= '0') && (c <= '9')) || (c == 'z')) || (c == 'Z'))
                                    {
                                        c = aString[6];
                                        if ((((c >= '0') && (c <= '9')) || (c == 'z')) || (c == 'Z'))
                                        {
                                            c = aString[7];
                                            // Positions 7-11 form the column slot of the new
                                            // layout, and they must hold digits only.
                                            if ((c >= '0') && (c <= '9'))
                                            {
                                                c = aString[8];
                                                if ((c >= '0') && (c <= '9'))
                                                {
                                                    c = aString[9];
                                                    if ((c >= '0') && (c <= '9'))
                                                    {
                                                        c = aString[10];
                                                        if ((c >= '0') && (c <= '9'))
                                                        {
                                                            c = aString[11];
                                                            if ((c >= '0') && (c <= '9'))
                                                            {
                                                                c = aString[12];
                                                                // Positions 12-19 are the widened form of the old
                                                                // two-character n/v slot.
                                                                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                                                                {
                                                                    return RecognizeCellKeyResult.None;
                                                                }
                                                                c = aString[13];
                                                                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                                                                {
                                                                    return RecognizeCellKeyResult.None;
                                                                }
                                                                c = aString[14];
                                                                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                                                                {
                                                                    return RecognizeCellKeyResult.None;
                                                                }
                                                                c = aString[15];
                                                                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                                                                {
                                                                    return RecognizeCellKeyResult.None;
                                                                }
                                                                c = aString[0x10];
                                                                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                                                                {
                                                                    return RecognizeCellKeyResult.None;
                                                                }
                                                                c = aString[0x11];
                                                                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                                                                {
                                                                    return RecognizeCellKeyResult.None;
                                                                }
                                                                c = aString[0x12];
                                                                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                                                                {
                                                                    return RecognizeCellKeyResult.None;
                                                                }
                                                                c = aString[0x13];
                                                                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                                                                {
                                                                    return RecognizeCellKeyResult.None;
                                                                }
                                                                c = aString[20];
                                                                // Positions 20-27 are the widened form of the old
                                                                // x/v slot. Passing the last of them at position 27
                                                                // is the only path to NewCellKey.
                                                                if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                                                {
                                                                    c = aString[0x15];
                                                                    if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                                                    {
                                                                        c = aString[0x16];
                                                                        if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                                                        {
                                                                            c = aString[0x17];
                                                                            if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                                                            {
                                                                                c = aString[0x18];
                                                                                if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                                                                {
                                                                                    c = aString[0x19];
                                                                                    if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                                                                    {
                                                                                        c = aString[0x1a];
                                                                                        if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                                                                        {
                                                                                            c = aString[0x1b];
                                                                                            if ((((c >= '0') && (c <= '9')) || (c == 'x')) || ((c == 'X') || (c == 'v')) || (c == 'V'))
                                                                                            {
                                                                                                return RecognizeCellKeyResult.NewCellKey;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Any length other than 12 or 28, and any nested check that fails, falls through to
            // None.
            return RecognizeCellKeyResult.None;
        }

        /// <summary>
        /// Checks the same 12-character old layout as RecognizeCellKey, but also accepts one or two
        /// leading '-' characters when aAllowPrevDoc is true; the layout is then checked from
        /// offset 1 or 2. For example, "--03nnzzzxxx07" (length 14) passes, while the same string
        /// returns false when aAllowPrevDoc is false.
        /// </summary>
        public static bool StringIsFullOldKey(string aString, bool aAllowPrevDoc = true)
        {
            if (Stuff.IsNullOrEmpty(aString))
            {
                return false;
            }
            // num is the offset where the 12-character layout starts, after any leading dashes
            // have been skipped.
            int num = 0;
            int length = aString.Length;
            switch (length)
            {
                case 12:
                    break;

                // A 13-character string is accepted only as one '-' followed by an old key.
                case 13:
                    if (!aAllowPrevDoc || (aString[0] != '-'))
                    {
                        return false;
                    }
                    num = 1;
                    break;

                // A 14-character string needs both leading characters to be '-'. A single dash
                // followed by 13 other characters fails here.
                case 14:
                    if ((!aAllowPrevDoc || (aString[0] != '-')) || (aString[1] != '-'))
                    {
                        return false;
                    }
                    num = 2;
                    break;

                // No other length can hold an old key plus at most two dashes.
                default:
                    return false;
            }
            // The ternary short-circuits: if the first digit fails, the second is not read. Either
            // digit failing returns false.
            if (((aString[num] < '0') || (aString[num] > '9')) ? true : ((aString[num + 1] < '0') || (aString[num + 1] > '9')))
            {
                return false;
            }
            char c = aString[num + 2];
            if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
            {
                return false;
            }
            c = aString[num + 3];
            if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
            {
                return false;
            }
            c = aString[num + 4];
            // This z-slot test is written as one negated condition, but it accepts the same
            // characters as in RecognizeCellKey.
            if (((c < '0') || (c > '9')) && ((c != 'z') && (c != 'Z')))
            {
                return false;
            }
            c = aString[num + 5];
            if (((c < '0') || (c > '9')) && ((c != 'z') && (c != 'Z')))
            {
                return false;
            }
            c = aString[num + 6];
            if (((c < '0') || (c > '9')) && ((c != 'z') && (c != 'Z')))
            {
                return false;
            }
            c = aString[num + 7];
            if (((c < '0') || (c > '9')) && (((c != 'x') && (c != 'X')) && ((c != 'v') && (c != 'V'))))
            {
                return false;
            }
            c = aString[num + 8];
            if (((c < '0') || (c > '9')) && (((c != 'x') && (c != 'X')) && ((c != 'v') && (c != 'V'))))
            {
                return false;
            }
            c = aString[num + 9];
            if (((c < '0') || (c > '9')) && (((c != 'x') && (c != 'X')) && ((c != 'v') && (c != 'V'))))
            {
                return false;
            }
            char ch2 = aString[num + 10];
            if ((ch2 < '0') || (ch2 > '9'))
            {
                return false;
            }
            ch2 = aString[num + 11];
            // The last digit decides the result directly; reaching this line means positions num
            // through num+10 have already passed.
            return ((ch2 >= '0') && (ch2 <= '9'));
        }

        /// <summary>
        /// Accepts a prefix of an old key that ends on a slot boundary. Lengths 2, 4, 7, 10 and 12
        /// cover one to five slots, while a length such as 3 or 5 cuts into a slot and returns
        /// false. Unlike StringIsFullOldKey, no leading dash is allowed.
        /// </summary>
        public static bool StringIsPartialOldKey(string aString)
        {
            if (Stuff.IsNullOrEmpty(aString))
            {
                return false;
            }
            // num counts how many slots the prefix contains, and each later block checks its slot
            // only when num reaches it. For example, "03nn" sets num to 2, checks the digit slot
            // and the n/v slot, and returns true.
            int num;
            int length = aString.Length;
            switch (length)
            {
                case 2:
                    num = 1;
                    break;

                case 4:
                    num = 2;
                    break;

                case 7:
                    num = 3;
                    break;

                case 10:
                    num = 4;
                    break;

                case 12:
                    num = 5;
                    break;

                default:
                    return false;
            }
            // Every accepted length contains at least the first two-digit slot, so that slot is
            // checked unconditionally.
            if (((aString[0] < '0') || (aString[0] > '9')) || ((aString[1] < '0') || (aString[1] > '9')))
            {
                return false;
            }
            if (num >= 2)
            {
                // The second slot, at positions 2-3, may hold a digit or n/v in either case.
                char c = aString[2];
                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                {
                    return false;
                }
                c = aString[3];
                if ((((c < '0') || (c > '9')) && ((c != 'n') && (c != 'v'))) && ((c != 'N') && (c != 'V')))
                {
                    return false;
                }
            }
            if (num >= 3)
            {
                char c = aString[4];
                if (((c < '0') || (c > '9')) && ((c != 'z') && (c != 'Z')))
                {
                    return false;
                }
                c = aString[5];
                if (((c < '0') || (c > '9')) && ((c != 'z') && (c != 'Z')))
                {
                    return false;
                }
                c = aString[6];
                if (((c < '0') || (c > '9')) && ((c != 'z') && (c != 'Z')))
                {
                    return false;
                }
            }
            if (num >= 4)
            {
                char c = aString[7];
                if (((c < '0') || (c > '9')) && (((c != 'x') && (c != 'X')) && ((c != 'v') && (c != 'V'))))
                {
                    return false;
                }
                c = aString[8];
                if (((c < '0') || (c > '9')) && (((c != 'x') && (c != 'X')) && ((c != 'v') && (c != 'V'))))
                {
                    return false;
                }
                c = aString[9];
                if (((c < '0') || (c > '9')) && (((c != 'x') && (c != 'X')) && ((c != 'v') && (c != 'V'))))
                {
                    return false;
                }
            }
            if (num >= 5)
            {
                char c = aString[10];
                if ((c < '0') || (c > '9'))
                {
                    return false;
                }
                c = aString[11];
                if ((c < '0') || (c > '9'))
                {
                    return false;
                }
            }
            // This return is reached only when every slot covered by num has passed.
            return true;
        }

        /// <summary>
        /// Converts an old key to the 28-character layout by moving its slots into the new order
        /// and filling marked slots from the index arguments. A slot is replaced only when its
        /// marker letter is present and the matching index is not negative: 'z' at position 4 takes
        /// aPseudoIndex, 'n' at position 2 takes aSheetIndex, 'v' at position 2 or 7 takes
        /// aMultiFilesIndex, and 'x' at position 7 takes aRowIndex. Otherwise the old characters
        /// are copied behind leading zeros, letters included.
        /// </summary>
        public static string BuildKey(string aOldKey, int aSheetIndex, int aRowIndex, int aPseudoIndex, int aMultiFilesIndex)
        {
            // The builder is static and is shared with the other overload, so it is cleared before
            // each use.
            KeyStringBuilder28.Clear();
            // Padding to 12 lets a shorter old key be converted, with its missing trailing
            // characters treated as '0'; characters past index 11 are never read. The marker tests
            // below compare against lowercase letters only.
            aOldKey = Stuff.XToLower(aOldKey).PadRight(12, '0');
            KeyStringBuilder28.Append(aOldKey[0]).Append(aOldKey[1]);
            // For example, "03nnzzzxxx07" with aPseudoIndex 9 writes "00009" here; with
            // aPseudoIndex -1 it writes "00zzz" instead.
            if ((aPseudoIndex >= 0) && (aOldKey[4] == 'z'))
            {
                KeyStringBuilder28.Append(aPseudoIndex.ToString().PadLeft(5, '0'));
            }
            else
            {
                KeyStringBuilder28.Append('0', 2).Append(aOldKey.Substring(4, 3));
            }
            // New positions 7-11 hold the old two-character column slot (old positions 10-11),
            // padded to five characters with "000".
            KeyStringBuilder28.Append('0', 3).Append(aOldKey.Substring(10, 2));
            // The old slot at positions 2-3 becomes new positions 12-19. 'n' is tested before 'v',
            // and only position 2 is examined, so position 3 does not affect which branch runs.
            if ((aSheetIndex >= 0) && (aOldKey[2] == 'n'))
            {
                KeyStringBuilder28.Append(aSheetIndex.ToString().PadLeft(8, '0'));
            }
            else if ((aMultiFilesIndex >= 0) && (aOldKey[2] == 'v'))
            {
                KeyStringBuilder28.Append(aMultiFilesIndex.ToString().PadLeft(8, '0'));
            }
            else
            {
                // The fallback keeps the old two characters, so an unfilled marker such as "nn" is
                // carried into the new key as "000000nn", which RecognizeCellKey still accepts.
                KeyStringBuilder28.Append('0', 6).Append(aOldKey.Substring(2, 2));
            }
            // The old slot at positions 7-9 becomes new positions 20-27. aMultiFilesIndex can fill
            // both this slot and the one above in the same call if both carry 'v'.
            if ((aRowIndex >= 0) && (aOldKey[7] == 'x'))
            {
                KeyStringBuilder28.Append(aRowIndex.ToString().PadLeft(8, '0'));
            }
            else if ((aMultiFilesIndex >= 0) && (aOldKey[7] == 'v'))
            {
                KeyStringBuilder28.Append(aMultiFilesIndex.ToString().PadLeft(8, '0'));
            }
            else
            {
                KeyStringBuilder28.Append('0', 5).Append(aOldKey.Substring(7, 3));
            }
            // Traced example: "03nnzzzxxx07" with aSheetIndex 5, aRowIndex 42, aPseudoIndex 9 and
            // aMultiFilesIndex -1 gives "03" + "00009" + "00007" + "00000005" + "00000042", which
            // is 28 characters.
            return KeyStringBuilder28.ToString();
        }

        /// <summary>
        /// Builds a key from numeric parts in either layout after clamping every negative argument
        /// to 0. The new format orders sheet, row, column, sheet index and row index with widths 2,
        /// 5, 5, 8 and 8. The old format orders sheet, sheet index, row, row index and column with
        /// widths 2, 2, 3, 3 and 2, which matches the positions ParseKey12 reads sheet, row and
        /// column from.
        /// </summary>
        public static string BuildKey(bool aNewFormat, int aSheet, int aSheetIndex, int aRow, int aRowIndex, int aCol)
        {
            // Clamping keeps a minus sign out of the key; apart from the leading dashes that
            // StringIsFullOldKey allows, none of the checkers accept '-' in any slot.
            if (aSheet < 0)
            {
                aSheet = 0;
            }
            if (aSheetIndex < 0)
            {
                aSheetIndex = 0;
            }
            if (aRow < 0)
            {
                aRow = 0;
            }
            if (aRowIndex < 0)
            {
                aRowIndex = 0;
            }
            if (aCol < 0)
            {
                aCol = 0;
            }
            if (aNewFormat)
            {
                KeyStringBuilder28.Clear();
                KeyStringBuilder28.Append(Stable.StableToString(aSheet).PadLeft(2, '0'));
                KeyStringBuilder28.Append(Stable.StableToString(aRow).PadLeft(5, '0'));
                KeyStringBuilder28.Append(Stable.StableToString(aCol).PadLeft(5, '0'));
                KeyStringBuilder28.Append(Stable.StableToString(aSheetIndex).PadLeft(8, '0'));
                KeyStringBuilder28.Append(Stable.StableToString(aRowIndex).PadLeft(8, '0'));
                return KeyStringBuilder28.ToString();
            }
            // The old format uses the 12-character builder; the new-format branch returns before
            // reaching this point.
            KeyStringBuilder12.Clear();
            KeyStringBuilder12.Append(Stable.StableToString(aSheet).PadLeft(2, '0'));
            KeyStringBuilder12.Append(Stable.StableToString(aSheetIndex).PadLeft(2, '0'));
            KeyStringBuilder12.Append(Stable.StableToString(aRow).PadLeft(3, '0'));
            KeyStringBuilder12.Append(Stable.StableToString(aRowIndex).PadLeft(3, '0'));
            KeyStringBuilder12.Append(Stable.StableToString(aCol).PadLeft(2, '0'));
            return KeyStringBuilder12.ToString();
        }

        /// <summary>
        /// Produces a single zero-padded slot of width aLen, clamping a negative index to 0 in the
        /// same way as the numeric BuildKey overload. Callers can use it to assemble a slot on its
        /// own.
        /// </summary>
        public static string KeyPart(int aIndex, int aLen)
        {
            if (aIndex < 0)
            {
                aIndex = 0;
            }
            return Stable.IntToStr(aIndex).PadLeft(aLen, '0');
        }

        /// <summary>
        /// Reads sheet, row and column from the digit positions of the 12-character old layout:
        /// sheet from 0-1, row from 4-6 and column from 10-11; positions 2-3 and 7-9 are not read.
        /// There is no null or length check, so the caller must pass at least 12 characters or the
        /// indexing throws.
        /// </summary>
        public static bool ParseKey12(string aString, out int rSheet, out int rRow, out int rCol)
        {
            // The outputs are zeroed first so they are assigned on every return. A false result
            // can still leave earlier parts set; for example, rSheet is filled when the row slot
            // holds 'z'.
            rSheet = 0;
            rRow = 0;
            rCol = 0;
            char c = aString[0];
            char ch2 = aString[1];
            if (((c >= '0') && (c <= '9')) && ((ch2 >= '0') && (ch2 <= '9')))
            {
                // Converts two ASCII digits by subtracting '0': "03" gives 10*0 + 3 = 3.
                rSheet = (10 * (c - '0')) + (ch2 - '0');
            }
            else
            {
                return false;
            }
            // A letter in the row slot, such as an unfilled 'z', makes parsing fail here.
            c = aString[4];
            ch2 = aString[5];
            char ch3 = aString[6];
            if ((((c >= '0') && (c <= '9')) && ((ch2 >= '0') && (ch2 <= '9'))) && ((ch3 >= '0') && (ch3 <= '9')))
            {
                // "012" gives 100*0 + 10*1 + 2 = 12.
                rRow = ((100 * (c - '0')) + (10 * (ch2 - '0'))) + (ch3 - '0');
            }
            else
            {
                return false;
            }
            c = aString[10];
            ch2 = aString[11];
            if (((c >= '0') && (c <= '9')) && ((ch2 >= '0') && (ch2 <= '9')))
            {
                // For "030101200407" the method returns true with sheet 3, row 12 and column 7.
                rCol = (10 * (c - '0')) + (ch2 - '0');
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Preallocated to 28 characters and used by both BuildKey overloads. Because it is static,
        /// every call reuses the same instance.
        /// </summary>
        private static StringBuilder KeyStringBuilder28 = new StringBuilder(0x1c);
        /// <summary>
        /// Builder for the 12-character old format, used only by the numeric BuildKey overload.
        /// </summary>
        private static StringBuilder KeyStringBuilder12 = new StringBuilder(12);

    }
}
