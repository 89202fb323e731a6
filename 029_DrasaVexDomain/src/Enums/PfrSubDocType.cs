/*
 * Numbers sub-document types between 0 and 200. The base members are grouped by family, and data
 * and options types are paired by number: Rsv options are the data number + 1, Ndfl6 options are
 * the data number + 2, and SzvStage definitions are the data number + 2. All later members alias
 * these numbers, so names spelled differently compare equal when they share a value, and ToString
 * of such a value may return any of its names.
 */
namespace DrasaVex.Domain.Enums
{    
    public enum PfrSubDocType
    {
        /// <summary>
        /// None is 0, so default(PfrSubDocType) is None.
        /// </summary>
        None = default(int),
        
        /// <summary>
        /// Ndfl2Options2017 (37) lies far from Ndfl2Data2015 (23), unlike the Ndfl6 pairs 43/45,
        /// 48/50 and 66/68.
        /// </summary>
        Ndfl2Data2015 = 23,
        Ndfl2Options2017 = 37,
        Ndfl6Data2021 = 43,
        Ndfl6Options2021 = 45,
        Ndfl6Data2022 = 48,
        Ndfl6Options2022 = 50,
        Ndfl6Data2024 = 66,
        Ndfl6Options2024 = 68,

        /// <summary>
        /// SzvMData and SzvMHeader take 24 and 25. The 2023 header, declared at the end, takes 55,
        /// next to SzvMData2023 (54).
        /// </summary>
        SzvMData = 24,
        SzvMHeader = 25,
        SzvMData2023 = 54,

        /// <summary>
        /// The Rsv data and options pairs are 26/27, 38/39, 51/52, 56/57, 70/71 and 73/74.
        /// </summary>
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

        /// <summary>
        /// The pension variant is the data number + 1 (29 and 30), and each definition type sits
        /// two above its data type (31 and 32).
        /// </summary>
        SzvStage2017 = 29,
        SzvStagePension2017 = 30,

        SzvStage2017_Def = 31,
        SzvStagePension2017_Def = 32,
        
        /// <summary>
        /// Efs2023 and Efs2023_Def are 59 and 60, and EfTd2023 and EfTd2023_Def are 63 and 64.
        /// Efs2023_Orders takes 62 between them, and 61 is unused.
        /// </summary>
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
        /// <summary>
        /// StageOptions_Book and PensionOptions_Book resolve to the definition types 31 and 32.
        /// </summary>
        StageData_Book = SzvStage2017, StageOptions_Book = SzvStage2017_Def, PensionData_Book = SzvStagePension2017, PensionOptions_Book = SzvStagePension2017_Def,
        Pfr_Book_3_2023_Data = Efs2023, Pfr_Book_3_2023_TdData = EfTd2023, Pfr_Book_3_2023_Orders = Efs2023_Orders,
        pst6Ndfl2021 = Ndfl6Data2021, pst6Ndfl2022 = Ndfl6Data2022, pstSzvMData = SzvMData, pstSzvMHeader = SzvMHeader,
        pstEfs2023 = Efs2023, pstEfs2023_Def = Efs2023_Def, pstEfsTd2023 = EfTd2023, pstEfsTd2023_Def = EfTd2023_Def,
        /// <summary>
        /// The pst names ending in _Def resolve to the options or definition type of the same year;
        /// for example, pstRsv2020_Def is RsvOptions2020 (39).
        /// </summary>
        pstRsv2020 = RsvData2020, pstRsv2020_Def = RsvOptions2020, pstRsv2022 = RsvData2022, pstRsv2022_Def = RsvOptions2022,
        pstRsv2023 = RsvData2023, pstRsv2023_Def = RsvOptions2023, pstRsv2025 = RsvData2025, pstRsv2025_Def = RsvOptions2025,
        pstRsv2026 = RsvData2026, pstRsv2026_Def = RsvOptions2026,
        /// <summary>
        /// Max is 200, and every other member is below it; the largest, Efs23_IncomeWorkCode, is
        /// 191.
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
        /// <summary>
        /// The DataRecord names resolve only to data types, and their version suffixes do not enter
        /// the values: Rsv2017DataRecord_v6 is 26, and Ndfl2024DataRecord_v1_3 is 66.
        /// </summary>
        Rsv2017DataRecord_v6 = RsvData2017, Rsv2020DataRecord_v1 = RsvData2020, Rsv2022DataRecord_v1 = RsvData2022, Rsv2023DataRecord_v1_8 = RsvData2023,
        Rsv2025DataRecord_v1_0 = RsvData2025, Rsv2026DataRecord_v1_0 = RsvData2026, Ndfl2015DataRecord_v17 = Ndfl2Data2015, Ndfl2021DataRecord_v1 = Ndfl6Data2021,
        /// <summary>
        /// Efs1Entry_Worker is 191 and Efs1Entry_Additional is 190, the reverse of their
        /// declaration order.
        /// </summary>
        Ndfl2022DataRecord_v1 = Ndfl6Data2022, Ndfl2024DataRecord_v1_3 = Ndfl6Data2024, Efs1Entry_Worker = Efs23_IncomeWorkCode, Efs1Entry_Additional = Efs23_IncomeEmployerCode,
        Type_rsv_main = RsvData2017, Type_ndfl2_1_2016_ForDocument_p1 = Ndfl2Data2015, Unknown = None,
        // further names the personified-form editors (006) use
        Rsv_2026_main = RsvData2026, RsvRootRec_2026 = RsvData2026, Rsv_2026 = RsvData2026, SubDoc_RsvData_2026 = RsvData2026, RSV = RsvData2026, EmployeeBody = RsvData2026, CheckInPed = RsvData2026, Rsv2026_0_Info = RsvData2026,
        /// <summary>
        /// Each line from here gathers names for one data or options type, Rsv first from the
        /// newest year down, then Ndfl, SzvM, SzvStage and Efs.
        /// </summary>
        Rsv_2026_static = RsvOptions2026, Rsv2026_Options = RsvOptions2026, SubDoc_Options_RSV_2026 = RsvOptions2026,
        SvPl = RsvData2025, SecinRSV = RsvData2025, RSV_Rsv_2025 = RsvData2025, Section3 = RsvData2025, Rsv2025_Edlv1_Person = RsvData2025, Y2025_RsvRecs1 = RsvData2025,
        Rsv2025_Edlv1_Options = RsvOptions2025, Y2025_RsvSvod = RsvOptions2025,
        /// <summary>
        /// rsv6_2018, DataPJ_NDFL_5_184 and the other names on this line are all 56; the digits in
        /// their names are not values.
        /// </summary>
        RsvY2023 = RsvData2023, rsv6_2018 = RsvData2023, RsvDataRecNDFL = RsvData2023, PfrRsv20232 = RsvData2023, DataPJ_NDFL_5_184 = RsvData2023, RsvPer = RsvData2023, Raz3 = RsvData2023,
        RsvOptions = RsvOptions2023, DataPodp_NDFL_5_141 = RsvOptions2023, RsvOpt = RsvOptions2023,
        /// <summary>
        /// Rsv here is RsvData2022 (51), while RSV above is RsvData2026 (73). The two names differ
        /// only in case, so a parse that ignores case cannot be relied on to give either one.
        /// </summary>
        Rsv = RsvData2022, Rsv_2022_main = RsvData2022, Rsv2022_3Subdoc = RsvData2022, RsvPersonalRecord = RsvData2022,
        Rsv_2022_static = RsvOptions2022, RsvSubRoot_2022 = RsvOptions2022,
        Rsv_2020_main = RsvData2020, RSV_Data_Type15 = RsvData2020, PersonVol = RsvData2020, RsvRec = RsvData2020,
        Rsv_2020_static = RsvOptions2020, RSV_Options_Type20 = RsvOptions2020, RsvRoot = RsvOptions2020,
        _RSV_2017 = RsvData2017, Rsv_2017_main = RsvData2017, Rsv_2017 = RsvData2017, Rsv17_Main = RsvData2017, SZVRSV = RsvData2017, RsvRows = RsvData2017,
        Rsv_2017_static = RsvOptions2017, Rsv17_OptionsAndStatic = RsvOptions2017, PrRec_1 = RsvOptions2017,
        /// <summary>
        /// Razd2 and the other names on this line are Ndfl2Data2015 (23).
        /// </summary>
        Ndfl_2015_Main = Ndfl2Data2015, Ndfl_NdflPerson = Ndfl2Data2015, SdNdflRoot = Ndfl2Data2015, n2NdflData2015 = Ndfl2Data2015, SubDoc_2NdflCert = Ndfl2Data2015, Ndfl2RootRec = Ndfl2Data2015, R_NDFL_9_Header = Ndfl2Data2015, ndfl_2015 = Ndfl2Data2015, Razd2 = Ndfl2Data2015,
        Ndfl_Options_2017 = Ndfl2Options2017, NdflOpt_2018_ReorgRec = Ndfl2Options2017, n2NdflTitle2017 = Ndfl2Options2017, NdflOptInfo = Ndfl2Options2017, Opt2017 = Ndfl2Options2017, SubDoc_2NdflStatic = Ndfl2Options2017,
        Ndfl_2021 = Ndfl6Data2021, Nf6_SubDoc = Ndfl6Data2021, Ndfl_Sheet = Ndfl6Data2021, Ndfl_Lists = Ndfl6Data2021, Ndfl2021Root = Ndfl6Data2021, ndfl_2021 = Ndfl6Data2021, Ndfl_PersonalData_2021 = Ndfl6Data2021,
        Nf6_OptionsDoc = Ndfl6Options2021, Ndfl_Opt = Ndfl6Options2021, Ndfl_Opt_2021 = Ndfl6Options2021, NdflOption_2021 = Ndfl6Options2021,
        /// <summary>
        /// Ndfl on its own is Ndfl6Data2022 (48), not the 2021 or 2024 data type.
        /// </summary>
        Ndfl = Ndfl6Data2022, SDT60_Ndfl_Doc2022 = Ndfl6Data2022, NDFL2022 = Ndfl6Data2022, Ndfl2022SheetsSubdoc = Ndfl6Data2022, Ndfl_SubDoc_2022 = Ndfl6Data2022, Ndfl48Ts = Ndfl6Data2022, Ndfl2022_main = Ndfl6Data2022, Ndfl_PersonalData_2022 = Ndfl6Data2022, Ndfl2022 = Ndfl6Data2022,
        NdflOptionsSubdoc_2022 = Ndfl6Options2022, Ndfl_Options_2022 = Ndfl6Options2022, NdflOpt2022 = Ndfl6Options2022,
        Ndfl_2024 = Ndfl6Data2024, Sub66 = Ndfl6Data2024, MainNdfl = Ndfl6Data2024, dstSrNdflData = Ndfl6Data2024, Ndfl_2024_Root_Main = Ndfl6Data2024, Ndfl2024SubDoc = Ndfl6Data2024, Ndfl_Mark2024 = Ndfl6Data2024, Ndfl_PersonalData_2024 = Ndfl6Data2024, Ndfl2024_pril1 = Ndfl6Data2024,
        NdflOpt = Ndfl6Options2024, NdflOpt_Mark2024 = Ndfl6Options2024, NdflOpt2024 = Ndfl6Options2024, Ndfl2024_opt = Ndfl6Options2024,
        /// <summary>
        /// SZVM here is SzvMData (24), while SZVM_ACT two lines down is the 2023 data type (54).
        /// </summary>
        SzvM_2016 = SzvMData, SZVM = SzvMData, SzvMPri = SzvMData, PFR_SD_PERSRECS = SzvMData,
        SzvM_Opt_2016 = SzvMHeader, SzvM_Options = SzvMHeader, SzvMSpVyp = SzvMHeader, PFR_SD_VIPOPT = SzvMHeader,
        PFR_SD_PERSRECS_2023 = SzvMData2023, SzvM_2023 = SzvMData2023, SZVM_ACT = SzvMData2023, Szv2Sl = SzvMData2023, szvm7_2018 = SzvMData2023,
        Szv_Stage_2017 = SzvStage2017, stzvStage_2017 = SzvStage2017, SzvStage_2017 = SzvStage2017, SzvStage = SzvStage2017,
        SzvPension2017 = SzvStagePension2017, SzvStage_Pension = SzvStagePension2017, stzvStage_2017pension = SzvStagePension2017, SzvStagePension_2017 = SzvStagePension2017, SzvReg = SzvStagePension2017,
        Szv_Stage_def_2017 = SzvStage2017_Def, stzvStage_2017Options = SzvStage2017_Def, SzvStageOpt_2017 = SzvStage2017_Def, EditingStfomSzvStage2017 = SzvStage2017_Def,
        EditingStfomSzvPension2017 = SzvStagePension2017_Def, stzvStage_2017pensionOptions = SzvStagePension2017_Def,
        tdData = EfTd2023, PersTD = EfTd2023, Efs1_RootRecord_Ts = EfTd2023, Efs1_ChildTdData = EfTd2023, Sz = EfTd2023,
        efsStatic = EfTd2023_Def,
        /// <summary>
        /// Szv is Efs2023 (59), not an SzvM or SzvStage type.
        /// </summary>
        Ifl = Efs2023, efsData = Efs2023, PersWJ = Efs2023, Efs1_RootRecord_Kv = Efs2023, ReportByNIEContent = Efs2023, Szv = Efs2023, SzIoPr = Efs2023,
        /// <summary>
        /// EmpPatterns and efsTd_TdData are Efs2023_Def (60), while efsStatic above is EfTd2023_Def
        /// (64).
        /// </summary>
        EmpPatterns = Efs2023_Def, efsTd_TdData = Efs2023_Def,
        DsvOrdersRoot = Efs2023_Orders, DsvOrders = Efs2023_Orders, Dsv_Orders_2023 = Efs2023_Orders, DsvOrdersRec = Efs2023_Orders, RelCorrectDsvOrders = Efs2023_Orders, Efs1_DsvOrders = Efs2023_Orders,
        /// <summary>
        /// Undefined, NotSet, NoType and ERROR all read back as 0, like Unknown.
        /// </summary>
        Undefined = None, NotSet = None, NoType = None, ERROR = None,
        /// <summary>
        /// SzvMHeader2023 is a new number, 55, declared last, and RSV_SzvM_2_32_Persons is another
        /// name for it.
        /// </summary>
        SzvMHeader2023 = 55, RSV_SzvM_2_32_Persons = SzvMHeader2023,
    }
}
