namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// SubType values are MainType × 100 plus a variant: Imns 1xx, BigNds 5xx, BigProfit 6xx, Ofr
    /// 7xx, Taxmon 8xx.
    /// </summary>
    public enum SolvSubType
    {
        None = 0,
        Unknown = None,
        STUndef = None, Undefined = None, NONE = None,
        /// <summary>
        /// Legacy and None both equal 0, so the name shown for 0 is unreliable.
        /// </summary>
        Legacy = 0,  // Условное средство с неопределенным SubType, т.е. с Main-Type, но без Sub-Type. Cтарые ключи

        Imns_Osno        = 101,  // Аналог SolveConst.Gray
        Imns_Bank        = 102,
        Imns_Ensurance   = 103,
        Imns_Budgetary   = 104,
        Imns_Foreign     = 105,  // не используется
        Imns_Usno        = 106,  // не используется
        Imns_Npf         = 107,  // не используется
        Imns_Pboul       = 151,  // не используется
        // names the engine and the licence map use; the captions (SolvDicts) give the meaning
        IndOsno = Imns_Osno, IndBank = Imns_Bank, IndInsurance = Imns_Ensurance, IndBudget = Imns_Budgetary,
        IndForeign = Imns_Foreign, IndUsno = Imns_Usno, IndPencheFond = Imns_Npf, IndIp = Imns_Pboul,
        // the IMNS single-binding tariff list (same count and order as above)
        STPro = Imns_Osno, STProNoSE = Imns_Bank, STProSMALL = Imns_Ensurance, STProMICRO = Imns_Budgetary,
        STProMICRO2 = Imns_Foreign, STNalogplatelschik = Imns_Usno, STProAcc = Imns_Npf, STPro2 = Imns_Pboul,
        // the same categories by the key prefixes of GearsPlane.BuildKey_CategoryInnKpp (co, cc, ce, cb, cf, cu, cp, cn)
        TpBasicCompany = Imns_Osno, TpConsortium = Imns_Bank, TpPureEntity = Imns_Ensurance, TpBudget = Imns_Budgetary,
        TpFilial = Imns_Foreign, TpUnp = Imns_Usno, TpUsnBlank = Imns_Npf, SifSuperIPotganal = Imns_Pboul,

        BigNds_Plus      = 501,  // не используется 
        BigNds_Prof      = 502,
        BigNds_Premium   = 503,  // не используется   
        BigNds_BigData   = 504,  // не используется  
        BigNdsPlus = BigNds_Plus, BigNdsPro = BigNds_Prof, BigNdsPrem = BigNds_Premium, BigNdsBigData = BigNds_BigData,
        NdsCorrectOrg = BigNds_Plus, NdsCorrectStd = BigNds_Prof, NdsCorrectFull = BigNds_Premium, NdsFull = BigNds_BigData,
        STBigNdsIP = BigNds_Plus, STBigNdsNorm = BigNds_Prof, STBigNdsCont = BigNds_Premium, STBigNdsGOZ = BigNds_BigData,

        BigProfit_Light2    = 601, // не используется 
        BigProfit_Standard2 = 602, // не используется
        BigProfit_Prof2     = 603, // не используется
        BigProfLight = BigProfit_Light2, BigProfNorm = BigProfit_Standard2, BigProfPro = BigProfit_Prof2,
        ProfitCorrectOrg = BigProfit_Light2, ProfitCorrectStd = BigProfit_Standard2, ProfitFull = BigProfit_Prof2,
        STBigProfitIP = BigProfit_Light2, STBigProfitNorm = BigProfit_Standard2, STBigProfitCont = BigProfit_Prof2,

        /// <summary>
        /// Ofr subtypes use 71x for CRS and 72x for FATCA.
        /// </summary>
        Ofr_CrsStart    = 711,
        Ofr_CrsNominal  = 712,
        Ofr_CrsProf     = 713,
        Ofr_CrsBigData  = 714,  // не используется
        Ofr_FatcaStart  = 721,
        Ofr_FatcaNominal = 722,
        Ofr_FatcaProf    = 723,
        Ofr_FatcaBigData = 724, // не используется
        Ofr_FatcaFz173   = 725, // не используется

        /// <summary>
        /// These two are bit values (1 &lt;&lt; 20 and 1 &lt;&lt; 21), far above the code range, so
        /// they can be combined with an ordinary subtype code through bitwise OR.
        /// </summary>
        Ofr_CrsITImport      = 0x00100000,       
        Ofr_FactaITImport    = 0x00200000,       
        // CRS (OECD) ladder, lowest first, and the FATCA ladder (ClubOfrFull ranks with its lowest step)
        SfrStart = Ofr_CrsStart, SfrNominal = Ofr_CrsNominal, SfrPro = Ofr_CrsProf, SfrBigData = Ofr_CrsBigData,
        SfrImpIntTables = Ofr_CrsITImport,
        MyOfrEdustrtype = Ofr_CrsStart, MyOfrEdustrson = Ofr_CrsNominal, MyOfrEdusreal1 = Ofr_CrsProf, MyOfrEdusreal5 = Ofr_CrsBigData,
        FatcaStart = Ofr_FatcaStart, FatcaNominal = Ofr_FatcaNominal, FatcaPro = Ofr_FatcaProf, FatcaBigData = Ofr_FatcaBigData,
        FatcaNf173 = Ofr_FatcaFz173, FatcaImpIntTables = Ofr_FactaITImport,
        ClubFatcaByEdit = Ofr_FatcaStart, ClubFatcaByTurn = Ofr_FatcaNominal, ClubFatcaCorrByTurn = Ofr_FatcaProf,
        ClubFatcaCorrByTurntype = Ofr_FatcaBigData, ClubOfrFull = Ofr_FatcaFz173,
        // the Ofr tariff list of License (11 names: 4 CRS, 5 FATCA, 2 flag kinds)
        STOfrCRS = Ofr_CrsStart, STOfrNonCRS = Ofr_CrsNominal, STOfrCRSRecalc = Ofr_CrsProf, STOfrCRSFix = Ofr_CrsBigData,
        STOfrFATCA = Ofr_FatcaStart, STOfrNonFATCA = Ofr_FatcaNominal, STOfrFATCARecalc = Ofr_FatcaProf,
        STOfrFATCAFix = Ofr_FatcaBigData, STOfrNonFATCAFix = Ofr_FatcaFz173,
        STOfrFL = Ofr_CrsITImport, STOfrOnlyFlags = Ofr_FactaITImport,

        Taxmon_Start = 810,     // не используется
        Taxmon_Plus  = 815,     // не используется     
        Taxmon_Prof  = 820,     // не используется
        Taxmon_Premium  = 830,  // не используется
        GrpWorkStart = Taxmon_Start, GrpWorkDoc = Taxmon_Plus, GrpWorkPro = Taxmon_Prof, GrpWorkPre = Taxmon_Premium,
        STTaxmon1 = Taxmon_Start, STTaxmon2 = Taxmon_Plus, STTaxmon3 = Taxmon_Prof, STTaxmon4 = Taxmon_Premium,
        TaxmonType3 = Taxmon_Start, TaxmonType6 = Taxmon_Plus, TaxmonType9 = Taxmon_Prof, TaxmonType10 = Taxmon_Premium,
        // names the desktop client (020) uses
        FatcaNoKppAndOserwer = 2097153,
        FatcaNoOserwerNoKpp = 2097154,
        FatcaNoOserwerWithKpp = 2097155,
        FatcaOserwerWithKpp = 2097156,
        Fatca_Bld_NoKppAndOserwer = 2097157,
        Fatca_Bld_NoOserwerNoKpp = 2097158,
        Fatca_Bld_NoOserwerWithKpp = 2097159,
        Fatca_Bld_OserwerNoKpp = 2097160,
        Fatca_Bld_OserwerWithKpp = 2097161,
    }
}
