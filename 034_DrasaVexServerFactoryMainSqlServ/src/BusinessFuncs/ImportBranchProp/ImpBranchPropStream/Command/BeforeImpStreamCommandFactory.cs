/*
 * Loads the report streams of the common type whose sender is the command's taxpayer, and turns
 * each one into an editable branch stream item preset for creation. Execute runs one Entity
 * Framework query that also loads each stream's type, both receiver offices and its taxpayer with
 * that taxpayer's subject. It then maps each row into an ImpBranchPropStreamEdit and marks the
 * item as an existing child. It collects the items in a list and hands that list back through the
 * command's Result.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Command
{
    using System.Linq;
    using Csla;
    using Csla.Data.EF6;
    using Csla.Server;
    using Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Command;
    using Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Edit;
    using Domain.Enums;
    using ReportStreamTypeEnum = global::DrasaVex.Domain.Enums.ReportStreamType;
    using System.Data.Entity;
    using StateAgencyOffice;

    /// <summary>
    /// Класс-фабрика для BeforeImpStreamCommand
    /// </summary>
    public class BeforeImpStreamCommandFactory : ObjectFactory
    {
        public BeforeImpStreamCommand Execute(BeforeImpStreamCommand cmd)
        {
            ImpBranchPropStreamEditList tmpCol = new ImpBranchPropStreamEditList();

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager(B2SqlDbContext.DataSchema))
            {
                // The Include calls bring the related rows back in the same query, so the loop can
                // read receiver codes and taxpayer fields from loaded entities. The filter keeps
                // only rows sent by cmd.TaxPayerId whose stream type code equals
                // ReportStreamType.Common.
                var streams = ctx.DbContext.B2NReportStream.Include(rs => rs.B2NReportStreamType).
                    Include(rs => rs.B2NStateAgencyOffice_ReceiverId).
                    Include(rs => rs.B2NStateAgencyOffice_Receiver2Id).
                    Include(rs => rs.B2NTaxPayer.B2NSubject).
                    Where(s => s.SenderId == cmd.TaxPayerId && s.B2NReportStreamType.Code == (int)ReportStreamTypeEnum.Common);

                ImpBranchPropStreamEdit tmpStream;
                string bakDocTax;

                // Enumerating here runs the query inside the using block, while the context is
                // still open.
                foreach (var rs in streams)
                {
                    tmpStream = new ImpBranchPropStreamEdit();

                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.NewBranchKppProperty, rs.Kpp);

                    // The first receiver is read without a null check, so each matched stream must
                    // have one.
                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.NewReceiverCodeProperty, rs.B2NStateAgencyOffice_ReceiverId.Code);

                    // This is reset for every row, so a stream with no second receiver, or with
                    // one whose code is null, gets an empty string and not the previous row's
                    // code.
                    bakDocTax = string.Empty;
                    if (rs.B2NStateAgencyOffice_Receiver2Id != null && rs.B2NStateAgencyOffice_Receiver2Id.Code != null)
                    {
                        bakDocTax = rs.B2NStateAgencyOffice_Receiver2Id.Code;
                    }
                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.ReceiverByLocationProperty, bakDocTax);

                    // Every item starts unchecked, with the Create action.
                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.CheckedProperty, false);
                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.ActionProperty, ScatterStreamAction.Create);
                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.ReportStreamNameProperty, rs.Name);
                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.OktmoStreamProperty, rs.Oktmo);
                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.ReportStreamIdProperty, rs.Id);
                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.TaxPayerIdStreamProperty, rs.B2NTaxPayer.Id);
                    // TaxPayerType is nullable, and .Value requires it to be set; the stored value
                    // passes through int to become a TaxPayerTypeEnum member.
                    LoadProperty(tmpStream, ImpBranchPropStreamEdit.TaxPayerTypeStreamProperty, (TaxPayerTypeEnum)(int)rs.B2NTaxPayer.TaxPayerType.Value);

                    // MarkOld and MarkAsChild make the item look like loaded data owned by the
                    // list, not a new root object of its own.
                    MarkOld(tmpStream);
                    MarkAsChild(tmpStream);
                    tmpCol.Add(tmpStream);
                }
            }

            // If no stream matches, Result is an empty list and not null.
            cmd.Result = tmpCol;
            return cmd;
        }
    }
}
