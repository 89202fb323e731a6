/*
 * Builds read-only CertificateInfo objects from certificate rows. The row is either read by id
 * together with its certificate type, or supplied by the caller. Both paths go through
 * LoadFromDto, which returns null when there is no row.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Certificate.Info
{
    using System;
    using System.Linq;
    using Csla;
    using Csla.Data.EF6;
    using Csla.Server;
    using Domain.Certificate.Info;
    using System.Data.Entity;

    /// <summary>
    /// Класс-фабрика для
    /// </summary>
    public class CertificateInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Получение информации по id сертификата
        /// </summary>
        /// <param name="aId"></param>
        /// <returns></returns>
        [RunLocal]
        public CertificateInfo Fetch(Guid aId)
        {
            B2NCertificate tmpDTO = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The type is loaded in the same query, so LoadFromDto can read its code and name
                // after the context is disposed. The query runs before the using block ends.
                tmpDTO = ctx.DbContext.B2NCertificate.Include(s=>s.B2NCertificateType).FirstOrDefault(a => a.Id == aId);
            }

            return LoadFromDto(tmpDTO);
        }

        /// <summary>
        /// Builds the info from a row the caller has already read, with its type, from whichever
        /// database it names.
        /// </summary>
        [RunLocal]
        public CertificateInfo Fetch(B2NCertificate aDto)
        {
            return LoadFromDto(aDto);
        }

        private CertificateInfo LoadFromDto(B2NCertificate aDto)
        {
            // An unknown id yields null here and not an exception, unlike
            // CertificateEditFactory.Fetch(Guid).
            if (aDto == null)
            {
                return null;
            }

            CertificateInfo tmpCertInfo = new CertificateInfo();

            LoadProperty(tmpCertInfo, CertificateInfo.IdProperty, aDto.Id);

            // TypeId is nullable, and a row with no type gets CertificateType 0.
            LoadProperty(tmpCertInfo, CertificateInfo.CertificateTypeProperty, aDto.TypeId ?? 0);

            // Code and name keep their defaults when the type is absent or was not loaded, for
            // example when the row passed to the second Fetch was read without its type.
            if (aDto.B2NCertificateType != null)
            {
                LoadProperty(tmpCertInfo, CertificateInfo.CertificateCodeProperty, aDto.B2NCertificateType.Code);
                LoadProperty(tmpCertInfo, CertificateInfo.CertificateNameProperty, aDto.B2NCertificateType.Name);
            }

            LoadProperty(tmpCertInfo, CertificateInfo.SeriesProperty, aDto.Series);
            LoadProperty(tmpCertInfo, CertificateInfo.NumberProperty, aDto.Number);
            LoadProperty(tmpCertInfo, CertificateInfo.IssueDateProperty, aDto.IssueDate);
            LoadProperty(tmpCertInfo, CertificateInfo.IssueOrgProperty, aDto.IssueOrg);
            LoadProperty(tmpCertInfo, CertificateInfo.IssueOrgCodeProperty, aDto.IssueOrgCode);

            return tmpCertInfo;
        }
    }
}
