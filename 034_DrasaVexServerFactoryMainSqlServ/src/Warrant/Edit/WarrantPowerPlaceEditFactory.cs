/*
 * Saves one power place and the power-type rows that belong to it, choosing from the object's CSLA
 * state whether to delete, insert or rewrite its stored rows. Update is the entry point: it calls
 * at most one of Delete, InsertObject or UpdateObject, then resets the object's new/old flag so
 * that a later save takes the right branch. Each helper opens the context named B2SqlDbContext and
 * writes a place's rows and its power rows in the same save, so the powers stay tied to their
 * place key.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Warrant.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Edit
{
    public class WarrantPowerPlaceEditFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the data portal run this on the calling side. The branches are: deleted
        /// and stored rows are removed; deleted and new nothing happens; new is inserted; old and
        /// dirty is rewritten; old and clean is returned untouched.
        /// </summary>
        [RunLocal]
        public WarrantPowerPlaceEdit Update(WarrantPowerPlaceEdit obj)
        {
            if (obj.IsDeleted)
            {
                // A deleted object that was never stored has no rows, so it is returned as it is.
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the helpers set properties such as Id without
                    // authorization or rule checks.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }

                    // MarkNew lets the same object be inserted again if it is saved once more
                    // without its deleted flag.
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
                    // object new for another try.
                    MarkOld(obj);
                }
                else
                {
                    // An old object with no changes causes no database work.
                    if (obj.IsDirty)
                    {
                        using (BypassPropertyChecks(obj))
                        {
                            UpdateObject(obj);

                        }
                        MarkOld(obj);
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Rewrites the place fields and replaces its whole power set inside one explicit
        /// transaction. Every stored power row is removed, then one row is added per PowerList
        /// entry. Example: stored types {1, 2} and PowerList {2, 3} end with rows for 2 and 3,
        /// after both old rows were deleted. A null or empty PowerList leaves the place with no
        /// power rows.
        /// </summary>
        private void UpdateObject(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            using (var tx = ctx.DbContext.Database.BeginTransaction())
            {
                var data = ctx.DbContext.B2NWrntPowerPlace.FirstOrDefault(f => f.Id == obj.Id);
                // If the place row is gone, nothing is written and the transaction is disposed
                // without a commit.
                if (data != null)
                {
                    data.Inn = obj.Inn;
                    data.Kpp = obj.Kpp;
                    data.Okato = obj.Okato;
                    var dataPowers = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == obj.Id).ToList();

                    foreach (var dataPw in dataPowers)
                    {
                        ctx.DbContext.B2NWrntPower.Remove(dataPw);
                    }
                    // This first save writes the removals and the changed place fields before the
                    // new power rows are added.
                    ctx.DbContext.SaveChanges();

                    if (obj.PowerList != null && obj.PowerList.Count > 0)
                    {
                        foreach (var power in obj.PowerList)
                        {
                            var dtPw = new B2NWrntPower()
                            {
                                WrntPowerPlaceId = obj.Id,
                                WrntPowerTypeId = power
                            };
                            ctx.DbContext.B2NWrntPower.Add(dtPw);
                        }

                    }
                    ctx.DbContext.SaveChanges();
                    // The commit covers both SaveChanges calls, so the removals are kept only if
                    // the re-added rows also saved.
                    tx.Commit();

                }
            }
        }

        /// <summary>
        /// No explicit transaction is opened here; a single SaveChanges writes the place and all
        /// its power rows together. WarrantId is written only on insert, so a place keeps the
        /// warrant it was created under.
        /// </summary>
        private void InsertObject(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The stored row always gets a fresh key, copied back to obj.Id once saved.
                var id = Guid.NewGuid();
                var data = new B2NWrntPowerPlace
                {
                    Id = id,
                    Inn = obj.Inn,
                    Kpp = obj.Kpp,
                    Okato = obj.Okato,
                    WarrantId = obj.WarrantId,
                };
                ctx.DbContext.B2NWrntPowerPlace.Add(data);

                if (obj.PowerList != null)
                {
                    // Select is lazy: the rows are built as the foreach below enumerates it, and
                    // each one points at the new id.
                    var dataPowers = obj.PowerList.Select(item => new B2NWrntPower
                    {
                        WrntPowerPlaceId = id,
                        WrntPowerTypeId = item
                    });
                    foreach (var pw in dataPowers)
                    {
                        ctx.DbContext.B2NWrntPower.Add(pw);
                    }
                }
                ctx.DbContext.SaveChanges();
                // LoadProperty sets the key without running business rules, and only after the
                // save has succeeded.
                LoadProperty(obj, WarrantPowerPlaceEdit.IdProperty, id);
            }

        }

        /// <summary>
        /// Removes every power row for the given place id and then the place itself, in one
        /// SaveChanges. If the place row is missing, only its power rows are removed.
        /// </summary>
        private void Delete(Guid id)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var data2 = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == id);
                ctx.DbContext.B2NWrntPower.RemoveRange(data2);
                var data = ctx.DbContext.B2NWrntPowerPlace.FirstOrDefault(f => f.Id == id);
                if (data != null)
                {
                    ctx.DbContext.B2NWrntPowerPlace.Remove(data);
                }
                ctx.DbContext.SaveChanges();
            }
        }
    }
}
