/*
 * Read-only list of LicenseInfo rows loaded by the named server factory, fetched either with
 * LicenseCriteria filters or with a single date.
 */
using System;
using System.Linq;
using Csla;
using DrasaVex.Domain.License.Criteria;

namespace DrasaVex.Domain.License.Info
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.License.Info.LicenseInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class LicenseInfoList : ReadOnlyListBase<LicenseInfoList, LicenseInfo>
    {

        public static LicenseInfoList GetAll(LicenseCriteria criteria)
        {
            return DataPortal.Fetch<LicenseInfoList>(criteria);
        }

        /// <summary>
        /// Fetches the whole list for the date and returns true when it holds at least one row.
        /// </summary>
        public static bool IsExistOldUserPermLicense(DateTime dateTime)
        {
            return DataPortal.Fetch<LicenseInfoList>(new PermLicenseCriteria { Date = dateTime }).Any();
        }
    }
}
