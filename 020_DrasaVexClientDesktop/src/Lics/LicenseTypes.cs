/*
 * Exposes LicenseType values as short constants, so they can be compared with short licence type
 * codes and used wherever a compile-time constant is required.
 */
using DrasaVex.Domain.License.Enum;

namespace DrasaVex.Client.Desktop.Lics
{
    /// <summary>LicenseEdit.LicenseTypeInt codes of the licence kinds (values of LicenseType).</summary>
    public static class LicenseTypes
    {
        public const short FnsFssShortCode = (short)LicenseType.FnsFss;
        public const short RsvNdflShortCode = (short)LicenseType.RsvNdfl;
        public const short UserPermissionsShortCode = (short)LicenseType.UserPermissions;
        public const short EoirFatcaShortCode = (short)LicenseType.Ofr;
        public const short NdsShortCode = (short)LicenseType.Nds;
    }
}
