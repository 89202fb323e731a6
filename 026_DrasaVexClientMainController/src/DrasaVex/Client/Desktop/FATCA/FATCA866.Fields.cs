/*
 * Constructs the FATCA866 report and declares, as private fields, the bands and labels its
 * designer part creates.
 */
using DevExpress.XtraReports.UI;

namespace DrasaVex.Client.Desktop.FATCA
{
    // The designer parts create these controls; this part declares them and runs the designer.
    public partial class FATCA866
    {
        /// <summary>
        /// InitializeComponent must run first; until it does, every field below is null.
        /// </summary>
        public FATCA866() { InitializeComponent(); }

        /// <summary>
        /// Four bands: the detail band, top and bottom margins, and a report header.
        /// </summary>
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        /// <summary>
        /// All labels share one XRLabel declaration. Because the fields are private, only code in
        /// FATCA866's own parts can assign or read them. Renaming or removing one needs the same
        /// change wherever the designer part assigns it, or that part stops compiling. Both FLR_GIN
        /// and FLR_SPONS_GIN run from 1 to 16, declared out of numeric order; the order of
        /// declaration has no effect on the report.
        /// </summary>
        private XRLabel xrLabel180, xrLabel181, xrLabel182, xrLabel183, PRT_AGG_PAYM_AMT, PRT_NUM_ACCOUNTS,
            xrLabel186, xrLabel187, PRT_AGG_ACC_BALANCE, PRT_CURR_CODE, xrLabel190, lab_prt_5, PRT_US_PERSONS, xrLabel177,
            PRT_US_PASSIVE, xrLabel179, xrLabel133, xrLabel139, PRT_US_INDICIA_WITH, PRT_DORM_ACC, xrLabel158, xrLabel159,
            xrLabel162, PRT_US_INDICIA_WITHOUT, PRT_NON_PART_FFI, xrLabel171, xrLabel126, xrLabel131, xrLabel172, xrLabel173,
            xrLabel174, xrLabel175, FI_GROSS_REDEMP, FI_INTEREST, xrLabel166, xrLabel167, xrLabel168, xrLabel169, FI_OTHER,
            FI_DIVIDENTS, xrLabel160, xrLabel161, FI_ACC_BALANCE, xrLabel163, xrLabel164, lab22, xrLabel154, xrLabel155,
            xrLabel156, xrLabel157, FI_ACC_NUM, FI_CURR_CODE, xrLabel150, REP_AMEND, REP_CORRECTED, xrLabel153, REP_NO_ACC,
            REP_VOID, xrLabel147, xrLabel146, xrLabel144, xrLabel145, xrLabel141, xrLabel142, OI_TIN, xrLabel132, OI_CITY,
            xrLabel134, xrLabel135, xrLabel136, xrLabel137, xrLabel138, OI_COUNTRY, OI_STATE, xrLabel129, xrLabel130,
            OI_STREET, OI_NAME, xrLabel127, xrLabel128, xrLabel124, xrLabel125, AI_PASSIVE_NFFE, xrLabel121, xrLabel122,
            AI_US_PERSON, xrLabel114, xrLabel115, AI_DOCUMENTED_FFI, xrLabel117, AI_NON_PART_FFI, xrLabel119, xrLabel111,
            xrLabel112, AI_TIN, xrLabel102, xrLabel103, xrLabel104, xrLabel105, xrLabel106, xrLabel107, AI_COUNTRY, AI_STATE,
            AI_CITY, xrLabel99, xrLabel100, AI_STREET, xrLabel98, xrLabel97, AI_ENTITY, xrLabel93, xrLabel94, AI_INDIVIDUAL,
            xrLabel90, xrLabel91, AI_NAME, xrLabel88, xrLabel89, FLR_SPONS_TIN, FLR_SPONS_GIN1, FLR_SPONS_GIN2, FLR_SPONS_GIN3,
            FLR_SPONS_GIN4, FLR_SPONS_GIN5, FLR_SPONS_GIN6, FLR_SPONS_GIN7, FLR_SPONS_GIN8, FLR_SPONS_GIN9, FLR_SPONS_GIN10,
            FLR_SPONS_GIN11, FLR_SPONS_GIN12, FLR_SPONS_GIN13, FLR_SPONS_GIN14, FLR_SPONS_GIN16, FLR_SPONS_GIN15, xrLabel67,
            xrLabel68, xrLabel69, xrLabel70, xrLabel58, xrLabel59, xrLabel60, xrLabel61, xrLabel62, xrLabel63,
            FLR_SPONS_COUNTRY, FLR_SPONS_STATE, FLR_SPONS_CITY, xrLabel57, xrLabel55, FLR_SPONS_STREET, FLR_SPONS_NAME,
            xrLabel53, xrLabel52, FLR_GIN1, FLR_GIN2, FLR_GIN8, FLR_GIN7, FLR_GIN6, FLR_GIN11, FLR_GIN15, FLR_GIN14, FLR_GIN5,
            FLR_GIN16, FLR_GIN13, FLR_GIN12, FLR_GIN10, FLR_GIN9, FLR_GIN3, FLR_GIN4, xrLabel35, xrLabel34, xrLabel33, FLR_TIN,
            xrLabel31, xrLabel30, xrLabel29, xrLabel28, xrLabel26, FLR_COUNTRY, xrLabel24, FLR_STATE, FLR_CITY, xrLabel22,
            FLR_STREET, xrLabel20, xrLabel19, FLR_CAT2, FLR_CAT1, FLR_NAME, xrLabel15, xrLabel14, xrLabel13, xrLabel12,
            xrLabel11, xrLabel10, xrLabel9, xrLabel8, xrLabel7, xrLabel6, xrLabel5, xrLabel4, xrLabel3, xrLabel2, xrLabel1;
    }
}
