namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// SubType values are MainType × 100 plus a variant: Imns 1xx, BigNds 5xx, BigProfit 6xx, Ofr
    /// 7xx, Taxmon 8xx.
    /// </summary>
    public enum SolvSubType
    {
        None = 0,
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

        BigNds_Plus      = 501,  // не используется 
        BigNds_Prof      = 502,
        BigNds_Premium   = 503,  // не используется   
        BigNds_BigData   = 504,  // не используется  

        BigProfit_Light2    = 601, // не используется 
        BigProfit_Standard2 = 602, // не используется
        BigProfit_Prof2     = 603, // не используется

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

        Taxmon_Start = 810,     // не используется
        Taxmon_Plus  = 815,     // не используется     
        Taxmon_Prof  = 820,     // не используется
        Taxmon_Premium  = 830,  // не используется
    }
}
