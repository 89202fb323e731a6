/*
 * Creates, loads and saves an insurance-company taxpayer, which ties a taxpayer record, a legal
 * person and an insurance record together through a subject id. The Create overloads generate new
 * ids and attach a legal person whose SubjectId matches the taxpayer's. Fetch finds the insurance
 * entity whose legal person's subject owns the requested taxpayer, then loads it with its legal
 * person through the data portal. Update routes by object state to Delete, InsertObject or
 * UpdateObject. The insert and update paths run their stored procedures inside one named SQL
 * transaction, which is committed at the end.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Server.Factory.Main.SqlServer.Subject.Edit;
using DrasaVex.Domain.Enums;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity;
using DrasaVex.Domain.LegalPerson.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.InsuranceTaxPayer.Edit
{

    public partial class InsuranceTaxPayerEditFactory : ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public InsuranceTaxPayerEdit Create()
        {
            var tp = new InsuranceTaxPayerEdit();
            // The legal person is created through the data portal so its own factory initialises
            // it; its SubjectId is then overwritten so both objects point at the same subject.
            var lp = DataPortal.Create<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>();
            LoadProperty(tp, InsuranceTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, InsuranceTaxPayerEdit.InsuranceIdProperty, Guid.NewGuid());
            LoadProperty(tp, InsuranceTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            // This line reads tp.SubjectId after LoadProperty has set it, so the order matters;
            // moved above that load, it would copy the value from before the new id was assigned.
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, InsuranceTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }


        /// <summary>
        /// Works like the parameterless Create, except the legal person is created from
        /// obj.LegalPerson; all three ids are newly generated and none is taken from obj.
        /// </summary>
        [RunLocal]
        public InsuranceTaxPayerEdit Create(InsuranceTaxPayerEdit obj)
        {
            InsuranceTaxPayerEdit resultObj = new InsuranceTaxPayerEdit();
            LegalPersonEdit lpEdit = DataPortal.Create<LegalPersonEdit>(obj.LegalPerson);
            LoadProperty(resultObj, InsuranceTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(resultObj, InsuranceTaxPayerEdit.InsuranceIdProperty, Guid.NewGuid());
            LoadProperty(resultObj, InsuranceTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            lpEdit.SubjectId = resultObj.SubjectId;
            LoadProperty(resultObj, InsuranceTaxPayerEdit.LegalPersonProperty, lpEdit);
            return resultObj;
        }

        [RunLocal]
        public InsuranceTaxPayerEdit Fetch(Guid id)
        {

            B2NInsurance insurance = null;
            InsuranceTaxPayerEdit result = null;
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The query keeps an insurance whose legal person's subject has any taxpayer with
                // this id, and FirstOrDefault gives null when none matches. The includes load the
                // taxpayers, branch-office links, both addresses and the certificates in the same
                // query, so the reads below can use them after the context scope has closed.
                insurance = dbContextManager.DbContext.B2NInsurance
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer)
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(b => b.B2NLegalPerson.B2NAddress_PostAddressId)
                    .Include(b => b.B2NLegalPerson.B2NAddress_RegAddressId)
                    .Include(b =>b.B2NLegalPerson.B2NCertificate)
                    .Where(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id))
                    .FirstOrDefault();
            }


            // When nothing matched, result stays null, MarkOld is skipped and the method returns
            // null.
            if (insurance != null)
            {
                result = new InsuranceTaxPayerEdit();
                // Only the taxpayer matched by the filter is known to exist; First takes that one.
                LoadProperty(result
                   , InsuranceTaxPayerEdit.IdProperty
                   , insurance.B2NLegalPerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);

                // id головной компании = идентификатору субъекта юл 
                LoadProperty(result, InsuranceTaxPayerEdit.SubjectIdProperty,
                    insurance.B2NLegalPerson.SubjectId);

                LoadProperty<LegalPersonEdit>(result
                   , InsuranceTaxPayerEdit.LegalPersonProperty
                   , DataPortal.Fetch<LegalPersonEdit>(insurance.B2NLegalPerson));
                LoadProperty<string>(result
                   , InsuranceTaxPayerEdit.RegNumberProperty, insurance.RegNumber);
                LoadProperty<Guid>(result
                   , InsuranceTaxPayerEdit.InsuranceIdProperty, insurance.Id);
                // True when the subject's B2NBranchOffice_ChildId collection has at least one row.
                LoadProperty<bool>(result
                   , InsuranceTaxPayerEdit.IsBranchOfficeProperty
                , insurance.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());
            }
            if (result != null)
            {
                // MarkOld clears the new and dirty flags, so a later Save is routed to
                // UpdateObject instead of InsertObject.
                MarkOld(result);
            }

            return result;

        }

        #region Update

        /// <summary>
        /// A deleted object that is already stored is removed and then marked new, so saving it
        /// again would insert it. A deleted object that is still new is left alone, since it was
        /// never stored. New objects are inserted, dirty ones are updated, and anything else is
        /// returned untouched. BypassPropertyChecks lets the helpers assign properties without
        /// authorization and rule checks.
        /// </summary>
        [RunLocal]
        public InsuranceTaxPayerEdit Update(InsuranceTaxPayerEdit obj)
        {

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

        private void UpdateObject(InsuranceTaxPayerEdit obj)
        {
            // The subject update and the UpdateInsurance call run on this transaction, and the
            // subject factory receives ctx for that. Commit is the last step, so an exception in
            // any earlier step skips it.
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {

                //обновляем  субьект
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, ctx);

                // The category is forced to Insurance before the save, so the stored legal person
                // carries it whatever value the object held before.
                LoadProperty<LegalPersonCategory>(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.Insurance);

                // Save returns a new instance; loading it back makes the parent hold the saved
                // copy with its refreshed state instead of the old one.
                LoadProperty<LegalPersonEdit>(obj, InsuranceTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                using (var cmd = new SqlCommand("UpdateInsurance", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Transaction = ctx.Transaction;
                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.InsuranceId;
                    // A null RegNumber is sent as an empty string, and the 10-character parameter
                    // size cuts longer values to 10.
                    cmd.Parameters.Add("@REG_NUMBER", SqlDbType.VarChar, 10).Value = obj.RegNumber ?? "";

                    cmd.ExecuteNonQuery();
                }

                ctx.Commit();
            }
        } // UpdateObject

        /// <summary>
        /// The steps run in this order: the subject first, then the taxpayer row that references
        /// that subject id, then the legal person save. The insurance row comes last because it
        /// needs obj.LegalPerson.Id from the saved instance. All of it commits together at the end.
        /// </summary>
        private void InsertObject(InsuranceTaxPayerEdit obj)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                //создаем сущьность субьект
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, ctx);

                //создаем сущьность страховой
                using (var cmd = new SqlCommand("CreateTaxPayer", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = ctx.Transaction;

                    // Create already assigns a new Id, so this only fills in objects that reach
                    // the insert with an empty one.
                    if (obj.Id == Guid.Empty) obj.Id = Guid.NewGuid();

                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cmd.Parameters.Add("@SUBJECT_ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
                    // The taxpayer type is fixed to Insurance for every taxpayer row this factory
                    // inserts.
                    cmd.Parameters.Add("@TAX_PAYER_TYPE", SqlDbType.SmallInt).Value = TaxPayerTypeEnum.Insurance;

                    cmd.ExecuteNonQuery();
                }

                //если создаеться новая компения то в обьекте будет храняться справочное значение типа лица 
                LoadProperty<LegalPersonCategory>(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.Insurance);

                //Сохраняем  юридическое лицо
                LoadProperty<LegalPersonEdit>(
                          obj
                          , InsuranceTaxPayerEdit.LegalPersonProperty
                          , obj.LegalPerson.Save());

                //создаем сущьность отделение
                using (var cmd = new SqlCommand("CreateInsurance", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Transaction = ctx.Transaction;
                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.InsuranceId;
                    // The Id is read from the legal person instance that Save returned and that
                    // was loaded back into obj just above.
                    cmd.Parameters.Add("@LEGAL_PERSON_ID", SqlDbType.UniqueIdentifier).Value = obj.LegalPerson.Id;
                    cmd.Parameters.Add("@REG_NUMBER", SqlDbType.VarChar, 10).Value = obj.RegNumber;
                    cmd.ExecuteNonQuery();
                }
                ctx.Commit();
            }
        }


        #endregion


    }
}
