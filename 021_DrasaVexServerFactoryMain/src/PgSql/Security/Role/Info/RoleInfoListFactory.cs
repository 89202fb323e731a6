using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Server;
using Csla.Rules;
using Csla;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.Role.Info;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Security.Role.Criteria;
using DrasaVex.Domain.Security.User.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.Role.Info
{
   /// <summary>
   /// Фабрика для получения кмпактного списка ролей КИП
   /// </summary>
   public class RoleInfoListFactory : ObjectFactory
   {
      /// <summary>
      /// Метод выполняет получение компактного списка ролей КИП
      /// </summary>
      /// <returns>Возвращает список "Список ролей, отображаемых в компактном списке ролей(RoleInfoList)"</returns>
      public RoleInfoList Fetch()
      {
         // Each overload builds the list with read-only lifted, fills it, then locks it again, so
         // callers always receive a read-only list.
         RoleInfoList risList = new RoleInfoList();

         SetIsReadOnly(risList, false);

         List<B2NRole> dtoRi;
         using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
         {
            // Only physical roles are listed, ordered by name; the list is empty when none exist.
            dtoRi = ctx.DbContext.B2NRole.Where(r => r.RoleType == (int)RoleType.Physical).OrderBy(r => r.Name).ToList();
         }

         // The context is already disposed here, so the mapping works only on the materialised
         // rows.
         DtoToInfo(dtoRi, risList);

         SetIsReadOnly(risList, true);

         return risList;
      }

      /// <summary>
      /// Метод выполняет получение компактного списка ролей КИП
      /// </summary>
      /// <param name="criteria">Критерий проверки создания роли ("CreateCriteria(Name, Id)")</param>
      /// <returns>Возвращает список "Список ролей, отображаемых в компактном списке ролей(RoleInfoList)"</returns>
      public RoleInfoList Fetch(CheckExistCriteria criteria)
      {
         RoleInfoList risList = new RoleInfoList();

         SetIsReadOnly(risList, false);

         List<B2NRole> dtoRi;
         using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
         {
            // A name clash is matched case-insensitively by comparing upper-cased names, and the
            // role with criteria.Id is excluded, so a role being edited does not clash with
            // itself. A non-empty result means the name is already taken.
            dtoRi = ctx.DbContext.B2NRole.Where(r => r.RoleType == (int)RoleType.Physical && r.Name.ToUpper() == criteria.Name.ToUpper() && r.Id != criteria.Id).OrderBy(r => r.Name).ToList();
         }

         DtoToInfo(dtoRi, risList);

         SetIsReadOnly(risList, true);

         return risList;
      }

      /// <summary>
      /// Метод выполняет получение компактного списка ролей КИП
      /// </summary>
      /// <param name="criteria">Критерий проверки создания роли ("ActualCriteria(ExceptList)")</param>
      /// <returns>Возвращает список "Список ролей, отображаемых в компактном списке ролей(RoleInfoList)"</returns>
      public RoleInfoList Fetch(ActualCriteria criteria)
      {
         RoleInfoList risList = new RoleInfoList();

         SetIsReadOnly(risList, false);

         List<B2NRole> dtoRi;
         using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
         {
            // Roles that are disabled, or whose Id is in ExceptList, are left out; ExceptList must
            // not be null, because Contains is translated into the query.
            dtoRi = ctx.DbContext.B2NRole.Where(r => r.RoleType == (int)RoleType.Physical && r.Disabled == false && !criteria.ExceptList.Contains((Guid)r.Id)).OrderBy(r => r.Name).ToList();
         }

         DtoToInfo(dtoRi, risList);

         SetIsReadOnly(risList, true);

         return risList;
      }

      /// <summary>
      /// Метод выполняет преобразование из DTO В объет "RoleInfo"
      /// </summary>
      /// <param name="dtoList">Список "DTO-объект роли(B2NRole)"</param>
      /// <param name="res">Список "Список ролей, отображаемых в компактном списке ролей(RoleInfoList)"</param>
      private void DtoToInfo(List<B2NRole> dtoList, RoleInfoList res)
      {
         foreach (var dto in dtoList)
         {
            var ri = new RoleInfo();

            LoadProperty(ri, RoleInfo.IdProperty, (Guid)dto.Id);
            LoadProperty(ri, RoleInfo.NameProperty, dto.Name);
            // RoleType is read with .Value, so a row with a null type throws here.
            LoadProperty(ri, RoleInfo.TypeProperty, (RoleType)dto.RoleType.Value);
            LoadProperty(ri, RoleInfo.CommentProperty, dto.Comment);
            // The boxing cast makes Disabled go through the untyped LoadProperty overload.
            LoadProperty(ri, RoleInfo.DisabledProperty, (object)dto.Disabled);

            res.Add(ri);
         }
      }
   }
}
