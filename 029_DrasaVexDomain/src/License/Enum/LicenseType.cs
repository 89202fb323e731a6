/*
 * Numbers license kinds with explicit, non-contiguous values 0, 1, 2, 3, 4, 5, 7 and 9, and gives
 * some of them a readable Description text.
 */
using System;
using System.ComponentModel;

namespace DrasaVex.Domain.License.Enum
{
    public enum LicenseType
    {
        // Неопределено
        [Description("Неизвестный тип лицензии")]
        Unknown = 0,

        [Description("ФНС и ФСС")]
        FnsFss = 1,

        // РСВ, НДФЛ и отчетность в СФР/ПФР
        [Description("РСВ, НДФЛ и отчетность в СФР/ПФР")]
        RsvNdfl = 2,

        [Description("Разграничение прав доступа")]
        UserPermissions = 4,

        [Description("Отчетность организаций финансового рынка")]
        Ofr = 9,
        /// <summary>
        /// FnsXmlVal is 9 and VatSvkVal is 7, so they share values with Ofr and Nds.
        /// </summary>
        FnsXmlVal = Ofr,

        [Description("Декларация по НДС (с 2015 года)")]
        Nds = 7,
        VatSvkVal = Nds,
        // Лицензия на буфер файлов; категория контрагента НДС
        FileBufferVal = 3,
        /// <summary>
        /// Neither 3 nor 5 carries a Description attribute.
        /// </summary>
        VatCounterPartyVal = 5
    }
}
