/*
 * Builds the fixed navigator tree for one tax payer, as a read-only list of nodes. Fetch first
 * reads the payer with its subject in one EF6 context, taking the subject's INN and whether child
 * branch-office records exist. It then unlocks the list, adds three nodes every payer gets, and
 * adds the branch nodes only when that flag is false. The list is locked again before it is
 * returned. Every node carries the same tax payer id, INN and flag.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorTaxPayerDetails.Info
{
  using Criteria = DrasaVex.Domain.NavigatorTaxPayerDetails.Criteria;
  using Info = DrasaVex.Domain.NavigatorTaxPayerDetails.Info;

  /// <summary>
  /// CSLA object factory: the data portal calls Fetch with a criteria object, and the factory fills
  /// the list through the protected LoadProperty and SetIsReadOnly helpers.
  /// </summary>
  public class NavigatorTaxPayerDetailsInfoListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Result counts: a payer with child branch records gets 3 nodes; otherwise it gets 4, or 5
    /// when ShowClosedBranches is set.
    /// </summary>
    public Info.NavigatorTaxPayerDetailsInfoList Fetch(Criteria.NavigatorTaxPayerDetailsCriteria criteria)
    {
      Info.NavigatorTaxPayerDetailsInfoList navigatorInfoList = new Info.NavigatorTaxPayerDetailsInfoList();

      // Stays empty only if the lookup below fails, and then First throws before any node is
      // built.
      string taxPayerInn = string.Empty;

      // если в карточке субъекта существует обособленное подразделение / филиал
      bool existsBrunch = false;

      // The context is disposed at the end of this block, so both queries finish before the list
      // is built.
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // First throws if no tax payer has the criteria id, so a wrong id fails the whole fetch
        // rather than returning an empty list.
        var taxPayer = ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject)
                                   .First(t => t.Id == criteria.TaxPayerId);
        taxPayerInn = taxPayer.B2NSubject.Inn;
        // For a type value of 8 the child-branch query is skipped, so the flag stays false and
        // that payer also gets the branch nodes.
        var isBranch = (int)taxPayer.TaxPayerType == 8;

        if (!isBranch)
        {
          // Any asks the database for a yes/no answer and loads no branch rows; a match needs both
          // the same id and at least one child branch record.
          existsBrunch = ctx.DbContext.B2NTaxPayer
                            .Include(t => t.B2NSubject.B2NBranchOffice_ChildId)
                            .Any(t => t.Id == criteria.TaxPayerId && t.B2NSubject.B2NBranchOffice_ChildId.Count > 0);
        }
      }

      // The list must be unlocked for Add to work.
      SetIsReadOnly(navigatorInfoList, false);

      Info.NavigatorTaxPayerDetailsInfo item;

      // Each node has a fixed Guid and a fixed ImageIndex, so a given node keeps the same id on
      // every fetch.
      item = new Info.NavigatorTaxPayerDetailsInfo();
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IdProperty, new Guid("cc60ef72-6d23-42c8-bfb6-406fec3c3ed1"));
      // ".." is this first node's display name.
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemNameProperty, "..");
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 0);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemTypeProperty, DrasaVex.Domain.Enums.NavigatorItemType.OneTaxPayer);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IsBranchProperty, existsBrunch);
      navigatorInfoList.Add(item);

      item = new Info.NavigatorTaxPayerDetailsInfo();
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IdProperty, new Guid("c2c1018d-a286-47a3-aedc-3dac2d6d62d5"));
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemNameProperty, "Комплекты документов/отчетности");
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 1);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemTypeProperty, DrasaVex.Domain.Enums.NavigatorItemType.AllReportStreams);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IsBranchProperty, existsBrunch);
      navigatorInfoList.Add(item);

      item = new Info.NavigatorTaxPayerDetailsInfo();
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IdProperty, new Guid("b4531ca7-0d6d-4bf3-891b-3afb03a1e79e"));
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemNameProperty, "Должностные лица и представители");
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 2);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemTypeProperty, DrasaVex.Domain.Enums.NavigatorItemType.AllExecutive);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
      LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IsBranchProperty, existsBrunch);
      navigatorInfoList.Add(item);

      // Example: with two child branch records the flag is true, so this block is skipped and the
      // list ends after three nodes.
      if (!existsBrunch)
      {
          item = new Info.NavigatorTaxPayerDetailsInfo();
          LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IdProperty, new Guid("8c3f5af6-8648-4aa6-adee-3de46b1bcbb0"));
          LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemNameProperty, "Обособленные подразделения / Филиалы");
          LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 3);
          LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemTypeProperty, DrasaVex.Domain.Enums.NavigatorItemType.AllBranches);
          LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
          LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
          LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IsBranchProperty, existsBrunch);
          navigatorInfoList.Add(item);
          
          // The closed-branches node is added only inside the open-branches block, after the
          // open-branches node, so it never appears on its own.
          if (criteria.ShowClosedBranches)
          {
              item = new Info.NavigatorTaxPayerDetailsInfo();
              LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IdProperty, new Guid("fc86b599-4855-4634-9c75-40db5b3ebd2d"));
              LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemNameProperty, "Закрытые обособленные подразделения / филиалы");
              LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 4);
              LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.ItemTypeProperty, DrasaVex.Domain.Enums.NavigatorItemType.AllClosedBranches);
              LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
              LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
              LoadProperty(item, Info.NavigatorTaxPayerDetailsInfo.IsBranchProperty, existsBrunch);
              navigatorInfoList.Add(item);
          }
      }

      // Locks the list again so callers get it read-only.
      SetIsReadOnly(navigatorInfoList, true);
      return navigatorInfoList;
    }
  }
}
