/*
 * Base class for non-XML exports: it turns one document slot and its export settings into the
 * string values an export form prints. Header, receiver and taxpayer values are read directly from
 * the slot's report stream. Costlier data — the document manager, the signer, the postal address
 * and bank details — is fetched on first use and cached in private fields. The signer properties
 * share one precedence of head, then representative, then chief accountant, and that precedence is
 * widened when ExportingParams asks for signatures to be imitated. Cell values of static and
 * dynamic sheets are read through DocMan for derived classes.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Core;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.Document.Info;
using Csla;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Domain.Address.Criteria;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.BankTaxPayer.Info;
using DrasaVex.Domain.Employee.Info;

namespace DrasaVex.Client.Main.Export.NonXMLExport
{
    /// <summary>
    /// Abstract because each form must supply its own ВерсФорм; every other member is shared by all
    /// forms.
    /// </summary>
    public abstract class ExportData
    {
        /// <summary>
        /// Format strings used for every date and time value this class emits. The time part uses
        /// dots as separators, so a time prints as 14.05.09.
        /// </summary>
        public const String defFormatDate = "dd.MM.yyyy";
        public const String defFormatTime = "HH.mm.ss";
        public const String defFormatYear = "yyyy";
        public const String defFormatMonth = "MM";
        public const String defFormatDay = "dd";
        /// <summary>
        /// The slot and export parameters are public fields set only by the constructor. Nearly
        /// every property dereferences slot, so both must be non-null before any property is read.
        /// </summary>
        public DocSlot slot = null;
        public ExportingParams expParams = null;

		/// <summary>
		/// Caches for values computed or fetched on first use. Each is filled once and then reused
		/// for the life of the object.
		/// </summary>
		private DateTime? _dtDocDateTime = null;
        private DocMan _docMan = null;
        private DocumentSignerInfo _signer = null;
        private FIO? _подписантФИО = null;
        private AddressInfo _postAdderss = null;
        private BankTaxPayerInfo _bnkNfo = null;
        

        #region Общие

        /// <summary>
        /// версия формата Описания файла обмена
        /// </summary>
        public abstract String ВерсФорм { get; }

        public ExportData(DocSlot aSlot, ExportingParams aExpParams)
        {
            slot = aSlot;
            expParams = aExpParams;
        }
        #endregion Общие

		#region Описание файла обмена
		/// <summary>
		/// Отчетный год
		/// </summary>
		public String ОтчетГод
        {
            get
            {
                // Only the year of the slot's period is exported, as its decimal digits.
                return slot.Period.Year.ToString();
            }
        }
		/// <summary>
		/// Номер корректировки
		/// </summary>
		public String НомКорр
		{
			get
			{
				return slot.CorrectionNumber.ToString();
			}
		}
        /// <summary>
        /// Дата регистрации
        /// </summary>
        public String РегДата
        {
            get
            {
                // An empty string when the slot has no registration date.
                return dtqToStr(slot.RegDate);            
            }
        }

		/// <summary>
		/// Дата создания файла
		/// </summary>
		protected virtual DateTime DocDateTime
		{
			get
			{
				// The instant is chosen once: the slot's sign date if it has one, otherwise the
				// current time at first read. Caching it keeps ДатаДок, ВремяДок and the year,
				// month and day parts consistent. For example, a first read at 23:59:59.9 followed
				// by a later read after midnight still gives one date.
				if (_dtDocDateTime == null)
				{
					_dtDocDateTime = slot.SignDate ?? DateTime.Now;
				}
				return (DateTime)_dtDocDateTime;
			}
		}

        /// <summary>
        /// Дата создания файла
        /// </summary>
        public String ДатаДок
        {
            get
            {
				// Every date part below formats the same cached DocDateTime, so overriding
				// DocDateTime in a derived class changes all of them together.
				return DocDateTime.ToString(defFormatDate);
            }
        }

        /// <summary>
        /// Время создания файла
        /// </summary>
        public String ВремяДок
        {
            get
            {
				return DocDateTime.ToString(defFormatTime);
            }
        }

        /// <summary>
        /// Год создания файла
        /// </summary>
        public String ДатаДокГод
        {
            get
            {
				return DocDateTime.ToString(defFormatYear);
            }
        }

        /// <summary>
        /// Месяц создания файла
        /// </summary>
        public String ДатаДокМесяц
        {
            get
            {
				return DocDateTime.ToString(defFormatMonth);
            }
        }

        /// <summary>
        /// День создания файла
        /// </summary>
        public String ДатаДокДень
        {
            get
            {
				return DocDateTime.ToString(defFormatDay);
            }
        }

        /// <summary>
        /// Версия программы, с помощью которой сформирован файл
        /// </summary>
        public String ВерсПрог
        {
            get
            {
                return B2Constants.FullProgVersion;
            }
        }

		/// <summary>
		/// Количество файлов
		/// </summary>
		public String КолФайл
		{
			get
			{
				// A constant "1", because the export always writes a single file.
				return "1";
			}
		}

		/// <summary>
		/// Порядковый номер файла в общем количестве файлов
		/// </summary>
		public String НомФайл
		{
			get
			{
				return "1"; //потому как всегда одно
			}
		}

        /// <summary>
        /// Преобразовать DateTime? в строку
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        protected static String dtqToStr(DateTime? dt)
        {
            // A missing date yields an empty string rather than a formatted default date.
            if (!dt.HasValue)
            {
                return String.Empty;
            }
            // Formats a present value as day.month.year, for example 07.03.2021.
            return ((DateTime)dt).ToString(defFormatDate);
        }
        #endregion Описание файла обмена

		#region Сведения из квитанции о приеме
		/// <summary>
		/// Код вида  документа
		/// </summary>
		public String КНД
		{
			get
			{
				// Codes and names here come from the slot's form and the stream's receiver, not
				// from the document's cells.
				return slot.DocForm.Knd;
			}
		}

		/// <summary>
		/// Код налогового органа, в который предоставляется документ
		/// </summary>
		public String КодНО
		{
			get
			{
				return slot.Stream.Receiver.Code;
			}
		}

		/// <summary>
		/// Наименование налогового органа, в который предоставляется документ
		/// </summary>
		public String НаимНО
		{
			get
			{
				return slot.Stream.Receiver.Name;
			}
		}

		#endregion Сведения из квитанции о приеме
		#region Сведения о налогоплательщике

		/// <summary>
		/// DocMan текущего слота
		/// </summary>
		public DocMan docMan
		{
			get
			{
				// The manager is created from the slot ID on first use and shared by all
				// cell-reading helpers below, so every read goes to the same instance.
				if (_docMan == null)
				{
					_docMan = new DocMan(slot.ID, true);
				}
				return _docMan;
			}
		}

		/// <summary>
		/// Читает значение ячейки статических листов
		/// </summary>
		/// <param name="cellKey">Ключ ячейки</param>
		/// <param name="pgIndex">Номер листа</param>
		/// <returns></returns>
		public String getStaticRowCellValue(String cellKey, int pgIndex = 0)
		{
			// Defaults to the first static sheet, index 0, when no sheet is given.
			return docMan.getStaticRowCellValue(cellKey, pgIndex);
		}

		/// <summary>
		/// Значение ячейки динамических строк, процессор динамических листов.
		/// </summary>
		/// <param name="cellKey">Ключ ячейки</param>
		/// <param name="indexDynaRow">Номер строки</param>
		/// <returns></returns>
		public String getDynaRowCellValue(String cellKey, int indexDynaRow)
		{
			// Reads from a dynamic row without naming a dynamic sheet; the three-argument overload
			// adds the sheet index.
			return docMan.getDynaRowCellValue(cellKey, indexDynaRow);
		}

		/// <summary>
		/// Значение ячейки динамических строк, процессор динамических листов.
		/// </summary>
		/// <param name="cellKey">Ключ ячейки</param>
		/// <param name="indexDynaRow">Номер строки</param>
		/// <param name="indexDynaPage">Номер динамического листа</param>
		/// <returns></returns>
		public String getDynaRowCellValue(String cellKey, int indexDynaRow, int indexDynaPage)
		{
			return docMan.getDynaRowCellValue(cellKey, indexDynaRow, indexDynaPage);
		}

		/// <summary>
		/// Получить индексы динамической строки.
		/// </summary>
		/// <param name="rowKey">Ключ строки</param>
		/// <param name="pgNum">Номер страницы</param>
		/// <returns></returns>
		public IEnumerable<int> getDynamicRowsIndexes(String rowKey, Int32 pgNum = 0)
		{
			// Page number 0 is assumed when none is given; the indexes come back in whatever order
			// DocMan returns.
			return docMan.getDynamicRowsIndexes(rowKey, pgNum);
		}

        /// <summary>
        /// Получить индексы карточек динамического листа
        /// </summary>
        /// <param name="sheetKey"></param>
        /// <returns></returns>
        public IEnumerable<int> getDynamicPagesIndexes(String sheetKey)
        {
            return docMan.getDynamicPagesIndexes(sheetKey);
        }

		/// <summary>
		/// Номер телефона
		/// </summary>
		public String Тлф
		{
			get
			{
                // Falls back from the sender's phone to the work phone and then the home phone,
                // taking the first non-empty one. If all three are empty, the last value read is
                // returned, which may be null.
                String str = slot.Stream.Sender.Phone;
                if (String.IsNullOrEmpty(str))
                {
                    str = slot.Stream.Sender.WorkPhone;
                    if (String.IsNullOrEmpty(str))
                    {
                        str = slot.Stream.Sender.HomePhone;
                    }
                }
                return str;
			}
		}

		/// <summary>
		/// Адрес электронной почты
		/// </summary>
        public String Email
        {
            get
            {
                return slot.Stream.Sender.Email;
            }
        }

		/// <summary>
		/// Полное наименование организации
		/// </summary>
		public String НаимОрг
		{
			get
			{
                // The full name is preferred, and the short name is used only when the full name
                // is null or empty.
                String str = slot.Stream.Sender.FullName;
                if (String.IsNullOrEmpty(str))
                {
                    str = slot.Stream.Sender.ShortName;
                }
                return str;
			}
		}

		/// <summary>
		/// Основной государственный регистрационный номер 
		/// </summary>
		public String ОГРН
		{
			get
			{
                return slot.Stream.Sender.Ogrn;
			}
		}

		/// <summary>
		/// ИНН в отношении иностранной организации не указывается.
		/// </summary>
		public String ИНН
		{
			get
			{
                return slot.Stream.Sender.Inn;
			}
		}

		/// <summary>
		/// КПП. Заполняется при наличии в организации 
		/// </summary>
		public String КПП
		{
			get
			{
                // Taken from the stream rather than the sender, unlike ИНН and ОГРН.
                return slot.Stream.Kpp;
			}
		}
		#endregion Сведения о налогоплательщике


        #region Подписант
        public Guid Sender_PrivatePersonID
        {
            get { return slot.Stream.Sender.PrivatePersonID; }
        }

        public Guid Sender_LegalPersonID
        {
            get { return slot.Stream.Sender.LegalPersonID; }
        }

        protected DocumentSignerInfo signer
        {
            get
            {
                // The signer details are fetched through the CSLA data portal by slot ID on first
                // use and then reused by every signer-related member.
                if (_signer == null)
                {
                    _signer = Csla.DataPortal.Fetch<DocumentSignerInfo>(slot.ID);
                }
                return _signer;
            }
        }

        /// <summary>
        /// Этот слот - подписал директор и есть подпись. Или включена имитация подписей.
        /// </summary>
        /// <returns></returns>
        public Boolean подписантРуководитель()
        {
            // True when the head signed and a non-empty signature ID is stored, or whenever
            // imitation of missing signatures is switched on. With imitation on, all three signer
            // checks return true, so the head always wins the precedence below.
            if (signer.IsHeadSign && Guid.Empty != signer.HeadSignId)
	        {
                return true;
	        }
            if (expParams.ImitateSignaturesIfAbsent)
            {
                return true;
            }
            return false;
        }

        public Boolean подписантГлБух()
        {
            // Same rule as the head check, applied to the chief accountant's flag and signature
            // ID.
            if (signer.IsAccGeneralSign && Guid.Empty != signer.AccGeneralSignId)
            {
                return true;
            }
            if (expParams.ImitateSignaturesIfAbsent)
            {
                return true;
            }
            return false;
        }

        public Boolean подписантПредставитель()
        {
            // Same rule again, applied to the representative's flag and signature ID.
            if (signer.IsEnvoySign && Guid.Empty != signer.EnvoySignId)
	        {
		        return true;
	        }
            if (expParams.ImitateSignaturesIfAbsent)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Признак лица, подписавшего документ
        /// </summary>
        public virtual String ПрПодп
        {
            get
            {
                // The head and the chief accountant both give "1" and a representative gives "2".
                // The representative is tested before the chief accountant, so a document signed
                // by both is reported as "2". An empty string means no check passed.
                if (подписантРуководитель())
                {
                    return "1";
                }
                else if (подписантПредставитель())
                {
                    return "2";
                }
                else if (подписантГлБух())
                {
                    return "1";
                }
                return "";
            }
        }

        /// <summary>
        /// Контактный телефон подписанта
        /// </summary>
        public String ПодписантТЛФ
        {
            get
            {
                EmployeeInfo emp = null;
                String strFic = String.Empty;
                // The phone is taken from the same precedence as ПрПодп. A representative's own
                // work phone is used first, from EnvoyPrivatePerson and otherwise PrivatePerson.
                // The chief accountant is consulted only if that left the phone empty.
                if (подписантРуководитель())
                {
                    emp = signer.Head;
                }
                else
                {
                    if (подписантПредставитель())
                    {
                        // У физлица - представителя - есть свой телефон
                        strFic = signer.Envoy.EnvoyPrivatePerson != null ? signer.Envoy.EnvoyPrivatePerson.WorkPhone
                                : signer.Envoy.PrivatePerson != null ? signer.Envoy.PrivatePerson.WorkPhone
                                : String.Empty;
                    }
                    if (String.IsNullOrEmpty(strFic) && подписантГлБух())
                    {
                        emp = signer.ChiefAcc;
                    }
                }

                // For an employee signer, the employee's own phone is preferred over the person's
                // work phone. The result is empty when neither is set or no signer check passed.
                if (String.IsNullOrEmpty(strFic) && emp != null)
                {
                    strFic = !String.IsNullOrEmpty(emp.Phone) ? emp.Phone
                            : emp.PrivatePerson != null ? emp.PrivatePerson.WorkPhone
                            : String.Empty;
                }
                return strFic;
            }
        }

        /// <summary>
        /// имя, сокращенное имя: юридического лица или иной организации - представителя налогоплательщика
        /// </summary>
        public String ПредставительНаимОрг
        {
            get
            {
                String str = null;
                if (signer != null)
                {
                    // A representative's organisation comes from the envoy's subject. Otherwise
                    // the active warrant organisation of the chief accountant or executor is used.
                    // The executor check runs second, so when both flags are set the executor's
                    // value is the one returned.
                    if (signer.IsEnvoySign && signer.Envoy != null && signer.Envoy.Subject != null)
                    {
                        str = signer.Envoy.Subject.FullName;
                    }
                    else
                    {
                        if (signer.IsAccGeneralSign)
                        {
                            Guid signerID = signer.AccGeneralSignId;
                            if (signer.ChiefAcc != null)
                            {
                                str = signer.ChiefAcc.ActiveWarrantOrg;
                            }
                        }
                        if (signer.IsExecutorSign)
                        {
                            Guid signerID = signer.ExecutorSignId;
                            if (signer.Executor != null)
                            {
                                str = signer.Executor.ActiveWarrantOrg;
                            }
                        }
                    }
                }
                return str;
            }
        }

        /// <summary>
        /// Наименование документа (вид, дата, номер), подтверждающего полномочия представителя налогоплательщика
        /// </summary>
        public String ПредставительНаимДок
        {
            get
            {
                String str = null;
                if (signer != null)
                {
                    if (signer.IsEnvoySign && signer.Envoy != null)
                    {
                        // Under the WithIsop warrant rule the warrant caption is always used.
                        // Otherwise the warrant GUID string is preferred, and the caption is used
                        // only when the GUID is null or empty.
                        if (EnWarrantInfoRule.WithIsop == expParams.Sender.WarrantRule)
                        {
                            str = signer.Envoy.WrntCaption;
                        }
                        else
                        {
                            str = String.IsNullOrEmpty(signer.Envoy.WrntGuid) ? signer.Envoy.WrntCaption : signer.Envoy.WrntGuid;
                        }
                    }
                    else
                    {
                        if (signer.IsAccGeneralSign)
                        {
                            Guid signerID = signer.AccGeneralSignId;
                            if (signer.ChiefAcc != null)
                            {
                                str = signer.ChiefAcc.ActiveWarrantName;
                            }
                        }
                        // As in ПредставительНаимОрг, the executor's warrant name replaces the
                        // chief accountant's when both flags are set.
                        if (signer.IsExecutorSign)
                        {
                            Guid signerID = signer.ExecutorSignId;
                            if (signer.Executor != null)
                            {
                                str = signer.Executor.ActiveWarrantName;
                            }
                        }
                    }
                }
                return str;
            }
        }


        private FIO ПодписантФИО
        {
            get
            {
                // The first signer check that passes chooses whose name is used: head, then
                // representative, then chief accountant. None of the name methods returns null, so
                // later checks run only when earlier ones fail. The result is cached, including
                // the empty name used when no check passes.
                if (_подписантФИО == null && подписантРуководитель())
                {
                    _подписантФИО = фиоРуководитель();
                }
                if (_подписантФИО == null && подписантПредставитель())
                {
                    _подписантФИО = фиоПредставитель();
                }
                if (_подписантФИО == null && подписантГлБух())
                {
                    _подписантФИО = фиоГлБух();
                }
                if (_подписантФИО == null)
                {
                    _подписантФИО = FIO.createEmpty();
                }
                return (FIO)_подписантФИО;
            }
        }

        /// <summary>
        ///  фамилия, имя и отчество руководителя
        /// </summary>
        /// <returns></returns>
        public FIO фиоРуководитель()
        {
			// The head's name is returned whenever a head is recorded, even if the head did not
			// sign. Fixed placeholder names are used only when there is no head and imitation is
			// on.
			if (signer != null && signer.Head != null)
            {
                return new FIO(signer.Head.PrivatePerson);
            }
			if (expParams.ImitateSignaturesIfAbsent)
			{
				return new FIO("рукФамилия", "рукИмя", "рукОтчество");
			}
            return FIO.createEmpty();
        }

        /// <summary>
        /// Фамилия, имя и отчество главного бухгалтера
        /// </summary>
        /// <returns></returns>
        public FIO фиоГлБух()
        {
			// Same rule as the head's name, using the chief accountant and its own placeholder
			// names.
			if (signer != null && signer.ChiefAcc != null)
            {
                return new FIO(signer.ChiefAcc.PrivatePerson);
            }
			if (expParams.ImitateSignaturesIfAbsent)
			{
				return new FIO("бухФамилия", "бухИмя", "бухОтчество");
			}
            return FIO.createEmpty();
        }

        /// <summary>
        /// Фамилия, имя и отчество представителя
        /// </summary>
        /// <returns></returns>
        public FIO фиоПредставитель()
        {
			// Same rule again, using the representative's private person and its own placeholder
			// names.
			if (signer != null && signer.Envoy != null)
            {
                return new FIO(signer.Envoy.PrivatePerson);
            }
			if (expParams.ImitateSignaturesIfAbsent)
			{
				return new FIO("предстФамилия", "предстИмя", "предстОтчество");
			}
            return FIO.createEmpty();
        }

        /// <summary>
        /// Фамилия подписанта
        /// </summary>
        public String ПодписантФамилия
        {
            get
            {
                // The surname, first name and patronymic properties all read the one cached
                // ПодписантФИО, so they always describe the same person.
                return ПодписантФИО.F;
            }
        }
        /// <summary>
        /// Имя подписанта
        /// </summary>
        public String ПодписантИмя
        {
            get
            {
                return ПодписантФИО.I;
            }
        }

        /// <summary>
        /// Отчество подписанта
        /// </summary>
        public String ПодписантОтчество
        {
            get
            {
                return ПодписантФИО.O;
            }
        }
        #endregion Подписант

        #region Сведения о налогоплательщике

        /// <summary>
        /// Налогоплательщик является физическим лицом.
        /// </summary>
        /// <returns></returns>
        public Boolean этоФизлицо()
        {
            // Compares the sender's taxpayer type with the Individual enum value through Equals.
            return (TaxPayerTypeEnum.Individual).Equals(slot.Stream.Sender.TaxpayerType);
        }

        /// <summary>
        /// Фамилия
        /// </summary>
        public String отправительФамимлия
        {
            get
            {
                return slot.Stream.Sender.Surname;
            }
        }
        /// <summary>
        /// Имя
        /// </summary>
        public String отправительИмя
        {
            get
            {
                return slot.Stream.Sender.Name;
            }
        }

        /// <summary>
        /// Отчество
        /// </summary>
        public String отправительОтчество
        {
            get
            {
                return slot.Stream.Sender.Patronymic;
            }
        }

        /// <summary>
        /// Дата рождения
        /// </summary>
        public String флОтправительДатаРожд
        {
            get
            {
                return dtqToStr(slot.Stream.Sender.BirthDate);
            }
        }


        /// <summary>
        /// Место рождения
        /// </summary>
        public String флОтправительМестоРожд
        {
            get
            {
                return slot.Stream.Sender.BirthPlace;
            }
        }


        /// <summary>
        /// Гражданство (подданство)
        /// </summary>
        public String флОтправительГражд
        {
            get
            {
                return slot.Stream.Sender.Citizenship.FillName;
            }
        }

        /// <summary>
        /// Код страны гражданства (ОКСМ)
        /// </summary>
        public String флОтправительОКСМ
        {
            get
            {
                return slot.Stream.Sender.Citizenship.NumberCode;
            }
        }


        /// <summary>
        /// Статус налогоплательщика
        /// </summary>
        public String флОтправительСтатусНП
        {
            get
            {
                // Always "1"; the status is not read from the document.
                return "1";
            }
        }

        /// <summary>
        /// Адрес места жительства налогоплательщика в Российской Федерации
        /// </summary>
        protected AddressInfo TaxPayerPostAddress
        {
            get
            {
                if (_postAdderss == null)
                {
                    // The address is fetched once through the data portal, using a criteria object
                    // built from the sender's taxpayer ID. All address properties below share this
                    // cached result.
                    _postAdderss = Csla.DataPortal.Fetch<AddressInfo>(new TaxPayerPostAddressInfoCiteria(this.slot.Stream.Sender.TaxpayerID));
                }
                return _postAdderss;
            }
        }
        public String налогоплательщикИндекс
        {
            get
            {

                return TaxPayerPostAddress.ZipCode;
            }
        }
        public String налогоплательщикКодРегион
        {
            get
            {
                // An empty string when the address has no region, otherwise the region ID
                // formatted as a number.
                return TaxPayerPostAddress.RegionId != null ? TaxPayerPostAddress.RegionId.Value.ToString() : "";
            }
        }
        /// <summary>
        /// Район.
        /// </summary>
        public String налогоплательщикРайон
        {
            get
            {
                return TaxPayerPostAddress.Area;
            }
        }
        /// <summary>
        ///  Город.
        /// </summary>
        public String налогоплательщикГород
        {
            get
            {
                return TaxPayerPostAddress.City;
            }
        }
        /// <summary>
        /// Населенный пункт(село, поселок и т. д.).
        /// </summary>
        public String налогоплательщикНаселпункт
        {
            get
            {
                return TaxPayerPostAddress.Locality;
            }
        }
        /// <summary>
        /// Улица (проспект, переулок и т. д.).
        /// </summary>
        public String налогоплательщикУлица
        {
            get
            {
                return TaxPayerPostAddress.Street;
            }
        }
        /// <summary>
        /// Номер дома (владения).
        /// </summary>
        public String налогоплательщикДом
        {
            get
            {
                return TaxPayerPostAddress.Building;
            }
        }
        /// <summary>
        /// Номер корпуса (строения).
        /// </summary>
        public String налогоплательщикКорпус
        {
            get
            {
                return TaxPayerPostAddress.Block;
            }
        }
        /// <summary>
        /// Номер квартиры.
        /// </summary>
        public String налогоплательщикКварт
        {
            get
            {
                return TaxPayerPostAddress.Apartment;
            }
        }
        #endregion


        #region Сведения о банке
        private BankTaxPayerInfo bankNfo
        {
            get
            {
                if (_bnkNfo == null)
                {
                    // The bank details are fetched once by the sender's legal-person ID. The null
                    // checks in the properties below cover a fetch that returns nothing; in that
                    // case the fetch is repeated on the next read because the cache stays null.
                    _bnkNfo = Csla.DataPortal.Fetch<BankTaxPayerInfo>(slot.Stream.Sender.LegalPersonID);
                }
                return _bnkNfo;
            }
        }

        /// <summary>
        /// Банковский идентификационный код
        /// </summary>
        public String банкБИК
        {
            get
            {
                return bankNfo != null ? bankNfo.Bik : ""; 
            }
        }

        public String банкРегНом
        {
            get
            {
                // Reads the registration number through LegalPerson of the fetched bank details;
                // an empty string when no bank details were found.
                return bankNfo != null ? bankNfo.LegalPerson.BookRegNumber : "";
            }
        }


        #endregion


        /// <summary>
        /// Surname, first name and patronymic kept as plain strings so they can be exported as
        /// three separate fields.
        /// </summary>
        public struct FIO
        {
            public String F;//фамилия
            public String I;//имя
            public String O;//отчество

            public FIO(String f, String i, String o)
            {
                this.F = f;
                this.I = i;
                this.O = o;
            }

            /// <summary>
            /// A null person gives three empty strings instead of nulls, because the chained
            /// constructor runs first.
            /// </summary>
            public FIO(PrivatePersonInfo pp)
                : this(string.Empty, string.Empty, string.Empty)
            {
                if (pp != null)
                {
                    this.F = pp.LastName;
                    this.I = pp.FirstName;
                    this.O = pp.PatrName;
                }
            }

            public static FIO createEmpty()
            {
                return new FIO(string.Empty, string.Empty, string.Empty);
            }
        }

    }
}
