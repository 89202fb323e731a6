/*
 * Editable budget-organization taxpayer that holds its legal person as a LegalPersonEdit. Static
 * methods get instances through the CSLA data portal: CreateTaxPayer and CreateLikeTaxPayer call
 * Create, GetTaxPayerEdit calls Fetch by id, and the ObjectFactory attribute names the server type
 * that serves those calls. DataPortal_Create fills fresh ids and links the new legal person to the
 * same subject id as the taxpayer.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.Interfaces;


namespace DrasaVex.Domain.BudgetTaxPayer.Edit
{
    /// <summary>
    /// Editable budget-organization taxpayer that owns its LegalPersonEdit one-to-one.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BudgetTaxPayer.Edit.BudgetTaxPayerEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class BudgetTaxPayerEdit : BusinessBase<BudgetTaxPayerEdit>, ILegalPersonTaxPayer, ITaxPayer
    {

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

        //-- OneToOne TaxPayer_LegalPerson --
        public static readonly PropertyInfo<LegalPersonEdit> LegalPersonProperty = RegisterProperty<LegalPersonEdit>(c => c.LegalPerson);
        public LegalPersonEdit LegalPerson
        {
            get { return GetProperty(LegalPersonProperty); }
            set { SetProperty(LegalPersonProperty, value); }
        }


        public static readonly PropertyInfo<Guid> BudgetOrgIdProperty = RegisterProperty<Guid>(c => c.BudgetOrgId);
        public Guid BudgetOrgId
        {
            get { return GetProperty<Guid>(BudgetOrgIdProperty); }
            set { SetProperty(BudgetOrgIdProperty, value); }
        }

        public static readonly PropertyInfo<string> RbsNameProperty = RegisterProperty<string>(c => c.RbsName);
        public string RbsName
        {
            get { return GetProperty(RbsNameProperty); }
            set { SetProperty(RbsNameProperty, value); }
        }

        public static readonly PropertyInfo<string> RbsCodeProperty = RegisterProperty<string>(c => c.RbsCode);
        public string RbsCode
        {
            get { return GetProperty(RbsCodeProperty); }
            set { SetProperty(RbsCodeProperty, value); }
        }

        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);
        public TaxPayerTypeEnum TaxPayerType
        {
            // Reads always give TaxPayerTypeEnum.Budget without consulting the stored field, so
            // the value the private setter loads is not what callers see.
            get { return TaxPayerTypeEnum.Budget; }
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        }
        public static readonly PropertyInfo<bool> IsBranchOfficeProperty = RegisterProperty<bool>(c => c.IsBranchOffice);
        public bool IsBranchOffice
        {
            get { return GetProperty(IsBranchOfficeProperty); }
            set { SetProperty(IsBranchOfficeProperty, value); }
        }

        #endregion

        #region Методы

        public static BudgetTaxPayerEdit CreateTaxPayer()
        {
            return DataPortal.Create<BudgetTaxPayerEdit>();
        }

        public static BudgetTaxPayerEdit GetTaxPayerEdit(Guid id)
        {
            return DataPortal.Fetch<BudgetTaxPayerEdit>(id);
        }

        /// <summary>
        /// Returns the same LegalPersonEdit instance the LegalPerson property holds, not a copy, so
        /// edits made through either reach the one child.
        /// </summary>
        public LegalPersonEdit GetLegalPerson()
        {
            return LegalPerson;
        }


        //--для способствования расширяемости-- Создание налогоплательщика, копированием значений из другого объекта
        public static BudgetTaxPayerEdit CreateLikeTaxPayer(BudgetTaxPayerEdit obj)
        {
            // The source object is passed to the data portal as the create criteria; nothing in
            // this class reads it.
            return DataPortal.Create<BudgetTaxPayerEdit>(obj);
        }

        #endregion
        
        #region Фабричные методы

        [RunLocal]
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
            LegalPersonEdit lpEdit = DataPortal.Create<LegalPersonEdit>();
            // LoadProperty sets the field without running business rules or marking it changed, so
            // the new object starts with fresh ids and no rule checks triggered by them.
            LoadProperty(IdProperty, Guid.NewGuid());
            LoadProperty(BudgetOrgIdProperty, Guid.NewGuid());

            // SubjectId must be loaded before the next line copies it into the legal person;
            // swapping the two would hand the child the unset default value instead of the new id.
            LoadProperty(SubjectIdProperty, Guid.NewGuid());
            lpEdit.SubjectId = SubjectId;
            // Attached last, after its SubjectId is set, so the taxpayer and its legal person
            // share one subject id: a generated subject id X ends up in both SubjectId and
            // LegalPerson.SubjectId.
            LoadProperty(LegalPersonProperty, lpEdit);
        }

        #endregion
    }
}
