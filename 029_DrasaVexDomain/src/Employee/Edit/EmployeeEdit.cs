/*
 * Editable employee record holding an Id, a position Id, an employer subject Id, contact details,
 * two flags, display names and an owned PrivatePersonEdit. Get loads an existing record with
 * DataPortal.Fetch, and the ObjectFactory attribute sends that call to the named server factory.
 * DataPortal_Create builds a new record: it assigns a fresh Id and assembles a PrivatePersonEdit
 * with its own new Address and IdentityCard. Public setters go through SetProperty, so they are
 * subject to authorization and rules and mark the object as changed.
 */
using System;

using Csla;
using Csla.Serialization;

using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.PrivatePerson.Edit;

namespace DrasaVex.Domain.Employee.Edit
{
	/// <summary>
	/// EmployeeEdit объект для редактирования.
	/// </summary>
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Employee.Edit.EmployeeEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class EmployeeEdit : BusinessBase<EmployeeEdit>
	{
		#region Properties

		/// <summary>
		/// Id
		/// </summary>
		public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
		///	<summary>
		/// Id
		///	</summary>
		public System.Guid Id
		{
			get { return GetProperty(IdProperty); }
			// Id can be set publicly even though DataPortal_Create generates it, so a setter call
			// replaces the generated Guid.
			set { SetProperty(IdProperty, value); }
		}

		/// <summary>
		/// Id должности
		/// </summary>
		public static readonly PropertyInfo<System.Guid> PositionIdProperty = RegisterProperty<System.Guid>(c => c.PositionId);
		///	<summary>
		/// Id должности
		///	</summary>
		public System.Guid PositionId
		{
			get { return GetProperty(PositionIdProperty); }
			set { SetProperty(PositionIdProperty, value); }
		}

		/// <summary>
		/// Id юр лица в котором работает
		/// </summary>
		public static readonly PropertyInfo<System.Guid> EmployerSubjectIdProperty = RegisterProperty<System.Guid>(c => c.EmployerSubjectId);
		///	<summary>
		/// Id юр лица в котором работает
		///	</summary>
		public System.Guid EmployerSubjectId
		{
			get { return GetProperty(EmployerSubjectIdProperty); }
			set { SetProperty(EmployerSubjectIdProperty, value); }
		}

		/// <summary>
		/// PrivatePerson объект для редактирования.
		/// </summary>
		public static readonly PropertyInfo<PrivatePersonEdit> PrivatePersonProperty = RegisterProperty<PrivatePersonEdit>(c => c.PrivatePerson);
		///<summary>
		///	объект для редактирования.
		///</summary>
		public PrivatePersonEdit PrivatePerson
		{
			get { return GetProperty(PrivatePersonProperty); }
			// Assigning a different PrivatePersonEdit replaces the whole graph built in
			// DataPortal_Create, including its address and identity card.
			set { SetProperty(PrivatePersonProperty, value); }
		}

		/// <summary>
		/// Телефон
		/// </summary>
		public static readonly PropertyInfo<System.String> PhoneProperty = RegisterProperty<System.String>(c => c.Phone);
		///	<summary>
		/// Телефон
		///	</summary>
		public System.String Phone
		{
			get { return GetProperty(PhoneProperty); }
			set { SetProperty(PhoneProperty, value); }
		}

		/// <summary>
		/// Факс
		/// </summary>
		public static readonly PropertyInfo<System.String> FaxProperty = RegisterProperty<System.String>(c => c.Fax);
		///	<summary>
		/// Факс
		///	</summary>
		public System.String Fax
		{
			get { return GetProperty(FaxProperty); }
			set { SetProperty(FaxProperty, value); }
		}

		/// <summary>
		/// Почта
		/// </summary>
		public static readonly PropertyInfo<System.String> EmailProperty = RegisterProperty<System.String>(c => c.Email);
		///	<summary>
		/// Почта
		///	</summary>
		public System.String Email
		{
			get { return GetProperty(EmailProperty); }
			set { SetProperty(EmailProperty, value); }
		}

		/// <summary>
		/// Признак, что руководитель
		/// </summary>
		public static readonly PropertyInfo<System.Boolean> IsChiefExecutiveProperty = RegisterProperty<System.Boolean>(c => c.IsChiefExecutive);
		///	<summary>
		/// Признак, что руководитель
		///	</summary>
		public System.Boolean IsChiefExecutive
		{
			// IsChiefExecutive and ShowInBranches keep their default of false on a new object,
			// because DataPortal_Create does not set them.
			get { return GetProperty(IsChiefExecutiveProperty); }
			set { SetProperty(IsChiefExecutiveProperty, value); }
		}

		/// <summary>
		/// Показывать в филиалах
		/// </summary>
		public static readonly PropertyInfo<System.Boolean> ShowInBranchesProperty = RegisterProperty<System.Boolean>(c => c.ShowInBranches);
		///	<summary>
		/// Показывать в филиалах
		///	</summary>
		public System.Boolean ShowInBranches
		{
			get { return GetProperty(ShowInBranchesProperty); }
			set { SetProperty(ShowInBranchesProperty, value); }
		}

		/// <summary>
		/// Название организции
		/// </summary>
		public static readonly PropertyInfo<System.String> EmployerNameProperty = RegisterProperty<System.String>(c => c.EmployerName);
		///	<summary>
		/// Название организции
		///	</summary>
		public System.String EmployerName
		{
			get { return GetProperty(EmployerNameProperty); }
			set { SetProperty(EmployerNameProperty, value); }
		}

		/// <summary>
		/// Должность
		/// </summary>
		public static readonly PropertyInfo<System.String> EmployeeNameProperty = RegisterProperty<System.String>(c => c.EmployeeName);
		///	<summary>
		/// Должность
		///	</summary>
		public System.String EmployeeName
		{
			get { return GetProperty(EmployeeNameProperty); }
			set { SetProperty(EmployeeNameProperty, value); }
		}

		/// <summary>
		/// Id Физического лица
		/// </summary>
		public static readonly PropertyInfo<System.Guid> PrivatePersonIdProperty = RegisterProperty<System.Guid>(c => c.PrivatePersonId);
		///	<summary>
		/// Id Физического лица
		///	</summary>
		public System.Guid PrivatePersonId
		{
			// PrivatePersonId is a separate property. DataPortal_Create does not set it, and
			// nothing shown keeps it equal to PrivatePerson.Id.
			get { return GetProperty(PrivatePersonIdProperty); }
			set { SetProperty(PrivatePersonIdProperty, value); }
		}

		#endregion

		#region Services

		/// <summary>
		/// Factory method. Loads a <see cref="EmployeeEdit"/> object, based on given parameters.
		/// </summary>
		/// <param name="id">The Id парамер.</param>
		/// <returns>A reference to the fetched <see cref="EmployeeEdit"/> object.</returns>
		public static EmployeeEdit Get(Guid id)
		{
			// The Id itself is the fetch criteria handed to the server factory.
			return DataPortal.Fetch<EmployeeEdit>(id);
		}

		#endregion

		#region Factory hooks

		/// <summary>
		/// Factory method. Creates a new <see cref="EmployeeEdit"/> object.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create()
		{
			// RunLocal makes this method run in the calling process. base.DataPortal_Create runs
			// first, so CSLA's default initialization happens before the Id and child objects are
			// loaded.
			base.DataPortal_Create();
			// LoadProperty sets the new Id without raising a property change or running rules.
			LoadProperty(IdProperty, System.Guid.NewGuid());

			// Each child object comes from its own DataPortal.Create call and then gets a fresh
			// Guid through its public Id setter, overwriting any Id that its create assigned.
			var pp = DataPortal.Create<PrivatePersonEdit>();
			pp.Id = System.Guid.NewGuid();

			var add = DataPortal.Create<DrasaVex.Domain.Address.Edit.AddressEdit>();
			add.Id = System.Guid.NewGuid();
			// The address and identity card are attached to pp before pp is loaded into this
			// object, so the full graph is in place when the employee is returned.
			pp.Address = add;

			var ident = DataPortal.Create<CertificateEdit>();
			ident.Id = System.Guid.NewGuid();
			pp.IdentityCard = ident;

			// LoadProperty stores the assembled PrivatePersonEdit without a change notification.
			// From here on, PrivatePerson returns this graph.
			LoadProperty(PrivatePersonProperty, pp);
		}
		#endregion
	}
}
