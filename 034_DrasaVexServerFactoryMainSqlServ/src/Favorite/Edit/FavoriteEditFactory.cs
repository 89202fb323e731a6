/*
 * Saves FavoriteEdit objects according to their CSLA state: a deleted object that already exists
 * is removed by id and marked new, a new one is inserted through the InsertFavorite stored
 * procedure, and a dirty one goes to UpdateObject; inserted and updated objects are then marked
 * old. Delete and insert run ADO.NET commands on a TransactionManager connection and commit at
 * once. The duplicate check before an insert reads through the EF6 context of the same name.
 * Create builds an edit object that counts as already stored when it is given a FavoriteInfo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Favorite.Edit;
using DrasaVex.Domain.Favorite.Info;
using DrasaVex.Server.Factory.Main.SqlServer.Favorite.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Favorite.Edit
{
    public partial class FavoriteEditFactory : ObjectFactory
    {
        [RunLocal]
        public FavoriteEdit Update(FavoriteEdit obj)
        {
            // A deleted object that was never saved needs no database work and is returned
            // unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                        Delete(obj.Id);

                    // MarkNew resets the object to the new state, so saving the same instance
                    // again takes the insert branch.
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

        private void Delete(Guid Id)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = new SqlCommand("delete from dbo.b2n_favorite where id = @id", ctx.Connection))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = ctx.Transaction;
                    cmd.Parameters.Add("@id", SqlDbType.UniqueIdentifier).Value = Id;
                    cmd.ExecuteNonQuery();
                    // Commit follows the single statement at once, so the delete is committed
                    // before Update marks the object new.
                    ctx.Commit();
                }
            }

        }

        private void InsertObject(FavoriteEdit objEdit)
        {
            using (var dbm = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A favourite with the same ItemHashCode and DocumentId counts as a duplicate: the
                // object takes that row's Id and no row is inserted, yet Update still marks it
                // old.
                var existing = dbm.DbContext.B2NFavorite.FirstOrDefault(w => w.ItemHashCode == objEdit.ItemHashCode && w.DocumentId == objEdit.DocumentId);
                if (existing != null)
                {
                    LoadProperty(objEdit, FavoriteEdit.IdProperty, existing.Id);
                    return;
                }
            }


            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = new SqlCommand("InsertFavorite", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = ctx.Transaction;
                    cmd.Parameters.Add("@ITEM_ID", SqlDbType.UniqueIdentifier).Value = objEdit.ItemId;
                    cmd.Parameters.Add("@PARENT_ITEM_ID", SqlDbType.UniqueIdentifier).Value = objEdit.ParentItemId;
                    cmd.Parameters.Add("@NAVIGATOR_ITEM_TYPE", SqlDbType.VarChar, 100).Value = objEdit.NavigatorItemType;
                    cmd.Parameters.Add("@PARENT_NAV_ITEM_TYPE", SqlDbType.VarChar, 100).Value = objEdit.ParentNavItemType;
                    cmd.Parameters.Add("@ITEM_NAME", SqlDbType.VarChar, 500).Value = objEdit.ItemName;
                    cmd.Parameters.Add("@FULL_ITEM_NAME", SqlDbType.VarChar, 1000).Value = objEdit.ItemFullName;
                    cmd.Parameters.Add("@TAX_PAYER_ID", SqlDbType.UniqueIdentifier).Value = objEdit.TaxPayerId;
                    cmd.Parameters.Add("@IMAGE_INDEX", SqlDbType.SmallInt).Value = objEdit.ImageIndex;
                    cmd.Parameters.Add("@ITEM_HASH_CODE", SqlDbType.Int).Value = objEdit.ItemHashCode;
                    // A missing DocumentId is sent as DBNull so the procedure receives SQL NULL;
                    // ADO.NET treats a plain null parameter value as not supplied.
                    cmd.Parameters.Add("@DOCUMENT_ID", SqlDbType.UniqueIdentifier).Value = objEdit.DocumentId.HasValue ? (object)objEdit.DocumentId.Value : System.DBNull.Value;

                    cmd.ExecuteNonQuery();
                    ctx.Commit();
                }
            }
        }

        [RunLocal]
        public FavoriteEdit Create(FavoriteInfo info)
        {
            // With a null info the result stays a new object. Given an info, only the Id is
            // copied, and MarkOld makes a later Update treat the object as stored, so marking it
            // deleted and saving removes that row.
            var obj = new FavoriteEdit();
            if (info != null)
            {
                LoadProperty(obj, FavoriteEdit.IdProperty, info.Id);
                MarkOld(obj);
            }
            return obj;
        }
    }
}
