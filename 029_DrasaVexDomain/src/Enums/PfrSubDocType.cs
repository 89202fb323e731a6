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

        // names the personified-form editors (006) use
        Ndfl_2_Book = Ndfl2Data2015, NdflOpt_2_Book = Ndfl2Options2017, Ndfl_6_Book = Ndfl6Data2021, NdflOpt_6_Book = Ndfl6Options2021,
        Ndfl_6_2_2022_Book = Ndfl6Data2022, NdflOpt_6_2_2022_Book = Ndfl6Options2022, Ndfl_6_3_2024_Book = Ndfl6Data2024, NdflOpt_6_3_2024_Book = Ndfl6Options2024,
        SzvM_1_Book = SzvMData, SzvMOpt_1_Book = SzvMHeader, SzvM_1_2_2023_Book = SzvMData2023, SzvM_2023_Root = SzvMData2023,
        Rsv_2017_Data = RsvData2017, Rsv_2017_Options = RsvOptions2017, Rsv_2020_Data = RsvData2020, Rsv_2020_Options = RsvOptions2020,
        Rsv_2022_Data = RsvData2022, Rsv_2022_Options = RsvOptions2022, Rsv_2023_2_Data = RsvData2023, Rsv_2023_2_Options = RsvOptions2023,
        Rsv_Book_3_2025_Data = RsvData2025, Rsv_Book_3_2025_Options = RsvOptions2025, Rsv_Book_3_2026_Data = RsvData2026, Rsv_Book_3_2026_Options = RsvOptions2026,
        StageData_Book = SzvStage2017, StageOptions_Book = SzvStage2017_Def, PensionData_Book = SzvStagePension2017, PensionOptions_Book = SzvStagePension2017_Def,
        Pfr_Book_3_2023_Data = Efs2023, Pfr_Book_3_2023_TdData = EfTd2023, Pfr_Book_3_2023_Orders = Efs2023_Orders,
        pst6Ndfl2021 = Ndfl6Data2021, pst6Ndfl2022 = Ndfl6Data2022, pstSzvMData = SzvMData, pstSzvMHeader = SzvMHeader,
        pstEfs2023 = Efs2023, pstEfs2023_Def = Efs2023_Def, pstEfsTd2023 = EfTd2023, pstEfsTd2023_Def = EfTd2023_Def,
        pstRsv2020 = RsvData2020, pstRsv2020_Def = RsvOptions2020, pstRsv2022 = RsvData2022, pstRsv2022_Def = RsvOptions2022,
        pstRsv2023 = RsvData2023, pstRsv2023_Def = RsvOptions2023, pstRsv2025 = RsvData2025, pstRsv2025_Def = RsvOptions2025,
        pstRsv2026 = RsvData2026, pstRsv2026_Def = RsvOptions2026,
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
        Rsv2017DataRecord_v6 = RsvData2017, Rsv2020DataRecord_v1 = RsvData2020, Rsv2022DataRecord_v1 = RsvData2022, Rsv2023DataRecord_v1_8 = RsvData2023,
        Rsv2025DataRecord_v1_0 = RsvData2025, Rsv2026DataRecord_v1_0 = RsvData2026, Ndfl2015DataRecord_v17 = Ndfl2Data2015, Ndfl2021DataRecord_v1 = Ndfl6Data2021,
        Ndfl2022DataRecord_v1 = Ndfl6Data2022, Ndfl2024DataRecord_v1_3 = Ndfl6Data2024, Efs1Entry_Worker = Efs23_IncomeWorkCode, Efs1Entry_Additional = Efs23_IncomeEmployerCode,
        Type_rsv_main = RsvData2017, Type_ndfl2_1_2016_ForDocument_p1 = Ndfl2Data2015, Unknown = None,
    }
}
