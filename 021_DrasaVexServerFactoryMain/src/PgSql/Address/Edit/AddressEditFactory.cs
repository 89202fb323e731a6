/*
 * Maps address records between the B2NAddress table and the editable AddressEdit object, using an
 * Entity Framework 6 context obtained through CSLA's DbContextManager under the name
 * "B2PgDbContext". Fetch by id loads the row and hands it to the Fetch overload, which copies each
 * column with LoadProperty and marks the object old. Update chooses delete, insert or update from
 * the object's IsDeleted, IsNew and IsDirty flags, then resets those flags with MarkNew or
 * MarkOld. Each write calls SaveChanges only when its manager's RefCount is 1, so an outer manager
 * opened under the same name can batch the changes and save them itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Csla;
using Csla.Data.EF6;
using Csla.Data;
using Csla.Server;
using System.Data.Entity;

using DrasaVex.Domain.Address.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Address.Edit
{
    public partial class AddressEditFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal tells the CSLA data portal to run this method in the calling process instead of
        /// sending it to a remote server.
        /// </summary>
        [RunLocal]
        public AddressEdit Create()
        {
            return new AddressEdit();
        }

        [RunLocal]
        public AddressEdit Fetch(Guid id)
        {
            // Stays null when no row matches the id, which is reported as not found.
            B2NAddress dto = null;

            // GetManager returns the manager already open under this name if there is one, so
            // nested calls share one DbContext; disposing decrements the count.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                dto = ctx.DbContext.B2NAddress.FirstOrDefault(f => f.Id == id);
            }
            // A missing row raises KeyNotFoundException here, whereas AddressInfoFactory returns
            // null for the same case.
            if (dto == null) throw new KeyNotFoundException("Address not found: " + id);
            var edit = Fetch(dto);

            return edit;
        }

        [RunLocal]
        public AddressEdit Fetch(B2NAddress dto)
        {
            AddressEdit edit = new AddressEdit();
            LoadProperty(edit, AddressEdit.IdProperty, dto.Id);
            LoadProperty(edit, AddressEdit.ApartmentProperty, dto.Apartment);
            LoadProperty(edit, AddressEdit.AreaProperty, dto.Area);
            LoadProperty(edit, AddressEdit.BlockProperty, dto.Block);
            LoadProperty(edit, AddressEdit.BuildingProperty, dto.Building);
            LoadProperty(edit, AddressEdit.CityProperty, dto.City);
            LoadProperty(edit, AddressEdit.CountryIdProperty, dto.CountryId);
            LoadProperty(edit, AddressEdit.KladrCodeProperty, dto.KladrCode);
            LoadProperty(edit, AddressEdit.LocalityProperty, dto.Locality);
            LoadProperty(edit, AddressEdit.NonStructProperty, dto.NonStruct);
            LoadProperty(edit, AddressEdit.RegionIdProperty, dto.RegionId);
            LoadProperty(edit, AddressEdit.StreetProperty, dto.Street);
            LoadProperty(edit, AddressEdit.ZipCodeProperty, dto.ZipCode);

            // MarkOld clears the new and dirty flags, so a later save of this object goes down the
            // update path instead of inserting.
            MarkOld(edit);
            return edit;
        }
        #region Update

        [RunLocal]
        public AddressEdit Update(AddressEdit obj)
        {
            // The deleted check comes first; a new object marked deleted never had a row, so
            // nothing is written and its flags stay as they are.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj)) Delete(obj.Id);
                    // After the row is gone the object is marked new, so saving it again would
                    // insert a fresh row.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                // BypassPropertyChecks lets InsertObject assign Id and ZipCode on the object
                // without running authorization and business rules.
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

            return obj;
        }

        private void UpdateObject(AddressEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dao = ctx.DbContext.B2NAddress.FirstOrDefault(f => f.Id == obj.Id);
                if (dao != null)
                {
                    dao.KladrCode = obj.KladrCode;
                    // CountryId and RegionId overwrite the stored value only when set, so a null
                    // keeps the existing column value.
                    if (obj.CountryId.HasValue) dao.CountryId = obj.CountryId;

                    // A zip code longer than six characters is cut to its first six and written
                    // back into the object too, e.g. "1234567" becomes "123456"; null and
                    // whitespace-only values pass through unchanged.
                    if (!string.IsNullOrWhiteSpace(obj.ZipCode) && obj.ZipCode.Length > 6) obj.ZipCode = obj.ZipCode.Substring(0, 6);
                    dao.ZipCode = obj.ZipCode;
                    if (obj.RegionId.HasValue) dao.RegionId = obj.RegionId;
                    dao.Area = obj.Area;
                    dao.City = obj.City;
                    dao.Locality = obj.Locality;
                    dao.Street = obj.Street;
                    dao.Building = obj.Building;
                    dao.Block = obj.Block;
                    dao.Apartment = obj.Apartment;
                    dao.NonStruct = obj.NonStruct;
                }

                // RefCount 1 means no outer manager holds this context, so this call is the one
                // that must save.
                if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
            }
        }

        private void InsertObject(AddressEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dao = new B2NAddress();
                // An empty Guid is replaced by a new one and written back to the object, so the
                // caller sees the key that was stored.
                if (obj.Id == Guid.Empty) obj.Id = Guid.NewGuid();
                dao.Id = obj.Id;
                dao.KladrCode = obj.KladrCode;
                if (obj.CountryId.HasValue) dao.CountryId = obj.CountryId;

                if (!string.IsNullOrWhiteSpace(obj.ZipCode) && obj.ZipCode.Length > 6) obj.ZipCode = obj.ZipCode.Substring(0, 6);
                dao.ZipCode = obj.ZipCode;
                if (obj.RegionId.HasValue) dao.RegionId = obj.RegionId;
                dao.Area = obj.Area;
                dao.City = obj.City;
                dao.Locality = obj.Locality;
                dao.Street = obj.Street;
                dao.Building = obj.Building;
                dao.Block = obj.Block;
                dao.Apartment = obj.Apartment;
                dao.NonStruct = obj.NonStruct;

                ctx.DbContext.B2NAddress.Add(dao);

                if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
            }
        }

        #endregion

        /// <summary>Removes the B2NAddress row (saved now unless an outer context manager saves it).</summary>
        private void Delete(Guid id)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Find looks the row up by primary key; when no row matches, nothing is removed
                // and nothing is saved.
                var row = ctx.DbContext.B2NAddress.Find(id);
                if (row != null)
                {
                    ctx.DbContext.B2NAddress.Remove(row);
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }
        }
    }
}
