/*
 * Carries the one date that LicenseInfoList.IsExistOldUserPermLicense fetches licenses by.
 */
using System;
using Csla;

namespace DrasaVex.Domain.License.Criteria
{
    [Serializable]
    public class PermLicenseCriteria : CriteriaBase<PermLicenseCriteria>
    {
        public DateTime Date { get; set; }
    }
}
