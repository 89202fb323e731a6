/*
 * Maps a private person business object to and from B2NPrivatePerson rows through an Entity
 * Framework context obtained by the name B2PgDbContext. Update picks insert, update or delete from
 * the object's CSLA state flags and then resets those flags. Insert and update first write the
 * subject record through SubjectEditFactory and save the address and identity-card children, so
 * that their Ids can be copied onto the person row. Fetch loads a row with its subject, address
 * and certificate eagerly and builds the child objects from those entities through the data
 * portal. Writes are committed only by the outermost holder of the shared context.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.PrivatePerson.Edit
{
    using System;
    using System.Data.Entity;
    using System.Linq;
    using Csla;
    using Csla.Server;
    using Csla.Data.EF6;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.PrivatePerson;
    using DrasaVex.Domain.PrivatePerson.Criteria;
    using DrasaVex.Domain.PrivatePerson.Edit;
    using DrasaVex.Domain.Address.Edit;
    using DrasaVex.Domain.Certificate.Edit;
    using DrasaVex.Server.Factory.Main.PgSql.Address.Edit;
    using DrasaVex.Server.Factory.Main.PgSql.Certificate.Edit;
    using DrasaVex.Server.Factory.Main.PgSql.Subject.Edit;
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using Address = DrasaVex.Domain.Address;
    using Certificate = DrasaVex.Domain.Certificate;

    public partial class PrivatePersonEditFactory : ObjectFactory
    {
        // A new, empty private person (DataPortal.Create without criteria).
        [RunLocal]
        public PrivatePersonEdit Create()
        {
            return new PrivatePersonEdit();
        }

        /// <summary>
        /// Chooses one action from the flags. A deleted object that is already stored has its row
        /// removed and is marked new; a deleted object that was never stored causes nothing. A new
        /// object is inserted, a dirty one is updated, and an unchanged stored object comes back
        /// untouched. The same instance is returned in every case.
        /// </summary>
        [RunLocal]
        public PrivatePersonEdit Update(PrivatePersonEdit obj)
        {
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // Only the Id is read here, and the row is removed by that key.
                    using (BypassPropertyChecks(obj))
                        Delete(obj.Id);

                    // After removal the object counts as new, so saving the same instance again
                    // would insert it rather than update a row that is gone.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                // InsertObject assigns Id and SubjectId, so the property setters run here without
                // business rules or authorization checks.
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }

                // MarkOld clears the new and dirty flags, so the next Update on this instance
                // takes the update branch.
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

            return obj;
        }

        /// <summary>
        /// Writes the current values onto the existing row found by Id. If no row has that Id, the
        /// subject and the children are still saved, but the person row is left alone and nothing
        /// reports the miss.
        /// </summary>
        private void UpdateObject(PrivatePersonEdit obj)
        {
            // Nested GetManager calls with the same name reuse one context and raise RefCount, so
            // this work can be committed together with work done higher up the call chain.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The subject record is written first, keyed by SubjectId.
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj, SubjectType.PrivatePerson);
                if (obj.Address != null)
                {
                    // In CSLA, Save returns a new instance, so the result must replace the child;
                    // its Id is read from that result below.
                    obj.Address = obj.Address.Save();
                }

                if (obj.IdentityCard != null)
                {
                    obj.IdentityCard = obj.IdentityCard.Save();
                }

                var data = ctx.DbContext.B2NPrivatePerson.FirstOrDefault(f => f.Id == obj.Id);
                if (data != null)
                {
                    data.FirstName = obj.FirstName;
                    data.PatrName = obj.PatrName;
                    data.LastName = obj.LastName;
                    data.SubjectId = obj.SubjectId;
                    data.Gender = obj.Gender;
                    data.BirthDate = obj.BirthDate;
                    data.BirthPlace = obj.BirthPlace;
                    data.CitizenshipId = obj.CitizenshipId;

                    // A null child leaves the stored foreign key as it was rather than clearing
                    // it.
                    if (obj.IdentityCard != null)
                    {
                        data.IdentityCardId = obj.IdentityCard.Id;
                    }
                    if (obj.Address != null)
                    {
                        data.HomeAdressId = obj.Address.Id;
                    }
                    data.HomePhone = obj.HomePhone;
                    data.WorkPhone = obj.WorkPhone;
                    data.ForeignAddress = obj.ForeignAddress;
                    data.Snils = obj.Snils;
                }

                if (ctx.RefCount == 1) // Сохраняем, только если это последний вызов в цепочке совместно используемых контекстов
                {
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Creates the subject, then the children, then the person row, all under the shared
        /// context.
        /// </summary>
        private void InsertObject(PrivatePersonEdit obj)
        {
            // Missing keys are generated before anything is written: CreateSubject needs
            // SubjectId, and Id becomes the row key. An object that arrives with Id already set
            // keeps it, for example when a caller assigns its own Guid.
            if (obj.SubjectId == Guid.Empty)
            {
                obj.SubjectId = Guid.NewGuid();
            }
            if (obj.Id == Guid.Empty)
            {
                obj.Id = Guid.NewGuid();
            }

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj, SubjectType.PrivatePerson);
                if (obj.Address != null)
                {
                    obj.Address = obj.Address.Save();
                }

                if (obj.IdentityCard!= null)
                {
                    obj.IdentityCard = obj.IdentityCard.Save();
                }

                // Unlike the update path, a null child leaves IdentityCardId and HomeAdressId
                // unset on the new row.
                var data = new B2NPrivatePerson();
                data.Id = obj.Id;
                data.FirstName = obj.FirstName;
                data.PatrName = obj.PatrName;
                data.LastName = obj.LastName;
                data.SubjectId = obj.SubjectId;
                data.Gender = obj.Gender;
                data.BirthDate = obj.BirthDate;
                data.BirthPlace = obj.BirthPlace;
                data.CitizenshipId = obj.CitizenshipId;
                if (obj.IdentityCard != null)
                {
                    data.IdentityCardId = obj.IdentityCard.Id;
                }
                if (obj.Address != null)
                {
                    data.HomeAdressId = obj.Address.Id;
                }
                data.HomePhone = obj.HomePhone;
                data.WorkPhone = obj.WorkPhone;
                data.ForeignAddress = obj.ForeignAddress;
                data.Snils = obj.Snils;
                // Add only stages the row; it reaches the database at SaveChanges, either here or
                // in an outer manager.
                ctx.DbContext.B2NPrivatePerson.Add(data);
                if (ctx.RefCount == 1) // Сохраняем, только если это последний вызов в цепочке совместно используемых контекстов
                {
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Looks the person up by subject instead of by its own Id. The entity is handed to the
        /// entity overload, which returns null when no row matches.
        /// </summary>
        [RunLocal]
        public PrivatePersonEdit Fetch(PrivatePersonBySubjectID criteria)
        {
            DrasaVex.Server.Factory.Main.PgSqlServer.B2NPrivatePerson data;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The Include calls load the subject, address and certificate with the person, so
                // the mapping can read them after the context is disposed.
                data =
                    ctx.DbContext.B2NPrivatePerson
                        .Include(p => p.B2NSubject)
                        .Include(p => p.B2NAddress)
                        .Include(p => p.B2NCertificate)
                        .FirstOrDefault(p => p.SubjectId == criteria.SubjectID);
            }

            return Fetch(data);
        }

        /// <summary>
        /// Looks the person up by primary key and returns null when no row has this id.
        /// </summary>
        [RunLocal]
        public PrivatePersonEdit Fetch(Guid id)
        {
            PrivatePersonEdit result = null;
            DrasaVex.Server.Factory.Main.PgSqlServer.B2NPrivatePerson data;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                data =
                   ctx.DbContext.B2NPrivatePerson
                       .Include(p => p.B2NSubject)
                       .Include(p => p.B2NAddress)
                       .Include(p => p.B2NCertificate)
                       .FirstOrDefault(p => p.Id == id);
            }

            if (data != null)
            {
                result = new PrivatePersonEdit();
                LoadProperty(result, PrivatePersonEdit.IdProperty, data.Id);
                LoadProperty(result, PrivatePersonEdit.BirthDateProperty, data.BirthDate);
                LoadProperty(result, PrivatePersonEdit.BirthPlaceProperty, data.BirthPlace);
                LoadProperty(result, PrivatePersonEdit.CitizenshipIdProperty, data.CitizenshipId);
                LoadProperty(result, PrivatePersonEdit.FirstNameProperty, data.FirstName);
                LoadProperty(result, PrivatePersonEdit.ForeignAddressProperty, data.ForeignAddress);
                LoadProperty(result, PrivatePersonEdit.GenderProperty, (byte)data.Gender);
                LoadProperty(result, PrivatePersonEdit.HomePhoneProperty, data.HomePhone);
                // Needs the included subject entity, because Inn and SubjectId are read from it
                // rather than from the person row.
                LoadProperty(result, PrivatePersonEdit.InnProperty, data.B2NSubject.Inn);
                LoadProperty(result, PrivatePersonEdit.LastNameProperty, data.LastName);
                LoadProperty(result, PrivatePersonEdit.PatrNameProperty, data.PatrName);
                LoadProperty(result, PrivatePersonEdit.SubjectIdProperty, data.B2NSubject.Id);
                LoadProperty(result, PrivatePersonEdit.WorkPhoneProperty, data.WorkPhone);
                LoadProperty(result, PrivatePersonEdit.SnilsProperty, data.Snils);

                // The eagerly loaded entities are passed as fetch criteria to the child factories,
                // which build the address and certificate objects from them.
                var address = DataPortal.Fetch<AddressEdit>(data.B2NAddress);
                LoadProperty(result, PrivatePersonEdit.AddressProperty, address);

                var card = DataPortal.Fetch<CertificateEdit>(data.B2NCertificate);
                LoadProperty(result, PrivatePersonEdit.IdentityCardProperty, card);
            }

            // MarkOld runs only when a row was found; otherwise the result is null.
            if (result != null) MarkOld(result);
            return result;
        }

        /// <summary>
        /// Builds the object from an entity already loaded with its subject, address and
        /// certificate, and a null entity gives null. The mapping mirrors the one in Fetch(Guid),
        /// so any new column has to be added to both.
        /// </summary>
        [RunLocal]
        public PrivatePersonEdit Fetch(DrasaVex.Server.Factory.Main.PgSqlServer.B2NPrivatePerson dto)
        {
            PrivatePersonEdit result = null;
            if (dto != null)
            {
                result = new PrivatePersonEdit();
                LoadProperty(result, PrivatePersonEdit.IdProperty, dto.Id);
                LoadProperty(result, PrivatePersonEdit.BirthDateProperty, dto.BirthDate);
                LoadProperty(result, PrivatePersonEdit.BirthPlaceProperty, dto.BirthPlace);
                LoadProperty(result, PrivatePersonEdit.CitizenshipIdProperty, dto.CitizenshipId);
                LoadProperty(result, PrivatePersonEdit.FirstNameProperty, dto.FirstName);
                LoadProperty(result, PrivatePersonEdit.ForeignAddressProperty, dto.ForeignAddress);
                LoadProperty(result, PrivatePersonEdit.GenderProperty, (byte)dto.Gender);
                LoadProperty(result, PrivatePersonEdit.HomePhoneProperty, dto.HomePhone);
                LoadProperty(result, PrivatePersonEdit.InnProperty, dto.B2NSubject.Inn);
                LoadProperty(result, PrivatePersonEdit.LastNameProperty, dto.LastName);
                LoadProperty(result, PrivatePersonEdit.PatrNameProperty, dto.PatrName);
                LoadProperty(result, PrivatePersonEdit.SubjectIdProperty, dto.B2NSubject.Id);
                LoadProperty(result, PrivatePersonEdit.WorkPhoneProperty, dto.WorkPhone);
                LoadProperty(result, PrivatePersonEdit.SnilsProperty, dto.Snils);

                var address = DataPortal.Fetch<AddressEdit>(dto.B2NAddress);
                LoadProperty(result, PrivatePersonEdit.AddressProperty, address);

                var card = DataPortal.Fetch<CertificateEdit>(dto.B2NCertificate);
                LoadProperty(result, PrivatePersonEdit.IdentityCardProperty, card);
            }

            // Fetched objects are marked old so that a later save updates the row instead of
            // inserting it.
            if (result != null) MarkOld(result);
            return result;
        }

        /// <summary>Removes the B2NPrivatePerson row (saved now unless an outer context manager saves it).</summary>
        private void Delete(Guid id)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Find checks the entities the context already tracks before it queries, so a row
                // added earlier in the same shared context is found too.
                var row = ctx.DbContext.B2NPrivatePerson.Find(id);
                if (row != null)
                {
                    ctx.DbContext.B2NPrivatePerson.Remove(row);
                    // A missing id is a no-op and triggers no save.
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }
        }
    }
}
