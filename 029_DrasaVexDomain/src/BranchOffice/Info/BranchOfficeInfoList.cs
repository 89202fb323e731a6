/*
 * Read-only list of BranchOfficeInfo items, where Select hands the head taxpayer id to the data
 * portal and the factory named in the attribute builds and fills the list.
 */
using System;
using Csla;
using Csla.Server;


namespace DrasaVex.Domain.BranchOffice.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Info.BranchOfficeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class BranchOfficeInfoList : ReadOnlyListBase<BranchOfficeInfoList, BranchOfficeInfo>
    {
        #region Factory Methods

        public static BranchOfficeInfoList Select(Guid headTaxPayerId)
        {
            return DataPortal.Fetch<BranchOfficeInfoList>(headTaxPayerId
                );
        }

        #endregion
    }
}
