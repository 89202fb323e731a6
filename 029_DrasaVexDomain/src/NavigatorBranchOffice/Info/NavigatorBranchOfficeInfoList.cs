/*
 * Returns the branch-office navigator rows as a read-only CSLA list. GetList hands the criteria to
 * DataPortal.Fetch, and the ObjectFactory attribute routes that fetch to the named server factory
 * type instead of to a fetch method on this class.
 */
using Csla;
using Csla.Server;
using System;
using DrasaVex.Domain.NavigatorBranchOffice.Criteria;


namespace DrasaVex.Domain.NavigatorBranchOffice.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorBranchOffice.Info.NavigatorBranchOfficeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorBranchOfficeInfoList : ReadOnlyListBase<NavigatorBranchOfficeInfoList, NavigatorBranchOfficeInfo>
    {
        public static NavigatorBranchOfficeInfoList GetList(NavigatorBranchOfficeCriteria criteria)
        {
            return DataPortal.Fetch<NavigatorBranchOfficeInfoList>(criteria);
        }
    }
}
