/*
 * Numbers report streams. The base members copy their numbers from StateAgencyType, so a cast
 * between the two enums keeps Fns, Fss, Pfr, RosStat, Rpn, FsRar, RosFinMon, B2B and TrustMcd, and
 * turns FinMarket into Cbr. Region, TaxMon and None are set directly. Later lines add names for
 * these and new numbers from 101 up, which no StateAgencyType member shares.
 */
namespace DrasaVex.Domain.Enums
{
    public enum ReportStreamType
    {
        Fns         = (int)StateAgencyType.Fns,
        Fss         = (int)StateAgencyType.Fss,
        Pfr         = (int)StateAgencyType.Pfr,
        RosStat     = (int)StateAgencyType.RosStat,
        Rpn         = (int)StateAgencyType.Rpn,
        FsRar       = (int)StateAgencyType.Fsrar,
        FinMarket   = (int)StateAgencyType.Cbr,
        /// <summary>
        /// Region is 7, the number StateAgencyType gives MinJust, so casting Region to
        /// StateAgencyType gives MinJust.
        /// </summary>
        Region      = 7,
        RosFinMon   = (int)StateAgencyType.RosFinMon,
        /// <summary>
        /// TaxMon (11) and None (99) have no StateAgencyType member with the same number, so a cast
        /// gives an unnamed value.
        /// </summary>
        TaxMon      = 11,       // Только для ключей
        B2B         = (int)StateAgencyType.B2B,
        TrustMcd    = (int)StateAgencyType.TrustMcd,
        None        = 99,
        // names the licence map uses
        Imns = Fns, Ind = Pfr, Ofr = FinMarket, Rfm = RosFinMon, Frs = Rpn, TaxSniffer = TaxMon, MchdDover = TrustMcd, Omsu = Pfr, Rosstat = RosStat, Alco = FsRar,
        Stream_IMNS = Fns, Stream_Ind = Pfr, Stream_FSS = Fss, Stream_Rosstat = RosStat, Stream_Fsrar = FsRar, Stream_OFR = FinMarket,
        Stream_Rfm = RosFinMon, Stream_Rpn = Rpn, Stream_TaxMonitoring = TaxMon, Stream_B2B = B2B, Stream_AttrCertif = TrustMcd,
        // account-stream kinds of the licence engine (002 GearsPlane); its SzvTd sets take the Ind (PFR) licences: the PFR stream
        FatcaClient = FinMarket, Taxmon = TaxMon,
        // names the licence map (010) uses
        ReportingInFtsOrFsrar = Fns, Indicators = Pfr, SocialTaxes = Fss, Fsrar = FsRar, Fsfm = FinMarket, Fm = RosFinMon, BtoB = B2B, Mchd = TrustMcd,
        /// <summary>
        /// Nds to SooBk are the new numbers 101 to 109, except SzvTd, which is Pfr (2), so 104 is
        /// unused.
        /// </summary>
        Nds = 101, Profit = 102, CapitalFee = 103, SzvTd = Pfr, SalaryReport = 105, Personnel = 106, Uslugi = 107, Fyuo = 108, SooBk = 109,
        EDO = B2B,
        FINMARK = FinMarket,
        FNS = Fns,
        FSS = Fss,
        NDFL_WITH_PFR = Pfr,
        NotDefined = None,
        OFR_FTS = FinMarket,
        POWERS_OF_ATTORNEY = TrustMcd,
        ROSALKOGOLREGULIROVANIE = FsRar,
        ROSFINMONITORING = RosFinMon,
        ROSSTAT = RosStat,
        /// <summary>
        /// Edo here is RosFinMon (10), while EDO above is B2B (12). The names differ only in case,
        /// so a parse that ignores case cannot be relied on to pick either one.
        /// </summary>
        AccStreamUnknown = None, Nalogovaya = Fns, ImnsReporting = Fns, FSSSvoda = Fss, PFRSvoda = Pfr, Statistika = RosStat, Pribrodnadzor = Rpn, Alcocontrol = FsRar, Edo = RosFinMon, TnoMonitoring = TaxMon, B2BDoc = B2B, MChDoc = TrustMcd,
        REPORT_STREAM_FNS = Fns, REPORT_STREAM_FIOCO_2 = Pfr, REPORT_STREAM_ROSSTAT = RosStat, REPORT_STREAM_FSS = Fss,
        REPORT_STREAM_ROSALCOHOLREGULATION = FsRar, REPORT_STREAM_OFR = FinMarket, REPORT_STREAM_ROSFINMONITORING = RosFinMon,
        REPORT_STREAM_EDI_B2B = B2B, REPORT_STREAM_MCHD = TrustMcd, EDO_B2B = B2B, MCHD = TrustMcd, OFR = FinMarket, OSS = Fss, Undefined = None,
        /// <summary>
        /// TfomsSubject takes its own number, 112, while Common, OfrSubject and Source are aliases
        /// of Fns.
        /// </summary>
        Common = Fns, OfrSubject = FinMarket, TfomsSubject = 112, Source = Fns,
        // stream kinds the navigator icon helper (020 NavHelper) knows
        TaxAccounting = 200, BankAccounting = 201, ExchangeFSS = 202, ExchangeIFNS = 203, ExchangeIFNSPrnEnc = 204, ExchangeIFNSPrn = 205, Act4EOneCompanyMonth = 206, ExchangeFSRAR = 207, CooperationEnc = 208, MigToBilan = 209,
        // names the desktop client (020) uses
        ATG_F0100711_5_02 = 1000,
        /// <summary>
        /// From here on, some names take new numbers in the 1000 range and the rest alias base
        /// streams: Base, Regular and Report are all Fns (0).
        /// </summary>
        BS = Fns,
        Base = Fns,
        Consolidated = Fns,
        /// <summary>
        /// ERROR and ERROR_PFR are the new numbers 1004 and 1005, not None.
        /// </summary>
        ERROR = 1004,
        ERROR_PFR = 1005,
        Expenses = Fns,
        External = Fns,
        FFOMS = Pfr,
        FinMon = RosFinMon,
        FnsEgrn = 1008,
        FnsExch = 1009,
        FnsRkc = 1010,
        Fss2 = Fss,
        Ifr = 1011,
        InternalDocOrRegister = B2B,
        Ion = 1013,
        Mon = FinMarket,
        OfrSigned = FinMarket,
        PFR = Pfr,
        PHARMACEUTICAL = FsRar,
        Pf = Pfr,
        Pfr9m = 1017,
        PfrExch = Pfr,
        Registration = 1019,
        RegistrationFL = 1020,
        Regular = Fns,
        Release11 = RosStat,
        Report = Fns,
        Rnu11Fnma = 1024,
        Ros = RosStat,
        RosAlko = FsRar,
        Rosfinim = RosFinMon,
        Roup = Rpn,
        Rst = RosStat,
        STATISTIC = RosStat,
        Statistica = RosStat,
        ePowerAttorney = TrustMcd,
        paymentDocument = 1026,
        RSV_NDFL = Pfr,
        /// <summary>
        /// NDS is Nds (101), and FNS_FSS is Fss (1).
        /// </summary>
        NDS = Nds,
        FNS_FSS = Fss,
    }
}
