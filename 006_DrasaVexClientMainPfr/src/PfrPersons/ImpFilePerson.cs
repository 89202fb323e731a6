using System;

namespace DrasaVex.Client.Main.Pfr.PfrPersons {
	using DrasaVex.CoreLib;
	using DrasaVex.Domain;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;

	// Физическое лицо из файла - в целях импорта в Локал
	internal class ImpFilePerson {
		public long SubDocID;
		public string Surname;
		public string Name;
		public string Patronymic;
		public string Inn;
		public string Snils;
		/// <summary>
		/// Mirrors FilePerson: IsPassportSeparated picks between the split fields and SerNum.
		/// </summary>
		public int PassportType;
		public bool IsPassportSeparated;
		public string SerNum;
		public string PaspSeries;
		public string PaspNumber;
		public DateTime? BirthDate;
		public PfrResidentStatus? ResidentStatus;
		public int? CizizenshipID;
		public BioGender Gender;

		public ImpLinkItem ParentItem; // Ссылка на родительский контейнер с информацией об импорте
		public bool IsLinked; // Флажок - для этого физического лица была сделана какая-то полезная операция - и, возможно, лучше не трогать
		// Это дополнительная инфо после импорта
		public Guid? PfrPersonID;
	}
}
