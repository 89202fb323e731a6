/*
 * Loads one certificate by Guid on demand. The first property read makes the record's Data call
 * Fetch through the static Provider, which copies a CertificateInfo from the data portal into six
 * value slots. Type is a sub-record kept as an int ID and resolved to a CertificateType, whose
 * data is cached and shared across records.
 */
using System;
using Csla;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.Certificate.Info;

namespace DrasaVex.Client.Main.Common.Records
{
    /// <summary>
    /// Provides usage of Certificate data in instant-access mode.
    /// </summary>
    public class Certificate: RecordBase<Certificate, System.Guid>, RecordBase<Certificate, System.Guid>.IDataProvider
    {
        static Certificate()
        {
            Provider = new Certificate();
        }

        /// <summary>
        /// Declared first, so it takes value slot 0 and sub-record slot 0. Series through IssueCode
        /// follow in slots 1 to 5.
        /// </summary>
        private static readonly SubRecordInfo<CertificateType, int> PType = SubRecord<CertificateType, int>();

        public CertificateType Type
        {
            get { return PType.Get(this); }
        }

        private static readonly PropertyInfo<string> PSeries = SimpleProperty<string>();

        public string Series
        {
            get { return PSeries.Get(this); }
        }

        private static readonly PropertyInfo<string> PNumber = SimpleProperty<string>();

        public string Number
        {
            get { return PNumber.Get(this); }
        }

        private static readonly PropertyInfo<Nullable<DateTime>> PIssueDate = SimpleProperty<Nullable<DateTime>>();

        public Nullable<DateTime> IssueDate
        {
            // Null when the record has no data or the date was not set, since the default of a
            // nullable type is null.
            get { return PIssueDate.Get(this); }
        }

        private static readonly PropertyInfo<String> PIssureOrg = SimpleProperty<String>();

        public String IssureOrg
        {
            get { return PIssureOrg.Get(this); }
        }

        private static readonly PropertyInfo<String> PIssueCode = SimpleProperty<String>();

        public String IssueCode
        {
            get { return PIssueCode.Get(this); }
        }

        /// <summary>
        /// Fetches data instantly.
        /// </summary>
        /// <param name="aID">ID value to load.</param>
        /// <param name="aData">Data object to load into.</param>
        public void Fetch(Guid aID, Data aData)
        {
            var info = DataPortal.Fetch<CertificateInfo>(aID);
            // On each Type read, the int ID stored here is compared with the current
            // CertificateType sub-record's ID. A different ID closes the old sub-record and loads
            // a new one.
            aData.Set(PType, info.CertificateType.Denull());
            aData.Set(PSeries, info.Series);
            aData.Set(PNumber, info.Number);
            aData.Set(PIssueDate, info.IssueDate);
            aData.Set(PIssureOrg, info.IssueOrg);
            aData.Set(PIssueCode, info.IssueOrgCode);
        }
    }
}
