/*
 * Read-only CSLA projection of a bank taxpayer with the same fields as the editable form. Every
 * property has only a getter backed by a managed property, so values exist only as placed there
 * when the object is loaded. The ObjectFactory attribute names the server factory the data portal
 * uses to build it. The legal person is exposed as the read-only LegalPersonInfo rather than the
 * editable type.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.LegalPerson.Info;

namespace DrasaVex.Domain.BankTaxPayer.Info
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BankTaxPayer.Info.BankTaxPayerInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class BankTaxPayerInfo : ReadOnlyBase<BankTaxPayerInfo>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }
        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(c => c.SubjectId);
        public Guid SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
        }
        /// <summary>
        /// No setter or load call appears here, so this holds whatever the loading code placed in
        /// it and reads null if nothing was loaded.
        /// </summary>
        public static readonly PropertyInfo<LegalPersonInfo> LegalPersonProperty = RegisterProperty<LegalPersonInfo>(c => c.LegalPerson);
        public LegalPersonInfo LegalPerson
        {
            get { return GetProperty(LegalPersonProperty); }
        }
        public static readonly PropertyInfo<string> RegNumberProperty = RegisterProperty<string>(c => c.RegNumber);
        public string RegNumber
        {
            get { return GetProperty(RegNumberProperty); }
        }
        public static readonly PropertyInfo<String> BikProperty = RegisterProperty<String>(c => c.Bik);
        public String Bik
        {
            get { return GetProperty(BikProperty); }
        }
        public static readonly PropertyInfo<String> MfoProperty = RegisterProperty<String>(c => c.Mfo);
        public String Mfo
        {
            get { return GetProperty(MfoProperty); }
        }
        public static readonly PropertyInfo<string> ReportReceiverProperty = RegisterProperty<string>(c => c.ReportReceiver);
        public string ReportReceiver
        {
            get { return GetProperty(ReportReceiverProperty); }
        }
        /// <summary>
        /// As in the editable form, the getter returns Credit for every instance and never reads
        /// this registered field, so a value loaded into it is not visible through the property.
        /// </summary>
        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);
        public TaxPayerTypeEnum TaxPayerType
        {
            get { return TaxPayerTypeEnum.Credit; }
        }

        public static readonly PropertyInfo<Guid> BankIdProperty = RegisterProperty<Guid>(c => c.BankId);
        public Guid BankId
        {
            get { return GetProperty(BankIdProperty); }
        }

        /// <summary>
        /// Exposed read-only like the rest. An instance whose loading step never set it reads
        /// false, the default for bool.
        /// </summary>
        public static readonly PropertyInfo<bool> IsBranchOfficeProperty = RegisterProperty<bool>(p => p.IsBranchOffice);

        public bool IsBranchOffice
        {
            get { return GetProperty(IsBranchOfficeProperty); }
        }


    }
}
