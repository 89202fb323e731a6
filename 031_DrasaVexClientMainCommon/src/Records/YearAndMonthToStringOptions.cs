/*
 * Flag options for turning a year and month into text.
 */
using System;

namespace DrasaVex.Client.Main.Common.Records
{
    /// <summary>
    /// The implicit values 0, 1 and 2 are separate bits, so ShortVersion | YearFirst combines to 3.
    /// </summary>
    [Flags]
    public enum YearAndMonthToStringOptions
    {
        None,
        ShortVersion,
        YearFirst
    }
}
