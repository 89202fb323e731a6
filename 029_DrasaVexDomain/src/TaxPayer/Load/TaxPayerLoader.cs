/*
 * Takes a taxpayer type and loads the matching editable taxpayer class by id. The result comes
 * back through the shared ILegalPersonTaxPayer interface, so callers need not know the concrete
 * class. Each case calls that class's own static GetTaxPayerEdit. The caller must already know the
 * type, such as the value held in TaxPayerInfo.Type.
 */
using System;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.NongovPfTaxPayer.Edit;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.UsnoTaxPayer.Edit;


namespace DrasaVex.Domain.TaxPayer.Load
{
    /// <summary>
    /// Загрузчик налогоплательщиков.
    /// </summary>
    public class TaxPayerLoader
    {
        /// <summary>
        /// Загрузить данные налогоплательщика для редактирования.
        /// </summary>
        public static ILegalPersonTaxPayer GetLegalPersonTaxPayerEdit(Guid taxPayerId, TaxPayerTypeEnum taxPayerType)
        {
            // Every case either overwrites this null or throws. Null is returned only if a
            // GetTaxPayerEdit call itself returns null.
            ILegalPersonTaxPayer result = null;

            switch (taxPayerType)
            {
                case TaxPayerTypeEnum.Osno:
                    result = OsnoTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;

                case TaxPayerTypeEnum.Credit:
                    result = BankTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;

                case TaxPayerTypeEnum.Insurance:
                    result = InsuranceTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;

                case TaxPayerTypeEnum.Budget:
                    result = BudgetTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;

                case TaxPayerTypeEnum.ForeignOrgRep:
                    result = ForeignOrgRepTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;

                case TaxPayerTypeEnum.Usno:
                    result = UsnoTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;

                case TaxPayerTypeEnum.NongovPf:
                    result = NongovPfTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;

                default:
                    // Any value without a case, including an integer cast to the enum, raises
                    // ArgumentOutOfRangeException carrying the parameter name and the value rather
                    // than returning null.
                    throw new ArgumentOutOfRangeException("taxPayerType", taxPayerType, null);
            }

            return result;
        }
    }
}
