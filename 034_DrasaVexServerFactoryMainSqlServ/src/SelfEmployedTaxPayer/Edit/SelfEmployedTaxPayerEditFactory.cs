/*
 * Builds, loads and saves a self-employed tax payer business object for a data portal, on SQL
 * Server. Create assembles a new object in memory with fresh ids and new private person, address
 * and identity-card children that share the tax payer's subject id. Fetch reads the self-employed
 * row and its linked person, subject, address and certificate through Entity Framework, copies the
 * columns onto a new object and marks it as existing. Update picks delete, insert, update or no
 * action from the object's state flags. Insert and update save the private person first, then run
 * stored procedures on one connection and transaction, committing after the last one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Domain.SelfEmployedTaxPayer.Edit;
using System.Data.Entity;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.SelfEmployedTaxPayer.Edit
{
    public partial class SelfEmployedTaxPayerEditFactory : ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new private person sharing its subject id.
        [RunLocal]
        public SelfEmployedTaxPayerEdit Create()
        {
            // Each call makes three independent GUIDs: the tax payer Id, the SubjectId shared with
            // the person, and the SelfEmployedId used as the self-employed row's key on insert.
            // LoadProperty sets them without running property rules.
            var tp = new SelfEmployedTaxPayerEdit();
            LoadProperty(tp, SelfEmployedTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, SelfEmployedTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            LoadProperty(tp, SelfEmployedTaxPayerEdit.SelfEmployedIdProperty, Guid.NewGuid());
            var pp = DataPortal.Create<PrivatePersonEdit>();
            pp.Id = Guid.NewGuid();
            var address = DataPortal.Create<DrasaVex.Domain.Address.Edit.AddressEdit>();
            address.Id = Guid.NewGuid();
            pp.Address = address;
            var idCard = DataPortal.Create<DrasaVex.Domain.Certificate.Edit.CertificateEdit>();
            idCard.Id = Guid.NewGuid();
            pp.IdentityCard = idCard;
            // This must follow the SubjectId load above, since it copies the GUID generated there
            // onto the person.
            pp.SubjectId = tp.SubjectId;
            LoadProperty(tp, SelfEmployedTaxPayerEdit.PrivatePersonProperty, pp);
            return tp;
        }

        /// <summary>
        /// Returns null when no self-employed record is linked to a tax payer with the given id.
        /// </summary>
        [RunLocal]
        public SelfEmployedTaxPayerEdit Fetch(Guid id)
        {
            B2NSelfEmployed selfEmp = null;
            SelfEmployedTaxPayerEdit data = null;
            // The Includes eager-load the person, subject, tax payers, address and certificate,
            // and FirstOrDefault runs the query inside the using block. The navigations read below
            // are therefore already populated after the context is disposed.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The filter keeps self-employed records whose person's subject has any tax payer
                // with this id. If several records match, only the first returned is used.
                selfEmp =
                (from b in ctx.DbContext.B2NSelfEmployed.Include(b => b.B2NPrivatePerson.B2NSubject.B2NTaxPayer)
                 .Include(b => b.B2NPrivatePerson.B2NAddress).Include(b => b.B2NPrivatePerson.B2NCertificate)
                 where b.B2NPrivatePerson.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id)
                 select b).FirstOrDefault();
            }

            if (selfEmp != null)
            {
                data = new SelfEmployedTaxPayerEdit();
                // The query matched one linked tax payer to the requested id, and that one's Id is
                // read, even with several tax payers on one subject.
                LoadProperty(data, SelfEmployedTaxPayerEdit.IdProperty, selfEmp.B2NPrivatePerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(data, SelfEmployedTaxPayerEdit.SelfEmployedIdProperty, selfEmp.Id);
                LoadProperty(data, SelfEmployedTaxPayerEdit.SubjectIdProperty, selfEmp.B2NPrivatePerson.SubjectId);
                // The already-loaded person entity, with its address and certificate, is passed as
                // the fetch criteria for the child object.
                LoadProperty(data, SelfEmployedTaxPayerEdit.PrivatePersonProperty, DataPortal.Fetch<PrivatePersonEdit>(selfEmp.B2NPrivatePerson));
                LoadProperty(data, SelfEmployedTaxPayerEdit.FssRegnumProperty, selfEmp.FssRegnum);
                LoadProperty(data, SelfEmployedTaxPayerEdit.FssRegnumSelfProperty, selfEmp.FssRegnumSelf);
                LoadProperty(data, SelfEmployedTaxPayerEdit.OgrnipProperty, selfEmp.Ogrnip);

                LoadProperty(data, SelfEmployedTaxPayerEdit.OkfsCodeProperty, selfEmp.OkfsCode);
                LoadProperty(data, SelfEmployedTaxPayerEdit.OkfsNameProperty, selfEmp.OkfsName);
                LoadProperty(data, SelfEmployedTaxPayerEdit.OkopfCodeProperty, selfEmp.OkopfCode);
                LoadProperty(data, SelfEmployedTaxPayerEdit.OkopfNameProperty, selfEmp.OkopfName);
                LoadProperty(data, SelfEmployedTaxPayerEdit.OkpoProperty, selfEmp.Okpo);
                LoadProperty(data, SelfEmployedTaxPayerEdit.OkvedCodeProperty, selfEmp.OkvedCode);
                LoadProperty(data, SelfEmployedTaxPayerEdit.OkvedNameProperty, selfEmp.OkvedName);

                LoadProperty(data, SelfEmployedTaxPayerEdit.PfrRegnumProperty, selfEmp.PfrRegnum);
                LoadProperty(data, SelfEmployedTaxPayerEdit.PfrRegnumSelfProperty, selfEmp.PfrRegnumSelf);
                // The branch-office flag is always loaded as false and is not read from the row.
                LoadProperty(data, SelfEmployedTaxPayerEdit.IsBranchOfficeProperty, false);
                LoadProperty(data, SelfEmployedTaxPayerEdit.BookRegNumberProperty, selfEmp.BookRegNum);
                LoadProperty(data, SelfEmployedTaxPayerEdit.BookOrderNumberProperty, selfEmp.BookOrderNum);
                LoadProperty(data, SelfEmployedTaxPayerEdit.OktmoProperty, selfEmp.Oktmo);
                // Marking the object old, that is existing and clean, sends a later Update down
                // the update or no-op branch rather than insert.
                MarkOld(data);
            }

            return data;
        }

        /// <summary>
        /// Worked cases: a new object that is also deleted does nothing. An existing deleted one is
        /// deleted and then marked new. A new one is inserted and marked old. An existing dirty one
        /// is updated and marked old. An existing clean one touches no database and comes back
        /// unchanged.
        /// </summary>
        [RunLocal]
        public SelfEmployedTaxPayerEdit Update(SelfEmployedTaxPayerEdit obj)
        {
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the persistence code read and assign properties
                    // without property checks for the duration of the using block.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After the delete, the object no longer has a stored row, so it is flagged
                    // new; saving it again would take the insert path.
                    MarkNew(obj);
                }
            }
            else
            {
                if (obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        InsertObject(obj);
                    }
                    MarkOld(obj);
                }
                else
                {
                    if (obj.IsDirty)
                    {
                        using (BypassPropertyChecks(obj))
                        {
                            UpdateObject(obj);
                        }
                        MarkOld(obj);
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// The order matters. The person is saved first so its Id can be passed to
        /// CreateSelfEmployed, and CreateTaxPayer runs before CreateSelfEmployed. Commit is reached
        /// only after both procedures succeed.
        /// </summary>
        private void InsertObject(SelfEmployedTaxPayerEdit obj)
        {
            using (var transactionManager = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // Save returns the saved instance, so it is assigned back to keep the object
                // pointing at the persisted child.
                obj.PrivatePerson = obj.PrivatePerson.Save();
                using (var cmd = new SqlCommand("CreateTaxPayer", transactionManager.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = transactionManager.Transaction;
                    // Create already supplies an Id, so this only applies to objects that arrive
                    // with an empty one.
                    if (obj.Id == Guid.Empty)
                        obj.Id = Guid.NewGuid();
                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cmd.Parameters.Add("@SUBJECT_ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
                    // The tax payer type sent is always Individual for this object.
                    cmd.Parameters.Add("@TAX_PAYER_TYPE", SqlDbType.SmallInt).Value = TaxPayerTypeEnum.Individual;
                    cmd.ExecuteNonQuery();
                }

                using (var cmd = new SqlCommand("CreateSelfEmployed", transactionManager.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = transactionManager.Transaction;
                    // The self-employed row is keyed by SelfEmployedId, which is separate from the
                    // tax payer Id used by the previous procedure.
                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.SelfEmployedId;
                    cmd.Parameters.Add("@PRIVATE_PERSON_ID", SqlDbType.UniqueIdentifier).Value = obj.PrivatePerson.Id;
                    cmd.Parameters.Add("@OGRNIP", SqlDbType.VarChar, 15).Value = obj.Ogrnip;
                    cmd.Parameters.Add("@PFR_REGNUM", SqlDbType.VarChar, 14).Value = obj.PfrRegnum;
                    cmd.Parameters.Add("@PFR_REGNUM_SELF", SqlDbType.VarChar, 14).Value = obj.PfrRegnumSelf;
                    cmd.Parameters.Add("@FSS_REGNUM", SqlDbType.VarChar, 10).Value = obj.FssRegnum;
                    cmd.Parameters.Add("@FSS_REGNUM_SELF", SqlDbType.VarChar, 10).Value = obj.FssRegnumSelf;
                    cmd.Parameters.Add("@OKVED_CODE", SqlDbType.VarChar, 10).Value = obj.OkvedCode;
                    cmd.Parameters.Add("@OKVED_NAME", SqlDbType.VarChar, 255).Value = obj.OkvedName;
                    cmd.Parameters.Add("@OKPO", SqlDbType.VarChar, 10).Value = obj.Okpo;
                    cmd.Parameters.Add("@OKFS_CODE", SqlDbType.VarChar, 50).Value = obj.OkfsCode;
                    cmd.Parameters.Add("@OKFS_NAME", SqlDbType.VarChar, 255).Value = obj.OkfsName;
                    cmd.Parameters.Add("@OKOPF_CODE", SqlDbType.VarChar, 50).Value = obj.OkopfCode;
                    cmd.Parameters.Add("@OKOPF_NAME", SqlDbType.VarChar, 255).Value = obj.OkopfName;
                    // Only the two book numbers and the OKTMO value are replaced by an empty
                    // string when null. The other string properties are passed as they are.
                    cmd.Parameters.Add("@BOOK_REG_NUM", SqlDbType.VarChar, 32).Value = obj.BookRegNumber ?? string.Empty;
                    cmd.Parameters.Add("@BOOK_ORDER_NUM", SqlDbType.VarChar, 32).Value = obj.BookOrderNumber ?? string.Empty;
                    cmd.Parameters.Add("@OKTMO", SqlDbType.VarChar, 50).Value = (obj.Oktmo ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }

                transactionManager.Commit();
            }
        }


        /// <summary>
        /// Follows the same transaction pattern as InsertObject, but runs only the self-employed
        /// procedure. The tax payer row and its subject are not changed here. The parameter list
        /// matches CreateSelfEmployed.
        /// </summary>
        private void UpdateObject(SelfEmployedTaxPayerEdit obj)
        {
            using (var transactionManager = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                obj.PrivatePerson = obj.PrivatePerson.Save();
                using (var cmd = new SqlCommand("UpdateSelfEmployed", transactionManager.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = transactionManager.Transaction;
                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.SelfEmployedId;
                    cmd.Parameters.Add("@PRIVATE_PERSON_ID", SqlDbType.UniqueIdentifier).Value = obj.PrivatePerson.Id;
                    cmd.Parameters.Add("@OGRNIP", SqlDbType.VarChar, 15).Value = obj.Ogrnip;
                    cmd.Parameters.Add("@PFR_REGNUM", SqlDbType.VarChar, 14).Value = obj.PfrRegnum;
                    cmd.Parameters.Add("@PFR_REGNUM_SELF", SqlDbType.VarChar, 14).Value = obj.PfrRegnumSelf;
                    cmd.Parameters.Add("@FSS_REGNUM", SqlDbType.VarChar, 10).Value = obj.FssRegnum;
                    cmd.Parameters.Add("@FSS_REGNUM_SELF", SqlDbType.VarChar, 10).Value = obj.FssRegnumSelf;
                    cmd.Parameters.Add("@OKVED_CODE", SqlDbType.VarChar, 10).Value = obj.OkvedCode;
                    cmd.Parameters.Add("@OKVED_NAME", SqlDbType.VarChar, 255).Value = obj.OkvedName;
                    cmd.Parameters.Add("@OKPO", SqlDbType.VarChar, 10).Value = obj.Okpo;
                    cmd.Parameters.Add("@OKFS_CODE", SqlDbType.VarChar, 50).Value = obj.OkfsCode;
                    cmd.Parameters.Add("@OKFS_NAME", SqlDbType.VarChar, 255).Value = obj.OkfsName;
                    cmd.Parameters.Add("@OKOPF_CODE", SqlDbType.VarChar, 50).Value = obj.OkopfCode;
                    cmd.Parameters.Add("@OKOPF_NAME", SqlDbType.VarChar, 255).Value = obj.OkopfName;
                    cmd.Parameters.Add("@BOOK_REG_NUM", SqlDbType.VarChar, 32).Value = obj.BookRegNumber ?? string.Empty;
                    cmd.Parameters.Add("@BOOK_ORDER_NUM", SqlDbType.VarChar, 32).Value = obj.BookOrderNumber ?? string.Empty;
                    cmd.Parameters.Add("@OKTMO", SqlDbType.VarChar, 50).Value = (obj.Oktmo ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }

                // Commit is reached only if the person save and the procedure both finished
                // without throwing.
                transactionManager.Commit();
            }
        }
    }
}
