/*
 * Gathers the parties and attributes of one report exchange into plain records: the document, the
 * taxpayer, the signers, the sender and the receiver. Each record can be read and written by
 * lower-cased string keys. CreateFromDocSlot builds an empty instance, then fills each record in
 * turn from a DocSlot and SenderProperties; if asked, it adds an imitated boss when a legal-person
 * sender has no signer. Every nested record implements ICallPropertyByName, and Taxpayer and
 * SenderProps keep a back-reference to the owning instance so their lookups can reach the signer
 * list and the receiver. GetLongInfoText and GetShortInfoText turn the filled state into log and
 * grid captions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export {  
	/// <summary>
	/// Holds one instance of each record. The readonly fields fix which object each part is, while
	/// the contents of those objects stay mutable and are filled by the loaders below or by TrySet
	/// calls.
	/// </summary>
	public class ExchangeSubjects {
		public readonly Taxpayer Tp;
		public readonly Document Doc;
		public readonly List<DocSign> Signers;
		public readonly SenderProps Sender;
		public readonly ReceiverProps Receiver;
		/// <summary>
		/// CreateFromDocSlot does not fill this holder. DocumentsCount starts at -1, which keeps a
		/// count that was never set apart from a real count of zero.
		/// </summary>
		public readonly OtherImportedData ImportedData;

		/// <summary>
		/// Starts null in the constructor and the DocSlot loaders do not assign it; signer warrants
		/// come from aDoc.EnvoyWarrant instead.
		/// </summary>
		public Warrant Warrant;							// Доверенность с данными о НАгенте, который действует от имени ИП или организации.

		/// <summary>
		/// This constructor passes this to Taxpayer and SenderProps before Signers and Receiver are
		/// assigned. Those constructors only store the reference, and lookups through it run after
		/// construction has finished.
		/// </summary>
		public ExchangeSubjects() {
			Tp = new Taxpayer(this);
			Doc = new Document();
			Signers = new List<DocSign>();
			Sender = new SenderProps(this);
			Receiver = new ReceiverProps();
			ImportedData = new OtherImportedData();
			Warrant = null;
		}

		/// <summary>
		/// Each loader runs only through this factory. aImitateSignaturesIfAbsent adds a
		/// placeholder boss signature when a legal-person sender's document carries no signer at
		/// all.
		/// </summary>
		public static ExchangeSubjects CreateFromDocSlot(DocSlot aDoc, SenderProperties aSender, bool aImitateSignaturesIfAbsent) {
			ExchangeSubjects rSubj = new ExchangeSubjects();
			rSubj.InitFromDocSlot(aDoc, aSender, aImitateSignaturesIfAbsent);
			return rSubj;
		}

		private void InitFromDocSlot(DocSlot aDoc, SenderProperties aSender, bool aImitateSignaturesIfAbsent) {
			// Each loader writes into a different record, so none of them reads another's output.
			// ImportedData and Warrant keep their constructor values.
			LoadFromReport_Document(aDoc, Doc);
			LoadFromReport_Taxpayer(aDoc, Tp);
			LoadFromReport_Signers(aDoc, aSender, Signers, aImitateSignaturesIfAbsent);
			LoadFromReport_Sender(aDoc, aSender, Sender);
			LoadFromReport_Receiver(aDoc, aSender, Receiver);
		}

		/// <summary>
		/// Linear search that returns the first signer of the given type, or null. Signers are
		/// appended as boss, accountant, envoy, executor, so where one type occurs twice the
		/// earliest entry wins.
		/// </summary>
		public DocSign FindSignType(KprSignType aType) {
			foreach (DocSign vSign in Signers) {
				if (vSign.SignerType == aType) {
					return vSign;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first signer in list order whose type appears anywhere in aTypes; it does
		/// not go by the order of aTypes. Example: with signers [Boss, PresentFL] and aTypes
		/// [PresentFL, Boss], the Boss entry is returned. An empty array gives null.
		/// </summary>
		public DocSign FindSignType(KprSignType[] aTypes) {
			foreach (DocSign vSign in Signers) {
				if (Array.IndexOf(aTypes, vSign.SignerType) >= 0) {
					return vSign;
				}
			}
			return null;
		}


		// Вызывается после завершения импортирования файла.
		// Здесь можно по косвенным признакам выявить реальный тип налогоплательщика.
		public void NormalizeAfterImport() {
			// Infers the nature from the INN length only when nothing has set it yet. Ten
			// characters give LegalPerson, twelve give PrivatePerson, and any other length leaves
			// None. A nature already set, for example through TrySet of taxpayertype or
			// ofrforeigntaxcode, is never overridden here.
			if (Tp.Nature == PersonNature.None && Stuff.NotNullOrEmpty(Tp.Inn)) {
				if (Tp.Inn.Length == 10)
					Tp.Nature = PersonNature.LegalPerson;
				else if (Tp.Inn.Length == 12)
					Tp.Nature = PersonNature.PrivatePerson;
			}
		}

		/// <summary>
		/// Copies the source period's dates, level, year and month; ExchangeCode is not touched and
		/// keeps its current value.
		/// </summary>
		private void LoadFromReport_Period(DocSlot aDoc, Period aPeriod) {
			DrasaVex.Client.Main.Common.Records.Period rDocPeriod = aDoc.Period;
			aPeriod.StartDate = rDocPeriod.BeginDate;
			aPeriod.EndDate = rDocPeriod.EndDate;
			aPeriod.LevelType = rDocPeriod.Level;
			aPeriod.Year = rDocPeriod.Year;
			aPeriod.Month = rDocPeriod.Month;
		}

		private void LoadFromReport_Document(DocSlot aSrcDoc, Document aDestDoc) {
			aDestDoc.ID = aSrcDoc.ID;
			// DeliveryDate is cleared rather than copied, so the export has none until TrySet of
			// deliverydate supplies it.
			aDestDoc.DeliveryDate = null;
			aDestDoc.CorrectionNum = aSrcDoc.CorrectionNumber;
			aDestDoc.InstanceNum = aSrcDoc.InstanceNumber;
			aDestDoc.SignDate = aSrcDoc.SignDate;
			// Setting MainTemplateNum through its property drops the cached DocForm when the
			// number differs, so a later GetDocForm loads the form for this number.
			aDestDoc.MainTemplateNum = aSrcDoc.DocForm.FormNum;
			aDestDoc.Knd = aSrcDoc.DocForm.Knd.Denull();
			aDestDoc.IsAccumulated = aSrcDoc.DocForm.IsAccumulating;
			// Maps the unit enum to a three-character code: Thousand gives 384, Million gives 385,
			// and Unit or any other value falls back to 383.
			switch (aSrcDoc.Unit) {
				case UnitTypeEnum.Thousand:
					aDestDoc.Okei = "384";
					break;
				case UnitTypeEnum.Million:
					aDestDoc.Okei = "385";
					break;
				case UnitTypeEnum.Unit:
				default:
					aDestDoc.Okei = "383";
					break;
			}
			aDestDoc.RegistryDate = aSrcDoc.RegDate;
			aDestDoc.DocNumber = aSrcDoc.DocNumber;
			LoadFromReport_Period(aSrcDoc, aDestDoc.Period);
		}

		private void LoadFromReport_Taxpayer(DocSlot aDoc, Taxpayer aTp) {
			// Reads the taxpayer from the stream's sender, not from the document itself. Only
			// LegalPerson and PrivatePerson are filled; for any other nature every field except
			// Nature keeps its default.
			Person rPerson = aDoc.Stream.Sender;
			ReportStream rStream = aDoc.Stream;
			aTp.Nature = rPerson.Nature;
			// Для налогоплательщиков-организаций
			if (aTp.Nature == PersonNature.LegalPerson) {
				aTp.Inn = rPerson.Inn;
				aTp.Kpp = rStream.Kpp;						// Задано в потоке - бывает при подаче собственного отчета обособленным подразделением юр. лица
				aTp.FullName = rPerson.FullName;
				aTp.ShortName = rPerson.ShortName;

				// Parent organisation data is copied only for branches. For a non-branch the three
				// Parent fields keep whatever they held, which is an empty string on a fresh
				// instance.
				aTp.IsBranch = rPerson.IsBranch();
				if(aTp.IsBranch) {
					aTp.ParentKpp = rPerson.ParentOrg.Kpp;
					aTp.ParentFullName = rPerson.ParentOrg.FullName;
					aTp.ParentShortName = rPerson.ParentOrg.ShortName;
				}

				aTp.TaxpayerType = rPerson.TaxpayerType;
				aTp.OGRN = rPerson.Ogrn;
				// The stream's OKATO and OKTMO go first into CaseNullOrEmpty, with the person's
				// own codes as the alternative value; the same pattern is repeated in the private
				// branch.
				aTp.OKATO = rStream.Okato.CaseNullOrEmpty(rPerson.Okato);
				aTp.OKTMO = rStream.Oktmo.CaseNullOrEmpty(rPerson.Oktmo);
				aTp.OKVED = rPerson.OkvedCode;
				aTp.OKOPF = rPerson.OkopfCode;
				aTp.OKFS = rPerson.OkfsCode;
				aTp.OKPO = rPerson.Okpo;
				aTp.OKOGU = rPerson.Okogu;

				aTp.RegNumKO = rPerson.BookRegNumber;
				aTp.OrdNumKO = rPerson.BookOrderNumber;

				aTp.InnReg.IssueDate = rPerson.InnRegCertificate.IssueDate;

				// The legal address always comes from RegAddress. The physical address repeats
				// RegAddress when IsSameAddress is set and otherwise comes from PostAddress.
				LoadFromReport_Address(aTp.LegalAddress, rPerson.RegAddress);
				aTp.IsSameAddress = rPerson.IsSameAddress;
				if (aTp.IsSameAddress) {
					LoadFromReport_Address(aTp.PhysicalAddress, rPerson.RegAddress);
				} else {
					LoadFromReport_Address(aTp.PhysicalAddress, rPerson.PostAddress);
				}

				// The first leader is the person's formal boss. The stream's boss signer is used
				// only when there is no formal boss, the stream is marked as boss-signed and that
				// signer has a non-empty ID. If neither applies, FirstLeader keeps its empty
				// parts.
				Signer rBossWork = rPerson.GetFormalBoss();
				if (rBossWork == null && rStream.IsBossSigned) {		// В стриме указан подписант-руководитель
					if (!rStream.BossSigner.ID.IsEmpty()){
						rBossWork = rStream.BossSigner;
					}
				}
				if (rBossWork != null) {
					aTp.FirstLeader.Surname = rBossWork.Worker.Surname;
					aTp.FirstLeader.Name = rBossWork.Worker.Name;
					aTp.FirstLeader.Patronymic = rBossWork.Worker.Patronymic;
				}

				aTp.Phone = rPerson.Phone;
				aTp.Fax = rPerson.Fax;
				aTp.Email = rPerson.Email;

				aTp.BIK = rPerson.LegalEx.BankBik;
				aTp.RfmIdentifier = rStream.RfmIdentifier;
				
				// For an organisation the ForSelf registration numbers, RegTfomsForSelf and SNILS
				// are forced to empty strings; the private branch below fills them from the person
				// and the stream.
				aTp.RegPfr = rPerson.PfrNumber;
				aTp.RegPfrForSelf = "";

				aTp.RegFss = rPerson.FssNumber;
				aTp.RegFssForSelf = "";
				aTp.AddCodeFss = rPerson.FssAddCode;

				aTp.Snils = "";

				aTp.RegTfoms = rStream.TfomsNumber;
				aTp.RegTfomsForSelf = "";

				aTp.CodeSubordFss = rStream.FssSubCode;

				aTp.Egrssd = rPerson.LegalEx.InsurEgrssdNumber;
				// RpnCode and RpnName are the same fixed literals in both branches and are not
				// read from the person or the stream.
				aTp.RpnCode = "7701";
				aTp.RpnName = "Отделение 7701";
				aTp.OfrAbonentCode = rStream.OfrAbonentCode;
				// A declarant type of zero or below is written as an empty string; a positive
				// value is formatted through ToNumCode(2).
				aTp.OfrDeclarantType = rStream.OfrDeclarantType > 0 ? rStream.OfrDeclarantType.ToNumCode(2) : "";
				aTp.OfrSwift = rStream.SwiftCode;
				aTp.OfrNationalBic = rStream.OfrNationalBic;
				aTp.OfrGiin = rStream.OfrForeignTaxCode;
				aTp.OfrForeignName = rStream.OfrForeignName;

				aTp.ForeignLocCountryCode = rPerson.LegalEx.ForeignLocCountry.NumberCode;
				// The property office code comes from Receiver2 only on Fns streams; on other
				// streams PropCodeImns keeps its value. When filled, it is appended to the agency
				// codes in both info texts.
				if (rStream.Type == DrasaVex.Domain.Enums.ReportStreamType.Fns) {
					aTp.PropCodeImns = rStream.Receiver2.Code;		// Код имущественного отделения
				}
			}
			// Для налогоплательщика - индивидуального предпринимателя
			else if (aTp.Nature == PersonNature.PrivatePerson) {
				aTp.Inn = rPerson.Inn;
				// An individual entrepreneur has no KPP or branch structure, so those fields are
				// blanked explicitly and no value from an earlier load survives.
				aTp.Kpp = "";
				aTp.Fio.Surname = rPerson.Surname;
				aTp.Fio.Name = rPerson.Name;
				aTp.Fio.Patronymic = rPerson.Patronymic;
				// FullName and ShortName are derived from the three name parts through Fio and
				// FamIO, so Caption and the name lookups show the person's name.
				aTp.FullName = aTp.Fio.Fio;
				aTp.ShortName = aTp.Fio.FamIO;

				aTp.IsBranch = false;
				aTp.ParentKpp = "";
				aTp.ParentFullName = "";
				aTp.ParentShortName = "";

				// TaxpayerType is forced to Individual whatever the person holds; for this nature
				// AisTpCategory reads 7 in any case.
				aTp.TaxpayerType = TaxPayerTypeEnum.Individual;
				aTp.OGRN = rPerson.Ogrn;
				aTp.OKATO = rStream.Okato.CaseNullOrEmpty(rPerson.Okato);
				aTp.OKTMO = rStream.Oktmo.CaseNullOrEmpty(rPerson.Oktmo);
				aTp.BirthDate = rPerson.BirthDate;
				aTp.BirthPlace = rPerson.BirthPlace;
				aTp.Passport.DocTypeCode = rPerson.Passport.Type.Code;
				aTp.Passport.Series = rPerson.Passport.Series;
				aTp.Passport.Number = rPerson.Passport.Number;
				aTp.Passport.IssueDate = rPerson.Passport.IssueDate; ;
				aTp.Passport.IssueOrg = rPerson.Passport.IssureOrg;
				aTp.Passport.IssuerCode = rPerson.Passport.IssueCode; ;

				aTp.OKVED = rPerson.OkvedCode;
				aTp.OKOPF = rPerson.OkopfCode;
				aTp.OKFS = rPerson.OkfsCode;
				aTp.OKPO = rPerson.Okpo;
				aTp.OKOGU = rPerson.Okogu;

				aTp.RegNumKO = rPerson.BookRegNumber;
				aTp.OrdNumKO = rPerson.BookOrderNumber;

				aTp.InnReg.IssueDate = rPerson.InnRegCertificate.IssueDate;

				// Only HomeAddress is loaded here. KprAddress, KprAddressP and KprAddressU all
				// return HomeAddress for a non-legal nature, so the empty LegalAddress and
				// PhysicalAddress are not reached through them.
				LoadFromReport_Address(aTp.HomeAddress, rPerson.HomeAddress);

				// The entrepreneur is their own first leader, so FirstLeader holds the same name
				// parts as Fio; KprBossFIO returns Fio directly for this nature.
				aTp.FirstLeader.Surname = aTp.Fio.Surname;
				aTp.FirstLeader.Name = aTp.Fio.Name;
				aTp.FirstLeader.Patronymic = aTp.Fio.Patronymic;

				// WorkPhone goes first into CaseNullOrEmpty, with the general Phone as the
				// alternative value.
				aTp.Phone = rPerson.WorkPhone.CaseNullOrEmpty(rPerson.Phone);
				aTp.Fax = rPerson.Fax;
				aTp.Email = rPerson.Email;

				// Bank and financial-monitoring fields are blanked for individuals; OfrForeignName
				// and ForeignLocCountryCode are not assigned in this branch.
				aTp.BIK = "";
				aTp.RfmIdentifier = "";

				aTp.RegPfr = rPerson.PfrNumber;
				aTp.RegPfrForSelf = rPerson.PfrNumberForSelf;

				aTp.RegFss = rPerson.FssNumber;
				aTp.RegFssForSelf = rPerson.FssNumberForSelf;
				aTp.AddCodeFss = rPerson.FssAddCode;

				aTp.Snils = rPerson.Snils;

				aTp.RegTfoms = rStream.TfomsNumber;
				aTp.RegTfomsForSelf = rStream.TfomsNumberForSelf;

				aTp.CodeSubordFss = rStream.FssSubCode;

				aTp.Egrssd = "";
				aTp.RpnCode = "7701";
				aTp.RpnName = "Отделение 7701";
				aTp.OfrAbonentCode = "";
				aTp.OfrDeclarantType = "";
				aTp.OfrSwift = "";
				aTp.OfrNationalBic = "";
				aTp.OfrGiin = "";

				if (rStream.Type == ReportStreamType.Fns) {
					aTp.PropCodeImns = rStream.Receiver2.Code;		// Код имущественного отделения
				}
			}
		}

		/// <summary>
		/// Copies field by field into the export address. RegionName takes the region's short name,
		/// whereas the signer home address in LoadFromReport_AddSigner takes the full name.
		/// NonStruct is not set.
		/// </summary>
		private void LoadFromReport_Address(Address aDest, DrasaVex.Client.Main.Common.Records.Address aSrc) {
			aDest.CountryCode = aSrc.Country.NumberCode;
			aDest.ZipCode = aSrc.PostIndex;
			aDest.RegionCode = aSrc.Region.Code;
			aDest.RegionName = aSrc.Region.ShortName;
			aDest.Area = aSrc.Area;
			aDest.City = aSrc.City;
			aDest.Locality = aSrc.Point;
			aDest.Street = aSrc.Street;
			aDest.House = aSrc.House;
			aDest.Building = aSrc.Build;
			aDest.Apartment = aSrc.Flat;
		}

		private void LoadFromReport_Signers(DocSlot aDoc, SenderProperties aSender, List<DocSign> aSigners, bool aImitateSignersIfAbsent) {
			// Signers are appended in a fixed order: boss, chief accountant, envoy, executor.
			// FindSignType and FindPresentSigner return the first match, so this order decides
			// which entry they see.
			if (aDoc.IsBossSigned) {
				LoadFromReport_AddSigner(KprSignType.Boss, aDoc.BossSigner, aSigners, EnSignSlot.Boss, null, aSender);
			}
			if (aDoc.IsAccountantSigned) {
				LoadFromReport_AddSigner(KprSignType.AccountantGeneral, aDoc.AccountantSigner, aSigners, EnSignSlot.Accountant, null, aSender);
			}
			if (aDoc.IsEnvoySigned) {
				// aSigner.Worker.Nature определяет, кто именно действует от имени ИП или организации
				switch (aDoc.EnvoySigner.Worker.Nature) {
					case PersonNature.LegalPerson:
						LoadFromReport_AddSigner(KprSignType.PresentOrg, aDoc.EnvoySigner, aSigners, EnSignSlot.Envoy, aDoc.EnvoyWarrant, aSender);
						break;
					case PersonNature.PrivatePerson:
						LoadFromReport_AddSigner(KprSignType.PresentFL, aDoc.EnvoySigner, aSigners, EnSignSlot.Envoy, aDoc.EnvoyWarrant, aSender);
						break;
				}
			}
			if (aDoc.IsExecutorSigner) {
				LoadFromReport_AddSigner(KprSignType.Executor, aDoc.ExecutorSigner, aSigners, EnSignSlot.Executor, null, aSender);
			}
			// Imitation happens only when it is requested, when no real signer was added and when
			// the stream's sender is a legal person; an entrepreneur's document can stay without
			// signers.
			if (aImitateSignersIfAbsent && aSigners.Count == 0 && aDoc.Stream.Sender.Nature == PersonNature.LegalPerson) {	// Имитируем данные генерального директора
				ImitateSignature(KprSignType.Boss, aSigners);
			}
		}

		/// <summary>
		/// Builds one DocSign from a Signer and appends it to aSigners. The worker's nature decides
		/// which personal details are copied. When a warrant is given, it decides PresentDoc and
		/// fills the warrant record.
		/// </summary>
		private void LoadFromReport_AddSigner(KprSignType aType, Signer aSigner, List<DocSign> aSigners, EnSignSlot dSlot, Warrant aWarrant, SenderProperties aSender) {
			DocSign vDocSign = new DocSign();
			Person vPerson = aSigner.Worker;
			Warrant vWarrant = aWarrant;
			vDocSign.SignerType = aType;
			vDocSign.Nature = vPerson.Nature;
			// A legal-person worker supplies only its full name, as PresentOrgName. A private
			// person supplies name, post, phone, INN, foreign address, passport and home address.
			// Other natures copy nothing beyond type and nature.
			switch(vPerson.Nature) {
				case PersonNature.LegalPerson:
					vDocSign.PresentOrgName = vPerson.FullName;
					break;
				case PersonNature.PrivatePerson:
					vDocSign.Fio.Surname = vPerson.Surname;
					vDocSign.Fio.Name = vPerson.Name;
					vDocSign.Fio.Patronymic = vPerson.Patronymic;
					vDocSign.Post = aSigner.Position.FullName;
					vDocSign.Phone = aSigner.Phone;
					vDocSign.Inn = vPerson.Inn;
					vDocSign.ForeignAddress = vPerson.ForeignAddress;
					vDocSign.Passport.DocTypeCode = vPerson.Passport.Type.Code;
					vDocSign.Passport.Series = vPerson.Passport.Series;
					vDocSign.Passport.Number = vPerson.Passport.Number;
					vDocSign.Passport.IssueDate = vPerson.Passport.IssueDate;
					vDocSign.Passport.IssueOrg = vPerson.Passport.IssureOrg;
					vDocSign.Passport.IssuerCode = vPerson.Passport.IssueCode;

					vDocSign.HomeAddress.CountryCode = vPerson.HomeAddress.Country.NumberCode;
					vDocSign.HomeAddress.ZipCode = vPerson.HomeAddress.PostIndex;
					vDocSign.HomeAddress.RegionCode = vPerson.HomeAddress.Region.Code;
					// The region name here is the full name, while LoadFromReport_Address uses the
					// short name for the taxpayer's addresses.
					vDocSign.HomeAddress.RegionName = vPerson.HomeAddress.Region.FullName;
					vDocSign.HomeAddress.Area = vPerson.HomeAddress.Area;
					vDocSign.HomeAddress.City = vPerson.HomeAddress.City;
					vDocSign.HomeAddress.Locality = vPerson.HomeAddress.Point;
					vDocSign.HomeAddress.Street = vPerson.HomeAddress.Street;
					vDocSign.HomeAddress.House = vPerson.HomeAddress.House;
					vDocSign.HomeAddress.Building = vPerson.HomeAddress.Build;
					vDocSign.HomeAddress.Apartment = vPerson.HomeAddress.Flat;
					break;
			}
			if (vWarrant != null) {
				string vPresentDoc = null;
				// The PresentDoc text depends on the sender's warrant rule. WithIsop and
				// Debug_NoIsop_GuidWithName build a phrase from the warrant word and the trimmed
				// GUID, using SeriesAndNumber when the GUID is empty, plus the begin date when
				// present. NoIsop_GuidOnly and Debug_WithIsop_PureGuid give the trimmed GUID
				// alone. Any other rule leaves PresentDoc null.
				if (aSender.WarrantRule == EnWarrantInfoRule.WithIsop) {
					vPresentDoc = vWarrant.WarrantGuid.XTrim();
					if (vPresentDoc.IsNullOrEmpty()) {
						vPresentDoc = vWarrant.SeriesAndNumber();
					}
					// Example: with an empty GUID and no BegDate, the result is the warrant word
					// joined by a space to the series-and-number text. With a BegDate, the word
					// «от» and the date from StableToString are appended.
					vPresentDoc = "Доверенность".Combine(" ", vPresentDoc) + (vWarrant.BegDate.HasValue ? " от " + vWarrant.BegDate.StableToString() : "");
				} else if (aSender.WarrantRule == EnWarrantInfoRule.NoIsop_GuidOnly) {
					vPresentDoc = vWarrant.WarrantGuid.XTrim();						// Только GUID
				} else if (aSender.WarrantRule == EnWarrantInfoRule.Debug_WithIsop_PureGuid) {
					vPresentDoc = vWarrant.WarrantGuid.XTrim();
				} else if (aSender.WarrantRule == EnWarrantInfoRule.Debug_NoIsop_GuidWithName) {
					vPresentDoc = vWarrant.WarrantGuid.XTrim();
					if (vPresentDoc.IsNullOrEmpty()) {
						vPresentDoc = vWarrant.SeriesAndNumber();
					}
					vPresentDoc = "Доверенность".Combine(" ", vPresentDoc) + (vWarrant.BegDate.HasValue ? " от " + vWarrant.BegDate.StableToString() : "");
				}
				vDocSign.PresentDoc = vPresentDoc;

				// The structured warrant record is filled under every rule, including one that
				// leaves PresentDoc null, so identitycard lookups on this signer still find the
				// series, number, date and GUID.
				vDocSign.Warrant.DocTypeName = "Доверенность";
				vDocSign.Warrant.Series = vWarrant.WarrantSeries;
				vDocSign.Warrant.Number = vWarrant.WarrantNumber;
				vDocSign.Warrant.IssueDate = vWarrant.BegDate;
				vDocSign.Warrant.WarrantGUID = vWarrant.WarrantGuid;

				// For an organisation acting as representative, the agent named in the warrant is
				// written both to NAgent and to Fio. The legal-person fio keys in DocSign.TryGet
				// read NAgent, while KprPresentFIO reads Fio, and both see the same person.
				if (vPerson.Nature == PersonNature.LegalPerson) {	// аналогично коду выше:  aSigner.Worker.Nature, определяет, кто именно действует от имени ИП или организации
					vDocSign.NAgent.Surname = vWarrant.NAgent.Surname;
					vDocSign.NAgent.Name = vWarrant.NAgent.Name;
					vDocSign.NAgent.Patronymic = vWarrant.NAgent.Patronymic;
					vDocSign.NAgentInn = vWarrant.NAgent.Inn;

					vDocSign.Fio.Surname = vWarrant.NAgent.Surname;
					vDocSign.Fio.Name = vWarrant.NAgent.Name;
					vDocSign.Fio.Patronymic = vWarrant.NAgent.Patronymic;
				}
			} else {
				// Without a warrant, the presenting document is the authority certificate's series
				// and number joined with a space, for every signer type.
				vDocSign.PresentDoc = aSigner.AuthorityCert.Series.Combine(" ", aSigner.AuthorityCert.Number);
			}

			aSigners.Add(vDocSign);
		}

		/// <summary>
		/// Adds a placeholder signer of the given type. Only Boss is filled, with fixed literal
		/// details; any other type yields a DocSign that carries its SignerType and default fields
		/// only.
		/// </summary>
		private void ImitateSignature(KprSignType aType, List<DocSign> aSigners) {
			DocSign vSigner = new DocSign();
			vSigner.SignerType = aType;
			switch (aType) {
				case KprSignType.Boss:
					// The imitated boss is a private person, so DocSign lookups return its Fio,
					// INN, passport and address instead of NAgent data.
					vSigner.Nature = PersonNature.PrivatePerson;
					vSigner.Fio.Surname = "Подписантский";
					vSigner.Fio.Name = "Подписант";
					vSigner.Fio.Patronymic = "Подписантович";
					vSigner.Post = "Генеральный имитатор";
					vSigner.Phone = "(495) 999-9999";
					vSigner.Inn = "999909999902";
					vSigner.Passport.DocTypeCode = "21";
					vSigner.Passport.Series = "9009";
					vSigner.Passport.Number = "123456";
					vSigner.Passport.IssueDate = new DateTime(2000, 4, 1);
					vSigner.Passport.IssueOrg = "ОВД Отсутствующих подписантов";
					vSigner.Passport.IssuerCode = "909-909";
					vSigner.HomeAddress.CountryCode = "643";
					vSigner.HomeAddress.ZipCode = "113162";
					vSigner.HomeAddress.RegionCode = "77";
					vSigner.HomeAddress.RegionName = "Москва г.";
					vSigner.HomeAddress.Area = "";
					vSigner.HomeAddress.City = "";
					vSigner.HomeAddress.Locality = "";
					vSigner.HomeAddress.Street = "ул. Подписантов";
					vSigner.HomeAddress.House = "12";
					vSigner.HomeAddress.Building = "";
					vSigner.HomeAddress.Apartment = "1299";
					vSigner.PresentDoc = "Важная бумага № 555-0134";
					break;
			}
			aSigners.Add(vSigner);
		}

		private void LoadFromReport_Sender(DocSlot aDoc, SenderProperties aSender, SenderProps aResSender) {
			// Sender data comes entirely from the intermediate sender settings, not from the
			// document. The raw INN and KPP are stored here, and GetSenderInn and GetSenderKpp
			// supply defaults when they are empty.
			aResSender.SenderNature = aSender.IntSenderData.Nature;
			aResSender.SenderInn = aSender.IntSenderData.Inn;
			aResSender.SenderKpp = aSender.IntSenderData.Kpp;
			aResSender.Fio.Surname = aSender.IntResponsibleWorker.Surname;
			aResSender.Fio.Name = aSender.IntResponsibleWorker.Name;
			aResSender.Fio.Patronymic = aSender.IntResponsibleWorker.Patronymic;
			aResSender.Email = aSender.IntResponsibleWorker.Email;
			aResSender.Phone = aSender.IntResponsibleWorker.Phone;
			aResSender.Post = aSender.IntResponsibleWorker.Post;
		}

		private void LoadFromReport_Receiver(DocSlot aDoc, SenderProperties aSender, ReceiverProps aReceiver) {
			// The primary receiver's code and name go into the slot that matches the stream type,
			// and FinMarket streams reuse the Imns slot. A stream type with no case leaves every
			// slot empty, though StreamType is still recorded.
			DrasaVex.Client.Main.Common.Records.Contora rContora = aDoc.Stream.Receiver;
			aReceiver.StreamType = aDoc.Stream.Type;
			switch (aDoc.Stream.Type) {
				case ReportStreamType.Fns:			// Получатель, контора - Налоговая
					aReceiver.AgencyCode_Imns = rContora.Code;
					aReceiver.AgencyName_Imns = rContora.Name;
					break;
				case ReportStreamType.Pfr:
					// On Pfr streams the receiver's own agency type picks the slot, then a
					// Receiver2 with a non-empty ID fills the slot matching its type. Example:
					// Receiver of type Pfr and Receiver2 of type Fns fill both the Pfr and the
					// Imns slots; if both are Fns, Receiver2 overwrites Receiver.
					switch (aDoc.Stream.Receiver.Type) {
						case StateAgencyType.Fns:
							aReceiver.AgencyCode_Imns = rContora.Code;
							aReceiver.AgencyName_Imns = rContora.Name;
							break;
						case StateAgencyType.Pfr:
							aReceiver.AgencyCode_Pfr = rContora.Code;
							aReceiver.AgencyName_Pfr = rContora.Name;
							break;
					}
					Contora rContora2 = aDoc.Stream.Receiver2;
					if (rContora2 != null && rContora2.ID.NotEmpty()) {
						switch (rContora2.Type) {
							case StateAgencyType.Fns:
								aReceiver.AgencyCode_Imns = rContora2.Code;
								aReceiver.AgencyName_Imns = rContora2.Name;
								break;
							case StateAgencyType.Pfr:
								aReceiver.AgencyCode_Pfr = rContora2.Code;
								aReceiver.AgencyName_Pfr = rContora2.Name;
								break;
						}
					}
					break;
				case ReportStreamType.Fss:
					aReceiver.AgencyCode_Fss = rContora.Code;
					aReceiver.AgencyName_Fss = rContora.Name;
					break;
				case ReportStreamType.RosStat:
					aReceiver.AgencyCode_Rosstat = rContora.Code;
					aReceiver.AgencyName_Rosstat = rContora.Name;
					break;
				case ReportStreamType.FsRar:
					aReceiver.AgencyCode_Alco = rContora.Code;
					aReceiver.AgencyName_Alco = rContora.Name;
					break;
				case ReportStreamType.Rpn:
					aReceiver.AgencyCode_Rpn = rContora.Code;
					aReceiver.AgencyName_Rpn = rContora.Name;
					break;
				case ReportStreamType.FinMarket:
					aReceiver.AgencyCode_Imns = rContora.Code;
					aReceiver.AgencyName_Imns = rContora.Name;
					break;
			}

			// Without an intermediator these fields are not reset, so IsIntermediate is false and
			// IntermediateImnsCode empty only because a fresh instance starts that way.
			if (aSender.IsIntermediatorPresent) {
				aReceiver.IntermediateImnsCode = aSender.IntermediatorCode;
				aReceiver.IsIntermediate = true;
			}
		}

		// Длинная информация: вид отчета, период, налогоплательщик. 
		// Для лога
		public string GetLongInfoText() {
			// Builds a log text in two parts joined by CRLF: a form-and-period part, then a
			// taxpayer-and-agencies part.
			DocForm vForm = null;
			string aFormStr = "";
			string aContractorStr = "";

			vForm = Doc.GetDocForm();
			// A nonzero form number that resolves to a form with an empty ID counts as no form.
			// GetDocForm caches its result, so repeated calls do not reload while MainTemplateNum
			// stays the same.
			if (Doc.MainTemplateNum != 0 && vForm != null && vForm.ID.IsEmpty()) {
				vForm = null;
			}

			// The «not determined» text appears only when the period has a year or a month; with
			// no form and no period the first part stays empty.
			if (vForm != null) {
				aFormStr = "Отчетная форма: " + vForm.NavigatorName + ".";
			} else if (Doc.Period.Year != 0 || Doc.Period.Month != 0) {
				aFormStr = "Отчетная форма не определена.";
			}
			if (Doc.Period.Year != 0 || Doc.Period.Month != 0) {
				aFormStr = aFormStr + " Период отчетности: " + DrasaVex.Client.Main.Common.Records.Period.YearAndMonthToString(Doc.Period.Year, Doc.Period.Month, YearAndMonthToStringOptions.None);
			}

			// The taxpayer part is written when the nature is known or when a GIIN is present.
			// TrySet of ofrforeigntaxcode normally promotes a GIIN holder to LegalPerson.
			if (Tp.Nature != PersonNature.None) {
				aContractorStr = "Налогоплательщик: " + Tp.Caption();
			} else if (Tp.OfrGiin.NotNullOrEmpty()) {
				aContractorStr = "Налогоплательщик: " + Tp.Caption();
			}
			string aAgenciesCode = Receiver.CommonAgencyCodes();
			// Agency codes come from CommonAgencyCodes in its fixed order, with the property
			// office code appended last under its own label.
			if (Tp.PropCodeImns.NotNullOrEmpty()) {
				aAgenciesCode = aAgenciesCode.Combine(", ", "имущ. " + Tp.PropCodeImns);
			}
			if (aAgenciesCode.NotNullOrEmpty()) {
				// The controlling-agency sentence follows the taxpayer text after that text has
				// passed through EndWith(".").
				aContractorStr = aContractorStr.EndWith(".") + " Контролирующий орган: " + aAgenciesCode;
			}

			return aFormStr.Combine("\r\n", aContractorStr);
		}

		// Краткая информация: период, вид отчета, контролирующий орган, налогоплательщик. 
		// Для грида
		public string GetShortInfoText() {
			// Builds a one-line grid caption from up to four pieces, in this order: period, form
			// name, agency codes, taxpayer caption. Each piece is added only when present. Unlike
			// the long text, there is no wording for a missing form and no GIIN-only taxpayer
			// case.
			DocForm vForm = null;
			string rRes = "";

			vForm = Doc.GetDocForm();
			if (Doc.MainTemplateNum != 0 && vForm != null && vForm.ID.IsEmpty()) {
				vForm = null;
			}

			// The period is shown only when the year or the month is nonzero, formatted by
			// YearAndMonthToString without options.
			if (Doc.Period.Year != 0 || Doc.Period.Month != 0) {
				rRes = rRes + DrasaVex.Client.Main.Common.Records.Period.YearAndMonthToString(Doc.Period.Year, Doc.Period.Month, YearAndMonthToStringOptions.None);
			}
			if (vForm != null) {
				rRes = rRes.Combine("; ", vForm.NavigatorName);
			}

			string aAgenciesCode = Receiver.CommonAgencyCodes();
			if (Tp.PropCodeImns.NotNullOrEmpty()) {
				aAgenciesCode = aAgenciesCode.Combine(", ", "имущ. " + Tp.PropCodeImns);
			}
			if (aAgenciesCode.NotNullOrEmpty()) {
				rRes = rRes.Combine("; ", aAgenciesCode);
			}

			// A taxpayer of nature None is left out entirely, even if a GIIN is set.
			if (Tp.Nature != PersonNature.None) {
				rRes = rRes.Combine("; ", Tp.Caption());
			}

			return rRes;
		}

		/// <summary>
		/// Holds file-level values from an import. Nothing in this class derives or checks them.
		/// </summary>
		public class OtherImportedData {
			public string FileID;
			public string Version;
			public string Guid;
			public int AccStreamType;
			public int DocumentsCount = -1;
		}

		/// <summary>
		/// Taxpayer record for both organisations and individual entrepreneurs; Nature selects
		/// which fields the accessors and the key lookups use. Parent links back to the owning
		/// ExchangeSubjects so that representative data can be read from its signer list.
		/// </summary>
		public class Taxpayer: ICallPropertyByName {
			public readonly ExchangeSubjects Parent;
			public string FullName = "";
			public string ShortName = "";
			public FIO Fio = new FIO();
			public string Inn = "";
			public string Kpp = "";
			public bool IsBranch;
			public string ParentKpp = "";
			public string ParentFullName = "";
			public string ParentShortName = "";

			/// <summary>
			/// Nature drives nearly every branch below: LegalPerson selects organisation fields,
			/// PrivatePerson selects personal fields, and None gives an empty caption and category
			/// 0.
			/// </summary>
			public PersonNature Nature;
			public TaxPayerTypeEnum TaxpayerType;

			public string BirthPlace = "";
			public DateTime? BirthDate;
			public IdentityDoc Passport = new IdentityDoc();

			public string OGRN = "";
			public string OKATO = "";
			public string OKTMO = "";
			public string OKVED = "";
			public string OKOPF = "";
			public string OKFS = "";
			public string OKPO = "";
			public string OKOGU = "";
			/// <summary>
			/// Of this record only IssueDate is used, by the registrationissueddate key and by both
			/// loader branches.
			/// </summary>
			public IdentityDoc InnReg = new IdentityDoc();
			public Address LegalAddress = new Address();		// Юридический адрес организации
			public bool IsSameAddress;
			public Address PhysicalAddress = new Address();		// Физический адрес организации
			public Address HomeAddress = new Address();			// Адрес места жительства
			/// <summary>
			/// For organisations, the head's name. For individuals the loader copies the taxpayer's
			/// own name here, though KprBossFIO returns Fio for them anyway.
			/// </summary>
			public FIO FirstLeader = new FIO();

			public string Phone = "";
			public string Fax = "";
			public string Email = "";
			public string BIK = "";

			public string RegNumKO = "";
			public string OrdNumKO = "";

			// Категорийность АИС ЕРПН
			public int Fatness;													
			/// <summary>
			/// Fatness and FatnessName are stored as given and exposed through the category and
			/// categoryname keys; no code here derives them.
			/// </summary>
			public string FatnessName = "";
			/// <summary>
			/// Numeric class derived from Nature and TaxpayerType. Legal persons map each listed
			/// type to its number and any other type to 0; private persons always read 7; None
			/// reads 0.
			/// </summary>
			public int AisTpCategory {
				get {
					if (Nature == PersonNature.LegalPerson) {
						switch (TaxpayerType) {
							case TaxPayerTypeEnum.Osno: return 1;
							case TaxPayerTypeEnum.Budget: return 2;
							case TaxPayerTypeEnum.PodrUr: return 3;
							case TaxPayerTypeEnum.Individual: return 7;
							case TaxPayerTypeEnum.Usno: return 9;
							case TaxPayerTypeEnum.PodrUrWithUsn: return 10;
							case TaxPayerTypeEnum.OpGovNew: return 11;
							case TaxPayerTypeEnum.SvoPr: return 12;
						}
					} else if (Nature == PersonNature.PrivatePerson)
						return 7;
					return 0;
				}
				set {
					// The setter changes only TaxpayerType, and only when the nature is not
					// PrivatePerson. Values 1-3 and 9-12 pick a type; 4-8 and anything else are
					// ignored. Example: setting 10 on a legal person stores PodrUrWithUsn and
					// reads back as 10; setting 7 changes nothing, so reading still gives the
					// existing type's number.
					if (Nature != PersonNature.PrivatePerson) {
						switch (value) {
							case 1: TaxpayerType = TaxPayerTypeEnum.Osno; return;
							case 2: TaxpayerType = TaxPayerTypeEnum.Budget; return;
							case 3: TaxpayerType = TaxPayerTypeEnum.PodrUr; return;
							case 4: return;
							case 5: return;
							case 6: return;
							case 7: return;
							case 8: return;
							case 9: TaxpayerType = TaxPayerTypeEnum.Usno; return;
							case 10: TaxpayerType = TaxPayerTypeEnum.PodrUrWithUsn; return;
							case 11: TaxpayerType = TaxPayerTypeEnum.OpGovNew; return;
							case 12: TaxpayerType = TaxPayerTypeEnum.SvoPr; return;
						}
					}
				}
			}

			/// <summary>
			/// The registration numbers are filled by the loader according to Nature; for
			/// organisations the ForSelf variants are blank.
			/// </summary>
			public string RegPfr = "";
			public string RegPfrForSelf = "";
			public string RegFss = "";			// Регистрационный номер организации в ФСС
			public string RegFssForSelf = "";	// Регистрационный номер в ФСС как у физического лица
			public string AddCodeFss = "";
			public string Snils = "";
			public string RegTfoms = "";
			public string RegTfomsForSelf = "";
			public string CodeSubordFss = "";
			public string Egrssd = "";

			// Ростехнадзор
			public string RpnCode = "";
			public string RpnName = "";

			// Параметры организации для решения задач Росфинмониторинга
			public string OfrAbonentCode = "";				// Номер абонента <предоставляется Росфинмониторингом> 
			public string OfrDeclarantType = "";			// Тип декларанта
			public string OfrSwift = "";					// Код SWIFT
			public string OfrNationalBic = "";				// Национальный код BIC
			public string OfrGiin = "";						// Код, присвоенный иностранной организации налоговыми органами <GIIN>
			public string OfrForeignName = "";				// Наименование иностранной организации на латинице
			public string RfmIdentifier = "";				// Идентификатор Росфинмониторинга
			public string ForeignLocCountryCode = "";
			public string PropCodeImns = "";				// Код имущественного отделения

			/// <summary>
			/// Internal so that only ExchangeSubjects creates it with its owning parent.
			/// </summary>
			internal Taxpayer(ExchangeSubjects aParent) {
				Parent = aParent;
			}

			/// <summary>
			/// Only a non-legal taxpayer exposes an identity document. For organisations null is
			/// returned, and the identitycard.* lookups then answer null but still report success.
			/// </summary>
			public IdentityDoc KprIdentityCard() {
				if (Nature == PersonNature.LegalPerson)
					return null;
				else
					return Passport;
			}

			/// <summary>
			/// KprAddress and KprAddressP return the same object: the physical address for
			/// organisations and the home address otherwise.
			/// </summary>
			public Address KprAddress() {
				if (Nature == PersonNature.LegalPerson) {
					return PhysicalAddress;
				} else {
					return HomeAddress;
				}
			}

			public Address KprAddressP() {
				if (Nature == PersonNature.LegalPerson) {
					return PhysicalAddress;
				} else {
					return HomeAddress;
				}
			}

			/// <summary>
			/// Differs from KprAddressP only for organisations, where the registered legal address
			/// is returned.
			/// </summary>
			public Address KprAddressU() {
				if (Nature == PersonNature.LegalPerson) {
					return LegalAddress;
				} else {
					return HomeAddress;
				}
			}

			/// <summary>
			/// Lets the bossfio.* keys read and write one FIO whatever the nature, so writes land
			/// in FirstLeader or in Fio depending on Nature at the moment of the call.
			/// </summary>
			public FIO KprBossFIO() {
				if (Nature == PersonNature.LegalPerson) {
					return FirstLeader;
				} else {
					return Fio;
				}
			}

			/// <summary>
			/// The representative lookups go through FindPresentSigner. When no representative
			/// signer exists, name and document give null and the name parts come from
			/// FIO.EmptyRecord.
			/// </summary>
			public string KprPresentName() {
				DocSign vSign = FindPresentSigner();
				if (vSign != null) return vSign.PresentOrgName; else return null;
			}

			public string KprPresentDoc() {
				DocSign vSign = FindPresentSigner();
				if (vSign != null) return vSign.PresentDoc; else return null;
			}

			public FIO KprPresentFIO() {
				DocSign vSign = FindPresentSigner();
				if (vSign != null) return vSign.Fio; else return FIO.EmptyRecord;
			}

			/// <summary>
			/// An organisation representative is preferred; a private representative is used only
			/// when there is no PresentOrg signer.
			/// </summary>
			private DocSign FindPresentSigner() {
				DocSign vRes = Parent.FindSignType(KprSignType.PresentOrg);
				if (vRes == null) {
					vRes = Parent.FindSignType(KprSignType.PresentFL);
				}
				return vRes;
			}

			/// <summary>
			/// Reading gives the organisation's full name, with the short name as the
			/// CaseNullOrEmpty alternative, or the person's full Fio. Writing always goes to
			/// FullName, so for an individual the written value is not what is read back.
			/// </summary>
			public string Name {
				get => Nature == PersonNature.LegalPerson ? FullName.CaseNullOrEmpty(ShortName) : Fio.Fio;
				set => FullName = value;
			}

			/// <summary>
			/// Resolves a key after XToLowerInvariant. Flat keys are matched first. Any other key
			/// is split at '.' by SplitTwoTokens into a catalog and a property name and handed to
			/// the matching address or identity document. Unknown keys give false with a null
			/// value.
			/// </summary>
			public bool TryGet(string aName, out string rValue) {
				string aCatalog, aPropName;
				IdentityDoc vIdentityDoc;

				string vLowerLasme = aName.XToLowerInvariant();
				switch (vLowerLasme) {
					// The value is 0 for organisations and 1 for anything else, None included;
					// TrySet reads it back so that only 1 means PrivatePerson.
					case "taxpayertype": rValue = Nature== PersonNature.LegalPerson ? "0" : "1"; return true;
					case "inn": rValue = Inn; return true;
					// Organisation-only keys such as kpp, kpphigh and branchsign, and person-only
					// keys such as birthday and birthplace, read as empty strings or 0 when the
					// nature does not fit, whatever the field holds.
					case "kpp": rValue = Nature == PersonNature.LegalPerson ? Kpp : ""; return true;
					case "ogrn": rValue = OGRN; return true;
					case "okato": rValue = OKATO; return true;
					case "oktmo": rValue = OKTMO; return true;
					case "namefull":
					case "name":
						rValue = Nature == PersonNature.LegalPerson ? FullName.CaseNullOrEmpty(ShortName) : Fio.Fio;
						return true;
					case "nameshort":
						rValue = Nature == PersonNature.LegalPerson ? ShortName : Fio.FamIO;
						return true;
					case "bossfio.surname": rValue = KprBossFIO().Surname; return true;
					case "bossfio.namen": rValue = KprBossFIO().Name; return true;
					case "bossfio.patronymic": rValue = KprBossFIO().Patronymic; return true;
					case "birthday": rValue = Nature == PersonNature.LegalPerson ? "" : BirthDate.DateToStr(); return true;
					case "birthplace": rValue = Nature == PersonNature.LegalPerson ? "" : BirthPlace; return true;
					// The region code is derived from the legal address for organisations and from
					// the home address otherwise; TrySet of regionid has no field to write and
					// ignores the value.
					case "regionid": rValue = Nature== PersonNature.LegalPerson ? LegalAddress.RegionCode : HomeAddress.RegionCode; return true;

					case "kpphigh": rValue = Nature == PersonNature.LegalPerson ? ParentKpp : ""; return true;
					case "namefullhigh": rValue = Nature == PersonNature.LegalPerson ? ParentFullName : ""; return true;
					case "nameshorthigh": rValue = Nature == PersonNature.LegalPerson ? ParentShortName : ""; return true;

					case "phone": rValue = Phone; return true;
					case "fax": rValue = Fax; return true;
					case "email": rValue = Email; return true;

					case "okved": rValue = OKVED; return true;
					case "issameaddress": rValue = Nature == PersonNature.LegalPerson ? (IsSameAddress ? "1" : "0") : "0"; return true;
					case "okopf": rValue = OKOPF; return true;
					case "okfs": rValue = OKFS; return true;
					case "okpo": rValue = OKPO; return true;
					case "okogu": rValue = OKOGU; return true;

					// class is computed by AisTpCategory, so it reflects Nature and TaxpayerType
					// rather than a stored number.
					case "class": rValue = AisTpCategory.StableToString(); return true;
					case "category": rValue = Fatness.StableToString(); return true;
					case "categoryname": rValue = FatnessName; return true;

					case "branchsign": rValue = Nature == PersonNature.LegalPerson && IsBranch ? "1" : "0"; return true;

					case "regnumko": rValue = RegNumKO; return true;
					case "ordnumko": rValue = OrdNumKO; return true;

					case "bik": rValue = BIK; return true;

					case "regpfr": rValue = RegPfr; return true;
					case "regfss": rValue = RegFss; return true;
					case "addcodefss": rValue = AddCodeFss; return true;
					case "snils": rValue = Snils; return true;
					case "codesubordfss": rValue = CodeSubordFss; return true;
					case "regtfoms": rValue = RegTfoms; return true;
					case "egrssd": rValue = Egrssd; return true;

					case "regpfrforself": rValue = RegPfrForSelf; return true;
					case "regfssforself": rValue = RegFssForSelf; return true;
					case "regtfomsforself": rValue = RegTfomsForSelf; return true;
					// A constant: reading always gives 0, and writing is accepted but dropped.
					case "hunthub": rValue = "0"; return true;

					case "registrationissueddate": rValue = InnReg.IssueDate.DateToStr(); return true;

					case "regrpn":
						rValue = RpnCode;
						return true;
					case "namerpn":
						rValue = RpnName;
						return true;

					case "ofraabonentcode": rValue = OfrAbonentCode; return true;
					case "ofrdeclaranttype": rValue = OfrDeclarantType; return true;
					case "ofrswift": rValue = OfrSwift; return true;
					case "ofrnationalbic": rValue = OfrNationalBic; return true;
					case "ofrforeigntaxcode": rValue = OfrGiin; return true;
					case "ofrforeignname": rValue = OfrForeignName; return true;
					case "rfmidentifier": rValue = RfmIdentifier; return true;
					case "okcm": rValue = ForeignLocCountryCode; return true;

					case "propcodeifns": rValue = PropCodeImns; return true;
					// These read from the current representative signer; with none,
					// presentdocument and presentname give null while the fio parts come from the
					// cleared shared EmptyRecord.
					case "presentdocument": rValue = KprPresentDoc(); return true;
					case "presentname": rValue = KprPresentName(); return true;
					case "presentfio.surname": rValue = KprPresentFIO().Surname; return true;
					case "presentfio.namen": rValue = KprPresentFIO().Name; return true;
					case "presentfio.patronymic": rValue = KprPresentFIO().Patronymic; return true;
				}

				// Dotted keys get here only when no flat key matched, so bossfio.* and
				// presentfio.* never reach the catalog switch.
				aName.SplitTwoTokens('.', out aCatalog, out aPropName);
				if (!aPropName.IsNullOrEmpty()) {
					switch (aCatalog.XToLowerInvariant()) {
						case "address":
							return KprAddress().TryGet(aPropName, out rValue);
						case "addressp":
							return KprAddressP().TryGet(aPropName, out rValue);
						case "addressu":
							return KprAddressU().TryGet(aPropName, out rValue);
						// For organisations KprIdentityCard is null; the lookup still reports
						// success with a null value instead of failing.
						case "identitycard":
							vIdentityDoc = KprIdentityCard();
							if (vIdentityDoc != null) {
								return vIdentityDoc.TryGet(aPropName, out rValue);
							} else {
								rValue = null;
								return true;
							}
					}
				}

				rValue = null;
				return false;
			}

			/// <summary>
			/// Mirror of TryGet that parses text into the typed fields. It returns true for every
			/// known key, even where the value is dropped, as for regionid, hunthub and fio-less
			/// representatives.
			/// </summary>
			public bool TrySet(string aName, string aValue) {
				string aCatalog, aPropName;
				IdentityDoc vIdentityDoc;
				switch (aName.XToLowerInvariant()) {
					// Only the text 1 gives PrivatePerson; anything else, including an empty
					// value, gives LegalPerson.
					case "taxpayertype": Nature = aValue == "1" ? PersonNature.PrivatePerson : PersonNature.LegalPerson; return true;
					case "inn": Inn = aValue; return true;
					case "kpp": Kpp = aValue; return true;
					case "ogrn": OGRN = aValue; return true;
					case "okato": OKATO = aValue; return true;
					case "oktmo": OKTMO = aValue; return true;

					case "namefull":
					// Both name keys write FullName for any nature, while reading name for an
					// individual returns Fio.Fio.
					case "name":
						FullName = aValue;
						return true;
					case "nameshort":
						ShortName = aValue;
						return true;

					// Because KprBossFIO depends on Nature, these writes must come after
					// taxpayertype is set if they are meant for the right FIO.
					case "bossfio.surname": KprBossFIO().Surname = aValue; return true;
					case "bossfio.namen": KprBossFIO().Name = aValue; return true;
					case "bossfio.patronymic": KprBossFIO().Patronymic = aValue; return true;
					case "birthday": BirthDate = aValue.StableToDate(); return true;
					case "birthplace": BirthPlace = aValue; return true;
					case "regionid": return true;
					case "kpphigh": ParentKpp = aValue; return true;
					case "namefullhigh": ParentFullName = aValue; return true;
					case "nameshorthigh": ParentShortName = aValue; return true;

					case "phone": Phone = aValue; return true;
					case "fax": Fax = aValue; return true;
					case "email": Email = aValue; return true;

					case "okved": OKVED = aValue; return true;
					case "issameaddress": IsSameAddress = aValue == "1"; return true;
					case "okopf": OKOPF = aValue; return true;
					case "okfs": OKFS = aValue; return true;
					case "okpo": OKPO = aValue; return true;
					case "okogu": OKOGU = aValue; return true;

					// The text goes through StableToInt(0) and then the AisTpCategory setter,
					// which ignores 0 and 4-8 and ignores every value for private persons.
					case "class": AisTpCategory = aValue.StableToInt(0); return true;
					case "category": Fatness = aValue.StableToInt(0); return true;
					case "categoryname": FatnessName = aValue; return true;

					case "branchsign": IsBranch = aValue == "1"; return true;

					case "regnumko": RegNumKO = aValue; return true;
					case "ordnumko": OrdNumKO = aValue; return true;

					case "bik": BIK = aValue; return true;

					case "regpfr": RegPfr = aValue; return true;
					case "regfss": RegFss = aValue; return true;
					case "addcodefss": AddCodeFss = aValue; return true;
					case "snils": Snils = aValue; return true;
					case "codesubordfss": CodeSubordFss = aValue; return true;
					case "regtfoms": RegTfoms = aValue; return true;
					case "egrssd": Egrssd = aValue; return true;

					case "regpfrforself": RegPfrForSelf = aValue; return true;
					case "regfssforself": RegFssForSelf = aValue; return true;
					case "regtfomsforself": RegTfomsForSelf = aValue; return true;
					case "hunthub": return true;

					case "registrationissueddate": InnReg.IssueDate = aValue.StableToDate(); return true;

					case "regrpn": RpnCode = aValue; return true;
					case "namerpn": RpnName = aValue; return true;
				
					case "ofraabonentcode": OfrAbonentCode = aValue; return true;
					case "ofrdeclaranttype": OfrDeclarantType = aValue; return true;
					case "ofrswift": OfrSwift = aValue; return true;
					case "ofrnationalbic": OfrNationalBic = aValue; return true;
					// Setting a non-empty GIIN on a taxpayer of nature None promotes it to
					// LegalPerson, so key order matters: a later taxpayertype overrides this, and
					// an earlier one leaves nothing to promote.
					case "ofrforeigntaxcode":
						OfrGiin = aValue;
						if (OfrGiin.NotNullOrEmpty() && Nature == PersonNature.None) {
							Nature = PersonNature.LegalPerson;
						}
						return true;
					case "ofrforeignname": OfrForeignName = aValue; return true;
					case "rfmidentifier": RfmIdentifier = aValue; return true;

					case "okcm": ForeignLocCountryCode = aValue; return true;
					case "propcodeifns": PropCodeImns = aValue; return true;
					// Representative keys write into the signer found now. If none exists, the
					// value is dropped but true is still returned.
					case "presentdocument":
						DocSign vSign = FindPresentSigner();
						if (vSign != null) vSign.PresentDoc = aValue;
						return true;
					case "presentname":
						DocSign vSign2 = FindPresentSigner();
						if (vSign2 != null) vSign2.PresentOrgName = aValue;
						return true;
					case "presentfio.surname":
						DocSign vSign3 = FindPresentSigner();
						if (vSign3 != null) vSign3.Fio.Surname = aValue;
						return true;
					case "presentfio.namen":
						DocSign vSign4 = FindPresentSigner();
						if (vSign4 != null) vSign4.Fio.Name = aValue; 
						return true;
					case "presentfio.patronymic":
						DocSign vSign5 = FindPresentSigner();
						if (vSign5 != null) vSign5.Fio.Patronymic = aValue; 
						return true;
				}

				aName.SplitTwoTokens('.', out aCatalog, out aPropName);
				if (!aPropName.IsNullOrEmpty()) {
					switch (aCatalog.XToLowerInvariant()) {
						case "address": return KprAddress().TrySet(aPropName, aValue);
						case "addressp": return KprAddressP().TrySet(aPropName, aValue);
						case "addressu": return KprAddressU().TrySet(aPropName, aValue);
						case "identitycard":
							// For organisations there is no identity document, so identitycard.*
							// writes are accepted and discarded.
							vIdentityDoc = KprIdentityCard();
							if (vIdentityDoc != null) return vIdentityDoc.TrySet(aPropName, aValue);
							else return true;
					}
				}
				return false;
			}

			/// <summary>
			/// Joins the non-empty labelled pieces with ", ". Example: an organisation with
			/// ShortName Alpha, INN 1234567890 and everything else empty gives «Alpha, ИНН
			/// 1234567890»; FullName is used only when ShortName is empty.
			/// </summary>
			public string Caption() {
				switch (Nature) {
					case PersonNature.LegalPerson:
						return string.Join(", ", new[] {
							ShortName.NotNullOrEmpty() ? ShortName : FullName,
							Inn.NotNullOrEmpty() ? "ИНН " + Inn : null,
							Kpp.NotNullOrEmpty() ? "КПП " + Kpp : null,
							RegPfr.NotNullOrEmpty() ? "Рег. номер ПФР " + RegPfr : null,
							OfrGiin.NotNullOrEmpty() ? "GIIN " + OfrGiin : null,
							RfmIdentifier.NotNullOrEmpty() ? "Идентификатор Росфинмониторинга " + RfmIdentifier : null
						}.Where(v => !v.IsNullOrWhiteSpace()));
					case PersonNature.PrivatePerson:
						return string.Join(", ", new[] {
							Fio.Fio,
							Inn.NotNullOrEmpty() ? "ИНН " + Inn : null,
							Snils.NotNullOrEmpty() ? "СНИЛС " + Snils : null,
							OfrGiin.NotNullOrEmpty() ? "GIIN " + OfrGiin : null,
							RfmIdentifier.NotNullOrEmpty() ? "Идентификатор Росфинмониторинга " + RfmIdentifier : null
						}.Where(v => !v.IsNullOrWhiteSpace()));
					// None yields an empty caption, which GetShortInfoText filters out; an
					// unexpected nature yields «???».
					case PersonNature.None:
						return "";
					default:
						return "???";
				}
			}
		}

		/// <summary>
		/// One signer as exported. For a LegalPerson nature, the person fields describe the acting
		/// agent (NAgent, NAgentInn) and PresentOrgName holds the organisation. For other natures,
		/// Fio, Inn, passport and home address describe the signer directly.
		/// </summary>
		public class DocSign: ICallPropertyByName {
			public KprSignType SignerType;
			public PersonNature Nature;
			public string PresentOrgName = "";
			public FIO Fio = new FIO();
			public string Post = "";
			public string Phone = "";
			public string Inn = "";
			public string ForeignAddress = "";
			public IdentityDoc Passport = new IdentityDoc();
			public Address HomeAddress = new Address();
			public string PresentDoc = "";
			public IdentityDoc Warrant = new IdentityDoc();
			public FIO NAgent = new FIO();				// Данные о НАгенте, который действует от имени ИП или организации
			public string NAgentInn = "";

			/// <summary>
			/// Returns the warrant record, not the passport; passport data is reached through
			/// KprPassportData or the passportdata catalog.
			/// </summary>
			public IdentityDoc KprIdentityCard() {
				return Warrant;
			}

			public IdentityDoc KprPassportData() {
				return Passport;
			}
			public Address KprAddress() {
				return HomeAddress;
			}

			/// <summary>
			/// Reads and writes the GUID held in the Warrant record. It guards against Warrant
			/// being null because the field is public and can be replaced: reading then gives null
			/// and writing does nothing.
			/// </summary>
			public string WarrantGUID {
				get {
					if (Warrant != null) {
						return Warrant.WarrantGUID;
					}
					return null;
				}
				set {
					if (Warrant != null) {
						Warrant.WarrantGUID = value;
					}
				}
			}
			/// <summary>
			/// Returns the warrant GUID, or PresentDoc when the GUID is null or empty. Example: no
			/// GUID and PresentDoc «AB 12» gives «AB 12».
			/// </summary>
			public string WarrantGuidOrPresentDoc() {
				string rWarrantGuid = WarrantGUID;
				if (rWarrantGuid.IsNullOrEmpty()) {
					rWarrantGuid = PresentDoc;
				}
				return rWarrantGuid;
			}

			/// <summary>
			/// The same keys map to different fields by Nature. For LegalPerson, fio.* and inn read
			/// the agent and addressnonresident reads null. For every other nature they read Fio,
			/// Inn and ForeignAddress, while presentorgname and presentdocument read null.
			/// </summary>
			public bool TryGet(string aName, out string rValue) {
				string aCatalog, aPropName;
				switch (Nature) {
					case PersonNature.LegalPerson:
						switch (aName.XToLowerInvariant()) {
							// signtype is the enum's integer value as text; TrySet turns it back
							// into an integer through StableToInt(0) and casts it to KprSignType.
							case "signtype": rValue = ((int)SignerType).ToString(); return true;
							case "presentorgname": rValue = PresentOrgName; return true;
							case "presentdocument": rValue = PresentDoc; return true;
							case "post": rValue = Post; return true;
							case "phone": rValue = Phone; return true;
							case "fio.surname": rValue = NAgent.Surname; return true;
							case "fio.namen": rValue = NAgent.Name; return true;
							case "fio.patronymic": rValue = NAgent.Patronymic; return true;
							case "inn": rValue = NAgentInn; return true;
							case "addressnonresident": rValue = null; return true;		// Non-Resident
							case "warrantguid": rValue = WarrantGUID; return true;
						}
						break;
					case PersonNature.PrivatePerson:
						switch (aName.XToLowerInvariant()) {
							case "signtype": rValue = ((int)SignerType).ToString(); return true;
							case "presentorgname": rValue = null; return true;
							case "presentdocument": rValue = null; return true;
							case "post": rValue = Post; return true;
							case "phone": rValue = Phone; return true;
							case "fio.surname": rValue = Fio.Surname; return true;
							case "fio.namen": rValue = Fio.Name; return true;
							case "fio.patronymic": rValue = Fio.Patronymic; return true;
							case "inn": rValue = Inn; return true;
							case "addressnonresident": rValue = ForeignAddress; return true;
							case "warrantguid": rValue = WarrantGUID; return true;
						}
						break;
					default:
						switch (aName.XToLowerInvariant()) {
							case "signtype": rValue = ((int)SignerType).ToString(); return true;
							case "presentorgname": rValue = null; return true;
							case "presentdocument": rValue = null; return true;
							case "post": rValue = Post; return true;
							case "phone": rValue = Phone; return true;
							case "fio.surname": rValue = Fio.Surname; return true;
							case "fio.namen": rValue = Fio.Name; return true;
							case "fio.patronymic": rValue = Fio.Patronymic; return true;
							case "inn": rValue = Inn; return true;
							case "addressnonresident": rValue = ForeignAddress; return true;
							case "warrantguid": rValue = WarrantGUID; return true;
						}
						break;
				}

				aName.SplitTwoTokens('.', out aCatalog, out aPropName);
				// Among the catalog keys, address and passportdata answer only for private signers
				// and otherwise succeed with null; identitycard always reads from the warrant
				// record.
				if (!aPropName.IsNullOrEmpty()) {
					switch (aCatalog.XToLowerInvariant()) {
						case "address":
							if (Nature == PersonNature.PrivatePerson) {
								return HomeAddress.TryGet(aPropName, out rValue);
							}
							rValue = null;
							return true;
						case "passportdata":
							if (Nature == PersonNature.PrivatePerson) {
								return Passport.TryGet(aPropName, out rValue);
							}
							rValue = null;
							return true;
						case "identitycard":
							return Warrant.TryGet(aPropName, out rValue);
					}
				}
				rValue = null;
				return false;
			}

			/// <summary>
			/// For LegalPerson and PrivatePerson, an unknown key returns false. Unlike TryGet,
			/// presentorgname and presentdocument can be written for private signers as well, and
			/// dotted catalog keys are not handled.
			/// </summary>
			public bool TrySet(string aName, string aValue) {
				switch (Nature) {
					case PersonNature.LegalPerson:
						switch (aName.XToLowerInvariant()) {
							case "signtype": SignerType = (KprSignType)aValue.StableToInt(0); return true;
							case "presentorgname": PresentOrgName = aValue; return true;
							case "presentdocument": PresentDoc = aValue; return true;
							case "post": Post = aValue; return true;
							case "phone": Phone = aValue; return true;
							case "fio.surname": NAgent.Surname = aValue; return true;
							case "fio.namen": NAgent.Name = aValue; return true;
							case "fio.patronymic": NAgent.Patronymic = aValue; return true;
							case "inn": NAgentInn = aValue; return true;
							case "addressnonresident": ForeignAddress = aValue; return true;
							case "warrantguid": WarrantGUID = aValue; return true;
							default: return false;
						}
					case PersonNature.PrivatePerson:
						switch (aName.XToLowerInvariant()) {
							case "signtype": SignerType = (KprSignType)aValue.StableToInt(0); return true;
							case "presentorgname": PresentOrgName = aValue; return true;
							case "presentdocument": PresentDoc = aValue; return true;
							case "post": Post = aValue; return true;
							case "phone": Phone = aValue; return true;
							case "fio.surname": Fio.Surname = aValue; return true;
							case "fio.namen": Fio.Name = aValue; return true;
							case "fio.patronymic": Fio.Patronymic = aValue; return true;
							case "inn": Inn = aValue; return true;
							case "addressnonresident": ForeignAddress = aValue; return true;
							case "warrantguid": WarrantGUID = aValue; return true;
							default: return false;
						}
					default:
						break;
				}
				return true;
			}
		}

		/// <summary>
		/// One shape serves passports, registration certificates and warrants. Several alias keys
		/// reach the same field, such as number and numbers, or issueorg and issuekem.
		/// </summary>
		public class IdentityDoc: ICallPropertyByName {
			public string DocTypeCode = "";
			public string DocTypeName = "";
			public string Series = "";
			public string Number = "";
			public DateTime? IssueDate;
			public string IssueOrg = "";
			public string IssuerCode = "";
			public string WarrantGUID;

			/// <summary>
			/// Reading joins series and number with a space through Stuff.Combine. Writing splits
			/// the value at ' ' into two tokens with SplitTwoTokens and trims each. Example: «AB
			/// 123» gives series AB and number 123.
			/// </summary>
			public string SeriesAndNumber {
				get => Stuff.Combine(Series, " ", Number);
				set {
					string vLeft, vRight;
					value.SplitTwoTokens(' ', out vLeft, out vRight);
					Series = vLeft.Trim();
					Number = vRight.Trim();
				}
			}

			/// <summary>
			/// Issue date formatted by DateToStr, the same form the issuedate key returns.
			/// </summary>
			public string IssueDateStr => IssueDate.DateToStr();

			public bool TryGet(string aName, out string rValue) {
				switch (aName.XToLowerInvariant()) {
					case "doctypecode":
					case "codetype":
						rValue = DocTypeCode; return true;
					case "doctypename":
					case "title":
						rValue = DocTypeName; return true;
					case "series":
						rValue = Series; return true;
					case "number":
					case "numbers":
						rValue = Number;
						return true;
					case "seriesnumbers":
						rValue = SeriesAndNumber; return true;
					case "issuedate":
						rValue = IssueDate.DateToStr(); return true;
					case "issueorg":
					case "issuekem":
						rValue = IssueOrg; return true;
					case "issuercode":
					case "codekem":
						rValue = IssuerCode; return true;
					case "warrantguid":
						rValue = WarrantGUID; return true;
					default:
						rValue = null;
						return false;
				}
			}

			public bool TrySet(string aName, string aValue) {
				switch (aName.XToLowerInvariant()) {
					case "doctypecode":
					case "codetype":
						DocTypeCode = aValue; return true;
					case "doctypename":
					case "title":
						DocTypeName = aValue; return true;
					case "series":
						Series = aValue;
						return true;
					case "number":
					case "numbers":
						Number = aValue;
						return true;
					case "seriesnumbers":
						SeriesAndNumber = aValue;
						return true;
					case "issuedate":
						// The issue date is parsed with StrToDate here, while the other records in
						// this document parse dates with StableToDate.
						IssueDate = aValue.StrToDate();
						return true;
					case "issueorg":
					case "issuekem":
						IssueOrg = aValue; return true;
					case "issuercode":
					case "codekem":
						IssuerCode = aValue; return true;
					case "warrantguid":
						WarrantGUID = aValue; return true;
					default:
						return false;
				}
			}
		}

		public class FIO: ICallPropertyByName {
			/// <summary>
			/// EmptyRecord resets the three parts of one shared instance to null on every read, so
			/// each caller receives the same object with cleared parts. Null, rather than the empty
			/// strings of a new FIO, marks it apart.
			/// </summary>
			private static readonly FIO fEmptyRecord = new FIO();

			public static FIO EmptyRecord {
				get {
					fEmptyRecord.Surname = null;
					fEmptyRecord.Name = null;
					fEmptyRecord.Patronymic = null;
					return fEmptyRecord;
				}
			}

			public string Surname = "";
			public string Name = "";
			public string Patronymic = "";

			/// <summary>
			/// Fio and FamIO are formatted by the Stuff helpers from the three parts. The loaders
			/// use them for a taxpayer's FullName and ShortName.
			/// </summary>
			public string Fio => Stuff.Fio(Surname, Name, Patronymic);
			public string FamIO => Stuff.FamIO(Surname, Name, Patronymic);

			/// <summary>
			/// One-based index: 1 is the surname, 2 the name, 3 the patronymic. Reading any other
			/// index gives null, and writing any other index is ignored.
			/// </summary>
			public string this[int i] {
				get {
					switch (i) {
						case 1: return Surname;
						case 2: return Name;
						case 3: return Patronymic;
						default: return null;
					}
				}
				set {
					switch (i) {
						case 1: Surname = value; break;
						case 2: Name = value; break;
						case 3: Patronymic = value; break;
					}
				}
			}

			/// <summary>
			/// name and namen are aliases for the given name, matching the fio.namen and
			/// bossfio.namen keys used elsewhere.
			/// </summary>
			public bool TryGet(string aName, out string rValue) {
				switch (aName.XToLowerInvariant()) {
					case "surname": rValue = Surname; return true;
					case "name":
					case "namen": rValue = Name; return true;
					case "patronymic": rValue = Patronymic; return true;
					default: rValue = null; return false;
				}
			}

			public bool TrySet(string aName, string aValue) {
				switch (aName.XToLowerInvariant()) {
					case "surname": Surname = aValue; return true;
					case "name":
					case "namen": Name = aValue; return true;
					case "patronymic": Patronymic = aValue; return true;
				}
				return false;
			}

			/// <summary>
			/// True only when all three parts are null, empty or whitespace.
			/// </summary>
			public bool IsEmpty() {
				return Surname.IsNullOrWhiteSpace() && Name.IsNullOrWhiteSpace() && Patronymic.IsNullOrWhiteSpace();
			}
		}

		// Получатель
		public class ReceiverProps: ICallPropertyByName {
			/// <summary>
			/// Records the stream type. The six code and name pairs are slots filled by
			/// LoadFromReport_Receiver; normally one slot is filled, or two on Pfr streams with a
			/// second receiver.
			/// </summary>
			public ReportStreamType StreamType;
			// Коды и наименования всех контролирующих органов
			public string AgencyCode_Imns = "";
			public string AgencyCode_Pfr = "";
			public string AgencyCode_Fss = "";
			public string AgencyCode_Rosstat = "";
			public string AgencyCode_Alco = "";
			public string AgencyCode_Rpn = "";
			public string AgencyName_Imns = "";
			public string AgencyName_Pfr = "";
			public string AgencyName_Fss = "";
			public string AgencyName_Rosstat = "";
			public string AgencyName_Alco = "";
			public string AgencyName_Rpn = "";
			// Переносной отправитель
			public string IntermediateImnsCode = "";        // Код ИФНС - переносного отправителя
			public bool IsIntermediate;

			/// <summary>
			/// The to* keys read the agency code slots and the to*name keys read the matching
			/// names; unknown keys give false with null.
			/// </summary>
			public bool TryGet(string aName, out string rValue) {
				switch (aName.XToLowerInvariant()) {
					case "toimns": rValue = AgencyCode_Imns; return true;
					case "topfr": rValue = AgencyCode_Pfr; return true;
					case "tofss": rValue = AgencyCode_Fss; return true;
					case "torosstat": rValue = AgencyCode_Rosstat; return true;
					case "torosalcohol": rValue = AgencyCode_Alco; return true;
					case "torostekhnadzor": rValue = AgencyCode_Rpn; return true;
					case "toimnsname": rValue = AgencyName_Imns; return true;
					case "topfrname": rValue = AgencyName_Pfr; return true;
					case "tofssname": rValue = AgencyName_Fss; return true;
					case "torosstatname": rValue = AgencyName_Rosstat; return true;
					case "torosalcoholname": rValue = AgencyName_Alco; return true;
					case "torostekhnadzorname": rValue = AgencyName_Rpn; return true;
					// overimns and mricode are aliases for the computed OverImns; mrisign gives 1
					// or 0 from IsIntermediate.
					case "overimns":
					case "mricode": rValue = OverImns; return true;
					case "mrisign": rValue = IsOverImns; return true;
					default: rValue = null; return false;
				}
			}


			public bool TrySet(string aName, string aValue) {
				switch (aName.XToLowerInvariant()) {
					case "toimns": AgencyCode_Imns = aValue; return true;
					case "topfr": AgencyCode_Pfr = aValue; return true;
					case "tofss": AgencyCode_Fss = aValue; return true;
					case "torosstat": AgencyCode_Rosstat = aValue; return true;
					case "torosalcohol": AgencyCode_Alco = aValue; return true;
					case "torostekhnadzor": AgencyCode_Rpn = aValue; return true;
					case "toimnsname":AgencyName_Imns = aValue; return true;
					case "topfrname": AgencyName_Pfr = aValue; return true;
					case "tofssname": AgencyName_Fss = aValue; return true;
					case "torosstatname": AgencyName_Rosstat = aValue; return true;
					case "torosalcoholname": AgencyName_Alco = aValue; return true;
					case "torostekhnadzorname": AgencyName_Rpn = aValue; return true;
					case "overimns":
					case "mricode": OverImns = aValue; return true;
					case "mrisign": IsOverImns = aValue; return true;
					default: return false;
				}
			}

			/// <summary>
			/// Alias that reads and writes the Imns code slot directly.
			/// </summary>
			public string ToImns {
				get => AgencyCode_Imns;
				set => AgencyCode_Imns = value;
			}

			/// <summary>
			/// With no Imns code it reads empty even if an intermediate code is set. Otherwise the
			/// intermediate code goes first into CaseNullOrEmpty, with the Imns code as the
			/// alternative. Example: Imns 1111 and intermediate 2222 read as 2222. Writing stores
			/// only the intermediate code.
			/// </summary>
			public string OverImns {
				get => AgencyCode_Imns.NotNullOrEmpty() ? IntermediateImnsCode.CaseNullOrEmpty(AgencyCode_Imns) : "";
				set => IntermediateImnsCode = value;
			}

			/// <summary>
			/// Writing parses the value with StrToInt(0) and sets the flag when the result is above
			/// zero, such as 1 or 2; 0 or a negative number clears it.
			/// </summary>
			public string IsOverImns {
				get => IsIntermediate ? "1" : "0";
				set => IsIntermediate = value.StrToInt(0) > 0;
			}

			/// <summary>
			/// Adds each non-empty code with the ", " separator in the fixed order Imns, Pfr, Fss,
			/// Rosstat, Alco, Rpn. With every slot empty, the result is an empty string.
			/// </summary>
			public string CommonAgencyCodes() {
				string rAgenciesCode = "";
				if (AgencyCode_Imns.NotNullOrEmpty()) {
					rAgenciesCode = rAgenciesCode.Combine(", ", AgencyCode_Imns);
				} 
				if (AgencyCode_Pfr.NotNullOrEmpty()) {
					rAgenciesCode = rAgenciesCode.Combine(", ", AgencyCode_Pfr);
				}
				if (AgencyCode_Fss.NotNullOrEmpty()) {
					rAgenciesCode = rAgenciesCode.Combine(", ", AgencyCode_Fss);
				}
				if (AgencyCode_Rosstat.NotNullOrEmpty()) {
					rAgenciesCode = rAgenciesCode.Combine(", ", AgencyCode_Rosstat);
				}
				if (AgencyCode_Alco.NotNullOrEmpty()) {
					rAgenciesCode = rAgenciesCode.Combine(", ", AgencyCode_Alco);
				}
				if (AgencyCode_Rpn.NotNullOrEmpty()) {
					rAgenciesCode = rAgenciesCode.Combine(", ", AgencyCode_Rpn);
				}
				return rAgenciesCode;
			}
		}

		// Отправитель
		public class SenderProps : ICallPropertyByName {
			/// <summary>
			/// Sender identity plus the responsible worker's contact data. Unknown keys fall
			/// through to the parent's ReceiverProps, so one sender lookup also answers toimns,
			/// mricode and the other receiver keys.
			/// </summary>
			public readonly ExchangeSubjects Parent;
			public PersonNature SenderNature;
			public string SenderInn = "";
			public string SenderKpp = "";

			public FIO Fio = new FIO();
			public string Email = "";
			public string Phone = "";
			public string Post = "";

			internal SenderProps(ExchangeSubjects aParent) {
				Parent = aParent;
			}

			public bool TryGet(string aName, out string rValue) {
				switch (aName.XToLowerInvariant()) {
					case "surname": rValue = Fio.Surname; return true;
					case "name":
					case "namen": rValue = Fio.Name; return true;
					case "patronymic": rValue = Fio.Patronymic; return true;
					// fio is computed from the three parts; TrySet accepts the key and discards
					// the value.
					case "fio": rValue = Fio.Fio; return true;
					case "email": rValue = Email; return true;
					case "phone": rValue = Phone; return true;
					case "post": rValue = Post; return true;

					case "inn": rValue = GetSenderInn(); return true;
					case "kpp": rValue = GetSenderKpp(); return true;
				}
				if (Parent.Receiver.TryGet(aName, out rValue)) {
					return true;
				}
				return false;
			}


			public bool TrySet(string aName, string aValue) {
				switch (aName.XToLowerInvariant()) {
					case "surname": Fio.Surname = aValue; return true;
					case "name":
					case "namen": Fio.Name = aValue; return true;
					case "patronymic": Fio.Patronymic = aValue; return true;
					case "fio": return true;
					case "email": Email = aValue; return true;
					case "phone": Phone = aValue; return true;
					case "post": Post = aValue; return true;
					case "inn": SetSenderInn(aValue); return true;
					case "kpp": SetSenderKpp(aValue); return true;
				}
				if (Parent.Receiver.TrySet(aName, aValue)) {
					return true;
				}
				return false;
			}

			/// <summary>
			/// Never returns an empty string. An empty INN is replaced by a zero-filled string, ten
			/// characters for organisations and twelve for individuals. Any other nature always
			/// gets ten zeros, even when an INN is stored.
			/// </summary>
			public string GetSenderInn() {
				switch (SenderNature) {
					case PersonNature.LegalPerson:
						return SenderInn.CaseNullOrEmpty("0000000000");
					case PersonNature.PrivatePerson:
						return SenderInn.CaseNullOrEmpty("000000000000");
					default:
						return "0000000000";
				}
			}

			/// <summary>
			/// Organisations get the stored KPP, or nine zeros when it is empty. Individuals always
			/// get an empty string, and any other nature always gets nine zeros.
			/// </summary>
			public string GetSenderKpp() {
				switch (SenderNature) {
					case PersonNature.LegalPerson:
						return SenderKpp.CaseNullOrEmpty("000000000");
					case PersonNature.PrivatePerson:
						return "";
					default:
						return "000000000";
				}
			}

			private void SetSenderInn(string aValue) {
				SenderInn = aValue;
			}

			private void SetSenderKpp(string aValue) {
				SenderKpp = aValue;
			}
		}


		/// <summary>
		/// Document header values. MainTemplateNum is backed by fMainTemplateNum and drops the
		/// cached DocForm whenever it changes.
		/// </summary>
		public class Document: ICallPropertyByName {
			public Guid ID;
			public Period Period = new Period();
			public string Knd = "";
			public int ExchangeTemplateNum;
			public int MainTemplateNum {
				get => fMainTemplateNum;
				// Assigning the same number again keeps the cached form; only a different number
				// clears it.
				set {
					if (value != fMainTemplateNum) {
						fMainTemplateNum = value;
						fDocForm = null;
					}
				}
			}
			public bool IsAccumulated;
			public string Okei = "";
			public int CorrectionNum;
			public int InstanceNum;
			public DateTime? DeliveryDate;
			public DateTime? SignDate;
			public DateTime? RegistryDate;
			public int DocNumber;
			private DocForm fDocForm;
			private int fMainTemplateNum;

			/// <summary>
			/// Loads the form on first use and caches it. Number 0 gives null without loading. A
			/// load that yields null is not cached, so the next call tries again.
			/// </summary>
			public DocForm GetDocForm() {
				if (fDocForm == null && fMainTemplateNum != 0) {
					fDocForm = DocForm.LoadByFormNum(fMainTemplateNum);
				}
				return fDocForm;
			}

			/// <summary>
			/// Dates and numbers are turned into text by StableToString; accumulated becomes 1 or
			/// 0.
			/// </summary>
			public bool TryGet(string aName, out string rValue) {
				switch (aName.XToLowerInvariant()) {
					case "okei": rValue = Okei; return true;
					case "deliverydate": rValue = DeliveryDate.StableToString(); return true;
					case "knd": rValue = Knd; return true;
					case "accumulated": rValue = IsAccumulated ? "1" : "0"; return true;
					case "numberutoch": rValue = CorrectionNum.StableToString(); return true;
					case "instancenumber": rValue = InstanceNum.StableToString(); return true;
					case "signdate": rValue = SignDate.StableToString(); return true;
					case "templateid":
						rValue = MainTemplateNum.StableToString();  // Это не идентификатор, а просто код
						return true;
					case "dateregistrated": rValue = RegistryDate.StableToString(); return true;
					case "number": rValue = DocNumber.StableToString(); return true;
					default: rValue = null; return false;
				}
			}

			public bool TrySet(string aName, string aValue) {
				switch (aName.XToLowerInvariant()) {
					case "okei": Okei = aValue; return true;
					case "deliverydate": DeliveryDate = aValue.StableToDate(); return true;
					case "knd": Knd = aValue; return true;
					case "accumulated": IsAccumulated = aValue == "1"; return true;
					case "numberutoch": CorrectionNum = aValue.StableToInt(0); return true;
					case "instancenumber": InstanceNum = aValue.StableToInt(0); return true;
					case "signdate": SignDate = aValue.StableToDate(); return true;
					// Going through the property, not the field, keeps the cached DocForm in step
					// with the new number.
					case "templateid":
						MainTemplateNum = aValue.StableToInt(0);  // Это не идентификатор, а просто код
						return true;
					case "dateregistrated": RegistryDate = aValue.StableToDate(); return true;
					case "number": DocNumber = aValue.StableToInt(0); return true;
					default: return false;
				}
			}
		}

		/// <summary>
		/// Reporting period held both as a year and month pair and as explicit dates;
		/// EnsureDatesPresent derives the dates from the pair.
		/// </summary>
		public class Period : ICallPropertyByName {
			public DateTime? StartDate;
			public DateTime? EndDate;
			public int Year;
			public B2WMonth Month;
			public PeriodType LevelType;
			public int ExchangeCode;

			public bool TryGet(string aName, out string rValue) {
				switch (aName.XToLowerInvariant()) {
					case "year": rValue = Year.StableToString(); return true;
					// reportid is an alias for month and returns the month's integer value; TrySet
					// casts the parsed integer back to B2WMonth.
					case "reportid":
					case "month": rValue = ((int)Month).IntToStr(); return true;
					case "begindate":
					case "startdate": rValue = StartDate.StableToString(); return true;
					case "enddate": rValue = EndDate.StableToString(); return true;
					default: rValue = null; return false;
				}
			}

			public bool TrySet(string aName, string aValue) {
				switch (aName.XToLowerInvariant()) {
					case "year": Year = aValue.StableToInt(0); return true;
					case "reportid":
					case "month": Month = (B2WMonth)aValue.StableToInt(0); return true;
					case "begindate":
					case "startdate": StartDate = aValue.StableToDate(); return true;
					case "enddate": EndDate = aValue.StableToDate(); return true;
					default: return false;
				}
			}

			/// <summary>
			/// Recomputes both dates when forced or when either one is missing. If
			/// RestorePeriodDates reports failure, the existing dates are left unchanged, even when
			/// only one of them is present.
			/// </summary>
			public void EnsureDatesPresent(bool aForceRecalc = false) {
				if (aForceRecalc || !StartDate.HasValue || !EndDate.HasValue) {
					DateTime? vStart, vEnd;
					if (DrasaVex.Client.Main.Common.Records.Period.RestorePeriodDates(Year, Month, out vStart, out vEnd)) {
						StartDate = vStart;
						EndDate = vEnd;
					}
				}
			}
		}

		/// <summary>
		/// Structured address. FullAddress and SetFullAddressAs9Commas convert it to and from a
		/// ten-field comma string.
		/// </summary>
		public class Address : ICallPropertyByName {
			public string CountryCode = "";
			public string ZipCode = "";
			public string RegionCode = "";
			public string RegionName = "";
			public string Area = "";
			public string City = "";
			public string Locality = "";
			public string Street = "";
			public string House = "";
			public string Building = "";
			public string Apartment = "";
			/// <summary>
			/// Free-form text. It is not part of FullAddress and is cleared by
			/// SetFullAddressAs9Commas.
			/// </summary>
			public string NonStruct = "";

			public void Clear() {
				CountryCode = "";
				ZipCode = "";
				RegionCode = "";
				RegionName = "";
				Area = "";
				City = "";
				Locality = "";
				Street = "";
				House = "";
				Building = "";
				Apartment = "";
				NonStruct = "";
			}

			/// <summary>
			/// Ten fields joined by nine commas in fixed order; RegionName and NonStruct are left
			/// out. When every field is empty the result is nine commas, which becomes an empty
			/// string. Example: country X and house 5 with the rest empty give «X,,,,,,,5,,».
			/// </summary>
			public string FullAddress {
				get {
					string rValue = CountryCode + "," + ZipCode + "," + RegionCode + "," + Area + "," + City + "," + Locality + "," + Street + "," + House + "," + Building + "," + Apartment;
					if (rValue == ",,,,,,,,,") { rValue = ""; };
					return rValue;
				}
			}

			/// <summary>
			/// Inverse of FullAddress. It always clears first, so a blank value or one with fewer
			/// than ten comma-separated parts leaves the address empty. Parts beyond the tenth are
			/// ignored and each used part is trimmed. RegionName is not restored.
			/// </summary>
			public void SetFullAddressAs9Commas(string aValue) {
				Clear();
				if (aValue.IsNullOrWhiteSpace()) {
					return;
				}
				string[] vArr = aValue.XTrim().XSplit(',');
				int vArrLen = vArr.Length;
				if (vArrLen >= 10) {
					CountryCode = vArr[0].XTrim();
					ZipCode = vArr[1].XTrim();
					RegionCode = vArr[2].XTrim();
					Area = vArr[3].XTrim();
					City = vArr[4].XTrim();
					Locality = vArr[5].XTrim();
					Street = vArr[6].XTrim();
					House = vArr[7].XTrim();
					Building = vArr[8].XTrim();
					Apartment = vArr[9].XTrim();
					NonStruct = "";
				}
			}

			/// <summary>
			/// Several keys are aliases, such as postindex for zipcode and flat for apartment;
			/// address returns the ten-field comma string.
			/// </summary>
			public bool TryGet(string aName, out string rValue) {
				switch (aName.XToLowerInvariant()) {
					case "countrycode": rValue = CountryCode; break;
					case "zipcode":
					case "postindex": rValue = ZipCode; break;
					case "regioncode": rValue = RegionCode; break;
					case "regionname": rValue = RegionName; break;
					case "area":
					case "district": rValue = Area; break;
					case "city": rValue = City; break;
					case "locality":
					case "settlement": rValue = Locality; break;
					case "street": rValue = Street; break;
					case "house": rValue = House; break;
					case "building": rValue = Building; break;
					case "apartment":
					case "flat": rValue = Apartment; break;
					case "nonstruct": rValue = NonStruct; break;

					case "address": rValue = FullAddress; break;
					default: rValue = null; return false;
				}
				return true;
			}

			public bool TrySet(string aName, string aValue) {
				switch (aName.XToLowerInvariant()) {
					case "countrycode": CountryCode = aValue; break;
					case "zipcode":
					case "postindex": ZipCode = aValue; break;
					case "regioncode": RegionCode = aValue; break;
					case "regionname": RegionName = aValue; break;

					case "area":
					case "district": Area = aValue; break;
					case "city": City = aValue; break;
					case "locality":
					case "settlement": Locality = aValue; break;
					case "street": Street = aValue; break;
					case "house": House = aValue; break;
					case "building": Building = aValue; break;
					case "apartment":
					case "flat": Apartment = aValue; break;
					case "nonstruct": NonStruct = aValue; break;

					// Writing address replaces every structured field at once, clearing them
					// first, and it clears NonStruct too.
					case "address": SetFullAddressAs9Commas(aValue); break;
					default: return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Contract for string-keyed access used by every record here. A true result means the name
		/// was handled. Each implementation lower-cases the name with XToLowerInvariant before
		/// matching, so keys are case-insensitive.
		/// </summary>
		public interface ICallPropertyByName {
			bool TryGet(string aName, out string rValue);
			bool TrySet(string aName, string aValue);
		}
	}
}
