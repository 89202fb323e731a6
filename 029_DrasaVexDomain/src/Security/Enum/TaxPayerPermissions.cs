/*
 * Six single-bit rights from See (0x1) to ManagePfrPersons (0x20), with aliases sharing those
 * bits.
 */
using System;

namespace DrasaVex.Domain.Security.Enum
{
    /// <summary>
    /// Набор битовых флагов разрешений для типа Плательщик
    /// </summary>
    [Flags]
    public enum TaxPayerPermissions
    {
        None           = 0x0,
        See            = 0x1,
        Access = See,
        View = See,
        Show = See,
        EditProps      = 0x2,
        AddDelBranches = 0x4,
        AddDelStreams  = 0x8,
        ManageWorkers  = 0x10,
        ManagePfrPersons = 0x20, ModifyPfrPersons = ManagePfrPersons,

        Update = See,
        CreateChild = EditProps,
        Split = AddDelBranches,
        Destroy = AddDelStreams,
        Merge = ManageWorkers,
        Transfer = ManagePfrPersons,
        /// <summary>
        /// 0x3F covers the six bits from See to ManagePfrPersons. NavAndSummaryOnlyView (0x40) is a
        /// seventh bit outside All, so granting All does not include it.
        /// </summary>
        All = 0x3F,
        NavAndSummaryOnlyView = 0x40,
        Entry = See,
        // names the desktop client (020) uses
        BranchOffice = AddDelBranches,
        Edit = EditProps,
        EditExecutives = ManageWorkers,
        StructEdit = AddDelBranches,
        TaxpayerBasicEdit = EditProps,
    }
}
