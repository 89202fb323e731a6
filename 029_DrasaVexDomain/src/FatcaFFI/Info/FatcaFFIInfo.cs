/*
 * Read-only CSLA item holding a name and a GIIN string, the element type of FatcaFFIInfoList.
 */
using System;
using Csla;

namespace DrasaVex.Domain.FatcaFFI.Info
{
    [Serializable]
    public class FatcaFFIInfo : ReadOnlyBase<FatcaFFIInfo>
    {
        public static readonly PropertyInfo<string> FatcaFFINameProperty =
            RegisterProperty(item => item.FatcaFFIName);
        public string FatcaFFIName
        {
            get { return GetProperty(FatcaFFINameProperty); }
        }

        public static readonly PropertyInfo<string> GIINProperty =
            RegisterProperty(item => item.GIIN);
        public string GIIN
        {
            // Unlike FatcaFFIName, GIIN uses ReadProperty, which skips CSLA's read authorization
            // check.
            get { return ReadProperty(GIINProperty); }
        }
    }
}
