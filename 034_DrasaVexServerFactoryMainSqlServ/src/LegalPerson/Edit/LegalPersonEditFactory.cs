/*
 * Persists, creates and loads the legal person editable object through the CSLA object factory
 * model. Update picks a delete, insert or update from the object's state. Insert and update each
 * open a SQL transaction, save the registration address, postal address and INN certificate
 * children first, then call a stored procedure with their ids and commit. The Create overloads
 * build a new object with fresh Guid ids and new children, one of them copying reference codes
 * from a template. Fetch finds the record by subject id together with its related rows and maps
 * it, fetching the children through the data portal.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Edit;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.LegalPerson.Edit
{
    public partial class LegalPersonEditFactory : ObjectFactory
    {
        /// <summary>
        /// Chooses the path from the CSLA state flags in order. Deleted wins over new, so an object
        /// that is both deleted and new is not written at all. A clean existing object falls
        /// through and is returned unchanged.
        /// </summary>
        [RunLocal()]
        public LegalPersonEdit Update(LegalPersonEdit obj)
        {
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // Property checks are bypassed while the persistence code runs. MarkNew
                    // afterwards puts the object in the state of one that no longer exists in the
                    // database, so a later save would insert it.
                    using (BypassPropertyChecks(obj))
                        Delete(obj.Id);
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                    InsertObject(obj);
                // MarkOld clears the new and dirty flags, so the next save of this object takes
                // the update branch instead of inserting again.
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

        private void InsertObject(LegalPersonEdit obj)
        {
            // The named manager supplies the connection and transaction the stored procedure runs
            // on. If anything throws before Commit, the manager is disposed without a commit.
            using (TransactionManager<SqlConnection, SqlTransaction> tm = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // Children are saved before the stored procedure so that their rows exist for the
                // ids passed below. Each Save result replaces the child, because Save returns the
                // saved instance. When IsSameAddress is true, the postal address is not saved and
                // the property is set to null.
                LoadProperty(obj, LegalPersonEdit.RegAddressProperty, obj.RegAddress.Save());
                LoadProperty(obj, LegalPersonEdit.PostAddressProperty, obj.IsSameAddress ? null : obj.PostAddress.Save());
                LoadProperty(obj, LegalPersonEdit.InnRegCertificateProperty, obj.InnRegCertificate.Save());

                using (SqlCommand cm = new SqlCommand("CreateLegalPerson", tm.Connection))
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Transaction = tm.Transaction;
                    cm.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cm.Parameters.Add("@SUBJECT_ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
                    cm.Parameters.Add("@REG_ADDRESS_ID", SqlDbType.UniqueIdentifier).Value = obj.RegAddress.Id;
                    cm.Parameters.Add("@IS_SAME_ADDRESS", SqlDbType.Bit).Value = obj.IsSameAddress;
                    // With a shared address the postal id is sent as DBNull, matching the null
                    // property set above, so only the registration address is referenced.
                    if (!obj.IsSameAddress)
                        cm.Parameters.Add("@POST_ADDRESS_ID", SqlDbType.UniqueIdentifier).Value = obj.PostAddress.Id;
                    else
                        cm.Parameters.Add("@POST_ADDRESS_ID", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
                    cm.Parameters.Add("@OGRN", SqlDbType.VarChar, 13).Value = obj.Ogrn;
                    cm.Parameters.Add("@PFR_NUMBER", SqlDbType.VarChar, 40).Value = obj.PfrNumber;
                    cm.Parameters.Add("@OKPO", SqlDbType.VarChar, 10).Value = obj.Okpo;
                    cm.Parameters.Add("@INDUSTRY_NAME", SqlDbType.VarChar, 255).Value = obj.IndustryName;
                    cm.Parameters.Add("@OKVED_CODE", SqlDbType.VarChar, 10).Value = obj.OkvedCode;
                    cm.Parameters.Add("@OKVED_NAME", SqlDbType.VarChar, 255).Value = obj.OkvedName;
                    cm.Parameters.Add("@PHONE", SqlDbType.VarChar, 200).Value = obj.Phone;
                    cm.Parameters.Add("@FAX", SqlDbType.VarChar, 200).Value = obj.Fax;
                    cm.Parameters.Add("@EMAIL", SqlDbType.VarChar, 100).Value = obj.Email;
                    // The category enum is sent as its integer value, and Fetch casts LpCategory
                    // back the same way.
                    cm.Parameters.Add("@LP_CATEGORY", SqlDbType.Int).Value = (int)obj.Category;
                    cm.Parameters.Add("@OCOGU", SqlDbType.VarChar, 50).Value = obj.Okogu;
                    cm.Parameters.Add("@OKATO", SqlDbType.VarChar, 50).Value = obj.Okato;
                    cm.Parameters.Add("@FSS_REG_NUMBER", SqlDbType.VarChar, 10).Value = obj.FssRegNumber;
                    cm.Parameters.Add("@FSS_ADD_CODE", SqlDbType.VarChar, 50).Value = obj.FssAddCode;
                    cm.Parameters.Add("@OKTMO", SqlDbType.VarChar, 50).Value = obj.Oktmo;
                    cm.Parameters.Add("@INN_REG_CERTIFICATE_ID", SqlDbType.UniqueIdentifier).Value =
                        obj.InnRegCertificate.Id;
                    
                    // Для новых полей
                    cm.Parameters.Add("@OKFS_CODE", SqlDbType.VarChar, 10).Value = obj.OkfsCode ?? string.Empty;
                    // Null values in these six newer fields are sent as empty strings, so these
                    // parameters always carry a value.
                    cm.Parameters.Add("@OKFS_NAME", SqlDbType.VarChar, 255).Value = obj.OkfsName ?? string.Empty;
                    cm.Parameters.Add("@OKOPF_CODE", SqlDbType.VarChar, 10).Value = obj.OkopfCode ?? string.Empty;
                    cm.Parameters.Add("@OKOPF_NAME", SqlDbType.VarChar, 255).Value = obj.OkopfName ?? string.Empty;
                    cm.Parameters.Add("@BOOK_REG_NUM", SqlDbType.VarChar, 32).Value = obj.BookRegNumber ?? string.Empty;
                    cm.Parameters.Add("@BOOK_ORDER_NUM", SqlDbType.VarChar, 32).Value = obj.BookOrderNumber ?? string.Empty;
                    
                    cm.ExecuteNonQuery();
                    // Commit is reached only after the procedure succeeds. A failure in a child
                    // save or in ExecuteNonQuery leaves the transaction uncommitted.
                    tm.Commit();
                }
            }
        }

        /// <summary>
        /// Mirrors InsertObject step for step but calls UpdateLegalPerson with the same parameter
        /// set. Here OkvedName also falls back to an empty string when null.
        /// </summary>
        private void UpdateObject(LegalPersonEdit obj)
        {
            using (TransactionManager<SqlConnection, SqlTransaction> tm = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                LoadProperty(obj, LegalPersonEdit.RegAddressProperty, obj.RegAddress.Save());
                // As on insert, a shared address skips saving the postal child and sets the
                // property to null. After an update with IsSameAddress true, the object therefore
                // holds no postal address.
                LoadProperty(obj, LegalPersonEdit.PostAddressProperty, obj.IsSameAddress ? null : obj.PostAddress.Save());
                LoadProperty(obj, LegalPersonEdit.InnRegCertificateProperty, obj.InnRegCertificate.Save());

                using (SqlCommand cm = new SqlCommand("UpdateLegalPerson", tm.Connection))
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Transaction = tm.Transaction;
                    cm.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cm.Parameters.Add("@SUBJECT_ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
                    cm.Parameters.Add("@REG_ADDRESS_ID", SqlDbType.UniqueIdentifier).Value = obj.RegAddress.Id;
                    cm.Parameters.Add("@IS_SAME_ADDRESS", SqlDbType.Bit).Value = obj.IsSameAddress;
                    if (!obj.IsSameAddress) 
                        cm.Parameters.Add("@POST_ADDRESS_ID", SqlDbType.UniqueIdentifier).Value = obj.PostAddress.Id;
                    else
                        cm.Parameters.Add("@POST_ADDRESS_ID", SqlDbType.UniqueIdentifier).Value = DBNull.Value;
                    cm.Parameters.Add("@OGRN", SqlDbType.VarChar, 13).Value = obj.Ogrn;
                    cm.Parameters.Add("@PFR_NUMBER", SqlDbType.VarChar, 40).Value = obj.PfrNumber;
                    cm.Parameters.Add("@OKPO", SqlDbType.VarChar, 10).Value = obj.Okpo;
                    cm.Parameters.Add("@INDUSTRY_NAME", SqlDbType.VarChar, 255).Value = obj.IndustryName;
                    cm.Parameters.Add("@OKVED_CODE", SqlDbType.VarChar, 10).Value = obj.OkvedCode;
                    cm.Parameters.Add("@OKVED_NAME", SqlDbType.VarChar, 255).Value = obj.OkvedName ?? string.Empty;
                    cm.Parameters.Add("@PHONE", SqlDbType.VarChar, 200).Value = obj.Phone;
                    cm.Parameters.Add("@FAX", SqlDbType.VarChar, 200).Value = obj.Fax;
                    cm.Parameters.Add("@EMAIL", SqlDbType.VarChar, 100).Value = obj.Email;
                    cm.Parameters.Add("@LP_CATEGORY", SqlDbType.Int).Value = (int)obj.Category;
                    cm.Parameters.Add("@OCOGU", SqlDbType.VarChar, 50).Value = obj.Okogu;
                    cm.Parameters.Add("@OKATO", SqlDbType.VarChar, 50).Value = obj.Okato;
                    cm.Parameters.Add("@FSS_REG_NUMBER", SqlDbType.VarChar, 10).Value = obj.FssRegNumber;
                    cm.Parameters.Add("@FSS_ADD_CODE", SqlDbType.VarChar, 50).Value = obj.FssAddCode;
                    cm.Parameters.Add("@OKTMO", SqlDbType.VarChar, 50).Value = obj.Oktmo;
                    cm.Parameters.Add("@INN_REG_CERTIFICATE_ID", SqlDbType.UniqueIdentifier).Value =
                        obj.InnRegCertificate.Id;

                    // Для новых полей
                    cm.Parameters.Add("@OKFS_CODE", SqlDbType.VarChar, 10).Value = obj.OkfsCode ?? string.Empty;
                    cm.Parameters.Add("@OKFS_NAME", SqlDbType.VarChar, 255).Value = obj.OkfsName ?? string.Empty;
                    cm.Parameters.Add("@OKOPF_CODE", SqlDbType.VarChar, 10).Value = obj.OkopfCode ?? string.Empty;
                    cm.Parameters.Add("@OKOPF_NAME", SqlDbType.VarChar, 255).Value = obj.OkopfName ?? string.Empty;
                    cm.Parameters.Add("@BOOK_REG_NUM", SqlDbType.VarChar, 32).Value = obj.BookRegNumber ?? string.Empty;
                    cm.Parameters.Add("@BOOK_ORDER_NUM", SqlDbType.VarChar, 32).Value = obj.BookOrderNumber ?? string.Empty;

                    cm.ExecuteNonQuery();
                    // Commit runs only after the procedure does. As in InsertObject, an exception
                    // before this line leaves the changes uncommitted.
                    tm.Commit();
                }
            }
        }

        /// <summary>
        /// Builds a new legal person with its own Guid and three new children: an INN certificate
        /// and two addresses. Each child gets a fresh Guid after the data portal creates it. Both
        /// addresses are created even though only one is saved when IsSameAddress is set.
        /// </summary>
        [RunLocal()]
        public LegalPersonEdit Create()
        {
            LegalPersonEdit lp = new LegalPersonEdit();
            CertificateEdit sertEdit = DataPortal.Create<CertificateEdit>();
            //обработка для id
            sertEdit.Id = Guid.NewGuid();
            AddressEdit addrEdit = DataPortal.Create<AddressEdit>();
            //обработка для id
            addrEdit.Id = Guid.NewGuid();
            AddressEdit postEdit = DataPortal.Create<AddressEdit>();
            //обработка для id
            postEdit.Id = Guid.NewGuid();

            // LoadProperty sets values without running rules or marking the object dirty, so these
            // values form its starting state.
            LoadProperty(lp, LegalPersonEdit.IdProperty, Guid.NewGuid());
            LoadProperty(lp, LegalPersonEdit.InnRegCertificateProperty, sertEdit);
            LoadProperty(lp, LegalPersonEdit.RegAddressProperty, addrEdit);
            LoadProperty(lp, LegalPersonEdit.PostAddressProperty, postEdit);
            return lp;
        }

        /// <summary>
        /// Does the same setup as the parameterless Create, then copies the INN and the
        /// classification codes and names from the given object. Other fields are not copied,
        /// including the id, the children, and the address and contact data.
        /// </summary>
        [RunLocal()]
        public LegalPersonEdit Create(LegalPersonEdit obj)
        {
            LegalPersonEdit lp = new LegalPersonEdit();
            CertificateEdit sertEdit = DataPortal.Create<CertificateEdit>();
            //обработка для id
            sertEdit.Id = Guid.NewGuid();
            AddressEdit addrEdit = DataPortal.Create<AddressEdit>();
            //обработка для id
            addrEdit.Id = Guid.NewGuid();
            AddressEdit postEdit = DataPortal.Create<AddressEdit>();
            //обработка для id
            postEdit.Id = Guid.NewGuid();

            LoadProperty(lp, LegalPersonEdit.IdProperty, Guid.NewGuid());
            LoadProperty(lp, LegalPersonEdit.InnRegCertificateProperty, sertEdit);
            LoadProperty(lp, LegalPersonEdit.RegAddressProperty, addrEdit);
            LoadProperty(lp, LegalPersonEdit.PostAddressProperty, postEdit);

            // These values go through the public setters rather than LoadProperty, so they run the
            // object's rules and mark it dirty.
            lp.Inn = obj.Inn;
            lp.Okpo = obj.Okpo;
            lp.IndustryName = obj.IndustryName;
            lp.Okogu = obj.Okogu;
            lp.OkvedName = obj.OkvedName;
            lp.OkvedCode = obj.OkvedCode;

            // добавление реквизитов
            lp.OkfsName = obj.OkfsName;
            lp.OkfsCode = obj.OkfsCode;
            lp.OkopfCode = obj.OkopfCode;
            lp.OkopfName = obj.OkopfName;
           
            return lp;
        }

        /// <summary>
        /// When no record matches the subject id, this returns the empty LegalPersonEdit built with
        /// new, which has no ids or children.
        /// </summary>
        [RunLocal()]
        public LegalPersonEdit Fetch(LegalPersonBySubjectID criteria)
        {
            B2NLegalPerson lp;
            LegalPersonEdit lpEdit = new LegalPersonEdit();
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The related subject, addresses and certificate are loaded eagerly with Include
                // because Fetch(dto) reads them after this using block has released the context.
                lp = ctx.DbContext.B2NLegalPerson.Include(item => item.B2NSubject.B2NTaxPayer).Include(item => item.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(item => item.B2NAddress_PostAddressId).Include(item => item.B2NAddress_RegAddressId)
                    .Include(item => item.B2NCertificate).FirstOrDefault(item => item.B2NSubject.Id == criteria.SubjectID);
            }
            if (lp != null)
            {
                lpEdit = Fetch(lp);
                MarkOld(lpEdit);
            }
            return lpEdit;
        }

        /// <summary>
        /// Maps one database row, with its loaded subject and related rows, into a LegalPersonEdit.
        /// It uses LoadProperty so no rules run during loading. Full name, short name, INN and KPP
        /// come from the subject row rather than the legal person row.
        /// </summary>
        [RunLocal()]
        public LegalPersonEdit Fetch(B2NLegalPerson dto)
        {
            var obj = new LegalPersonEdit();

            LoadProperty(obj, LegalPersonEdit.IdProperty, dto.Id);
            LoadProperty(obj, LegalPersonEdit.EmailProperty, dto.Email);
            LoadProperty(obj, LegalPersonEdit.FaxProperty, dto.Fax);
            LoadProperty(obj, LegalPersonEdit.FssAddCodeProperty, dto.FssAddCode);
            LoadProperty(obj, LegalPersonEdit.FssRegNumberProperty, dto.FssRegNumber);
            LoadProperty(obj, LegalPersonEdit.FullNameProperty, dto.B2NSubject.FullName);
            LoadProperty(obj, LegalPersonEdit.IndustryNameProperty, dto.IndustryName);
            LoadProperty(obj, LegalPersonEdit.InnProperty, dto.B2NSubject.Inn);
            LoadProperty(obj, LegalPersonEdit.IsSameAddressProperty, dto.IsSameAddress);
            LoadProperty(obj, LegalPersonEdit.KppProperty, dto.B2NSubject.Kpp);
            LoadProperty(obj, LegalPersonEdit.OgrnProperty, dto.Ogrn);
            LoadProperty(obj, LegalPersonEdit.OkatoProperty, dto.Okato);
            // The stored column is named Ocogu while the object property is Okogu. The procedures
            // use the same pairing as @OCOGU.
            LoadProperty(obj, LegalPersonEdit.OkoguProperty, dto.Ocogu);
            LoadProperty(obj, LegalPersonEdit.OkpoProperty, dto.Okpo);
            LoadProperty(obj, LegalPersonEdit.OktmoProperty, dto.Oktmo);
            LoadProperty(obj, LegalPersonEdit.PfrNumberProperty, dto.PfrNumber);
            LoadProperty(obj, LegalPersonEdit.PhoneProperty, dto.Phone);
            LoadProperty(obj, LegalPersonEdit.ShortNameProperty, dto.B2NSubject.ShortName);
            LoadProperty(obj, LegalPersonEdit.SubjectIdProperty, dto.SubjectId);
            LoadProperty(obj, LegalPersonEdit.OkvedCodeProperty, dto.OkvedCode);
            LoadProperty(obj, LegalPersonEdit.OkvedNameProperty, dto.OkvedName);

            LoadProperty(obj, LegalPersonEdit.OkfsCodeProperty, dto.OkfsCode);
            LoadProperty(obj, LegalPersonEdit.OkfsNameProperty, dto.OkfsName);
            LoadProperty(obj, LegalPersonEdit.OkopfNameProperty, dto.OkopfName);
            LoadProperty(obj, LegalPersonEdit.OkopfCodeProperty, dto.OkopfCode);

            // The stored integer is cast straight to LegalPersonCategory, the reverse of the cast
            // used on save.
            LoadProperty(obj, LegalPersonEdit.CategoryProperty, (LegalPersonCategory)dto.LpCategory);

            LoadProperty(obj, LegalPersonEdit.BookRegNumberProperty, dto.BookRegNum);
            LoadProperty(obj, LegalPersonEdit.BookOrderNumberProperty, dto.BookOrderNum);

            // Each child is fetched through the data portal only when its navigation row is
            // present. Otherwise that property keeps whatever the new object started with.
            if (dto.B2NAddress_PostAddressId != null)
                LoadProperty(obj, LegalPersonEdit.PostAddressProperty, DataPortal.Fetch<AddressEdit>(dto.B2NAddress_PostAddressId));
            if (dto.B2NAddress_RegAddressId != null)
                LoadProperty(obj, LegalPersonEdit.RegAddressProperty, DataPortal.Fetch<AddressEdit>(dto.B2NAddress_RegAddressId));
            if (dto.B2NCertificate != null)
                LoadProperty(obj, LegalPersonEdit.InnRegCertificateProperty, DataPortal.Fetch<CertificateEdit>(dto.B2NCertificate));

            // MarkOld flags the result as an existing, unchanged record. Saving it without edits
            // does nothing, and saving after edits takes the update path.
            MarkOld(obj);
            return obj;
        }
    }
}
