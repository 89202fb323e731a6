/*
 * Creates, saves, deletes and fetches employee positions for a CSLA editable object. Update picks
 * one action from the object's state flags; each private helper opens its own context and saves at
 * once. The state is then reset so the next save does the right thing. Insert and update both fill
 * a blank name from the other one.
 */
using System;
using Csla;
using System.Linq;
using Csla.Server;
using Csla.Data.EF6;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using System.Collections.Generic;

using DrasaVex.Domain.EmployeePosition.Edit;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.EmployeePosition.Edit
{
    public class EmployeePositionEditFactory : ObjectFactory
    {
        /// <summary>
        /// A new position gets a fresh id and an order number of 1000. Nothing is written to the
        /// database until Update runs.
        /// </summary>
        [RunLocal]
        public EmployeePositionEdit Create()
        {
            EmployeePositionEdit empsTypeDoc = new EmployeePositionEdit();
            empsTypeDoc.Id = Guid.NewGuid();
            empsTypeDoc.OrderNum = 1000;
            return empsTypeDoc;
        }

        [RunLocal]
        public EmployeePositionEdit Update(EmployeePositionEdit obj)
        {
            // The deleted flag is checked first, so an object that is both deleted and new is
            // dropped without any database call. An old object that is clean falls through every
            // branch and is returned unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // удаляем
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After the delete the object is marked new, so saving it again would insert
                    // it.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                // добавляем
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // MarkOld clears the new and dirty flags, so the next save takes the update
                // branch.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                // обновляем
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                MarkOld(obj);
            }

            return obj;
        }

        /// <summary>
        /// If no row has this id, nothing changes, though SaveChanges is still called.
        /// </summary>
        private void UpdateObject(Domain.EmployeePosition.Edit.EmployeePositionEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2ContextString.B2PgDbContext))
            {
                var sp = ctx.DbContext.B2NEmployeePosition.FirstOrDefault(p => p.Id == obj.Id);
                if (sp != null)
                {
                    // A blank full name takes the short name. A blank short name takes the first
                    // 100 characters of the full name; for example, a 150-character full name is
                    // cut to its first 100.
                    sp.FullName = string.IsNullOrWhiteSpace(obj.FullName) ? obj.ShortName : obj.FullName;
                    sp.ShortName = string.IsNullOrWhiteSpace(obj.ShortName)
                        ? obj.FullName.Substring(0, Math.Min(100, obj.FullName.Length))
                        : obj.ShortName;
                    sp.OrderNum = obj.OrderNum;
                }
                ctx.DbContext.SaveChanges();
            }
        }

        private void InsertObject(EmployeePositionEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2ContextString.B2PgDbContext))
            {
                ctx.DbContext.B2NEmployeePosition.Add(new B2NEmployeePosition
                {
                    Id = obj.Id,
                    FullName = string.IsNullOrWhiteSpace(obj.FullName) ? obj.ShortName : obj.FullName,
                    ShortName = string.IsNullOrWhiteSpace(obj.ShortName)
                        ? obj.FullName.Substring(0, Math.Min(100, obj.FullName.Length))
                        : obj.ShortName,
                    OrderNum = obj.OrderNum
                });
                ctx.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Deleting an id that has no row does nothing and saves nothing.
        /// </summary>
        private void Delete(Guid id)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2ContextString.B2PgDbContext))
            {
                var sp = ctx.DbContext.B2NEmployeePosition.FirstOrDefault(p => p.Id == id);
                if (sp != null)
                {
                    ctx.DbContext.B2NEmployeePosition.Remove(sp);
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns null when the id is not found. A found object is marked old, so saving it later
        /// updates the row instead of inserting one.
        /// </summary>
        public EmployeePositionEdit Fetch(Guid id)
        {
            EmployeePositionEdit obj = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2ContextString.B2PgDbContext))
            {
                var sp = ctx.DbContext.B2NEmployeePosition.FirstOrDefault(p => p.Id == id);
                if (sp != null)
                {
                    obj = new EmployeePositionEdit();
                    LoadProperty(obj, EmployeePositionEdit.IdProperty, sp.Id);
                    LoadProperty(obj, EmployeePositionEdit.FullNameProperty, sp.FullName);
                    LoadProperty(obj, EmployeePositionEdit.ShortNameProperty, sp.ShortName);
                    LoadProperty(obj, EmployeePositionEdit.OrderNumProperty, sp.OrderNum);
                    MarkOld(obj);
                }
            }
            return obj;
        }
    }
}
