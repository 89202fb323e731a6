/*
 * Creates, loads and saves the editable address object against SQL Server. Reads go through the
 * Entity Framework context: the fetched row's columns are copied into the object, and the object
 * is then marked old. Saves go through Update, which chooses delete, insert or update from the
 * object's state. Insert and update each call a stored procedure inside a connection-level
 * transaction. Fetch by id must find a row and then hands it to the DTO overload, so both fetch
 * paths end in the same state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Address.Criteria;
using DrasaVex.Domain.Address.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Address.Edit
{
    public partial class AddressEditFactory : ObjectFactory
    {
        #region Factory Карта Адрес (Редактирование)
        /// <summary>
        /// The method so create new instance
        /// </summary>
        [RunLocal]
        public AddressEdit Create()
        {
            // No database access happens here; the object is returned as constructed, and
            // InsertObject later fills its Id only if the Id is still empty.
            return new AddressEdit();
        }

        /// <summary>
        /// The method so fetch instance with data
        /// </summary>
        [RunLocal]
        public AddressEdit Fetch(Guid id)
        {
            B2NAddress dto;

            // The context is disposed at the end of this block, before the DTO overload runs; that
            // overload reads only scalar columns, so nothing has to be loaded after disposal.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // FirstOrDefault yields null when no row has this id.
                dto = ctx.DbContext.B2NAddress.FirstOrDefault(f => (f.Id == id));
            }

            // A missing id gives a null dto here, which is reported as not found.
            if (dto == null) throw new System.Collections.Generic.KeyNotFoundException("Address not found: " + id);
            return Fetch(dto);
        }
        /// <summary>
        /// The method so fetch instance with data
        /// </summary>
        [RunLocal]
        public AddressEdit Fetch(B2NAddress dto)
        {
            var obj = new AddressEdit();

            #region Присвоение значений полям бизнесс объекта
            // LoadProperty sets field values directly, without the rule checks and change tracking
            // that the public setters run, so the object does not look edited after loading.
            LoadProperty(obj, AddressEdit.IdProperty, dto.Id);
            LoadProperty(obj, AddressEdit.ApartmentProperty, dto.Apartment);
            LoadProperty(obj, AddressEdit.AreaProperty, dto.Area);
            LoadProperty(obj, AddressEdit.BlockProperty, dto.Block);
            LoadProperty(obj, AddressEdit.BuildingProperty, dto.Building);
            LoadProperty(obj, AddressEdit.CityProperty, dto.City);
            LoadProperty(obj, AddressEdit.CountryIdProperty, dto.CountryId);
            LoadProperty(obj, AddressEdit.KladrCodeProperty, dto.KladrCode);
            LoadProperty(obj, AddressEdit.LocalityProperty, dto.Locality);
            LoadProperty(obj, AddressEdit.NonStructProperty, dto.NonStruct);
            LoadProperty(obj, AddressEdit.RegionIdProperty, dto.RegionId);
            LoadProperty(obj, AddressEdit.StreetProperty, dto.Street);
            LoadProperty(obj, AddressEdit.ZipCodeProperty, dto.ZipCode);

            // Marking the object old tells Update that a row already exists, so a later save of a
            // changed object goes through UpdateObject instead of inserting again.
            MarkOld(obj);
            #endregion

            return obj;
        }
        #endregion

        #region Interactivity

        /// <summary>
        /// Save item on server
        /// </summary>
        /// <returns>Сохраненный справочник</returns>
        [RunLocal]
        public AddressEdit Update(AddressEdit obj)
        {
            // Deletion is checked before newness and dirtiness. A deleted object that was never
            // saved has no row, so nothing is sent and it comes back unchanged. An object that is
            // neither deleted, new nor dirty also causes no database call.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                        Delete(obj.Id);
                    // After the row is removed the object is marked new, so saving it again would
                    // take the insert path.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                // Property checks are bypassed here because InsertObject may assign obj.Id, which
                // would otherwise go through the object's rules.
                using (BypassPropertyChecks(obj))
                    InsertObject(obj);
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                    UpdateObject(obj);
                // Marking old after a successful write clears the dirty state. If the procedure
                // throws, this line is not reached and the object keeps its new or dirty state.
                MarkOld(obj);
            }

            return obj;
        }

        private void UpdateObject(AddressEdit obj)
        {
            // The manager is looked up by the same name the fetch paths use for the context. Its
            // transaction is attached to the command below so that the procedure runs within it.
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = new SqlCommand("UpdateAddress", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = ctx.Transaction;
                    // Every optional field uses the same null mapping: a null string or a null
                    // CountryId or RegionId becomes DBNull, so the procedure receives SQL NULL.
                    // The sizes given cap the VarChar parameters, for example 6 for the zip code.
                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cmd.Parameters.Add("@KLADR_CODE", SqlDbType.VarChar, 25).Value = (object)obj.KladrCode ?? System.DBNull.Value;
                    cmd.Parameters.Add("@COUNTRY_ID", SqlDbType.Int).Value = obj.CountryId != null ? (int)obj.CountryId : (object)System.DBNull.Value;
                    cmd.Parameters.Add("@ZIP_CODE", SqlDbType.VarChar, 6).Value = (object)obj.ZipCode ?? System.DBNull.Value;
                    cmd.Parameters.Add("@REGION_ID", SqlDbType.Int).Value = obj.RegionId != null ? (int)obj.RegionId : (object)System.DBNull.Value;
                    cmd.Parameters.Add("@AREA", SqlDbType.VarChar, 50).Value = (object)obj.Area ?? System.DBNull.Value;
                    cmd.Parameters.Add("@CITY", SqlDbType.VarChar, 50).Value = (object)obj.City ?? System.DBNull.Value;
                    cmd.Parameters.Add("@LOCALITY", SqlDbType.VarChar, 50).Value = (object)obj.Locality ?? System.DBNull.Value;
                    cmd.Parameters.Add("@STREET", SqlDbType.VarChar, 50).Value = (object)obj.Street ?? System.DBNull.Value;
                    cmd.Parameters.Add("@BUILDING", SqlDbType.VarChar, 20).Value = (object)obj.Building ?? System.DBNull.Value;
                    cmd.Parameters.Add("@BLOCK", SqlDbType.VarChar, 20).Value = (object)obj.Block ?? System.DBNull.Value;
                    cmd.Parameters.Add("@APARTMENT", SqlDbType.VarChar, 20).Value = (object)obj.Apartment ?? System.DBNull.Value;
                    cmd.Parameters.Add("@NON_STRUCT", SqlDbType.VarChar, 255).Value = (object)obj.NonStruct ?? System.DBNull.Value;

                    cmd.ExecuteNonQuery();
                    // Commit is reached only after the procedure returns without error.
                    ctx.Commit();
                }
            }
        }
        private void InsertObject(AddressEdit obj)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // Insert and update send the same thirteen parameters; they differ only in the
                // procedure name and in the Id assignment below.
                using (var cmd = new SqlCommand("CreateAddress", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = ctx.Transaction;
                    // A caller may supply its own Id, and only the empty Guid is replaced. The new
                    // value is written back to the object so that it matches the inserted row.
                    if (obj.Id == Guid.Empty)
                        obj.Id = Guid.NewGuid();
                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cmd.Parameters.Add("@KLADR_CODE", SqlDbType.VarChar, 25).Value = (object)obj.KladrCode ?? System.DBNull.Value;
                    cmd.Parameters.Add("@COUNTRY_ID", SqlDbType.Int).Value = obj.CountryId != null ? (int)obj.CountryId : (object)System.DBNull.Value;
                    cmd.Parameters.Add("@ZIP_CODE", SqlDbType.VarChar, 6).Value = (object)obj.ZipCode ?? System.DBNull.Value;
                    cmd.Parameters.Add("@REGION_ID", SqlDbType.Int).Value = obj.RegionId != null ? (int)obj.RegionId : (object)System.DBNull.Value;
                    cmd.Parameters.Add("@AREA", SqlDbType.VarChar, 50).Value = (object)obj.Area ?? System.DBNull.Value;
                    cmd.Parameters.Add("@CITY", SqlDbType.VarChar, 50).Value = (object)obj.City ?? System.DBNull.Value;
                    cmd.Parameters.Add("@LOCALITY", SqlDbType.VarChar, 50).Value = (object)obj.Locality ?? System.DBNull.Value;
                    cmd.Parameters.Add("@STREET", SqlDbType.VarChar, 50).Value = (object)obj.Street ?? System.DBNull.Value;
                    cmd.Parameters.Add("@BUILDING", SqlDbType.VarChar, 20).Value = (object)obj.Building ?? System.DBNull.Value;
                    cmd.Parameters.Add("@BLOCK", SqlDbType.VarChar, 20).Value = (object)obj.Block ?? System.DBNull.Value;
                    cmd.Parameters.Add("@APARTMENT", SqlDbType.VarChar, 20).Value = (object)obj.Apartment ?? System.DBNull.Value;
                    cmd.Parameters.Add("@NON_STRUCT", SqlDbType.VarChar, 255).Value = (object)obj.NonStruct ?? System.DBNull.Value;

                    cmd.ExecuteNonQuery();
                    ctx.Commit();
                }
            }
        }
        #endregion Interactivity
    }
}
