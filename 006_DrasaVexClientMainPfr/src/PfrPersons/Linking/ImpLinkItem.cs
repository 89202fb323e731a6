/*
 * Groups import-file persons with candidate database persons for one matching decision, and
 * records its severity, decision, reason and accumulated messages. AddFilePerson and
 * DeleteFilePerson keep each file person's ParentItem pointing at the group that holds it. The
 * SNILS and INN helpers work out how many distinct values occur on the file and dictionary sides.
 * They also pick the first valid value for notifications and detect malformed file values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking {
	// Информация о том - как сравниваются друг с другом файловые и справочные физические лица.
	internal class ImpLinkItem {
		public readonly List<ImpFilePerson> FilePersons = new List<ImpFilePerson>();
		public readonly DictPersonsList      DictPersons = new DictPersonsList();
		
		public EnLinkSeverity   Severity;
		public EnLinkDecision   Decision;
		public EnLinkNewSource  NewSource;
		public EnLinkBadReason  BadReason;
		public string           Message;
		public ImpFilePerson    CustomFilePerson;

		private static ImpFilePerson fStubFilePerson;
		private static DictPerson fStubDictPerson;

		static ImpLinkItem() {
			fStubFilePerson = new ImpFilePerson();
			fStubDictPerson = new DictPerson {
				ExistingPerson = new ExistingPerson(),
				LinkMatches = EnLinkMatch.None
			};
		}

		/// <summary>
		/// Messages accumulate one per line; the first call just sets the text.
		/// </summary>
		public void AddMessage(string aMessage) {
			if (Message.IsNullOrEmpty()) {
				this.Message = aMessage;
			} else {
				this.Message = this.Message + Environment.NewLine + aMessage; // not Stuff.NewLine - @client-side
			}
		}

		/// <summary>
		/// Adds the person and sets its back-reference; a null argument is ignored.
		/// </summary>
		public void AddFilePerson(ImpFilePerson aPerson) {
			if (aPerson == null) return;
			this.FilePersons.Add(aPerson);
			aPerson.ParentItem = this;
		}

		/// <summary>
		/// Clears ParentItem after removal, so the person no longer points to this group.
		/// </summary>
		public void DeleteFilePerson(ImpFilePerson aPerson) {
			if (aPerson == null) return;
			this.FilePersons.XRemoveRef(aPerson);
			aPerson.ParentItem = null;
		}

		// Эта функция - чтобы Severity всегда иметь в виду как "наихудшее", а не последнее замеченное.
		public void IncreaseSeverity(EnLinkSeverity aValue) {
			// Severity is replaced only when CompareSeverity ranks the current value below aValue;
			// an equal value leaves it unchanged.
			if (CompareSeverity(this.Severity, aValue) < 0) {
				this.Severity = aValue;
			}
		}
		
		// Получить множественность файловых снилсов (LP_Multiplicity_FileSnils, только для импорта)
		public EnMultiFlag GetMultiFlag_FileSnils() {
			// File keys, empty ones included, go unfiltered to the import variant of the
			// multiplicity check. The dictionary side below first keeps only records that pass
			// HasGoodSnils and uses GetMultiplicy.
			return LinkUtils.GetMultiplicyForImport(FilePersons.Select(aFileRec => LinkUtils.SnilsKey(aFileRec.Snils)));
		}

		// Получить множественность справочных снилсов (LP_Multiplicity_DictSnils, только для импорта)
		public EnMultiFlag GetMultiFlag_DictSnils() {
			return LinkUtils.GetMultiplicy(DictPersons.Where(aDictRec => LinkUtils.HasGoodSnils(aDictRec.ExistingPerson.Snils)).Select(aDictRec => LinkUtils.SnilsKey(aDictRec.ExistingPerson.Snils)));
		}
		
		// Вытащить самый первый для оповещения
		public string GetFirst_FileSnils() {
			// Returns the raw stored SNILS text of the first valid record, not its normalized key.
			var LExist = FilePersons.FirstOrDefault(aFileRec => LinkUtils.HasGoodSnils(aFileRec.Snils));
			if (LExist == null) {
				return null;
			} else {
				return LExist.Snils;
			}
		}
		public string GetFirst_DictSnils() {
			var LExist = DictPersons.FirstOrDefault(aDictRec => LinkUtils.HasGoodSnils(aDictRec.ExistingPerson.Snils));
			if (LExist == null) {
				return null;
			} else {
				return LExist.ExistingPerson.Snils;
			}
		}
		public bool HasBadFileSnils() {
			foreach (var snilsBro in FilePersons) {
				// An empty or missing SNILS counts as absent, not bad. Only a non-empty value that
				// fails HasVeryGoodSnils makes the result true.
				var LSnils = snilsBro.Snils.XTrim(); // не-null
				if (LSnils.NotNullOrEmpty() && !LinkUtils.HasVeryGoodSnils(LSnils)) {
					return true;
				}
			}
			return false;
		}
		
		// INN-версии функций:
		public EnMultiFlag GetMultiFlag_FileInn() {
			// Follows the SNILS pattern: file INN keys go unfiltered to the import multiplicity
			// check, while dictionary INNs are first filtered by HasGoodInn.
			return LinkUtils.GetMultiplicyForImport(FilePersons.Select(aFileRec => LinkUtils.InnKey(aFileRec.Inn)));
		}

		// Получить множественность справочных ИНН (LP_Multiplicity_DictInn, только для импорта)
		public EnMultiFlag GetMultiFlag_DictInn() {
			return LinkUtils.GetMultiplicy(DictPersons.Where(aDictRec => LinkUtils.HasGoodInn(aDictRec.ExistingPerson.Inn)).Select(aDictRec => LinkUtils.InnKey(aDictRec.ExistingPerson.Inn)));
		}
		
		public string GetFirst_FileInn() {
			var LExist = FilePersons.FirstOrDefault(aFileRec => LinkUtils.HasGoodInn(aFileRec.Inn));
			if (LExist == null) {
				return null;
			} else {
				return LExist.Inn;
			}
		}
		public string GetFirst_DictInn() {
			var LExist = DictPersons.FirstOrDefault(aDictRec => LinkUtils.HasGoodInn(aDictRec.ExistingPerson.Inn));
			if (LExist == null) {
				return null;
			} else {
				return LExist.ExistingPerson.Inn;
			}
		}
		public bool HasBadFileInn() {
			foreach (var snilsBro in FilePersons) {
				var LInn = snilsBro.Inn.XTrim();
				if (LInn.NotNullOrEmpty() && !LinkUtils.HasVeryGoodInn(LInn)) {
					return true;
				}
			}
			return false;
		}
		// ...конец INN-версий функций.
		
		// -1 - aValue1 хуже aValue2, 0 - такие же, +1 - aValue1 лучше aValue2, для сортировки грида:
		public static int CompareSeverity(EnLinkSeverity aValue1, EnLinkSeverity aValue2) {
			// Converts both values to their integer codes and delegates to SortUtils.Compare.
			return SortUtils.Compare((int)aValue1, (int)aValue2, false);
		}

		public bool HasAnyFilePersonsToLink() {
			// An empty group returns false. Otherwise the result is true as soon as one file
			// person has IsLinked unset.
			if (FilePersons != null && FilePersons.Count > 0) {
				return FilePersons.Any(x => x.IsLinked == false);
			}
			return false;
		}

		// Проверяем, что запись действительно относится к файловым лицам этого элемента
		public bool IsBelongsToFilePersons(ImpFilePerson aRecord) {
			if (aRecord == null) {
				return false;
			}
			// Membership is by reference identity, so a different object with equal field values
			// does not count.
			foreach (var rec in FilePersons) {
				if (ReferenceEquals(rec, aRecord)) {
					return true;
				}
			}
			return false;
		}
	}
}
