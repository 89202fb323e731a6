/*
 * Wraps one taxpayer Guid in a serializable CSLA criteria object so it can be passed to data
 * portal calls.
 */
using Csla;
using System;


namespace DrasaVex.Domain.Address.Criteria
{
    [Serializable]
    public class TaxPayerPostAddressInfoCiteria : CriteriaBase<TaxPayerPostAddressInfoCiteria>
    {
        public Guid TaxpayerID { get; set; }

        public TaxPayerPostAddressInfoCiteria(Guid TaxpayerID)
        {
            this.TaxpayerID = TaxpayerID;
        }

    }
}
