/*
 * Describes a security context: the base permission block, whether security is on, the current
 * user, an admin flag, roles keyed by Guid in a concurrent dictionary, and grant checks for each
 * permission area.
 */
using System;
using System.Collections.Concurrent;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.Context.Role.Info;
using DrasaVex.Domain.Security.PermBlock.Info;

namespace DrasaVex.Domain.Security.Context
{
    public interface ISecurityContext
    {
        PermBlockInfo BasePb { get; }
        bool IsSecurityOn { get; }

        B2NIdentity User { get; }
        bool IsAdmin { get; }

        ConcurrentDictionary<Guid, RoleInfo> Roles { get; }

        bool IsGrantForGlobal(GlobalPermissions perms);
        bool IsGrantForTaxPayer(TaxPayerPermissions perms, Guid id);
        /// <summary>
        /// This overload is chosen by enum type, so passing BranchPermissions instead of
        /// TaxPayerPermissions selects this check for the same Guid.
        /// </summary>
        bool IsGrantForTaxPayer(BranchPermissions perms, Guid id);
        bool IsGrantForReportStream(ReportStreamPermissions perms, Guid id);

        bool IsGrantForDoc(DocPermissions perms, Guid id);
        bool IsGrantForDocType(DocPermissions perms, Guid docTypeId, Guid reportStreamId);
    }
}
