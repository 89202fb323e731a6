/*
 * A read-only list of certificate type entries, loaded by the named factory with a group id as the
 * fetch criteria.
 */
using System;
using Csla;

namespace DrasaVex.Domain.CertificateType.Info
{
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CertificateType.Info.CertificateTypeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CertificateTypeInfoList : ReadOnlyListBase<CertificateTypeInfoList, CertificateTypeInfo>
    {
        public static CertificateTypeInfoList GetRecordsByGroup(int groupId)
        {
            return DataPortal.Fetch<CertificateTypeInfoList>(groupId);
        }
    }
}
