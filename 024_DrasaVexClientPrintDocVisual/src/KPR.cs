/*
 * Encodes an unsigned number as a short fixed-width text code for table or row offsets. Small
 * numbers stay zero-padded decimal digits. Larger ones switch to letters from a 59-character
 * alphabet. Table offsets beyond that use a symbol followed by a character from a wider
 * 95-character set.
 */
using System;

namespace DrasaVex.Client.PrintDoc.Visual
{
    // Conversion Possible Range
    // http://en.wikipedia.org/wiki/List_of_Unicode_characters
    internal class KPR
    {
        private const string cCharSimbol = " !\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~¦№¤";
        private const uint   iCharSimbol = 36u;

        /// <summary>
        /// Digits of the base-59 letter form; a character's position in this string is its digit
        /// value.
        /// </summary>
        private const string cCharOffset = "ABCDEFGHIJKLMNOPQRSTUVWXYZАБВГДЕЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯЁ";
        private const uint   iCharOffset = 59u;

        // Включает символы и Регистр
        private const string cCharOffset2 = "ABCDEFGHIJKLMNOPQRSTUVWXYZАБВГДЕЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯЁ" +
                                            " !\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~¦№¤";
        private const uint   iCharOffset2 = 95u;


        // Экранирует целое как текст в 2 или 3 символа
        public static string NToOf(uint num, VPD.EnKprOffsetType vOff)
        {
            string e = "";
            uint iCharBase = 0u;
            int q = 0;
            uint dRankBase = 0u;

            // An unlisted mode leaves base, width and limit at zero, so every number falls to the
            // last branch and comes back empty.
            switch (vOff)
            {
                case VPD.EnKprOffsetType.vdcTableOffset :
                    iCharBase = 100u;
                    q         = 2;
                    // Table offsets: 100 decimal codes plus 59*59 = 3481 two-letter codes, so the
                    // letter form ends before 3581.
                    dRankBase = iCharBase + iCharOffset * iCharOffset;
                    break;

                case VPD.EnKprOffsetType.vdcRowOffset :
                    iCharBase = 1000u;
                    q         = 3;
                    // Row offsets: 1000 decimal codes plus 59^3 = 205379 three-letter codes, limit
                    // 206379.
                    dRankBase = iCharBase + iCharOffset * iCharOffset * iCharOffset;
                    break;
            }

           if (num < iCharBase) {
                // Adding the base and keeping the last q digits zero-pads, e.g. table 7 gives
                // "107" and then "07".
                e = Microsoft.VisualBasic.Strings.Right((iCharBase + num).ToString(), q);
            } else if (num < dRankBase) {
                num -= iCharBase;
                for (int i = 1; i <= q; i++) {
                    // Mid is 1-based, hence the +1, and digits are prepended so the most
                    // significant ends up first, e.g. table 160 becomes 60, digits 1 and 1, giving
                    // "BB".
                    e = Microsoft.VisualBasic.Strings.Mid(cCharOffset, (int)(num % iCharOffset) + 1, 1) + e;
                    num = (num - num % iCharOffset) / iCharOffset;
                }
            } else {
                // Only table offsets have a third form; row offsets at or above the limit return
                // an empty string.
                if (vOff == VPD.EnKprOffsetType.vdcTableOffset) {
                    num -= dRankBase;
                    e    = Microsoft.VisualBasic.Strings.Mid(cCharOffset2, (int)(num % iCharOffset2) + 1, 1);
                        num = (num - num % iCharOffset2) / iCharOffset2;

                        e    = Microsoft.VisualBasic.Strings.Mid(cCharSimbol, (int)(num % iCharSimbol) + 1, 1) + e;
                        num = (num - num % iCharSimbol) / iCharSimbol;

                        // A leftover quotient means the number is above 3581 + 95*36 - 1 = 6999,
                        // and the result is cleared to empty.
                        if (num > 0) {
                            e = "";
                        }
                }
            }

            return e;
       }

    }
}
