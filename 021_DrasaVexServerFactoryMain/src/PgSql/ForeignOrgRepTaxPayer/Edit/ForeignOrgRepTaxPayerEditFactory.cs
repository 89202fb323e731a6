/*
 * Creates, loads and saves foreign-organisation-representative taxpayers, each tied to a legal
 * person and a subject that share one subject id. New objects get fresh ids locally, Fetch loads
 * the rep row together with its legal person graph, and Update dispatches on the object's state to
 * insert, update or delete. Insert and update both write the subject through SubjectEditFactory,
 * save the legal person and then write the rep row. They use a ref-counted named context, so only
 * the outermost holder commits.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;

using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Server.Factory.Main.PgSql.Subject.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ForeignOrgRepTaxPayer.Edit
{
    public partial class ForeignOrgRepTaxPayerEditFactory : Csla.Server.ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public ForeignOrgRepTaxPayerEdit Create()
        {
            var tp = new ForeignOrgRepTaxPayerEdit();
            var lp = DataPortal.Create<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>();
            LoadProperty(tp, ForeignOrgRepTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, ForeignOrgRepTaxPayerEdit.ForeignOrgRepIdProperty, Guid.NewGuid());
            LoadProperty(tp, ForeignOrgRepTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }

        [RunLocal]
        public ForeignOrgRepTaxPayerEdit Create(ForeignOrgRepTaxPayerEdit obj)
        {
            var result = new ForeignOrgRepTaxPayerEdit();

            // The legal person is built from the template's legal person, but every id below is
            // new, so the result is a fresh object even if the template was already saved; only
            // the country ids, foreign code and address are copied across.
            var lp = DataPortal.Create<LegalPersonEdit>(obj.LegalPerson);

            LoadProperty(result, ForeignOrgRepTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(result, ForeignOrgRepTaxPayerEdit.ForeignOrgRepIdProperty, Guid.NewGuid());
            LoadProperty(result, ForeignOrgRepTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            lp.SubjectId = result.SubjectId;

            LoadProperty(result, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, lp);
            result.RegCountryId = obj.RegCountryId;
            result.LocCountryId = obj.LocCountryId;
            result.ForeignTpCode = obj.ForeignTpCode;
            result.RegCountryAddress = obj.RegCountryAddress;

            return result;
        }

        [RunLocal]
        public ForeignOrgRepTaxPayerEdit Fetch(Guid id)
        {
            B2NForeignOrgRep dto = null;
            ForeignOrgRepTaxPayerEdit result = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The includes load the subject's taxpayers, branch-office links, both addresses
                // and certificates eagerly, because the context is disposed before the dto is read
                // below.
                dto =
                    ctx.DbContext.B2NForeignOrgRep.Include(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer)
                        .Include(b => b.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId)
                        .Include(b => b.B2NLegalPerson.PostAddress)
                        .Include(b => b.B2NLegalPerson.RegAddress)
                        .Include(b => b.B2NLegalPerson.B2NCertificate)
                        .FirstOrDefault(
                            b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
            }

            // When no rep has a taxpayer with this id, the method returns null.
            if (dto != null)
            {
                result = new ForeignOrgRepTaxPayerEdit();
                // Takes the subject's taxpayer with the requested id; the filter guarantees it
                // exists.
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.IdProperty, dto.B2NLegalPerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.SubjectIdProperty, dto.B2NLegalPerson.SubjectId);
                // The legal person is built by passing the included entity to the data portal
                // rather than its id.
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, Csla.DataPortal.Fetch<LegalPersonEdit>(dto.B2NLegalPerson));
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.ForeignOrgRepIdProperty, dto.Id);
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.ForeignOrgNameProperty, dto.OrgName);
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.ForeignTpCodeProperty, dto.ForeignTpCode);
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.LocCountryIdProperty, dto.LocationCountryId);
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.RegCountryAddressProperty, dto.RegCountryAddress);
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.RegCountryIdProperty, dto.RegCountryId);
                // IsBranchOffice is true when the subject appears as a child in any branch-office
                // link.
                LoadProperty(result, ForeignOrgRepTaxPayerEdit.IsBranchOfficeProperty, dto.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());

                // MarkOld leaves the object non-new and clean, so a later Update writes it only
                // once a property changes.
                MarkOld(result);
            }
            return result;
        }

        [RunLocal]
        public ForeignOrgRepTaxPayerEdit Update(ForeignOrgRepTaxPayerEdit obj)
        {

            // A deleted object that was never saved needs no database work. A saved one is removed
            // and marked new, so saving it again would insert it. An object that is neither
            // deleted, new nor dirty is returned unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                        Delete(obj.Id);

                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                    InsertObject(obj);

                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                    UpdateObject(obj);

                MarkOld(obj);
            }
            return obj;
        }

        private void UpdateObject(ForeignOrgRepTaxPayerEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The subject is updated before the legal person is saved, and the legal person's
                // category is forced to V each time, whatever value it held.
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.PrivatePerson);
                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.V);
                // Save returns the persisted copy, which replaces the child so its new state stays
                // on the taxpayer.
                LoadProperty(obj, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                B2NForeignOrgRep b = ctx.DbContext.B2NForeignOrgRep.FirstOrDefault(foreignOrgRep => foreignOrgRep.Id == obj.ForeignOrgRepId);

                // If no rep row has the stored rep id, only the subject and the legal person are
                // written.
                if (b != null)
                {
                    b.OrgName = obj.ForeignOrgName;
                    b.ForeignTpCode = obj.ForeignTpCode;
                    b.RegCountryId = obj.RegCountryId;
                    b.RegCountryAddress = obj.RegCountryAddress;
                    b.LocationCountryId = obj.LocCountryId;
                }

                // With RefCount 1 this method opened the context and commits it; inside an outer
                // manager the count is higher and the commit is left to that owner.
                if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
            }
        }

        private void InsertObject(ForeignOrgRepTaxPayerEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.PrivatePerson);
                B2NTaxPayer tp = new B2NTaxPayer();
                // An empty id gets a new Guid here, so the taxpayer row never uses Guid.Empty as
                // its key.
                if (obj.Id == Guid.Empty) obj.Id = Guid.NewGuid();
                tp.Id = obj.Id;
                tp.SubjectId = obj.SubjectId;
                tp.TaxPayerType = (short)DrasaVex.Domain.Enums.TaxPayerTypeEnum.ForeignOrgRep;
                ctx.DbContext.B2NTaxPayer.Add(tp);


                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.V);
                LoadProperty(obj, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                B2NForeignOrgRep b = new B2NForeignOrgRep();
                b.Id = obj.ForeignOrgRepId;
                b.OrgName = obj.ForeignOrgName;
                b.ForeignTpCode = obj.ForeignTpCode;
                b.RegCountryId = obj.RegCountryId;
                b.RegCountryAddress = obj.RegCountryAddress;
                b.LocationCountryId = obj.LocCountryId;
                // The rep row takes the legal person id from the saved copy loaded two lines
                // above, so the legal person must be saved first.
                b.LegalPersonId = obj.LegalPerson.Id;

                ctx.DbContext.B2NForeignOrgRep.Add(b);

                if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
            }
        }

        /// <summary>Deletes the taxpayer with its streams and documents, as DeleteTaxPayerCommand does.</summary>
        public void Delete(Guid id)
        {
            DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id);
        }
    }
}
