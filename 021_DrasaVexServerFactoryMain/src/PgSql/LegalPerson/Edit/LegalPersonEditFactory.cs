/*
 * Saves, creates and loads `LegalPersonEdit` objects against the PostgreSQL database through
 * Entity Framework 6, with CSLA as the object factory. `Update` looks at the object's IsDeleted,
 * IsNew and IsDirty flags and picks `Delete`, `InsertObject` or `UpdateObject`, then resets the
 * new/old state. Before the row is written, insert and update save the registration address, post
 * address and certificate child objects and put the saved copies back on the object, because the
 * row's foreign keys are read from those copies. Each method gets the context by the name
 * "B2PgDbContext", so nested calls share one context, and only the outermost manager (RefCount 1)
 * calls SaveChanges. `Create` builds new objects with fresh Guids, and `Fetch` maps a row to the
 * business object, loading its children through the data portal.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.LegalPerson.Edit
{
    public partial class LegalPersonEditFactory : ObjectFactory
    {
        #region Update

        /// <summary>   
        /// Создает, обновляет или удаляет объект при сохранении.   
        /// </summary>   
        [RunLocal]
        public Domain.LegalPerson.Edit.LegalPersonEdit Update(Domain.LegalPerson.Edit.LegalPersonEdit obj)
        {
            // The deleted check comes first, so a deleted object never reaches the insert or
            // update branches, even if it is also new or dirty.
            if (obj.IsDeleted)
            {
                // An object that is both new and deleted was never stored, so nothing is removed
                // and it is returned unchanged.
                if (!obj.IsNew)
                {
                    // если объект не "новый" (IsNew свойство равно false),   
                    // вызов метода Delete   
                    using (BypassPropertyChecks(obj))
                    {
                        // Delete opens its own context manager, so the row is removed immediately
                        // unless an outer manager already holds the context.
                        this.Delete(obj.Id);
                    }

                    // After the row is gone the object is marked new, so saving it again would
                    // take the insert branch rather than update a missing row.
                    MarkNew(obj);
                    // пометить объект как "новый" (IsNew=true)   
                }
            }
            else if (obj.IsNew)
            {
                // вызов метода InsertObject   
                using (BypassPropertyChecks(obj))
                {
                    this.InsertObject(obj);
                }

                // Marking it old sends the next save of this object, once it is dirty, to
                // UpdateObject instead of inserting a duplicate Id.
                MarkOld(obj);
                // пометить объект как "старый" (IsNew=false)   
            }
            else if (obj.IsDirty)
            {
                // вызов метода UpdateObject   
                using (BypassPropertyChecks(obj))
                {
                    this.UpdateObject(obj);
                }

                MarkOld(obj);
                // пометить объект как "старый" (IsNew=false)   
            }
            // A clean object that is neither new nor deleted falls through all branches and comes
            // back with no database work.
            return obj;
        }

        #endregion

        #region Insert

        /// <summary>   
        /// Этот метод вызывается из Update для insert объекта.   
        /// </summary>   
        /// <param name="obj">Объект бизнес-логики для insert</param>   
        private void InsertObject(Domain.LegalPerson.Edit.LegalPersonEdit obj)
        {
            // Gets the shared context by name; if a caller already opened it, RefCount is above 1
            // and this call does not save.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dto = new B2NLegalPerson();

                // The children are saved before the row is built because the row takes their Ids;
                // Save returns the saved instance, and LoadProperty replaces the child with it
                // without running property checks.
                LoadProperty(obj, Domain.LegalPerson.Edit.LegalPersonEdit.RegAddressProperty,
                    obj.RegAddress.Save());
                // With IsSameAddress set, the post address is not saved and the property becomes
                // null, so the code below reads PostAddress only when IsSameAddress is false.
                LoadProperty(obj, Domain.LegalPerson.Edit.LegalPersonEdit.PostAddressProperty,
                    obj.IsSameAddress ? null : obj.PostAddress.Save());
                LoadProperty(obj, Domain.LegalPerson.Edit.LegalPersonEdit.InnRegCertificateProperty,
                    obj.InnRegCertificate.Save());

                // The Id comes from the business object, where Create assigned a new Guid; the
                // insert does not get a key from the database.
                dto.Id = obj.Id;
                dto.SubjectId = obj.SubjectId;

                dto.RegAddressId = obj.RegAddress.Id;
                dto.IsSameAddress = obj.IsSameAddress;
                if (!obj.IsSameAddress)
                    dto.PostAddressId = obj.PostAddress.Id;

                dto.Ogrn = obj.Ogrn;
                dto.PfrNumber = obj.PfrNumber;
                dto.Okpo = obj.Okpo;

                dto.IndustryName = obj.IndustryName;
                dto.OkvedCode = obj.OkvedCode;
                dto.OkvedName = obj.OkvedName;

                dto.Phone = obj.Phone;
                dto.Fax = obj.Fax;
                dto.Email = obj.Email;

                // The category enum is stored as its integer value, and Fetch casts it back; an
                // enum member with value 2 is stored as 2.
                dto.LpCategory = (int) obj.Category;

                // The row's Ocogu column holds the Okogu value; Fetch reads it back through the
                // same pair of names.
                dto.Ocogu = obj.Okogu;
                dto.Okato = obj.Okato;

                dto.FssRegNumber = obj.FssRegNumber;
                dto.FssAddCode = obj.FssAddCode;

                dto.Oktmo = obj.Oktmo;

                dto.InnRegCertificateId = obj.InnRegCertificate.Id;

                dto.OkfsCode = obj.OkfsCode;
                dto.OkfsName = obj.OkfsName;

                dto.OkopfCode = obj.OkopfCode;
                dto.OkopfName = obj.OkopfName;

                dto.BookRegNum = obj.BookRegNumber;
                dto.BookOrderNum = obj.BookOrderNumber;

                // Add only stages the insert in the context; nothing is written until SaveChanges
                // runs.
                ctx.DbContext.B2NLegalPerson.Add(dto);

                // Only the outermost manager saves; inside an enclosing scope, the insert stays
                // pending until the outer owner calls SaveChanges.
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }
        }

        #endregion

        #region Update

        /// <summary>   
        /// Этот метод вызывается из Update для update объекта.   
        /// </summary>   
        /// <param name="obj">Объект бизнес-логики для update</param>   
        private void UpdateObject(Domain.LegalPerson.Edit.LegalPersonEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // As in InsertObject, the children are saved first, and the saved copies replace
                // them so their Ids can be written to the row.
                LoadProperty(obj, Domain.LegalPerson.Edit.LegalPersonEdit.RegAddressProperty,
                    obj.RegAddress.Save());
                LoadProperty(obj, Domain.LegalPerson.Edit.LegalPersonEdit.PostAddressProperty,
                    obj.IsSameAddress ? null : obj.PostAddress.Save());
                LoadProperty(obj, Domain.LegalPerson.Edit.LegalPersonEdit.InnRegCertificateProperty,
                    obj.InnRegCertificate.Save());

                // Looks up the stored row by the object's Id.
                var dto =
                  ctx.DbContext.B2NLegalPerson.FirstOrDefault(
                    lp => lp.Id == obj.Id);

                // When no row has this Id, none of the fields below are copied.
                if (dto != null)
                {
                    dto.SubjectId = obj.SubjectId;

                    dto.RegAddressId = obj.RegAddress.Id;
                    dto.IsSameAddress = obj.IsSameAddress;
                    // Switching to the same address removes the old post address row from
                    // B2NAddress and clears both the navigation and the foreign key.
                    if (!obj.IsSameAddress)
                        dto.PostAddressId = obj.PostAddress.Id;
                    else
                    {
                        // The removal happens only when the row's PostAddress navigation is
                        // non-null; otherwise the foreign key is left as it was.
                        if (dto.PostAddress != null)
                        {
                            ctx.DbContext.B2NAddress.Remove(dto.PostAddress);
                            dto.PostAddress = null;
                            dto.PostAddressId = null;
                        }
                    }

                    dto.Ogrn = obj.Ogrn;
                    dto.PfrNumber = obj.PfrNumber;
                    dto.Okpo = obj.Okpo;

                    dto.IndustryName = obj.IndustryName;
                    dto.OkvedCode = obj.OkvedCode;
                    dto.OkvedName = obj.OkvedName;

                    dto.Phone = obj.Phone;
                    dto.Fax = obj.Fax;
                    dto.Email = obj.Email;

                    dto.LpCategory = (int) obj.Category;

                    dto.Ocogu = obj.Okogu;
                    dto.Okato = obj.Okato;

                    dto.FssRegNumber = obj.FssRegNumber;
                    dto.FssAddCode = obj.FssAddCode;

                    dto.Oktmo = obj.Oktmo;

                    dto.InnRegCertificateId = obj.InnRegCertificate.Id;

                    dto.OkfsCode = obj.OkfsCode;
                    dto.OkfsName = obj.OkfsName;

                    dto.OkopfCode = obj.OkopfCode;
                    dto.OkopfName = obj.OkopfName;

                    dto.BookRegNum = obj.BookRegNumber;
                    dto.BookOrderNum = obj.BookOrderNumber;
                }
                // As with the insert, changes are written only when this is the outermost use of
                // the context.
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }
        }

        #endregion

        #region Create

        /// <summary>
        /// Builds an unsaved object whose Id and whose certificate and address children each get a
        /// new Guid, so InsertObject can write them with those keys; a post address is created even
        /// though a later IsSameAddress setting drops it on save.
        /// </summary>
        [RunLocal]
        public Domain.LegalPerson.Edit.LegalPersonEdit Create()
        {
            var result = new Domain.LegalPerson.Edit.LegalPersonEdit();

            var cert = DataPortal.Create<CertificateEdit>();
            cert.Id = Guid.NewGuid();

            var postAddr = DataPortal.Create<AddressEdit>();
            postAddr.Id = Guid.NewGuid();

            var regAddr = DataPortal.Create<AddressEdit>();
            regAddr.Id = Guid.NewGuid();

            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.IdProperty, Guid.NewGuid());
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.InnRegCertificateProperty, cert);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.RegAddressProperty, regAddr);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.PostAddressProperty, postAddr);

            return result;
        }

        /// <summary>
        /// Builds the same kind of new object as Create() and then copies only the classifier and
        /// industry fields from the given object; its Id, names, Kpp, contacts and child objects
        /// are not taken over.
        /// </summary>
        [RunLocal]
        public Domain.LegalPerson.Edit.LegalPersonEdit Create(Domain.LegalPerson.Edit.LegalPersonEdit obj)
        {
            var result = new Domain.LegalPerson.Edit.LegalPersonEdit();

            var cert = DataPortal.Create<CertificateEdit>();
            cert.Id = Guid.NewGuid();

            var postAddr = DataPortal.Create<AddressEdit>();
            postAddr.Id = Guid.NewGuid();

            var regAddr = DataPortal.Create<AddressEdit>();
            regAddr.Id = Guid.NewGuid();

            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.IdProperty, Guid.NewGuid());
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.InnRegCertificateProperty, cert);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.RegAddressProperty, regAddr);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.PostAddressProperty, postAddr);

            // These values go through the public setters rather than LoadProperty, so whatever the
            // setters do (such as rule checks) applies here, unlike the fields loaded above.
            result.Inn = obj.Inn;
            result.Okpo = obj.Okpo;
            result.IndustryName = obj.IndustryName;
            result.Okogu = obj.Okogu;
            result.OkvedName = obj.OkvedName;
            result.OkvedCode = obj.OkvedCode;
            result.OkfsName = obj.OkfsName;
            result.OkfsCode = obj.OkfsCode;
            result.OkopfCode = obj.OkopfCode;
            result.OkopfName = obj.OkopfName;

            return result;
        }

        #endregion

        #region Fetch

        /// <summary>
        /// Loads the legal person whose subject has the given id; if none matches, a newly
        /// constructed object is returned that is not marked old.
        /// </summary>
        [RunLocal]
        public Domain.LegalPerson.Edit.LegalPersonEdit Fetch(LegalPersonBySubjectID criteria)
        {
            B2NLegalPerson dto;
            Domain.LegalPerson.Edit.LegalPersonEdit result = new Domain.LegalPerson.Edit.LegalPersonEdit();

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The includes load the subject, its related taxpayer and branch-office data, and
                // the certificate. The context is disposed before mapping, so Fetch(dto) can only
                // use navigations loaded here.
                dto = ctx.DbContext.B2NLegalPerson
                    .Include(lp => lp.B2NSubject.B2NTaxPayer)
                    .Include(lp => lp.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(lp => lp.B2NCertificate)
                    .FirstOrDefault(
                        lp => lp.B2NSubject.Id == criteria.SubjectID);
            }

            if (dto != null)
            {
                result = Fetch(dto);
                MarkOld(result);
            }

            return result;
        }

        /// <summary>
        /// Maps an already loaded row to a business object. dto.B2NSubject must be loaded and
        /// non-null, because the names, Inn and Kpp are read from it.
        /// </summary>
        [RunLocal]
        public Domain.LegalPerson.Edit.LegalPersonEdit Fetch(B2NLegalPerson dto)
        {
            var result = new Domain.LegalPerson.Edit.LegalPersonEdit();

            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.IdProperty, dto.Id);

            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.EmailProperty, dto.Email);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.FaxProperty, dto.Fax);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.FssAddCodeProperty, dto.FssAddCode);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.FssRegNumberProperty, dto.FssRegNumber);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.FullNameProperty, dto.B2NSubject.FullName);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.IndustryNameProperty, dto.IndustryName);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.InnProperty, dto.B2NSubject.Inn);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.IsSameAddressProperty, dto.IsSameAddress);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.KppProperty, dto.B2NSubject.Kpp);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OgrnProperty, dto.Ogrn);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OkatoProperty, dto.Okato);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OkoguProperty, dto.Ocogu);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OkpoProperty, dto.Okpo);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OktmoProperty, dto.Oktmo);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.PfrNumberProperty, dto.PfrNumber);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.PhoneProperty, dto.Phone);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.ShortNameProperty, dto.B2NSubject.ShortName);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.SubjectIdProperty, dto.SubjectId);

            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OkvedCodeProperty, dto.OkvedCode);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OkvedNameProperty, dto.OkvedName);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OkfsCodeProperty, dto.OkfsCode);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OkfsNameProperty, dto.OkfsName);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OkopfNameProperty, dto.OkopfName);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.OkopfCodeProperty, dto.OkopfCode);

            // Any stored integer casts to the enum, even a value with no named member.
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.CategoryProperty,
                (LegalPersonCategory) dto.LpCategory);

            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.BookRegNumberProperty, dto.BookRegNum);
            LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.BookOrderNumberProperty, dto.BookOrderNum);

            // Each address is fetched as its own object by its foreign key; when a key is null,
            // LoadProperty is not called and the property keeps whatever the new object holds.
            if (dto.PostAddressId != null)
                LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.PostAddressProperty,
                    Csla.DataPortal.Fetch<AddressEdit>(dto.PostAddressId));
            if (dto.RegAddressId != null)
                LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.RegAddressProperty,
                    Csla.DataPortal.Fetch<AddressEdit>(dto.RegAddressId));
            // The certificate is built from the loaded entity rather than by id, so it depends on
            // the navigation having been included by the caller.
            if (dto.B2NCertificate != null)
                LoadProperty(result, Domain.LegalPerson.Edit.LegalPersonEdit.InnRegCertificateProperty,
                    Csla.DataPortal.Fetch<CertificateEdit>(dto.B2NCertificate));

            // Marks the result as existing, so a later save goes to UpdateObject instead of
            // inserting the Id again.
            MarkOld(result);
            return result;
        }

        #endregion

        /// <summary>Removes the B2NLegalPerson row (saved now unless an outer context manager saves it).</summary>
        public void Delete(Guid id)
        {
            // Gets the same named context as the other methods, so a delete inside an outer scope
            // is part of that scope's SaveChanges.
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Find returns an entity the context already tracks without querying; otherwise it
                // looks the row up by key. For an unknown Id the method does nothing.
                var row = ctx.DbContext.B2NLegalPerson.Find(id);
                if (row != null)
                {
                    ctx.DbContext.B2NLegalPerson.Remove(row);
                    // Only the outermost manager writes the removal; within a nested scope it
                    // stays pending.
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }
        }
    }
}
