/*
 * Saves a PasswordChangerEdit according to its CSLA state; only the new-object path writes to the
 * database, storing Password in the B2NUser row with the same Id.
 */
using DrasaVex.Domain.Security.User.Criteria;
using DrasaVex.Domain.Security.User.Edit;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.User.Edit
{
    /// <summary>
    /// Фабрика создания объектов <see cref='PasswordChangerEdit'/>.
    /// </summary>
    public class PasswordChangerEditFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocalAttribute()]
        public DrasaVex.Domain.Security.User.Edit.PasswordChangerEdit Update(DrasaVex.Domain.Security.User.Edit.PasswordChangerEdit obj)
        {
            // A deleted object that was never saved needs no database work and is returned as is;
            // after a delete, MarkNew lets it be inserted again.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                        Delete(obj.Id);
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                // BypassPropertyChecks lets the private methods read properties without rule and
                // authorization checks.
                using (BypassPropertyChecks(obj))
                    InsertObject(obj);
                // MarkOld clears the new and dirty state, so a second save does not insert again.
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

        private void UpdateObject(PasswordChangerEdit obj)
        {
            throw new System.NotSupportedException();
        }

        private void InsertObject(PasswordChangerEdit obj)
        {
            using (Csla.Data.EF6.DbContextManager<B2SqlDbContext> db = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var item = db.DbContext.B2NUser.FirstOrDefault(u => u.Id == obj.Id);
                // With no matching user, nothing is written and no error is raised, yet Update
                // still marks the object old.
                if (item != null)
                {
                    item.UserPassword = obj.Password;
                    db.DbContext.SaveChanges();
                }
            }
        }

        private void Delete(System.Guid id)
        {
            throw new System.NotSupportedException();
        }
    }
}
