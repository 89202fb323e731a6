/*
 * Editable CSLA business object for a non-resident representative of a foreign organization as a
 * taxpayer, with its data access delegated to the server-side object factory named in its
 * attribute. Its values live in CSLA-registered properties: public setters go through SetProperty,
 * while the create step uses LoadProperty. The static factory methods create a new object through
 * DataPortal.Create (with or without a source object as criteria) or load one through
 * DataPortal.Fetch by id. DataPortal_Create fills in new identifiers and attaches a fresh
 * LegalPersonEdit that shares this object's SubjectId.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.LegalPerson.Edit;

namespace DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit
{
    /// <summary>
    /// Представляет нерезидента - представителя организации-нерезидента
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ForeignOrgRepTaxPayer.Edit.ForeignOrgRepTaxPayerEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ForeignOrgRepTaxPayerEdit : BusinessBase<ForeignOrgRepTaxPayerEdit>, ILegalPersonTaxPayer, ITaxPayer
    {
        #region Business Methods

        /// <summary>
        /// Идентификатор (=LegalPerson.Id)
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        /// <summary>
        /// Documented as equal to LegalPerson.Id, but this class never copies or compares the two
        /// values, so anything that sets one must keep the other in line.
        /// </summary>
        public System.Guid Id
        {
            get { return GetProperty<System.Guid>(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Идентификатор предмета (=LegalPerson.SubjectId)
        /// </summary>
        public static readonly PropertyInfo<System.Guid> SubjectIdProperty = RegisterProperty<System.Guid>(c => c.SubjectId);
        /// <summary>
        /// DataPortal_Create copies this value onto the attached LegalPersonEdit, so a new object
        /// and its legal person start with the same subject id.
        /// </summary>
        public System.Guid SubjectId
        {
            get { return GetProperty<System.Guid>(SubjectIdProperty); }
            set { SetProperty(SubjectIdProperty, value); }
        }

        /// <summary>
        /// Юрлицо
        /// </summary>
        public static readonly PropertyInfo<LegalPersonEdit> LegalPersonProperty = RegisterProperty<LegalPersonEdit>(c => c.LegalPerson);
        public LegalPersonEdit LegalPerson
        {
            get { return GetProperty<LegalPersonEdit>(LegalPersonProperty); }
            set { SetProperty(LegalPersonProperty, value); }
        }

        /// <summary>
        /// Returns the same instance the LegalPerson property holds, so changes made through it are
        /// seen through the property; it is null if no legal person was loaded.
        /// </summary>
        public LegalPersonEdit GetLegalPerson()
        {
            return this.LegalPerson;
        }


        /// <summary>
        /// Идентификатор представителя
        /// </summary>
        public static readonly PropertyInfo<System.Guid> ForeignOrgRepIdProperty = RegisterProperty<System.Guid>(c => c.ForeignOrgRepId);
        public System.Guid ForeignOrgRepId
        {
            get { return GetProperty<System.Guid>(ForeignOrgRepIdProperty); }
            set { SetProperty(ForeignOrgRepIdProperty, value); }
        }


        /// <summary>
        /// Полное наименование организации-нерезидента
        /// </summary>
        public static readonly PropertyInfo<System.String> ForeignOrgNameProperty = RegisterProperty<System.String>(c => c.ForeignOrgName);
        public System.String ForeignOrgName
        {
            get { return GetProperty<System.String>(ForeignOrgNameProperty); }
            set { SetProperty(ForeignOrgNameProperty, value); }
        }

        /// <summary>
        /// Код ИМНС
        /// </summary>
        public static readonly PropertyInfo<System.String> ForeignTpCodeProperty = RegisterProperty<System.String>(c => c.ForeignTpCode);
        public System.String ForeignTpCode
        {
            get { return GetProperty<System.String>(ForeignTpCodeProperty); }
            set { SetProperty(ForeignTpCodeProperty, value); }
        }

        /// <summary>
        /// Тип налогоплательщика
        /// </summary>
        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);
        /// <summary>
        /// The getter returns ForeignOrgRep without reading the registered value, so whatever the
        /// private setter loads, callers always see this one type.
        /// </summary>
        public TaxPayerTypeEnum TaxPayerType
        {
            get { return TaxPayerTypeEnum.ForeignOrgRep; }
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        }

        /// <summary>
        /// Страна регистрации (postcode)
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<System.Int32>> RegCountryIdProperty = RegisterProperty<System.Nullable<System.Int32>>(c => c.RegCountryId);
        /// <summary>
        /// A nullable country id, so null stands for "not set" rather than a real country.
        /// </summary>
        public System.Nullable<System.Int32> RegCountryId
        {
            get { return GetProperty<System.Nullable<System.Int32>>(RegCountryIdProperty); }
            set { SetProperty(RegCountryIdProperty, value); }
        }

        /// <summary>
        /// Адрес в стране регистрации
        /// </summary>
        public static readonly PropertyInfo<System.String> RegCountryAddressProperty = RegisterProperty<System.String>(c => c.RegCountryAddress);
        /// <summary>
        /// Free-text address; nothing here checks that it belongs to the country held in
        /// RegCountryId.
        /// </summary>
        public System.String RegCountryAddress
        {
            get { return GetProperty<System.String>(RegCountryAddressProperty); }
            set { SetProperty(RegCountryAddressProperty, value); }
        }

        /// <summary>
        /// Страна места нахождения (postcode)
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<System.Int32>> LocCountryIdProperty = RegisterProperty<System.Nullable<System.Int32>>(c => c.LocCountryId);
        public System.Nullable<System.Int32> LocCountryId
        {
            get { return GetProperty<System.Nullable<System.Int32>>(LocCountryIdProperty); }
            set { SetProperty(LocCountryIdProperty, value); }
        }

        /// <summary>
        /// Является филиалом
        /// </summary>
        public static readonly PropertyInfo<System.Boolean> IsBranchOfficeProperty = RegisterProperty<System.Boolean>(c => c.IsBranchOffice);
        public System.Boolean IsBranchOffice
        {
            get { return GetProperty<System.Boolean>(IsBranchOfficeProperty); }
            set { SetProperty(IsBranchOfficeProperty, value); }
        }

        #endregion

        #region Factory and Data Access Methods

        /// <summary>
        /// Создает объект класса.
        /// </summary>
        /// <returns>Созданный (не сохраненный в БД) объект класса.</returns>
        public static ForeignOrgRepTaxPayerEdit CreateTaxPayer()
        {
            // The returned object is new and not yet saved, as the summary says.
            return DataPortal.Create<ForeignOrgRepTaxPayerEdit>();
        }

        /// <summary>
        /// Возвращает объект класса по заданному идентификатору.
        /// </summary>
        /// <param name="id">Идентификатор объекта.</param>
        /// <returns>Объект класса.</returns>
        public static ForeignOrgRepTaxPayerEdit GetTaxPayerEdit(System.Guid id)
        {
            // The id is passed as the fetch criteria, so which record is found depends on the
            // object factory that handles it.
            return DataPortal.Fetch<ForeignOrgRepTaxPayerEdit>(id);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Создает объект класса на основе заданного объекта
        /// </summary>
        /// <param name="obj">Исходный объект.</param>
        /// <returns>Созданный (не сохраненный в БД) объект класса.</returns>
        public static ForeignOrgRepTaxPayerEdit CreateLikeTaxPayer(ForeignOrgRepTaxPayerEdit obj)
        {
            // The source object itself is the create criteria; which of its values reach the new
            // object depends on the object factory.
            return DataPortal.Create<ForeignOrgRepTaxPayerEdit>(obj);
        }

        /// <summary>
        /// Иницализация полей по умолчанию
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // The base create runs first, so the assignments below come after its default
            // handling.
            base.DataPortal_Create();

            // The legal person is created before the identifiers are assigned, so nothing it sets
            // up can depend on them.
            LegalPersonEdit legalPerson = DataPortal.Create<LegalPersonEdit>();
            // LoadProperty puts the initial values in place without authorization checks,
            // validation rules or change notifications.
            LoadProperty(IdProperty, System.Guid.NewGuid());
            // Id, ForeignOrgRepId and SubjectId each get their own new Guid here; none of them is
            // derived from another.
            LoadProperty(ForeignOrgRepIdProperty, System.Guid.NewGuid());
            LoadProperty(SubjectIdProperty, System.Guid.NewGuid());
            // This must follow the SubjectId assignment: read any earlier, it would copy
            // Guid.Empty onto the legal person.
            legalPerson.SubjectId = this.SubjectId;
            // The legal person is attached only after its SubjectId is set, so the attached object
            // already matches this one.
            LoadProperty(LegalPersonProperty, legalPerson);
        }

        #endregion
    }
}
