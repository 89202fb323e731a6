/*
 * Exposes one report stream record as a read-only CSLA business object that callers get only
 * through the two static GetReportStream methods. Each call goes through the CSLA data portal, and
 * the ObjectFactory attribute makes the portal hand the fetch to the server-side factory type
 * named in that string. That factory fills the registered fields. All state lives in CSLA's field
 * manager, addressed by the static PropertyInfo fields and read back through GetProperty, so the
 * class has no ordinary instance fields. The only computed member, IsClosed, is worked out from
 * the loaded LastYear and LastMonth values each time it is read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using DrasaVex.Domain.Enums;
using Csla;
using Csla.Serialization;
using Csla.Data;
using Csla.Rules;
using Csla.Core.FieldManager;
using DrasaVex.Domain.ReportStream.Criteria;

namespace DrasaVex.Domain.ReportStream.Info
{
    /// <summary>
    /// ReportStreamInfo.
    /// Имя файла для отчетных форм
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Info.ReportStreamInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportStreamInfo : ReadOnlyBase<ReportStreamInfo>
    {
        #region Business Methods

        /// <summary>
        /// Registration runs in static field initializers, once per type. The lambda supplies the
        /// name under which the field manager stores the value. Loading code addresses each value
        /// through these static PropertyInfo fields, so renaming or removing one changes what the
        /// factory has to set.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        /// <summary>
        /// Идентификатор отчетной формы
        /// Id Property
        /// </summary>
        public System.Guid Id
        {
            // GetProperty reads the value from the field manager, subject to CSLA's
            // read-authorization check for this property. If the factory never loaded the
            // property, the getter returns the type's default value.
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<System.Guid> TaxPayerIdProperty = RegisterProperty<System.Guid>(c => c.TaxPayerId);
        /// <summary>
        /// Идентификатор налогоплательщика (представителя)
        /// TaxPayerId Property
        /// </summary>
        public System.Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
        }

        public static readonly PropertyInfo<System.Guid> TaxPayerSubjectIdProperty = RegisterProperty<System.Guid>(c => c.TaxPayerSubjectId);
        /// <summary>
        /// Идентификатор Субьекта налогоплательщика
        /// TaxPayerSubjectId Property
        /// </summary>
        public System.Guid TaxPayerSubjectId
        {
            get { return GetProperty(TaxPayerSubjectIdProperty); }
        }

        /// <summary>
        /// The taxpayer type is a non-nullable enum, so an unloaded value reads as the enum's
        /// default member and cannot be told apart from a real one. The stream type below is
        /// nullable and can report absence.
        /// </summary>
        public static readonly PropertyInfo<DrasaVex.Domain.Enums.TaxPayerTypeEnum> TaxPayerTypeValueProperty = RegisterProperty<DrasaVex.Domain.Enums.TaxPayerTypeEnum>(c => c.TaxPayerTypeValue);
        /// <summary>
        /// Тип налогоплательщика (представителя)
        /// TaxpayerTypeValue Property
        /// </summary>
        public DrasaVex.Domain.Enums.TaxPayerTypeEnum TaxPayerTypeValue
        {
            get { return GetProperty(TaxPayerTypeValueProperty); }
        }

        public static readonly PropertyInfo<string> TaxPayerInnProperty = RegisterProperty<string>(c => c.TaxPayerInn);
        /// <summary>
        /// Код Инн субьекта налогоплательщика
        /// TaxpayerInn Property
        /// </summary>
        public string TaxPayerInn
        {
            get { return GetProperty(TaxPayerInnProperty); }
        }

        public static readonly PropertyInfo<string> TaxPayerKppProperty = RegisterProperty<string>(c => c.TaxPayerKpp);
        /// <summary>
        /// Код Кпп субьекта налогоплательщика
        /// TaxpayerKpp Property
        /// </summary>
        public string TaxPayerKpp
        {
            get { return GetProperty(TaxPayerKppProperty); }
        }

        public static readonly PropertyInfo<string> TaxPayerNameProperty = RegisterProperty<string>(c => c.TaxPayerName);
        /// <summary>
        /// Имя субьекта  налогоплательщика
        /// TaxpayerName Property
        /// </summary>
        public string TaxPayerName
        {
            get { return GetProperty(TaxPayerNameProperty); }
        }

        /// <summary>
        /// The static field name does not match the property it backs: the lambda registers the
        /// value under the name ReportStreamTypeValue. Code that looks properties up by name must
        /// use ReportStreamTypeValue, while code working with the field uses
        /// ReportStreamTypeProperty. Because the type is nullable, a stream may carry no type at
        /// all, and callers must handle null.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<DrasaVex.Domain.Enums.ReportStreamType>> ReportStreamTypeProperty = RegisterProperty<System.Nullable<DrasaVex.Domain.Enums.ReportStreamType>>(c => c.ReportStreamTypeValue);
        /// <summary>
        /// Тип потока для ОФР
        /// ReportStreamTypeValue Property
        /// </summary>
        public System.Nullable<DrasaVex.Domain.Enums.ReportStreamType> ReportStreamTypeValue
        {
            get { return GetProperty(ReportStreamTypeProperty); }
        }

        public static readonly PropertyInfo<string> ReportStreamNameProperty = RegisterProperty<string>(c => c.ReportStreamName);
        /// <summary>
        /// Полное имя  потока для отчетности
        /// ReportStreamName Property
        /// </summary>
        public string ReportStreamName
        {
            get { return GetProperty(ReportStreamNameProperty); }
        }

        public static readonly PropertyInfo<string> ReportStreamShortNameProperty = RegisterProperty<string>(c => c.ReportStreamShortName);
        /// <summary>
        /// Короткое имя потока для отчетности
        /// ReportStreamShortName Property
        /// </summary>
        public string ReportStreamShortName
        {
            get { return GetProperty(ReportStreamShortNameProperty); }
        }

        public static readonly PropertyInfo<string> DeliveryKppProperty = RegisterProperty<string>(c => c.DeliveryKpp);
        /// <summary>
        /// Кпп доставки  "все нули"
        /// DeliveryKpp Property
        /// </summary>
        public string DeliveryKpp
        {
            get { return GetProperty(DeliveryKppProperty); }
        }

        /// <summary>
        /// The first receiver is a plain Guid and so always holds some value. The second receiver
        /// is nullable, and a null Receiver2Id is the only way this object can show that there is
        /// no second receiver.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> ReceiverIdProperty = RegisterProperty<System.Guid>(c => c.ReceiverId);
        /// <summary>
        /// Id получателя данных для формирования отчетности (первая запятая)
        /// ReceiverId Property
        /// </summary>
        public System.Guid ReceiverId
        {
            get { return GetProperty(ReceiverIdProperty); }
        }

        /// <summary>
        /// Kept as a separate nullable property rather than a list, so at most two receivers can be
        /// carried, and consumers read each one on its own.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<System.Guid>> Receiver2IdProperty = RegisterProperty<System.Nullable<System.Guid>>(c => c.Receiver2Id);
        /// <summary>
        /// Id получателя данных для формирования отчетности (вторая запятая)
        /// Receiver2Id Property
        /// </summary>
        public System.Nullable<System.Guid> Receiver2Id
        {
            get { return GetProperty(Receiver2IdProperty); }
        }

        public static readonly PropertyInfo<string> FssSubCodeProperty = RegisterProperty<string>(c => c.FssSubCode);
        /// <summary>
        /// Код подразделения ФСС
        /// FssSubCode Property
        /// </summary>
        public string FssSubCode
        {
            get { return GetProperty(FssSubCodeProperty); }
        }

        public static readonly PropertyInfo<string> TfomsNumberProperty = RegisterProperty<string>(c => c.TfomsNumber);
        /// <summary>
        /// Номер ТФОМС
        /// TfomsNumber Property
        /// </summary>
        public string TfomsNumber
        {
            get { return GetProperty(TfomsNumberProperty); }
        }

        public static readonly PropertyInfo<string> TfomsNumberSelfProperty = RegisterProperty<string>(c => c.TfomsNumberSelf);
        /// <summary>
        /// Номер ТФОМС, от котрого поступил документ
        /// TfomsNumberSelf Property
        /// </summary>
        public string TfomsNumberSelf
        {
            get { return GetProperty(TfomsNumberSelfProperty); }
        }

        public static readonly PropertyInfo<string> OkatoProperty = RegisterProperty<string>(c => c.Okato);
        /// <summary>
        /// ОКАТО
        /// Okato Property
        /// </summary>
        public string Okato
        {
            get { return GetProperty(OkatoProperty); }
        }

        public static readonly PropertyInfo<string> OktmoProperty = RegisterProperty<string>(c => c.Oktmo);
        /// <summary>
        /// Oktmo
        /// Oktmo Property
        /// </summary>
        public string Oktmo
        {
            get { return GetProperty(OktmoProperty); }
        }

        public static readonly PropertyInfo<string> OfrAbonentCodeProperty = RegisterProperty<string>(c => c.OfrAbonentCode);
        /// <summary>
        /// Код абонента
        /// OfrAbonentCode Property
        /// </summary>
        public string OfrAbonentCode
        {
            get { return GetProperty(OfrAbonentCodeProperty); }
        }

        public static readonly PropertyInfo<string> SwiftCodeProperty = RegisterProperty<string>(c => c.SwiftCode);
        /// <summary>
        /// Код SWIFT банка
        /// SwiftCode Property
        /// </summary>
        public string SwiftCode
        {
            get { return GetProperty(SwiftCodeProperty); }
        }

        public static readonly PropertyInfo<string> OfrNationalBicProperty = RegisterProperty<string>(c => c.OfrNationalBic);
        /// <summary>
        /// Код БИК банка
        /// OfrNationalBic Property
        /// </summary>
        public string OfrNationalBic
        {
            get { return GetProperty(OfrNationalBicProperty); }
        }

        public static readonly PropertyInfo<string> OfrForeignTaxCodeProperty = RegisterProperty<string>(c => c.OfrForeignTaxCode);
        /// <summary>
        /// Идентификационный номер в стране регистрации
        /// OfrForeignTaxCode Property
        /// </summary>
        public string OfrForeignTaxCode
        {
            get { return GetProperty(OfrForeignTaxCodeProperty); }
        }

        public static readonly PropertyInfo<string> OfrForeignNameProperty = RegisterProperty<string>(c => c.OfrForeignName);
        /// <summary>
        /// Наименование юренлица в стране резидентства
        /// OfrForeignName Property
        /// </summary>
        public string OfrForeignName
        {
            get { return GetProperty(OfrForeignNameProperty); }
        }

        /// <summary>
        /// Unlike its neighbours, this integer has no enum type, so the class places no limit on
        /// which numbers it may hold. A null value means nothing was loaded.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<int>> OfrDeclarantTypeProperty = RegisterProperty<System.Nullable<int>>(c => c.OfrDeclarantType);
        /// <summary>
        /// OFR_DECLARANT Type
        /// OfrDeclarantType Property
        /// </summary>
        public System.Nullable<int> OfrDeclarantType
        {
            get { return GetProperty(OfrDeclarantTypeProperty); }
            // This is the only setter in the class. LoadProperty writes straight into the field
            // manager, skipping authorization and rule checks, which is how a read-only object can
            // still hold a value. Being private, it can be called only from inside this class.
            private set { LoadProperty(OfrDeclarantTypeProperty, value); }
        }

        /// <summary>
        /// Each of the four signer identifiers is nullable and independent of the four boolean
        /// flags further down. The class enforces no link between a flag being true and its
        /// identifier being present, so consumers must check both.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<System.Guid>> HeadSignEmployeeIDProperty = RegisterProperty<System.Nullable<System.Guid>>(c => c.HeadSignEmployeeID);
        /// <summary>
        /// Head Sign EmployeeID
        /// HeadSignEmployeeID Property
        /// </summary>
        public System.Nullable<System.Guid> HeadSignEmployeeID
        {
            get { return GetProperty(HeadSignEmployeeIDProperty); }
        }

        public static readonly PropertyInfo<System.Nullable<System.Guid>> AccountantSignEmployeeIDProperty = RegisterProperty<System.Nullable<System.Guid>>(c => c.AccountantSignEmployeeID);
        /// <summary>
        /// Accountant Sign EmployeeID
        /// AccountantSignEmployeeID Property
        /// </summary>
        public System.Nullable<System.Guid> AccountantSignEmployeeID
        {
            get { return GetProperty(AccountantSignEmployeeIDProperty); }
        }

        public static readonly PropertyInfo<System.Nullable<System.Guid>> AgentSignEnvoyIDProperty = RegisterProperty<System.Nullable<System.Guid>>(c => c.AgentSignEnvoyID);
        /// <summary>
        /// Agent Sign EnvoyID
        /// AgentSignEnvoyID Property
        /// </summary>
        public System.Nullable<System.Guid> AgentSignEnvoyID
        {
            get { return GetProperty(AgentSignEnvoyIDProperty); }
        }

        public static readonly PropertyInfo<System.Nullable<System.Guid>> ExecutorSignEmployeeIDProperty = RegisterProperty<System.Nullable<System.Guid>>(c => c.ExecutorSignEmployeeID);
        /// <summary>
        /// Executor Sign EmployeeID
        /// ExecutorSignEmployeeID Property
        /// </summary>
        public System.Nullable<System.Guid> ExecutorSignEmployeeID
        {
            get { return GetProperty(ExecutorSignEmployeeIDProperty); }
        }

        /// <summary>
        /// The signing flags are plain booleans, so any flag the factory does not load reads as
        /// false.
        /// </summary>
        public static readonly PropertyInfo<bool> IsHeadSignedProperty = RegisterProperty<bool>(c => c.IsHeadSigned);
        /// <summary>
        /// Подписывать от имени руководителя 
        /// IsHeadSigned Property
        /// </summary>
        public bool IsHeadSigned
        {
            get { return GetProperty(IsHeadSignedProperty); }
        }

        public static readonly PropertyInfo<bool> IsAccountantSignedProperty = RegisterProperty<bool>(c => c.IsAccountantSigned);
        /// <summary>
        /// Подписывать от имени бухгалтера 
        /// IsAccountantSigned Property
        /// </summary>
        public bool IsAccountantSigned
        {
            get { return GetProperty(IsAccountantSignedProperty); }
        }

        public static readonly PropertyInfo<bool> IsAgentSignedProperty = RegisterProperty<bool>(c => c.IsAgentSigned);
        /// <summary>
        /// Подписывать от имени представителя
        /// IsAgentSigned Property
        /// </summary>
        public bool IsAgentSigned
        {
            get { return GetProperty(IsAgentSignedProperty); }
        }

        public static readonly PropertyInfo<bool> IsExecutorSignedProperty = RegisterProperty<bool>(c => c.IsExecutorSigned);
        /// <summary>
        /// Подписывать от имени работника электронного документооборота
        /// IsExecutorSigned Property
        /// </summary>
        public bool IsExecutorSigned
        {
            get { return GetProperty(IsExecutorSignedProperty); }
        }

        /// <summary>
        /// Возвращает или задет признак автоматического формирования имени файла
        /// </summary>
        public static readonly PropertyInfo<bool> IsAutoNameProperty = RegisterProperty<bool>(c => c.IsAutoName);
        /// <summary>
        /// Возвращает или задет признак автоматического формирования имени файла
        /// IsAutoName Property
        /// </summary>
        public bool IsAutoName
        {
            // Like every other value here, the auto-name flag only reports what was loaded.
            // Nothing in this class builds or checks a file name from it.
            get { return GetProperty(IsAutoNameProperty); }
        }

        /// <summary>
        /// A string that may be null or empty as loaded. No format or length rule is applied to it
        /// here.
        /// </summary>
        public static readonly PropertyInfo<string> RfmIdentifierProperty = RegisterProperty<string>(c => c.RfmIdentifier);
        public string RfmIdentifier
        {
            get { return GetProperty(RfmIdentifierProperty); }
        }

        /// <summary>
        /// The month is nullable and is not range-checked here, so it holds whatever integer was
        /// loaded. Its only use inside this class is the null test in IsClosed.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<int>> LastMonthProperty = RegisterProperty<System.Nullable<int>>(c => c.LastMonth);
        public System.Nullable<int> LastMonth
        {
            get { return GetProperty(LastMonthProperty); }
        }

        /// <summary>
        /// The year is nullable for the same reason as the month. Together with LastMonth it
        /// decides IsClosed.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<int>> LastYearProperty = RegisterProperty<System.Nullable<int>>(c => c.LastYear);
        public System.Nullable<int> LastYear
        {
            get { return GetProperty(LastYearProperty); }
        }

        /// <summary>
        /// IsClosed is not a registered property. It is never stored or serialized; it is worked
        /// out from the current field values every time it is read.
        /// </summary>
        public bool IsClosed
        {
            // The result is true only when both values are present. For example, LastYear 7 with
            // LastMonth null gives false, and LastYear 7 with LastMonth 3 gives true. The actual
            // numbers are never inspected, so a month of 0 still counts as closed.
            get { return LastYear != null && LastMonth != null; }
        }

        #endregion

        #region Factory Methods
        
        /// <summary>
        /// Factory method. Loads a <see cref="ReportStreamInfo" /> object, based on given criteria.
        /// </summary>
        /// <param name="criteria">The criteria. source for fetch the object.</param>
        public static ReportStreamInfo GetReportStream(ReportStreamByDocIdCriteria criteria)
        {
            // DataPortal.Fetch passes the criteria object to the factory named in the
            // ObjectFactory attribute, which needs a fetch method accepting
            // ReportStreamByDocIdCriteria. Depending on data portal configuration this runs
            // in-process or on an application server. In the server case the object is serialized
            // back to the caller, which is why the class is marked Serializable.
            return DataPortal.Fetch<ReportStreamInfo>(criteria);
        }

        public static ReportStreamInfo GetReportStream(System.Guid id)
        {
            // The Guid is passed as the criteria object unchanged, so the factory must offer a
            // fetch method taking a Guid. Which record that Guid selects is decided there, not in
            // this class.
            return DataPortal.Fetch<ReportStreamInfo>(id);
        }

        #endregion
    }
}
