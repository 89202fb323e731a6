/*
 * Persists one favorite edit object to the b2n_favorite table according to its state flags, and
 * creates edit objects from info items. Update chooses the path. A deleted, saved object is
 * removed by raw SQL in its own transaction. A new object is inserted through the EF context
 * unless a matching row exists. After each write the object's state flags are reset. Create
 * returns either a blank new object or one marked old that carries only an info's Id, so that a
 * later delete can target the existing row.
 */
using System;
using System.Linq;

using Csla;
using Csla.Data;
using Csla.Server;
using System.Data;
using System.Data.SqlClient;
using Csla.Data.EF6;
using System.Data.Entity;

using Npgsql;
using NpgsqlTypes;

using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Favorite.Edit;
using DrasaVex.Domain.Favorite.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.Favorite.Edit
{
    public partial class FavoriteEditFactory : ObjectFactory
    {
        [RunLocal]
        public FavoriteEdit Update(FavoriteEdit obj)
        {
            // A deleted object that was never saved needs no database call and is returned as it
            // is.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // Once its row is gone, the object is marked new, since nothing in the table
                    // backs it any more.
                    this.MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // Marking old clears the new and dirty flags, so a later Update of the same object
                // takes the dirty branch instead of inserting again.
                this.MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                this.MarkOld(obj);
            }
            return obj;
        }
        /// <summary>
        /// Deletes by primary key with a parameterized query. The affected-row count is ignored, so
        /// an Id with no row passes silently.
        /// </summary>
        private void Delete (Guid Id)
        {
            using (var ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var cmd = new NpgsqlCommand("delete from b2n_favorite where id = @id;", ctx.Connection))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;
                    cmd.Transaction = ctx.Transaction;

                    cmd.Parameters.Add("@id", NpgsqlDbType.Uuid).Value = Id;
                    cmd.ExecuteNonQuery();

                    ctx.Commit();
                }
            }
        }
        private void InsertObject (FavoriteEdit objEdit)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // A favorite counts as a duplicate by ItemHashCode and DocumentId only. The insert
                // is then skipped, and the object, which the caller marks old, takes the existing
                // row's Id.
                var existing = ctx.DbContext.B2NFavorite.FirstOrDefault(w => w.ItemHashCode == objEdit.ItemHashCode && w.DocumentId == objEdit.DocumentId);
                if (existing != null)
                {
                    LoadProperty(objEdit, FavoriteEdit.IdProperty, existing.Id);
                    return;
                }

                // ImageIndex is narrowed by Convert.ToInt16, which throws OverflowException for
                // values outside -32768 to 32767.
                ctx.DbContext.B2NFavorite.Add(new B2NFavorite
                {
                    Id = Guid.NewGuid(),
                    TaxPayerId = objEdit.TaxPayerId,
                    DocumentId = objEdit.DocumentId,
                    ImageIndex = Convert.ToInt16(objEdit.ImageIndex),
                    ItemFullName = objEdit.ItemFullName,
                    ItemId = objEdit.ItemId,
                    ItemHashCode = objEdit.ItemHashCode,
                    ItemName = objEdit.ItemName,
                    NavigatorItemType = objEdit.NavigatorItemType,
                    ParentItemId = objEdit.ParentItemId,
                    ParentNavItemType = objEdit.ParentNavItemType
                });

                // Saves only when this manager is the outermost user of the shared context. A
                // nested caller, with RefCount above 1, leaves the save to the scope that opened
                // it.
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }
        }

        [RunLocal]
        public FavoriteEdit Create(FavoriteInfo info)
        {
            FavoriteEdit B2NFavoriteEdit = new FavoriteEdit();
            // With null info the object stays new, so a later Update inserts it.
            if (info != null)
            {
                this.LoadProperty(B2NFavoriteEdit, FavoriteEdit.IdProperty, info.Id);
                // Being old lets Update reach the delete branch once the object is marked deleted,
                // and that branch uses only the Id loaded here.
                this.MarkOld(B2NFavoriteEdit);
            }
            return B2NFavoriteEdit;
        }
    }
}
