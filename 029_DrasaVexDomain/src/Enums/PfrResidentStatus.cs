/*
 * Numbers resident statuses: None is -1, Resident to NREaes take 0 to 8, and ForAgent takes 20,
 * which leaves 9 to 19 undefined. Every later member is a further name for one of these eleven
 * values, mostly grouped one value to a line. Because None is -1, default(PfrResidentStatus) is
 * Resident (0), not None, so an unset field reads as a resident.
 */
namespace DrasaVex.Domain.Enums
{
    public enum PfrResidentStatus
    {        
        None = -1,
        Resident = 0,
        NonResident = 1,
        NRSpecialist = 2,
        NRAssistant = 3,
        NRRefugee = 4,
        Patent = 5,
        ResSpecialist = 6,
        Remote = 7,
        NREaes = 8,
        /// <summary>
        /// Enum.IsDefined returns false for 9 to 19, and casting such a number gives an unnamed
        /// value rather than an error.
        /// </summary>
        ForAgent = 20,
        /// <summary>
        /// These longer names map one to one onto the short members above, in the order 1 to 8 and
        /// then 20.
        /// </summary>
        NotResident = NonResident, NotResidentSpecialist = NRSpecialist, NotResidentAssistant = NRAssistant, NotResidentRefugee = NRRefugee,
        NotResidentPatent = Patent, ResidentHighQualifiedSpecialist = ResSpecialist, NotResidentRemoteWorker = Remote, NotResidentEAEU = NREaes, ForeignAgent = ForAgent,
        // further names the personified-form editors (006) use
        NotDefined = None, Undefined = None, NotSet = None, Unknown = None, AUTO = None,
        /// <summary>
        /// Each line from here to the R20ForeignAgent line names a single value, from Resident (0)
        /// through NREaes (8) and then ForAgent (20).
        /// </summary>
        R1Resident = Resident, IsResident = Resident, Резидент = Resident, _1 = Resident, Ru = Resident, REZ = Resident, NonEmployedS0 = Resident, Russian183 = Resident, Rus = Resident, RussiaResident = Resident,
        /// <summary>
        /// The digit-suffixed names run one above the value: _2 and Ru2 are NonResident (1), as _1
        /// is Resident (0), and the R names do the same until R20ForeignAgent, which is 20. Eaes on
        /// this line is NonResident (1), not NREaes (8).
        /// </summary>
        R2NotResident = NonResident, Nonresident = NonResident, NoNResident = NonResident, IsForeigner = NonResident, Нерезидент = NonResident, _2 = NonResident, Ru2 = NonResident, NEREZ = NonResident, Russian = NonResident, Eaes = NonResident,
        R3NotResidentHquOrHp = NRSpecialist, NonResidentHighlyQualified = NRSpecialist, NonResidentSkilled = NRSpecialist, NonResidentSpec = NRSpecialist, NonResidentSpecialist = NRSpecialist, NonresidentHighQualif = NRSpecialist, NoNResidentSpecialist = NRSpecialist, NotResidentSpec = NRSpecialist, NonResidentQualifiedSpecialist = NRSpecialist, NonResidentHighQualified = NRSpecialist, IsSkilledForeigner = NRSpecialist, НерезидентСпециалист = NRSpecialist, _3 = NRSpecialist, Ru3 = NRSpecialist, IO_REZ_NEREZ = NRSpecialist, AsylumSeeker = NRSpecialist, Foreign = NRSpecialist, World = NRSpecialist,
        /// <summary>
        /// The numbers in the PfrCypher names are not values: PfrCypher11 is NRAssistant (3), and
        /// PfrCypher16 on the next line is NRRefugee (4).
        /// </summary>
        R4NotResidentParticipantOfAssistance = NRAssistant, NonResidentProgramParticipant = NRAssistant, NonResidentProgrammDestinations = NRAssistant, NonResidentResettler = NRAssistant, NonresidentRelocator = NRAssistant, NoNResidentParticipantProgram = NRAssistant, MigrantResidentSpec = NRAssistant, NonResidentEnroller = NRAssistant, NonResidentMigrant = NRAssistant, IsResettlerForeigner = NRAssistant, НерезидентУчастник = NRAssistant, _4 = NRAssistant, Ru4 = NRAssistant, IO_REZ_REZ = NRAssistant, PfrCypher11 = NRAssistant, HighQualifSpec = NRAssistant, WorldWithPatent = NRAssistant,
        R5NotResidentPersonWhoHasGrantedRefugeeStatus = NRRefugee, NonResidentRefugee = NRRefugee, NonresidentRefugee = NRRefugee, NoNResidentRefugee = NRRefugee, NotResidentBeggar = NRRefugee, IsRefugeeForeigner = NRRefugee, НерезидентБеженец = NRRefugee, _5 = NRRefugee, Ru5 = NRRefugee, IO_NEREZ_NEREZ = NRRefugee, PfrCypher16 = NRRefugee, NonVisa = NRRefugee, WorldWithPermission = NRRefugee,
        R6ForeignAgentOnPatent = Patent, ForeignerWithPatent = Patent, NonResidentPatent = Patent, ForeignPatent = Patent, NonresidentWorkingOnPatent = Patent, NoNResidentWorkerByPatent = Patent, ForeignWorkerByPatent = Patent, IsWorkingUponPatent = Patent, ИностранныйПатент = Patent, _6 = Patent, Ru6 = Patent, IO_NEREZ_REZ = Patent, TemporaryOutside = Patent, NonVisaHighQualifSpec = Patent, Other = Patent,
        R7ResidentHquOrHp = ResSpecialist, ResidentHighlyQualified = ResSpecialist, ResidentSkilled = ResSpecialist, ResidentHighlySkilled = ResSpecialist, ResidentHighQualif = ResSpecialist, ResidentQualifiedSpecialist = ResSpecialist, ResidentHighQualified = ResSpecialist, IsSkilledResident = ResSpecialist, Ru7 = ResSpecialist, IO_NEREZ_OTHER = ResSpecialist, PfrCypher12 = ResSpecialist, OtherWithPermission = ResSpecialist, ResidentSpecial = ResSpecialist,
        R8NotResidentInternetWorkers = Remote, NonResidentRemoteWorker = Remote, NonResidentRemote = Remote, NonresidentIT = Remote, DistanceWorkerAndInternet = Remote, IsTeleworker = Remote, Ru8 = Remote,
        R9NotResidentCitizenWorkerOfTheEaurus = NREaes, NonResidentEaeuCitizen = NREaes, NonResidentEAEU = NREaes, NonResidentEaeu = NREaes, NonresidentEaesIT = NREaes, NonResidentEEUCitizen = NREaes, IsEaesCitizen = NREaes, Ru9 = NREaes, PfrCypher13 = NREaes, NonResidentEEU = NREaes, FromEaes = NREaes,
        R20ForeignAgent = ForAgent, IsForeignAgent = ForAgent, PfrCypher17 = ForAgent,
        /// <summary>
        /// The Code names equal their digit, from Code0 to Code8 and then Code20, unlike the _N and
        /// RuN names above.
        /// </summary>
        Code0 = Resident, Code1 = NonResident, Code2 = NRSpecialist, Code3 = NRAssistant, Code4 = NRRefugee, Code5 = Patent, Code6 = ResSpecialist, Code7 = Remote, Code8 = NREaes, Code20 = ForAgent,
        // the income-tax (NDFL) forms' names: the status the fixed advance payments go with (patent), and the two specialists
        НеРезидент = NonResident, ИностранныйСпец = Patent, ForeignLabourerWithPatent = Patent, ResidentFixInstancing = Patent, rsFixedAdvancePayment = Patent, NalogOnGossPatentship = Patent, LowQualifiedEmigrant = Patent, SpecNondomiciled = Patent, NotRF_R = Patent,
        /// <summary>
        /// _2016_Resident_Specialist is ResSpecialist (6), and _2016_NonResident_Specialist is
        /// NRSpecialist (2). The line above puts НеРезидент on NonResident (1) and its other eight
        /// names on Patent (5).
        /// </summary>
        _2016_Resident_Specialist = ResSpecialist, _2016_NonResident_Specialist = NRSpecialist, HighIt = ResSpecialist, Sports = NRSpecialist,
        // the NDFL Excel importers' and checks' names, by the status code each stands for (code = value + 1: the 2022/2023 importers map code N to them, the 2015-2022 checks list them in code order)
        Member_of_the_Eurasian_Economic_Union = NonResident, MSSU = NonResident,
        /// <summary>
        /// Each line from here again holds one value, rising from NRSpecialist (2) on this line to
        /// Remote (7). The line above puts both of its names on NonResident (1). By the value + 1
        /// rule stated above, ForeignLabourer (2) stands for code 3.
        /// </summary>
        НеРезидентВидВНЖ = NRSpecialist, ForeignLabourer = NRSpecialist, NeResident_UnderContract = NRSpecialist, Diplomat = NRSpecialist, UncitizenedResident = NRSpecialist,
        НеРезидентСрочный = NRAssistant, SolePractitioner = NRAssistant, Allow_Resident_Refugee = NRAssistant, Military = NRAssistant, Compatriot = NRAssistant,
        НеРезидентВременный = NRRefugee, HighlyQualifiedResident = NRRefugee, Allow_Resident_Temporarily = NRRefugee, Student = NRRefugee, Refugee = NRRefugee,
        HighQualInvite = Patent, Pensioner = Patent, PatentHolder = Patent,
        NeResident_EduProduction = ResSpecialist, HighTechSpecialist = ResSpecialist, ShipCrew = ResSpecialist,
        UnevictedImigrant = Remote,
        // the NDFL raw, Excel and XML importers' names by the status code each stands for (code = value + 1, 0 unset, 20 the foreign agent; the raw PFR import's by value)
        Temporary = Resident, Migrant = NonResident, LongTermResident = NRSpecialist, NoStatus = NRAssistant, ProvisionalAsylumSeeker = NRRefugee, ProvisionalStay = ResSpecialist,
        /// <summary>
        /// The line above runs 0, 1, 2, 3, 4 and then 6, skipping Patent (5), while this one covers
        /// 1 and 3 to 6, in rising order.
        /// </summary>
        NonResidentWork = NonResident, ResidentKnown = NRAssistant, Forenger = NRRefugee, CitizenFNotResident = Patent, StatelessNotResident = ResSpecialist,
        /// <summary>
        /// Unknown2 is NonResident (1), not None like Unknown. TempResident (5) stands for code 6,
        /// and ReducedResidency is the foreign agent, 20.
        /// </summary>
        Unknown2 = NonResident, HighSkill = NRSpecialist, RefugeeAsylumSeeker = NRAssistant, TempRefugee = NRRefugee, TempResident = Patent, TempResident2 = ResSpecialist, TempResident3 = Remote, ReducedResidency = ForAgent,
        /// <summary>
        /// These names take 2 through 8 in order, one value each.
        /// </summary>
        ForeignEmployee = NRSpecialist, FlpIp = NRAssistant, FlpStateEmployee = NRRefugee, FlpSmi = Patent, FlpP41 = ResSpecialist, FlpPrivatePractice = Remote, FlpPrivateEnterprize = NREaes,
        /// <summary>
        /// HighlyQualifiedSpecialist to Researcher take 2 through 8, and Citizenless takes 20.
        /// </summary>
        HighlyQualifiedSpecialist = NRSpecialist, IrsResident = NRAssistant, IrsNonresident = NRRefugee, EaresResident = Patent, EaresNonresident = ResSpecialist, EaresEnergoNonresident = Remote, Researcher = NREaes, Citizenless = ForAgent,
        /// <summary>
        /// ResidentRF is 0, and the names then jump to 2, skipping 1, before climbing to 8 and 20.
        /// Invalid is None (-1), and RusInAbroad is NonResident (1).
        /// </summary>
        ResidentRF = Resident, ResidentOther = NRSpecialist, ResidentNoConfirmDocs = NRAssistant, ResidentLackOfConfirmDocs = NRRefugee, ResidentUefoErrorInName = Patent, ResidentUefoErrorInDocForm = ResSpecialist, NotAssigned = Remote, RefugeeRF = NREaes, ResidentMultinatIndefiniteName = ForAgent, Invalid = None, RusInAbroad = NonResident,
        // the 2024 check's names (its status switch takes each value once; the fixed advance payments go with the patent) and the resident kinds of the rate tables
        HighQualifiedSpec = Patent, ForeignTempLivesInRF = ResSpecialist, StaticHighQualifiedSpec = NRSpecialist, ContractForeignEmployee = NRAssistant, ForeignTempLivesOutOfRF = NRRefugee, ForeignBusy = Remote, ForeignBusySpec = NREaes,
        /// <summary>
        /// The line above puts each of its seven names on a different value, so they can appear
        /// together as switch case labels without clashing. This line adds ResidentEEU as Remote
        /// (7) and three names for 2 to 4.
        /// </summary>
        ResidentEEU = Remote, Employee = NRSpecialist, Special = NRAssistant, NonResidentLLC = NRRefugee,
    }
}
