/*
 * Creates a branch tax payer as a copy of its head organization. Execute reads the head's
 * TaxPayerInfo to learn its type, loads the matching editable tax payer and copies it through that
 * type's CreateLikeTaxPayer. It then overwrites ShortName, Kpp and Oktmo from the command and
 * saves the copy inside a new BranchOfficeEdit linked to the head. The saved branch's id is
 * written back into the command, which is returned.
 */
using System;
using Csla.Server;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.BranchOffice.Command;
using DrasaVex.Domain.BranchOffice.Edit;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.NongovPfTaxPayer.Edit;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.UsnoTaxPayer.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Command
{
    public class InheritBranchFromHeadCommandFactory : ObjectFactory
    {

#pragma warning disable 1998
        public InheritBranchFromHeadCommand Execute(InheritBranchFromHeadCommand cmd)
#pragma warning restore 1998
        {
            // Only the type is taken from this info object; all copied data comes from the
            // editable object loaded in the switch.
            var headTp = Csla.DataPortal.Fetch<TaxPayerInfo>(cmd.HeadTpId);
            if (headTp == null)
            {
                // No head found: the command goes back unchanged and BranchTaxPayerId is not set.
                return cmd;
            }

            ILegalPersonTaxPayer result;
            // Each case loads the head as its own edit type and clones it with that type's
            // CreateLikeTaxPayer. From here on the result is handled only through
            // ILegalPersonTaxPayer.
            switch (headTp.Type)
            {
                case TaxPayerTypeEnum.Osno:
                    var headOsnoTaxPayerEdit = OsnoTaxPayerEdit.GetTaxPayerEdit(cmd.HeadTpId);
                    result = OsnoTaxPayerEdit.CreateLikeTaxPayer(headOsnoTaxPayerEdit);
                    break;
                case TaxPayerTypeEnum.Credit:
                    var headBankTaxPayerEdit = BankTaxPayerEdit.GetTaxPayerEdit(cmd.HeadTpId);
                    result = BankTaxPayerEdit.CreateLikeTaxPayer(headBankTaxPayerEdit);
                    break;
                case TaxPayerTypeEnum.Insurance:
                    var headInsuranceTaxPayerEdit = InsuranceTaxPayerEdit.GetTaxPayerEdit(cmd.HeadTpId);
                    result = InsuranceTaxPayerEdit.CreateLikeTaxPayer(headInsuranceTaxPayerEdit);
                    break;
                case TaxPayerTypeEnum.Budget:
                    var headBudgetTaxPayerEdit = BudgetTaxPayerEdit.GetTaxPayerEdit(cmd.HeadTpId);
                    result = BudgetTaxPayerEdit.CreateLikeTaxPayer(headBudgetTaxPayerEdit);
                    break;
                case TaxPayerTypeEnum.ForeignOrgRep:
                    var headForeignRepTaxPayerEdit = ForeignOrgRepTaxPayerEdit.GetTaxPayerEdit(cmd.HeadTpId);
                    result = ForeignOrgRepTaxPayerEdit.CreateLikeTaxPayer(headForeignRepTaxPayerEdit);
                    break;
                case TaxPayerTypeEnum.Usno:
                    var headUsnoTaxPayerEdit = UsnoTaxPayerEdit.GetTaxPayerEdit(cmd.HeadTpId);
                    result = UsnoTaxPayerEdit.CreateLikeTaxPayer(headUsnoTaxPayerEdit);
                    break;
                case TaxPayerTypeEnum.NongovPf:
                    var headNongovPfTaxPayerEdit = NongovPfTaxPayerEdit.GetTaxPayerEdit(cmd.HeadTpId);
                    result = NongovPfTaxPayerEdit.CreateLikeTaxPayer(headNongovPfTaxPayerEdit);
                    break;
                default:
                    // Any type outside the seven listed cases stops the command with an exception,
                    // before anything is saved.
                    throw new ArgumentOutOfRangeException("headTp.Type", headTp.Type, null);
            }

            // These three fields come from the command, so the branch differs from the head in
            // ShortName, Kpp and Oktmo, and everything else comes from the copy.
            if (result != null)
            {
                result.GetLegalPerson().ShortName = cmd.Name;
                result.GetLegalPerson().Kpp = cmd.Kpp;
                result.GetLegalPerson().Oktmo = cmd.Oktmo;
            }

            // HeadTaxPayerId links the branch to the head. The cast requires the copied tax payer
            // to be a CSLA business object.
            var branchOfficeEdit = new BranchOfficeEdit()
            {
                HeadTaxPayerId = cmd.HeadTpId,
                TaxPayer = (Csla.IBusinessBase)result
            };

            // CSLA Save returns a new saved instance, so the variable is reassigned and the id is
            // read from the returned object rather than from result.
            branchOfficeEdit = branchOfficeEdit.Save();
            cmd.BranchTaxPayerId = ((ILegalPersonTaxPayer)branchOfficeEdit.TaxPayer).Id;


           
           return cmd;
        }

    }
}
