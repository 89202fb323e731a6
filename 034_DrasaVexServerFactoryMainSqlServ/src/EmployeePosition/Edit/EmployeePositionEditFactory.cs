/*
 * Maps an editable position object to and from its database row. Create hands out a new object
 * with a fresh Guid and order number 1000. Fetch loads an existing row and marks the object old.
 * Update routes by the object's state to delete, insert or update, each in its own context, then
 * resets the state flags so the object matches what is stored.
 */
using System;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.EmployeePosition.Edit;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.EmployeePosition.Edit
{
    public class EmployeePositionEditFactory : ObjectFactory
    {
        /// <summary>
        /// Create touches no database, and RunLocal keeps it on the calling side.
        /// </summary>
        [RunLocal]
        public EmployeePositionEdit Create()
        {
            var res = new EmployeePositionEdit()
                          {
                              Id = Guid.NewGuid(),
                              OrderNum = 1000
                          };

            return res;
        }

        [RunLocal]
        public EmployeePositionEdit Update(EmployeePositionEdit obj)
        {
            // A deleted object that was never saved needs no database work. A stored one is
            // removed and then marked new, so saving it again would insert it.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets property reads skip authorization and rule checks
                    // during the write.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }

                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }

                // MarkOld clears the new and dirty flags, so the next Update on an unchanged
                // object does nothing.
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

        private void UpdateObject(EmployeePositionEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var data = (from p in ctx.DbContext.B2NEmployeePosition where p.Id == obj.Id select p).FirstOrDefault();
                if (data != null)
                {
                    // Blank names fall back on each other. An empty full name takes the short
                    // name, and an empty short name takes the first 100 characters of the full
                    // name, so a 150-character full name gives a 100-character short name.
                    data.FullName = string.IsNullOrWhiteSpace(obj.FullName) ? obj.ShortName : obj.FullName;
                    data.ShortName = string.IsNullOrWhiteSpace(obj.ShortName) ? obj.FullName.Substring(0, Math.Min(100, obj.FullName.Length)) : obj.ShortName;
                    data.OrderNum = obj.OrderNum;
                }

                // SaveChanges runs even when no row matched, so a missing row is skipped without
                // an error.
                ctx.DbContext.SaveChanges();
            }
        }

        private void InsertObject(EmployeePositionEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var data = new B2NEmployeePosition()
                               {
                                   Id = obj.Id,
                                   FullName = string.IsNullOrWhiteSpace(obj.FullName) ? obj.ShortName : obj.FullName,
                                   ShortName = string.IsNullOrWhiteSpace(obj.ShortName) ? obj.FullName.Substring(0, Math.Min(100, obj.FullName.Length)) : obj.ShortName,
                                   OrderNum = obj.OrderNum
                               };

                ctx.DbContext.B2NEmployeePosition.Add(data);
                ctx.DbContext.SaveChanges();
            }
        }

        private void Delete(Guid id)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var data = (from p in ctx.DbContext.B2NEmployeePosition where p.Id == id select p).FirstOrDefault();
                if (data != null)
                {
                    ctx.DbContext.B2NEmployeePosition.Remove(data);
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        public EmployeePositionEdit Fetch(Guid id)
        {
            EmployeePositionEdit res = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var data = (from p in ctx.DbContext.B2NEmployeePosition where p.Id == id select p).FirstOrDefault();
                // An unknown Id yields null instead of an object.
                if (data != null)
                {
                    res = new EmployeePositionEdit();
                    LoadProperty(res, EmployeePositionEdit.IdProperty, data.Id);
                    LoadProperty(res, EmployeePositionEdit.FullNameProperty, data.FullName);
                    LoadProperty(res, EmployeePositionEdit.ShortNameProperty, data.ShortName);
                    LoadProperty(res, EmployeePositionEdit.OrderNumProperty, data.OrderNum);
                    MarkOld(res);
                }
            }

            return res;
        }
    }
}
