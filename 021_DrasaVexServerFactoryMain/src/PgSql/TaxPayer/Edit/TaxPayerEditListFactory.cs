/*
 * Builds a list of tax payers from the B2NTaxPayer set, ordered by Inn, mapping each into a
 * TaxPayerEdit with a display name and, for branch offices, a parent id. The list is kept writable
 * with change events muted while it is filled, then locked read-only before it is returned.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.TaxPayer.Edit;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.TaxPayer.Edit
{
    /// <summary>
    /// The object factory for the list of tax payers.
    /// </summary>
    public class TaxPayerEditListFactory : ObjectFactory
    {
        /// <summary>
        /// Fetches the list of tax payers.
        /// </summary>
        [RunLocal]
        public TaxPayerEditList Fetch(Guid? taxPayerId)
        {
            TaxPayerEditList coll = new TaxPayerEditList();
            this.SetIsReadOnly(coll, false);
            coll.RaiseListChangedEvents = false;

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var taxPayers = ctx.DbContext.B2NTaxPayer.Include("B2NSubject.B2NLegalPerson")
                                                         .Include("B2NSubject.B2NPrivatePerson")
                                                         .Include("B2NSubject.B2NBranchOffice_ChildId")
                                                         .OrderBy(tp => tp.B2NSubject.Inn).ToList();

                foreach (var taxPayerData in taxPayers)
                {
                    TaxPayerEdit taxPayer = new TaxPayerEdit();
                    this.LoadProperty(taxPayer, TaxPayerEdit.IdProperty, taxPayerData.Id);
                    this.LoadProperty(taxPayer, TaxPayerEdit.InnProperty, taxPayerData.B2NSubject.Inn);
                    this.LoadProperty(taxPayer, TaxPayerEdit.KppProperty, taxPayerData.B2NSubject.Kpp);
                    this.LoadProperty(taxPayer, TaxPayerEdit.TaxPayerShortNameProperty, taxPayerData.B2NSubject.ShortName);
                    // Reads the Inn, Kpp and short name loaded just above, so it must come after
                    // them. For example, Inn 7701, Kpp 770101 and name Alpha give "(7701,770101)
                    // Alpha"; a blank Kpp gives "(7701) Alpha".
                    this.LoadProperty(taxPayer, TaxPayerEdit.CombinedNameProperty,
                                      "(" + taxPayer.Inn +
                                      (string.IsNullOrWhiteSpace(taxPayer.Kpp) ? "" : ("," + taxPayer.Kpp)) + ") " +
                                      taxPayer.TaxPayerShortName);

                    // A subject with any branch-office child link counts as a branch office.
                    var isBranchOffice = taxPayerData.B2NSubject != null && taxPayerData.B2NSubject.B2NBranchOffice_ChildId.Any();
                    if (isBranchOffice)
                    {
                        // Only the first link's parent is used, and its id is loaded through a
                        // separate TaxPayerInfo fetch for each branch office.
                        var parentId = taxPayerData.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault().Parent.Id;
                        this.LoadProperty(taxPayer, TaxPayerEdit.ParentIdProperty,
                                          (Guid?)Csla.DataPortal.Fetch<TaxPayerInfo>(new TaxPayerInfoCriteria(parentId)).Id);
                    }

                    // A null taxPayerId keeps every row; otherwise a row is kept if it is that tax
                    // payer or has it as its parent.
                    if (taxPayerId == null || taxPayer.Id == taxPayerId || taxPayer.ParentId == taxPayerId)
                        coll.Add(taxPayer);
                }                
            }

            coll.RaiseListChangedEvents = true;
            this.SetIsReadOnly(coll, true);

            return coll;
        }
    }
}
