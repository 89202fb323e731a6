/*
 * Builds, loads and saves an insurance tax payer, which is persisted as a subject, a tax payer
 * row, a legal person and an insurance row that share one subject id. Both Create overloads assign
 * fresh ids and give the nested legal person the same subject id. Fetch looks up the insurance
 * whose legal person's subject owns the requested tax payer. Update decides from the object's
 * IsDeleted, IsNew and IsDirty flags whether to call InsertObject or UpdateObject. Those helpers
 * write through a shared EF context and call SaveChanges only when they are its outermost user.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.Subject.Edit;
using DrasaVex.Server.Factory.Main.PgSql.LegalPerson.Edit;
using DrasaVex.Server.Factory.Main.PgSql.Subject.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.InsuranceTaxPayer.Edit
{
    /// <summary>
    /// фабрика страхователя-налогоплательщика
    /// </summary>
    public class InsuranceTaxPayerEditFactory: ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public InsuranceTaxPayerEdit Create()
        {
            var tp = new InsuranceTaxPayerEdit();
            // The legal person comes from its own factory through the data portal, so its defaults
            // are set there rather than here.
            var lp = DataPortal.Create<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>();
            LoadProperty(tp, InsuranceTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, InsuranceTaxPayerEdit.InsuranceIdProperty, Guid.NewGuid());
            LoadProperty(tp, InsuranceTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            // Linking the two here means the later insert writes the subject id from this object
            // and the legal person under the same key.
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, InsuranceTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }


        #region Методы

        /// <summary>
        /// создание
        /// </summary>
        /// <returns></returns>
        [Csla.RunLocal]
        public InsuranceTaxPayerEdit Create(InsuranceTaxPayerEdit obj)
        {
            var insuranceTaxPayerEdit = new InsuranceTaxPayerEdit();

            // The incoming object's legal person is passed as the create criteria, so its own
            // factory decides what it copies. No other value from obj is carried over.
            var legalPersonEdit = DataPortal.Create<LegalPersonEdit>(obj.LegalPerson);

            LoadProperty(insuranceTaxPayerEdit, InsuranceTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(insuranceTaxPayerEdit, InsuranceTaxPayerEdit.InsuranceIdProperty, Guid.NewGuid());
            LoadProperty(insuranceTaxPayerEdit, InsuranceTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            legalPersonEdit.SubjectId = insuranceTaxPayerEdit.SubjectId;
            LoadProperty(insuranceTaxPayerEdit, InsuranceTaxPayerEdit.LegalPersonProperty, legalPersonEdit);

            return insuranceTaxPayerEdit;
        }

        /// <summary>
        /// Загрузка
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Csla.RunLocal]
        public InsuranceTaxPayerEdit Fetch(Guid id)
        {
            B2NInsurance insurance = null;
            InsuranceTaxPayerEdit insuranceTaxPayer = null;

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Every navigation read below is eager-loaded here because the context is disposed
                // before those properties are read.
                insurance =
                    ctx.DbContext.B2NInsurance.Include(t => t.B2NLegalPerson.B2NSubject.B2NTaxPayer).Include(
                        b => b.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId)
                        .Include(b => b.B2NLegalPerson.PostAddress)
                        .Include(b => b.B2NLegalPerson.RegAddress)
                        .Include(b => b.B2NLegalPerson.B2NCertificate)
                        .FirstOrDefault(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
            }
               
            if (insurance != null)
            {
                insuranceTaxPayer = new InsuranceTaxPayerEdit();
                // Takes the subject's taxpayer matching id, since the subject may have several.
                LoadProperty(insuranceTaxPayer, InsuranceTaxPayerEdit.IdProperty, insurance.B2NLegalPerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(insuranceTaxPayer, InsuranceTaxPayerEdit.SubjectIdProperty, insurance.B2NLegalPerson.SubjectId);
                // The loaded legal person graph is handed to the legal person factory, which
                // builds its editable object without another query.
                LoadProperty(insuranceTaxPayer, InsuranceTaxPayerEdit.LegalPersonProperty, DataPortal.Fetch<LegalPersonEdit>(insurance.B2NLegalPerson));
                LoadProperty(insuranceTaxPayer, InsuranceTaxPayerEdit.RegNumberProperty, insurance.RegNumber);
                LoadProperty(insuranceTaxPayer, InsuranceTaxPayerEdit.InsuranceIdProperty, insurance.Id);
                // IsBranchOffice is true when the subject has at least one B2NBranchOffice_ChildId
                // row. For example, two such rows or one both give true, and none gives false.
                LoadProperty(insuranceTaxPayer, InsuranceTaxPayerEdit.IsBranchOfficeProperty, insurance.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());
            }

            // Skipped when nothing was found.
            if (insuranceTaxPayer != null)
            {
                // MarkOld clears the new and dirty flags, so a later Save goes to the update path
                // instead of inserting again.
                MarkOld(insuranceTaxPayer);
            }

            return insuranceTaxPayer;
        }

        /// <summary>
        /// Обновление
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [Csla.RunLocal]
        public InsuranceTaxPayerEdit Update(InsuranceTaxPayerEdit obj)
        {
            // A deleted object that was never saved only needs discarding, so nothing is sent to
            // the database for it.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After deletion the object is marked new again, so saving it a second time
                    // would insert rather than update.
                    MarkNew(obj);
                }
            }
            else
            {
                if (obj.IsNew)
                {
                    // BypassPropertyChecks lets the helpers set properties such as Id without
                    // running business rules or authorization checks.
                    using (BypassPropertyChecks(obj))
                    {
                        InsertObject(obj);
                    }
                    MarkOld(obj);
                }
                else if (obj.IsDirty)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        UpdateObject(obj);
                    }
                    MarkOld(obj);
                }
            }
            return obj;
        }

        /// <summary>
        /// Обновление
        /// </summary>
        /// <param name="obj"></param>
        private void UpdateObject(InsuranceTaxPayerEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                //обновление субъекта
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson);

                //обновление юр. лица
                obj.LegalPerson.Category = LegalPersonCategory.Insurance;
                // Save returns a new instance, so the property is reloaded with it. Otherwise the
                // parent would keep the stale, still-dirty copy.
                LoadProperty(obj, InsuranceTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                //обновление страховой компании
                var entity = ctx.DbContext.B2NInsurance.FirstOrDefault(f => f.Id == obj.InsuranceId);
                if (entity != null)
                {
                    entity.RegNumber = obj.RegNumber;
                }

                // RefCount is 1 only when no outer caller holds this context. Nested calls leave
                // their changes pending for the outermost call to save in one SaveChanges.
                if (ctx.RefCount == 1)
                {
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Вставка
        /// </summary>
        /// <param name="obj"></param>
        private void InsertObject(InsuranceTaxPayerEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                //вставка субъекта
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson);

                //вставка налогоплательщика
                var entity1 = new B2NTaxPayer();

                if (obj.Id == Guid.Empty)
                {
                    // An empty Id is replaced here, so the tax payer row never gets an all-zero
                    // key.
                    obj.Id = Guid.NewGuid();
                }

                entity1.Id = obj.Id;
                entity1.SubjectId = obj.SubjectId;
                entity1.TaxPayerType = (short)DrasaVex.Domain.Enums.TaxPayerTypeEnum.Insurance;

                ctx.DbContext.B2NTaxPayer.Add(entity1);

                //вставка юр. лица
                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.Insurance);
                // The legal person is saved before the insurance row is built, because entity2
                // reads its Id from the instance returned by Save.
                LoadProperty(obj, InsuranceTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                //вставка страховой компании
                var entity2 = new B2NInsurance();

                entity2.Id = obj.InsuranceId;
                entity2.RegNumber = obj.RegNumber;
                // The insurance row links to the legal person, not to the tax payer. Fetch finds
                // it again through the legal person's subject.
                entity2.LegalPersonId = obj.LegalPerson.Id;

                ctx.DbContext.B2NInsurance.Add(entity2);

                if (ctx.RefCount == 1)
                {
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Удаление
        /// </summary>
        /// <param name="id"></param>
        private void Delete(Guid id)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
