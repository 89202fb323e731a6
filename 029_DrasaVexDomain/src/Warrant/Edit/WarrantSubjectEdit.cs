/*
 * Holds one subject of a warrant being edited, whose role is given by the PersonType code. It
 * carries registration numbers, the leader's name, post and INN, a person's name parts,
 * citizenship and birth data, a passport key, a SNILS value, and nested address and
 * registration-certificate objects. Each registered property reads and writes through CSLA's
 * managed field storage. Setting one therefore goes through SetProperty's comparison, rule
 * checking and change notification. The ObjectFactory attribute sends data-portal operations to
 * the named SQL Server factory type. The constructor attaches fresh AddressEdit and
 * CertificateEdit objects, so both start out non-null.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Certificate.Edit;

namespace DrasaVex.Domain.Warrant.Edit
{
    /// <summary>
    /// Таблица субъектов доверенности при редактировании
    /// </summary>
    [Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Edit.WarrantSubjectEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class WarrantSubjectEdit : BusinessBase<WarrantSubjectEdit>
	{
        #region Свойства

        /// <summary>
        /// ID
        /// </summary>
		public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
		/// <summary>
		/// Key of this subject. It is stored in the CSLA field manager under IdProperty, not in a
		/// field of this class, which holds for every registered property below.
		/// </summary>
		public System.Guid Id
		{
			get { return GetProperty(IdProperty); }
			// SetProperty compares the new value with the stored one. Only on a change does it
			// store the value, mark the object dirty, run the rules registered for the property
			// and raise PropertyChanged.
			set { SetProperty(IdProperty, value); }
		}

        /// <summary>
        /// Тип лица (Представляемое км/Представляемое лицо/Свидетель)
        /// </summary>
		public static readonly PropertyInfo<int> PersonTypeProperty = RegisterProperty<int>(c => c.PersonType);
		/// <summary>
		/// Role code kept as a plain int. No enum or range check is applied here, so any int value
		/// is accepted.
		/// </summary>
		public int PersonType
		{
			get { return GetProperty(PersonTypeProperty); }
			set { SetProperty(PersonTypeProperty, value); }
		}

        /// <summary>
        /// Полное наименование   
        /// </summary>
		public static readonly PropertyInfo<System.String> FullNameProperty = RegisterProperty<System.String>(c => c.FullName);
		public System.String FullName
		{
			get { return GetProperty(FullNameProperty); }
			set { SetProperty(FullNameProperty, value); }
		}

        /// <summary>
        /// ИНН   
        /// </summary>
		public static readonly PropertyInfo<System.String> InnProperty = RegisterProperty<System.String>(c => c.Inn);
		/// <summary>
		/// INN, KPP and OGRN are held as free strings. No length or digit format is checked in this
		/// class, and null is accepted.
		/// </summary>
		public System.String Inn
		{
			get { return GetProperty(InnProperty); }
			set { SetProperty(InnProperty, value); }
		}

        /// <summary>
        /// КПП   
        /// </summary>
		public static readonly PropertyInfo<System.String> KppProperty = RegisterProperty<System.String>(c => c.Kpp);
		public System.String Kpp
		{
			get { return GetProperty(KppProperty); }
			set { SetProperty(KppProperty, value); }
		}

        /// <summary>
        /// ОГРН   
        /// </summary>
		public static readonly PropertyInfo<System.String> OgrnProperty = RegisterProperty<System.String>(c => c.Ogrn);
		public System.String Ogrn
		{
			get { return GetProperty(OgrnProperty); }
			set { SetProperty(OgrnProperty, value); }
		}

        /// <summary>
        /// Идентификатор адреса
        /// </summary>
		public static readonly PropertyInfo<System.Guid?> AddressIdProperty = RegisterProperty<System.Guid?>(c => c.AddressId);
		/// <summary>
		/// AddressId is a nullable key stored apart from the Address object below. Nothing in this
		/// class copies one into the other or keeps them in step.
		/// </summary>
		public System.Guid? AddressId
		{
			get { return GetProperty(AddressIdProperty); }
			set { SetProperty(AddressIdProperty, value); }
		}        

        /// <summary>
        /// Фамилия руководителя
        /// </summary>
		public static readonly PropertyInfo<System.String> LeaderSurnameProperty = RegisterProperty<System.String>(c => c.LeaderSurname);
		/// <summary>
		/// The Leader* properties describe the head of an organisation subject: surname, name,
		/// patronymic, INN and post. They are independent strings, and none of them is required
		/// here.
		/// </summary>
		public System.String LeaderSurname
		{
			get { return GetProperty(LeaderSurnameProperty); }
			set { SetProperty(LeaderSurnameProperty, value); }
		}

        /// <summary>
        /// Имя руководителя
        /// </summary>
		public static readonly PropertyInfo<System.String> LeaderNameProperty = RegisterProperty<System.String>(c => c.LeaderName);
		public System.String LeaderName
		{
			get { return GetProperty(LeaderNameProperty); }
			set { SetProperty(LeaderNameProperty, value); }
		}

        /// <summary>
        /// Отчество руководителя
        /// </summary>
		public static readonly PropertyInfo<System.String> LeaderPatronymicProperty = RegisterProperty<System.String>(c => c.LeaderPatronymic);
		public System.String LeaderPatronymic
		{
			get { return GetProperty(LeaderPatronymicProperty); }
			set { SetProperty(LeaderPatronymicProperty, value); }
		}

        /// <summary>
        /// ИНН руководителя
        /// </summary>
		public static readonly PropertyInfo<System.String> LeaderInnProperty = RegisterProperty<System.String>(c => c.LeaderInn);
		public System.String LeaderInn
		{
			get { return GetProperty(LeaderInnProperty); }
			set { SetProperty(LeaderInnProperty, value); }
		}

        /// <summary>
        /// Должность руководителя
        /// </summary>
		public static readonly PropertyInfo<System.String> LeaderPostProperty = RegisterProperty<System.String>(c => c.LeaderPost);
		public System.String LeaderPost
		{
			get { return GetProperty(LeaderPostProperty); }
			set { SetProperty(LeaderPostProperty, value); }
		}

        /// <summary>
        /// Фамилия   
        /// </summary>
		public static readonly PropertyInfo<System.String> SurnameProperty = RegisterProperty<System.String>(c => c.Surname);
		/// <summary>
		/// Name parts of the subject itself. They are separate from the leader's name parts above,
		/// and both groups can be filled at once.
		/// </summary>
		public System.String Surname
		{
			get { return GetProperty(SurnameProperty); }
			set { SetProperty(SurnameProperty, value); }
		}

        /// <summary>
        /// Имя   
        /// </summary>
		public static readonly PropertyInfo<System.String> NameProperty = RegisterProperty<System.String>(c => c.Name);
		public System.String Name
		{
			get { return GetProperty(NameProperty); }
			set { SetProperty(NameProperty, value); }
		}

        /// <summary>
        /// Отчество   
        /// </summary>
		public static readonly PropertyInfo<System.String> PatronymicProperty = RegisterProperty<System.String>(c => c.Patronymic);
		public System.String Patronymic
		{
			get { return GetProperty(PatronymicProperty); }
			set { SetProperty(PatronymicProperty, value); }
		}

        /// <summary>
        /// Идентификатор гражданства
        /// </summary>
		public static readonly PropertyInfo<System.Int32?> CitizenshipIdProperty = RegisterProperty<System.Int32?>(c => c.CitizenshipId);
		/// <summary>
		/// Nullable, so null stands for "not set". No lookup against a citizenship list happens
		/// here.
		/// </summary>
		public System.Int32? CitizenshipId
		{
			get { return GetProperty(CitizenshipIdProperty); }
			set { SetProperty(CitizenshipIdProperty, value); }
		}

        /// <summary>
        /// Дата рождения
        /// </summary>
		public static readonly PropertyInfo<System.DateTime?> BirthDateProperty = RegisterProperty<System.DateTime?>(c => c.BirthDate);
        /// <summary>
        /// Date of birth with null allowed. No range or past-date check is made in this class.
        /// </summary>
        public System.DateTime? BirthDate
		{
			get { return GetProperty(BirthDateProperty); }
			set { SetProperty(BirthDateProperty, value); }
		}

        /// <summary>
        /// Идентификатор паспорта
        /// </summary>
		public static readonly PropertyInfo<System.Guid?> PassportIdProperty = RegisterProperty<System.Guid?>(c => c.PassportId);
		/// <summary>
		/// Only the passport's key is held here, not a passport object, unlike Address and
		/// Certificate below.
		/// </summary>
		public System.Guid? PassportId
		{
			get { return GetProperty(PassportIdProperty); }
			set { SetProperty(PassportIdProperty, value); }
		}

        /// <summary>
        /// Адрес
        /// </summary>
		public static readonly PropertyInfo<DrasaVex.Domain.Address.Edit.AddressEdit> AddressProperty = RegisterProperty<DrasaVex.Domain.Address.Edit.AddressEdit>(c => c.Address);
		/// <summary>
		/// Holds the nested AddressEdit object itself. The constructor fills it with a new
		/// instance, but a later assignment of null is not blocked here.
		/// </summary>
		public DrasaVex.Domain.Address.Edit.AddressEdit Address
		{
			get { return GetProperty(AddressProperty); }
			set { SetProperty(AddressProperty, value); }
		}

        /// <summary>
        /// Свидетельство о государственной регистрации
        /// </summary>
		public static readonly PropertyInfo<DrasaVex.Domain.Certificate.Edit.CertificateEdit> CertificateProperty = RegisterProperty<DrasaVex.Domain.Certificate.Edit.CertificateEdit>(c => c.Certificate);
		/// <summary>
		/// Nested registration-certificate object, managed the same way as Address: created in the
		/// constructor and replaceable through the setter.
		/// </summary>
		public DrasaVex.Domain.Certificate.Edit.CertificateEdit Certificate
		{
			get { return GetProperty(CertificateProperty); }
			set { SetProperty(CertificateProperty, value); }
		}

        /// <summary>
        /// Подпись представляемого лица, свидетеля
        /// </summary>
        public string ControlCaption { get; set; }

        /// <summary>
        /// ControlCaption above is a plain auto-property outside the field manager. Assigning it
        /// skips SetProperty, so no rules run and no PropertyChanged is raised. Snils, by contrast,
        /// is registered like the other values.
        /// </summary>
        public static readonly PropertyInfo<System.String> SnilsProperty = RegisterProperty<System.String>(c => c.Snils);
        /// <summary>
        /// СНИЛС физ.лица
        /// </summary>
        public string Snils
        {
            get { return GetProperty(SnilsProperty); }
            // Accepts any string, null included. The SNILS number's format and checksum are not
            // validated in this class.
            set { SetProperty(SnilsProperty, value); }
        }

        #endregion
                
        #region Конструкторы

        /// <summary>
        /// Runs on each construction and guarantees that both nested objects exist before any
        /// caller touches Address or Certificate.
        /// </summary>
        public WarrantSubjectEdit()
        {
            // Assigned through the property setter rather than loaded directly, so the new object
            // passes through SetProperty like any later assignment.
            Address = new AddressEdit();
            // Same for the certificate. After this line, Certificate is non-null until something
            // assigns another value.
            Certificate = new CertificateEdit();
        }
        #endregion
	}
}
