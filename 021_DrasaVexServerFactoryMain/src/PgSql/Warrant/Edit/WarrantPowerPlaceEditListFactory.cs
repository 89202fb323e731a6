/*
 * Loads and saves the list of warrant power places that belong to one warrant, through Entity
 * Framework and CSLA. Fetch reads the places whose warrant id matches, then loads each place's
 * power type ids in ascending order. Update runs inside one transaction: removed children are
 * deleted first, then new children are inserted and dirty ones updated, and a single SaveChanges
 * before the commit flushes the queued changes. While Update holds the named context, the helpers
 * ask DbContextManager for the same name, so they work on Update's context and mostly leave saving
 * to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Edit
{
    public class WarrantPowerPlaceEditListFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocal]
        public WarrantPowerPlaceEditList Update(WarrantPowerPlaceEditList obj)
        {
            // The manager stays open for the whole save, so the helpers reuse its context and
            // their changes fall under the transaction begun next.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                WarrantPowerPlaceEditList warrantPowerPlaceList = obj;
                using (var transaction = ctx.DbContext.Database.BeginTransaction())
                {
                    // Deletions run before inserts and updates, and the deleted list is cleared
                    // afterwards so these children are not deleted again on a later save.
                    var deleted = GetDeletedList<WarrantPowerPlaceEdit>(obj);
                    foreach (WarrantPowerPlaceEdit child in deleted)
                    {
                        this.Delete(child);
                    }
                    deleted.Clear();

                    // List change events are switched off while children are written, since
                    // InsertObject assigns Id through the property setter.
                    warrantPowerPlaceList.RaiseListChangedEvents = false;
                    foreach (WarrantPowerPlaceEdit item in obj)
                    {
                        if (item.IsNew)
                            InsertObject(item);
                        else if (item.IsDirty)
                            UpdateObject(item);
                    }
                    warrantPowerPlaceList.RaiseListChangedEvents = true;

                    // Queued inserts, place updates and deletes are flushed here; any part already
                    // saved by UpdateObject is still inside the same transaction.
                    ctx.DbContext.SaveChanges();

                    transaction.Commit();

                    // Children are marked old only after the commit, so a failure before it leaves
                    // their new or dirty flags unchanged.
                    foreach (WarrantPowerPlaceEdit item in obj)
                    {
                        MarkOld(item);
                    }
                }

                // The saved list itself is returned, with its children marked old.
                return warrantPowerPlaceList;
            }
        }
        /// <summary>
        /// Builds the list of places stored for the given warrant id, so an unknown id gives an
        /// empty list.
        /// </summary>
        public WarrantPowerPlaceEditList Fetch(System.Guid id)
        {
            var result = new WarrantPowerPlaceEditList();
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dtoList = ctx.DbContext.B2NWrntPowerPlace.Where(w => w.WarrantId == id);
                foreach (var dtoItems in dtoList)
                {
                    // Each row becomes a child added with AddNew, and marking it old stops the
                    // list from treating loaded items as new or dirty.
                    var item = result.AddNew();
                    item.Id = dtoItems.Id;
                    // WarrantId is nullable in the row; when it is null the item keeps its default
                    // value.
                    if (dtoItems.WarrantId != null) item.WarrantId = dtoItems.WarrantId.Value;
                    item.Inn = dtoItems.Inn;
                    item.Kpp = dtoItems.Kpp;
                    item.Okato = dtoItems.Okato;
                    MarkOld(item);
                }
                // Power rows are read in a second pass, one query per place, after the place query
                // has been fully read.
                foreach (WarrantPowerPlaceEdit item in result)
                {
                    var warrantPowerDtoList = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == item.Id).OrderBy(o => o.WrntPowerTypeId).ToList();
                    // PowerList is assigned only when rows exist, so a place without powers keeps
                    // whatever PowerList AddNew gave it.
                    if (warrantPowerDtoList.Any())
                    {
                        item.PowerList = warrantPowerDtoList.Select(subi => subi.WrntPowerTypeId).ToList();
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Follows the single-item update but without its own transaction or final save: old power
        /// rows are removed and saved at once, while the place values and new power rows wait for
        /// the SaveChanges in Update.
        /// </summary>
        private void UpdateObject(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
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
                    foreach (var item in warrantPowerDbList)
                    {
                        ctx.DbContext.B2NWrntPower.Remove(item);
                    }
                    ctx.DbContext.SaveChanges();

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
                }
                
            }

        }
        /// <summary>
        /// Gives the item a fresh key and queues its place row plus one power row per PowerList
        /// entry; nothing is saved in this method.
        /// </summary>
        private void InsertObject(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The inserted row gets a fresh key, which is copied back to the object.
                var id = System.Guid.NewGuid();
                obj.Id = id;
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
                    var warrantPowerTypeDtoList = obj.PowerList.Select(item => new B2NWrntPower
                    {
                        WrntPowerPlaceId = id,
                        WrntPowerTypeId = item
                    });
                    foreach (var warrantPowerDto in warrantPowerTypeDtoList)
                    {
                        ctx.DbContext.B2NWrntPower.Add(warrantPowerDto);
                    }
                }
            }

        }
        /// <summary>
        /// Queues removal of the place's power rows and then its row, skipping a missing place row;
        /// the changes are written by the SaveChanges in Update.
        /// </summary>
        private void Delete(WarrantPowerPlaceEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var warrantPowerDbList = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == obj.Id);
                ctx.DbContext.B2NWrntPower.RemoveRange(warrantPowerDbList);

                var warrantPower = ctx.DbContext.B2NWrntPowerPlace.FirstOrDefault(f => f.Id == obj.Id);
                if (warrantPower != null) ctx.DbContext.B2NWrntPowerPlace.Remove(warrantPower);
            }
        }
    }
}
