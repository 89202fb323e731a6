using System;
using Csla;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.LegalPerson.Edit;

namespace DrasaVex.Domain.NongovPfTaxPayer.Edit
{
    /// <summary>
    /// Налогоплательщик — негосударственный пенсионный фонд.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NongovPfTaxPayer.Edit.NongovPfTaxPayerEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NongovPfTaxPayerEdit : BusinessBase<NongovPfTaxPayerEdit>, ILegalPersonTaxPayer, ITaxPayer
    {
        /// <summary>
        /// ИД.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// ИД.
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// ИД типа субъекта.
        /// </summary>
        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(c => c.SubjectId);
        /// <summary>
        /// ИД типа субъекта.
        /// </summary>
        public Guid SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
            set { SetProperty(SubjectIdProperty, value); }
        }

        /// <summary>
        /// Юридическое лицо
        /// </summary>
        public static readonly PropertyInfo<LegalPersonEdit> LegalPersonProperty = RegisterProperty<LegalPersonEdit>(c => c.LegalPerson);
        /// <summary>
        /// Юридическое лицо
        /// </summary>
        public LegalPersonEdit LegalPerson
        {
            get { return GetProperty(LegalPersonProperty); }
            set { SetProperty(LegalPersonProperty, value); }
        }

        /// <summary>
        /// Тип НП.
        /// </summary>
        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);
        /// <summary>
        /// Тип НП.
        /// </summary>
        public TaxPayerTypeEnum TaxPayerType
        {
            // Always reports NongovPf regardless of the stored value, so the type cannot differ
            // from this class.
            get { return TaxPayerTypeEnum.NongovPf; }
            // The private setter writes the backing field without raising change notifications or
            // marking the object dirty.
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        }

        /// <summary>
        /// Это филиал.
        /// </summary>
        public static readonly PropertyInfo<bool> IsBranchOfficeProperty = RegisterProperty<bool>(c => c.IsBranchOffice);
        /// <summary>
        /// Это филиал.
        /// </summary>
        public bool IsBranchOffice
        {
            get { return GetProperty(IsBranchOfficeProperty); }
            set { SetProperty(IsBranchOfficeProperty, value); }
        }

        /// <summary>
        /// Создать Плательщика налога
        /// </summary>
        public static NongovPfTaxPayerEdit CreateTaxPayer()
        {
            return DataPortal.Create<NongovPfTaxPayerEdit>();
        }

        /// <summary>
        /// Инициализация экземпляра Плательщика налога
        /// </summary>
        /// <param name="id">Идентификатор записи</param>
        public static NongovPfTaxPayerEdit GetTaxPayerEdit(Guid id)
        {
            return DataPortal.Fetch<NongovPfTaxPayerEdit>(id);
        }

        /// <summary>
        /// Получить данные юридического лица.
        /// </summary>
        public LegalPersonEdit GetLegalPerson()
        {
            // Returns the same instance as LegalPerson, so changes made through it affect this
            // taxpayer.
            return LegalPerson;
        }


        /// <summary>
        /// Создать НП, похожее на указанное, вызывается в фактории Create
        /// </summary>
        /// <param name="obj">Шаблонное НП.</param>
        /// <returns></returns>
        public static NongovPfTaxPayerEdit CreateLikeTaxPayer(NongovPfTaxPayerEdit obj)
        {
            // The template object is passed to the data portal create; copying its values is left
            // to the factory.
            return DataPortal.Create<NongovPfTaxPayerEdit>(obj);
        }

        /// <summary>
        /// Иициализация базовых полей Окружения.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Base initialization runs first so the defaults loaded below are not overwritten.
            base.DataPortal_Create();
            var legalPerson = DataPortal.Create<LegalPersonEdit>();
            LoadProperty(IdProperty, Guid.NewGuid());
            // SubjectId must be set before it is copied to the legal person, so the two records
            // share the same subject identifier.
            LoadProperty(SubjectIdProperty, Guid.NewGuid());
            legalPerson.SubjectId = SubjectId;
            // Loaded without SetProperty so a freshly created taxpayer is not marked as changed by
            // its own defaults.
            LoadProperty(LegalPersonProperty, legalPerson);
        }
    }
}
