using System;

using Csla;

using DrasaVex.Core;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson;
using DrasaVex.Domain.LegalPerson.Edit;

namespace DrasaVex.Domain.UsnoTaxPayer.Edit
{
    /// <summary>
    /// ЛегПлательщик (домен)
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.UsnoTaxPayer.Edit.UsnoTaxPayerEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UsnoTaxPayerEdit : BusinessBase<UsnoTaxPayerEdit> , ILegalPersonTaxPayer, ITaxPayer 
    {
        #region Фабричные методы

        /// <summary>
        /// Создание нового объекта
        /// </summary>
        public static UsnoTaxPayerEdit CreateTaxPayer()
        {
            // Runs the RunLocal DataPortal_Create below, which also builds the linked legal
            // entity.
            return DataPortal.Create<UsnoTaxPayerEdit>();
        }

        /// <summary>
        /// ДОЛЖНО БЫТЬ ТОЛЬКО В КОМАНДНЫХ КЛАССАХ И ТОЛЬКО В HANDLER-Е
        /// ПРИ СОЗДАНИИ в ФОНЕ новой ОРГАНИЗАЦИИ (БЕЗ ВЫВОДА НА ЭКРАН)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static UsnoTaxPayerEdit GetTaxPayerEdit(Guid id)
        {
            return DataPortal.Fetch<UsnoTaxPayerEdit>(id);
        }

        /// <summary>
        /// Returns the same child instance as the LegalPerson property, not a copy.
        /// </summary>
        public LegalPersonEdit GetLegalPerson()
        {
            return LegalPerson;
        }

        #endregion Фабричные методы

        #region Свойства

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(c => c.SubjectId);
        public Guid SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
            set { SetProperty(SubjectIdProperty, value); }
        }

        public static readonly PropertyInfo<LegalPersonEdit> LegalPersonProperty = RegisterProperty<LegalPersonEdit>(c => c.LegalPerson);
        public LegalPersonEdit LegalPerson
        {
            get { return GetProperty(LegalPersonProperty); }
            set { SetProperty(LegalPersonProperty, value); }
        }

        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);
        public TaxPayerTypeEnum TaxPayerType
        {
            // The getter always returns Usno and ignores the stored value, so loading another type
            // through the private setter has no visible effect.
            get { return TaxPayerTypeEnum.Usno; }
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        }

        /// <summary>
        ///  ПОЛЕ ЭТО УНАСЛЕДОВАНО ИЗ ПРОВАЙДЕРА КАК ХРАНИЛКА.
        ///  В ХРАНИЛКЕ БУДУТ НАХОДИТЬЯ ФЛАГИ, КОТОРЫЕ ДОБАВЛЯЮТ ИЛИ УБИРАЮТ ТИРЕ В РЕГНОМЕРАХ
        ///  ВМЕСТО НЕИСПОЛЬЗУЕМОГО ПОЛЯ БЫЛО РЕШЕНО ИСПОЛЬЗОВАТЬ ДАННОЕ ПОЛЕ, ЧТОБЫ НЕ СОЗДАВАТЬ НОВОЕ
        ///  НА ПОЛЕ ВЕШАЕМ ФЛАГИ IB2BRegType.IsIpWithoutPatentName и IB2BRegType.IsIpWithOutPatentDeclarer
        /// </summary>
        public static readonly PropertyInfo<bool> IsBranchOfficeProperty = RegisterProperty<bool>(c => c.IsBranchOffice);
        /// <summary>
        /// Per the comment above, this field stores registration-number dash flags, not branch
        /// status. Read it accordingly.
        /// </summary>
        public bool IsBranchOffice
        {
            get { return GetProperty(IsBranchOfficeProperty); }
            set { SetProperty(IsBranchOfficeProperty, value); }
        }

        #endregion Свойства
        
        #region Методы

        /// <summary>
        /// Создание УСНО на основе другой УСНО
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static UsnoTaxPayerEdit CreateLikeTaxPayer(UsnoTaxPayerEdit obj)
        {
            // Passes obj as create criteria. This class shows no DataPortal_Create overload taking
            // a parameter, so the copy logic must come from elsewhere.
            return DataPortal.Create<UsnoTaxPayerEdit>(obj);
        }

        #endregion Методы
       
        #region Фабричные методы

        /// <summary>
        /// RunLocal keeps creation on the client; new Guids and the child entity need no server
        /// round trip.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // The base call runs first so default rule processing happens before fields are
            // loaded.
            base.DataPortal_Create();

            // The child is created before SubjectId exists, so the link is set afterward.
            var legalPerson = DataPortal.Create<LegalPersonEdit>();

            // LoadProperty rather than SetProperty, so a fresh object does not run rules or report
            // changes before the user edits it.
            LoadProperty(IdProperty, Guid.NewGuid());
            LoadProperty(SubjectIdProperty, Guid.NewGuid());

            // Payer and legal entity must share one SubjectId; this link is set only at creation,
            // and later changes to either side are not synchronized.
            legalPerson.SubjectId = this.SubjectId;
            LoadProperty(LegalPersonProperty, legalPerson);
        }

        #endregion Фабричные методы
    }
}
