using System;
using System.Collections.Generic;
using DrasaVex.Domain;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Merging
{
	/// <summary>
	/// Описание группы слияния с результатом. Объекты используются для привязки к выпадающим полям.
	/// </summary>
	internal class MergeGroup
	{
		/// <summary>
		/// Фейковое поле id для того, чтобы запись не выглядела пустой.
		/// </summary>
		public Guid HashID;

		/// <summary>
		/// Элементы слияния
		/// </summary>
		public List<MergeItem> Items => fItems;
		/// <summary>
		/// Элементы слияния
		/// </summary>
		protected List<MergeItem> fItems = new List<MergeItem>();
		/// <summary>
		/// Выбранный объект, от имени которого идет слияние.
		/// </summary>
		public int SelectedNum;

		/// <summary>
		/// Конструктор
		/// </summary>
		public MergeGroup()
		{
			// A fresh ID is given to every group, so two groups with the same data still compare
			// as different records.
			HashID = Guid.NewGuid();
		}

		/// <summary>
		/// Конструктор с инициализацией первым элементом.
		/// </summary>
		/// <param name="aLPerson"></param>
		public MergeGroup(PfrPersonDictItem aLPerson)
		{
			HashID = Guid.NewGuid();
			Items.Add(new MergeItem(aLPerson));
		}

		/// <summary>
		/// Пополнить содержимое - добавить в случае необходимости элемент список и вернуть true, если не нужно, вернуть false.
		/// </summary>
		/// <param name="aLPerson"></param>
		/// <returns></returns>
		public bool Enrich(PfrPersonDictItem aLPerson)
		{
			foreach (MergeItem xItem in Items)
			{
				// Duplicates are detected by ID only, so the same person is added once however
				// often the group is enriched with it.
				if (xItem.LPerson.ID == aLPerson.ID)
					return false;
			}
			Items.Add(new MergeItem(aLPerson));
			return true;
		}

		/// <summary>
		/// Ошибка в группах слияния – не правильно определены группы.
		/// </summary>
		public bool IsError { get; set; }

		/// <summary>
		/// Сообщение об ошибке
		/// </summary>
		public string LastError { get; set; }

		/// <summary>
		/// Общая сводная фамилия
		/// </summary>
		public string RSurname
		{
			get;
			set;
		}

		/// <summary>
		/// Общее сводное имя
		/// </summary>
		public string RName
		{
			get;
			set;
		}

		/// <summary>
		/// Общее сводное отчество
		/// </summary>
		public string RPatronymic
		{
			get;
			set;
		}

		/// <summary>
		/// Общий сводный табельный номер
		/// </summary>
		public string RTabNumber
		{
			get;
			set;
		}

		/// <summary>
		/// Общий сводный СНИЛС
		/// </summary>
		public string RSnils
		{
			get;
			set;
		}

		/// <summary>
		/// Общий сводный ИНН
		/// </summary>
		public string RInn
		{
			get;
			set;
		}

		/// <summary>
		/// Общий сводный ИНН иностранца
		/// </summary>
		public string RForeignInn
		{
			get;
			set;
		}

		/// <summary>
		/// Общая сводная дата увольнения
		/// </summary>
		public DateTime? RDismissDate
		{
			get;
			set;
		}

		/// <summary>
		/// Дата рождения
		/// </summary>
		public DateTime? RBirthDate
		{
			get;
			set;
		}

		/// <summary>
		/// Место рождения
		/// </summary>
		public PfrBirthPlaceType RBirthPlaceType
		{
			get;
			set;
		}

		/// <summary>
		/// Страна рождения
		/// </summary>
		public string RBirthCountry
		{
			get;
			set;
		}

		/// <summary>
		/// Область рождения
		/// </summary>
		public string RBirthRegion
		{
			get;
			set;
		}

		/// <summary>
		/// Район/улус рождения
		/// </summary>
		public string RBirthDistrict
		{
			get;
			set;
		}

		/// <summary>
		/// Населенный пункт рождения
		/// </summary>
		public string RBirthCity
		{
			get;
			set;
		}

		/// <summary>
		/// Пол
		/// </summary>
		public BioGender RGender
		{
			get;
			set;
		}

		/// <summary>
		/// Страна гражданства
		/// </summary>
		public int? RCitizenshipCountryId
		{
			get;
			set;
		}

		/// <summary>
		/// Статус резидента РФ
		/// </summary>
		public PfrResidentStatus RResidentStatus
		{
			get;
			set;
		}

		/// <summary>
		/// Количество записей для обработки
		/// </summary>
		public int? ItemsCount
		{
			get
			{
				// Null instead of 0 for an empty list.
				if (Items != null && Items.Count > 0)
					return Items.Count;
				return null;
			}
		}

		/// <summary>
		/// Тип документа
		/// </summary>
		public int? RPassportTypeId
		{
			get;
			set;
		}

		/// <summary>
		/// Серия
		/// </summary>
		public string RPaspSeries
		{
			get;
			set;
		}

		/// <summary>
		/// Номер
		/// </summary>
		public string RPaspNumber
		{
			get;
			set;
		}

		/// <summary>
		/// Дата выдачи
		/// </summary>
		public DateTime? RPaspIssueDate
		{
			get;
			set;
		}

		/// <summary>
		/// Наименование подразделения органа, выдавшего документ
		/// </summary>
		public string RPaspIssueOrg
		{
			get;
			set;
		}

		/// <summary>
		/// Код подразделения органа, выдавшего документ
		/// </summary>
		public string RPaspIssueOrgCode
		{
			get;
			set;
		}

		/// <summary>
		/// Адрес регистрации - строка
		/// </summary>
		public string RRegAddressStr
		{
			get
			{
				if (RegAddress != null)
					return RegAddress.FineAddressString();
				return null;
			}
		}

		/// <summary>
		/// Адрес регистрации
		/// </summary>
		public TrPfrAddress RegAddress;

		/// <summary>
		/// Адрес проживания - строка
		/// </summary>
		public string RActualAddressStr
		{
			get
			{
				if (ActualAddress != null)
					return ActualAddress.FineAddressString();
				return null;
			}
		}

		/// <summary>
		/// Признак того, что адрес проживания совпадает с адресом регистрации
		/// </summary>
		public bool RIsActualAddress
		{
			get;
			set;
		}

		/// <summary>
		/// Адрес проживания
		/// </summary>
		public TrPfrAddress ActualAddress;

		/// <summary>
		/// Домашний телефон
		/// </summary>
		public string RHomePhone
		{
			get;
			set;
		}

		/// <summary>
		/// Рабочий телефон
		/// </summary>
		public string RWorkPhone
		{
			get;
			set;
		}

		/// <summary>
		/// Код иностранного государства места жительства
		/// </summary>
		public int? RForeignCountryId
		{
			get;
			set;
		}

		/// <summary>
		/// Адрес места жительства за пределами Российской Федерации
		/// </summary>
		public string RForeignAddress
		{
			get;
			set;
		}

		#region Методы

		/// <summary>
		/// Установить выбранный объект
		/// </summary>
		public void SetSelectedItem(MergeItem aItem)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				// Matches by reference, so a copy of an item is not found; if there is no match,
				// SelectedNum keeps its old value.
				if (Object.ReferenceEquals(aItem, Items[i]))
				{
					SelectedNum = i;
					return;
				}
			}
		}

		/// <summary>
		/// Выбранный объект, от имени которого идет слияние
		/// </summary>
		public MergeItem SelectedItem
		{
			get
			{
				if (SelectedNum >= 0 && SelectedNum < Items.Count)
					return Items[SelectedNum];
				else
					return null;
			}
		}

		/// <summary>
		/// Вычислить объект-победитель и результирующие поля.
		/// </summary>
		public void CalcResultRecordAndSelectedItem()
		{
			MergeItem xBestItem = CalcBestItem();
			if (xBestItem != null)
			{
				//	Вычислить выбранный элемент - от имени которого идет слияние.
				SetSelectedItem(xBestItem);
				//	Скопировать некоторые значения из выбранного элемента.
				CopyItemToResult(xBestItem);
				//	Место рождения оставим фантом, там сложно разбираться.
				//	Результат едет на сервер, болванке совершенно необязательно знать эти данные.

				//	Взять ИНН
				if (RInn.IsNullOrEmpty())
					RInn = GetBestInn();
				//	Взять СНИЛС
				if (RSnils.IsNullOrEmpty())
					RSnils = GetBestSnils();
				//	Взять паспорт
				if (RPaspSeries.IsNullOrEmpty() && RPaspNumber.IsNullOrEmpty())
				{
					TrPassport xPass = GetBestPassport();
					if (xPass != null)
						CopyPassportToResult(xPass);
				}
			}
		}

		/// <summary>
		/// Скопировать некоторые значения из выбранного элемента в результат.
		/// </summary>
		private void CopyItemToResult(MergeItem aItem)
		{
			if (aItem.HPerson == null)
				return;

			RSurname = aItem.HPerson.Surname;
			RName = aItem.HPerson.Name;
			RPatronymic = aItem.HPerson.Patronymic;
			RInn = aItem.HPerson.Inn;
			RSnils = aItem.HPerson.Snils;
			RTabNumber = aItem.HPerson.TabNumber;
			RForeignInn = aItem.HPerson.ForeignInn;
			RBirthDate = aItem.HPerson.BirthDate;
			RDismissDate = aItem.HPerson.DismissDate;
			RBirthPlaceType = aItem.HPerson.BirthPlaceType;
			RBirthCountry = aItem.HPerson.BirthCountry;
			RBirthRegion = aItem.HPerson.BirthRegion;
			RBirthDistrict = aItem.HPerson.BirthDistrict;
			RBirthCity = aItem.HPerson.BirthCity;
			RGender = aItem.HPerson.Gender;
			RCitizenshipCountryId = aItem.HPerson.CitizenshipCountryId;
			RResidentStatus = aItem.HPerson.ResidentStatus;

			// A null passport clears all six passport fields, so nothing from a previous
			// calculation survives.
			CopyPassportToResult(aItem.HPerson.Passport);

			// Addresses are duplicated, not shared, so editing the result leaves the source
			// person's address untouched; an empty address record is stored as null.
			if (aItem.HPerson.RegAddress != null && !aItem.HPerson.RegAddress.IsEmptyRecord())
				RegAddress = aItem.HPerson.RegAddress.Duplicate();
			else
				RegAddress = null;

			RIsActualAddress = aItem.HPerson.IsActualAddress;

			if (aItem.HPerson.ActualAddress != null && !aItem.HPerson.ActualAddress.IsEmptyRecord())
				ActualAddress = aItem.HPerson.ActualAddress.Duplicate();
			else
				ActualAddress = null;

			RHomePhone = aItem.HPerson.HomePhone;
			RWorkPhone = aItem.HPerson.WorkPhone;
			RForeignCountryId = aItem.HPerson.ForeignCountryId;
			RForeignAddress = aItem.HPerson.ForeignAddress;
		}

		/// <summary>
		/// Скопировать паспорт в результирующие поля
		/// </summary>
		private void CopyPassportToResult(TrPassport aValue)
		{
			if (aValue != null)
			{
				RPassportTypeId = aValue.PassportTypeId;
				RPaspSeries = aValue.Series;
				RPaspNumber = aValue.Number;
				RPaspIssueDate = aValue.IssueDate;
				RPaspIssueOrg = aValue.IssueOrg;
				RPaspIssueOrgCode = aValue.IssueOrgCode;
			}
			else
			{
				RPassportTypeId = null;
				RPaspSeries = null;
				RPaspNumber = null;
				RPaspIssueDate = null;
				RPaspIssueOrg = null;
				RPaspIssueOrgCode = null;
			}
		}

		/// <summary>
		/// Внутренний перевод объекта из записи, созданной в списке.
		/// </summary>
		internal void CopyToEditingRecord(MergeGroup aSrc)
		{
			SelectedNum = aSrc.SelectedNum;
			// Only the list reference is shared, not a copy, so edits to Items in the editing
			// record show up in the source record. CopyFromEditingRecord relies on this and does
			// not copy the list back.
			fItems = aSrc.Items; //Здесь надо душить только ссылку на список, чтобы список была один.
			CopyResultFieldsFrom(aSrc);
		}

		/// <summary>
		/// Внутренний перевод объекта в запись, созданную в списке.
		/// </summary>
		internal void CopyFromEditingRecord(MergeGroup aEditingRecord)
		{
			SelectedNum = aEditingRecord.SelectedNum;
			// Список Items при этом не задушится - он редактируется через ссылку.
			CopyResultFieldsFrom(aEditingRecord);
		}

		/// <summary>
		/// Скопировать поля из объекта со всей глубиной.
		/// </summary>
		/// <param name="aSrc"></param>
		private void CopyResultFieldsFrom(MergeGroup aSrc)
		{
			RSurname = aSrc.RSurname;
			RName = aSrc.RName;
			RPatronymic = aSrc.RPatronymic;
			RInn = aSrc.RInn;
			RSnils = aSrc.RSnils;
			RTabNumber = aSrc.RTabNumber;
			RForeignInn = aSrc.RForeignInn;
			RBirthDate = aSrc.RBirthDate;
			RDismissDate = aSrc.RDismissDate;
			RBirthPlaceType = aSrc.RBirthPlaceType;
			RBirthCountry = aSrc.RBirthCountry;
			RBirthRegion = aSrc.RBirthRegion;
			RBirthDistrict = aSrc.RBirthDistrict;
			RBirthCity = aSrc.RBirthCity;
			RGender = aSrc.RGender;
			RCitizenshipCountryId = aSrc.RCitizenshipCountryId;
			RResidentStatus = aSrc.RResidentStatus;
			RPassportTypeId = aSrc.RPassportTypeId;
			RPaspSeries = aSrc.RPaspSeries;
			RPaspNumber = aSrc.RPaspNumber;
			RPaspIssueDate = aSrc.RPaspIssueDate;
			RPaspIssueOrg = aSrc.RPaspIssueOrg;
			RPaspIssueOrgCode = aSrc.RPaspIssueOrgCode;

			// The result addresses are duplicated here too, so the editing record and the list
			// record never share an address object.
			if (aSrc.RegAddress != null && !aSrc.RegAddress.IsEmptyRecord())
				RegAddress = aSrc.RegAddress.Duplicate();
			else
				RegAddress = null;
			RIsActualAddress = aSrc.RIsActualAddress;
			if (aSrc.ActualAddress != null && !aSrc.ActualAddress.IsEmptyRecord())
				ActualAddress = aSrc.ActualAddress.Duplicate();
			else
				ActualAddress = null;

			RHomePhone = aSrc.RHomePhone;
			RWorkPhone = aSrc.RWorkPhone;
			RForeignCountryId = aSrc.RForeignCountryId;
			RForeignAddress = aSrc.RForeignAddress;
		}

		/// <summary>
		/// Скопировать результирующие поля записи в нашу копию в PFR_PERSON.
		/// </summary>
		public void CopyResultFieldsTo(TrPfrPerson aDest)
		{
			aDest.Surname = RSurname;
			aDest.Name = RName;
			aDest.Patronymic = RPatronymic;
			aDest.Inn = RInn;
			aDest.Snils = RSnils;
			aDest.TabNumber = RTabNumber;
			aDest.ForeignInn = RForeignInn;
			aDest.BirthDate = RBirthDate;
			aDest.DismissDate = RDismissDate;
			aDest.BirthPlaceType = RBirthPlaceType;
			aDest.BirthCountry = RBirthCountry;
			aDest.BirthRegion = RBirthRegion;
			aDest.BirthDistrict = RBirthDistrict;
			aDest.BirthCity = RBirthCity;
			aDest.Gender = RGender;
			aDest.CitizenshipCountryId = RCitizenshipCountryId;
			aDest.ResidentStatus = RResidentStatus;
			//	Паспорт...
			//	Если данные по паспорту заданы,
			if (!IsResPassportEmpty())
			{
				//	то обеспечить наличие паспорта,
				aDest.RefPassport.EnsureCreated();
				//	и скопировать данные по документу:
				aDest.Passport.PassportTypeId = RPassportTypeId;
				aDest.Passport.Series = RPaspSeries;
				aDest.Passport.Number = RPaspNumber;
				aDest.Passport.IssueDate = RPaspIssueDate;
				aDest.Passport.IssueOrg = RPaspIssueOrg;
				aDest.Passport.IssueOrgCode = RPaspIssueOrgCode;
			}
			//	иначе сбросить паспорт,
			else
			{
				aDest.RefPassport.SetAsNull();
			}

			//	Адрес регистрации...
			//	Если адрес регистрации задан,
			if (RegAddress != null && !RegAddress.IsEmptyRecord())
			{
				//	то обеспечить наличие адреса регистрации
				aDest.RefRegAddress.EnsureCreated();
				//	и скопировать данные по адресу регистрации:
				aDest.RegAddress.CopyFieldsFrom(RegAddress);
			}
			//	иначе сбросить адрес регистрации,
			else
			{
				aDest.RefRegAddress.SetAsNull();
			}
			//	И признак совпадения адреса регистрации с фактическим:
			aDest.IsActualAddress = RIsActualAddress;
			//	...фактический адрес...
			//	Если фактический адрес задан,
			if (ActualAddress != null && !ActualAddress.IsEmptyRecord())
			{
				//	то обеспечить наличие адреса
				aDest.RefActualAddress.EnsureCreated();
				//	и скопировать данные по адресу фактического проживания:
				aDest.ActualAddress.CopyFieldsFrom(ActualAddress);
			}
			//	иначе сбросить фактический адрес,
			else
			{
				aDest.RefActualAddress.SetAsNull();
			}

			//	контактов
			aDest.HomePhone = RHomePhone;
			aDest.WorkPhone = RWorkPhone;
			aDest.ForeignCountryId = RForeignCountryId;
			aDest.ForeignAddress = RForeignAddress;
		}

		/// <summary>
		/// Результирующие паспортные данные пусты?
		/// </summary>
		/// <returns></returns>
		public bool IsResPassportEmpty()
		{
			// Here every field counts, including type, issue date and issuing office, unlike the
			// series-and-number check in CalcResultRecordAndSelectedItem.
			if (RPassportTypeId.NotNullOrEmpty())
				return false;
			if (RPaspSeries.NotNullOrEmpty())
				return false;
			if (RPaspNumber.NotNullOrEmpty())
				return false;
			if (RPaspIssueDate.NotNullOrEmpty())
				return false;
			if (RPaspIssueOrg.NotNullOrEmpty())
				return false;
			if (RPaspIssueOrgCode.NotNullOrEmpty())
				return false;
			return true;
		}

		/// <summary>
		/// Найти победителя
		/// </summary>
		public MergeItem CalcBestItem()
		{
			// Returns null on an empty group; CalcResultRecordAndSelectedItem then leaves the
			// selection and every result field untouched.
			if (Items.Count == 0)
				return null;

			MergeItem xResultItem = null;
			int xResultItemWeight = 0;
			int xW;

			foreach (MergeItem x in Items)
			{
				if (xResultItem == null)
				{
					xResultItem = x;
					xResultItemWeight = GetItemWeight(x);
				}
				else
				{
					xW = GetItemWeight(x);
					// Strictly greater, so on equal weights the earliest item in the list wins;
					// reordering Items can change the winner.
					if (xW > xResultItemWeight)
					{
						xResultItem = x;
						xResultItemWeight = xW;
					}
				}
			}
			return xResultItem;
		}

		/// <summary>
		/// Получить вес записи
		/// </summary>
		/// <param name="aItem"></param>
		/// <returns></returns>
		private int GetItemWeight(MergeItem aItem)
		{
			int xWeight = 0;

			//	Запись не может быть jbn null, но проверим.
			if (aItem.HPerson == null)
				return 0;

			if (aItem.HPerson.Surname.NotNullOrEmpty())
				xWeight += 10;
			if (aItem.HPerson.Name.NotNullOrEmpty())
			{
				// Names of two characters or fewer score 5 instead of 10. For example, surname
				// "Ivanov", name "I.", no patronymic, a SNILS passing both checks and a birth date
				// give 10 + 5 + 10 + 5 = 30.
				if (aItem.HPerson.Name.XLength() > 2)
					xWeight += 10;
				else
					xWeight += 5;
			}
			if (aItem.HPerson.Patronymic.NotNullOrEmpty())
			{
				if (aItem.HPerson.Patronymic.XLength() > 2)
					xWeight += 10;
				else
					xWeight += 5;
			}

			// The first check, with the last flag false, decides whether a SNILS scores at all;
			// the second, with the last flag true, lifts it from 5 to 10. GetSnilsWeight uses the
			// same flag pairing.
			if (aItem.HPerson.Snils.NotNullOrEmpty() && B2Validators.ValidateSnils(aItem.HPerson.Snils, false, false, false))
			{
				if (B2Validators.ValidateSnils(aItem.HPerson.Snils, false, false, true))
					xWeight += 10;
				else
					xWeight += 5;
			}

			// The flag order is the reverse of the SNILS case: the first check ends with true and
			// gates scoring, the second ends with false and gives 10. GetInnWeight passes true as
			// its fourth flag instead, so the two scorings can rate the same INN differently.
			if (aItem.HPerson.Inn.NotNullOrEmpty() && B2Validators.ValidateInn(aItem.HPerson.Inn, B2Validators.InnType.PrivatePerson, false, false, true))
			{
				if (B2Validators.ValidateInn(aItem.HPerson.Inn, B2Validators.InnType.PrivatePerson, false, false, false))
					xWeight += 10;
				else
					xWeight += 5;
			}

			if (aItem.HPerson.Passport != null && !aItem.HPerson.Passport.IsEmptyRecord())
			{
				xWeight += 10;
			}

			if (aItem.HPerson.BirthDate.NotNullOrEmpty())
			{
				xWeight += 5;
			}

			if (aItem.HPerson.CitizenshipCountryId.NotNullOrEmpty())
			{
				xWeight += 5;
			}

			if (aItem.HPerson.ResidentStatus != PfrResidentStatus.None)
			{
				xWeight += 5;
			}
			return xWeight;
		}

		/// <summary>
		/// Оценить вес ИНН
		/// </summary>
		protected int GetInnWeight(string aValue)
		{
			if (aValue.IsNullOrEmpty())
				return 0;
			if (B2Validators.ValidateInn(aValue, B2Validators.InnType.PrivatePerson, false, true, true))
			{
				if (B2Validators.ValidateInn(aValue, B2Validators.InnType.PrivatePerson, false, false, false))
					return 10;
				else
					return 5;
			}
			// A non-empty INN that fails validation still scores 2, above the 0 of an empty one,
			// so GetBestInn returns some value whenever any item has one.
			return 2;
		}

		/// <summary>
		/// Найти наиболее приемлемый вариант ИНН
		/// </summary>
		protected string GetBestInn()
		{
			string xResultInn = null;
			int xResultInnWeight = 0;
			string xTempInn;
			int xCurInnWeight;
			foreach (MergeItem x in Items)
			{
				xTempInn = x.HPerson.Inn;
				xCurInnWeight = GetInnWeight(xTempInn);
				// The start weight is 0 and the comparison is strict, so empty values are never
				// chosen and ties keep the earliest item. Unlike GetItemWeight, this loop reads
				// x.HPerson without a null check.
				if (xCurInnWeight > xResultInnWeight)
				{
					xResultInnWeight = xCurInnWeight;
					xResultInn = xTempInn;
				}
			}
			//	Вернет null, если не найдено ничего
			return xResultInn;
		}

		/// <summary>
		/// Получить вес СНИЛС
		/// </summary>
		protected int GetSnilsWeight(string aValue)
		{
			if (aValue.IsNullOrEmpty())
				return 0;
			if (B2Validators.ValidateSnils(aValue, false, false, false))
			{
				if (B2Validators.ValidateSnils(aValue, false, false, true))
					return 10;
				else
					return 5;
			}
			// As with INN, an invalid but non-empty SNILS scores 2 and beats an empty one.
			return 2;
		}

		/// <summary>
		/// Найти наиболее приемлемый вариант СНИЛС
		/// </summary>
		protected string GetBestSnils()
		{
			string xResultSnils = null;
			int xResultSnilsWeight = 0;
			string xTempSnils;
			int xCurSnilsWeight;
			foreach (MergeItem x in Items)
			{
				xTempSnils = x.HPerson.Snils;
				xCurSnilsWeight = GetSnilsWeight(xTempSnils);
				if (xCurSnilsWeight > xResultSnilsWeight)
				{
					xResultSnilsWeight = xCurSnilsWeight;
					xResultSnils = xTempSnils;
				}
			}
			//	Вернет null, если не найдено ничего
			return xResultSnils;
		}

		/// <summary>
		/// Получить вес паспорта
		/// </summary>
		protected int GetPassportWeight(TrPassport aValue)
		{
			if (aValue == null)
				return 0;
			if (aValue.IsEmptyRecord())
				return 0;
			int xWeight = 0;
			// Series or number alone gives the 10 points; a passport with a type only scores 5, so
			// GetBestPassport prefers any document with a series or number over it.
			if (aValue.Series.NotNullOrEmpty() || aValue.Number.NotNullOrEmpty())
				xWeight += 10;
			if (aValue.PassportTypeId.NotNullOrEmpty())
				xWeight += 5;
			if (aValue.IssueDate.NotNullOrEmpty())
				xWeight += 1;
			if (aValue.IssueOrg.NotNullOrEmpty())
				xWeight += 1;
			return xWeight;
		}

		/// <summary>
		/// Найти наиболее приемлемый вариант паспорта
		/// </summary>
		protected TrPassport GetBestPassport()
		{
			TrPassport xResultPassport = null;
			int xResultPassportWeight = 0;
			TrPassport xTempValue;
			int xCurPassportWeight;
			foreach (MergeItem x in Items)
			{
				xTempValue = x.HPerson.Passport;
				xCurPassportWeight = GetPassportWeight(xTempValue);
				if (xCurPassportWeight > xResultPassportWeight)
				{
					xResultPassportWeight = xCurPassportWeight;
					xResultPassport = xTempValue;
				}
			}
			//	Вернет null, если не найдено ничего
			return xResultPassport;
		}

		/// <summary>
		/// Контроль того, что выбранный объект можно еще использовать
		/// </summary>
		internal void RecalcSelectedNum()
		{
			// The current selection is kept while it is in range and not excluded. Otherwise the
			// first item not excluded is taken.
			if ((SelectedNum >= 0) && (SelectedNum < fItems.Count))
			{
				if (!fItems[SelectedNum].ExcludeFromMerging)
					return;
			}
			for (int i = 0; i < fItems.Count; i++)
			{
				if (!fItems[i].ExcludeFromMerging)
				{
					SelectedNum = i;
					return;
				}
			}
			// If every item is excluded, or the list is empty, the selection falls back to 0; on
			// an empty list SelectedItem then returns null.
			SelectedNum = 0;
		}

		/// <summary>
		/// Загрузить результат слияия
		/// </summary>
		internal void LoadMergeResult(PfrMerge_Result aResult)
		{
			// A successful result also clears any earlier error message.
			if (aResult.Result)
			{
				IsError = false;
				LastError = null;
			}
			else
			{
				IsError = true;
				LastError = aResult.ErrorMessage;
			}
		}

		#endregion Методы
	}
}
