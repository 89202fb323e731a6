/*
 * Creates, loads and saves CertificateEdit objects for the data portal. Create only sets a default
 * type. The two Fetch overloads copy the same seven columns into the object, one from a row the
 * caller passes and one from a row read by id, and both mark the result old. Update chooses
 * delete, insert or update from the object's IsDeleted, IsNew and IsDirty flags. Insert and update
 * call stored procedures on a SqlConnection transaction and commit it. After a save the flags are
 * reset, so the next save takes the right branch.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Certificate.Edit
{
    using System;
    using System.Data.SqlClient;
    using System.Linq;
    using Csla;
    using Csla.Data;
    using Csla.Data.EF6;
    using Csla.Server;
    using Domain.Certificate.Edit;
    using Util;

    /// <summary>
    /// Класс-фабрика для
    /// </summary>
    public partial class CertificateEditFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal has the data portal run this method where it is called, without a trip to the
        /// server; the new object gets certificate type 1.
        /// </summary>
        [RunLocal]
        public CertificateEdit Create()
        {
            return new CertificateEdit
            {
                CertificateType = 1
            };
        }

        // fetch operation
        [RunLocal]
        public CertificateEdit Fetch(B2NCertificate dto)
        {
            // The object is built from an entity already in memory, so no database access happens
            // here.
            var obj = new CertificateEdit();
            // load the object's fields
            LoadProperty(obj, CertificateEdit.IdProperty, dto.Id);
            // The entity's Number and TypeId map to the object's CertificateNumber and
            // CertificateType.
            LoadProperty(obj, CertificateEdit.CertificateNumberProperty, dto.Number);
            LoadProperty(obj, CertificateEdit.CertificateTypeProperty, dto.TypeId);
            LoadProperty(obj, CertificateEdit.IssueDateProperty, dto.IssueDate);
            LoadProperty(obj, CertificateEdit.IssueOrgCodeProperty, dto.IssueOrgCode);
            LoadProperty(obj, CertificateEdit.IssueOrgProperty, dto.IssueOrg);
            LoadProperty(obj, CertificateEdit.SeriesProperty, dto.Series);
            // tell the object it's "old"
            MarkOld(obj);
            return obj;
        }

        /// <summary>
        /// Throws a not-found error if no certificate has this id.
        /// </summary>
        [RunLocal]
        public CertificateEdit Fetch(Guid id)
        {
            CertificateEdit obj = new CertificateEdit();
            // The context comes from DbContextManager under the "B2SqlDbContext" key and is
            // disposed when the using block ends.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // FirstOrDefault gives null for an unknown id, and the check below turns that into
                // an exception, so this overload never returns a half-filled object.
                var dto = ctx.DbContext.B2NCertificate.FirstOrDefault(f => f.Id == id);
                if (dto == null)
                    throw new System.Collections.Generic.KeyNotFoundException("Certificate " + id + " was not found.");

                // load the object's fields
                LoadProperty(obj, CertificateEdit.IdProperty, dto.Id);
                LoadProperty(obj, CertificateEdit.CertificateNumberProperty, dto.Number);
                LoadProperty(obj, CertificateEdit.CertificateTypeProperty, dto.TypeId);
                LoadProperty(obj, CertificateEdit.IssueDateProperty, dto.IssueDate);
                LoadProperty(obj, CertificateEdit.IssueOrgCodeProperty, dto.IssueOrgCode);
                LoadProperty(obj, CertificateEdit.IssueOrgProperty, dto.IssueOrg);
                LoadProperty(obj, CertificateEdit.SeriesProperty, dto.Series);
                // tell the object it's "old"
                MarkOld(obj);
            }
            return obj;
        }


        // update operation
        [RunLocal]
        public CertificateEdit Update(CertificateEdit obj)
        {
            // if this object is "deleted", delete it and mark it as a new object
            if (obj.IsDeleted)
            {
                // A deleted object that was never saved has no row, so nothing is sent to the
                // database and its flags stay as they are.
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the factory read and set properties without
                    // running authorization and business rules for each access.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After the row is deleted the object counts as new again, so saving it once
                    // more would insert it.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    // InsertObject may give obj a new Id, which the caller sees on the returned
                    // object.
                    InsertObject(obj);
                }
                // MarkOld clears IsNew and IsDirty, so a later save of unchanged data does nothing
                // and a later edit goes to the update branch.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                // Called if the object has been changed and is not new or deleted
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                MarkOld(obj);
            }
            // An object that is neither deleted, new nor dirty comes back unchanged, with no
            // database call.
            return obj;
        }

        /// <summary>
        /// Обновление
        /// </summary>
        /// <param name="obj"></param>
        private void UpdateObject(CertificateEdit obj)
        {
            // When Stuff.IsEmpty reports the Id as empty, a fresh Guid is set before the procedure
            // is called.
            if (DrasaVex.CoreLib.Stuff.IsEmpty(obj.Id))
            {
                obj.Id = Guid.NewGuid();
            }

            // The TransactionManager under this key supplies both the connection and the
            // transaction that the command must be enlisted in.
            using (var dbContext = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {

                using (var cmd = new SqlCommand("UpdateCertificate", dbContext.Connection))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Transaction = dbContext.Transaction;

                    ServerUtils.AddParam(cmd, "@ID", obj.Id);
                    ServerUtils.AddParam(cmd, "@TYPE_ID", obj.CertificateType, SqlCmdParamOptions.ConvertZeroToNull);
                    ServerUtils.AddParam(cmd, "@SERIES", obj.Series);
                    ServerUtils.AddParam(cmd, "@NUMBER", obj.CertificateNumber);
                    // A missing date and DateTime.MinValue both become DBNull. For example, an
                    // IssueDate of 0001-01-01 is stored as NULL, and any other date is sent as
                    // DateTime2.
                    cmd.Parameters.Add("@ISSUE_DATE", System.Data.SqlDbType.DateTime2).Value = obj.IssueDate.HasValue && obj.IssueDate.Value != DateTime.MinValue ? (object)obj.IssueDate : DBNull.Value;
                    // Unlike the matching insert call, this call passes true as a fourth argument
                    // to AddParam.
                    ServerUtils.AddParam(cmd, "@ISSUE_ORG_CODE", obj.IssueOrgCode, true);
                    ServerUtils.AddParam(cmd, "@ISSUE_ORG", obj.IssueOrg);


                    // If ExecuteNonQuery throws, Commit is skipped and the manager is disposed by
                    // the using block.
                    cmd.ExecuteNonQuery();

                    dbContext.Commit();
                }

            }
        }

        /// <summary>
        /// Вставка
        /// </summary>
        /// <param name="obj"></param>
        private void InsertObject(CertificateEdit obj)
        {
            // A missing Id is generated before the insert, so the new row and the object share the
            // same key.
            if (DrasaVex.CoreLib.Stuff.IsEmpty(obj.Id))
            {
                obj.Id = Guid.NewGuid();
            }

            using (var dbContext = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {

                using (var cmd = new SqlCommand("CreateCertificate", dbContext.Connection))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Transaction = dbContext.Transaction;

                    ServerUtils.AddParam(cmd, "@ID", obj.Id);
                    ServerUtils.AddParam(cmd, "@TYPE_ID", obj.CertificateType, SqlCmdParamOptions.ConvertZeroToNull);
                    ServerUtils.AddParam(cmd, "@SERIES",  obj.Series);
                    ServerUtils.AddParam(cmd, "@NUMBER", obj.CertificateNumber);
                    // The issue date is turned into NULL under the same rule as in UpdateObject.
                    cmd.Parameters.Add("@ISSUE_DATE", System.Data.SqlDbType.DateTime2).Value = obj.IssueDate.HasValue && obj.IssueDate.Value != DateTime.MinValue ? (object)obj.IssueDate : DBNull.Value;
                    ServerUtils.AddParam(cmd, "@ISSUE_ORG_CODE", obj.IssueOrgCode);
                    ServerUtils.AddParam(cmd, "@ISSUE_ORG", obj.IssueOrg);

                    cmd.ExecuteNonQuery();

                    dbContext.Commit();
                }

            }
        }

    }
}
