/*
 * Creates a child UserRoleEdit for a user from an existing role, copying the role's id, name and
 * comment; nothing is written to the database.
 */
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.UserRole.Edit;
using DrasaVex.Domain.Security.UserRole.Criteria;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.UserRole.Edit
{
    /// <summary>
    /// Фабрика создания объектов <see cref='UserRoleEdit'/>.
    /// </summary>
    public class UserRoleEditFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Создание объекта <see cref='UserRoleEdit'/>.
        /// </summary>
        /// <param name='criteria'>Критерий отбора объекта.</param>
        public DrasaVex.Domain.Security.UserRole.Edit.UserRoleEdit Create(DrasaVex.Domain.Security.UserRole.Criteria.CreateCriteria criteria)
        {
            UserRoleEdit item = null;

            using (Csla.Data.EF6.DbContextManager<B2SqlDbContext> db = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var role = db.DbContext.B2NRole.FirstOrDefault(r => r.Id == criteria.RoleId);
                // An unknown RoleId yields a null result instead of an exception.
                if (role != null)
                {
                    const int baseRole = (int)DrasaVex.Domain.Security.Enum.RoleType.Base;

                    // IsBaseRole needs both the Base role type and an exact, case-sensitive
                    // in-memory match of Name to a fixed string.
                    item = new UserRoleEdit()
                    {
                        UserId = criteria.UserId,
                        RoleId = role.Id,
                        RoleComment = role.Comment,
                        RoleName = role.Name,
                        IsBaseRole = role.RoleType == baseRole && role.Name == "Базовая роль"
                    };
                    // MarkAsChild makes the object save through its parent rather than on its own.
                    MarkAsChild(item);
                }
            }

            return item;
        }
    }
}
