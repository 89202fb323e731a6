/*
 * Builds a read-only list of taxpayers for a role's permission tree and flags the ones the role
 * already covers. It loads taxpayers whose subject has no branch-office children, along with the
 * object ids from the role's taxpayer permission blocks. Each taxpayer becomes a TaxPayerInfo
 * through the data portal, and its in-role flag is then set from those ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Csla;
using Csla.Server;

using DrasaVex.Domain.Security.TaxPayer.Criteria;
using DrasaVex.Domain.Security.TaxPayer.Info;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.TaxPayer.Info
{
   /// <summary>
   /// Фабрика для получения компактного списка налогоплательщиков
   /// </summary>
   public class TaxPayerInfoListFactory : ObjectFactory
   {
      public TaxPayerInfoList Fetch(FetchListCriteria criteria)
      {
         // Создаем пустой список
         var tpList = new TaxPayerInfoList();

         SetIsReadOnly(tpList, false);

         // List-changed notifications stay off while the list is filled.
         tpList.RaiseListChangedEvents = false;
         
         // Извлекаем данные
         List<B2NTaxPayer> dtoTp = null;
         List<Guid> permTaxPayers = null;

         using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
         {
            dtoTp = ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NBranchOffice_ChildId).Where(t => t.B2NSubject.B2NBranchOffice_ChildId.Count == 0).ToList();

            // Формируем список разрешений для данной роли на дерево налогоплательщиков
            int val = (int)DrasaVex.Domain.Security.Enum.PermissionBlockType.TaxPayerBlock;
            // Objects from the block with criteria.PermBlockId are excluded, so a taxpayer listed
            // only in the block being edited gets false.
            permTaxPayers = ctx.DbContext.B2NPermObject.Include(o => o.B2NPermBlock)
                           .Where(o => o.B2NPermBlock.RoleId == criteria.RoleId &&
                                       o.B2NPermBlock.BlockType.Value == val &&
                                       o.PermBlockId != criteria.PermBlockId)
                           .Select(o => (Guid)o.ObjectId.Value)
                           .ToList();
         }

         // Преобразуем список [ИФ/ЮЛ]
         foreach (var dtoTax in dtoTp)
         {
            // The DTO overload of the fetch sets IsUseInRole to false, and the next line
            // overwrites it.
            var tpInfo = DataPortal.Fetch<TaxPayerInfo>(dtoTax);

            LoadProperty(tpInfo, TaxPayerInfo.IsUseInRoleProperty, permTaxPayers.Contains(tpInfo.Id));

            tpList.Add(tpInfo);
         }

         tpList.RaiseListChangedEvents = true;

         // The list is locked again only after every item has been added.
         SetIsReadOnly(tpList, true);

         MarkOld(tpList);
         
         return tpList;
      }
   }
}
