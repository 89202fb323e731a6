/*
 * Declares shared Excel number-format strings, the choices for cell alignment, data type and word
 * wrap, a code/name pair, and a callback type that receives rows as lists of strings.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Exchange.Excel
{
    public static class Consts
    {
        public const string dateFormat = "dd\\.mm\\.yyyy";
        /// <summary>
        /// Spaces group the digits by thousands, and the final 0 keeps a zero value visible as 0.
        /// </summary>
        public const string intFormat = "### ### ### ##0";
        public const string fracFormat2 = "### ### ### ##0.00";
        public const string fracFormat4 = "### ### ### ##0.0000";
        public const string fracFormat8 = "### ### ### ##0.00000000";
        public const string fracFormatOmny = "### ### ### ##0.00#############";
    }

    public enum cellAlignment
    {
        alDefault,
        alLeft,
        alRight,
        alCenter
    }

    public enum cellDataType
    {
        dtString,
        dtDate,
        dtNumber,
        dtInteger
    }

    public enum cellWordWrap
    {
        wwDefault,
        wwWrap,
        wwNo
    }

    public struct codeName
    {
        public string code;
        public string name;
    };

    public delegate void onRowsReady(IList<IList<string>> lst);
}
