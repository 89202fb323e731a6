using System;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Info;

namespace DrasaVex.Client.Main.Common.Records
{
	/// <summary>
	/// Запись, описывающая справочник "Отчетные потоки".
	/// </summary>
	public class ReportStream: RecordBase<ReportStream, Guid>, RecordBase<ReportStream, Guid>.IDataProvider
	{
		/// <summary>
		/// Наименование.
		/// </summary>
		private static readonly PropertyInfo<string> PName = SimpleProperty<string>();
		/// <summary>
		/// Отправитель.
		/// </summary>
		private static readonly SubRecordInfo<Person, TPersonID> PSender = SubRecord<Person, TPersonID>();
		/// <summary>
		/// Получатель.
		/// </summary>
		private static readonly SubRecordInfo<Contora, Guid> PReceiver = SubRecord<Contora, Guid>();
		/// <summary>
		/// Второй получатель.
		/// </summary>
		private static readonly SubRecordInfo<Contora, Guid> PReceiver2 = SubRecord<Contora, Guid>();
		/// <summary>
		/// Есть ли второй получатель
		/// </summary>
		private static readonly PropertyInfo<bool> PHasReceiver2 = SimpleProperty<bool>();
		/// <summary>
		/// Тип потока.
		/// </summary>
		private static readonly PropertyInfo<ReportStreamType> PType = SimpleProperty<ReportStreamType>();
		/// <summary>
		/// КПП получателя.
		/// </summary>
		private static readonly PropertyInfo<string> PKpp = SimpleProperty<string>();
		/// <summary>
		/// ОКАТО.
		/// </summary>
		private static readonly PropertyInfo<string> POkato = SimpleProperty<string>();
		/// <summary>
		/// ОКТМО
		/// </summary>
		private static readonly PropertyInfo<string> POktmo = SimpleProperty<string>();
		/// <summary>
		/// Код подчиненности ФСС
		/// </summary>
		private static readonly PropertyInfo<string> PFssSubCode = SimpleProperty<string>();
		/// <summary>
		/// Номер ТФОМС
		/// </summary>
		private static readonly PropertyInfo<string> PTfomsNumber = SimpleProperty<string>();
		/// <summary>
		/// Номер ТФОМС из заявления на себя
		/// </summary>
		private static readonly PropertyInfo<string> PTfomsNumberForSelf = SimpleProperty<string>();
		/// <summary>
		/// Код абонента получателя УФК
		/// </summary>
		private static readonly PropertyInfo<string> POfrAbonentCode = SimpleProperty<string>();
		/// <summary>
		/// Код банка получателя по SWIFT
		/// </summary>
		private static readonly PropertyInfo<string> PSwiftCode = SimpleProperty<string>();
		/// <summary>
		/// Национальный БИК УФК
		/// </summary>
		private static readonly PropertyInfo<string> POfrNationalBic = SimpleProperty<string>();
		/// <summary>
		/// БИК в системе межбанковских расчетов
		/// </summary>
		private static readonly PropertyInfo<string> POfrForeignTaxCode = SimpleProperty<string>();
		/// <summary>
		/// Тип дeклaранта
		/// </summary>
		private static readonly PropertyInfo<int> POfrDeclarantType = SimpleProperty<int>();
		/// <summary>
		/// Наименование получателя
		/// </summary>
		private static readonly PropertyInfo<string> POfrForeignName = SimpleProperty<string>();
		/// <summary>
		/// Подписан директором.
		/// </summary>
		private static readonly PropertyInfo<bool> PIsBossSigned = SimpleProperty<bool>();
		/// <summary>
		/// Директор.
		/// </summary>
		private static readonly SubRecordInfo<Signer, TSignerID> PBossSigner = SubRecord<Signer, TSignerID>();
		/// <summary>
		/// Подписан бухгалтером.
		/// </summary>
		private static readonly PropertyInfo<bool> PIsAccountantSigned = SimpleProperty<bool>();
		/// <summary>
		/// Бухгалтер.
		/// </summary>
		private static readonly SubRecordInfo<Signer, TSignerID> PAccountantSigner = SubRecord<Signer, TSignerID>();
		/// <summary>
		/// Отправитель уполномочен.
		/// </summary>
		private static readonly PropertyInfo<bool> PIsEnvoySigned = SimpleProperty<bool>();
		/// <summary>
		/// Уполномоченный представитель.
		/// </summary>
		private static readonly SubRecordInfo<Signer, TSignerID> PEnvoySigner = SubRecord<Signer, TSignerID>();
		/// <summary>
		/// ФИО исполнителя совпадает с текущим (залогиненным) пользователем группы "Редактирование отчетов"
		/// или какого-либо другого пользователя, не являющегося руководителем и бухгалтером
		/// </summary>
		private static readonly PropertyInfo<bool> PIsExecutorSigner = SimpleProperty<bool>();
		/// <summary>
		/// Исполнитель отчетности
		/// </summary>
		private static readonly SubRecordInfo<Signer, TSignerID> PExecutorSigner = SubRecord<Signer, TSignerID>();
		/// <summary>
		/// Поток с автоматически генерируемым названием
		/// </summary>
		private static readonly PropertyInfo<bool> PIsAutoName = SimpleProperty<bool>();
		/// <summary>
		/// Код ИВФЛ в ФРМ
		/// </summary>
		private static readonly PropertyInfo<string> PRfmIdentifier = SimpleProperty<string>();

		static ReportStream()
		{
			Provider = new ReportStream();
		}

		/// <summary><see cref="PName">...</see></summary>
		public string Name { get { return PName.Get(this); } }
		/// <summary><see cref="PSender">...</see></summary>
		public Person Sender { get { return PSender.Get(this); } }
		/// <summary><see cref="PReceiver">...</see></summary>
		public Contora Receiver { get { return PReceiver.Get(this); } }
		/// <summary><see cref="PReceiver2">...</see></summary>
		public Contora Receiver2 { get { return PReceiver2.Get(this); } }
		/// <summary><see cref="PHasReceiver2">...</see></summary>
		public bool HasReceiver2 { get { return PHasReceiver2.Get(this); } }
		/// <summary><see cref="PType">...</see></summary>
		public ReportStreamType Type { get { return PType.Get(this); } }
		/// <summary><see cref="PKpp">...</see></summary>
		public string Kpp { get { return PKpp.Get(this); } }
		/// <summary><see cref="POkato">...</see></summary>
		public string Okato { get { return POkato.Get(this); } }
		/// <summary><see cref="POktmo">...</see></summary>
		public string Oktmo { get { return POktmo.Get(this); } }
		/// <summary><see cref="PFssSubCode">...</see></summary>
		public string FssSubCode { get { return PFssSubCode.Get(this); } }
		/// <summary><see cref="PTfomsNumber">...</see></summary>
		public string TfomsNumber { get { return PTfomsNumber.Get(this); } }
		/// <summary><see cref="PTfomsNumberForSelf">...</see></summary>
		public string TfomsNumberForSelf { get { return PTfomsNumberForSelf.Get(this); } }
		/// <summary><see cref="POfrAbonentCode">...</see></summary>
		public string OfrAbonentCode { get { return POfrAbonentCode.Get(this); } }
		/// <summary><see cref="PSwiftCode">...</see></summary>
		public string SwiftCode { get { return PSwiftCode.Get(this); } }
		/// <summary><see cref="POfrNationalBic">...</see></summary>
		public string OfrNationalBic { get { return POfrNationalBic.Get(this); } }
		/// <summary><see cref="POfrForeignTaxCode">...</see></summary>
		public string OfrForeignTaxCode { get { return POfrForeignTaxCode.Get(this); } }
		/// <summary><see cref="POfrDeclarantType">...</see></summary>
		public int OfrDeclarantType { get { return POfrDeclarantType.Get(this); } }
		/// <summary><see cref="POfrForeignName">...</see></summary>
		public string OfrForeignName { get { return POfrForeignName.Get(this); } }
		/// <summary><see cref="PIsBossSigned">...</see></summary>
		public bool IsBossSigned { get { return PIsBossSigned.Get(this); } }
		/// <summary><see cref="PBossSigner">...</see></summary>
		public Signer BossSigner { get { return PBossSigner.Get(this); } }
		/// <summary><see cref="PIsAccountantSigned">...</see></summary>
		public bool IsAccountantSigned { get { return PIsAccountantSigned.Get(this); } }
		/// <summary><see cref="PAccountantSigner">...</see></summary>
		public Signer AccountantSigner { get { return PAccountantSigner.Get(this); } }
		/// <summary><see cref="PIsEnvoySigned">...</see></summary>
		public bool IsEnvoySigned { get { return PIsEnvoySigned.Get(this); } }
		/// <summary><see cref="PEnvoySigner">...</see></summary>
		public Signer EnvoySigner { get { return PEnvoySigner.Get(this); } }
		/// <summary><see cref="PIsExecutorSigner">...</see></summary>
		public bool IsExecutorSigner { get { return PIsExecutorSigner.Get(this); } }
		/// <summary><see cref="PExecutorSigner">...</see></summary>
		public Signer ExecutorSigner { get { return PExecutorSigner.Get(this); } }
		/// <summary><see cref="PIsAutoName">...</see></summary>
		public bool IsAutoName { get { return PIsAutoName.Get(this); } }
		/// <summary><see cref="PRfmIdentifier">...</see></summary>
		public string RfmIdentifier { get { return PRfmIdentifier.Get(this); } }

		/// <summary>
		/// Производит чтение данных из базы данных. Метод <see cref="RecordBase{T,ID}.FetchData">FetchData</see>
		/// создает объект данных, передавая созданной сущности.
		/// </summary>
		/// <param name="aID">Идентификатор записи.</param>
		/// <param name="aData">Объект данных.</param>
		public void Fetch(Guid aID, Data aData)
		{
			var info = DataPortal.Fetch<ReportStreamInfo>(aID);
			aData.Set(PName, StripStupidName(info.ReportStreamName));
			// The sender is always resolved through the Subject origin of the taxpayer.
			aData.Set(PSender, new TPersonID(EnPersonOrigin.Subject, info.TaxPayerSubjectId));
			aData.Set(PReceiver, info.ReceiverId);
			aData.Set(PHasReceiver2, info.Receiver2Id.HasValue);
			// Receiver2 is always set, with the default from Denull when there is no second
			// receiver, so HasReceiver2 rather than this key tells whether it is real.
			aData.Set(PReceiver2, info.Receiver2Id.Denull());
			aData.Set(PType, info.ReportStreamTypeValue.Denull());
			aData.Set(PKpp, info.DeliveryKpp);
			aData.Set(POkato, info.Okato);
			aData.Set(POktmo, info.Oktmo);
			aData.Set(PFssSubCode, info.FssSubCode);
			aData.Set(PTfomsNumber, info.TfomsNumber);
			aData.Set(PTfomsNumberForSelf, info.TfomsNumberSelf);
			aData.Set(POfrAbonentCode, info.OfrAbonentCode);
			aData.Set(PSwiftCode, info.SwiftCode);
			aData.Set(POfrNationalBic, info.OfrNationalBic);
			aData.Set(POfrForeignTaxCode, info.OfrForeignTaxCode);
			aData.Set(POfrDeclarantType, info.OfrDeclarantType.Denull());
			aData.Set(POfrForeignName, info.OfrForeignName);
			aData.Set(PIsAutoName, info.IsAutoName);
			aData.Set(PRfmIdentifier, info.RfmIdentifier);

			aData.Set(PIsBossSigned, info.IsHeadSigned);
			// Signer keys are built even when the stored ID is null. The key's Origin is then set,
			// so IsEmpty depends only on the Guid being empty; each Is...Signed flag tells whether
			// the signer applies.
			aData.Set(PBossSigner, new TSignerID(EnSignerOrigin.EmployeeSigner, info.HeadSignEmployeeID.Denull()));
			aData.Set(PIsAccountantSigned, info.IsAccountantSigned);
			aData.Set(PAccountantSigner, new TSignerID(EnSignerOrigin.EmployeeSigner, info.AccountantSignEmployeeID.Denull()));
			aData.Set(PIsEnvoySigned, info.IsAgentSigned);
			// The authorised representative is the only signer keyed from the envoy table; the
			// other three come from employees.
			aData.Set(PEnvoySigner, new TSignerID(EnSignerOrigin.EnvoySigner, info.AgentSignEnvoyID.Denull()));
			aData.Set(PIsExecutorSigner, info.IsExecutorSigned);
			aData.Set(PExecutorSigner, new TSignerID(EnSignerOrigin.EmployeeSigner, info.ExecutorSignEmployeeID.Denull()));
		}

		/// <summary>
		/// Removes the bracketed receiver prefix from a stored stream name. Only the first "]"
		/// counts, and any text before it is discarded even if no "[" is present.
		/// </summary>
		public static string StripStupidName(string aAccStreamNameFromDb)
		{
			// A null or empty stored name yields null, not an empty string.
			if (aAccStreamNameFromDb.IsNullOrEmpty())
				return null;
			int i = aAccStreamNameFromDb.IndexOf("]", StringComparison.Ordinal);
			if (i >= 0)
			{
				if (i < aAccStreamNameFromDb.Length - 1)
				{
					// Only the text after the first closing bracket is kept and trimmed, so
					// "[7701, 770101001] Main" becomes "Main". This undoes the bracketed prefix
					// that Caption puts in front of the name.
					return aAccStreamNameFromDb.XSubstring(i + 1).XTrim();
				}
				// A closing bracket as the last character leaves nothing after it, so the result
				// is an empty string rather than null.
				return "";
			}
			// A name without any closing bracket is returned unchanged and is not trimmed.
			return aAccStreamNameFromDb;
		}

		/// <summary>
		/// Мнемоника отчетного потока для формирования нового отчетного потока при копировании
		/// </summary>
		public string Caption()
		{
			var s = "";
			// Combine builds the receiver code, the KPP and, only when a second receiver exists,
			// its code; a non-empty result is wrapped in brackets and put before the name.
			s = Stuff.Combine(Receiver.Code, ", ", Kpp, HasReceiver2 ? Receiver2.Code : "");
			if (!s.IsNullOrEmpty())
				s = "[" + s + "]";
			return Stuff.Combine(s, " ", Name);
		}

		/// <summary>
		/// Возвращает получателя указанного типа, если нет - null.
		/// </summary>
		/// <param name="aType"></param>
		/// <returns></returns>
		public Contora ReceiverOfType(StateAgencyType aType)
		{
			// The first receiver wins when both receivers have the requested type.
			if (Receiver.Type == aType)
				return Receiver; 
			// Without a second receiver only the first one is checked, so a stale Receiver2
			// default is never matched.
			if (!HasReceiver2)
				return null;
			return Receiver2.Type == aType ? Receiver2 : null;
		}

		/// <summary>
		/// Возвращает получателя указанного типа, если нет - пустой получатель.
		/// </summary>
		/// <param name="aType"></param>
		/// <returns></returns>
		public Contora ReceiverOfTypeDef(StateAgencyType aType)
		{
			// A new empty Contora is returned when no receiver matches, so callers need no null
			// check.
			return ReceiverOfType(aType) ?? new Contora();
		}

		/// <summary>
		/// Код получателя указанного типа, если нет - null.
		/// </summary>
		public string ReceiverCodeOfType(StateAgencyType aType)
		{
			// The null-conditional operator returns null when no receiver of this type exists.
			return ReceiverOfType(aType)?.Code;
		}
	}
}
