/*
 * Saves and loads a warrant subject record through CSLA's object-factory pattern over an Entity
 * Framework 6 context. Update routes the business object by its state flags: a deleted object that
 * is already persisted goes to Delete, a new one to InsertObject, and a dirty one to UpdateObject;
 * in any other state it is returned unchanged. Insert and update first save the child address and
 * certificate, then load the saved children back into the parent. Fetch rebuilds the object from
 * its row and fetches the address and certificate through the data portal by the stored foreign
 * keys.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Core;
using DrasaVex.Domain;
using System.Xml.Linq;
using DrasaVex.Domain.Address;
using System.Collections.Generic;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Edit
{
    /// <summary>
    /// Фабрика доверенного лица
    /// </summary>
    public class WarrantSubjectEditFactory : ObjectFactory
    {
        #region Edit
        /// <summary>
        /// RunLocal makes the CSLA data portal run this method where it is called, rather than
        /// sending it to a remote application server.
        /// </summary>
        [RunLocal]
        public WarrantSubjectEdit Update(WarrantSubjectEdit obj)
        {
            // A deleted object that was never persisted has no row, so nothing is done for it. A
            // persisted one is deleted and then marked new, because its row is gone and a later
            // save would need an insert.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks turns off authorization and rule checks while the
                    // factory reads and writes the object's properties. Disposing the using block
                    // turns them back on.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj);
                    }
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // MarkOld clears the new and dirty flags, so a later Update of the same instance
                // takes the update branch instead of inserting a second row.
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
            // The same instance is returned with its flags adjusted, which is what CSLA expects
            // from an object-factory Update.
            return obj;
        }

        /// <summary>
        /// Обновление инстанса класса доверенного лица
        /// </summary>
        /// <param name="obj">инстанс доверенного лица</param>
        private void UpdateObject(WarrantSubjectEdit obj)
        {
            // DbContextManager keeps contexts by name with a reference count. A context already
            // open under this name is reused, and it is disposed only when the outermost manager
            // is disposed.
            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Update Adress
                LoadProperty(obj, WarrantSubjectEdit.AddressProperty, obj.Address?.Save());
                // Update Certificate Passport
                LoadProperty(obj, WarrantSubjectEdit.CertificateProperty, obj.Certificate?.Save());
                // Update Principal
                var wrntSubject = dbCtx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == obj.Id);
                // When no row has this id, nothing is written and no error is raised. Update still
                // marks the object old afterwards.
                if (wrntSubject != null)
                {
                    wrntSubject.Addressid = obj.AddressId;
                    wrntSubject.Birthdate = obj.BirthDate;
                    wrntSubject.Citizenshipid = obj.CitizenshipId;
                    wrntSubject.Fullname = obj.FullName;
                    wrntSubject.Inn = obj.Inn;
                    wrntSubject.Kpp = obj.Kpp;
                    wrntSubject.Leaderinn = obj.LeaderInn;
                    wrntSubject.Leadername = obj.LeaderName;
                    wrntSubject.Leaderpatronymic = obj.LeaderPatronymic;
                    wrntSubject.Leaderpost = obj.LeaderPost;
                    wrntSubject.Leadersurname = obj.LeaderSurname;
                    wrntSubject.Surname = obj.Surname;
                    wrntSubject.Name = obj.Name;
                    wrntSubject.Ogrn = obj.Ogrn;
                    wrntSubject.Passportid = obj.PassportId;
                    wrntSubject.Patronymic = obj.Patronymic;
                    // SaveChanges runs only when the row was found, and it writes all the copied
                    // columns in one call.
                    dbCtx.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Удаление доверенного лица
        /// </summary>
        /// <param name="obj">объект доверенного лица</param>
        private void Delete(WarrantSubjectEdit obj)
        {
            // Removals are only staged on the context until the single SaveChanges at the end. If
            // a lookup throws before that, nothing is deleted.
            using (var dbCtx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                #region B2NWrntSubject

                // This lookup matches on the subject id. Any null checks guard
                // against rows that are already gone.
                var wrntSubject = dbCtx.DbContext.B2NWrntSubject.FirstOrDefault(w => w.Id == obj.Id);
                if (wrntSubject != null)
                    dbCtx.DbContext.B2NWrntSubject.Remove(wrntSubject);

                #endregion

                #region B2NCertificate

                // The certificate row is matched by the subject's PassportId. When no certificate
                // row has that id, this removal is skipped.
                var certificate = dbCtx.DbContext.B2NCertificate.FirstOrDefault(f => f.Id == obj.PassportId);
                if (certificate != null)
                    dbCtx.DbContext.B2NCertificate.Remove(certificate);

                #endregion

                #region B2NPrincipal

                var principal = dbCtx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == obj.Id);
                if (principal != null)
                    dbCtx.DbContext.B2NWrntSubject.Remove(principal);

                #endregion

                // сохранить изменения в базе данных
                dbCtx.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Добавление инстанса класса доверенного лица
        /// </summary>
        /// <param name="obj">инстанс доверенного лица</param>
        private void InsertObject(WarrantSubjectEdit obj)
        {
            // The children are saved here without null checks, so Address and Certificate must
            // both be set before an object is inserted.
            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Create Adress
                LoadProperty(obj, WarrantSubjectEdit.AddressProperty, obj.Address.Save());
                // Create Certificate Passport
                LoadProperty(obj, WarrantSubjectEdit.CertificateProperty, obj.Certificate.Save());
                // A client-assigned id is kept, and a new Guid is generated only when the id is
                // Guid.Empty. Addressid and Passportid take the ids of the children saved just
                // above, which links the row to them. After SaveChanges, the id is copied back to
                // obj.
                var wrntSubject = new DrasaVex.Server.Factory.Main.PgSqlServer.B2NWrntSubject
                {
                    Id = obj.Id == Guid.Empty ? Guid.NewGuid() : obj.Id,
                    Persontype = obj.PersonType,
                    Addressid = obj.Address.Id,
                    Birthdate = obj.BirthDate,
                    Citizenshipid = obj.CitizenshipId,
                    Fullname = obj.FullName,
                    Inn = obj.Inn,
                    Kpp = obj.Kpp,
                    Leaderinn = obj.LeaderInn,
                    Leadername = obj.LeaderName,
                    Leaderpatronymic = obj.LeaderPatronymic,
                    Leaderpost = obj.LeaderPost,
                    Leadersurname = obj.LeaderSurname,
                    Surname = obj.Surname,
                    Name = obj.Name,
                    Ogrn = obj.Ogrn,
                    Passportid = obj.Certificate.Id,
                    Patronymic = obj.Patronymic,
                };
                // Добавим принципала в DbSet=Principal
                dbCtx.DbContext.B2NWrntSubject.Add(wrntSubject);
                // сохранить изменения в базе данных
                dbCtx.DbContext.SaveChanges();
                // получим id принципала
                obj.Id = wrntSubject.Id;
            }
        }

        /// <summary>
        /// Получение доверенного лица
        /// </summary>
        /// <param name="id">id доверенного лица</param>
        /// <returns>инстанс доверенного лица</returns>
        public WarrantSubjectEdit Fetch(Guid id)
        {
            // An object is always returned. When no row matches, it keeps its default property
            // values but is still marked old.
            WarrantSubjectEdit obj = new WarrantSubjectEdit();
            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var wrantSubject = dbCtx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == id);
                if (wrantSubject != null)
                {
                    LoadProperty(obj, WarrantSubjectEdit.IdProperty, wrantSubject.Id);
                    LoadProperty(obj, WarrantSubjectEdit.PersonTypeProperty, wrantSubject.Persontype);
                    LoadProperty(obj, WarrantSubjectEdit.AddressIdProperty, wrantSubject.Addressid);
                    // A child is fetched through the data portal only when its foreign key has a
                    // value. A null key leaves the child property null, and UpdateObject's
                    // null-conditional Save accepts that.
                    LoadProperty(obj, WarrantSubjectEdit.AddressProperty, wrantSubject.Addressid.HasValue ? DataPortal.Fetch<AddressEdit>(wrantSubject.Addressid) : null);
                    LoadProperty(obj, WarrantSubjectEdit.BirthDateProperty, wrantSubject.Birthdate);
                    LoadProperty(obj, WarrantSubjectEdit.CitizenshipIdProperty, wrantSubject.Citizenshipid);
                    LoadProperty(obj, WarrantSubjectEdit.FullNameProperty, wrantSubject.Fullname);
                    LoadProperty(obj, WarrantSubjectEdit.InnProperty, wrantSubject.Inn);
                    LoadProperty(obj, WarrantSubjectEdit.KppProperty, wrantSubject.Kpp);
                    LoadProperty(obj, WarrantSubjectEdit.LeaderInnProperty, wrantSubject.Leaderinn);
                    LoadProperty(obj, WarrantSubjectEdit.LeaderNameProperty, wrantSubject.Leadername);
                    LoadProperty(obj, WarrantSubjectEdit.LeaderPatronymicProperty, wrantSubject.Leaderpatronymic);
                    LoadProperty(obj, WarrantSubjectEdit.LeaderPostProperty, wrantSubject.Leaderpost);
                    LoadProperty(obj, WarrantSubjectEdit.LeaderSurnameProperty, wrantSubject.Leadersurname);
                    LoadProperty(obj, WarrantSubjectEdit.SurnameProperty, wrantSubject.Surname);
                    LoadProperty(obj, WarrantSubjectEdit.NameProperty, wrantSubject.Name);
                    LoadProperty(obj, WarrantSubjectEdit.OgrnProperty, wrantSubject.Ogrn);
                    LoadProperty(obj, WarrantSubjectEdit.PassportIdProperty, wrantSubject.Passportid);
                    LoadProperty(obj, WarrantSubjectEdit.CertificateProperty, wrantSubject.Passportid.HasValue ? DataPortal.Fetch<CertificateEdit>(wrantSubject.Passportid) : null);
                    LoadProperty(obj, WarrantSubjectEdit.PatronymicProperty, wrantSubject.Patronymic);
                }
                // Marking the loaded object old makes a later save take the update branch rather
                // than the insert branch.
                MarkOld(obj);
            }
            return obj;
        }
        #endregion
    }
}
