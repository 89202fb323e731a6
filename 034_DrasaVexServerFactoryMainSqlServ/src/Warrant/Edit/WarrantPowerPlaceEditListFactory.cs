/*
 * Saves and loads all power places of one warrant as a list. Update deletes the removed children,
 * then inserts or rewrites each remaining child, and writes everything under one transaction that
 * ends with one SaveChanges. The private helpers open the context under the same name as Update,
 * and CSLA's DbContextManager hands back the context already open under that name, so their
 * tracked changes join Update's transaction. Fetch builds the list from one warrant's place rows
 * and then loads each place's power types.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Warrant.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Edit
{
    public class WarrantPowerPlaceEditListFactory : ObjectFactory
    {
        [RunLocal]
        public WarrantPowerPlaceEditList Update(WarrantPowerPlaceEditList obj)
        {
            // удаляем строки
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The returned list is the saved one, with its children marked old.
                var retVal = obj;
                using (var dpContextTransaction = ctx.DbContext.Database.BeginTransaction())
                {

                    // Deletes run before any insert or update in the same transaction.
                    var dltRows = GetDeletedList<WarrantPowerPlaceEdit>(obj);
                    foreach (var item in dltRows)
                    {
                        Delete(item);
                    }
                    // Clearing the deleted list keeps a later save from trying to remove the same
                    // rows again.
                    dltRows.Clear();
                    // List-changed events are muted while the children are written, because
                    // InsertObject assigns each new child's Id.
                    retVal.RaiseListChangedEvents = false;
                    foreach (var obj2 in obj)
                    {
                        // An old child with no changes is skipped here, but it is still marked old
                        // below.
                        if (obj2.IsNew)
                            InsertObject(obj2);
                        else if (obj2.IsDirty)
                            UpdateObject(obj2);
                    }
                    retVal.RaiseListChangedEvents = true;
                    // This SaveChanges writes the inserts, the place field changes, the re-added
                    // powers and the deletions queued by the helpers. UpdateObject's power
                    // removals were already sent by its own SaveChanges inside the same
                    // transaction.
                    ctx.DbContext.SaveChanges();
                    dpContextTransaction.Commit();

                    // Children are marked old only after the commit, so a failed save leaves their
                    // new and dirty flags as they were.
                    foreach (var obj2 in obj)
                    {
                        MarkOld(obj2);
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Builds a list of every place whose WarrantId equals id; an id with no places gives an
        /// empty list.
        /// </summary>
        public WarrantPowerPlaceEditList Fetch(Guid id)
        {
            var retVal = new WarrantPowerPlaceEditList();
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var data = ctx.DbContext.B2NWrntPowerPlace.Where(w => w.WarrantId == id);
                foreach (var item in data)
                {
                    // AddNew creates the child through the list, and MarkOld below turns it into a
                    // stored child so that a later save updates it instead of inserting it.
                    var wrntEdit = retVal.AddNew();
                    wrntEdit.Id = item.Id;
                    // A null WarrantId in the row leaves the child's WarrantId at its default.
                    if (item.WarrantId != null) wrntEdit.WarrantId = item.WarrantId.Value;
                    wrntEdit.Inn = item.Inn;
                    wrntEdit.Kpp = item.Kpp;
                    wrntEdit.Okato = item.Okato;
                    MarkOld(wrntEdit);
                }
                // Power types are read after the place loop, with one query per place, sorted by
                // type id. A place with no power rows keeps its default PowerList.
                foreach (var item in retVal)
                {
                    var tmp = item;
                    var dataPower = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == tmp.Id).OrderBy(o => o.WrntPowerTypeId).ToList();
                    if (dataPower.Any())
                    {
                    item.PowerList = dataPower.Select(subi => subi.WrntPowerTypeId).ToList();
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Replaces the stored power rows the same way as the single-place factory, but without its
        /// own transaction or final save. The removals are saved at once, while the place fields
        /// and the re-added rows wait for Update's SaveChanges.
        /// </summary>
        private void UpdateObject(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var data = ctx.DbContext.B2NWrntPowerPlace.FirstOrDefault(f => f.Id == obj.Id);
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
                }
            }
        }

        /// <summary>
        /// Queues the place row and its power rows without saving; they reach the database through
        /// Update's SaveChanges. A null PowerList adds no power rows.
        /// </summary>
        private void InsertObject(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A fresh key is made for every insert and copied back to obj.Id.
                var id = Guid.NewGuid();
                obj.Id = id;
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
            }

        }

        /// <summary>
        /// Queues removal of the place's power rows and of the place row. Nothing is sent until
        /// Update's SaveChanges, which runs in the same transaction.
        /// </summary>
        private void Delete(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var data2 = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == obj.Id);
                ctx.DbContext.B2NWrntPower.RemoveRange(data2);
                var data = ctx.DbContext.B2NWrntPowerPlace.FirstOrDefault(f => f.Id == obj.Id);
                if (data != null)
                {
                    ctx.DbContext.B2NWrntPowerPlace.Remove(data);
                }
            }
        }
    }
}
