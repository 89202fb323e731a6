using System;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Employee.Edit;
using DrasaVex.Domain.Envoy.Info;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Common.Records.Core;

namespace DrasaVex.Client.Main.Common.Records
{
	/// <summary>
	/// Структура ключа для записей подписантов
	/// </summary>
	public struct TSignerID
	{
		/// <summary>
		/// ID записи
		/// </summary>
		public Guid ID;
		/// <summary>
		/// Какая таблица БД
		/// </summary>
		public EnSignerOrigin Origin;

		/// <param name="aOrigin">какая таблица БД</param>
		/// <param name="aID">Id записи</param>
		public TSignerID(EnSignerOrigin aOrigin, Guid aID)
		{
			ID = aID;
			Origin = aOrigin;
		}

		/// <summary>
		/// True, если запись пустая.
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			// A key with no origin counts as empty whatever its ID holds.
			if (Origin == EnSignerOrigin.None)
				return true;
			return ID.IsEmpty();
		}
	}

	/// <summary>
	/// Представляет запись из набора записей типа <see cref="Signer">Signer</see>, каждая запись которого
	/// в свою очередь представляет сущность "Подписант PersonOrg.Signer".
	/// </summary>
	public class Signer: RecordBase<Signer, TSignerID>, RecordBase<Signer, TSignerID>.IDataProvider
	{
		/// <summary>
		/// Ключ из таблицы Subject (PrivatePerson) ответственного лица из сотрудника/представителя
		/// </summary>
		private static readonly SubRecordInfo<Person, TPersonID> PWorker = SubRecord<Person, TPersonID>();
		/// <summary>
		/// Ключ из таблицы Subject юридического лица по месту работы ответственного лица
		/// </summary>
		private static readonly SubRecordInfo<Person, TPersonID> PJobPlace = SubRecord<Person, TPersonID>();
		/// <summary>
		/// Ключ сертификата ответственного лица из сотрудника/представителя
		/// </summary>
		private static readonly SubRecordInfo<Certificate, Guid> PAuthorityCert = SubRecord<Certificate, Guid>();
		/// <summary>
		/// Ключ записи справочника должностей ответственного лица из сотрудника/представителя
		/// </summary>
		private static readonly SubRecordInfo<EmployeePosition, Guid> PPosition = SubRecord<EmployeePosition, Guid>();
		/// <summary>
		/// Телефон ответственного лица из сотрудника/представителя
		/// </summary>
		private static readonly PropertyInfo<string> PPhone = SimpleProperty<string>();
		/// <summary>
		/// Факс ответственного лица из сотрудника/представителя
		/// </summary>
		private static readonly PropertyInfo<string> PFax = SimpleProperty<string>();
		/// <summary>
		/// E-mail ответственного лица из сотрудника/представителя
		/// </summary>
		private static readonly PropertyInfo<string> PEmail = SimpleProperty<string>();
		/// <summary>
		/// Является ли ответственное лицо формальным руководителем-таким, кому указывать данные в титульном листе
		/// </summary>
		private static readonly PropertyInfo<bool> PIsFormalBoss = SimpleProperty<bool>();
		/// <summary>
		/// Отображать подписанта в реквизитах для тел.филиалов
		/// </summary>
		private static readonly PropertyInfo<bool> PShowInBranches = SimpleProperty<bool>();

		static Signer()
		{
			Provider = new Signer();
		}

		/// <summary><see cref="PWorker">...</see></summary>
		public Person Worker { get { return PWorker.Get(this); } }
		/// <summary><see cref="PJobPlace">...</see></summary>
		public Person JobPlace { get { return PJobPlace.Get(this); } }
		/// <summary><see cref="PAuthorityCert">...</see></summary>
		public Certificate AuthorityCert { get { return PAuthorityCert.Get(this); } }
		/// <summary><see cref="PPosition">...</see></summary>
		public EmployeePosition Position { get { return PPosition.Get(this); } }
		/// <summary><see cref="PPhone">...</see></summary>
		public string Phone { get { return PPhone.Get(this); } }
		/// <summary><see cref="PFax">...</see></summary>
		public string Fax { get { return PFax.Get(this); } }
		/// <summary><see cref="PEmail">...</see></summary>
		public string Email { get { return PEmail.Get(this); } }
		/// <summary><see cref="PIsFormalBoss">...</see></summary>
		public bool IsFormalBoss { get { return PIsFormalBoss.Get(this); } }
		/// <summary><see cref="PShowInBranches">...</see></summary>
		public bool ShowInBranches { get { return PShowInBranches.Get(this); } }

		public Warrant GetActiveWarrant()
		{
			// The active warrant is looked up by the pair of workplace subject and worker subject.
			// It works the same for employees and representatives, because both set these two
			// fields.
			var id = WcfWarrantQueries.GetActiveWarrant_Solo(JobPlace.SubjectID, Worker.SubjectID);
			// Returns null when the query finds no active warrant.
			return id.HasValue ? RecordBase<Warrant, Guid>.LoadRecord(id.Denull()) : null;
		}

		/// <summary>
		/// Производит чтение данных из базы данных. Метод <see cref="RecordBase{T,ID}.FetchData">FetchData</see>
		/// создает объект данных, передавая созданной сущности.
		/// </summary>
		/// <param name="aID">Идентификатор записи.</param>
		/// <param name="aData">Объект данных.</param>
		public void Fetch(TSignerID aID, Data aData)
		{
            EnvoyInfo ainfo = null;
            EmployeeEdit info = null;

			// An origin other than the two handled cases leaves the data object unset.
			switch (aID.Origin)
			{
				case EnSignerOrigin.EmployeeSigner:
					info = DataPortal.Fetch<EmployeeEdit>(aID.ID);
					// An employee's worker is keyed in the PrivatePerson table, while a
					// representative's is keyed in Subject, so the same field points to different
					// tables depending on origin.
					aData.Set(PWorker, new TPersonID(EnPersonOrigin.PrivatePerson, info.PrivatePersonId));
					aData.Set(PJobPlace, new TPersonID(EnPersonOrigin.Subject, info.EmployerSubjectId));
					aData.Set(PPosition, info.PositionId);
					aData.Set(PPhone, info.Phone);
					aData.Set(PFax, info.Fax);
					aData.Set(PEmail, info.Email);
					aData.Set(PIsFormalBoss, info.IsChiefExecutive);
					aData.Set(PShowInBranches, info.ShowInBranches);
                    break;
				case EnSignerOrigin.EnvoySigner:
                    ainfo = DataPortal.Fetch<EnvoyInfo>(aID.ID);
					aData.Set(PWorker, new TPersonID(EnPersonOrigin.Subject, ainfo.SubjectId.Denull()));
					aData.Set(PJobPlace, new TPersonID(EnPersonOrigin.Subject, ainfo.PrincipalId.Denull()));
					// Only representatives carry an authority certificate; employee signers never
					// set it.
					aData.Set(PAuthorityCert, ainfo.EnvoyCertId.Denull());
					// A representative defaults to not being a formal boss. This is overwritten
					// when a linked employee is found.
					aData.Set(PIsFormalBoss, false);
					// Position and contacts for a representative come only from the linked
					// employee. Without one, these fields and ShowInBranches stay unset.
					if (!ainfo.EmployeId.IsEmpty())
					{
						info = DataPortal.Fetch<EmployeeEdit>(ainfo.EmployeId);
						aData.Set(PPosition, info.PositionId);
						aData.Set(PPhone, info.Phone);
						aData.Set(PFax, info.Fax);
						aData.Set(PEmail, info.Email);
						aData.Set(PIsFormalBoss, info.IsChiefExecutive);
						aData.Set(PShowInBranches, info.ShowInBranches);
					}
					break;
			}
		}
	}
}
