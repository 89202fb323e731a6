/*
 * Holds the sender-related export settings and works out, for one document or for one standalone
 * warrant, which INN, KPP, person nature and warrant go into the sender part of an export. Each
 * calculation writes into the same IntSenderData and IntResponsibleWorker instances, so each new
 * calculation overwrites the previous one. GetCalculatedWarrant and
 * GetCalculatedIsWarrantExportNeed are meant to be read after CalculateSenderDataForDoc. For the
 * standalone-warrant case, the results are filled by CalculateSenderDataForStandaloneWarrantExport
 * instead. Validate checks the intermediary code and the largest-taxpayer KPP only when their
 * flags are set.
 */
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Export
{
	public class SenderProperties
	{
		public bool IsIntermediatorPresent = false;
		/// <summary>
		/// Checked by Validate only while IsIntermediatorPresent is true.
		/// </summary>
		public string IntermediatorCode = "";
		/// <summary>
		/// Consulted only when WarrantRule is WithIsop and the document form allows warrants.
		/// </summary>
		public bool IsExportWarrantFileNeed = true;
		public EnSenderInnKppRule SenderInnKppRule;
		public bool IsMegaKpp = false;
		/// <summary>
		/// When IsMegaKpp is set and this is non-empty, it replaces the KPP of a legal-person
		/// sender and takes precedence over SenderInnKppRule.
		/// </summary>
		public string MegaKpp = "";
		
		public ExportUniSenderType SenderType { get; set; }

		public EnWarrantInfoRule WarrantRule { get; set; }

		/// <summary>
		/// Данные по отправителю, вычисленные для последнего документа
		/// </summary>
		internal readonly TIntSenderData IntSenderData = new TIntSenderData();
		/// <summary>
		/// Данные по подписанту, вычисленные для последнего документа
		/// </summary>
		internal readonly TIntResponsibleWorker IntResponsibleWorker = new TIntResponsibleWorker();


		public static SenderProperties GetDefaultObject()
		{
			return new SenderProperties();
		}

		public static SenderProperties GetDefaultObjectForExport() {
			return new SenderProperties();
		}
		public static SenderProperties GetDefaultObjectForChecking() {
			// Checking defaults turn off the warrant file, use the WithIsop warrant rule and let
			// the INN/KPP rule be Auto.
			SenderProperties x = new SenderProperties() {
				IsIntermediatorPresent = false, WarrantRule = EnWarrantInfoRule.WithIsop, IsExportWarrantFileNeed = false,
				SenderInnKppRule = EnSenderInnKppRule.Auto };
			return x;
		}

		/// <summary>
		/// Костыль.
		/// Логические проверки нормально реализовать не удалось, используется для сообщения об ошибке пользователю. 
		/// </summary>
		/// <param name="rErrorMessage">Сообщение об ошибке</param>
		/// <returns>Имеется ли ошибка, требующая прекращения работы</returns>
		public bool Validate(out string rErrorMessage)
		{
			// Stays empty on success. On failure it holds the validator's message for the first
			// failed check, because the method returns false at once, so the intermediary code is
			// reported before the KPP.
			rErrorMessage = "";
			if (IsIntermediatorPresent) {
				if (!B2Validators.ValidateImnsCode(IntermediatorCode, out rErrorMessage, "Код МРИ")) {
					return false;
				}
			}
			if (IsMegaKpp) {
				if (!B2Validators.ValidateKpp(MegaKpp, out rErrorMessage, "КПП крупнейшего")) {
					return false;
				}
			}
			return true;
		}


		internal void CalculateSenderDataForDoc(DocSlot aDoc) {
			CalculateSenderDataTo(aDoc, IntSenderData, IntResponsibleWorker);
		}

		private void CalculateSenderDataTo(DocSlot aDoc, TIntSenderData aResData, TIntResponsibleWorker aResWorker) {
			// Используется вычисление, отличающееся от существующего в полях Сотрудников. Будет достигнута общая согласованность - можно будет унифицировать.

			aResData.Nature = aDoc.Stream.Sender.Nature;
			aResData.IsWarrantExportNeed = false;

			PersonNature lSenderNature = aDoc.Stream.Sender.Nature;
			// Envoy signing counts only when the envoy signer has a non-empty ID.
			bool lIsEnvoySigned = aDoc.IsEnvoySigned && !aDoc.EnvoySigner.ID.IsEmpty();
			bool lIsOrgAsWorkerByEnvoySigned = false;
			// A private-person sender puts the organisation into the signer slot whenever there is
			// no envoy signature. Other senders do so only when signed by the boss with a
			// non-empty ID.
			if (lSenderNature == PersonNature.PrivatePerson) {
				lIsOrgAsWorkerByEnvoySigned = !lIsEnvoySigned;
				// Для ФЛ оставляем случай, когда в поле подписи ЗТП надо подставить данные Организации
				// Если подписан подписант (возможно с доверенностью), то организации в ЗТП - не подставляем
			} else {
				lIsOrgAsWorkerByEnvoySigned = aDoc.IsBossSigned && !aDoc.BossSigner.ID.IsEmpty();
			}
			if (lIsOrgAsWorkerByEnvoySigned) {
				// Organisation-as-signer wins over envoy signing, so no warrant is picked up below
				// in that case.
				lIsEnvoySigned = false;
			}

			Warrant lWarrant = null;
			if (lIsEnvoySigned) {
				lWarrant = aDoc.EnvoyWarrant;
				// A warrant with an empty ID is treated the same as no warrant.
				if (lWarrant != null && lWarrant.ID.IsEmpty()) { lWarrant = null; }
			}

			// The starting values come from the stream sender: legal persons get INN and KPP,
			// private persons only INN, any other nature gets neither.
			switch (aResData.Nature)
			{
				case PersonNature.LegalPerson:
				aResData.Inn = aDoc.Stream.Sender.Inn;
				aResData.Kpp = aDoc.Stream.Sender.Kpp;
				break;
				case PersonNature.PrivatePerson:
				aResData.Inn = aDoc.Stream.Sender.Inn;
				aResData.Kpp = null;
				break;
				default:
				aResData.Inn = null;
				aResData.Kpp = null;
				break;
			}

			Person lMainOrgPerson = null;
			// The parent organisation is used only for a legal-person branch whose parent has a
			// non-empty ID.
			if (lSenderNature == PersonNature.LegalPerson && aDoc.Stream.Sender.IsBranch()) {
				lMainOrgPerson = aDoc.Stream.Sender.ParentOrg;
				if (lMainOrgPerson.ID.IsEmpty()) {
					lMainOrgPerson = null;
				}
			}

			bool lIsInnKppByRuleSetted = false;

			// Rules are tried in order: largest-taxpayer KPP, MainOrg, Branch, AccStream. Any
			// matching rule sets the flag even if it changed nothing, for example for a private
			// person, and the flag then blocks the signer- and warrant-based overrides below.
			// Branch deliberately keeps the branch's own INN/KPP.
			if (IsMegaKpp && Stuff.NotNullOrEmpty(MegaKpp)) {
				if (lSenderNature == PersonNature.LegalPerson) {
					aResData.Kpp = MegaKpp;
				}
				lIsInnKppByRuleSetted = true;
			} else if (SenderInnKppRule == EnSenderInnKppRule.MainOrg) {
				if (lSenderNature == PersonNature.LegalPerson && lMainOrgPerson != null) {
					aResData.Inn = lMainOrgPerson.Inn;
					aResData.Kpp = lMainOrgPerson.Kpp;
				}
				lIsInnKppByRuleSetted = true;
			} else if (SenderInnKppRule == EnSenderInnKppRule.Branch) {
				lIsInnKppByRuleSetted = true;
			} else if (SenderInnKppRule == EnSenderInnKppRule.AccStream) {
				if (lSenderNature == PersonNature.LegalPerson) {
					aResData.Inn = aDoc.Stream.Sender.Inn;
					// Mixes the sender's INN with the stream's own KPP rather than the sender's.
					aResData.Kpp = aDoc.Stream.Kpp; // Организация из потока + КПП потока (!!)
				}
				lIsInnKppByRuleSetted = true;
			}

			if (lIsOrgAsWorkerByEnvoySigned) {
				// Организация в поле Подписавшего ЗТП

				// Требуется для ФЛ, подписанного от ЮЛ. Доверенность для ЮЛ кладётся в doc, но не выгружается.
				// Для ЮЛ никогда не бывает установленной этой роли (заглушка в ExchangeSubjects.CreateFromDocSlot).
				if (!lIsInnKppByRuleSetted && lSenderNature == PersonNature.LegalPerson && lMainOrgPerson != null) {
					aResData.Inn = lMainOrgPerson.Inn;
					aResData.Kpp = lMainOrgPerson.Kpp;
				}
			} else if (lIsEnvoySigned) {
				// Наше внутреннее представительство

				aResData.Warrant = lWarrant;
				// Without a matching INN/KPP rule, the warrant's agent type decides the identity.
				// For example, an LAgent warrant turns even a private-person sender into a legal
				// person with the agent's INN and KPP.
				if (lWarrant != null) {
					if (!lIsInnKppByRuleSetted) {
						switch (lWarrant.AgentType) {
							case WarrantAgentType.NativeWorker:
							if (lSenderNature == PersonNature.LegalPerson) {
								aResData.Nature = PersonNature.LegalPerson;
								aResData.Inn = lWarrant.LRepresent.Inn;
								aResData.Kpp = lWarrant.LRepresent.Kpp;
							} else if (lSenderNature == PersonNature.PrivatePerson) {
								aResData.Nature = PersonNature.PrivatePerson;
								aResData.Inn = lWarrant.NRepresent.Inn;
								aResData.Kpp = null;
							}
							break;
							case WarrantAgentType.LAgent:
							aResData.Nature = PersonNature.LegalPerson;
							aResData.Inn = lWarrant.LAgent.Inn;
							aResData.Kpp = lWarrant.LAgent.Kpp;
							break;
							case WarrantAgentType.NAgent:
							aResData.Nature = PersonNature.PrivatePerson;
							aResData.Inn = lWarrant.NAgent.Inn;
							aResData.Kpp = "";
							break;
						}
					}
					// The export flag changes only if the document form allows warrants; otherwise
					// it keeps the false set at the start. WithIsop follows
					// IsExportWarrantFileNeed, the two no-ISOP rules give false, and the debug
					// pure-GUID rule and unknown rules give true.
					if (aDoc.IsWarrantsAllowedByDocForm()) {
						switch (WarrantRule) {
							case EnWarrantInfoRule.WithIsop: aResData.IsWarrantExportNeed = IsExportWarrantFileNeed; break;
							case EnWarrantInfoRule.Debug_WithIsop_PureGuid: aResData.IsWarrantExportNeed = true; break;
							case EnWarrantInfoRule.NoIsop:
							case EnWarrantInfoRule.Debug_NoIsop_GuidWithName: aResData.IsWarrantExportNeed = false; break;
							default: aResData.IsWarrantExportNeed = true; break;
						}
					}
				} else { // lWarrant==null
					// Рассматриваем вариант с неубранными данными подписанта после отсоединения доверенности.
					if (!lIsInnKppByRuleSetted && Stuff.NotNullOrEmpty(aDoc.EnvoySigner.Worker.Inn)) {
						aResData.Nature = aDoc.EnvoySigner.Worker.Nature;
						aResData.Inn = aDoc.EnvoySigner.Worker.Inn;
						aResData.Kpp = aDoc.EnvoySigner.Worker.Kpp;
					}
				}
			}

			// Signer name, post and contacts are always cleared here and are not filled anywhere
			// in this class.
			aResWorker.Surname = null;
			aResWorker.Name = null;
			aResWorker.Patronymic = null;
			aResWorker.Post = null;
			aResWorker.Phone = null;
			aResWorker.Email = null;
			
			// Missing identifiers become zero placeholders: a 12-character INN for a private
			// person, and a 10-character INN plus 9-character KPP for a legal person. Any other
			// nature is left untouched.
			switch (aResData.Nature) {
				case PersonNature.PrivatePerson:
				if (Stuff.IsNullOrEmpty(aResData.Inn)) { aResData.Inn = "000000000000" ; }
				if (!Stuff.IsNullOrEmpty(aResData.Kpp)) { aResData.Kpp = null; }
				break;
				case PersonNature.LegalPerson:
				if (Stuff.IsNullOrEmpty(aResData.Inn)) { aResData.Inn = "0000000000"; }
				if (Stuff.IsNullOrEmpty(aResData.Kpp)) { aResData.Kpp = "000000000"; }
				break;
			}
		}

		internal void CalculateSenderDataForStandaloneWarrantExport(Warrant aWarrant) {
			// Здесь особый случай, когда Warrant = единственная выгружаемая сущность. Для DocSlot ничего вычислять не надо.

			CalculateSenderDataForStandaloneWarrantExport(aWarrant, IntSenderData, IntResponsibleWorker);
		}

		private void CalculateSenderDataForStandaloneWarrantExport(Warrant aWarrant, TIntSenderData aResData, TIntResponsibleWorker aResWorker) {
			Person lDocOwner = aWarrant.GetOrigin();
			// If the warrant has no origin person, the method returns early and the previous
			// results stay in place.
			if (lDocOwner == null) { return; }

			aResData.Nature = lDocOwner.Nature;
			// A standalone warrant is always flagged for export, regardless of WarrantRule or
			// IsExportWarrantFileNeed.
			aResData.IsWarrantExportNeed = true;
			aResData.Warrant = aWarrant;

			PersonNature lSenderNature = lDocOwner.Nature;

			switch (aResData.Nature) {
				case PersonNature.LegalPerson:
				aResData.Inn = lDocOwner.Inn;
				aResData.Kpp = lDocOwner.Kpp;
				break;
				case PersonNature.PrivatePerson:
				aResData.Inn = lDocOwner.Inn;
				aResData.Kpp = null;
				break;
				default:
				aResData.Inn = null;
				aResData.Kpp = null;
				break;
			}

			Person lMainOrgPerson = null;
			if (lSenderNature == PersonNature.LegalPerson && lDocOwner.IsBranch()) {
				lMainOrgPerson = lDocOwner.ParentOrg;
				if (lMainOrgPerson.ID.IsEmpty()) {
					lMainOrgPerson = null;
				}
			}

			// No INN/KPP rule or largest-taxpayer KPP is applied here; the agent type alone
			// overrides the owner's values.
			switch (aWarrant.AgentType) {
				case WarrantAgentType.NativeWorker:
				if (lSenderNature == PersonNature.LegalPerson) {
					aResData.Nature = PersonNature.LegalPerson;
					aResData.Inn = aWarrant.LRepresent.Inn;
					aResData.Kpp = aWarrant.LRepresent.Kpp;
				} else if (lSenderNature == PersonNature.PrivatePerson) {
					aResData.Nature = PersonNature.PrivatePerson;
					aResData.Inn = aWarrant.NRepresent.Inn;
					aResData.Kpp = null;
				}
				break;
				case WarrantAgentType.LAgent:
				aResData.Nature = PersonNature.LegalPerson;
				aResData.Inn = aWarrant.LAgent.Inn;
				aResData.Kpp = aWarrant.LAgent.Kpp;
				break;
				case WarrantAgentType.NAgent:
				aResData.Nature = PersonNature.PrivatePerson;
				aResData.Inn = aWarrant.NAgent.Inn;
				aResData.Kpp = "";
				break;
			}
			
			aResWorker.Surname = null;
			aResWorker.Name = null;
			aResWorker.Patronymic = null;
			aResWorker.Post = null;
			aResWorker.Phone = null;
			aResWorker.Email = null;
			
			switch (aResData.Nature) {
				case PersonNature.PrivatePerson:
				if (Stuff.IsNullOrEmpty(aResData.Inn)) { aResData.Inn = "000000000000" ; }
				if (!Stuff.IsNullOrEmpty(aResData.Kpp)) { aResData.Kpp = null; }
				break;
				case PersonNature.LegalPerson:
				if (Stuff.IsNullOrEmpty(aResData.Inn)) { aResData.Inn = "0000000000"; }
				if (Stuff.IsNullOrEmpty(aResData.Kpp)) { aResData.Kpp = "000000000"; }
				break;
			}
		}

		/// <summary>
		/// Метод используется после вызова CalculateSenderDataForDoc. Используется для определения ролей в выгружаемом файле ЗНО.
		/// </summary>
		/// <returns></returns>
		public Warrant GetCalculatedWarrant() {
			// Only CalculateSenderDataForDoc with an envoy signature, or the standalone warrant
			// export, assigns this; other paths leave whatever was stored before.
			return IntSenderData.Warrant;
		}
		/// <summary>
		/// Метод используется после вызова CalculateSenderDataForDoc. Нужно для определения необходимости выгружать ЗНО.
		/// </summary>
		public bool GetCalculatedIsWarrantExportNeed() {
			return IntSenderData.IsWarrantExportNeed;
		}


		/// <summary>
		/// Result of a sender calculation: the nature may differ from the real sender's once a
		/// warrant agent replaces it.
		/// </summary>
		internal class TIntSenderData
		{
			internal PersonNature Nature;
			internal string Inn;
			internal string Kpp;
			internal Warrant Warrant;
			internal bool IsWarrantExportNeed;
		}

		internal class TIntResponsibleWorker
		{
			internal string Surname;
			internal string Name;
			internal string Patronymic;
			internal string Post;
			internal string Phone;
			internal string Email;
		}
	}
}
