/*
 * Saves and loads one warrant subject row together with the address and certificate objects it
 * points at. Update follows the same state branches as the single-place factory: it calls Delete,
 * InsertObject or UpdateObject, then resets the new/old flag. Insert and update first save the
 * child address and certificate through their own Save calls and load the returned objects back,
 * so the subject row can store their ids. Fetch works the other way, reading the row and fetching
 * the linked address and certificate through the data portal when their ids are set.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.Warrant.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Edit
{
    public class WarrantSubjectEditFactory : ObjectFactory
    {
        /// <summary>
        /// The branches are: deleted and stored rows are removed, then the object is marked new;
        /// deleted and new does nothing; new is inserted, then marked old; old and dirty is
        /// rewritten, then marked old; old and clean is returned untouched.
        /// </summary>
        [RunLocal]
        public WarrantSubjectEdit Update(WarrantSubjectEdit obj)
        {
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {

                        Delete(obj);
                    }

                    // MarkNew lets the object be inserted again on a later save.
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


                    // MarkOld runs only after InsertObject returns, so a thrown save leaves the
                    // object new.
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
                        // The object is marked old only after the rewrite returns without an
                        // exception.
                        MarkOld(obj);
                    }
                }

            }
            return obj;
        }

        /// <summary>
        /// Rewrites the stored subject fields from obj with one SaveChanges; no explicit
        /// transaction wraps the child saves together with this write.
        /// </summary>
        private void UpdateObject(WarrantSubjectEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Save on a CSLA object returns the saved instance, which is loaded back so that
                // obj holds the updated child. Because of ?., a null child stays null and nothing
                // is saved for it.
                LoadProperty(obj, WarrantSubjectEdit.AddressProperty, obj.Address?.Save());
                LoadProperty(obj, WarrantSubjectEdit.CertificateProperty, obj.Certificate?.Save());
                // The children are saved before this lookup, so they are written even when no
                // subject row matches.
                var data = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == obj.Id);
                if (data != null)
                {
                    // PersonType is not copied here, so the stored value stays as the insert wrote
                    // it.
                    data.AddressId = obj.AddressId;
                    data.BirthDate = obj.BirthDate;
                    data.CitizenshipId = obj.CitizenshipId;
                    data.FullName = obj.FullName;
                    data.Inn = obj.Inn;
                    data.Kpp = obj.Kpp;
                    data.LeaderInn = obj.LeaderInn;
                    data.LeaderName = obj.LeaderName;
                    data.LeaderPatronymic = obj.LeaderPatronymic;
                    data.LeaderPost = obj.LeaderPost;
                    data.LeaderSurname = obj.LeaderSurname;
                    data.Surname = obj.Surname;
                    data.Name = obj.Name;
                    data.Ogrn = obj.Ogrn;
                    data.PassportId = obj.PassportId;
                    data.Patronymic = obj.Patronymic;
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes the subject row and the certificate row whose id equals PassportId, all sent by
        /// one SaveChanges. A row that is not found is skipped, and the address row is not touched.
        /// </summary>
        private void Delete(WarrantSubjectEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // This finds the subject row by its own id.
                var data = ctx.DbContext.B2NWrntSubject.FirstOrDefault(w => w.Id == obj.Id);
                if (data != null)
                    ctx.DbContext.B2NWrntSubject.Remove(data);
                // The certificate is matched through PassportId, which InsertObject fills from the
                // saved certificate's Id.
                var data2 = ctx.DbContext.B2NCertificate.FirstOrDefault(f => f.Id == obj.PassportId);
                if (data2 != null)
                    ctx.DbContext.B2NCertificate.Remove(data2);
                var data3 = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == obj.Id);
                if (data3 != null)
                    ctx.DbContext.B2NWrntSubject.Remove(data3);

                // All queued removals are sent together by this one save.
                ctx.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Both Address and Certificate must be set, because they are saved with no null check
        /// before the subject row is built.
        /// </summary>
        private void InsertObject(WarrantSubjectEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                LoadProperty(obj, WarrantSubjectEdit.AddressProperty, obj.Address.Save());

                LoadProperty(obj, WarrantSubjectEdit.CertificateProperty, obj.Certificate.Save());

                var data = new B2NWrntSubject
                {
                    Id = obj.Id == Guid.Empty ? Guid.NewGuid() : obj.Id,
                    PersonType = obj.PersonType,
                    AddressId = obj.Address.Id,
                    BirthDate = obj.BirthDate,
                    CitizenshipId = obj.CitizenshipId,
                    FullName = obj.FullName,
                    Inn = obj.Inn,
                    Kpp = obj.Kpp,
                    LeaderInn = obj.LeaderInn,
                    LeaderName = obj.LeaderName,
                    LeaderPatronymic = obj.LeaderPatronymic,
                    LeaderPost = obj.LeaderPost,
                    LeaderSurname = obj.LeaderSurname,
                    Surname = obj.Surname,
                    Name = obj.Name,
                    Ogrn = obj.Ogrn,
                    PassportId = obj.Certificate.Id,
                    Patronymic = obj.Patronymic
                };
                ctx.DbContext.B2NWrntSubject.Add(data);
                ctx.DbContext.SaveChanges();
                // The key is copied back only after SaveChanges has succeeded.
                obj.Id = data.Id;
            }
        }

        /// <summary>
        /// Always returns a new object. When no row matches id, its properties stay at their
        /// defaults and it is still marked old.
        /// </summary>
        public WarrantSubjectEdit Fetch(Guid id)
        {
            var retVal = new WarrantSubjectEdit();

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var data = ctx.DbContext.B2NWrntSubject.FirstOrDefault(f => f.Id == id);
                if (data != null)
                {
                    // LoadProperty fills each field without running business rules or
                    // authorization checks.
                    LoadProperty(retVal, WarrantSubjectEdit.IdProperty, data.Id);
                    LoadProperty(retVal, WarrantSubjectEdit.PersonTypeProperty, data.PersonType);
                    LoadProperty(retVal, WarrantSubjectEdit.AddressIdProperty, data.AddressId);
                    // The address object is fetched through the data portal only when AddressId
                    // has a value; otherwise Address is null.
                    LoadProperty(retVal, WarrantSubjectEdit.AddressProperty, data.AddressId.HasValue ? DataPortal.Fetch<AddressEdit>(data.AddressId) : null);
                    LoadProperty(retVal, WarrantSubjectEdit.BirthDateProperty, data.BirthDate);
                    LoadProperty(retVal, WarrantSubjectEdit.CitizenshipIdProperty, data.CitizenshipId);
                    LoadProperty(retVal, WarrantSubjectEdit.FullNameProperty, data.FullName);
                    LoadProperty(retVal, WarrantSubjectEdit.InnProperty, data.Inn);
                    LoadProperty(retVal, WarrantSubjectEdit.KppProperty, data.Kpp);
                    LoadProperty(retVal, WarrantSubjectEdit.LeaderInnProperty, data.LeaderInn);
                    LoadProperty(retVal, WarrantSubjectEdit.LeaderNameProperty, data.LeaderName);
                    LoadProperty(retVal, WarrantSubjectEdit.LeaderPatronymicProperty, data.LeaderPatronymic);
                    LoadProperty(retVal, WarrantSubjectEdit.LeaderPostProperty, data.LeaderPost);
                    LoadProperty(retVal, WarrantSubjectEdit.LeaderSurnameProperty, data.LeaderSurname);
                    LoadProperty(retVal, WarrantSubjectEdit.SurnameProperty, data.Surname);
                    LoadProperty(retVal, WarrantSubjectEdit.NameProperty, data.Name);
                    LoadProperty(retVal, WarrantSubjectEdit.OgrnProperty, data.Ogrn);
                    LoadProperty(retVal, WarrantSubjectEdit.PassportIdProperty, data.PassportId);
                    // The certificate is handled the same way, keyed by PassportId, and is null
                    // when that id is null.
                    LoadProperty(retVal, WarrantSubjectEdit.CertificateProperty, data.PassportId.HasValue ? DataPortal.Fetch<CertificateEdit>(data.PassportId) : null);
                    LoadProperty(retVal, WarrantSubjectEdit.PatronymicProperty, data.Patronymic);
                }
                // Marking old after loading makes the filled object start clean, so a later save
                // takes the update branch.
                MarkOld(retVal);
            }
            return retVal;
        }
    }
}
