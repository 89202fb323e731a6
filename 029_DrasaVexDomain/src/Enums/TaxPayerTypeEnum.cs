namespace DrasaVex.Domain.Enums
{
    /// <summary> Тип учетной записи налогоплательщика </summary>
    public enum TaxPayerTypeEnum
    {            
        /// <summary>
        /// None = 0 is the default for an unset field.
        /// </summary>
        None = 0,
        Empty = None,

        /// <summary>
        /// Общеустановленный режим налогообложения
        /// </summary>
        Osno = 1,

        /// <summary>
        /// Кредитная организация
        /// </summary>
        Credit = 2,
        Bank = Credit,

        /// <summary>
        /// Страхователь
        /// </summary>
        Insurance = 3,
        InsuranceOrg = Insurance,

        /// <summary>
        /// Бюджетная организация
        /// </summary>
        Budget = 4,
        BudgetOrg = Budget,
        BudgetOrganization = Budget, FinBudgetOrg = Budget,

        /// <summary>
        /// Представительство иностранной организации
        /// </summary>
        ForeignOrgRep = 5,
        ForeignOrgRepresent = ForeignOrgRep,
        ForeignOrgRepresentation = ForeignOrgRep,

        /// <summary>
        /// Упрощенная система налогообложения
        /// </summary>
        Usno = 6,

        /// <summary>
        /// Негосударственный пенсионный фонд
        /// </summary>
        NongovPf = 7,
        Nongov = NongovPf,
        NonGovPensionFund = NongovPf,
        NonGovernmentPensionFund = NongovPf,

        /// <summary>
        /// Индивидуальный предприниматель
        /// </summary>
        Individual = 8,
        Ip = Individual,
        IP = Individual,
        PhysicalPersonBusinessman = Individual,
        SelfEmployed = Individual, // the wizard's «Физическое лицо и индивидуальный предприниматель», 021's stored type
        BaseTaxPayer = Credit, Foreign = ForeignOrgRep, FizJiloeLizo = Individual,
        OkaznajuwijePhysicalPerson = 10, OkaznajuwijeLegalPerson = 11, OkaznajuwijeBudgetInstitution = 12, OkaznajuwijePublicLegalPerson = 13,
        Basic = Osno, Insure = Insurance, SimpleTax = Usno, Fond = NongovPf,
        Person = Individual,
        // licence index categories (002 GearsPlane key prefixes co, cc, ce, cf, cu, cp, cn)
        Normal = Osno, Consortium = Credit, PureEntity = Insurance, Filial = ForeignOrgRep, UNP = Usno, OrgAndPhysUsn = NongovPf,
        Physical = Individual,
        OSNO = Osno, CommonRegime = Osno, CreditOrg = Credit, Insurency = Insurance, BudjetOrg = Budget, ForeignOrg = ForeignOrgRep,
        USN = Usno, SimplifiedRegime = Usno, NPF = NongovPf,
        PhysicalPerson = Individual,
        Ul = Osno, UlUsn = Usno, IpUsn = Individual, OpGovEnu = Budget, PodrUr = 20, PodrUrWithUsn = 21, OpGovNew = 22, SvoPr = 23,
        Undefined = None, LegalPerson = Osno, IndividualEntrepreneur = Individual, ForeignLegalPerson = ForeignOrgRep, SeparateDivision = 14, ForeignIndividualEntrepreneur = 15, NaturalPerson = 16, InPassingWithoutBranch = 17, InPassingWithoutBranch1 = 18,
        PersonalEntrepreneurs = Individual,
        Budgetary = Budget, USNO = Usno, PPF = NongovPf, PBOUL = Individual, LargestTaxpayer = 30, MediumTaxpayer = 31, SmallTaxpayer = 32, Consolidation = 33, ConsolidatedControll = 34, FastConsolidation = 35, Mixin = 36, FastpayerType = 37,
        IpUl = Individual, // the navigator gives it its "people" icon (020 NavHelper, image 15), as 037 gives Person
        PrivatePerson = Individual,
            
        // names the desktop client (020) uses
            
        CampaignOfFarmers = SelfEmployed,
            
        CompanyWithManyLocalOfficeSelfOffice = SelfEmployed,
            
        Entrepreneur = 1002,
            
        FederalGovCountry = 1003,
            
        ForeignRepresentation = ForeignOrgRep,
            
        LocalGov = 1005,
            
        RegionalGov = 1006,
            
        Tax = 1007,
            
        Usn = USN,
    }
}
