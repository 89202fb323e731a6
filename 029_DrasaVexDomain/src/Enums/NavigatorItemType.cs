/*
 * Node kinds for a navigator tree. Members 0 to 33 are the core kinds. The rest are either new
 * explicit codes (256, 512, and blocks in the 600s, 700s, 800s and 1001 to 1161) or aliases that
 * reuse an existing value, sometimes through a chain of other aliases or by referring forward.
 * Every name resolves to a number at compile time, so at run time aliases cannot be told apart.
 * Comparisons and switch labels see only the number, and Enum.ToString may return any name for it.
 * The compiler accepts duplicate values silently, so a new explicit code must be checked against
 * the numbers already in use.
 */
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
		/// <summary>
		/// DocumentVersion (0x100 = 256) and Navigator (0x200 = 512) are single bits above every
		/// core kind 0 to 33, so the two can be ORed together without touching each other.
		/// </summary>
		Navigator = 0x200,
		/// <summary>
		/// 0x100 | 0x200 gives 0x300, which is 768, and no other member uses that number. The type
		/// has no [Flags] attribute, so ToString prints "ALL" for 768 only because the value is
		/// named; an unnamed mix prints as a number. Many codes also contain these bits, for
		/// example AccountBranch 700 (0x2BC) has the 0x200 bit. A HasFlag test therefore means a
		/// scope only when the value is already known to be a scope.
		/// </summary>
		ALL = DocumentVersion | Navigator,
		/// <summary>
		/// Explicit codes in the 600 block are mixed with aliases of core kinds. A number taken
		/// from this range must not already be used.
		/// </summary>
		AddReportStream = 600,
		/// <summary>
		/// AllReportStreams (3) has many aliases in this enum. A switch can carry only one case
		/// label for all of them, because duplicate case values do not compile.
		/// </summary>
		AggregatedInfo = AllReportStreams,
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
		PersonDetails = AllExecutive,
		PfuEmployeeChildren = 610,
		PfuPersonalData = 611,
		QuarterPeriod = Quarter,
		Regular = 612,
		ReportPeriod = Navigation,
		ReportStream = OneReportStream,
		ReportStreamInfo = OneReportStream,
		ReturnList = 614,
		Rosstat = RosstatReports,
		Sfr = PfrReports,
		TaxPayChanged = 615,
		TaxPayChildren = 616,
		TaxPayStable = 617,
		TaxPayVariable = 618,
		TaxPayer = OneTaxPayer,
		TaxPayerDetails = OneTaxPayer,
		TaxPayerInfo = AllReportStreams,
		ThreeQuarters = 621,
		YearPeriod = Year,
		ДЛиПредставители = AllExecutive,
		Доверенности = TrustMcdReports,
		ЗакрытыеФилиалы = AllClosedBranches,
		КомплектОтчетовОФР = OfrReports,
		КомплектОтчетовРоссстат = RosstatReports,
		КомплектОтчетовФНС1 = FnsReports,
		КомплектОтчетовФНС2 = PfrReports,
		КомплектОтчетовФСРАР = FsrarReports,
		КомплектОтчетовФСС = FssReports,
		НалоговыйПериод = 624,
		ОбособленноеПодразделение = 664,
		ОтчетныйПериод = Navigation,
		Отчеты = AllReportStreams,
		/// <summary>
		/// This refers forward to ReportSlotFolder, declared further down as 1117. C# allows this
		/// as long as the aliases form no cycle; a cycle would fail to compile.
		/// </summary>
		ПапкаПериода = ReportSlotFolder,
		ПериодДокументов = 627,
		СтраховательПерсонифЗЛ = 628,
		ТолькоПапки = 629,
		Филиал = OneBranch,
		Филиалы = AllBranches,
		ЭлектронныйДокументооборот = B2BReports,
		ЭтапФормированияОтчета = 630,
		Slot = ReportSlot,
		AccountBranch = 700, AccountCompany = 701, Back = 702, Branches = AllBranches, BranchesClosed = AllClosedBranches, BranchesGroup = 705,
		C_UNN = 706, C_UP = 707, C_UnnBranch = 708, Calendar = 709, CashRegister = 710, ClosedBranchesGroup = 711,
		Day = 712, Decade = 713, DocumentsB2BGroup = B2BReports, ExecutiveGroup = 715, Executor = 716, ExpectedResendOffline = 717,
		FinancialReportsGroup = OfrReports, FnsReportsGroup = FnsReports, FssReportsGroup = FssReports, GlobalReportStreamsCBC = 721, GlobalReportStreamsCBCver2 = 722, GlobalReportStreamsCbr = 723,
		GlobalReportStreamsFns = 724, GlobalReportStreamsFsrar = 725, GlobalReportStreamsFss = 726, GlobalReportStreamsFssInsurance = 727, GlobalReportStreamsRosstat = 728, HalfYearF = 729,
		Lazy = 730, Monitoring = 731, MonthReport = 732, NavigatorReportSlot = 733, NonLeaf = 734, OfflineCashRegister = 735,
		Packages = AllReportStreams, Packets = 737, PfrReportsGroup = PfrReports, PowersOfAttorneyGroup = TrustMcdReports, QuarterReportPeriod = 740, QuarterReportPeriodFl = 741,
		Quater = 742, QuaterF = 743, ReportStreamDirectory = 744, ReportStreamPeriod = 745, RosalkoReportsGroup = FsrarReports, RosstatReportsGroup = RosstatReports,
		Signers = AllExecutive, SixtyMinutesWithoutConnection = 749, TaxGroup = 750, TaxPayerBranch = 751, TaxpayerDirectory = 752, UserCashRegisterIsClosed = 753,
		Vertical = 754, YearReportPeriod = 755, YearReportPeriodFl = 756, YearReportPeriodIp = 757,  
		// node kinds the navigator icon helper (020 NavHelper) knows
		Group = 800, InformalEmpty = 801, Tag = 802, Empty = 803, Act4EOneCompanyMonth = 804, UniformInformer = Quarter,
		/// <summary>
		/// ExchangeDocument reuses Month (9) and OuterDocument reuses Else (13). Nodes of these
		/// kinds are the same values as Month and Else nodes and cannot be distinguished from them.
		/// </summary>
		ExchangeDocument = Month, View = 807, CooperationInbox = 808, Document = 809, CooperationEnv = 810, OuterDocument = Else,
		OuterDocumentConfirm = 812, Reestr = 813, Note = 814, RegistrationPackage = 815, AttachedFile = 816, AttachedReceipt = 817,
		PermissionForPresentationNeutralPackage = 818, RefusalInPresentationNeutralPackage = 819, ExtractRegisterNeutralPackage = 820, PackageNotificationPresentation = 821, ReceiptCancellationPermission = 822, ReceiptRefusal = 823,
		AttachedFileMultiPart = 824, Letter = 825, MigToBilan = 826,
		// names the desktop client (020) uses
		Address = ReportPeriod,
		AllAttachCulture = 1001,
		AllAttachDocument = 1002,
		AllExecutiveBody = AllExecutive,
		AllFolders = 1003,
		AllReportForm = 1004,
		AllTaxpayers = GlobalTaxPayers,
		Always = 1005,
		Archive = 1006,
		AttachDocument = 1007,
		B2KereDocument = 1008,
		BackNavigation = 1009,
		BackNavigationFolder = 1010,
		BalanceOn = 1011,
		BookBuyReq = 1012,
		BranchOffice = OneBranch,
		BranchOfficeDetails = 1013,
		BranchOfficeDetailsList = 1014,
		BranchOfficeRoot = AllBranches,
		BranchOfficeSZV6 = 1015,
		BranchOfficeSZV_TEK = 1016,
		CalendarLevel = 1017,
		Company = 1018,
		ConfirmationRec = 1019,
		ControlPackage = 1020,
		ControlReportNnov2016 = 1021,
		Country = 1022,
		DataOutBar = 1023,
		Deadline = 1024,
		Delete = 1025,
		DeleteSteck = 1026,
		/// <summary>
		/// Doc aliases Documents (33). TypeDoc at the end of the enum aliases Document (809)
		/// instead, so the two names hold different values.
		/// </summary>
		Doc = Documents,
		DocFormName = 1027,
		DocList = 1028,
		DocumentBrJournal = 1029,
		DocumentReportSlot = ReportSlot,
		DocumentsWeek = 1030,
		EditReport = 1031,
		Employee = 1032,
		EnvelopeWarning = 1033,
		Epbs = 1034,
		Esrn = 1035,
		ExcessSlotsList = 1036,
		Executive = AllExecutive,
		ExecutiveList = AllExecutive,
		ExecutiveOrEnvoy = OneExecutive,
		FNS2 = 1037,
		/// <summary>
		/// FNSDocument, LawsuitInjunction, Reports, Slot and DocumentReportSlot all resolve to
		/// ReportSlot (15).
		/// </summary>
		FNSDocument = ReportSlot,
		FavoriteDocument = 1039,
		FavoriteNode = 1040,
		Final = 1041,
		FnsForm = 1042,
		Folder = FOLDER,
		FolderExternal = 1043,
		FolderIntroduction = 1044,
		GroupOfReportStreams = 1045,
		InterfaceSection = 1046,
		KE_Attentions = 1047,
		KubWarn = 1048,
		KvitOff = 1049,
		KvitOn = 1050,
		LawsuitInjunction = ReportSlot,
		LevelUp = 1052,
		LogicCheckReport = 1053,
		MRO = 1054,
		MROIMNS = 1055,
		MROYurEmails = 1056,
		Management = 1057,
		NavigatorAction = 1058,
		NavigatorCase = 1059,
		NavigatorCaseStatistic = 1060,
		NavigatorFnsError = 1061,
		NavigatorFnsNo = 1062,
		NavigatorFnsYes = 1063,
		NavigatorItemBranchOffice = OneBranch,
		NavigatorItemBranchOfficeсonsolidated = 1064,
		NavigatorItemDocument = Documents,
		NavigatorItemDocumentByReportStream = 1065,
		NavigatorItemReportPeriod = ReportPeriod,
		NavigatorItemReportSlot = ReportSlot,
		NavigatorItemReportStream = OneReportStream,
		NavigatorItemReportStreamByCreator = 1066,
		NavigatorItemReportStreamByDateCreate = 1067,
		NavigatorItemReportStreamByReportCategory = 1068,
		NavigatorItemReportStreamBySenderOfNotifications = 1069,
		NavigatorItemReportStreamBySenderOfTransfer = 1070,
		NavigatorItemReportStreamBySendingMethod = 1071,
		NavigatorItemTaxPayer = OneTaxPayer,
		NavigatorItemTaxPayerByReportStream = 1072,
		NavigatorItemTaxPayerGroup = 1073,
		NavigatorItemTaxpayerConsolidated = 1074,
		NavigatorItemUser = 1075,
		NavigatorItemUserAccessGroup = 1076,
		NavigatorReceiveActive = 1077,
		NavigatorReceiveOk = 1078,
		NavigatorSection = 1079,
		NavigatorSendActive = 1080,
		NavigatorSendError = 1081,
		NavigatorSteckActive = 1082,
		NavigatorSteckError = 1083,
		NavigatorSteckOk = 1084,
		NavigatorTemplate = 1085,
		/// <summary>
		/// None is 1086, not zero. A zeroed or default(NavigatorItemType) value is Root (0), so a
		/// test against None does not catch an unset field.
		/// </summary>
		None = 1086,
		NotFull = 1087,
		NotSuppose = 1088,
		Notice = 1089,
		OpArchives = 1090,
		OpNotArch = 1091,
		OperationGroup = 1092,
		PFRReceivedRegCardLegalEntity = 1093,
		Period = ReportPeriod,
		PeriodElse = Else,
		PeriodElseRoot = 1095,
		PeriodLevel = 1096,
		PeriodMonth = Month,
		PeriodMonthChild = 1097,
		PeriodMonthRoot = 1098,
		PeriodQuaterReal = Quarter,
		PeriodQuaterRoot = 1100,
		Project = 1101,
		Reason = 1102,
		Recipient = 1103,
		Register = 1104,
		RegisterList = 1105,
		RepDoc = Documents,
		Report = 1106,
		Report1151101 = 1107,
		ReportActionUpdate = 1108,
		ReportForm = 1109,
		ReportGroup = 1110,
		ReportListFolderGlobal = 1111,
		ReportPackageFSS = 1112,
		ReportPackageKSPU = 1113,
		ReportPart = 1114,
		ReportPeriodList = Navigation,
		ReportPeriodSummary = 1115,
		ReportProfileDetails = 1116,
		/// <summary>
		/// This is the target of the forward alias ПапкаПериода, so renumbering it also changes
		/// that alias.
		/// </summary>
		ReportSlotFolder = 1117,
		ReportSlotGroup = 1118,
		ReportSlotList = 1119,
		ReportSlotListRoot = 1120,
		ReportSlotOPS = 1121,
		/// <summary>
		/// This is a chain of two aliases: ReportStreamInfo resolves to OneReportStream, so the
		/// value is 4.
		/// </summary>
		ReportStreamDetails = ReportStreamInfo,
		ReportStreamFolder = AllReportStreams,
		ReportStreamList = AllReportStreams,
		ReportStreamListB = 1123,
		ReportStreamListEO = 1124,
		ReportStreamListEeSt = 1125,
		ReportStreamListFss = 1126,
		ReportStreamListNdfl = 1127,
		ReportStreamListOther = 1128,
		ReportStreamListPfr = 1129,
		ReportStreamListPowerOfAttorney = 1130,
		ReportStreamListSbEeSt = 1131,
		ReportStreamListSbEo = 1132,
		Reports = ReportSlot,
		Request = 1134,
		RestSos = 1135,
		RootPeriod = Navigation,
		RosstatFolder = RosstatReports,
		RosstatOKATO = 1136,
		RosstatRUCode = 1137,
		RosstatRUCodeCity = 1138,
		Royalus = 1139,
		RoyalusOP = 1140,
		Rps = 1141,
		RsList = AllReportStreams,
		Schet = 1142,
		SelectedSourceReceiverForAll = 1143,
		Sender = 1144,
		Signature = 1145,
		Sos = 1146,
		Spr304NoForms = 1147,
		Sticker = 1148,
		Stream = OneReportStream,
		SubmitList = 1149,
		SuccessfulReportSlotList = 1150,
		TOUOn = 1151,
		TaxPayerItem = OneTaxPayer,
		TaxPayerList = GlobalTaxPayers,
		/// <summary>
		/// This resolves through GlobalTaxPayersRoot to GlobalTaxPayers, which is 1.
		/// </summary>
		TaxPayerRoot = GlobalTaxPayersRoot,
		/// <summary>
		/// Taxpayer and TaxPayer differ only in case. Both exist because C# identifiers are
		/// case-sensitive, and both end at OneTaxPayer (2), so Enum.Parse with ignoreCase returns 2
		/// whichever name it matches.
		/// </summary>
		Taxpayer = TaxPayer,
		ToReportStream = AllReportStreams,
		TpBranchs = AllBranches,
		TpCons = 1153,
		TpList = GlobalTaxPayers,
		TreeContainer = 1154,
		UnknownStatusReportSlotList = 1155,
		VPZ = 1156,
		Waiting = 1157,
		WarrantList = 1158,
		WorkflowDocument = 1159,
		Workstation = 1160,
		XblRoute = 1161,
		Yearly = Year,
		/// <summary>
		/// In these Cyrillic-named aliases the numeric suffix equals the value they resolve to: 16,
		/// 1, 2, 18, 6, 5, 4 and 3.
		/// </summary>
		ДЛ_ОП_16 = OneExecutive,
		Информация_о_фирме_1 = GlobalTaxPayers,
		НП_налогоплательщик_2 = OneTaxPayer,
		ОП_обособленное_подразделение_18 = OneBranch,
		Общая_форма_6 = AllBranches,
		Отчётность_5 = AllExecutive,
		РС_комплект_отчётности_4 = OneReportStream,
		Финансирование_3 = AllReportStreams,
		/// <summary>
		/// SignLetterPrev (827) continues the 800 block after MigToBilan (826).
		/// </summary>
		TypeDoc = Document, SignLetterPrev = 827,
	}
}
