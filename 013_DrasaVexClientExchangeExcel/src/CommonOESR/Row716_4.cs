/*
 * Builds fixed-order string rows for an export sheet by overriding three hooks of Row716. initYurL
 * and initFizL each fill one array taken from the caller's factory and return it, and
 * setOversStringArray fills an array the caller passes in. Values come from code-keyed lookups
 * through crsExtractValue, from positional lookups through getOrgData, getAddrData and
 * getOversData, and from the ID helpers, with a few passed through crsRow helpers first. Each
 * assignment advances a local index, so the order of the lines is the column layout, and inserting
 * or removing a line shifts every later column. All lookup state lives in the base class, and this
 * class adds no fields.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Exchange.Excel.CommonOESR;
using DrasaVex.Client.Exchange.DataManager.DocManager;

namespace DrasaVex.Client.Exchange.Excel.CommonOESR
{
    public class Row716_4 : Row716
    {
        /// <summary>
        /// Adds nothing of its own; the sheet number and DocMan go straight to Row716.
        /// </summary>
        public Row716_4(int SheetNum, DocMan docMan)
            : base(SheetNum, docMan)
        {
        }

        /// <summary>
        /// Writes 48 columns, indices 0 to 47, into the array from rowFactory and returns that same
        /// array. The factory's array must hold at least 48 elements, or a write throws
        /// IndexOutOfRangeException. Column 0 is the row number as text.
        /// </summary>
        public override IList<string> initYurL(int rowNo, Func<string[]> rowFactory)
        {
            int i = 0;
            var ret = rowFactory();

            ret[i++] = rowNo.ToString();
            ret[i++] = crsExtractValue("010000300003");
            // The value for code 010000400003 goes through crsRow.banIBAN before it is stored, and
            // the 010000600002 value on the next lines goes through extractFirst10. All other
            // codes are stored exactly as crsExtractValue returns them.
            ret[i++] = crsRow.banIBAN(crsExtractValue("010000400003"));
            ret[i++] = crsExtractValue("010000500002");
            ret[i++] = crsRow.extractFirst10(crsExtractValue("010000600002"));
            ret[i++] = crsExtractValue("010006000003");
            ret[i++] = crsExtractValue("010000700003");
            ret[i++] = crsExtractValue("010001200002");
            ret[i++] = crsExtractValue("010001200003");
            ret[i++] = crsExtractValue("010001500002");
            ret[i++] = crsExtractValue("010001500003");
            ret[i++] = crsExtractValue("010001600002");
            ret[i++] = crsExtractValue("010001600003");
            ret[i++] = crsExtractValue("010001700002");
            ret[i++] = crsExtractValue("010001700003");
            ret[i++] = crsExtractValue("010000800002");
            ret[i++] = crsExtractValue("010000800003");
            ret[i++] = crsExtractValue("010003500003");
            // The getOrgData positions are written in the order 3, 4, 8, 7, 6 rather than by
            // number, and initFizL uses the same order.
            ret[i++] = getOrgData(3);
            ret[i++] = getOrgData(4);
            ret[i++] = getOrgData(8);
            ret[i++] = getOrgData(7);
            ret[i++] = getOrgData(6);
            ret[i++] = crsExtractValue("010006500002");
            // Indices 24 through 29 are the only value columns where this row differs from
            // initFizL. Six different codes fill the same six slots, so the columns after them
            // line up in both methods.
            ret[i++] = crsExtractValue("010007600003");
            ret[i++] = crsExtractValue("010006400002");
            ret[i++] = crsExtractValue("010003200003");
            ret[i++] = crsExtractValue("010003300003");
            ret[i++] = crsExtractValue("010003400002");
            ret[i++] = crsExtractValue("010007700002");
            // The address positions are written as 7 first, then 3 to 6.
            ret[i++] = getAddrData(7);
            ret[i++] = getAddrData(3);
            ret[i++] = getAddrData(4);
            ret[i++] = getAddrData(5);
            ret[i++] = getAddrData(6);
            ret[i++] = crsExtractValue("010004700003");
            ret[i++] = getAbsID();
            ret[i++] = getAbsID_Owner();
            ret[i++] = crsExtractValue("010001800002");
            ret[i++] = crsExtractValue("010001900002");
            ret[i++] = crsExtractValue("010009900002");
            ret[i++] = getOrgData(9);
            ret[i++] = getOrgData(10);
            // Indices 43 to 47 are set explicitly to empty strings, so they do not keep whatever
            // the factory put there.
            ret[i++] = string.Empty;
            ret[i++] = string.Empty;
            ret[i++] = string.Empty;
            ret[i++] = string.Empty;
            ret[i++] = string.Empty;

            return ret;
        }

        /// <summary>
        /// Uses the same layout as initYurL except for indices 24 to 29 and one extra blank column,
        /// which makes 49 writes. The factory's array must hold at least 49 elements.
        /// </summary>
        public override IList<string> initFizL(int rowNo, Func<string[]> rowFactory)
        {
            int i = 0;
            var ret = rowFactory();

            ret[i++] = rowNo.ToString();
            ret[i++] = crsExtractValue("010000300003");
            ret[i++] = crsRow.banIBAN(crsExtractValue("010000400003"));
            ret[i++] = crsExtractValue("010000500002");
            ret[i++] = crsRow.extractFirst10(crsExtractValue("010000600002"));
            ret[i++] = crsExtractValue("010006000003");
            ret[i++] = crsExtractValue("010000700003");
            ret[i++] = crsExtractValue("010001200002");
            ret[i++] = crsExtractValue("010001200003");
            ret[i++] = crsExtractValue("010001500002");
            ret[i++] = crsExtractValue("010001500003");
            ret[i++] = crsExtractValue("010001600002");
            ret[i++] = crsExtractValue("010001600003");
            ret[i++] = crsExtractValue("010001700002");
            ret[i++] = crsExtractValue("010001700003");
            ret[i++] = crsExtractValue("010000800002");
            ret[i++] = crsExtractValue("010000800003");
            ret[i++] = crsExtractValue("010003500003");
            ret[i++] = getOrgData(3);
            ret[i++] = getOrgData(4);
            ret[i++] = getOrgData(8);
            ret[i++] = getOrgData(7);
            ret[i++] = getOrgData(6);
            ret[i++] = crsExtractValue("010006500002");
            ret[i++] = crsExtractValue("010006600003");
            ret[i++] = crsExtractValue("010002600003");
            ret[i++] = crsExtractValue("010002700002");
            ret[i++] = crsExtractValue("010006700002");
            ret[i++] = crsExtractValue("010002800002");
            ret[i++] = crsExtractValue("010006800003");
            ret[i++] = getAddrData(7);
            ret[i++] = getAddrData(3);
            ret[i++] = getAddrData(4);
            ret[i++] = getAddrData(5);
            ret[i++] = getAddrData(6);
            ret[i++] = crsExtractValue("010004700003");
            ret[i++] = getAbsID();
            ret[i++] = getAbsID_Owner();
            ret[i++] = crsExtractValue("010001800002");
            ret[i++] = crsExtractValue("010001900002");
            ret[i++] = crsExtractValue("010009900002");
            ret[i++] = getOrgData(9);
            ret[i++] = getOrgData(10);

            // Six blank columns fill indices 43 to 48, one more than initYurL writes.
            ret[i++] = string.Empty;
            ret[i++] = string.Empty;
            ret[i++] = string.Empty;
            ret[i++] = string.Empty;
            ret[i++] = string.Empty;
            ret[i++] = string.Empty;

            return ret;
        }

        /// <summary>
        /// Fills indices 1 through 25 of str and never touches index 0, so column 0 stays whatever
        /// the caller set. The array needs at least 26 elements.
        /// </summary>
        protected override void setOversStringArray(string[] str)
        {
            int i = 1;

            str[i++] = getOversData(14);
            str[i++] = getOversData(3);
            // This line and the one two lines below both split getOversData(4) on '/'. The piece
            // chosen with 2 is written before the piece chosen with 1, and getOversData(27) sits
            // between them.
            str[i++] = crsRow.spliterator(getOversData(4), 2, '/');
            str[i++] = getOversData(27);
            str[i++] = crsRow.spliterator(getOversData(4), 1, '/');
            str[i++] = getOversData(26);
            str[i++] = getOversData(15);
            str[i++] = getOversData(8);
            str[i++] = getOversData(16);
            str[i++] = getOversData(10);
            str[i++] = getOversData(11);
            str[i++] = getOversData(12);
            str[i++] = getOversData(13);
            str[i++] = getOversData(17);
            str[i++] = getOversData(19);
            str[i++] = getOversData(20);
            str[i++] = getOversData(22);
            str[i++] = getOversData(23);
            str[i++] = getOversData(25);
            str[i++] = getOversData(6);
            // The ID and the two foreign values at the end come from base methods rather than from
            // positional getOversData lookups.
            str[i++] = getAbsID_Overs();
            str[i++] = getOversData(28);
            str[i++] = getOversData(29);
            str[i++] = ForeignPhone();
            str[i++] = ForeignAddress();
        }
    }

}
