/*
 * A CSLA editable business object for an insurance taxpayer, whose data access is handled by the
 * server-side factory named in the ObjectFactory attribute. The static factory methods send create
 * and fetch requests through the data portal. DataPortal_Create runs locally and fills a new
 * instance: it gives the instance fresh Guids and attaches a new child LegalPersonEdit. That child
 * shares the taxpayer's SubjectId, which is how the two records are linked. TaxPayerType always
 * reads as Insurance, whatever value is stored for it.
 */
using System;
using Csla;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.InsuranceTaxPayer.Edit
{
    /// <summary>
    /// Страховая, полномочный представитель страховой.
    /// </summary> 
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.InsuranceTaxPayer.Edit.InsuranceTaxPayerEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class InsuranceTaxPayerEdit : BusinessBase<InsuranceTaxPayerEdit>, ILegalPersonTaxPayer, ITaxPayer
    {
        #region Свойства, объекты и примитивные переменные
        
        #region Идентификатор
        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            // SetProperty marks the object dirty, runs any rules for the property and raises
            // change notification, unlike the LoadProperty calls in DataPortal_Create.
            set { SetProperty(IdProperty, value); }
        } 
        #endregion

        #region Идентификатор субъекта доступа
        /// <summary>
        /// Идентификатор субъекта доступа
        /// </summary>
        public static readonly PropertyInfo<Guid> SubjectIdProperty =
            RegisterProperty<Guid>(c => c.SubjectId);
        /// <summary>
        /// Идентификатор субъекта доступа
        /// </summary>
        public Guid SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
            set { SetProperty(SubjectIdProperty, value); }
        } 
        #endregion

        #region Информация о юр. лице
        /// <summary>
        /// Юридическое лице
        /// </summary>
        public static readonly PropertyInfo<LegalPersonEdit> LegalPersonProperty =
            RegisterProperty<LegalPersonEdit>(c => c.LegalPerson);
        /// <summary>
        /// Юридическое лице
        /// </summary>
        public LegalPersonEdit LegalPerson
        {
            get { return GetProperty(LegalPersonProperty); }
            // Assigning a different LegalPersonEdit here does not copy SubjectId into it; only
            // DataPortal_Create makes that link.
            set { SetProperty(LegalPersonProperty, value); }
        } 
        #endregion

        #region Регистрационный номер
        /// <summary>
        /// Регистрационный номер
        /// </summary>
        public static readonly PropertyInfo<string> RegNumberProperty =
            RegisterProperty<string>(c => c.RegNumber);
        /// <summary>
        /// Регистрационный номер
        /// </summary>
        public string RegNumber
        {
            get { return GetProperty(RegNumberProperty); }
            set { SetProperty(RegNumberProperty, value); }
        } 
        #endregion
        
        #region Страховая
        /// <summary>
        /// Страховая
        /// </summary>
        public static readonly PropertyInfo<Guid> InsuranceIdProperty =
            RegisterProperty<Guid>(c => c.InsuranceId);
        /// <summary>
        /// Страховая
        /// </summary>
        public Guid InsuranceId
        {
            get { return GetProperty(InsuranceIdProperty); }
            set { SetProperty(InsuranceIdProperty, value); }
        } 
        #endregion
        #region Тип налогоплательщика
        /// <summary>
        /// Тип налогоплательщика
        /// </summary>
        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty =
            RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);
        /// <summary>
        /// Тип налогоплательщика
        /// </summary>
        public TaxPayerTypeEnum TaxPayerType
        {
            // The getter ignores the stored field and returns the constant, so a value loaded
            // through the setter is never seen through this property.
            get { return TaxPayerTypeEnum.Insurance; }
            // LoadProperty stores the value without rules, dirty marking or authorization checks.
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        } 
        #endregion

        #region Является ли филиалом
        /// <summary>
        /// Является ли филиалом
        /// </summary>
        public static readonly PropertyInfo<bool> IsBranchOfficeProperty =
            RegisterProperty<bool>(c => c.IsBranchOffice);
        /// <summary>
        /// Является ли филиалом
        /// </summary>
        public bool IsBranchOffice
        {
            get { return GetProperty(IsBranchOfficeProperty); }
            set { SetProperty(IsBranchOfficeProperty, value); }
        } 
        #endregion
        
        #endregion

        #region Утилитарные методы (не требуют создания экземпляра класса)

        /// <summary>
        /// Фабричный метод. Создает новый объект типа <see cref="InsuranceTaxPayerEdit"/>
        /// </summary> 
        public static InsuranceTaxPayerEdit CreateTaxPayer()
        {
            // Because of the ObjectFactory attribute, the CSLA data portal sends this create
            // request to the named factory type.
            return DataPortal.Create<InsuranceTaxPayerEdit>();
        }

        /// <summary>
        /// Фабричный метод. Возвращает существующий объект типа <see cref="InsuranceTaxPayerEdit"/>
        /// </summary> 
        public static InsuranceTaxPayerEdit GetTaxPayerEdit(Guid id)
        {
            // The id is passed as the fetch criteria, so the factory must accept a Guid criteria.
            return DataPortal.Fetch<InsuranceTaxPayerEdit>(id);
        }

        /// <summary>
        /// Возвращает юр. лицо, которому соответствует текущий налогоплательщик
        /// </summary>
        public LegalPersonEdit GetLegalPerson()
        {
            // Returns the same instance held in LegalPerson, not a copy; it is null if nothing was
            // loaded.
            return LegalPerson;
        }

        /// <summary>
        /// Фабричный метод. Создает объект типа <see cref="InsuranceTaxPayerEdit"/> на основании существующего
        /// </summary>
        public static InsuranceTaxPayerEdit CreateLikeTaxPayer(InsuranceTaxPayerEdit obj)
        {
            // The existing object travels as the create criteria; what gets copied from it is
            // decided by the data portal handler, not here.
            return DataPortal.Create<InsuranceTaxPayerEdit>(obj);
        }
        #endregion

        #region Создание нового и Конструктор

        /// <summary>
        /// Создать новый объект
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            // Lets the base class do its default create setup before the fields below are loaded.
            base.DataPortal_Create();

            // The child is created through its own data portal call before any Ids exist on this
            // object.
            LegalPersonEdit legalPerson = DataPortal.Create<LegalPersonEdit>();
            // LoadProperty is used so that these starting values do not mark the new object dirty
            // or trigger rules.
            LoadProperty(IdProperty, Guid.NewGuid());
            // InsuranceId gets a new random Guid rather than an existing insurance's id, so
            // callers must overwrite it to link a real insurance.
            LoadProperty(InsuranceIdProperty, Guid.NewGuid());
            LoadProperty(SubjectIdProperty, Guid.NewGuid());
            // This must follow the SubjectId load above; run earlier, it would read Guid.Empty and
            // the two objects would not share a subject.
            legalPerson.SubjectId = SubjectId;
            // The child is stored only after it has its SubjectId, so LegalPerson never exposes an
            // unlinked child.
            LoadProperty(LegalPersonProperty, legalPerson);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public InsuranceTaxPayerEdit()
        { }

        #endregion

    }
}
