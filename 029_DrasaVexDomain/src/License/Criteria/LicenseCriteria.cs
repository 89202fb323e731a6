/*
 * Holds the filter values that LicenseInfoList.GetAll sends through the data portal to fetch a
 * license list.
 */
using System;
using Csla;

namespace DrasaVex.Domain.License.Criteria
{
    [Serializable]
    public class LicenseCriteria : CriteriaBase<LicenseCriteria>
    {
        public string Inn { get; set; }
        
        public int LicenseType { get; set; }

        public int FromQuarter { get; set; }

        public int FromYear { get; set; }

        public static LicenseCriteria Empty()
        {
            // Type and quarter become -1, while Inn stays null and FromYear stays zero.
            return new LicenseCriteria {LicenseType = -1, FromQuarter = -1};
        }
    }
}
