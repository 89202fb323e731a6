/*
 * Bundles everything needed to print one document into a single read-only CSLA object. It holds
 * the registrar office, the document, the taxpayer, the report stream, the legal-person and
 * private-person records with their additional info, and the legal person's address. It also holds
 * a units-of-measure list, the signer and a head-of-taxpayer legal-person record. The class has no
 * setters or loading code; the data portal sends fetches to the server factory type named in the
 * ObjectFactory attribute. Every read goes through GetProperty and its read-authorization check.
 */
using System;

using Csla;
using Csla.Serialization;

using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.NsiOkei.Info;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Domain.DocumentPrinting.Info
{
    /// <summary>
    /// Информация о о документе для печати
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentPrinting.Info.DocumentPrintingInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentPrintingInfo : ReadOnlyBase<DocumentPrintingInfo>
    {
        /// <summary>
        /// Регистратор
        /// </summary>
        public static readonly PropertyInfo<StateAgencyOfficeInfo> StateAgencyProperty = RegisterProperty<StateAgencyOfficeInfo>(c => c.StateAgencyOffice);
        /// <summary>
        /// The field is named StateAgencyProperty, but the lambda registers it under the property
        /// name StateAgencyOffice, and that is the name CSLA uses for this value.
        /// </summary>
        public StateAgencyOfficeInfo StateAgencyOffice
        {
            get { return GetProperty(StateAgencyProperty); }
        }

        /// <summary>
        /// Документ
        /// </summary>
        public static readonly PropertyInfo<DocumentInfo> DocumentProperty = RegisterProperty<DocumentInfo>(c => c.Document);
        public DocumentInfo Document
        {
            get { return GetProperty(DocumentProperty); }
        }

        /// <summary>
        /// НП
        /// </summary>
        public static readonly PropertyInfo<TaxPayerInfo> TaxPayerProperty = RegisterProperty<TaxPayerInfo>(c => c.TaxPayer);
        public TaxPayerInfo TaxPayer
        {
            get { return GetProperty(TaxPayerProperty); }
        }

        /// <summary>
        /// Поток
        /// </summary>
        public static readonly PropertyInfo<ReportStreamInfo> StreamProperty = RegisterProperty<ReportStreamInfo>(c => c.Stream);
        public ReportStreamInfo Stream
        {
            get { return GetProperty(StreamProperty); }
        }

        /// <summary>
        /// ЮЛ
        /// </summary>
        public static readonly PropertyInfo<LegalPersonInfo> LegalPersonProperty = RegisterProperty<LegalPersonInfo>(c => c.LegalPerson);
        /// <summary>
        /// LegalPerson and HeadLp are both LegalPersonInfo, but they are kept in separate
        /// registered fields, so each is loaded and read independently.
        /// </summary>
        public LegalPersonInfo LegalPerson
        {
            get { return GetProperty(LegalPersonProperty); }
        }

        /// <summary>
        /// Адрес ЮЛ
        /// </summary>
        public static readonly PropertyInfo<AddressInfo> AddressProperty = RegisterProperty<AddressInfo>(c => c.Address);
        public AddressInfo Address
        {
            get { return GetProperty(AddressProperty); }
        }

        /// <summary>
        /// Справочник Едениц Измерений Баланса
        /// </summary>
        public static readonly PropertyInfo<OkeiInfoList> OkeiListProperty = RegisterProperty<OkeiInfoList>(c => c.OkeiList);
        /// <summary>
        /// Holds a list rather than a single item. GetProperty returns null for this or any other
        /// reference-type property here that was never loaded.
        /// </summary>
        public OkeiInfoList OkeiList
        {
            get { return GetProperty(OkeiListProperty); }
        }

        /// <summary>
        /// Подписант
        /// </summary>
        public static readonly PropertyInfo<DocumentSignerInfo> DocumentSignerProperty = RegisterProperty<DocumentSignerInfo>(c => c.DocumentSigner);
        public DocumentSignerInfo DocumentSigner
        {
            get { return GetProperty(DocumentSignerProperty); }
        }

        /// <summary>
        /// ФЛ
        /// </summary>
        public static readonly PropertyInfo<PrivatePersonInfo> PrivatePersonProperty = RegisterProperty<PrivatePersonInfo>(c => c.PrivatePerson);
        public PrivatePersonInfo PrivatePerson
        {
            get { return GetProperty(PrivatePersonProperty); }
        }

        /// <summary>
        /// Доп. инфо для ФЛ
        /// </summary>
        public static readonly PropertyInfo<PrivatePersonAddInfo> PrivatePersonAddProperty = RegisterProperty<PrivatePersonAddInfo>(c => c.PrivatePersonAdd);
        /// <summary>
        /// PrivatePersonAdd and LegalPersonAdd hold the additional info for the private-person and
        /// legal-person cases. They are separate from PrivatePersonInfo and LegalPersonInfo, which
        /// sit in their own fields.
        /// </summary>
        public PrivatePersonAddInfo PrivatePersonAdd
        {
            get { return GetProperty(PrivatePersonAddProperty); }
        }

        /// <summary>
        /// Доп. инфо для ЮЛ
        /// </summary>
        public static readonly PropertyInfo<LegalPersonAddInfo> LegalPersonAddProperty = RegisterProperty<LegalPersonAddInfo>(c => c.LegalPersonAdd);
        public LegalPersonAddInfo LegalPersonAdd
        {
            get { return GetProperty(LegalPersonAddProperty); }
        }

        /// <summary>
        /// Информация о руководителе НП (для ФЛ посылающей документ от лица ЮЛ)
        /// </summary>
        public static readonly PropertyInfo<LegalPersonInfo> HeadLpProperty = RegisterProperty<LegalPersonInfo>(c => c.HeadLp);
        /// <summary>
        /// Nothing in this class ties HeadLp to PrivatePerson or LegalPerson, so keeping them
        /// consistent is up to whatever loads the object.
        /// </summary>
        public LegalPersonInfo HeadLp
        {
            get { return GetProperty(HeadLpProperty); }
        }
    }
}
