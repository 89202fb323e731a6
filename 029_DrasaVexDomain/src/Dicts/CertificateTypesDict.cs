/*
 * Caches CertificateTypeInfo items by integer id through DictManager. An id not yet cached is
 * loaded once via the CSLA data portal.
 */
using DrasaVex.Domain.CertificateType.Info;

namespace DrasaVex.Domain.Dicts
{
    public class CertificateTypesDict : DictManager<CertificateTypesDict, CertificateTypeInfo, int>
    {
        protected override DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo FetchItem(int aID)
        {
            return Csla.DataPortal.Fetch<CertificateTypeInfo>(aID);
        }
        protected override bool IdsEqual(ref int aId1, ref int aId2)
        {
            return (aId1 == aId2);
        }

    }
}
