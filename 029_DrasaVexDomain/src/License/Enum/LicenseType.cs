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

        [Description("Декларация по НДС (с 2015 года)")]
        Nds = 7
    }
}
