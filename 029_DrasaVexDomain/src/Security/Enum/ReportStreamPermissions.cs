/*
 * Three flag bits: See, EditProps and ReceiveFromCourier. All is 0x7, exactly those three, and
 * ImportReports equals See.
 */
using System;

namespace DrasaVex.Domain.Security.Enum
{
    [Flags]
    public enum ReportStreamPermissions
    {
        None        = 0x0,
        See         = 0x1,
        Access = See,
        View = See,
        Show = See,
        EditProps   = 0x2,
        ReceiveFromCourier = 0x4,

        Update = See,
        Merge = EditProps,
        UpdateDocVersion = ReceiveFromCourier,
        ImportReports = See,
        All = 0x7,
        // names the desktop client (020) uses
        Edit = EditProps,
    }
}
