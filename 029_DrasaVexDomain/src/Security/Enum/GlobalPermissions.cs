/*
 * Global permissions are five bits that can be combined, and most other names are aliases of those
 * bits, so granting or testing an alias such as Manage acts on the same bit as ImportFromFns30.
 */
using System;

namespace DrasaVex.Domain.Security.Enum
{
    /// <summary>
    /// Набор битовых флагов разрешений "Глобального" типа
    /// </summary>
    [Flags]
    public enum GlobalPermissions
    {
        None = 0x0,
        SpecOps = 0x1,
        AddDelTaxpayers = 0x2,
        CreateTaxPayer = AddDelTaxpayers,
        TaxpayerCanCreate = AddDelTaxpayers,
        ReceiveFromComm = 0x4,
        ImportFromFns30 = 0x8,
        ReadEventLog = 0x10,
        CreateReportStream = SpecOps,
        SearchTaxPayer = ReceiveFromComm,
        Manage = ImportFromFns30,
        ViewPayerVersion = ReadEventLog,
        /// <summary>
        /// All is 0x1F, the sum of 0x1, 0x2, 0x4, 0x8 and 0x10, so it sets every bit and therefore
        /// every alias.
        /// </summary>
        All = 0x1F,
        Supervisors = SpecOps,
        // names the desktop client (020) uses
        B2N_KE_GET_NEW = ReceiveFromComm,
        B2N_SHOW_JOURNAL = ReadEventLog,
        ChangeDocFormVersion = SpecOps,
        DocFormNumChange = SpecOps,
        Edit = AddDelTaxpayers,
        IvseodClosedReportStreams = SpecOps,
    }
}
