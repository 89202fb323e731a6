/*
 * A flag set of person fields whose values combine with bitwise OR.
 */
using System;

namespace DrasaVex.Domain.QueryRecords.Pfr
{
    [Flags]
    public enum EnPfrLink_Fields
    {
        None = 0,
        Snils = 1,
        Inn = 2,
        Fio = 4,
        PassportCombined = 8,
        PassportSeparated = 16,
        /// <summary>
        /// 24 is PassportCombined (8) | PassportSeparated (16), so HasFlag(AnyPassport) needs both
        /// bits set.
        /// </summary>
        AnyPassport = 24,
        BirthDate = 32,
        ResidentStatus = 64,
        Citizenship = 128,
        CustomID = 256,
        Passport = PassportCombined
    }
}
