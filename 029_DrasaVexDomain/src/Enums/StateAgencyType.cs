namespace DrasaVex.Domain.Enums
{
    /// <remarks>
    /// В этом enum не ставить значения, равные другим типам документам, что для DocumentType, что для ReportStreamType (ну ставить то можно, но только без конфликта)
    /// Это нужно для совместимости.
    /// Если нужно чтобы для типов документов enum-а StateAgencyType подставлялись сведения о доумент-типах из enum-а DocumentType, нужно их выразить именно через значения документ-типов.
    /// </remarks>
    public enum StateAgencyType
    {
        /// <summary> Федеральная налоговая служба </summary>
        Fns = 0,

        /// <summary> Фонд социального страхования РФ </summary>
        Fss = 1,

        /// <summary> Пенсионный фонд РФ </summary>
        Pfr = 2,

        /// <summary> Федеральная служба Государственной статистики </summary>
        RosStat = 3,

        /// <summary>
        /// 4 matches ReportStreamType.Rpn. Values 9, 11 and 13 are unused, and ReportStreamType
        /// uses 7 and 11 for its own members.
        /// </summary>
        Rpn = 4,

        /// <summary> Федеральная служба по регулированию алкогольного рынка </summary>
        Fsrar = 5,

        /// <summary> Центральный Банк </summary>
        Cbr = 6,

        /// <summary> Министерство юстиции РФ </summary>
        MinJust = 7,

        /// <summary> Региональная администрация </summary>
        RegAdm = 8,

        /// <summary> Территориальный Орган Федеральной Службы по Финансовому Мониторингу </summary>
        RosFinMon = 10,

        /// <summary>
        /// Both 12 and 14 are mapped into ReportStreamType and must not change.
        /// </summary>
        B2B = 12, 

        TrustMcd = 14,
        Ifns = Fns, FNS = Fns, Imns = Fns, FTS = Fns,
        // any agency
        NoMatter = -1,
        // further receivers of the forms
        Ffoms = 15, FSchet = 16, FGos = 17, Rrr = 18, Fsgrk = 19, Fmr = 20,
        Unknown = NoMatter, All = NoMatter,
        FederalTaxService = Fns, IMNS = Fns, OtherStatePensionFund = Fss, FsinRussia = Pfr, Rosstat = RosStat, Rosprirodnadzor = Rpn, RSA = 30, Rospotrebnadzor = 31, MRIFNS = 32,
        // names the desktop client (020) uses
        Fts = Fns,
        Treasury = 1001,
        none = 1002,
        Pfrf = Pfr, SubRegistryPfr = Pfr,
    }
}
