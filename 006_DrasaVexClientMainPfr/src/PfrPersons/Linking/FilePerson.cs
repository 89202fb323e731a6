/*
 * Holds one person read from an import file, with a grid selection flag and a link back to its
 * LinkItem. The read-only V properties expose the fields as grid columns.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common.Dicts;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking {
	// Физическое лицо из файла
	internal class FilePerson {
		public long SubDocID;
		public string Surname;
		public string Name;
		public string Patronymic;
		public string Inn;
		public string Snils;
		public int PassportType;
		public bool IsPassportSeparated;
		public string SerNum;
		public string PaspSeries;
		public string PaspNumber;
		public DateTime? BirthDate;
		public PfrResidentStatus? ResidentStatus;
		public int? CizizenshipID;
		public BioGender Gender;

		public bool IsSelected { get; set; } // Чекбоксик первой колоночки грида импорта

		public LinkItem ParentItem;
		public bool IsLinked;
		// For grids:
		public string VSurname { get { return Surname; } }
		public string VName { get { return Name; } }
		public string VPatronymic { get { return Patronymic; } }
		public string VInn { get { return Inn; } }
		public string VSnils { get { return Snils; } }
		/// <summary>
		/// Shows series and number joined when IsPassportSeparated is set, otherwise the combined
		/// SerNum. It then appends the passport type name looked up in PassportTypesDict by
		/// PassportType, after a space, even when the number part is empty.
		/// </summary>
		public string VPassport {
			get {
				string LResult = null;
				if (IsPassportSeparated) {
					LResult = (PaspSeries + " " + PaspNumber).XTrim();
				} else {
					LResult = SerNum;
				}
				LResult = LResult + " " + PassportTypesDict.GetNameByID(PassportType);
				return LResult;
			}
		}
		public DateTime? VBirthDate { get { return BirthDate; } }

	}
}
