/*
 * Three values: No 0, Active 1 and ActiveButExpired 2. All other names alias them, including
 * enNever as 0.
 */
namespace DrasaVex.Domain.Enums
{
    public enum SolvPermSysPower
    {
        No = 0,
        Nothing = No,
        Unknown = No,
        LicenseIsAbsent = No,
        Active = 1,
        LicensedAndRunning = Active,
        Full = Active,
        ActiveButExpired = 2,
        LicensedButAfterLimits = ActiveButExpired,
        LicenseIsOverdue = ActiveButExpired,
        enNever = No,
    }
}
