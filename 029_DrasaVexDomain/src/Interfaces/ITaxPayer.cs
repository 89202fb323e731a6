/*
 * Exposes a taxpayer's settable Guid Id with a read-only payer type and branch-office flag.
 */
using System;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Interfaces
{
    /// <summary>
    /// Для инверсии зависимости от TaxPayerEdit + TaxPayerInfo
    /// </summary>
    public interface ITaxPayer
    {
        Guid Id { get; set; }
        TaxPayerTypeEnum TaxPayerType { get; }
        bool IsBranchOffice { get; }
    }
}
