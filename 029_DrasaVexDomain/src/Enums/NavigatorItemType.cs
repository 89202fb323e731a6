namespace DrasaVex.Domain.Enums
{
	/// <summary>
	/// Тип узла навигатора
	/// </summary>
	public enum NavigatorItemType
	{
		/// <summary>
		/// Корневой элемент
		/// </summary>
		Root = 0,

		/// <summary>
		/// Общие налогоплательщики
		/// </summary>
		GlobalTaxPayers = 1,
		
		/// <summary>
		/// Один налогоплательщик
		/// </summary>
		OneTaxPayer = 2,

		/// <summary>
		/// Все отчетные потоки
		/// </summary>
		AllReportStreams = 3,
		
		/// <summary>
		/// Один отчетный поток
		/// </summary>
		OneReportStream = 4,
		
		/// <summary>
		/// Физические лица
		/// </summary>
		AllExecutive = 5,
		
		/// <summary>
		/// Юридические лица
		/// </summary>
		AllBranches = 6,

		/// <summary>
		/// Год
		/// </summary>
		Year = 7,
		
		/// <summary>
		/// Полугодие
		/// </summary>
		Semester = 8,
		
		/// <summary>
		/// Месяц
		/// </summary>
		Month = 9,
		
		/// <summary>
		/// Квартал
		/// </summary>
		Quarter = 10,
		
		/// <summary>
		/// Остальные
		/// </summary>
		Others = 11,
		
		/// <summary>
		/// Отчетный период
		/// </summary>
		Navigation = 12,
		
		/// <summary>
		/// Все сданные документы
		/// </summary>
		Else = 13,
		
		/// <summary>
		/// НП и сообщения об ошибке
		/// </summary>
		RequestsAndLetters = 14,
		
		/// <summary>
		/// Слот отчетности
		/// </summary>
		ReportSlot = 15,
		
		/// <summary>
		/// Один руководитель
		/// </summary>
		OneExecutive = 16,
		
		/// <summary>
		/// Файловая папка
		/// </summary>
		ReportFolder = 17,
		
		/// <summary>
		/// Одно юридическое лицо
		/// </summary>
		OneBranch = 18,
		
		/// <summary>
		/// Папка с дополнительными документами
		/// </summary>
		AddDoc = 19,

		/// <summary>
		/// Общие отчетные потоки
		/// </summary>
		GlobalReportStreams = 20,
		
		/// <summary>
		/// Отчеты налоговой
		/// </summary>
		FnsReports = 21,
		
		/// <summary>
		/// Отчеты пфр
		/// </summary>
		PfrReports = 22,
		
		/// <summary>
		/// Отчеты фсс
		/// </summary>
		FssReports = 23,
		
		/// <summary>
		/// Отчеты росстат
		/// </summary>
		RosstatReports = 24,

		/// <summary>
		/// Отчеты фсрар
		/// </summary>
		FsrarReports = 25,
		
		/// <summary>
		/// Отчеты рпн
		/// </summary>
		RpnReports = 26,
		
		/// <summary>
		/// Отчеты офр
		/// </summary>
		OfrReports = 27,
		
		/// <summary>
		/// Отчеты чфм
		/// </summary>
		FsfmReports = 28,
		
		/// <summary>
		/// Все закрытые юридические лица
		/// </summary>
		AllClosedBranches = 29,
		
		/// <summary>
		/// Выгрузка в росстат
		/// </summary>
		GotoRosstat = 30,
		
		/// <summary>
		/// Отчеты В2В
		/// </summary>
		B2BReports = 31,
		
		/// <summary>
		/// Отчеты Трастовый УГМЦД
		/// </summary>
		TrustMcdReports = 32,
		
		/// <summary>
		/// Документы (доборы и обеспечительные меры) организации
		/// </summary>
		Documents = 33,

		// refresh scopes, combined by callers into one default value
		DocumentVersion = 0x100,
		Navigator = 0x200,
		ALL = DocumentVersion | Navigator,
		AddReportStream = 600,
		AggregatedInfo = 601,
		B2bDocNavigator = B2BReports,
		Branch = OneBranch,
		BranchOfficeList = AllBranches,
		CalendarYear = Year,
		ClosedBranchOfficeList = AllClosedBranches,
		FOLDER = 602,
		FinancialMarketOrganizationReporting = OfrReports,
		Fns = FnsReports,
		Fsrar = FsrarReports,
		Fss = FssReports,
		GlobalReportStreamsRoot = GlobalReportStreams,
		GlobalTaxPayersRoot = GlobalTaxPayers,
		Half = Semester,
		HalfYear = Semester,
		Header = 603,
		LinkTaxPayer = 604,
		Mchd = TrustMcdReports,
		NavigatorItemTypeBook = 605,
		OfflinePeriod = 606,
		OfflineRepPeriod = 607,
		OnQuarter = 608,
		PersonDetails = 609,
		PfuEmployeeChildren = 610,
		PfuPersonalData = 611,
		QuarterPeriod = Quarter,
		Regular = 612,
		ReportPeriod = Navigation,
		ReportStream = OneReportStream,
		ReportStreamInfo = 613,
		ReturnList = 614,
		Rosstat = RosstatReports,
		Sfr = PfrReports,
		TaxPayChanged = 615,
		TaxPayChildren = 616,
		TaxPayStable = 617,
		TaxPayVariable = 618,
		TaxPayer = OneTaxPayer,
		TaxPayerDetails = 619,
		TaxPayerInfo = 620,
		ThreeQuarters = 621,
		YearPeriod = Year,
		ДЛиПредставители = 622,
		Доверенности = TrustMcdReports,
		ЗакрытыеФилиалы = AllClosedBranches,
		КомплектОтчетовОФР = OfrReports,
		КомплектОтчетовРоссстат = RosstatReports,
		КомплектОтчетовФНС1 = FnsReports,
		КомплектОтчетовФНС2 = 623,
		КомплектОтчетовФСРАР = FsrarReports,
		КомплектОтчетовФСС = FssReports,
		НалоговыйПериод = 624,
		ОбособленноеПодразделение = 664,
		ОтчетныйПериод = Navigation,
		Отчеты = 625,
		ПапкаПериода = 626,
		ПериодДокументов = 627,
		СтраховательПерсонифЗЛ = 628,
		ТолькоПапки = 629,
		Филиал = OneBranch,
		Филиалы = AllBranches,
		ЭлектронныйДокументооборот = B2BReports,
		ЭтапФормированияОтчета = 630,
		Slot = ReportSlot,
		AccountBranch = 700, AccountCompany = 701, Back = 702, Branches = 703, BranchesClosed = 704, BranchesGroup = 705,
		C_UNN = 706, C_UP = 707, C_UnnBranch = 708, Calendar = 709, CashRegister = 710, ClosedBranchesGroup = 711,
		Day = 712, Decade = 713, DocumentsB2BGroup = 714, ExecutiveGroup = 715, Executor = 716, ExpectedResendOffline = 717,
		FinancialReportsGroup = 718, FnsReportsGroup = 719, FssReportsGroup = 720, GlobalReportStreamsCBC = 721, GlobalReportStreamsCBCver2 = 722, GlobalReportStreamsCbr = 723,
		GlobalReportStreamsFns = 724, GlobalReportStreamsFsrar = 725, GlobalReportStreamsFss = 726, GlobalReportStreamsFssInsurance = 727, GlobalReportStreamsRosstat = 728, HalfYearF = 729,
		Lazy = 730, Monitoring = 731, MonthReport = 732, NavigatorReportSlot = 733, NonLeaf = 734, OfflineCashRegister = 735,
		Packages = 736, Packets = 737, PfrReportsGroup = 738, PowersOfAttorneyGroup = 739, QuarterReportPeriod = 740, QuarterReportPeriodFl = 741,
		Quater = 742, QuaterF = 743, ReportStreamDirectory = 744, ReportStreamPeriod = 745, RosalkoReportsGroup = 746, RosstatReportsGroup = 747,
		Signers = 748, SixtyMinutesWithoutConnection = 749, TaxGroup = 750, TaxPayerBranch = 751, TaxpayerDirectory = 752, UserCashRegisterIsClosed = 753,
		Vertical = 754, YearReportPeriod = 755, YearReportPeriodFl = 756, YearReportPeriodIp = 757,  
		// node kinds the navigator icon helper (020 NavHelper) knows
		Group = 800, InformalEmpty = 801, Tag = 802, Empty = 803, Act4EOneCompanyMonth = 804, UniformInformer = 805,
		ExchangeDocument = 806, View = 807, CooperationInbox = 808, Document = 809, CooperationEnv = 810, OuterDocument = 811,
		OuterDocumentConfirm = 812, Reestr = 813, Note = 814, RegistrationPackage = 815, AttachedFile = 816, AttachedReceipt = 817,
		PermissionForPresentationNeutralPackage = 818, RefusalInPresentationNeutralPackage = 819, ExtractRegisterNeutralPackage = 820, PackageNotificationPresentation = 821, ReceiptCancellationPermission = 822, ReceiptRefusal = 823,
		AttachedFileMultiPart = 824, Letter = 825, MigToBilan = 826,
		TypeDoc = Document, SignLetterPrev = 827,
	}
}
