/*
 * Creates a branch taxpayer as a copy of its head taxpayer and records the link between the two.
 * The head is looked up by id, and its type picks the editable class whose CreateLikeTaxPayer
 * builds the copy. The copy then takes the branch's own short name, KPP and OKTMO from the
 * command. It is attached, together with the head id, to a new BranchOfficeEdit, which is
 * persisted through Save, and the command returns carrying the id of the saved branch taxpayer.
 */
using System;
using ILegalPersonTaxPayer = DrasaVex.Domain.Interfaces.ILegalPersonTaxPayer;

namespace DrasaVex.Server.Factory.Main.PgSql.BranchOffice.Command
{
    /// <summary>
    /// Фабрика команды унаследования филиала от головного ТП
    /// </summary>
    public class InheritBranchFromHeadCommandFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Запрос
        /// </summary>
        public DrasaVex.Domain.BranchOffice.Command.InheritBranchFromHeadCommand Execute(DrasaVex.Domain.BranchOffice.Command.InheritBranchFromHeadCommand cmd)
        {
            Domain.TaxPayer.Info.TaxPayerInfo headTp = Csla.DataPortal.Fetch<DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo>(cmd.HeadTpId);
#pragma warning disable 612,618
            ILegalPersonTaxPayer tp = null;
#pragma warning restore 612,618
            // When the head taxpayer cannot be fetched, the command is returned as received: no
            // branch is created and BranchTaxPayerId is left unchanged.
            if (headTp == null) return cmd;

            // Each listed type loads the head's editable object and builds a new taxpayer of the
            // same kind from it; any other type throws ArgumentOutOfRangeException before anything
            // is saved.
            switch (headTp.Type)
            {
                        case DrasaVex.Domain.Enums.TaxPayerTypeEnum.Osno:
                            {
                                var headEdit = DrasaVex.Domain.OsnoTaxPayer.Edit.OsnoTaxPayerEdit
                                                .GetTaxPayerEdit(cmd.HeadTpId);
                                tp = DrasaVex.Domain.OsnoTaxPayer.Edit.OsnoTaxPayerEdit.CreateLikeTaxPayer(
                                    headEdit);
                                break;
                            }
                        case DrasaVex.Domain.Enums.TaxPayerTypeEnum.Credit:
                            {
                                var headEdit = DrasaVex.Domain.BankTaxPayer.Edit.BankTaxPayerEdit
                                    .GetTaxPayerEdit(cmd.HeadTpId);
                                tp =
                                    DrasaVex.Domain.BankTaxPayer.Edit.BankTaxPayerEdit.CreateLikeTaxPayer(headEdit);
                                break;
                            }
                        case DrasaVex.Domain.Enums.TaxPayerTypeEnum.Insurance:
                            {
                                var headEdit = DrasaVex.Domain.InsuranceTaxPayer.Edit.InsuranceTaxPayerEdit
                                    .GetTaxPayerEdit(cmd.HeadTpId);
                                tp = DrasaVex.Domain.InsuranceTaxPayer.Edit.InsuranceTaxPayerEdit
                                    .CreateLikeTaxPayer(headEdit);
                                break;
                            }
                        case DrasaVex.Domain.Enums.TaxPayerTypeEnum.Budget:
                            {
                                var headEdit = DrasaVex.Domain.BudgetTaxPayer.Edit.BudgetTaxPayerEdit
                                    .GetTaxPayerEdit(cmd.HeadTpId);
                                tp =
                                    DrasaVex.Domain.BudgetTaxPayer.Edit.BudgetTaxPayerEdit.CreateLikeTaxPayer(
                                        headEdit);
                                break;
                            }
                        case DrasaVex.Domain.Enums.TaxPayerTypeEnum.ForeignOrgRep:
                            {
                                var headEdit = DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit.ForeignOrgRepTaxPayerEdit
                                    .GetTaxPayerEdit(cmd.HeadTpId);
                                tp = DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit.ForeignOrgRepTaxPayerEdit
                                    .CreateLikeTaxPayer(headEdit);
                                break;
                            }
                        case DrasaVex.Domain.Enums.TaxPayerTypeEnum.Usno:
                            {
                                var headEdit = DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit
                                    .GetTaxPayerEdit(cmd.HeadTpId);
                                tp = DrasaVex.Domain.UsnoTaxPayer.Edit.UsnoTaxPayerEdit.CreateLikeTaxPayer(headEdit);
                                break;
                            }

                        //Добавление НПФ
                        case DrasaVex.Domain.Enums.TaxPayerTypeEnum.NongovPf:
                            {
                                var headEdit = DrasaVex.Domain.NongovPfTaxPayer.Edit.NongovPfTaxPayerEdit
                                .GetTaxPayerEdit(cmd.HeadTpId);
                                tp = DrasaVex.Domain.NongovPfTaxPayer.Edit.NongovPfTaxPayerEdit
                                .CreateLikeTaxPayer(headEdit);
                                break;
                            }

                        default:
                            throw new ArgumentOutOfRangeException("headTp.Type", headTp.Type, null);
            }

            // Only the legal-person short name, KPP and OKTMO are replaced; the remaining fields
            // keep whatever CreateLikeTaxPayer set.
            if (tp != null)
            {
                tp.GetLegalPerson().ShortName = cmd.Name;
                tp.GetLegalPerson().Kpp = cmd.Kpp;
                tp.GetLegalPerson().Oktmo = cmd.Oktmo;
            }
            // The new taxpayer is handed over as the branch office's TaxPayer, cast to
            // Csla.IBusinessBase, and is not saved separately here.
            var headBranchOffice = new Domain.BranchOffice.Edit.BranchOfficeEdit()
                                   {
                                       HeadTaxPayerId = cmd.HeadTpId,
                                       TaxPayer = (Csla.IBusinessBase)tp
                                   };
            // CSLA's Save returns a new object instead of updating the existing one, so its result
            // has to replace the local variable before the taxpayer id is read.
            headBranchOffice = headBranchOffice.Save();
            // The id is read from the taxpayer held by the saved branch office, which is where an
            // id assigned during saving is found.
            cmd.BranchTaxPayerId = ((DrasaVex.Domain.Interfaces.ILegalPersonTaxPayer)headBranchOffice.TaxPayer).Id;
            return cmd;
        }
    }
}
