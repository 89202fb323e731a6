/*
 * Registers the year deduction codes by calling Add_YDeductCode once per code. Each call passes
 * the numeric code, the same code as text, a group number, and a start and an end date.
 * InitYDeductCodes holds nothing but these calls, so every entry, its group and its date bounds
 * are fixed here. Where no calendar date is written, Stuff.AncientDate or Stuff.ForeverDate fills
 * that position.
 */
using System;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
    public static partial class NdflDicts
    {
        #region Коды видов вычетов

        /// <summary>
        /// The method is private static, so it runs only when called from within the NdflDicts
        /// partial class. Each call repeats the code as both an int and a string, so changing a
        /// code means editing both arguments together.
        /// </summary>
        private static void InitYDeductCodes()
        {
            // Code 103 is the only one in this first block to end on 2011-12-31. Codes 108 to 113
            // end a year earlier, on 2010-12-31, while 104 and 105 stay open to Stuff.ForeverDate.
            Add_YDeductCode(103, "103", 1, Stuff.AncientDate, new DateTime(2011, 12, 31));
            Add_YDeductCode(104, "104", 1, Stuff.AncientDate, Stuff.ForeverDate);
            Add_YDeductCode(105, "105", 1, Stuff.AncientDate, Stuff.ForeverDate);
            Add_YDeductCode(108, "108", 1, Stuff.AncientDate, new DateTime(2010, 12, 31));
            Add_YDeductCode(109, "109", 1, Stuff.AncientDate, new DateTime(2010, 12, 31));
            Add_YDeductCode(110, "110", 1, Stuff.AncientDate, new DateTime(2010, 12, 31));
            Add_YDeductCode(111, "111", 1, Stuff.AncientDate, new DateTime(2010, 12, 31));
            Add_YDeductCode(112, "112", 1, Stuff.AncientDate, new DateTime(2010, 12, 31));
            Add_YDeductCode(113, "113", 1, Stuff.AncientDate, new DateTime(2010, 12, 31));
            // Codes 114 to 125 share one span, 2011-01-01 to 2015-12-31. The next block starts on
            // 2016-01-01, the day after that end, so the two spans adjoin with no gap and no
            // overlap.
            Add_YDeductCode(114, "114", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(115, "115", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(116, "116", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(117, "117", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(118, "118", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(119, "119", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(120, "120", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(121, "121", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(122, "122", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(123, "123", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(124, "124", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            Add_YDeductCode(125, "125", 1, new DateTime(2011, 1, 1), new DateTime(2015, 12, 31));
            // Codes 126 to 149 all begin on 2016-01-01 and run to Stuff.ForeverDate. Code 150
            // follows the same pattern but starts on 2025-01-01.
            Add_YDeductCode(126, "126", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(127, "127", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(128, "128", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(129, "129", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(130, "130", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(131, "131", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(132, "132", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(133, "133", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(134, "134", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(135, "135", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(136, "136", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(137, "137", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(138, "138", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(139, "139", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(140, "140", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(141, "141", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(142, "142", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(143, "143", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(144, "144", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(145, "145", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(146, "146", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(147, "147", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(148, "148", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(149, "149", 1, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(150, "150", 1, new DateTime(2025, 1, 1), Stuff.ForeverDate);
            // The group number switches from 1 to 3 here. Codes 311, 312 and 318 carry 3, while
            // 319 and the later 3xx codes carry 2.
            Add_YDeductCode(311, "311", 3, Stuff.AncientDate, Stuff.ForeverDate);
            Add_YDeductCode(312, "312", 3, Stuff.AncientDate, Stuff.ForeverDate);
            // Codes 318 and 319 both end on 2014-12-31. Codes 325, 327 and 328 start on
            // 2015-01-01, the following day.
            Add_YDeductCode(318, "318", 3, Stuff.AncientDate, new DateTime(2014, 12, 31));
            Add_YDeductCode(319, "319", 2, Stuff.AncientDate, new DateTime(2014, 12, 31));
            // Start dates in this run do not follow code order: 323 starts on 2021-01-01 while 324
            // starts on 2016-01-01. A code's start date therefore cannot be read from its position
            // in the list.
            Add_YDeductCode(320, "320", 2, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(321, "321", 2, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(323, "323", 2, new DateTime(2021, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(324, "324", 2, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(325, "325", 2, new DateTime(2015, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(326, "326", 2, new DateTime(2016, 1, 1), Stuff.ForeverDate);
            // Code 327 is the only 3xx entry with a closed end, 2022-12-31. Codes 330 to 332 start
            // on 2022-01-01, so for that year all four have ranges that include it.
            Add_YDeductCode(327, "327", 2, new DateTime(2015, 1, 1), new DateTime(2022, 12, 31));
            Add_YDeductCode(328, "328", 2, new DateTime(2015, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(329, "329", 2, new DateTime(2021, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(330, "330", 2, new DateTime(2022, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(331, "331", 2, new DateTime(2022, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(332, "332", 2, new DateTime(2022, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(333, "333", 2, new DateTime(2025, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(334, "334", 2, new DateTime(2025, 1, 1), Stuff.ForeverDate);
            // Codes 618 and 619 are the only entries with group 4, and both have a start date of
            // 2901-01-01.
            Add_YDeductCode(618, "618", 4, new DateTime(2901, 1, 1), Stuff.ForeverDate);
            Add_YDeductCode(619, "619", 4, new DateTime(2901, 1, 1), Stuff.ForeverDate);
            // Code 620 carries group 2, the same as most 3xx codes, and ends on 2015-12-31.
            Add_YDeductCode(620, "620", 2, Stuff.AncientDate, new DateTime(2015, 12, 31));
        }

        #endregion Коды видов вычетов
    }
}
