/*
 * Produces the fixed set of navigator nodes shown under a single taxpayer, whose id comes in the
 * criteria. The taxpayer's INN and branch status are read from the database once. They are then
 * copied into every node along with the taxpayer id. The back, document-set and officials nodes
 * are always present, while the branch and closed-branch nodes depend on the branch status and on
 * ShowClosedBranches. The list is unlocked for the adds and locked again before it is returned.
 */
using Csla;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigatorTaxPayerDetails.Info;
using DrasaVex.Domain.NavigatorTaxPayerDetails.Criteria;
using System;
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigatorTaxPayerDetails.Info
{
    /// <summary>
    /// Класс содержит методы для получения списка списков НП.
    /// </summary>
    public class NavigatorTaxPayerDetailsInfoListFactory : ObjectFactory
    {
    
        /// <summary>
        /// Метод получает список списков НП. </summary>
        public NavigatorTaxPayerDetailsInfoList Fetch(NavigatorTaxPayerDetailsCriteria criteria)
        {
            NavigatorTaxPayerDetailsInfoList list = new NavigatorTaxPayerDetailsInfoList();
            string taxPayerInn = string.Empty;
            bool isBranch = false;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // First throws when no taxpayer has criteria.TaxPayerId, so the id must exist.
                var taxPayer =
                    ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject)
                        .First(t => t.Id == criteria.TaxPayerId);
                taxPayerInn = taxPayer.B2NSubject.Inn;
                // Individuals skip the branch query, so isBranch stays false for them and they
                // always get the branch nodes below.
                bool isTaxPayer = taxPayer.TaxPayerType.Value == (int)TaxPayerTypeEnum.Individual;
                if (!isTaxPayer)
                {
                    // A non-individual counts as a branch when its subject has any
                    // B2NBranchOffice_ChildId row. This is the same test
                    // NavigatorTaxPayerInfoListFactory.Fetch() uses for IsBranch.
                    isBranch = ctx.DbContext.B2NTaxPayer.Include(t => t.B2NSubject.B2NBranchOffice_ChildId).Any(t => t.Id == criteria.TaxPayerId && t.B2NSubject.B2NBranchOffice_ChildId.Count > 0);
                }
            }


            // Unlocks the list so the nodes can be added.
            SetIsReadOnly(list, false);


            NavigatorTaxPayerDetailsInfo info = new NavigatorTaxPayerDetailsInfo();
            // Each node has a fixed Guid id, so a given node keeps the same id across fetches and
            // across taxpayers. ImageIndex runs from 0 to 4 in node order.
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.IdProperty, Guid.Parse("CC60EF72-6D23-42C8-BFB6-406FEC3C3ED1"));
            // The Back node, labelled "..", is always added first.
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemNameProperty, "..");
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 0);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemTypeProperty, NavigatorItemType.Back);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.IsBranchProperty, isBranch);
            list.Add(info);

            info = new NavigatorTaxPayerDetailsInfo();
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.IdProperty, Guid.Parse("C2C1018D-A286-47A3-AEDC-3DAC2D6D62D5"));
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemNameProperty, "Комплекты документов/отчетности");
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 1);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemTypeProperty, NavigatorItemType.AllReportStreams);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.IsBranchProperty, isBranch);
            list.Add(info);

            info = new NavigatorTaxPayerDetailsInfo();
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.IdProperty, Guid.Parse("B4531CA7-0D6D-4BF3-891B-3AFB03A1E79E"));
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemNameProperty, "Должностные лица и представители");
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 2);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemTypeProperty, NavigatorItemType.AllExecutive);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
            LoadProperty(info, NavigatorTaxPayerDetailsInfo.IsBranchProperty, isBranch);
            list.Add(info);

            // Branches get only the three nodes above. A non-branch also gets the branches node,
            // plus the closed-branches node when ShowClosedBranches is true: that makes 5 nodes
            // with the flag and 4 without.
            if (! isBranch)
            {
                 info = new NavigatorTaxPayerDetailsInfo();
                LoadProperty(info, NavigatorTaxPayerDetailsInfo.IdProperty, Guid.Parse("8C3F5AF6-8648-4AA6-ADEE-3DE46B1BCBB0"));
                LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemNameProperty, "Обособленные подразделения / Филиалы");
                LoadProperty(info, NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 3);
                LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemTypeProperty, NavigatorItemType.AllBranches);
                LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
                LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
                LoadProperty(info, NavigatorTaxPayerDetailsInfo.IsBranchProperty, isBranch);
                list.Add(info);

                // ПОказывать закрытые подразделения?
                if (criteria.ShowClosedBranches)
                {
                    // isBranch is always false inside this block, so both branch nodes carry
                    // IsBranch false.
                    info = new NavigatorTaxPayerDetailsInfo();
                    LoadProperty(info, NavigatorTaxPayerDetailsInfo.IdProperty, Guid.Parse("FC86B599-4855-4634-9C75-40DB5B3EBD2D"));
                    LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemNameProperty, "Закрытые обособленные подразделения / филиалы");
                    LoadProperty(info, NavigatorTaxPayerDetailsInfo.ImageIndexProperty, 4);
                    LoadProperty(info, NavigatorTaxPayerDetailsInfo.ItemTypeProperty, NavigatorItemType.AllClosedBranches);
                    LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxPayerIdProperty, criteria.TaxPayerId);
                    LoadProperty(info, NavigatorTaxPayerDetailsInfo.TaxpayerInnProperty, taxPayerInn);
                    LoadProperty(info, NavigatorTaxPayerDetailsInfo.IsBranchProperty, isBranch);
                    list.Add(info);
                }

            }

            // Locks the list again so callers receive it read-only.
            SetIsReadOnly(list, true);
            return list;
        }
    }
}
