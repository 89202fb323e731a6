/*
 * Exposes a read-only snapshot of a legal person's supplementary details: registered and postal
 * addresses, a state registration certificate, registration and location countries, the head,
 * chief accountant and executor, a foreign organization representation, a register number and a
 * bank taxpayer record. Objects are built through the CSLA data portal, which the ObjectFactory
 * attribute sends to the factory type named in its string. This class has no setters or loading
 * code, so every value comes from that factory. Each property pairs a static PropertyInfo
 * registration with a getter that reads the stored value through GetProperty.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Certificate.Info;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Info;
using DrasaVex.Domain.BankTaxPayer.Info;

namespace DrasaVex.Domain.LegalPerson.Info
{
    /// <summary>
    /// Serializable lets the data portal copy the object between server and client. The
    /// ObjectFactory string must match the factory's full type and assembly name exactly, because
    /// the data portal resolves it by name at run time and a mismatch only fails when a fetch is
    /// attempted.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.LegalPerson.Info.LegalPersonAddInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class LegalPersonAddInfo : ReadOnlyBase<LegalPersonAddInfo>
    {
        #region Business Properties and Methods
        // Id
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// The getter has no setter, so once the factory has loaded the value it cannot change
        /// through this type. A value that was never loaded reads as Guid.Empty.
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }
        
        // Юридический адрес
        public static readonly PropertyInfo<AddressInfo> RegAddressProperty =
            RegisterProperty<AddressInfo>(c => c.RegAddress);
        public AddressInfo RegAddress
        {
            get { return GetProperty(RegAddressProperty); }
        }

        // Юридический адрес целиком
        public static readonly PropertyInfo<string> RegAddressFullProperty =
             RegisterProperty<string>(c => c.RegAddressFull);
        /// <summary>
        /// The structured RegAddress and this full-text string are stored separately, and nothing
        /// here builds one from the other. A factory that fills only one leaves them out of step.
        /// </summary>
        public string RegAddressFull
        {
            get { return GetProperty(RegAddressFullProperty); }
        }
        
        // Почтовый адрес
        public static readonly PropertyInfo<AddressInfo> PostAddressProperty =
            RegisterProperty<AddressInfo>(c => c.PostAddress);
        public AddressInfo PostAddress
        {
            get { return GetProperty(PostAddressProperty); }
        }
        
        // Сертификат о гос.рег.
        public static readonly PropertyInfo<CertificateInfo> CertificateProperty =
            RegisterProperty<CertificateInfo>(c => c.Certificate);
        public CertificateInfo Certificate
        {
            get { return GetProperty(CertificateProperty); }
        }
                
        // Страна регистрации
        public static readonly PropertyInfo<CountryInfo> RegCountryProperty =
            RegisterProperty<CountryInfo>(c => c.RegCountry);
        public CountryInfo RegCountry
        {
            get { return GetProperty(RegCountryProperty); }
        }
        
        // Страна фактического размещения
        public static readonly PropertyInfo<CountryInfo> PostCountryProperty =
            RegisterProperty<CountryInfo>(c => c.PostCountry);
        /// <summary>
        /// RegCountry and PostCountry share a type but use separate registration keys, so they can
        /// hold different countries.
        /// </summary>
        public CountryInfo PostCountry
        {
            get { return GetProperty(PostCountryProperty); }
        }
             
        // Руководитель
        public static readonly PropertyInfo<EmployeeInfo> HeadProperty =
            RegisterProperty<EmployeeInfo>(c => c.Head);
        /// <summary>
        /// Head, ChiefAcc and Executor are all EmployeeInfo under distinct keys. Nothing here stops
        /// the same employee from filling more than one role.
        /// </summary>
        public EmployeeInfo Head
        {
            get { return GetProperty(HeadProperty); }
        }
        
        // Главный бухгалтер
        public static readonly PropertyInfo<EmployeeInfo> ChiefAccProperty =
            RegisterProperty<EmployeeInfo>(c => c.ChiefAcc);
        public EmployeeInfo ChiefAcc
        {
            get { return GetProperty(ChiefAccProperty); }
        }
     
        // Исполнитель
        public static readonly PropertyInfo<EmployeeInfo> ExecutorProperty =
            RegisterProperty<EmployeeInfo>(c => c.Executor);
        public EmployeeInfo Executor
        {
            get { return GetProperty(ExecutorProperty); }
        }
                
        // Представительство иностранной организации
        public static readonly PropertyInfo<ForeignOrgRepTaxPayerInfo> ForeignOrgRepTaxPayerProperty =
            RegisterProperty<ForeignOrgRepTaxPayerInfo>(c => c.ForeignOrgRepTaxPayer);
        public ForeignOrgRepTaxPayerInfo ForeignOrgRepTaxPayer
        {
            get { return GetProperty(ForeignOrgRepTaxPayerProperty); }
        }
        
        // Номер в ОГРСС
        public static readonly PropertyInfo<string> EgrssdProperty =
            RegisterProperty<string>(c => c.Egrssd);
        public string Egrssd
        {
            get { return GetProperty(EgrssdProperty); }
        }

        // НП Банк
        public static readonly PropertyInfo<BankTaxPayerInfo> BankTaxPayerProperty =
            RegisterProperty<BankTaxPayerInfo>(c => c.BankTaxPayer);
        /// <summary>
        /// The RegisterProperty lambda must name the property it backs, because CSLA takes the
        /// property name from it.
        /// </summary>
        public BankTaxPayerInfo BankTaxPayer
        {
            get { return GetProperty(BankTaxPayerProperty); }
        }
        
        #endregion
    }
}
