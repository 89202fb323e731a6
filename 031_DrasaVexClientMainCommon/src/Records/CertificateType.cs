/*
 * Read-only record for a certificate type keyed by int, holding code, name and short name fetched
 * from CertificateTypeInfo. Its Data objects are shared through the repository cache by ID, so all
 * records with the same ID read one fetched copy.
 */
using Csla;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Domain.CertificateType.Info;

namespace DrasaVex.Client.Main.Common.Records
{
    /// <summary>
    /// Provides usage of CertificateType data in instant-access mode.
    /// </summary>
    public class CertificateType : RecordBase<CertificateType, int>, RecordBase<CertificateType, int>.IDataProvider
    {
        static CertificateType()
        {
            Provider = new CertificateType();
            // Turns on sharing, so each ID is fetched once into a cached Data. With
            // KeepInMemoryAfterUsage set, that entry stays after its last record closes. It is
            // dropped only when the cache reaches 500 entries and is emptied before the next one
            // is added.
            IsDataImmutable = true;
            KeepInMemoryAfterUsage = true;
        }
        private static readonly PropertyInfo<string> PCode = SimpleProperty<string>();
        public string Code
        {
            get { return PCode.Get(this); }
        }

        private static readonly PropertyInfo<string> PName = SimpleProperty<string>();
        public string Name
        {
            get { return PName.Get(this); }
        }

        private static readonly PropertyInfo<string> PAbbrevName = SimpleProperty<string>();
        public string AbbrevName
        {
            get { return PAbbrevName.Get(this); }
        }

        /// <summary>
        /// Loads data.
        /// </summary>
        /// <param name="aID">ID.</param>
        /// <param name="aData">Data object.</param>
        public void Fetch(int aID, Data aData)
        {
            var info = DataPortal.Fetch<CertificateTypeInfo>(aID);
            // Code, Name and AbbrevName take value slots 0, 1 and 2 in declaration order.
            aData.Set(PCode, info.Code);
            aData.Set(PName, info.Name);
            aData.Set(PAbbrevName, info.AbbrevName);
        }
    }
}
