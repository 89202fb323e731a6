namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// Контекст базы данных
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
        static B2SqlDbContext()
        {
            Database.SetInitializer<B2SqlDbContext>(null);
        }
    
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="B2SqlDbContext"/>.
        /// </summary>
        public B2SqlDbContext()
            : base("Name=B2SqlDbContext")
        {
            InitializePartial();
        }
    
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="B2SqlDbContext"/>.
        /// </summary>
        /// <param name="connectionString">Строка соединения <see cref="string"/>.</param>
        public B2SqlDbContext(string connectionString) : base(connectionString)
        {
            InitializePartial();
        }
    
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="B2SqlDbContext"/>.
        /// </summary>
        /// <param name="connectionString">Строка соединения <see cref="string"/>.</param>
        /// <param name="model">Модель <see cref="DbCompiledModel"/>.</param>
        public B2SqlDbContext(string connectionString, DbCompiledModel model) : base(connectionString, model)
        {
            InitializePartial();
        }
    
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="B2SqlDbContext"/>.
        /// </summary>
        /// <param name="existingConnection">Подключение <see cref="System.Data.Common.DbConnection"/>.</param>
        /// <param name="contextOwnsConnection">Контекст владеет подключением.</param>
        public B2SqlDbContext(System.Data.Common.DbConnection existingConnection, bool contextOwnsConnection) : base(existingConnection, contextOwnsConnection)
        {
            InitializePartial();
        }
    
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="B2SqlDbContext"/>.
        /// </summary>
        /// <param name="existingConnection">Подключение <see cref="System.Data.Common.DbConnection"/>.</param>
        /// <param name="model">Модель <see cref="DbCompiledModel"/>.</param>
        /// <param name="contextOwnsConnection">Контекст владеет подключением.</param>
        public B2SqlDbContext(System.Data.Common.DbConnection existingConnection, DbCompiledModel model, bool contextOwnsConnection) : base(existingConnection, model, contextOwnsConnection)
        {
            InitializePartial();
        }

        /// <summary>
        /// Активные клиенты объекта
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NActiveClient}"/>.</value>
        public DbSet<B2NActiveClient> B2NActiveClient { get; set; }
        /// <summary>
        /// Адреса
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NAddress}"/>.</value>
        public DbSet<B2NAddress> B2NAddress { get; set; }
        /// <summary>
        /// Банки НРД
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NBank}"/>.</value>
        public DbSet<B2NBank> B2NBank { get; set; }
        /// <summary>
        /// Ячейки больших данных
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NBigDataCell}"/>.</value>
        public DbSet<B2NBigDataCell> B2NBigDataCell { get; set; }
        /// <summary>
        /// Партии больших данных
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NBigDataPart}"/>.</value>
        public DbSet<B2NBigDataPart> B2NBigDataPart { get; set; }
        /// <summary>
        /// Строки больших данных
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NBigDataRow}"/>.</value>
        public DbSet<B2NBigDataRow> B2NBigDataRow { get; set; }
        /// <summary>
        /// Филиалы и ОПС
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NBranchOffice}"/>.</value>
        public DbSet<B2NBranchOffice> B2NBranchOffice { get; set; }
        /// <summary>
        /// Бюджетные организации
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NBudgetOrg}"/>.</value>
        public DbSet<B2NBudgetOrg> B2NBudgetOrg { get; set; }
        /// <summary>
        /// Сертификаты
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NCertificate}"/>.</value>
        public DbSet<B2NCertificate> B2NCertificate { get; set; }
        /// <summary>
        /// Замечание
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NCertificateGroup}"/>.</value>
        public DbSet<B2NCertificateGroup> B2NCertificateGroup { get; set; }
        /// <summary>
        /// Типы сертификатов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NCertificateType}"/>.</value>
        public DbSet<B2NCertificateType> B2NCertificateType { get; set; }
        /// <summary>
        /// Листы форм ЦСРНП
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NCrsSheet}"/>.</value>
        public DbSet<B2NCrsSheet> B2NCrsSheet { get; set; }
        /// <summary>
        /// Ячейки форм ЦСРНП
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NCrsSheetCell}"/>.</value>
        public DbSet<B2NCrsSheetCell> B2NCrsSheetCell { get; set; }
        /// <summary>
        /// Экземпляры вложений
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDictAttachmentSet}"/>.</value>
        public DbSet<B2NDictAttachmentSet> B2NDictAttachmentSet { get; set; }
        /// <summary>
        /// Типы вложений
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDictAttachmentType}"/>.</value>
        public DbSet<B2NDictAttachmentType> B2NDictAttachmentType { get; set; }
        /// <summary>
        /// Документы в режиме коллаборации
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDocCollab}"/>.</value>
        public DbSet<B2NDocCollab> B2NDocCollab { get; set; }
        /// <summary>
        /// Формы документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDocForm}"/>.</value>
        public DbSet<B2NDocForm> B2NDocForm { get; set; }
        /// <summary>
        /// Профили форм документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDocFormProfile}"/>.</value>
        public DbSet<B2NDocFormProfile> B2NDocFormProfile { get; set; }
        /// <summary>
        /// Состояния рассылки форм документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDocFormReceiver}"/>.</value>
        public DbSet<B2NDocFormReceiver> B2NDocFormReceiver { get; set; }
        /// <summary>
        /// Параметры фоновой печати форм документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDocKeyValue}"/>.</value>
        public DbSet<B2NDocKeyValue> B2NDocKeyValue { get; set; }
        /// <summary>
        /// Типы документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDocType}"/>.</value>
        public DbSet<B2NDocType> B2NDocType { get; set; }
        /// <summary>
        /// Документы
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDocument}"/>.</value>
        public DbSet<B2NDocument> B2NDocument { get; set; }
        /// <summary>
        /// Блокировки документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDocumentLock}"/>.</value>
        public DbSet<B2NDocumentLock> B2NDocumentLock { get; set; }
        /// <summary>
        /// Строки динамической части отчета
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDynamicRow}"/>.</value>
        public DbSet<B2NDynamicRow> B2NDynamicRow { get; set; }
        /// <summary>
        /// Листы с динамическими строками отчета
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NDynamicSheet}"/>.</value>
        public DbSet<B2NDynamicSheet> B2NDynamicSheet { get; set; }
        /// <summary>
        /// Сотрудники
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NEmployee}"/>.</value>
        public DbSet<B2NEmployee> B2NEmployee { get; set; }
        /// <summary>
        /// Должности сотрудников
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NEmployeePosition}"/>.</value>
        public DbSet<B2NEmployeePosition> B2NEmployeePosition { get; set; }
        /// <summary>
        /// Представители для сдачи документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NEnvoy}"/>.</value>
        public DbSet<B2NEnvoy> B2NEnvoy { get; set; }
        /// <summary>
        /// Журнал событий
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NEventLog}"/>.</value>
        public DbSet<B2NEventLog> B2NEventLog { get; set; }
        /// <summary>
        /// Атрибуты
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NExternalAttribute}"/>.</value>
        public DbSet<B2NExternalAttribute> B2NExternalAttribute { get; set; }
        /// <summary>
        /// Ячейки документов выгрузки
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NExternalLoadCell}"/>.</value>
        public DbSet<B2NExternalLoadCell> B2NExternalLoadCell { get; set; }
        /// <summary>
        /// Документы импорта
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NExternalLoadDoc}"/>.</value>
        public DbSet<B2NExternalLoadDoc> B2NExternalLoadDoc { get; set; }
        /// <summary>
        /// Шаблоны документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NExternalTemplate}"/>.</value>
        public DbSet<B2NExternalTemplate> B2NExternalTemplate { get; set; }
        /// <summary>
        /// Ячейки документов выгрузки
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NExternalUnloadCell}"/>.</value>
        public DbSet<B2NExternalUnloadCell> B2NExternalUnloadCell { get; set; }
        /// <summary>
        /// Документы экспорта
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NExternalUnloadDoc}"/>.</value>
        public DbSet<B2NExternalUnloadDoc> B2NExternalUnloadDoc { get; set; }
        /// <summary>
        /// Избранное для листов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NFavorite}"/>.</value>
        public DbSet<B2NFavorite> B2NFavorite { get; set; }
        /// <summary>
        /// Хранилище файлов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NFile}"/>.</value>
        public DbSet<B2NFile> B2NFile { get; set; }
        /// <summary>
        /// Типы файлов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NFileType}"/>.</value>
        public DbSet<B2NFileType> B2NFileType { get; set; }
        /// <summary>
        /// Представители иностранных организаций в России
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NForeignOrgRep}"/>.</value>
        public DbSet<B2NForeignOrgRep> B2NForeignOrgRep { get; set; }
        /// <summary>
        /// Данные по циклам АИС ФСС
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NFssDocCircles}"/>.</value>
        public DbSet<B2NFssDocCircles> B2NFssDocCircles { get; set; }
        /// <summary>
        /// Адреса ЦСРНП
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIcrsAddress}"/>.</value>
        public DbSet<B2NIcrsAddress> B2NIcrsAddress { get; set; }
        /// <summary>
        /// Гражданства ЦСРНП
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIcrsCitizenship}"/>.</value>
        public DbSet<B2NIcrsCitizenship> B2NIcrsCitizenship { get; set; }
        /// <summary>
        /// Лица, контролирующие физические лица - нерезиденты
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIcrsControlPerson}"/>.</value>
        public DbSet<B2NIcrsControlPerson> B2NIcrsControlPerson { get; set; }
        /// <summary>
        /// ЦСРНП ДУЛ
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIcrsDul}"/>.</value>
        public DbSet<B2NIcrsDul> B2NIcrsDul { get; set; }
        /// <summary>
        /// ИП и юр. лица ЦСРНП
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIcrsLegalPerson}"/>.</value>
        public DbSet<B2NIcrsLegalPerson> B2NIcrsLegalPerson { get; set; }
        /// <summary>
        /// Физические лица ЦСРНП
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIcrsPrivatePerson}"/>.</value>
        public DbSet<B2NIcrsPrivatePerson> B2NIcrsPrivatePerson { get; set; }
        /// <summary>
        /// Связи в незарегистрированной транзакции
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIcrsThirdparty}"/>.</value>
        public DbSet<B2NIcrsThirdparty> B2NIcrsThirdparty { get; set; }
        /// <summary>
        /// Гражданства ФАТКА
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIfatcaCitizenship}"/>.</value>
        public DbSet<B2NIfatcaCitizenship> B2NIfatcaCitizenship { get; set; }
        /// <summary>
        /// Страны ФАТКА
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIfatcaCountry}"/>.</value>
        public DbSet<B2NIfatcaCountry> B2NIfatcaCountry { get; set; }
        /// <summary>
        /// Владельцы документов ФАТКА
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIfatcaOwner}"/>.</value>
        public DbSet<B2NIfatcaOwner> B2NIfatcaOwner { get; set; }
        /// <summary>
        /// Субъекты ФАТКА
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIfatcaSubject}"/>.</value>
        public DbSet<B2NIfatcaSubject> B2NIfatcaSubject { get; set; }
        /// <summary>
        /// ИНН/TIN ФАТКА
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NIfatcaTin}"/>.</value>
        public DbSet<B2NIfatcaTin> B2NIfatcaTin { get; set; }
        /// <summary>
        /// Связи типов документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NImportLinkB2W}"/>.</value>
        public DbSet<B2NImportLinkB2W> B2NImportLinkB2W { get; set; }
        /// <summary>
        /// Страховые организации
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NInsurance}"/>.</value>
        public DbSet<B2NInsurance> B2NInsurance { get; set; }
        /// <summary>
        /// Контролирующие сервер счета
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NKeAccount}"/>.</value>
        public DbSet<B2NKeAccount> B2NKeAccount { get; set; }
        /// <summary>
        /// Сертификаты контролируемых серверов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NKeCertificates}"/>.</value>
        public DbSet<B2NKeCertificates> B2NKeCertificates { get; set; }
        /// <summary>
        /// Контролируемые организации
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NKeOrganization}"/>.</value>
        public DbSet<B2NKeOrganization> B2NKeOrganization { get; set; }
        /// <summary>
        /// Сокращения КЛАДР
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NKladrAbbrevs}"/>.</value>
        public DbSet<B2NKladrAbbrevs> B2NKladrAbbrevs { get; set; }
        /// <summary>
        /// Объекты КЛАДР
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NKladrObjects}"/>.</value>
        public DbSet<B2NKladrObjects> B2NKladrObjects { get; set; }
        /// <summary>
        /// Юридические лица
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NLegalPerson}"/>.</value>
        public DbSet<B2NLegalPerson> B2NLegalPerson { get; set; }
        /// <summary>
        /// Бланки документов ф/образца
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NLicenses}"/>.</value>
        public DbSet<B2NLicenses> B2NLicenses { get; set; }
        /// <summary>
        /// КБК
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiCbc}"/>.</value>
        public DbSet<B2NNsiCbc> B2NNsiCbc { get; set; }
        /// <summary>
        /// Действующие КБК
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiCbcHistory}"/>.</value>
        public DbSet<B2NNsiCbcHistory> B2NNsiCbcHistory { get; set; }
        /// <summary>
        /// Страны мира
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiCountry}"/>.</value>
        public DbSet<B2NNsiCountry> B2NNsiCountry { get; set; }
        /// <summary>
        /// Валюты
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiCurrency}"/>.</value>
        public DbSet<B2NNsiCurrency> B2NNsiCurrency { get; set; }
        /// <summary>
        /// Параметры стран и валют ФАТКА
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiFatcaCountryCurrency}"/>.</value>
        public DbSet<B2NNsiFatcaCountryCurrency> B2NNsiFatcaCountryCurrency { get; set; }
        /// <summary>
        /// Организации ФАТКА
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiFatcaFfi}"/>.</value>
        public DbSet<B2NNsiFatcaFfi> B2NNsiFatcaFfi { get; set; }
        /// <summary>
        /// ОКАТО
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiOkato}"/>.</value>
        public DbSet<B2NNsiOkato> B2NNsiOkato { get; set; }
        /// <summary>
        /// ОКЕИ
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiOkei}"/>.</value>
        public DbSet<B2NNsiOkei> B2NNsiOkei { get; set; }
        /// <summary>
        /// ОКФС
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiOkfs}"/>.</value>
        public DbSet<B2NNsiOkfs> B2NNsiOkfs { get; set; }
        /// <summary>
        /// ОКОПФ
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiOkopf}"/>.</value>
        public DbSet<B2NNsiOkopf> B2NNsiOkopf { get; set; }
        /// <summary>
        /// ОКП
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiOkp}"/>.</value>
        public DbSet<B2NNsiOkp> B2NNsiOkp { get; set; }
        /// <summary>
        /// ОКПД2
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiOkpd2}"/>.</value>
        public DbSet<B2NNsiOkpd2> B2NNsiOkpd2 { get; set; }
        /// <summary>
        /// ОКВЭД
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiOkved}"/>.</value>
        public DbSet<B2NNsiOkved> B2NNsiOkved { get; set; }
        /// <summary>
        /// Регионы России
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiRegion}"/>.</value>
        public DbSet<B2NNsiRegion> B2NNsiRegion { get; set; }
        /// <summary>
        /// ТН ВЭД
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NNsiTnved}"/>.</value>
        public DbSet<B2NNsiTnved> B2NNsiTnved { get; set; }
        /// <summary>
        /// Объекты доступа к блокам
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPermBlock}"/>.</value>
        public DbSet<B2NPermBlock> B2NPermBlock { get; set; }
        /// <summary>
        /// Привязки пользователей/ролей к организациям/филиалам системы
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPermConnect}"/>.</value>
        public DbSet<B2NPermConnect> B2NPermConnect { get; set; }
        /// <summary>
        /// Привязки типов документов и листов документов к блокам
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPermDocType}"/>.</value>
        public DbSet<B2NPermDocType> B2NPermDocType { get; set; }
        /// <summary>
        /// (UNUSED) Блоки, входящие в мультиблок
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPermMultiBlock}"/>.</value>
        public DbSet<B2NPermMultiBlock> B2NPermMultiBlock { get; set; }
        /// <summary>
        /// Объекты доступа
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPermObject}"/>.</value>
        public DbSet<B2NPermObject> B2NPermObject { get; set; }
        /// <summary>
        /// Адреса ПФР
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPfrAddress}"/>.</value>
        public DbSet<B2NPfrAddress> B2NPfrAddress { get; set; }
        /// <summary>
        /// Ячейки ПФР
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPfrCell}"/>.</value>
        public DbSet<B2NPfrCell> B2NPfrCell { get; set; }
        /// <summary>
        /// Сведения для завершения формы ПФР
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPfrEndFormOptions}"/>.</value>
        public DbSet<B2NPfrEndFormOptions> B2NPfrEndFormOptions { get; set; }
        /// <summary>
        /// Список ошибок контроля
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPfrError}"/>.</value>
        public DbSet<B2NPfrError> B2NPfrError { get; set; }
        /// <summary>
        /// Персоны ПФР
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPfrPersons}"/>.</value>
        public DbSet<B2NPfrPersons> B2NPfrPersons { get; set; }
        /// <summary>
        /// ПФР
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPfrSubdoc}"/>.</value>
        public DbSet<B2NPfrSubdoc> B2NPfrSubdoc { get; set; }
        /// <summary>
        /// Тома ПФР
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPfrVolume}"/>.</value>
        public DbSet<B2NPfrVolume> B2NPfrVolume { get; set; }
        /// <summary>
        /// Физические лица
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NPrivatePerson}"/>.</value>
        public DbSet<B2NPrivatePerson> B2NPrivatePerson { get; set; }
        /// <summary>
        /// Уровни отчетности
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NReportLevel}"/>.</value>
        public DbSet<B2NReportLevel> B2NReportLevel { get; set; }
        /// <summary>
        /// Отчетные периоды
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NReportPeriod}"/>.</value>
        public DbSet<B2NReportPeriod> B2NReportPeriod { get; set; }
        /// <summary>
        /// Детали профиля отчетности
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NReportProfDetails}"/>.</value>
        public DbSet<B2NReportProfDetails> B2NReportProfDetails { get; set; }
        /// <summary>
        /// Профили отчетности
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NReportProfile}"/>.</value>
        public DbSet<B2NReportProfile> B2NReportProfile { get; set; }
        /// <summary>
        /// Потоки отчетности
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NReportStream}"/>.</value>
        public DbSet<B2NReportStream> B2NReportStream { get; set; }
        /// <summary>
        /// Лицензии потока отчетности
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NReportStreamLicense}"/>.</value>
        public DbSet<B2NReportStreamLicense> B2NReportStreamLicense { get; set; }
        /// <summary>
        /// Виды деятельности
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NReportStreamOfrlictype}"/>.</value>
        public DbSet<B2NReportStreamOfrlictype> B2NReportStreamOfrlictype { get; set; }
        /// <summary>
        /// Типы потоков отчетности
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NReportStreamType}"/>.</value>
        public DbSet<B2NReportStreamType> B2NReportStreamType { get; set; }
        /// <summary>
        /// Роли
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NRole}"/>.</value>
        public DbSet<B2NRole> B2NRole { get; set; }
        /// <summary>
        /// Общая часть адреса электронной почты плательщика
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NSelfEmployed}"/>.</value>
        public DbSet<B2NSelfEmployed> B2NSelfEmployed { get; set; }
        /// <summary>
        /// Системные настройки
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NSettings}"/>.</value>
        public DbSet<B2NSettings> B2NSettings { get; set; }
        /// <summary>
        /// Объекты СЛОБ
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NSlobObject}"/>.</value>
        public DbSet<B2NSlobObject> B2NSlobObject { get; set; }
        /// <summary>
        /// Территориальные органы государственных организаций
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NStateAgency}"/>.</value>
        public DbSet<B2NStateAgency> B2NStateAgency { get; set; }
        /// <summary>
        /// Организационные структуры территориальных органов государственных организаций
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NStateAgencyOffice}"/>.</value>
        public DbSet<B2NStateAgencyOffice> B2NStateAgencyOffice { get; set; }
        /// <summary>
        /// Свойства документов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NStateDc}"/>.</value>
        public DbSet<B2NStateDc> B2NStateDc { get; set; }
        /// <summary>
        /// Таблица субъектов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NSubject}"/>.</value>
        public DbSet<B2NSubject> B2NSubject { get; set; }
        /// <summary>
        /// Налогоплательщики
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NTaxPayer}"/>.</value>
        public DbSet<B2NTaxPayer> B2NTaxPayer { get; set; }
        /// <summary>
        /// Справочник частей текста (ФИО директора и главного бухгалтера, и т.д.)
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NTextParts}"/>.</value>
        public DbSet<B2NTextParts> B2NTextParts { get; set; }
        /// <summary>
        /// Таблица пользователей
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NUser}"/>.</value>
        public DbSet<B2NUser> B2NUser { get; set; }
        /// <summary>
        /// Роли пользователей
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NUserRole}"/>.</value>
        public DbSet<B2NUserRole> B2NUserRole { get; set; }
        /// <summary>
        /// Таблица значений
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NValues}"/>.</value>
        public DbSet<B2NValues> B2NValues { get; set; }
        /// <summary>
        /// Слоты отчетности филиалов
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVBranchReportSlot}"/>.</value>
        public DbSet<B2NVBranchReportSlot> B2NVBranchReportSlot { get; set; }
        /// <summary>
        /// Формы документов с профилями
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVDocForm}"/>.</value>
        public DbSet<B2NVDocForm> B2NVDocForm { get; set; }
        /// <summary>
        /// Версии отчетности
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVersion}"/>.</value>
        public DbSet<B2NVersion> B2NVersion { get; set; }
        /// <summary>
        /// Типы СКЗИ и классы криптографии
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVlic}"/>.</value>
        public DbSet<B2NVlic> B2NVlic { get; set; }
        /// <summary>
        /// Периоды для навигатора
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVNavPeriod}"/>.</value>
        public DbSet<B2NVNavPeriod> B2NVNavPeriod { get; set; }
        /// <summary>
        /// Представление слотов отчетности для навигатора
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVNavReportSlot}"/>.</value>
        public DbSet<B2NVNavReportSlot> B2NVNavReportSlot { get; set; }
        /// <summary>
        /// Подтверждения сдачи отчетности экстерриториально
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVNavReportSlotOk}"/>.</value>
        public DbSet<B2NVNavReportSlotOk> B2NVNavReportSlotOk { get; set; }
        /// <summary>
        /// Фактическое состояние (документ в слоте) для навигатора
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVNavSlotDoc}"/>.</value>
        public DbSet<B2NVNavSlotDoc> B2NVNavSlotDoc { get; set; }
        /// <summary>
        /// Фактическое состояние (нет документа в слоте) для навигатора
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVNavSlotNodoc}"/>.</value>
        public DbSet<B2NVNavSlotNodoc> B2NVNavSlotNodoc { get; set; }
        /// <summary>
        /// Слоты отчетности ИРР и ОСБ
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVReportSlot}"/>.</value>
        public DbSet<B2NVReportSlot> B2NVReportSlot { get; set; }
        /// <summary>
        /// Адреса хранения деклараций ИРР и ОСБ
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NVStreamSenderReceiver}"/>.</value>
        public DbSet<B2NVStreamSenderReceiver> B2NVStreamSenderReceiver { get; set; }
        /// <summary>
        /// Таблица ордеров
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NWarrant}"/>.</value>
        public DbSet<B2NWarrant> B2NWarrant { get; set; }
        /// <summary>
        /// Рабочие документы
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NWorkflowDocument}"/>.</value>
        public DbSet<B2NWorkflowDocument> B2NWorkflowDocument { get; set; }
        /// <summary>
        /// Типы полномочий(НОВЫЕ)
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NWrntPower}"/>.</value>
        public DbSet<B2NWrntPower> B2NWrntPower { get; set; }
        /// <summary>
        /// Места действия типов полномочий (НОВЫЕ)
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NWrntPowerPlace}"/>.</value>
        public DbSet<B2NWrntPowerPlace> B2NWrntPowerPlace { get; set; }
        /// <summary>
        /// Типы полномочий
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NWrntPowerType}"/>.</value>
        public DbSet<B2NWrntPowerType> B2NWrntPowerType { get; set; }
        /// <summary>
        /// Субъекты, заявленные в документе ордера
        /// </summary>
        /// <value>Объект класса <see cref="DbSet{B2NWrntSubject}"/>.</value>
        public DbSet<B2NWrntSubject> B2NWrntSubject { get; set; }
        /// <summary>
        /// Локальный метод для объединения повторяющихся кодов производится в частичном классе DBContext/>.
        /// </summary>
        partial void InitializePartial ();

        /// <summary>
        /// Освобождает ресурсы неуправляемого и управляемого объектов (при необходимости).
        /// </summary>
        /// <param name="disposing">Задает значение, определяющее, освобождаются ли управляемые ресурсы.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Проверяет, является ли параметр <see cref="System.Data.SqlClient.SqlParameter"/> пустым.
        /// </summary>
        /// <param name="param">Параметр <see cref="System.Data.SqlClient.SqlParameter"/> для проверки.</param>
        /// <returns>Истина, если параметр <see cref="System.Data.SqlClient.SqlParameter"/> пустой.</returns>
        public bool IsSqlParameterNull(System.Data.SqlClient.SqlParameter param)
        {
            object sqlValue = param.SqlValue;
            var nullable = sqlValue as System.Data.SqlTypes.INullable;
            if (nullable != null)
                return nullable.IsNull;
            return (sqlValue == null || sqlValue == System.DBNull.Value);
        }
    }
}
