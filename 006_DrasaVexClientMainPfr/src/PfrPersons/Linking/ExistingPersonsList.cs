/*
 * Holds the database persons of one employer in memory and answers lookups by identifier, INN,
 * SNILS, full name (strict or non-strict key), passport, and name combined with passport or birth
 * date. LoadFromEmployer reads rows from a server query, builds an ExistingPerson for each row and
 * indexes it under every non-empty key that LinkUtils produces. The Find methods normalize their
 * arguments through the same LinkUtils key functions, so lookups hit the same keys as the indexes.
 * The composite searches start from the name index and then filter. Empty results are
 * fByFioStrict.EmptyValues, a shared empty list. LoadExistingPerson is static and loads a single
 * record outside these indexes.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking {
	// Список физических лиц, уже загруженных в БД для одного работодателя, плюс всякие словарьки для быстрого доступа.
	internal class ExistingPersonsList {
		/// <summary>
		/// Holds every loaded row in read order, including rows whose ID or keys are empty. The
		/// maps below hold only persons that have a usable key.
		/// </summary>
		private readonly List<ExistingPerson> fAllItems = new List<ExistingPerson>();
		private readonly Dictionary<Guid, ExistingPerson> fByID = new Dictionary<Guid, ExistingPerson>();
		/// <summary>
		/// Several persons may share one key, so each key maps to a list. Keys are the
		/// LinkUtils-normalized forms, not the raw field text.
		/// </summary>
		private readonly MultiMap<string, ExistingPerson> fByInn = new MultiMap<string, ExistingPerson>(); // Dict<Inn, List<ExistingPerson>>
		private readonly MultiMap<string, ExistingPerson> fBySnils = new MultiMap<string, ExistingPerson>(); // Dict<Snils, List<ExistingPerson>>
		/// <summary>
		/// Both name maps use LinkUtils.FioKey, with the strict flag set to true here and false in
		/// the next map. FindByFio chooses between them by its aStrict argument.
		/// </summary>
		private readonly MultiMap<string, ExistingPerson> fByFioStrict = new MultiMap<string, ExistingPerson>(); // Dict<Surname+Name+Patr, List<ExistingPerson>>
		private readonly MultiMap<string, ExistingPerson> fByFioNonStrict = new MultiMap<string, ExistingPerson>(); // Dict<Surname+Name+Patr, List<ExistingPerson>>
		private readonly MultiMap<string, ExistingPerson> fByPassport = new MultiMap<string, ExistingPerson>();

		#region public?

		public Guid EmployerID { get; private set; }

		/// <summary>
		/// Empties the list and every index together, so they stay consistent with each other.
		/// </summary>
		public void Clear() {
			fAllItems.Clear();
			fByID.Clear();
			fByInn.Clear();
			fBySnils.Clear();
			fByPassport.Clear();
			fByFioStrict.Clear();
			fByFioNonStrict.Clear();
		}

		// Загружаем существующих физ.лиц для этого работодателя в память, для поиска.
		public void LoadFromEmployer(Guid aEmployerID) {
			// Column positions are looked up once by name and then reused for every row.
			var records = WcfPfrPersonQueries.GetPfrPersonsInfoList_Solo(aEmployerID);
			var cPfrPersonID = records.FindColumn("PersonID");
			var cSurname = records.FindColumn("Surname");
			var cName = records.FindColumn("Name");
			var cPatronymic = records.FindColumn("Patronymic");
			var cInn = records.FindColumn("Inn");
			var cSnils = records.FindColumn("Snils");
			var cPCertType = records.FindColumn("PCertType");
			var cPSeries = records.FindColumn("PSeries");
			var cPNumber = records.FindColumn("PNumber");
			var cBirthDate = records.FindColumn("BirthDate");
			var cResidentStatus = records.FindColumn("ResidentStatus");
			var cCitizenshipID = records.FindColumn("CitizenshipID");
			string LTemp = null;
			ExistingPerson LPerson = null;
			foreach (OiDataRow row in records.Rows) {
				LPerson = new ExistingPerson {
					ID = row.GetGuid(cPfrPersonID),
					Surname = row.GetString(cSurname),
					Name = row.GetString(cName),
					Patronymic = row.GetString(cPatronymic),
					Inn = row.GetString(cInn),
					Snils = row.GetString(cSnils),
					PassportCertType = row.GetInt32(cPCertType),
					PassportSeries = row.GetString(cPSeries),
					PassportNumber = row.GetString(cPNumber),
					BirthDate = row.GetNuDateTime(cBirthDate),
					ResidentStatus = row.GetNuEnum32<PfrResidentStatus>(cResidentStatus),
					CitizenshipID = row.GetNuInt32(cCitizenshipID),
				};
				// SerNumKey caches the passport key, so composite searches can compare it without
				// rebuilding it per candidate.
				LPerson.SerNumKey = LinkUtils.PassportKey(LPerson.PassportSeries, LPerson.PassportNumber);

				// Rows are appended to whatever is already held, so a reload needs Clear first.
				fAllItems.Add(LPerson);
				// Only records with a non-empty ID enter the ID map.
				if (Stuff.NotEmpty(LPerson.ID)) {
					fByID.Enrich(LPerson.ID, LPerson);
				}
				// Each index takes the person only when its key is non-empty. For example, a
				// person without an INN can still be found by name and SNILS, but not by INN.
				LTemp = LinkUtils.FioKey(LPerson.Surname, LPerson.Name, LPerson.Patronymic, true);
				if (Stuff.NotNullOrEmpty(LTemp)) {
					fByFioStrict.Add(LTemp, LPerson);
				}
				LTemp = LinkUtils.FioKey(LPerson.Surname, LPerson.Name, LPerson.Patronymic, false);
				if (Stuff.NotNullOrEmpty(LTemp)) {
					fByFioNonStrict.Add(LTemp, LPerson);
				}
				LTemp = LinkUtils.InnKey(LPerson.Inn);
				if (Stuff.NotNullOrEmpty(LTemp)) {
					fByInn.Add(LTemp, LPerson);
				}
				LTemp = LinkUtils.SnilsKey(LPerson.Snils);
				if (Stuff.NotNullOrEmpty(LTemp)) {
					fBySnils.Add(LTemp, LPerson);
				}
				LTemp = LinkUtils.PassportKey(LPerson.PassportSeries, LPerson.PassportNumber);
				if (Stuff.NotNullOrEmpty(LTemp)) {
					fByPassport.Add(LTemp, LPerson);
				}
			}
		}
		
		public ExistingPerson FindByID(Guid aID) {
			// Returns the default value when the ID is not in the map.
			return Stuff.GetValueDef(fByID, aID);
		}

		public IReadOnlyList<ExistingPerson> FindByInn(string aInn) {
			// The argument is normalized with the same InnKey used for indexing. A null or empty
			// key returns the shared empty list without touching the map.
			var key = LinkUtils.InnKey(aInn);
			if (Stuff.IsNullOrEmpty(key)) {
				return fByInn.EmptyValues;
			}
			return fByInn.GetValues(key);
		}

		public IReadOnlyList<ExistingPerson> FindBySnils(string aSnils) {
			var key = LinkUtils.SnilsKey(aSnils);
			if (Stuff.IsNullOrEmpty(key)) {
				return fBySnils.EmptyValues;
			}
			return fBySnils.GetValues(key);
		}

		public IReadOnlyList<ExistingPerson> FindByFio(string aSurname, string aName, string aPatronymic, bool aStrict) {
			// An empty key returns fByFioStrict.EmptyValues in either mode. That list serves as
			// the common empty result throughout this class.
			var key = LinkUtils.FioKey(aSurname, aName, aPatronymic, aStrict);
			if (Stuff.IsNullOrEmpty(key)) {
				return fByFioStrict.EmptyValues;
			}
			if (aStrict) {
				return fByFioStrict.GetValues(key);
			} else {
				return fByFioNonStrict.GetValues(key);
			}
		}

		public IReadOnlyList<ExistingPerson> FindByFioAndPassport(string aSurname, string aName, string aPatronymic, int aPassportTypeId, string aSerNum, bool aStrict) {
			List<ExistingPerson> result = null;
			// A blank series-number string gives an empty result at once. Otherwise candidates
			// come from FindByFio and are filtered by passport key. When aPassportTypeId is
			// positive they are also filtered by certificate type; a type of zero or less matches
			// any type.
			if (Stuff.IsNullOrWhiteSpace(aSerNum)) {
				return fByFioStrict.EmptyValues;
			} else {
				var LSerNumKey = LinkUtils.PassportKey(aSerNum);
				var LPersons = FindByFio(aSurname, aName, aPatronymic, aStrict);
				foreach (var rec in LPersons) {
					if (aPassportTypeId <= 0 || rec.PassportCertType == aPassportTypeId) {
						// Compares the record's cached key with the key built from the single
						// combined string aSerNum.
						if (rec.SerNumKey == LSerNumKey) {
							// The list is created lazily, so a search with no hits allocates
							// nothing and returns the shared empty list.
							if (result == null) {
								result = new List<ExistingPerson>();
							}
							result.Add(rec);
						}
					}
				}

				if (result == null) {
					return fByFioStrict.EmptyValues; // Пустой список
				} else {
					return result;
				}
			}
		}

		public IReadOnlyList<ExistingPerson> FindByPassport(int aPassportTypeId, string aSerNum) {
			if (Stuff.IsNullOrWhiteSpace(aSerNum)) {
				return fByFioStrict.EmptyValues;
			}
			// Looks the key up directly in the passport index. A type of zero or less returns all
			// hits unfiltered; otherwise only hits whose PassportCertType equals aPassportTypeId
			// are kept.
			var LSerNumKey = LinkUtils.PassportKey(aSerNum);
			var LPersons = fByPassport.GetValues(LSerNumKey);
			if (aPassportTypeId <= 0) {
				if (LPersons == null) {
					return fByFioStrict.EmptyValues;
				} else {
					return LPersons;
				}
			} else {
				List<ExistingPerson> LResult = null;
				foreach (var rec in LPersons) {
					if (rec.PassportCertType == aPassportTypeId) {
						if (LResult == null) {
							LResult = new List<ExistingPerson>();
						}
						LResult.Add(rec);
					}
				}
				if (LResult == null) {
					return fByFioStrict.EmptyValues; // Пустой список
				} else {
					return LResult;
				}
			}
		}

		public IReadOnlyList<ExistingPerson> FindByFioAndBirthDate(string aSurname, string aName, string aPatronymic, DateTime? aBirthDate, bool aStrict) {
			List<ExistingPerson> result = null;
			// Without a birth date the method returns empty at once. Name matches whose own birth
			// date is empty are skipped. The rest must equal aBirthDate exactly, including the
			// time part.
			if (Stuff.IsNullOrEmpty(aBirthDate)) {
				return fByFioStrict.EmptyValues;
			}

			var LPersons = FindByFio(aSurname, aName, aPatronymic, aStrict);
			foreach (var rec in LPersons) {
				if (!Stuff.IsNullOrEmpty(rec.BirthDate)) {
					if (rec.BirthDate == aBirthDate) {
						if (result == null) {
							result = new List<ExistingPerson>();
						}
						result.Add(rec);
					}
				}
			}
			if (result == null) {
				return fByFioStrict.EmptyValues; // Пустой список
			} else {
				return result;
			}
		}

		// Загружаем одну запись с сервера - когда выбрали её в каком-то из справочников.
		public static ExistingPerson LoadExistingPerson(Guid aPfrPersonID) {
			// Loads a single record from the server and returns null when none comes back. Being
			// static, it adds nothing to the lists or indexes.
			var LRecord = WcfPfrPersonQueries.LoadPfrPerson_Solo(aPfrPersonID, false, true);
			if (LRecord == null) return null;

			var result = new ExistingPerson {
				ID = LRecord.Id,
				Surname = LRecord.Surname,
				Name = LRecord.Name,
				Patronymic = LRecord.Patronymic,
				Inn = LRecord.Inn,
				Snils = LRecord.Snils,
				BirthDate = LRecord.BirthDate,
				ResidentStatus = LRecord.ResidentStatus.ZeroToNull(unchecked((PfrResidentStatus)(-1))),
				CitizenshipID = LRecord.CitizenshipCountryId
			};
			// Without passport data, PassportCertType stays 0 and series and number stay null.
			// SerNumKey is still computed from them.
			if (LRecord.Passport != null) {
				result.PassportCertType = LRecord.Passport.PassportTypeId.Denull();
				result.PassportSeries = LRecord.Passport.Series;
				result.PassportNumber = LRecord.Passport.Number;
			}
			result.SerNumKey = LinkUtils.PassportKey(result.PassportSeries, result.PassportNumber);
			return result;
		}
		#endregion
	}

	// Физическое лицо из БД
	internal class ExistingPerson {
		public Guid ID;
		public string Surname;
		public string Name;
		public string Patronymic;
		public string Inn;
		public string Snils;
		public int PassportCertType;
		public string PassportSeries;
		public string PassportNumber;
		public DateTime? BirthDate;
		public PfrResidentStatus? ResidentStatus;
		public int? CitizenshipID;

		// Кэш для более быстрого сравнения при поиске и группировке по паспортным данным.
		public string SerNumKey;

		public string GetSerNumString() {
			// Joins series and number with a space and trims the result, so a record with only a
			// number yields just the number.
			return (PassportSeries + " " + PassportNumber).XTrim();
		}

		public bool HasPassportData() {
			// True when either series or number is non-empty; the certificate type is not
			// considered.
			if (PassportSeries.NotNullOrEmpty()) {
				return true;
			}
			if (PassportNumber.NotNullOrEmpty()) {
				return true;
			}
			return false;
		}
	}
}
