/*
 * Bit flags for branch rights, combined with bitwise OR and tested by masking.
 */
using System;

namespace DrasaVex.Domain.Security.Enum
{
    [Flags]
    public enum BranchPermissions
    {
        None              = 0x0,
        See               = 0x1,
        EditProps         = 0x2,
        AddDelStreams     = 0x4,
        ManageWorkers     = 0x8,
        ManagePfrPersons  = 0x10, ModifyBranchPfrPersons = ManagePfrPersons,

        Update = See,
        Create = EditProps,
        Split = AddDelStreams,
        Merge = ManageWorkers,
        Transfer = ManagePfrPersons,
        /// <summary>
        /// 0x1F covers the five bits from See to ManagePfrPersons. NavBranchUlInnKpp (0x20) lies
        /// outside it, so All &amp; NavBranchUlInnKpp is 0.
        /// </summary>
        All = 0x1F,
        Show = See,
        Visible = See,
        View = See, NavBranchUlInnKpp = 0x20,
        // names the desktop client (020) uses
        BranchBasicEdit = EditProps,
        Edit = EditProps,
        EditExecutives = ManageWorkers,
        List = See,
    }
}
