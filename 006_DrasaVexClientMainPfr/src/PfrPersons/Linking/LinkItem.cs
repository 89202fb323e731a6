/*
 * Holds one linking case: file records (FilePersons), candidate dictionary records (DictPersons),
 * the chosen Decision, a Severity that only rises, and accumulated messages. The multiplicity
 * helpers keep only records whose SNILS or INN passes the LinkUtils check, map them to keys and
 * let LinkUtils.GetMultiplicy classify the sequence. The V* properties resolve one file person and
 * one dictionary person through VFilePerson and VDictPerson, which fall back to shared stub
 * objects so the display getters never dereference null. Calling the EnsureAny*Selected methods
 * first fixes which record these getters show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking {
	internal class LinkItem {
		public EnLinkSeverity Severity;
		public EnLinkDecision Decision;
		public EnLinkNewSource NewSource;
		public string Message;
		public FilePerson CustomFilePerson; // Задается, если NewSource=CustomRecord
		public DictPerson SelectedDictPerson;
		public FilePerson SelectedFilePerson;

		/// <summary>
		/// The first message, when Message is null or empty by Stuff.IsNullOrEmpty, replaces it;
		/// later ones are joined with Environment.NewLine, so the text never starts with a blank
		/// line.
		/// </summary>
		public void AddMessage(string aMessage) {
			if (Stuff.IsNullOrEmpty(Message)) {
				Message = aMessage;
			} else {
				Message += Environment.NewLine + aMessage;
			}
		}

		/// <summary>
		/// Severity is replaced only when CompareSeverity puts the current value below the new one;
		/// an equal or lower value leaves it unchanged.
		/// </summary>
		public void IncreaseSeverity(EnLinkSeverity aValue) {
			if (CompareSeverity(Severity, aValue) < 0) {
				Severity = aValue;
			}
		}




		/// <summary>
		/// Shared by every LinkItem and returned whenever no real record applies, so any change to
		/// these stubs shows in all items.
		/// </summary>
		static FilePerson fStubFilePerson = new FilePerson();
		static DictPerson fStubDictPerson = new DictPerson() {
			ExistingPerson = new ExistingPerson(),
			LinkMatches = EnLinkMatch.None
		};

		#region Multiplicy
		public EnMultiFlag GetMultiFlag_FileSnils() {
			// Only records passing HasGoodSnils take part, each reduced to SnilsKey before
			// multiplicity is computed; the INN variants below follow the same pattern.
			var vArray = FilePersons.Where((x) => LinkUtils.HasGoodSnils(x.Snils)).Select((x) => LinkUtils.SnilsKey(x.Snils));
			return LinkUtils.GetMultiplicy(vArray);
		}

		public EnMultiFlag GetMultiFlag_DictSnils() {
			var vArray = DictPersons.Where((x) => LinkUtils.HasGoodSnils(x.ExistingPerson.Snils))
				.Select((x) => LinkUtils.SnilsKey(x.ExistingPerson.Snils));
			return LinkUtils.GetMultiplicy(vArray);
		}
		/// <summary>
		/// Returns the raw Snils string of the first qualifying record, not its key, or null when
		/// no record qualifies.
		/// </summary>
		public string GetFirst_FileSnils() {
			var vPerson = FilePersons.FirstOrDefault((x) => LinkUtils.HasGoodSnils(x.Snils));
			return (vPerson == null) ? null : vPerson.Snils;
		}
		public string GetFirst_DictSnils() {
			var vPerson = DictPersons.FirstOrDefault((x) => LinkUtils.HasGoodSnils(x.ExistingPerson.Snils));
			return (vPerson == null) ? null : vPerson.ExistingPerson.Snils;
		}

		public EnMultiFlag GetMultiFlag_FileInn() {
			var vArray = FilePersons.Where((x) => LinkUtils.HasGoodInn(x.Inn)).Select((x) => LinkUtils.InnKey(x.Inn));
			return LinkUtils.GetMultiplicy(vArray);
		}
		public EnMultiFlag GetMultiFlag_DictInn() {
			var vArray = DictPersons.Where((x) => LinkUtils.HasGoodInn(x.ExistingPerson.Inn))
				.Select((x) => LinkUtils.InnKey(x.ExistingPerson.Inn));
			return LinkUtils.GetMultiplicy(vArray);
		}
		public string GetFirst_FileInn() {
			var vPerson = FilePersons.FirstOrDefault((x) => LinkUtils.HasGoodInn(x.Inn));
			return (vPerson == null) ? null : vPerson.Inn;
		}
		public string GetFirst_DictInn() {
			var vPerson = DictPersons.FirstOrDefault((x) => LinkUtils.HasGoodInn(x.ExistingPerson.Inn));
			return (vPerson == null) ? null : vPerson.ExistingPerson.Inn;
		}
		#endregion //  Multiplicy

		public static int CompareSeverity(EnLinkSeverity aValue1, EnLinkSeverity aValue2) {
			return SortUtils.Compare((int)aValue1, (int)aValue2, false);
		}



		/// <summary>
		/// True only when the list is non-empty and at least one record has IsLinked false.
		/// </summary>
		public bool HasAnyFilePersonsToLink() {
			if (FilePersons != null && FilePersons.Count > 0) {
                return FilePersons.Any((x) => !x.IsLinked);
			}
			return false;
		}

		/// <summary>
		/// Uses reference identity: a different FilePerson object with identical data returns
		/// false, and so does null.
		/// </summary>
		public bool IsBelongsToFilePersons(FilePerson aRecord) {
			if (aRecord == null) { return false; }
			foreach (var vRecord in FilePersons) {
				if (Object.ReferenceEquals(vRecord, aRecord)) { return true; }
			}
			return false;
		}

		/// <summary>
		/// Рекомендуемый выбранный человек
		/// </summary>
		public void EnsureAnyFilePersonSelected() {
			// An existing selection is never replaced. With no selection, CreateNew plus
			// CustomRecord with a non-null custom record wins; otherwise the first file record is
			// taken, and an empty list leaves it null.
			if (SelectedFilePerson == null) {
				if (Decision == EnLinkDecision.CreateNew && NewSource == EnLinkNewSource.CustomRecord && CustomFilePerson!=null) {
					SelectedFilePerson = CustomFilePerson;
				}
				else if(FilePersons.Count>0) {
					SelectedFilePerson = FilePersons[0];	
				}
			}
		}

		public void EnsureAnyDictPersonSelected() {
			// Leaves an existing selection alone; an empty list keeps it null.
			if (SelectedDictPerson == null && DictPersons.Count>0) { 
				SelectedDictPerson = DictPersons[0]; 
			}
		}

		#region Properties ViewModel

		/// <summary>
		/// Order is selection, then the first file record unless Decision is CreateNew, then the
		/// stub; so CreateNew with no selection shows blank fields.
		/// </summary>
		FilePerson VFilePerson() {
			if (SelectedFilePerson != null) { return SelectedFilePerson; }
			if (Decision != EnLinkDecision.CreateNew && FilePersons.Count > 0) { return FilePersons[0]; }
			return fStubFilePerson;
		}
		DictPerson VDictPerson() {
			// Link shows only an explicit selection, and CreateNew always shows the stub. Any
			// other decision shows the selection, then the first candidate. Example: DontLink, no
			// selection, two candidates gives DictPersons[0].
			if (Decision == EnLinkDecision.Link) {
				if (SelectedDictPerson != null) { return SelectedDictPerson; };
			} else if(Decision != EnLinkDecision.CreateNew) {
				if (SelectedDictPerson != null) { return SelectedDictPerson; };
				if (DictPersons.Count > 0) { return DictPersons[0]; };
			}
			return fStubDictPerson;
		}

		public string VFileSurname {
			get { return VFilePerson().Surname; }
		}
		public string VFileName {
			get { return VFilePerson().Name; }
		}
		public string VFilePatronymic {
			get { return VFilePerson().Patronymic; }
		}
		public string VFileSnils {
			get { return VFilePerson().Snils; }
		}
		public string VFileInn {
			get { return VFilePerson().Inn; }
		}
		public string VFilePassport {
			get { return VFilePerson().VPassport; }
		}
		public DateTime? VFileBirthDate {
			get { return VFilePerson().BirthDate; }
		}
		/// <summary>
		/// Counts all file records regardless of which one is selected.
		/// </summary>
		public string VFileCount {
			get { return FilePersons.Count.ToString(); }
		}

		public string VDictSurname {
			get { return VDictPerson().ExistingPerson.Surname; }
		}
		public string VDictName {
			get { return VDictPerson().ExistingPerson.Name; }
		}
		public string VDictPatronymic {
			get { return VDictPerson().ExistingPerson.Patronymic; }
		}
		public string VDictSnils {
			get { return VDictPerson().ExistingPerson.Snils; }
		}
		public string VDictInn {
			get { return VDictPerson().ExistingPerson.Inn; }
		}
		public string VDictPassport {
			get { return VDictPerson().ExistingPerson.GetSerNumString(); }
		}
		public DateTime? VDictBirthDate {
			get { return VDictPerson().ExistingPerson.BirthDate; }
		}
		public string VDictCount {
			get { return DictPersons.Count.ToString(); }
		}

		public string VDecision {
			get {
				// None has its own label, and any value outside the four listed cases shows a
				// question mark.
				switch (Decision) {
				case EnLinkDecision.None: return "Ошибка";
				case EnLinkDecision.Link: return "Связывать";
				case EnLinkDecision.CreateNew: return "Новая запись";
				case EnLinkDecision.DontLink: return "Не связывать";
				default: return "?";
				}
			}
		}
		public string VMessage {
			get { return Message; }
		}
		#endregion //  Properties ViewModel

		#region == Fields ==================================================

		/// <summary>
		/// Both lists are created with the item and are readonly, so their contents can change but
		/// the references are never replaced.
		/// </summary>
		public readonly List<FilePerson> FilePersons = new List<FilePerson>();
		public readonly DictPersonsList DictPersons = new DictPersonsList();

		#endregion // Fields
	}
}
