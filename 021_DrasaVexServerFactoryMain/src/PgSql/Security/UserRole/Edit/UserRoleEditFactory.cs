using Csla.Server;
using Csla.Rules;

using DrasaVex.Domain.Security.UserRole.Criteria;
using DrasaVex.Domain.Security.UserRole.Edit;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.UserRole.Edit
{
   /// <summary>
   /// Фабрика для получения экземпляра назначения роли конкретному пользователю на экран редактирования
   /// </summary>
   public class UserRoleEditFactory : ObjectFactory
   {
      /// <summary>
      /// Метод выполняет создание экземпляра новой сущности на экране редактирования
      /// </summary>
      /// <param name="criteria">Критерии создания экземпляра объекта "назначения роли будущего пользователю"</param>
      /// <returns>Возвращает экземпляра назначения роли конкретному пользователю</returns>
      public UserRoleEdit Create(CreateCriteria criteria)
      {
         UserRoleEdit userRole = null;

         using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
         {
            // If no role has this Id, null is returned and no assignment is created.
            var role = ctx.DbContext.B2NRole.FirstOrDefault(r => r.Id == criteria.RoleId);

            if (role != null)
            {
               const int BASE_ROLE_TYPE = 1;

               userRole = new UserRoleEdit();

               userRole.UserId = criteria.UserId;
               userRole.RoleId = role.Id;
               userRole.RoleComment = role.Comment;
               userRole.RoleName = role.Name;

               // A role counts as the base role only if both its type is 1 and its name matches
               // this exact string; renaming it breaks the check.
               userRole.IsBaseRole = (role.RoleType == BASE_ROLE_TYPE && role.Name == "Базовая роль");

               // Marked as child, so it is saved through its parent, not on its own.
               MarkAsChild(userRole);
            }
         }
         
         return userRole;
      }
   }
}
