/*
 * Adds a guard for subdocument root records: AssertSubDocIDPresent throws ArgumentException while
 * SubDocID is still 0, that is, unset.
 */
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using System;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
    /// <summary>
    /// Методы расширения строки данных СД.
    /// </summary>
    static class SDRecordExtensions
    {
        public static void AssertSubDocIDPresent(this ISDRootRecord aRecord)
        {
            if (aRecord.SubDocID == 0)
                throw new ArgumentException("SDRecord.SubDocID должен быть установлен.");
        }
    }
}
