/*
 * Holds an editable taxpayer record that pairs its own Id and SubjectId with a LegalPersonEdit
 * child, and reports its taxpayer type as Osno. The static factory methods go through the CSLA
 * DataPortal, which the ObjectFactory attribute routes to a server-side factory type.
 * DataPortal_Create builds a new record with fresh Ids and a new legal person. That legal person's
 * SubjectId is copied from this object, so parent and child share one subject key.
 */
using System;
using Csla;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.OsnoTaxPayer.Edit
{
    [Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.OsnoTaxPayer.Edit.OsnoTaxPayerEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class OsnoTaxPayerEdit : BusinessBase<OsnoTaxPayerEdit>,ILegalPersonTaxPayer, ITaxPayer
	{
		#region Свойства и методы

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

        public static readonly PropertyInfo<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit> LegalPersonProperty = RegisterProperty<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>(c => c.LegalPerson);
        public DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit LegalPerson
        {
            get { return GetProperty(LegalPersonProperty); }
            set { SetProperty(LegalPersonProperty, value); }
        }

        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerType);
        /// <summary>
        /// The getter ignores the stored value and always returns Osno, so the private setter
        /// changes only the backing field and never what callers read.
        /// </summary>
        public TaxPayerTypeEnum TaxPayerType
        {
            get { return TaxPayerTypeEnum.Osno; }
            private set { LoadProperty(TaxPayerTypeProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsBranchOfficeProperty = RegisterProperty<bool>(c => c.IsBranchOffice);
        public bool IsBranchOffice
        {
            get { return GetProperty(IsBranchOfficeProperty); }
            set { SetProperty(IsBranchOfficeProperty,value); }
        }

        #region Factory Methods
        
            public static OsnoTaxPayerEdit CreateTaxPayer()
            {
                return DataPortal.Create<OsnoTaxPayerEdit>();
            }

            public static OsnoTaxPayerEdit GetTaxPayerEdit(Guid id)
            {
                return DataPortal.Fetch<OsnoTaxPayerEdit>(id);
            }

			/// <summary>
			/// Passes the existing taxpayer to DataPortal.Create as the criteria, so the
			/// server-side create receives it; what gets copied from it is decided there.
			/// </summary>
			public static OsnoTaxPayerEdit CreateLikeTaxPayer(OsnoTaxPayerEdit tp)
			{
				return DataPortal.Create<OsnoTaxPayerEdit>(tp);
			}
            #endregion
        
        #endregion
        public LegalPersonEdit GetLegalPerson()
        {
            return LegalPerson;
        }

        #region Data Access

        [RunLocal]
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();

            var legalPerson = DataPortal.Create<LegalPersonEdit>();

            // Both keys are new random Guids. SubjectId must be loaded before the next lines copy
            // it into the legal person, or the child would get Guid.Empty.
            LoadProperty(IdProperty, Guid.NewGuid());
            LoadProperty(SubjectIdProperty, Guid.NewGuid());
            legalPerson.SubjectId = SubjectId;
            // LoadProperty attaches the child without running business rules or marking this
            // object dirty.
            LoadProperty(LegalPersonProperty, legalPerson);

        }

        #endregion
    }
}
