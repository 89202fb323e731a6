/*
 * Numbers record attributes as plain integers, grouped by family, and each family reuses the same
 * number space. Passport, address and address-source members are offsets (0 to 5, 0 to 19, 0 to 2)
 * that become whole keys when added to a block start, as the Ndfl passport keys show. The Ndfl,
 * Rsv, SzvStage, SzvM and Efs base keys lie between 200 and 1310, and newer blocks take 1400 to
 * 1560, 9001 to 9167 and 9201 to 9232. Most remaining members are aliases that resolve, sometimes
 * through chains of other aliases, to one of these numbers, so members with equal numbers are
 * equal whatever their names.
 */
namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// The underlying type is int, and members compare and switch by number. A switch cannot hold
    /// two case labels whose members share a number, such as NdflInn and RsvInn, which are both
    /// 201.
    /// </summary>
    public enum PfrKey
    {
        /// <summary>
        /// None and Zero are both 0, as are PassportCertType, AddrAddressType and the two
        /// address-source type offsets, so ToString of 0 may give any of these names.
        /// </summary>
        None =                              0,
        Zero =                              0,
        /// <summary>
        /// __AllKeys is -1, the only negative number here; All and __All name it too.
        /// Enum.GetValues orders by unsigned magnitude, so it lists this value last.
        /// </summary>
        __AllKeys =                         -1,

        //--- Passport

        PassportCertType =                  000,  // PfrDocumentType 
        /// <summary>
        /// The passport offsets 0 to 5 are not keys on their own; a family adds them to its
        /// passport block start.
        /// </summary>
        PassportSeries =                    001,   
        PassportNumber =                    002,
        PassportIssueDate =                 003,
        PassportIssueOrg =                  004,
        /// <summary>
        /// IssueCode (5) is the highest passport offset, so a passport block spans six numbers from
        /// its start.
        /// </summary>
        PassportIssueCode =                 005,

        //--- Address       

        AddrAddressType =                   000,  // PfrAddressType

        /// <summary>
        /// The address offsets run from AddrKladrCode (1) to AddrNonStruct (19), with the type
        /// offset at 0, which makes a twenty-number block.
        /// </summary>
        AddrKladrCode =                     001,   
        AddrCountryID =                     002,
        AddrZipCode =                       003,
        AddrRegionID =                      004,
        AddrArea =                          005,
        AddrCity =                          006,
        AddrLocality =                      007,
        /// <summary>
        /// Literals with leading zeros such as 008 and 009 are ordinary decimals, because C# has no
        /// octal literals, so AddrStreet is 8 and AddrHouse is 9.
        /// </summary>
        AddrStreet =                        008,
        AddrHouse =                         009,
        AddrBuild =                         010,
        AddrApartment =                     011,

        /// <summary>
        /// The Ab offsets 12 to 18 pair one for one with the area-to-apartment offsets 5 to 11,
        /// seven above each: AddrAbStreet (15) goes with AddrStreet (8).
        /// </summary>
        AddrAbArea =                        012,
        AddrAbCity =                        013,
        AddrAbLocality =                    014,
        AddrAbStreet =                      015,
        AddrAbHouse =                       016,
        AddrAbBuild =                       017,
        AddrAbApartment =                   018,

        /// <summary>
        /// AddrNonStruct is the last address offset, so an address block covers its start plus 0 to
        /// 19.
        /// </summary>
        AddrNonStruct =                     019,

        //--- Source address 

        RusAddrSrcSourceType =              000,  // Тип источника данных адреса (OKSM, отсутствует для РФ)

        /// <summary>
        /// The Russian address-source group has only offsets 0 and 1.
        /// </summary>
        RusAddrSrcCustomAddress =           001,  // Собственный адрес на территории РФ (zero adr.: не OKSM, отсутствует для иностранных)

        /// <summary>
        /// The foreign group reuses 0 for its type offset, so FgnAddrSrcSourceType equals
        /// RusAddrSrcSourceType. The two groups are told apart only by the block start they are
        /// added to.
        /// </summary>
        FgnAddrSrcSourceType =              000,  // Тип источника данных адреса (OKSM, отсутствует для иностранных)
 
        FgnAddrSrcCountryID =               001,  // Код страны (двухсимвольный код согласно ОКИН, используется для преобразования) (zero adr.: OKSM, отсутствует для иностранных)

        /// <summary>
        /// FgnAddrSrcNonStruct (2) is the top of the foreign group. The alias NonStruct further
        /// down is this 2, not AddrNonStruct (19).
        /// </summary>
        FgnAddrSrcNonStruct =               002,  // Собственный адрес на территории иностранного государства (zero adr.: не OKSM, отсутствует для РФ, обязательно)

        //--- NDFL2 

        NdflInn =                           201,                             
        /// <summary>
        /// NdflBirthDate (202), like NdflInn (201) and NdflCitizenshipID (203), shares its number
        /// with the Rsv and Efs person keys, so these members are interchangeable in comparisons.
        /// </summary>
        NdflBirthDate =                     202,                             
        NdflCitizenshipID =                 203,      
        NdflResidentStatus =                204,
        /// <summary>
        /// NdflForeignInn (205) closes the person fields, below the passport block at 210.
        /// </summary>
        NdflForeignInn =                    205,

        NdflPassport=                       210,
        /// <summary>
        /// Each passport key is the block start plus an offset: 210 + PassportCertType (0) = 210,
        /// 210 + PassportSeries (1) = 211, 210 + PassportNumber (2) = 212. Offsets up to IssueCode
        /// (5) reach 215, short of the address block at 220.
        /// </summary>
        NdflPassportCertType =              NdflPassport + PassportCertType,
        NdflPassportSeries =                NdflPassport + PassportSeries,
        NdflPassportNumber =                NdflPassport + PassportNumber,
        
        /// <summary>
        /// A Russian address field is 220 plus its address offset: for example, 220 + AddrApartment
        /// (11) = 231, and the largest, AddrNonStruct, gives 239. The foreign address block that
        /// follows starts at 300 and adds the foreign source offsets, which reach 302.
        /// </summary>
        NdflRusAddress=                     220,
        // address attribute indexes = NdflRusAddress + AddrKladrCode
       
        NdflForeignAddress=                 300,
        // address attribute indexes = NdflForeignAddress + FgnAddrSrcSourceType

        NdflSheetNum =                      400,
        /// <summary>
        /// The three fields after NdflSheetNum (400) take 401 to 403. The alias CorrectionNum
        /// further down is NdflCorrNum, 402.
        /// </summary>
        NdflCorrType =                      401,
        NdflCorrNum =                       402,                             
        NdflPaymentIndicator =              403,

        /// <summary>
        /// NdflSheetsCount (500) is followed by the NdflSh keys. Their list counts sit at 550, 580,
        /// 600 and 650, each just below the numbers of its own row keys.
        /// </summary>
        NdflSheetsCount =                   500,

        NdflShRate =                        501,
        NdflShKbk =                         502,

        /// <summary>
        /// NdflShIncomesCount (550) is the count member for the income rows 551 to 553.
        /// </summary>
        NdflShIncomesCount =                550,

        NdflShIncomeMonth =                 551,
        NdflShIncomeIncomeID =              552,
        NdflShIncomeSum =                   553,

        /// <summary>
        /// The income deduction count (580) and its rows 581 and 582 are the only NdflSh keys
        /// between 554 and 599.
        /// </summary>
        NdflShIncomeDeductsCount =          580,

        NdflShMDeductDeductID =             581,
        NdflShMDeductSum =                  582,

        /// <summary>
        /// Year deductions use 600 to 602, apart from the income deductions at 580 to 582, although
        /// both hold a code and a sum.
        /// </summary>
        NdflShYDeductsCount =               600,
        NdflShYDeductDeductID =             601,
        NdflShYDeductSum =                  602,

        /// <summary>
        /// Notifications take 650, with four row keys from 651 to 654.
        /// </summary>
        NdflShNotifsCount =                 650,

        NdflShNotifDocType =                651,
        NdflShNotifNumber =                 652,
        NdflShNotifIssueDate =              653,
        NdflShNotifImnsNum =                654,

        /// <summary>
        /// The totals 701 to 714 are single values with no count member. The numbers 701 to 707 are
        /// also RsvAddCode to RsvAddTax3 in the Rsv family.
        /// </summary>
        NdflShTotalIncomes =                701,                                                        
        NdflShTaxingIncome =                702,                                                        
        NdflShCalculTax =                   703,                                                         
        NdflShTakenTax =                    704,                                                        
        NdflShOvertakenTax =                705,
        NdflShTransferredTax =              706,
        NdflShNonTakenTax =                 707,
        NdflShAdvancePayment =              708,
        /// <summary>
        /// NdflShAutoCalcTax (709) is a sheet key and differs from the option NdflOptAutoCalcTax
        /// (1007) and from RsvAutoCalc (290). The aliases AutoCalc, AUTOCALC and NDFL_AutoCalcTax
        /// name 709; NdflAutoCalcTaxKey and PK_FL_AVTORASCHET name 1007.
        /// </summary>
        NdflShAutoCalcTax =                 709,
        NdflShTakenTaxSameAsCalc =          710,
        NdflShTransferredSameAsTaken =      711,
        NdflShNonTakenIncome =              712,
        NdflShProfitTaxCredit =             713,
        NdflShForeignTax =                  714,

        /// <summary>
        /// The NdflOpt options run from 1001 to 1010, above every other Ndfl number, whose highest
        /// is 714.
        /// </summary>
        NdflOptIsReorg =                    1001,
        NdflOptReorgType =                  1002,
        NdflOptReorgName =                  1003,
        NdflOptReorgInn =                   1004,
        NdflOptReorgKpp =                   1005,
        NdflOptReorgOktmo =                 1006,
        /// <summary>
        /// Options 1007 to 1009 pair one for one with the sheet flags 709 to 711, each 298 higher:
        /// 709 + 298 = 1007.
        /// </summary>
        NdflOptAutoCalcTax =                1007,     
        NdflOptTakenTaxSameAsCalc =         1008,
        NdflOptTransferredTaxSameAsTaken =  1009,
        /// <summary>
        /// NdflOptAddOneRate (1010) is the last option number.
        /// </summary>
        NdflOptAddOneRate =                 1010,
        // the names the NDFL records (006) give these keys in their cell rules, by the property each rule stores
        Section4NdflSheetLink = NdflSheetsCount, NDFL_Sheets = NdflSheetsCount, NdflRecord_Sheets = NdflSheetsCount, Таблицы = NdflSheetsCount,
        /// <summary>
        /// Each line from here sets a group of names to one base key; Income, _I_ALL and the other
        /// names on this line all resolve to 550.
        /// </summary>
        Income = NdflShIncomesCount, _I_ALL = NdflShIncomesCount, NDFLIncome_Header = NdflShIncomesCount, NDFL_Sheet = NdflShIncomesCount,
        NdflIncomeMonth = NdflShIncomeMonth, NdflMonth = NdflShIncomeMonth, income_month = NdflShIncomeMonth, C_Ndfl_2024_LPI_Month = NdflShIncomeMonth,
        NdflIncomeID = NdflShIncomeIncomeID, NdflIncomeId = NdflShIncomeIncomeID, income_id = NdflShIncomeIncomeID, C_Ndfl_2024_LPI_Code = NdflShIncomeIncomeID,
        NdflIncomeSum = NdflShIncomeSum, NdflIncomeSumma = NdflShIncomeSum, income_sum = NdflShIncomeSum, C_Ndfl_2024_LPI_Sum = NdflShIncomeSum,
        /// <summary>
        /// The income deduction names resolve to the count member 580, not to a row key.
        /// </summary>
        NdflIncomeDeductList = NdflShIncomeDeductsCount, NdflMDeductsList = NdflShIncomeDeductsCount, income_deducts = NdflShIncomeDeductsCount, C_Ndfl_2024_PI_List = NdflShIncomeDeductsCount,
        NdflIncomeDeductID = NdflShMDeductDeductID, NdflDeductId = NdflShMDeductDeductID, deduct_id = NdflShMDeductDeductID, C_Ndfl_2024_PI_Code = NdflShMDeductDeductID, NDFL_INCOME_DEDUCT_ID = NdflShMDeductDeductID,
        NdflIncomeDeducSum = NdflShMDeductSum, NdflDeductSumma = NdflShMDeductSum, deduct_sum = NdflShMDeductSum, C_Ndfl_2024_PI_Sum = NdflShMDeductSum, NDFL_INCOME_DEDUCT_SUM = NdflShMDeductSum,
        YearDeductInfo = NdflShYDeductsCount, _YD_ALL = NdflShYDeductsCount, NDFLDeduct_Header = NdflShYDeductsCount, NDFL_YDeduct = NdflShYDeductsCount,
        /// <summary>
        /// The names on this line are the year deduction code (601), and those on the next line are
        /// the year deduction sum (602).
        /// </summary>
        AS1P6D1nvycOperand1 = NdflShYDeductDeductID, YD_DEDUCT_CODE = NdflShYDeductDeductID, YDeduct_Code = NdflShYDeductDeductID,
        AS1P6D1nvycOperand2 = NdflShYDeductSum, YD_DEDUCT_SUM = NdflShYDeductSum, YDeduct_Sum = NdflShYDeductSum,
        NotifyDoc = NdflShNotifsCount, _NOTIF_ALL = NdflShNotifsCount, NDFLNotif_Header = NdflShNotifsCount, NDFL_Notif = NdflShNotifsCount,
        /// <summary>
        /// _294 here and _288 to _290 on the next lines are names, not numbers: they are 651, 652,
        /// 653 and 654.
        /// </summary>
        NdflNotifDocType = NdflShNotifDocType, _294 = NdflShNotifDocType, NOTIF_DOC_TYPE = NdflShNotifDocType, NotifRecDocType = NdflShNotifDocType,
        NdflNotifNum = NdflShNotifNumber, _288 = NdflShNotifNumber, NOTIF_NUMBER = NdflShNotifNumber, NotifRecNumber = NdflShNotifNumber,
        NdflNotifDate = NdflShNotifIssueDate, _289 = NdflShNotifIssueDate, NOTIF_ISSUE_DATE = NdflShNotifIssueDate, NotifRecIssueDate = NdflShNotifIssueDate,
        NdflNotifImns = NdflShNotifImnsNum, _290 = NdflShNotifImnsNum, NOTIF_IMNS_NUM = NdflShNotifImnsNum, NotifRecImnsNum = NdflShNotifImnsNum,
        AutoCalc = NdflShAutoCalcTax, FixedPrepayments = NdflShAdvancePayment,
        /// <summary>
        /// The PK_FL names resolve to the options 1007 to 1010 in declaration order.
        /// </summary>
        PK_FL_AVTORASCHET = NdflOptAutoCalcTax, PK_FL_UDERZHANO_INCALC = NdflOptTakenTaxSameAsCalc, PK_FL_PERECH_UDERZ = NdflOptTransferredTaxSameAsTaken, PK_FL_BOLSHUNST = NdflOptAddOneRate,
        /// <summary>
        /// The series and number names resolve to the composite passport keys 211 and 212.
        /// </summary>
        Ndfl_PaspSer = NdflPassportSeries, Ndfl_PaspNum = NdflPassportNumber, C_Ndfl_2024_PassportSeries = NdflPassportSeries, C_Ndfl_2024_PassportNumber = NdflPassportNumber,

        //--- RSV1

        RsvSnils =                          200,
        /// <summary>
        /// RsvInn is 201, the same number as NdflInn, and RsvBirthDate and RsvCitizenshipID
        /// likewise equal their Ndfl counterparts, 202 and 203.
        /// </summary>
        RsvInn =                            201,
        RsvBirthDate =                      202,
        RsvCitizenshipID =                  203,
        RsvGender =                         206,

        /// <summary>
        /// RsvCertType and RsvSeriesNumber take 210 and 211, the numbers that the Ndfl family uses
        /// for its passport block start and series.
        /// </summary>
        RsvCertType =                       210,
        RsvSeriesNumber =                   211,

        /// <summary>
        /// The three active flags 221 to 223 fall inside the range of the Ndfl Russian address
        /// fields (220 + 1 to 3); only the family separates them.
        /// </summary>
        RsvActiveOPS =                      221,
        RsvActiveOMS =                      222,
        RsvActiveOSS =                      223,

        /// <summary>
        /// RsvAutoCalc (290) is a different number from both Ndfl auto-calculation keys, 709 and
        /// 1007.
        /// </summary>
        RsvAutoCalc =                       290,

        /// <summary>
        /// RsvMainRecsCount (500) heads the main rows 501 to 524. It is the same number as
        /// NdflSheetsCount, SzvStageStageRecsCount and EfStBStageRecsCount.
        /// </summary>
        RsvMainRecsCount =                  500,

        RsvMainCode =                       501,

        /// <summary>
        /// Each monthly field takes three consecutive numbers, one for each suffix 1 to 3: fees
        /// take 502 to 504, base 505 to 507 and tax 511 to 513.
        /// </summary>
        RsvMainFees1 =                      502,
        RsvMainFees2 =                      503,
        RsvMainFees3 =                      504,

        /// <summary>
        /// The civil fees are declared before the base keys but numbered 518 to 520, above the
        /// past-period keys 514 to 517, so declaration order does not match value order.
        /// </summary>
        RsvMainCivilFees1 =                 518,
        RsvMainCivilFees2 =                 519,
        RsvMainCivilFees3 =                 520,

        RsvMainBase1 =                      505,
        RsvMainBase2 =                      506,
        RsvMainBase3 =                      507,

        RsvMainCivilBase1 =                 508,
        RsvMainCivilBase2 =                 509,
        RsvMainCivilBase3 =                 510,

        RsvMainTax1 =                       511,
        RsvMainTax2 =                       512,
        RsvMainTax3 =                       513,

        /// <summary>
        /// The disabled flags 522 to 524 are the highest main-row numbers.
        /// </summary>
        RsvMainIsDisabled1 =                522,
        RsvMainIsDisabled2 =                523,
        RsvMainIsDisabled3 =                524,

        /// <summary>
        /// The past-period keys are not all next to their monthly triples: RsvMainCivilFeesPast is
        /// 521, right after the civil fees 518 to 520.
        /// </summary>
        RsvMainFeesPast =                   514,
        RsvMainCivilFeesPast =              521,

        RsvMainBasePast =                   515,
        RsvMainCivilBasePast =              516,

        RsvMainTaxPast =                    517,
    
        //--- RSV1 Additionals
    
        RsvAddRecsCount =                   700,

        /// <summary>
        /// The additional rows under RsvAddRecsCount (700) repeat the main layout with code 701,
        /// fees 702 to 704 and tax 705 to 707, but have no base or civil keys.
        /// </summary>
        RsvAddCode =                        701,

        RsvAddFees1 =                       702,
        RsvAddFees2 =                       703,
        RsvAddFees3 =                       704,

        RsvAddTax1 =                        705,
        RsvAddTax2 =                        706,
        RsvAddTax3 =                        707,

        /// <summary>
        /// As in the main rows, the disabled flags 710 to 712 are the highest numbers of the
        /// additional rows.
        /// </summary>
        RsvAddIsDisabled1 =                 710,
        RsvAddIsDisabled2 =                 711,
        RsvAddIsDisabled3 =                 712,

        RsvAddFeesPast =                    708,
        RsvAddTaxPast =                     709,

        //--- RSV1 Waypoint options
        
        RsvCopyCorrOrigin =                 281,
        /// <summary>
        /// RsvExportAllMonths (282) follows RsvCopyCorrOrigin (281); these options lie well below
        /// the row keys.
        /// </summary>
        RsvExportAllMonths =                282,
        // the pension families' names (RSV, SZV-STAGE, EFS-1 editors) of the keys above
        Snils = RsvSnils, PersBirthDate = RsvBirthDate, PersCitizenId = RsvCitizenshipID, PersGender = RsvGender, PassportType = RsvCertType, PassportSeriesAndNumber = RsvSeriesNumber,
        /// <summary>
        /// These aliases resolve to the Rsv person keys 200 to 211 declared above.
        /// </summary>
        RsvData_Snils = RsvSnils, RsvData_INN = RsvInn, RsvData_BirthDate = RsvBirthDate, RsvData_CitizenshipCountryId = RsvCitizenshipID, RsvData_Gender = RsvGender, RsvData_CertificateTypeId = RsvCertType, RsvData_CertificateSeriesNumber = RsvSeriesNumber,
        /// <summary>
        /// Each K name repeats the number of the key it aliases, so K501 to K517 equal 501 to 517.
        /// </summary>
        K501 = RsvMainCode, K502 = RsvMainFees1, K503 = RsvMainFees2, K504 = RsvMainFees3, K505 = RsvMainBase1, K506 = RsvMainBase2, K507 = RsvMainBase3, K508 = RsvMainCivilBase1, K509 = RsvMainCivilBase2,
        K510 = RsvMainCivilBase3, K511 = RsvMainTax1, K512 = RsvMainTax2, K513 = RsvMainTax3, K514 = RsvMainFeesPast, K515 = RsvMainBasePast, K516 = RsvMainCivilBasePast, K517 = RsvMainTaxPast, AddRecTariffCode = RsvAddCode,
        /// <summary>
        /// These refer forward to SzvStage members declared below. C# resolves forward references
        /// inside an enum as long as no alias chain loops back on itself.
        /// </summary>
        RootRec_StageRecs = SzvStageStageRecsCount, RootRec_NpfRecs = SzvStageNpfRecsCount, KOD_SROK_DATN = SzvStageRecBegDate, KOD_SROK_DATO = SzvStageRecEndDate, KOD_LGOT_PAY = SzvStageRecLhotaRecsCount,
        /// <summary>
        /// The NPF names resolve to 701 to 703.
        /// </summary>
        NPF_Сведения_НПФ_ПериодС = SzvStageNpfRecBegDate, NPF_Сведения_НПФ_ПериодПо = SzvStageNpfRecEndDate, NPF_ВзносыУплачены = SzvStageNpfRecIsPayed,

        //--- SZV-STAGE

        SzvStageSnils =                     200,
        /// <summary>
        /// SzvStageSnils, just above, is 200 like RsvSnils; the SzvStage root fields then use 230
        /// to 242.
        /// </summary>
        SzvStageIsDismiss1231 =             230,
        SzvStageMakeupDate =                240,
        SzvStagePensionMainCharges =        241,
        SzvStagePensionAddCharges =         242,

        /// <summary>
        /// Stage periods use count 500, begin date 501 and end date 502. The benefit list count
        /// follows at 600, with its fields from 601 to 628.
        /// </summary>
        SzvStageStageRecsCount =            500,
        SzvStageRecBegDate =                501,
        SzvStageRecEndDate =                502,

        /// <summary>
        /// The benefit fields fall into three bands: conditions and list position at 601 to 604,
        /// stage amounts at 610 to 615, and early amounts at 620 and 622 to 628.
        /// </summary>
        SzvStageRecLhotaRecsCount =         600,
        SzvStageLhTerrCond =                601,
        SzvStageLhSpecCond =                602,
        SzvStageLhTerrFactor =              603,
        SzvStageLhListPos =                 604,
        SzvStageLhStageCond =               610,
        SzvStageLhStageAdd =                611,
        SzvStageLhStageMonths =             612,
        SzvStageLhStageDays =               613,
        SzvStageLhStageHours =              614,
        SzvStageLhStageMins =               615,
        SzvStageLhEarlyCond =               620,
        /// <summary>
        /// 621 is skipped here, but the Efs benefit list uses it for EfStLhEarlyAdd.
        /// </summary>
        SzvStageLhEarlyMonths =             622,
        SzvStageLhEarlyDays =               623,
        SzvStageLhEarlyHours =              624,
        SzvStageLhEarlyMins =               625,
        SzvStageLhEarlyRate =               626,
        SzvStageLhEarlyJumps =              627,
        SzvStageLhEarlyDescents =           628,

        /// <summary>
        /// The NPF list takes count 700, then begin date, end date and paid flag at 701 to 703.
        /// </summary>
        SzvStageNpfRecsCount =              700,
        SzvStageNpfRecBegDate =             701,
        SzvStageNpfRecEndDate =             702,
        SzvStageNpfRecIsPayed =             703,

        //--- SZV-M

        SzvMIncome =                        801,        
        /// <summary>
        /// SzvMIsCancelling (802) follows SzvMIncome (801), and the corr type, year and month
        /// options further down continue at 803 to 805.
        /// </summary>
        SzvMIsCancelling =                  802,

        //--- EFS-1

        // Дополнительные реквизиты
        EfsIsSbd =                          213,
        /// <summary>
        /// EfsSbdDay to EfsSbdYear (214 to 216) follow the flag EfsIsSbd (213), just above the Rsv
        /// passport numbers 210 and 211.
        /// </summary>
        EfsSbdDay =                         214,
        EfsSbdMonth =                       215,
        EfsSbdYear =                        216,

        // Те же, что и для СЗВ-М
        EfsCitizenshipID =                  203,
        /// <summary>
        /// EfsStatusCode is 204, the same number as NdflResidentStatus, and the alias Status
        /// resolves to it.
        /// </summary>
        EfsStatusCode =                     204,

        // Техническая информация. Заявления от работника
        EfsTd_ContAppIsPresent =            801,
        /// <summary>
        /// The worker application fields (801 to 803) and the employer application fields (811 to
        /// 813) use the same last digit for present, date and status.
        /// </summary>
        EfsTd_ContAppDate =                 802,
        EfsTd_ContAppStatus =               803,

        // Техническая информация. Заявления от работодателя
        EfsTd_GetAppIsPresent =             811,
        EfsTd_GetAppDate =                  812,
        EfsTd_GetAppStatus =                813,

        /// <summary>
        /// EfsTd_EventsCount (900) heads the event rows, whose keys run from 902 to 962, with 901
        /// unused.
        /// </summary>
        EfsTd_EventsCount =                 900,

        /// <summary>
        /// EfEvEvRecType takes 902, and the main event fields then run from 910 to 920.
        /// </summary>
        EfEvEvRecType =                     902,
        EfEvUuid =                          910,
        EfEvEvDate =                        911,
        EfEvKind =                          912,
        EfEvDetails =                       913,
        EfEvNorthCode =                     914,

        EfEvPost =                          915,
        EfEvPartTime =                      916,
        /// <summary>
        /// EfEvPartTime and EfEvIsPartTime are both 916, so they name a single key.
        /// </summary>
        EfEvIsPartTime =                    916,
        EfEvDivision =                      917,
        EfEvJobDescription =                918,
        EfEvFuncCode =                      919,
        EfEvFuncCodeGpc =                   920,

        /// <summary>
        /// The dismissal-basis fields use 921 to 928 and 931. EfEvDismBasisName is declared among
        /// them but numbered after EfEvEndDate (930).
        /// </summary>
        EfEvDismBType =                     921,
        EfEvDismBasisName =                 931,
        EfEvDismBSect =                     922,
        EfEvDismBPart =                     923,
        EfEvDismBPara =                     924,
        EfEvDismBSubPara =                  925,
        EfEvDismBMiniPara =                 926,
        EfEvDismReason =                    927,
        EfEvDismReasonCode =                928,    
        EfEvBegDate =                       929,
        EfEvEndDate =                       930,

        /// <summary>
        /// Two document blocks share one layout ten apart: name, series, number and issue date at
        /// 941 to 944 and again at 951 to 954.
        /// </summary>
        EfEvBd1_Name =                      941,
        EfEvBd1_Series =                    942,
        EfEvBd1_Number =                    943,
        EfEvBd1_IssueDate =                 944,

        EfEvBd2_Name =                      951,
        EfEvBd2_Series =                    952,
        EfEvBd2_Number =                    953,
        EfEvBd2_IssueDate =                 954,

        /// <summary>
        /// EfEvSrcDate and EfEvCancellerUuid (961 and 962) are the highest event keys.
        /// </summary>
        EfEvSrcDate =                       961,
        EfEvCancellerUuid =                 962,
        
        /// <summary>
        /// EfsStageBlocksCount (550) heads the blocks, with period year, corr type and corr year at
        /// 551 to 553. By number these equal NdflShIncomesCount and the income row keys.
        /// </summary>
        EfsStageBlocksCount =               550,

        EfStBPeriodYear =                   551,
        EfStBCorrType =                     552,
        EfStBCorrYear =                     553,

        /// <summary>
        /// EfStBStageRecsCount is 500, lower than EfsStageBlocksCount (550), so value order does
        /// not follow the nesting that the prefixes suggest.
        /// </summary>
        EfStBStageRecsCount =               500,
        EfStgBegDate =                      501,
        EfStgEndDate =                      502,

        /// <summary>
        /// The Efs benefit list copies the SzvStage numbers 600 to 628 and adds EfStLhEarlyAdd
        /// (621), EfStLhTerrRate (629) and the Sout pair at 630 and 631.
        /// </summary>
        EfStgLhotaRecsCount =               600,
        EfStLhTerrCond =                    601,
        EfStLhSpecCond =                    602,
        EfStLhTerrFactor =                  603,
        EfStLhTerrRate =                    629,    // Понижающий коэффициент, с вещественной точностью
        EfStLhListPos =                     604,
        EfStLhStageCond =                   610,
        EfStLhStageAdd =                    611,
        EfStLhStageMonths =                 612,
        EfStLhStageDays =                   613,
        EfStLhStageHours =                  614,
        EfStLhStageMins =                   615,
        EfStLhEarlyCond =                   620,
        EfStLhEarlyAdd =                    621,
        EfStLhEarlyMonths =                 622,
        EfStLhEarlyDays =                   623,
        EfStLhEarlyHours =                  624,
        EfStLhEarlyMins =                   625,
        EfStLhEarlyRate =                   626,
        EfStLhEarlyJumps =                  627,
        EfStLhEarlyDescents =               628,

        EfStLhSoutNumber =                  630,
        EfStLhSoutClassCode =               631,

        /// <summary>
        /// EfsDsvEntriesCount (1300) heads entries keyed 1301, 1308 and 1309, each 100 above the
        /// order keys EfDOrdOrderID (1201), EfDOrdWorkerSum (1208) and EfDOrdEmployerSum (1209).
        /// </summary>
        EfsDsvEntriesCount =                1300,

        EfDEntOrderID =                     1301,
        EfDEntWorkerSum =                   1308,
        EfDEntEmployerSum =                 1309,

        /// <summary>
        /// EfsOrdOrdersCount (1200) heads the order rows 1201 to 1210, one number per field in
        /// declaration order.
        /// </summary>
        EfsOrdOrdersCount =                 1200,

        EfDOrdOrderID =                     1201,
        EfDOrdDate =                        1202,
        EfDOrdNumber =                      1203,
        EfDOrdExecDate =                    1204,
        EfDOrdSum =                         1205,
        EfDOrdPeriodYear =                  1206,
        EfDOrdReestrNumber =                1207,
        EfDOrdWorkerSum =                   1208,
        EfDOrdEmployerSum =                 1209,
        EfDOrdPersonsCount =                1210,
        // the EFS-1 2023 editor's names of the keys above
        Td_EventsTable = EfsTd_EventsCount, StageBlocksTable = EfsStageBlocksCount, DsvEntriesTable = EfsDsvEntriesCount, Efs_2023__DsvOrders = EfsOrdOrdersCount,
        /// <summary>
        /// Every name on this line and the next seven resolves to an Efs key above; none brings a
        /// number of its own.
        /// </summary>
        Efs3_гл1_п101_ОтчетныйГод = EfStBPeriodYear, Efs3_гл1_п102_ТипСведений = EfStBCorrType, Efs3_гл1_п103_КорректировкаГод = EfStBCorrYear, Efs3_гл1_п30_СтажевыеПериоды = EfStBStageRecsCount, Зап_звт_лн_ИнфЛьгот = EfStgLhotaRecsCount,
        PROG_EFSV_TERR_COND = EfStLhTerrCond, PROG_EFSV_SPEC_COND = EfStLhSpecCond, PROG_EFSV_TERR_FACTOR = EfStLhTerrFactor, PROG_EFSV_TERR_RATE = EfStLhTerrRate, PROG_EFSV_LIST_POS = EfStLhListPos,
        PROG_EFSV_STAGE_COND = EfStLhStageCond, PROG_EFSV_STAGE_ADD = EfStLhStageAdd, PROG_EFSV_STAGE_MONTHS = EfStLhStageMonths, PROG_EFSV_STAGE_DAYS = EfStLhStageDays, PROG_EFSV_STAGE_HOURS = EfStLhStageHours, PROG_EFSV_STAGE_MINS = EfStLhStageMins,
        PROG_EFSV_EARLY_COND = EfStLhEarlyCond, PROG_EFSV_EARLY_MONTHS = EfStLhEarlyMonths, PROG_EFSV_EARLY_DAYS = EfStLhEarlyDays, PROG_EFSV_EARLY_HOURS = EfStLhEarlyHours, PROG_EFSV_EARLY_MINS = EfStLhEarlyMins,
        PROG_EFSV_EARLY_RATE = EfStLhEarlyRate, PROG_EFSV_EARLY_JUMPS = EfStLhEarlyJumps, PROG_EFSV_EARLY_DESCENTS = EfStLhEarlyDescents, PROG_EFSV_SOUT_NUMBER = EfStLhSoutNumber, PROG_EFSV_CLS_COD = EfStLhSoutClassCode,
        /// <summary>
        /// OrderID, WorkerSum and EmployerSum resolve to the entry keys 1301, 1308 and 1309, not to
        /// the order keys that the DsvOrders_ names on the next lines give.
        /// </summary>
        OrderID = EfDEntOrderID, WorkerSum = EfDEntWorkerSum, EmployerSum = EfDEntEmployerSum,
        DsvOrders_OrderID = EfDOrdOrderID, DsvOrders_Date = EfDOrdDate, DsvOrders_Number = EfDOrdNumber, DsvOrders_ExecDate = EfDOrdExecDate, DsvOrders_Sum = EfDOrdSum,
        DsvOrders_PeriodYear = EfDOrdPeriodYear, DsvOrders_ReestrNumber = EfDOrdReestrNumber, DsvOrders_WorkerSum = EfDOrdWorkerSum, DsvOrders_EmployerSum = EfDOrdEmployerSum, DsvOrders_PersonsCount = EfDOrdPersonsCount,
        /// <summary>
        /// All is a further name for -1.
        /// </summary>
        All = __AllKeys,
        /// <summary>
        /// Keys 1400 to 1462 are new numbers, one each in declaration order, and the aliases at the
        /// end of this run give shorter names to some of them.
        /// </summary>
        Efs2023_OrderAmountPfrEmployer = 1400,
        Efs2023_OrderAmountPfrWorker = 1401,
        Efs2023_OrderNo = 1402,
        /// <summary>
        /// The Ndfl2015 keys (1403 to 1408) are separate numbers, not aliases of the Ndfl person
        /// keys: Ndfl2015_Inn is 1407, while NdflInn is 201.
        /// </summary>
        Ndfl2015_BirthDate = 1403,
        Ndfl2015_IdNum = 1404,
        Ndfl2015_IdSeria = 1405,
        Ndfl2015_IdType = 1406,
        Ndfl2015_Inn = 1407,
        Ndfl2015_PayoutFlag = 1408,
        Ndfl2021FL_AbstractNum = 1409,
        /// <summary>
        /// The RSV_PERS keys take one number each from 1410 to 1440; none of them aliases the Rsv
        /// row keys 500 to 712.
        /// </summary>
        RSV_PERS_ADD_BASE_OR_LIMIT_B = 1410,
        RSV_PERS_ADD_CIVIL_FEES_OR_LIMIT_B = 1411,
        RSV_PERS_ADD_CODE = 1412,
        RSV_PERS_ADD_FEE = 1413,
        RSV_PERS_ADD_FEES_OR_LIMIT_B = 1414,
        RSV_PERS_ADD_FEE_VKS = 1415,
        RSV_PERS_ADD_FEE_VKS_MSP = 1416,
        RSV_PERS_ADD_SIZE = 1417,
        RSV_PERS_ADD_TAX = 1418,
        RSV_PERS_ADD_TAX_VKS = 1419,
        RSV_PERS_ADD_TAX_VKS_MSP = 1420,
        RSV_PERS_MAIN_BASE = 1421,
        RSV_PERS_MAIN_BASE_OR_LIMIT_B = 1422,
        RSV_PERS_MAIN_BASE_PART = 1423,
        RSV_PERS_MAIN_BASE_PART_CONTRACT = 1424,
        RSV_PERS_MAIN_CIVIL_BASE = 1425,
        RSV_PERS_MAIN_CIVIL_BASE_MSP = 1426,
        RSV_PERS_MAIN_CIVIL_BASE_PART_CONTRACT_VKS = 1427,
        RSV_PERS_MAIN_CIVIL_BASE_PART_VKS = 1428,
        RSV_PERS_MAIN_CIVIL_BASE_VKS = 1429,
        RSV_PERS_MAIN_CIVIL_FEES = 1430,
        RSV_PERS_MAIN_CIVIL_FEES_OR_LIMIT_B = 1431,
        RSV_PERS_MAIN_CIVIL_FEES_PART = 1432,
        RSV_PERS_MAIN_CIVIL_FEES_PART_CONTRACT = 1433,
        RSV_PERS_MAIN_CODE = 1434,
        RSV_PERS_MAIN_FEES = 1435,
        RSV_PERS_MAIN_FEES_OR_LIMIT_B = 1436,
        RSV_PERS_MAIN_SIZE = 1437,
        RSV_PERS_MAIN_TAX = 1438,
        RSV_PERS_MAIN_TAX_CIVIL = 1439,
        RSV_PERS_MAIN_TAX_CIVIL_MSP = 1440,
        /// <summary>
        /// The Rsv2017_Table keys continue at 1441 to 1462, again with new numbers.
        /// </summary>
        Rsv2017_Table5_2_PastPeriodPersonCode = 1441,
        Rsv2017_Table5_2_PastPeriodPersonCodesCount = 1442,
        Rsv2017_Table5_2_PastPeriodPersonCurrentPayCost = 1443,
        Rsv2017_Table5_2_PastPeriodPersonOpsPayCost = 1444,
        Rsv2017_Table5_2_PastPeriodPersonPosRatePayCost = 1445,
        Rsv2017_Table5_3_PastPeriodActivitiesCivilIncome = 1446,
        Rsv2017_Table5_3_PastPeriodActivitiesIncome = 1447,
        Rsv2017_Table5_3_PastPeriodActivitiesIncomeTax = 1448,
        Rsv2017_Table5_3_PastPeriodOpsCivilIncome = 1449,
        Rsv2017_Table5_3_PastPeriodOpsIncome = 1450,
        Rsv2017_Table5_3_PastPeriodOpsIncomeTax = 1451,
        Rsv2017_Table5_3_PastPeriodRemCivilIncome = 1452,
        Rsv2017_Table5_3_PastPeriodRemIncome = 1453,
        Rsv2017_Table5_3_PastPeriodRemIncomeTax = 1454,
        Rsv2017_Table7_2_PastPeriodPersonCode = 1455,
        Rsv2017_Table7_2_PastPeriodPersonCodesCount = 1456,
        Rsv2017_Table7_2_PastPeriodPersonCurrentPayCost = 1457,
        Rsv2017_Table7_2_PastPeriodPersonOpsPayCost = 1458,
        Rsv2017_Table7_2_PastPeriodPersonPosRatePayCost = 1459,
        Rsv2017_Table7_3_PastPeriodActivitiesIncomeTax = 1460,
        Rsv2017_Table7_3_PastPeriodOpsIncomeTax = 1461,
        Rsv2017_Table7_3_PastPeriodRemIncomeTax = 1462,
        /// <summary>
        /// These aliases end the run: DsvOrderNumber is 1402, and Inn is Ndfl2015_Inn (1407), so
        /// the bare name Inn is not NdflInn (201).
        /// </summary>
        DsvOrderNumber = Efs2023_OrderNo, NdflCorrectionNumber = Ndfl2021FL_AbstractNum, Inn = Ndfl2015_Inn, BirthDate = Ndfl2015_BirthDate,
        /// <summary>
        /// PCertType, PSeries, PNumber and PaymentFlag resolve to 1406, 1405, 1404 and 1408.
        /// </summary>
        PCertType = Ndfl2015_IdType, PSeries = Ndfl2015_IdSeria, PNumber = Ndfl2015_IdNum, PaymentFlag = Ndfl2015_PayoutFlag,
        // RSV-2017 past-period sums: keys of a row follow one another (base +0..+5, tax and fees +0..+2)
        RsvSpravB1_Count = 1500, RsvSpravB1_Code = 1501, RsvSpravB1_1_Base = 1502, RsvSpravB1_1_Tax = 1508, Custom_RsvSpravB1_1_FeesBase = 1511,
        /// <summary>
        /// The ranges do not overlap: the first group's base ends at 1502 + 5 = 1507, before its
        /// tax at 1508, and its fees base ends at 1511 + 2 = 1513, before this group's count at
        /// 1514. This group's fees run 1516 to 1518 and its tax 1519 to 1521, below the next block
        /// at 1530.
        /// </summary>
        RsvSpravB1_2_Count = 1514, RsvSpravB1_2_Code = 1515, RsvSpravB1_2_Fees = 1516, RsvSpravB1_2_Tax = 1519,
        /// <summary>
        /// The numbers 1530 to 1560 are consecutive in declaration order, one per name.
        /// </summary>
        NDPISVMQ = 1530, NDPISVMW = 1531, NDPISVMAB = 1532, NDPISVMAC = 1533, NDPISVMAD = 1534, NDPISVMR = 1535, NDPISVMS = 1536, NDPISVMT = 1537,
        NDPISVMK = 1538, NDPISVML = 1539, NDPISVMM = 1540, NDPISVMV = 1541, NDPISVMX = 1542, NDPISVMY = 1543, NDPISVMN = 1544, NDPISVMO = 1545,
        NDPISVMP = 1546, NDPISVMA = 1547, NDPISVMB = 1548, NDPISVMC = 1549, NDPISVZQ = 1550, NDPISVZW = 1551, NDPISVZBB = 1552, NDPISVZBC = 1553,
        NDPISVZBD = 1554, NDPISVZB = 1555, NDPISVZC = 1556, NDPISVZD = 1557, NDPISVZE = 1558, NDPISVZF = 1559, NDPISVZG = 1560,
        // keys of the older PFR queries, named with their numbers
        Str201 = 201, Str202 = 202, Str210 = 210, Str211 = 211, Str212 = 212, Str403 = 403, Int500 = 500, Str501 = 501, Dec502 = 502, Dec503 = 503,
        /// <summary>
        /// Each name carries its number in it: Dec511 is 511, the same member as RsvMainTax1 and
        /// K511.
        /// </summary>
        Dec504 = 504, Dec505 = 505, Dec506 = 506, Dec507 = 507, Dec508 = 508, Dec509 = 509, Dec510 = 510, Dec511 = 511, Dec512 = 512, Dec513 = 513,
        /// <summary>
        /// Int700 and Str701 to Dec707 equal the Rsv additional-row keys 700 to 707.
        /// </summary>
        Int700 = 700, Str701 = 701, Dec702 = 702, Dec703 = 703, Dec704 = 704, Dec705 = 705, Dec706 = 706, Dec707 = 707,
        /// <summary>
        /// __All is a third name for -1.
        /// </summary>
        __All = __AllKeys,
        // Keys the print provider (024 B2PrnProviderPFR) reads; new meanings, numbers apart from the rest.
        Mediator_963_2023_GUID = 9001,
        Mediator_963_2023_Дата = 9002,
        Mediator_963_2023_ДатаИсполнения = 9003,
        Mediator_963_2023_КоличествоЗЛ = 9004,
        Mediator_963_2023_Номер = 9005,
        Mediator_963_2023_НомерРеестра = 9006,
        Mediator_963_2023_ОтчетныйПериод = 9007,
        Mediator_963_2023_СуммаВзносов = 9008,
        Mediator_963_2023_СуммаДСВ = 9009,
        Mediator_963_2023_СуммаИтого = 9010,
        _3_iBz_СтрахЛицо = 9011,
        _3_iBz_зззчСтрахЛицо = 9012,
        _3_iBz_паттернСтрахЛицо = 9013,
        _3_iChS_ОПСЛицо = 9014,
        _3_iChS_СтрахЛицо = 9015,
        _3_iChS_зззчСтрахЛицо = 9016,
        _3_iChS_паттернСтрахЛицо = 9017,
        _3_iChSvzn_СтрахЛицо = 9018,
        _3_iChSvzn_зззчСтрахЛицо = 9019,
        _3_iChSvzn_паттернЛицо = 9020,
        _3_iChSvzn_паттернСтрахЛицо = 9021,
        _3_iChSvzn_чсвУПОЛицо = 9022,
        _3_iKolZapChS_Основной = 9023,
        _3_iKolZapNcsv_Основной = 9024,
        _3_sLastName_ОПСЛицо = 9025,
        _3_sLastName_СтрахЛицо = 9026,
        _3_sSnils_ОПСЛицо = 9027,
        _3_sSnils_СтрахЛицо = 9028,
        _3_sSnils_зззчСтрахЛицо = 9029,
        _3_sSnils_паттернЛицо = 9030,
        _3_sSnils_паттернСтрахЛицо = 9031,
        _3_sSnils_чсвУПОЛицо = 9032,
        ВыплатыРесурсы6НДФЛ = 9033,
        ГодВозникновения6НДФЛ = 9034,
        ДатаВосстановления = 9035,
        ДатаДоходаВыплаты6НДФЛ = 9036,
        ДатаПеречисленияНалога6НДФЛ = 9037,
        ДатаПриостановления = 9038,
        ДатаУдержанияНалога6НДФЛ = 9039,
        ЗСВВнутр = 9040,
        ЗСВВнутр_СтрахВзносы = 9041,
        ЗСВВнутр_СтрахВзносыНакопл = 9042,
        ЗаписьКорректируемая = 9043,
        ИдентификаторФайла = 9044,
        КПП6НДФЛ = 9045,
        КодВида6НДФЛ = 9046,
        КодОКСМюл6НДФЛ = 9047,
        КодПодчиненностиВидДеят = 9048,
        КодПодчиненностиВидДеятСтрахРаботодателя = 9049,
        КодПодчиненностиТерФАП = 9050,
        КодПодчиненностиТерФОМС = 9051,
        КодСтраныюл6НДФЛ = 9052,
        КодТерОргПолуч = 9053,
        МестоВыплаты6НДФЛ = 9054,
        МесяцВозникновения6НДФЛ = 9055,
        НалогРесурсы6НДФЛ = 9056,
        НалогиРесурсы6НДФЛ = 9057,
        НомерВКорпоративнойСети = 9058,
        НомерПП6НДФЛ6НДФЛ = 9059,
        ОКВЭД = 9060,
        ОКВЭДНовый = 9061,
        ОКТМОфл6НДФЛ = 9062,
        ОКТМОюл6НДФЛ = 9063,
        ОбъемСведенийSUBDOCS_ID = 9064,
        ОбъемСведенийVolume_ID = 9065,
        Основание = 9066,
        ОснованиеИное = 9067,
        ОснованиеИнойПериодСостояния = 9068,
        ОстатокСуммСвязСпред = 9069,
        ПериодДатаНачала = 9070,
        ПериодДатаОкончания = 9071,
        Полоса = 9072,
        Пособия6НДФЛ = 9073,
        ПризнакНалоговогоАгентафл6НДФЛ = 9074,
        ПризнакНалоговогоАгентаюл6НДФЛ = 9075,
        /// <summary>
        /// The numbers inside these names are not their values:
        /// Раздел3_РСВ_1035_Исходные_700_КоличествоСтраниц is 9076, not 700.
        /// </summary>
        Раздел3_РСВ_1035_Исходные_700_КоличествоСтраниц = 9076,
        Раздел3_РСВ_1035_Исходные_701_ФамИмяОтч = 9077,
        Раздел3_РСВ_1035_Исходные_702_НомерПФР = 9078,
        Раздел3_РСВ_1035_Исходные_703_ФамИмяОтч = 9079,
        Раздел3_РСВ_1035_Исходные_704_ФамИмяОтч = 9080,
        Раздел3_РСВ_1035_Исходные_705_Итого = 9081,
        Раздел3_РСВ_1035_Исходные_706_Итого = 9082,
        Раздел3_РСВ_1035_Исходные_707_Итого = 9083,
        Раздел3_РСВ_1035_Корректировки_500_КоличествоСтраниц = 9084,
        Раздел3_РСВ_1035_Корректировки_501_ФамИмяОтч = 9085,
        Раздел3_РСВ_1035_Корректировки_502_НомерПФР = 9086,
        Раздел3_РСВ_1035_Корректировки_503_ФамИмяОтч = 9087,
        Раздел3_РСВ_1035_Корректировки_504_ФамИмяОтч = 9088,
        Раздел3_РСВ_1035_Корректировки_505_ПериодВ_г_ = 9089,
        Раздел3_РСВ_1035_Корректировки_506_Работодатель__РегНомерПФР = 9090,
        Раздел3_РСВ_1035_Корректировки_507_Работодатель__РегНомерПФР = 9091,
        Раздел3_РСВ_1035_Корректировки_508_ПериодС_г_по_г_ = 9092,
        Раздел3_РСВ_1035_Корректировки_509_ПериодВ_г_ = 9093,
        Раздел3_РСВ_1035_Корректировки_510_ПериодВ_г_ = 9094,
        Раздел3_РСВ_1035_Корректировки_511_ПериодПолУпл__7xx_ = 9095,
        Раздел3_РСВ_1035_Корректировки_512_ПериодС_г_по_г_ = 9096,
        Раздел3_РСВ_1035_Корректировки_513_ПериодС_г_по_г_ = 9097,
        Раздел3_РСВ_1035_Корректировки_518_Работодатель__РегНомерПФР = 9098,
        Раздел3_РСВ_1035_Корректировки_519_Подтариф__НомерПФР = 9099,
        Раздел3_РСВ_1035_Корректировки_520_Условия__НомерПФР = 9100,
        Реквизиты6НДФЛ = 9101,
        СТД001_Файл_ИННЮЛ = 9102,
        СТД003_ПачкаXML_Период = 9103,
        СТД004_ПачкаXML_КПП = 9104,
        СТД101_ПачкаXML_улФЛ_СумВыпл = 9105,
        СТД102_ПачкаXML_улФЛ_УдержНалог = 9106,
        СТД102_ПачкаXML_улФЛ_УдержНалог_СумДохНалУдерж = 9107,
        СТД102_ПачкаXML_улФЛ_УдержНалог_СумНалПредВычет = 9108,
        СТД103_ПачкаXML_улФЛ_СведДох = 9109,
        СТД104_ПачкаXML_улФЛ_НалПер = 9110,
        СТД104_ПачкаXML_улФЛ_НалПер_ДатаПл = 9111,
        СТД104_ПачкаXML_улФЛ_НалПер_НомПл = 9112,
        СТД104_ПачкаXML_улФЛ_НалПер_НомПор = 9113,
        СТД104_ПачкаXML_улФЛ_НалПер_СумНалПер = 9114,
        СТД105_СведДох_КодДохода = 9115,
        СТД106_СведДох_НачПер = 9116,
        СТД107_СведДох_КонПер = 9117,
        СТД108_СведДох_СведДохОсвоб = 9118,
        СТД108_СведДох_СведДохОсвоб_СумСтавка = 9119,
        СТД109_ПачкаXML_улФЛ_НомСпр = 9120,
        СТД109_СведДох_СведДохОсвоб_КодВычета = 9121,
        СТД110_ПачкаXML_улФЛ_ДатаСпр = 9122,
        СТД110_ПачкаXML_улФЛ_СумВыпл_ДатаВыпл = 9123,
        СТД112_ПачкаXML_улФЛ_СумВыпл_ИзлУдержНал = 9124,
        СТД113_ПачкаXML_улФЛ_СумВыпл_НеУдержНал = 9125,
        СТД114_ПачкаXML_улФЛ_СумВыпл_ВыплСумНал = 9126,
        СТД115_ПачкаXML_улФЛ_СумВыпл_НалПер = 9127,
        СТД116_ПачкаXML_улФЛ_СумВыпл_ДатаУдержНал = 9128,
        СТД118_ПачкаXML_улФЛ_СумВыпл_НалБаза = 9129,
        СТД119_ПачкаXML_улФЛ_СумВыпл_НалИсч = 9130,
        СТД120_ПачкаXML_улФЛ_СумВыпл_НалУдерж = 9131,
        СТД120_ПачкаXML_улФЛ_СумВыпл_СтавкаНал = 9132,
        СТД121_ПачкаXML_улФЛ_СумВыпл_ДатаНалПеречисл = 9133,
        Смена_ОГРН_ИП = 9134,
        СрокПеречисленияНалога6НДФЛ = 9135,
        СтавкаНалога6НДФЛ = 9136,
        Сумма6НДФЛ = 9137,
        СуммаДату6НДФЛ = 9138,
        СуммаЕжегодная6НДФЛ = 9139,
        СуммаНалога6НДФЛ = 9140,
        ФИО = 9141,
        ФИО_Имя = 9142,
        ФИО_Фамилия = 9143,
        Характер = 9144,
        ЭкземплярИдент = 9145,
        /// <summary>
        /// The same holds for the Код500 to Код707 endings: Код500 is 9146, so these names do not
        /// alias RsvMainRecsCount or the other 500 and 700 keys.
        /// </summary>
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код500 = 9146,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код501 = 9147,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код502 = 9148,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код503 = 9149,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код504 = 9150,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код505 = 9151,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код506 = 9152,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код507 = 9153,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код508 = 9154,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код509 = 9155,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код510 = 9156,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код511 = 9157,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код512 = 9158,
        айФЛDuplicationСведенийСтраховойРезерв_МП_Код513 = 9159,
        айФЛDuplicationСведенийСтраховойРезерв_РП_Код700 = 9160,
        айФЛDuplicationСведенийСтраховойРезерв_РП_Код701 = 9161,
        айФЛDuplicationСведенийСтраховойРезерв_РП_Код702 = 9162,
        айФЛDuplicationСведенийСтраховойРезерв_РП_Код703 = 9163,
        айФЛDuplicationСведенийСтраховойРезерв_РП_Код704 = 9164,
        айФЛDuplicationСведенийСтраховойРезерв_РП_Код705 = 9165,
        айФЛDuplicationСведенийСтраховойРезерв_РП_Код706 = 9166,
        /// <summary>
        /// 9167 is the last number of this block; the check block further down starts at 9201.
        /// </summary>
        айФЛDuplicationСведенийСтраховойРезерв_РП_Код707 = 9167,

        //--- SZV-M 2016 options: form type and the period a supplementing or cancelling form refers to
        SzvMCorrType = 803, SzvMCorrYear = 804, SzvMCorrMonth = 805,
        // names the common address, passport and address-source records (006) give their offsets
        PFR_AddressType = AddrAddressType, PFR_KLADRCode = AddrKladrCode, PFR_CountryId = AddrCountryID, PFR_ZipCode = AddrZipCode, PFR_RegionID = AddrRegionID, PFR_Area = AddrArea, PFR_City = AddrCity, PFR_Locality = AddrLocality, PFR_Street = AddrStreet, PFR_House = AddrHouse,
        /// <summary>
        /// These are address offsets, not whole keys: PFR_Build is the offset 10, and added to
        /// NdflRusAddress it gives 230.
        /// </summary>
        PFR_Build = AddrBuild, PFR_Apartment = AddrApartment, PFR_AbArea = AddrAbArea, PFR_AbCity = AddrAbCity, PFR_AbLocality = AddrAbLocality, PFR_AbStreet = AddrAbStreet, PFR_AbHouse = AddrAbHouse, PFR_AbBuild = AddrAbBuild, PFR_AbApartment = AddrAbApartment, PFR_NonStruct = AddrNonStruct,
        /// <summary>
        /// CertType to IssueCode resolve to the passport offsets 0 to 5.
        /// </summary>
        CertType = PassportCertType, Series = PassportSeries, Number = PassportNumber, IssueDate = PassportIssueDate, IssueOrg = PassportIssueOrg, IssueCode = PassportIssueCode,
        /// <summary>
        /// CountryID and NonStruct here are the foreign source offsets 1 and 2, not AddrCountryID
        /// (2) or AddrNonStruct (19), which PFR_CountryId and PFR_NonStruct name.
        /// </summary>
        Rus_AddrSource = RusAddrSrcSourceType, Rus_AddrCustom = RusAddrSrcCustomAddress, AddrSource = FgnAddrSrcSourceType, CountryID = FgnAddrSrcCountryID, NonStruct = FgnAddrSrcNonStruct,
        // RSV list rules: the main-rate and additional-rate lists (as the 2022 record writes them, 500 and 700)
        MainSectionList = RsvMainRecsCount, IO_SSHY_127_0903_01 = RsvMainRecsCount, Group_Main = RsvMainRecsCount, RSV_TARIFF_LIST = RsvMainRecsCount, RsvMainRecs = RsvMainRecsCount,
        /// <summary>
        /// The additional-list names resolve to 700, just as the main-list names above resolve to
        /// 500.
        /// </summary>
        AddSectionList = RsvAddRecsCount, IO_SSHY_147_0904_01 = RsvAddRecsCount, Group_Additional = RsvAddRecsCount, RSV_PREF_LIST = RsvAddRecsCount, RsvAddRecs = RsvAddRecsCount,
        // RSV 2025 person-linking keys, the same cells its record writes
        kdSnils = RsvSnils, kdInn = RsvInn, kdBirthDay = RsvBirthDate, kdCoutry = RsvCitizenshipID, kdSex = RsvGender, kdCertType = RsvCertType, kdSeriaNum = RsvSeriesNumber,
        // person-linking keys the sub-document implementers read: the cells their record writes for the same person field
        DokumCodeInVklad = CitizenshipType, SZVSTAGE_DATA_SNILS = RootRec_Snils, Ndfl_Inn = NdflRecord_Inn, Ndfl_BirthDate = NdflRecord_BirthDate, Ndfl_CitizenshipCode = NdflRecord_CitizenshipId,
        /// <summary>
        /// These resolve through chains of aliases, some declared further down: C_Ndfl_2024_Inn is
        /// ИНН, which is NdflInn, 201, and RSV_DataPers_Snils is IO_SSHY_029_0902_01, which is
        /// RsvSnils, 200.
        /// </summary>
        Ndfl_ResidentStatus = NdflRecord_ResidentStatus, Ndfl_PaspType = NdflLinkDocCode, C_Ndfl_2024_Inn = ИНН, C_Ndfl_2024_BirthDate = ДатаРожд, C_Ndfl_2024_Citizenship = Гражданство,
        C_Ndfl_2024_ResidentStatus = Статус, C_Ndfl_2024_PassportCertType = ДокТипКод, RSV_DataPers_Snils = IO_SSHY_029_0902_01, RSV_DataPers_Inn = IO_SSHY_030_0902_01, RSV_DataPers_BirthDt = IO_SSHY_031_0902_01,
        RSV_DataPers_CountryId = IO_SSHY_032_0902_01, RSV_DataPers_Gender = IO_SSHY_035_0902_01, RSV_DataPers_PassportType = IO_SSHY_039_0902_01, RSV_DataPers_PassportSerNum = IO_SSHY_040_0902_01, RSV_Data_Type15_Snils = RsvRootRecSnils,
        /// <summary>
        /// The RSV_Data_Type15 names reach the Rsv person keys 200 to 211 through the RsvRootRec
        /// aliases.
        /// </summary>
        RSV_Data_Type15_Inn = RsvRootRecInn, RSV_Data_Type15_BirthDate = RsvRootRecBirthDate, RSV_Data_Type15_CitizenshipId = RsvRootRecCitizenship, RSV_Data_Type15_Gender = RsvRootRecGender, RSV_Data_Type15_CertType = RsvRootRecCertType,
        RSV_Data_Type15_SeriesNumber = RsvRootRecSeriesNumber,
        // names the personified-form records (006) give these keys in their cell rules, matched by the property each rule stores
        AUTOCALC = NdflShAutoCalcTax, AddCode = RsvAddCode, AddFees1 = RsvAddFees1, AddFees2 = RsvAddFees2, AddFees3 = RsvAddFees3, AddFeesPast = RsvAddFeesPast,
        /// <summary>
        /// The AddRec names on this line and the next three each resolve to an Rsv main or
        /// additional key; for example, AddRecInsurAmt1 is RsvMainBase1 (505).
        /// </summary>
        AddRecCivilContrAmt1 = RsvMainCivilBase1, AddRecCivilContrAmt2 = RsvMainCivilBase2, AddRecCivilContrAmt3 = RsvMainCivilBase3, AddRecCivilContrAmtTotal = RsvMainCivilBasePast, AddRecInsurAmt1 = RsvMainBase1, AddRecInsurAmt2 = RsvMainBase2,
        AddRecInsurAmt3 = RsvMainBase3, AddRecInsurAmtTotal = RsvMainBasePast, AddRecInsurContr1 = RsvMainTax1, AddRecInsurContr2 = RsvMainTax2, AddRecInsurContr3 = RsvMainTax3, AddRecInsurContrTotal = RsvMainTaxPast,
        AddRecMonthPayment1 = RsvMainFees1, AddRecMonthPayment2 = RsvMainFees2, AddRecMonthPayment3 = RsvMainFees3, AddRecMonthPaymentTotal = RsvMainFeesPast, AddRecPreviousPeriodSum = RsvAddFeesPast, AddRecPreviousPeriodTax = RsvAddTaxPast,
        AddRecSum = RsvAddFees1, AddRecSum1 = RsvAddFees2, AddRecSum2 = RsvAddFees3, AddRecTax = RsvAddTax1, AddRecTax1 = RsvAddTax2, AddRecTax2 = RsvAddTax3,
        /// <summary>
        /// BadDateDay and BadDateMonth here, with BadDateYear on the next line, resolve to the Efs
        /// keys 214 to 216.
        /// </summary>
        AddTax1 = RsvAddTax1, AddTax2 = RsvAddTax2, AddTax3 = RsvAddTax3, AddTaxPast = RsvAddTaxPast, BadDateDay = EfsSbdDay, BadDateMonth = EfsSbdMonth,
        /// <summary>
        /// CitizenshipType is EfsCitizenshipID (203), and Citizenship, just before it, is
        /// RsvCitizenshipID, which is also 203.
        /// </summary>
        BadDateYear = EfsSbdYear, Calculated = NdflShCalculTax, CheckSumNeHold = NdflShTakenTaxSameAsCalc, CheckSumOver = NdflShTransferredSameAsTaken, Citizenship = RsvCitizenshipID, CitizenshipType = EfsCitizenshipID,
        CopyCorrOrigin = RsvCopyCorrOrigin, CorrectionNum = NdflCorrNum, EARLY_COND = SzvStageLhEarlyCond, EARLY_DAYS = SzvStageLhEarlyDays, EARLY_DESCENTS = SzvStageLhEarlyDescents, EARLY_HOURS = SzvStageLhEarlyHours,
        EARLY_JUMPS = SzvStageLhEarlyJumps, EARLY_MINS = SzvStageLhEarlyMins, EARLY_MONTHS = SzvStageLhEarlyMonths, EARLY_RATE = SzvStageLhEarlyRate, EQCALCULATED = NdflShTakenTaxSameAsCalc, EQWITHHELD = NdflShTransferredSameAsTaken,
        /// <summary>
        /// The numbers in the F1 names are not key numbers: F1_Dec_12_100_Month1 is RsvMainTax1
        /// (511), not 12.
        /// </summary>
        ExportAllMonths = RsvExportAllMonths, F1_Dec_10_100_Month2 = RsvMainCivilBase2, F1_Dec_11_100_Month3 = RsvMainCivilBase3, F1_Dec_12_100_Month1 = RsvMainTax1, F1_Dec_13_100_Month2 = RsvMainTax2, F1_Dec_14_100_Month3 = RsvMainTax3,
        F1_Dec_15_100_PastTotalFees = RsvMainFeesPast, F1_Dec_16_100_PastTotalBase = RsvMainBasePast, F1_Dec_17_100_PastTotalCivilBase = RsvMainCivilBasePast, F1_Dec_18_100_PastTotalTax = RsvMainTaxPast, F1_Dec_3_100_Month1 = RsvMainFees1, F1_Dec_4_100_Month2 = RsvMainFees2,
        F1_Dec_5_100_Month3 = RsvMainFees3, F1_Dec_6_100_Month1 = RsvMainBase1, F1_Dec_7_100_Month2 = RsvMainBase2, F1_Dec_8_100_Month3 = RsvMainBase3, F1_Dec_9_100_Month1 = RsvMainCivilBase1, F1_Str_2_Code = RsvMainCode,
        F2_Base1 = RsvMainBase1, F2_Base2 = RsvMainBase2, F2_Base3 = RsvMainBase3, F2_BasePast = RsvMainBasePast, F2_CivilBase1 = RsvMainCivilBase1, F2_CivilBase2 = RsvMainCivilBase2,
        F2_CivilBase3 = RsvMainCivilBase3, F2_CivilBasePast = RsvMainCivilBasePast, F2_CivilFees1 = RsvMainCivilFees1, F2_CivilFees2 = RsvMainCivilFees2, F2_CivilFees3 = RsvMainCivilFees3, F2_CivilFeesPast = RsvMainCivilFeesPast,
        F2_Code = RsvMainCode, F2_Fees1 = RsvMainFees1, F2_Fees2 = RsvMainFees2, F2_Fees3 = RsvMainFees3, F2_FeesPast = RsvMainFeesPast, F2_Tax1 = RsvMainTax1,
        /// <summary>
        /// INCREMS is the sheet advance payment (708). The IO_SSHY names on this line and the next
        /// are the Rsv person keys 200 to 211.
        /// </summary>
        F2_Tax2 = RsvMainTax2, F2_Tax3 = RsvMainTax3, F2_TaxPast = RsvMainTaxPast, INCREMS = NdflShAdvancePayment, IO_SSHY_029_0902_01 = RsvSnils, IO_SSHY_030_0902_01 = RsvInn,
        IO_SSHY_031_0902_01 = RsvBirthDate, IO_SSHY_032_0902_01 = RsvCitizenshipID, IO_SSHY_035_0902_01 = RsvGender, IO_SSHY_039_0902_01 = RsvCertType, IO_SSHY_040_0902_01 = RsvSeriesNumber, IdentityCardNumber = RsvSeriesNumber,
        /// <summary>
        /// The KSTR_DATA_IS names resolve to the active flags 221 to 223, and KSTR_DATA_VAL_NUM
        /// resolves to RsvCitizenshipID (203).
        /// </summary>
        IdentityCardType = RsvCertType, IsBadDate = EfsIsSbd, KSTR_DATA_IS_OMS = RsvActiveOMS, KSTR_DATA_IS_OPS = RsvActiveOPS, KSTR_DATA_IS_OSS = RsvActiveOSS, KSTR_DATA_VAL_NUM = RsvCitizenshipID,
        LIST_POS = SzvStageLhListPos, NDDLKBK = NdflShKbk, NDFLRate = NdflShRate, NDFL_AdvancePayment = NdflShAdvancePayment, NDFL_AutoCalcTax = NdflShAutoCalcTax, NDFL_BadyraDattTt = NdflBirthDate,
        NDFL_CalculTax = NdflShCalculTax, NDFL_ForeignTax = NdflShForeignTax, NDFL_Grajdanctvo = NdflCitizenshipID, NDFL_INNFL = NdflInn, NDFL_Kbk = NdflShKbk, NDFL_NomKorr = NdflCorrNum,
        NDFL_NonTakenIncome = NdflShNonTakenIncome, NDFL_NonTakenTax = NdflShNonTakenTax, NDFL_OPT_ADD_ONE_RATE = NdflOptAddOneRate, NDFL_OPT_AUTO_CALC = NdflOptAutoCalcTax, NDFL_OPT_TAKEN_TAX_SAME = NdflOptTakenTaxSameAsCalc, NDFL_OPT_TRANSFER_TAX_SAME = NdflOptTransferredTaxSameAsTaken,
        NDFL_OvertakenTax = NdflShOvertakenTax, NDFL_ProfitTaxCredit = NdflShProfitTaxCredit, NDFL_Rate = NdflShRate, NDFL_Status = NdflResidentStatus, NDFL_TakenTax = NdflShTakenTax, NDFL_TakenTaxSameAsCalc = NdflShTakenTaxSameAsCalc,
        NDFL_TaxingIncome = NdflShTaxingIncome, NDFL_TotalIncomes = NdflShTotalIncomes, NDFL_credno = NdflPassportNumber, NDFL_credser = NdflPassportSeries, NDFL_credtype = NdflPassportCertType, NdflAddOneRate = NdflOptAddOneRate,
        /// <summary>
        /// NdflLinkDoc names resolve to the passport keys 210 to 212, and NdflRecord_ names resolve
        /// to the person keys 201 to 204; the person-linking names above go through them.
        /// </summary>
        NdflAutoCalcTaxKey = NdflOptAutoCalcTax, NdflLinkDocCode = NdflPassportCertType, NdflLinkDocNumber = NdflPassportNumber, NdflLinkDocSeries = NdflPassportSeries, NdflRecord_BirthDate = NdflBirthDate, NdflRecord_CitizenshipId = NdflCitizenshipID,
        NdflRecord_Inn = NdflInn, NdflRecord_ResidentStatus = NdflResidentStatus, NdflReorgInn = NdflOptReorgInn, NdflReorgKey = NdflOptIsReorg, NdflReorgKpp = NdflOptReorgKpp, NdflReorgName = NdflOptReorgName,
        NdflReorgOktmo = NdflOptReorgOktmo, NdflReorgType = NdflOptReorgType, NdflTakenTaxSameAsCalcKey = NdflOptTakenTaxSameAsCalc, NdflTransferredTaxSameAsTakenKey = NdflOptTransferredTaxSameAsTaken, NotWithholded = NdflShNonTakenTax, OPCD = RsvSnils,
        /// <summary>
        /// OPT_0903_01_SSHY and OPT_0904_01_SSHY resolve to the Rsv options 281 and 282.
        /// </summary>
        OPT_0903_01_SSHY = RsvCopyCorrOrigin, OPT_0904_01_SSHY = RsvExportAllMonths, OverWithholded = NdflShOvertakenTax, PPER_BTDT = RsvBirthDate, PPER_DOCD = RsvCertType, PPER_DOCNUM = RsvSeriesNumber,
        PPER_INN = RsvInn, PPER_SEX = RsvGender, RSV_2017_MainRec_Base1 = RsvMainBase1, RSV_2017_MainRec_Base2 = RsvMainBase2, RSV_2017_MainRec_Base3 = RsvMainBase3, RSV_2017_MainRec_BasePast = RsvMainBasePast,
        RSV_2017_MainRec_CivilBase1 = RsvMainCivilBase1, RSV_2017_MainRec_CivilBase2 = RsvMainCivilBase2, RSV_2017_MainRec_CivilBase3 = RsvMainCivilBase3, RSV_2017_MainRec_CivilBasePast = RsvMainCivilBasePast, RSV_2017_MainRec_Code = RsvMainCode, RSV_2017_MainRec_Fees1 = RsvMainFees1,
        RSV_2017_MainRec_Fees2 = RsvMainFees2, RSV_2017_MainRec_Fees3 = RsvMainFees3, RSV_2017_MainRec_FeesPast = RsvMainFeesPast, RSV_2017_MainRec_Tax1 = RsvMainTax1, RSV_2017_MainRec_Tax2 = RsvMainTax2, RSV_2017_MainRec_Tax3 = RsvMainTax3,
        RSV_2017_MainRec_TaxPast = RsvMainTaxPast, Rate = NdflShRate, RootRec_IsDismiss1231 = SzvStageIsDismiss1231, RootRec_MakeupDate = SzvStageMakeupDate, RootRec_PensionAddCharges = SzvStagePensionAddCharges, RootRec_PensionMainCharges = SzvStagePensionMainCharges,
        RootRec_Snils = SzvStageSnils, Rsv2026_Base1 = RsvMainBase1, Rsv2026_Base2 = RsvMainBase2, Rsv2026_Base3 = RsvMainBase3, Rsv2026_BasePast = RsvMainBasePast, Rsv2026_CivilBase1 = RsvMainCivilBase1,
        Rsv2026_CivilBase2 = RsvMainCivilBase2, Rsv2026_CivilBase3 = RsvMainCivilBase3, Rsv2026_CivilBasePast = RsvMainCivilBasePast, Rsv2026_CivilFees1 = RsvMainCivilFees1, Rsv2026_CivilFees2 = RsvMainCivilFees2, Rsv2026_CivilFees3 = RsvMainCivilFees3,
        /// <summary>
        /// The Rsv2026 names map onto the same main keys as the F2 and RSV_2017_MainRec names.
        /// Rsv2026_IsDisabled, which has no digit, is RsvMainIsDisabled1 (522).
        /// </summary>
        Rsv2026_CivilFeesPast = RsvMainCivilFeesPast, Rsv2026_Fees1 = RsvMainFees1, Rsv2026_Fees2 = RsvMainFees2, Rsv2026_Fees3 = RsvMainFees3, Rsv2026_FeesPast = RsvMainFeesPast, Rsv2026_IsDisabled = RsvMainIsDisabled1,
        Rsv2026_IsDisabled2 = RsvMainIsDisabled2, Rsv2026_IsDisabled3 = RsvMainIsDisabled3, Rsv2026_SprRsv7Code = RsvMainCode, Rsv2026_Tax1 = RsvMainTax1, Rsv2026_Tax2 = RsvMainTax2, Rsv2026_Tax3 = RsvMainTax3,
        /// <summary>
        /// RsvOptionAutoCalc, RsvOptionCorrOrigin and RsvOptionExportAllMonths resolve to 290, 281
        /// and 282, and the RsvRootRec names resolve to the person keys.
        /// </summary>
        Rsv2026_TaxPast = RsvMainTaxPast, RsvOptionAutoCalc = RsvAutoCalc, RsvOptionCorrOrigin = RsvCopyCorrOrigin, RsvOptionExportAllMonths = RsvExportAllMonths, RsvRootRecBirthDate = RsvBirthDate, RsvRootRecCertType = RsvCertType,
        RsvRootRecCitizenship = RsvCitizenshipID, RsvRootRecGender = RsvGender, RsvRootRecInn = RsvInn, RsvRootRecSeriesNumber = RsvSeriesNumber, RsvRootRecSnils = RsvSnils, SG_AutoCalculation = RsvAutoCalc,
        SG_Citizenship = RsvCitizenshipID, SG_CopyCorrOrigin = RsvCopyCorrOrigin, SG_DtBirth = RsvBirthDate, SG_ExportAllMonths = RsvExportAllMonths, SG_FormDoc = RsvCertType, SG_Inn = RsvInn,
        SG_SeriesNumberDoc = RsvSeriesNumber, SG_Sex = RsvGender, SG_Snils = RsvSnils, SPEC_COND = SzvStageLhSpecCond, STAGE_ADD = SzvStageLhStageAdd, STAGE_COND = SzvStageLhStageCond,
        STAGE_DAYS = SzvStageLhStageDays, STAGE_HOURS = SzvStageLhStageHours, STAGE_MINS = SzvStageLhStageMins, STAGE_MONTHS = SzvStageLhStageMonths, SUM_INCTAX = NdflShTaxingIncome, SUM_I_ALL = NdflShTotalIncomes,
        SUM_I_UNTAXED = NdflShNonTakenIncome, SZV_M_anulation_flag = SzvMIsCancelling, SZV_M_income = SzvMIncome, Section1Person1BirthDate = NdflBirthDate, Section1Person1Citizenship = NdflCitizenshipID, Section1Person1DocNumber = NdflPassportNumber,
        Section1Person1DocSeries = NdflPassportSeries, Section1Person1DocType = NdflPassportCertType, Section1Person1ForeignAddrLink = NdflForeignAddress, Section1Person1ForeignInn = NdflForeignInn, Section1Person1Inn = NdflInn, Section1Person1ResidentStatus = NdflResidentStatus,
        /// <summary>
        /// Sex is RsvGender (206), and Section2Indicator is NdflPaymentIndicator (403).
        /// </summary>
        Section1Person1RusAddrLink = NdflRusAddress, Section2Indicator = NdflPaymentIndicator, Section2NdflSheetCorrNum = NdflCorrNum, Sex = RsvGender, SnpFees95Code = RsvAddCode, SnpFees95PastSum = RsvAddFeesPast,
        SnpFees95PastTax = RsvAddTaxPast, SnpFees95Sum1 = RsvAddFees1, SnpFees95Sum2 = RsvAddFees2, SnpFees95Sum3 = RsvAddFees3, SnpFees95Tax1 = RsvAddTax1, SnpFees95Tax2 = RsvAddTax2,
        /// <summary>
        /// Status is EfsStatusCode (204), a number that NdflResidentStatus also has.
        /// </summary>
        SnpFees95Tax3 = RsvAddTax3, Status = EfsStatusCode, SumBeforePayment = NdflShAdvancePayment, SumExpensesTaxNotHold = NdflShNonTakenTax, SumIncomeTax = NdflShTaxingIncome, SumIncomeTotall = NdflShTotalIncomes,
        SumNonExpensesSource = NdflShNonTakenIncome, SumTax = NdflShCalculTax, SumTaxHold = NdflShTakenTax, SumTaxOverHold = NdflShOvertakenTax, SumTaxProfitOffs = NdflShProfitTaxCredit, SumTaxTransfer = NdflShTransferredTax,
        /// <summary>
        /// TAX_UNDERWITHHELD resolves to NdflShOvertakenTax (705), as OverWithholded and
        /// SumTaxOverHold do.
        /// </summary>
        TAX_CALCULATED = NdflShCalculTax, TAX_NONWITHHELD = NdflShNonTakenTax, TAX_TRANSFERED = NdflShTransferredTax, TAX_UNDERWITHHELD = NdflShOvertakenTax, TAX_WITHHELD = NdflShTakenTax, TECH_0902_04_SSHY = RsvAutoCalc,
        TERR_COND = SzvStageLhTerrCond, TERR_FACTOR = SzvStageLhTerrFactor, TaxBase = NdflShTaxingIncome, Td_ContAppDate = EfsTd_ContAppDate, Td_ContAppIsPresent = EfsTd_ContAppIsPresent, Td_ContAppStatus = EfsTd_ContAppStatus,
        Td_GetAppDate = EfsTd_GetAppDate, Td_GetAppIsPresent = EfsTd_GetAppIsPresent, Td_GetAppStatus = EfsTd_GetAppStatus, TotalSum = NdflShTotalIncomes, TransferEqualsWithhold = NdflShTransferredSameAsTaken, Transferred = NdflShTransferredTax,
        /// <summary>
        /// _00701 here and the _007 names on the next two lines are the Rsv additional-row keys 701
        /// to 709, and their digits match these numbers.
        /// </summary>
        WithholdEqualsCalc = NdflShTakenTaxSameAsCalc, Withholded = NdflShTakenTax, X_AUTO_CALC = RsvAutoCalc, X_COPY_ORIGIN = RsvCopyCorrOrigin, X_EXPORT_ALL_MONTHS = RsvExportAllMonths, _00701 = RsvAddCode,
        _00702 = RsvAddFees1, _00703 = RsvAddFees2, _00704 = RsvAddFees3, _00705 = RsvAddTax1, _00706 = RsvAddTax2, _00707 = RsvAddTax3,
        /// <summary>
        /// The oiv_code names here and on the next two lines resolve to 701 to 712 in the order
        /// their digits give.
        /// </summary>
        _00708 = RsvAddFeesPast, _00709 = RsvAddTaxPast, _ST_RATE = NdflShRate, oiv_code701_kod_tarifaStr = RsvAddCode, oiv_code702_summ_vipl_1m_dec = RsvAddFees1, oiv_code703_summ_vipl_2m_dec = RsvAddFees2,
        oiv_code704_summ_vipl_3m_dec = RsvAddFees3, oiv_code705_summ_raschet_vznos_1m_dec = RsvAddTax1, oiv_code706_summ_raschet_vznos_2m_dec = RsvAddTax2, oiv_code707_summ_raschet_vznos_3m_dec = RsvAddTax3, oiv_code708_summ_vipl_pered_periody_dec = RsvAddFeesPast, oiv_code709_summ_raschet_vznos_pred_periody_dec = RsvAddTaxPast,
        /// <summary>
        /// The Cyrillic names here and on the next two lines are the Ndfl person and passport keys
        /// 201 to 212 and the corr number 402, except the two Зап_звт_ст names, which are
        /// EfStgBegDate and EfStgEndDate (501 and 502).
        /// </summary>
        oiv_code710_otsutstvie_stroki_1m_bool = RsvAddIsDisabled1, oiv_code711_otsutstvie_stroki_2m_bool = RsvAddIsDisabled2, oiv_code712_otsutstvie_stroki_3m_bool = RsvAddIsDisabled3, Гражданство = NdflCitizenshipID, ДатаРожд = NdflBirthDate, ДокНомер = NdflPassportNumber,
        ДокСерия = NdflPassportSeries, ДокТипКод = NdflPassportCertType, Зап_звт_ст_КонПереч = EfStgEndDate, Зап_звт_ст_НачПереч = EfStgBegDate, ИНН = NdflInn, КорректировкаНомер = NdflCorrNum,
        Статус = NdflResidentStatus,
        // The 608/2022 mediator's keys carry their numbers in their names.
        _500_ПОЛУЧАТЕЛИ = 500,
        /// <summary>
        /// These are literal numbers, not aliases, yet each equals the key with the same number
        /// above: _501_ПОЛУЧАТЕЛИ_СТАВКА is 501, which is also NdflShRate and RsvMainCode.
        /// </summary>
        _501_ПОЛУЧАТЕЛИ_СТАВКА = 501,
        _550_ПОЛУЧАТЕЛИ_ДОХОД = 550,
        _551_ПОЛУЧАТЕЛИ_ДОХОД_МЕСЯЦ = 551,
        _552_ПОЛУЧАТЕЛИ_ДОХОД_КОД = 552,
        _553_ПОЛУЧАТЕЛИ_ДОХОД_СУММА = 553,
        _580_ПОЛУЧАТЕЛИ_ВЫЧЕТЫ = 580,
        _581_ПОЛУЧАТЕЛИ_ВЫЧЕТ_КОД = 581,
        _582_ПОЛУЧАТЕЛИ_ВЫЧЕТ_СУММА = 582,
        _600_ПОЛУЧАТЕЛИ_ВЫЧЕТЫ = 600,
        _601_ПОЛУЧАТЕЛИ_ВЫЧЕТ_КОД = 601,
        _602_ПОЛУЧАТЕЛИ_ВЫЧЕТ_СУММА = 602,
        _701_СУММЫ_ВЫЧЕТЫ_СТАНДАРТНЫЕ = 701,
        _702_СУММЫ_ВЫЧЕТЫ_СОЦИАЛЬНЫЕ = 702,
        _703_СУММЫ_ВЫЧЕТЫ_ДОХОДЫ = 703,
        _704_СУММЫ_НАЛОГ_ВСЕГО = 704,
        _705_СУММЫ_НАЛОГ_УДЕРЖАНО = 705,
        _706_СУММЫ_КОРРЕКТИРОВОЧНЫЕ_ДОХОДЫ = 706,
        _707_СУММЫ_НАЛОГ_СП = 707,
        _708_СУММЫ_ВЫЧЕТЫ_ИМУЩЕСТВЕННЫЕ = 708,
        /// <summary>
        /// This group has no names for 709 to 711; it jumps from 708 to 712.
        /// </summary>
        _712_СУММЫ_НАЛОГ_ВРУЧЕНО = 712,
        _713_СУММЫ_ВЫЧЕТЫ_ИМУЩЕСТВЕННЫЕ_ПРЕД = 713,
        _714_СУММЫ_КОРРЕКТИРОВОЧНЫЕ_ДОХОДЫ17N = 714,
        // the person keys the contribution and monthly-list print providers (035) read
        PersonSNILS = RsvSnils, PersonINN = RsvInn, PersonBirthdate = RsvBirthDate, PersonCitizenshipCode = RsvCitizenshipID, PersonGender = RsvGender,
        /// <summary>
        /// PersonSumIncome and PersonCorrType resolve to SzvMIncome (801) and SzvMIsCancelling
        /// (802).
        /// </summary>
        PersonDocType = RsvCertType, PersonDocNumber = RsvSeriesNumber, PersonSumIncome = SzvMIncome, PersonCorrType = SzvMIsCancelling,
        /// <summary>
        /// The three Christmastree names are the active flags 221 to 223, and ДатаРождения is
        /// NdflBirthDate (202).
        /// </summary>
        РСВ_Christmastree_2_1 = RsvActiveOPS, РСВ_Christmastree_2_2 = RsvActiveOMS, РСВ_Christmastree_2_3 = RsvActiveOSS, ДатаРождения = NdflBirthDate,
        // the personified-accounting keys of the print provider's check (035)
        ТипЗаписиПризнак = 9201, СтатусЗастрахованного = 9202, КоличествоСуммСтажаЗаЯнварьФевраль = 9203, КоличествоСуммСтажаЗаМартАпрель = 9204,
        /// <summary>
        /// The count keys sit on round tens (9210, 9220 and 9230), each followed by its row keys,
        /// and the whole block stays above 9167.
        /// </summary>
        КоличествоСуммСтажаЗаМайИюнь = 9205, ДанныеЗастрахованногоЛица_Кол = 9210, ДанныеЗастрахованногоЛица_Дата = 9211, ДанныеЗастрахованногоЛица_ИдМер = 9212,
        ВидМероприятия_Кол = 9220, ВидМероприятия_ДатаНачала = 9221, ВидМероприятия_ДатаОкончания = 9222, ВидМероприятия_Количество = 9223,
        КоличествоСуммСтажаЗаПериод_Кол = 9230, КоличествоСуммСтажаЗаПериод_Год = 9231, КоличествоСуммСтажаЗаПериод_Стаж = 9232,
    }
}
