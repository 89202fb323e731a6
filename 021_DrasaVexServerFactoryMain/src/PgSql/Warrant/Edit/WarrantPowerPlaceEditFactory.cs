/*
 * Saves one warrant power place edit object to PostgreSQL through Entity Framework, choosing
 * delete, insert or update from the object's CSLA state flags. A place row holds Inn, Kpp, Okato
 * and a warrant id. Its powers are stored as separate rows, each holding the place id and a power
 * type id. Insert and update write the place row together with its rebuilt power rows, and delete
 * removes the power rows before the place row. Each helper opens a context manager under the same
 * name and calls SaveChanges itself.
 */
using Csla;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Edit
{
    public class WarrantPowerPlaceEditFactory : Csla.Server.ObjectFactory
    {
        #region CRUD
        [Csla.RunLocal]
        public WarrantPowerPlaceEdit Update(WarrantPowerPlaceEdit obj)
        {
            // A deleted object that is still new was never stored, so it needs no database work
            // and is returned as it is; a stored one is removed by its id.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }

                    // After the row is gone the object is marked new, so it no longer stands for a
                    // stored row.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }

                // Marking the object old after the insert sends a later save of it down the update
                // branch instead of inserting again.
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

            // An existing object that is neither deleted nor dirty passes every branch and comes
            // back without any database call.
            return obj;
        }

        /// <summary>
        /// Updates the place values and replaces all its power rows inside one explicit
        /// transaction. WarrantId is not copied, so the row keeps its warrant. If no row has
        /// obj.Id, nothing is written and the transaction is disposed without a commit.
        /// </summary>
        private void UpdateObject(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            using (var tx = ctx.DbContext.Database.BeginTransaction())
            {
                var warrantPowerPlace = ctx.DbContext.B2NWrntPowerPlace.FirstOrDefault(f => f.Id == obj.Id);
                if (warrantPowerPlace != null)
                {
                    warrantPowerPlace.Inn = obj.Inn;
                    warrantPowerPlace.Kpp = obj.Kpp;
                    warrantPowerPlace.Okato = obj.Okato;

                    // Clear Power List and Add Again
                    var warrantPowerDbList = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == obj.Id)
                        .ToList();
                    // Stored power rows are removed and saved first, so the rows added below start
                    // from an empty set; for example, stored types {1,2} with PowerList {2,3} end
                    // as {2,3}.
                    foreach (var item in warrantPowerDbList)
                    {
                        ctx.DbContext.B2NWrntPower.Remove(item);
                    }
                    ctx.DbContext.SaveChanges();

                    // A null or empty PowerList leaves the place with no power rows at all.
                    if (obj.PowerList != null && obj.PowerList.Count > 0)
                    {
                        foreach (var power in obj.PowerList)
                        {
                            var warrantPowerDto = new B2NWrntPower
                            {
                                WrntPowerPlaceId = obj.Id,
                                WrntPowerTypeId = power
                            };
                            ctx.DbContext.B2NWrntPower.Add(warrantPowerDto);
                        }
                    }
                    ctx.DbContext.SaveChanges();
                    // Commit is reached only when the row was found, and both SaveChanges calls
                    // above fall inside this transaction.
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Inserts the place row and one power row per PowerList entry, then writes the new key
        /// into obj.Id with LoadProperty, which sets the field without running property rules.
        /// </summary>
        private void InsertObject(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // A fresh key is made here and is copied back to obj.Id once the rows are saved.
                var id = System.Guid.NewGuid();
                var warrantPowerPlaceDto = new B2NWrntPowerPlace()
                {
                    Id = id,
                    Inn = obj.Inn,
                    Kpp = obj.Kpp,
                    Okato = obj.Okato,
                    WarrantId = obj.WarrantId
                };
                ctx.DbContext.B2NWrntPowerPlace.Add(warrantPowerPlaceDto);

                if (obj.PowerList != null)
                {
                    // The Select is lazy: its rows are built as the foreach below enumerates it,
                    // each pointing at the new id.
                    var warrantPowerTypeDtoList = obj.PowerList.Select(item => new B2NWrntPower
                    {
                        WrntPowerPlaceId = id,
                        WrntPowerTypeId = item
                    });
                    foreach (var item in warrantPowerTypeDtoList)
                    {
                        ctx.DbContext.B2NWrntPower.Add(item);
                    }
                }
                // One SaveChanges writes the place row and its power rows, and the key reaches obj
                // only after this call succeeds.
                ctx.DbContext.SaveChanges();
                LoadProperty(obj, WarrantPowerPlaceEdit.IdProperty, id);
            }
        }

        /// <summary>
        /// Removes the place's power rows and then the place row, saving both in one SaveChanges; a
        /// missing place row is skipped.
        /// </summary>
        private void Delete(System.Guid id)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var warrantPowerDbList = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == id);
                ctx.DbContext.B2NWrntPower.RemoveRange(warrantPowerDbList);

                var warrantPower = ctx.DbContext.B2NWrntPowerPlace.FirstOrDefault(f=>f.Id == id);
                if (warrantPower != null) ctx.DbContext.B2NWrntPowerPlace.Remove(warrantPower);
                
                ctx.DbContext.SaveChanges();
            }
        }
        #endregion
    }
}
