/*
 * Reads one certificate type by id and copies its id, code, name and abbreviated name into a
 * CertificateTypeInfo.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.CertificateType.Info
{
    using System.Linq;
    using Csla;
    using Csla.Data;
    using Csla.Data.EF6;
    using Csla.Server;
    using Domain.CertificateType.Info;

    /// <summary>
    /// Класс-фабирки для CertificateTypeInfo и его коллекции
    /// </summary>
    public class CertificateTypeInfoFactory : ObjectFactory
    {
        public CertificateTypeInfo Fetch(int aID)
        {
            B2NCertificateType tmpDTO = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The row is read before the context is disposed; an unmatched id leaves tmpDTO
                // null.
                tmpDTO = ctx.DbContext.B2NCertificateType.FirstOrDefault(a => a.Id == aID);
            }

            return LoadFromDto(tmpDTO);
        }

        private CertificateTypeInfo LoadFromDto(B2NCertificateType aDto)
        {
            // The object is created before the null check, so an unknown id returns an info object
            // with default values and not null, unlike CertificateInfoFactory.
            CertificateTypeInfo tmpCertificateTypeInfo = new CertificateTypeInfo();

            if (aDto != null)
            {
                LoadProperty(tmpCertificateTypeInfo, CertificateTypeInfo.IdProperty, aDto.Id);
                LoadProperty(tmpCertificateTypeInfo, CertificateTypeInfo.CodeProperty, aDto.Code);
                LoadProperty(tmpCertificateTypeInfo, CertificateTypeInfo.NameProperty, aDto.Name);
                LoadProperty(tmpCertificateTypeInfo, CertificateTypeInfo.AbbrevNameProperty, aDto.AbbrevName);
            }
            return tmpCertificateTypeInfo;
        }
    }
}
