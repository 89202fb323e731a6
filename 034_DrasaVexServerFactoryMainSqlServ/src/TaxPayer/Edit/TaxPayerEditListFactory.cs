/*
 * Builds a read-only list of TaxPayerEdit items from all tax payers, sorted by INN. It loads each
 * subject's legal-person, private-person and branch-office data eagerly. Branches get a ParentId
 * through a nested DataPortal fetch of TaxPayerInfo. If an id is given, the list keeps only that
 * tax payer and the branches whose ParentId equals it.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.TaxPayer.Edit;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Edit
{
    public class TaxPayerEditListFactory : ObjectFactory
    {
        [RunLocal]
        public TaxPayerEditList Fetch(Guid? taxPayerId)
        {
            var obj = new TaxPayerEditList();
            // The list must be writable while it is filled, and change events are off so Add
            // raises nothing. Both settings are restored at the end.
            SetIsReadOnly(obj, false);
            obj.RaiseListChangedEvents = false;
            using (var mgr = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var taxPayerDtos = mgr.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NLegalPerson)
                    .Include(tp => tp.B2NSubject.B2NPrivatePerson)
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .OrderBy(tp => tp.B2NSubject.Inn)
                    .ToList();

                foreach (B2NTaxPayer taxPayerDto in taxPayerDtos)
                {
                    var tpe = new TaxPayerEdit();
                    LoadProperty(tpe, TaxPayerEdit.IdProperty, taxPayerDto.Id);
                    LoadProperty(tpe, TaxPayerEdit.InnProperty, taxPayerDto.B2NSubject.Inn);
                    LoadProperty(tpe, TaxPayerEdit.KppProperty, taxPayerDto.B2NSubject.Kpp);
                    LoadProperty(tpe, TaxPayerEdit.TaxPayerShortNameProperty, taxPayerDto.B2NSubject.ShortName);
                    // The display name puts INN and KPP in brackets and skips a blank KPP. INN
                    // "1234" with KPP "5678" and name "Acme" gives "(1234,5678) Acme". With an
                    // empty KPP it gives "(1234) Acme".
                    LoadProperty(tpe, TaxPayerEdit.CombinedNameProperty, "(" + tpe.Inn +
                                                                         (string.IsNullOrWhiteSpace(tpe.Kpp)
                                                                             ? ""
                                                                             : "," + tpe.Kpp) + ") " +
                                                                         tpe.TaxPayerShortName);

                    // A subject with a branch-office link counts as a branch. Its first link's
                    // parent subject id is used to fetch the parent's TaxPayerInfo, one portal
                    // call per branch.
                    var e = taxPayerDto.B2NSubject.B2NBranchOffice_ChildId.Any();
                    if (e)
                    {
                        Guid tpe_parent = taxPayerDto.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault()
                            .B2NSubject_ParentId.Id;
                        LoadProperty(tpe, TaxPayerEdit.ParentIdProperty,
                            (Guid?) DataPortal.Fetch<TaxPayerInfo>(new TaxPayerInfoCriteria(tpe_parent)).Id);
                    }

                    // Items without a ParentId never equal taxPayerId, so with a filter only the
                    // matching tax payer and its direct branches pass.
                    if (taxPayerId.HasValue && (tpe.Id != taxPayerId.Value) && tpe.ParentId != taxPayerId.Value)
                        continue;

                    obj.Add(tpe);
                }
            }
            obj.RaiseListChangedEvents = true;
            SetIsReadOnly(obj, true);
            return obj;
        }
    }
}
