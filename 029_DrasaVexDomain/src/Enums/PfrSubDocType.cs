namespace DrasaVex.Domain.Enums
{    
    /// <summary>
    /// Numbers are not in declaration order. Data and options usually form a pair with consecutive
    /// numbers (for example 26 and 27).
    /// </summary>
    public enum PfrSubDocType
    {
        None = default(int),
        
        /// <summary>
        /// Gaps between values (28, 33 to 36, 40 and others) appear to leave room for kinds not
        /// listed here; new members must not reuse existing numbers.
        /// </summary>
        Ndfl2Data2015 = 23,
        Ndfl2Options2017 = 37,
        Ndfl6Data2021 = 43,
        Ndfl6Options2021 = 45,
        Ndfl6Data2022 = 48,
        Ndfl6Options2022 = 50,
        Ndfl6Data2024 = 66,
        Ndfl6Options2024 = 68,

        SzvMData = 24,
        SzvMHeader = 25,
        SzvMData2023 = 54,

        RsvData2017 = 26,
        RsvOptions2017 = 27,
        RsvData2020 = 38,
        RsvOptions2020 = 39,
        RsvData2022 = 51,
        RsvOptions2022 = 52,
        RsvData2023 = 56,
        RsvOptions2023 = 57,
        RsvData2025 = 70,
        RsvOptions2025 = 71,
        RsvData2026 = 73,
        RsvOptions2026 = 74,

        SzvStage2017 = 29,
        SzvStagePension2017 = 30,

        /// <summary>
        /// _Def variants come right after their base kinds (31 after 29, 32 after 30).
        /// </summary>
        SzvStage2017_Def = 31,
        SzvStagePension2017_Def = 32,
        
        Efs2023 = 59,
        Efs2023_Def = 60,

        Efs2023_Orders = 62,
        EfTd2023 = 63,
        EfTd2023_Def = 64,

        /// <summary>
        /// Max (200) sits above every listed kind, so new kinds must stay below it.
        /// </summary>
        Max = 200,
        Efs23_IncomeEmployerCode = 190,
        Efs23_IncomeWorkCode = 191,
        Rsv2017_MainSheet = RsvData2017,
        Rsv2020_MainSheet = RsvData2020,
        Rsv2022_MainSheet = RsvData2022,
        Rsv2023_MainSheet = RsvData2023,
        Rsv2025_MainSheet = RsvData2025,
        Rsv2026_MainSheet = RsvData2026,
    }
}
