using System;

namespace DrasaVex.Client.Desktop.FATCA
{
    public partial class FATCA866 : DevExpress.XtraReports.UI.XtraReport
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel180 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel181 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel182 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel183 = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_AGG_PAYM_AMT = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_NUM_ACCOUNTS = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel186 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel187 = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_AGG_ACC_BALANCE = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_CURR_CODE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel190 = new DevExpress.XtraReports.UI.XRLabel();
            this.lab_prt_5 = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_US_PERSONS = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel177 = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_US_PASSIVE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel179 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel133 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel139 = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_US_INDICIA_WITH = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_DORM_ACC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel158 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel159 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel162 = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_US_INDICIA_WITHOUT = new DevExpress.XtraReports.UI.XRLabel();
            this.PRT_NON_PART_FFI = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel171 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel126 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel131 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel172 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel173 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel174 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel175 = new DevExpress.XtraReports.UI.XRLabel();
            this.FI_GROSS_REDEMP = new DevExpress.XtraReports.UI.XRLabel();
            this.FI_INTEREST = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel166 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel167 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel168 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel169 = new DevExpress.XtraReports.UI.XRLabel();
            this.FI_OTHER = new DevExpress.XtraReports.UI.XRLabel();
            this.FI_DIVIDENTS = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel160 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel161 = new DevExpress.XtraReports.UI.XRLabel();
            this.FI_ACC_BALANCE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel163 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel164 = new DevExpress.XtraReports.UI.XRLabel();
            this.lab22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel154 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel155 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel156 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel157 = new DevExpress.XtraReports.UI.XRLabel();
            this.FI_ACC_NUM = new DevExpress.XtraReports.UI.XRLabel();
            this.FI_CURR_CODE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel150 = new DevExpress.XtraReports.UI.XRLabel();
            this.REP_AMEND = new DevExpress.XtraReports.UI.XRLabel();
            this.REP_CORRECTED = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel153 = new DevExpress.XtraReports.UI.XRLabel();
            this.REP_NO_ACC = new DevExpress.XtraReports.UI.XRLabel();
            this.REP_VOID = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel147 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel146 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel144 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel145 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel141 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel142 = new DevExpress.XtraReports.UI.XRLabel();
            this.OI_TIN = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel132 = new DevExpress.XtraReports.UI.XRLabel();
            this.OI_CITY = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel134 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel135 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel136 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel137 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel138 = new DevExpress.XtraReports.UI.XRLabel();
            this.OI_COUNTRY = new DevExpress.XtraReports.UI.XRLabel();
            this.OI_STATE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel129 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel130 = new DevExpress.XtraReports.UI.XRLabel();
            this.OI_STREET = new DevExpress.XtraReports.UI.XRLabel();
            this.OI_NAME = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel127 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel128 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel124 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel125 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_PASSIVE_NFFE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel121 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel122 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_US_PERSON = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel114 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel115 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_DOCUMENTED_FFI = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel117 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_NON_PART_FFI = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel119 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel111 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel112 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_TIN = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel102 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel103 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel104 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel105 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel106 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel107 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_COUNTRY = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_STATE = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_CITY = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel99 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel100 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_STREET = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel98 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel97 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_ENTITY = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel93 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel94 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_INDIVIDUAL = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel90 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel91 = new DevExpress.XtraReports.UI.XRLabel();
            this.AI_NAME = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel88 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel89 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_TIN = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN1 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN2 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN3 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN4 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN5 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN6 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN7 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN8 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN9 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN10 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN11 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN12 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN13 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN14 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN16 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_GIN15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel67 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel68 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel69 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel70 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel58 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel59 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel60 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel61 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel62 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel63 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_COUNTRY = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_STATE = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_CITY = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel55 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_STREET = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_SPONS_NAME = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN1 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN2 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN8 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN7 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN6 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN11 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN15 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN14 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN5 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN16 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN13 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN12 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN10 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN9 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN3 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_GIN4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_TIN = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_COUNTRY = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_STATE = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_CITY = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_STREET = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_CAT2 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_CAT1 = new DevExpress.XtraReports.UI.XRLabel();
            this.FLR_NAME = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Dpi = 96F;
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 96F;
            this.TopMargin.HeightF = 47F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 96F;
            this.BottomMargin.HeightF = 32F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 96F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel180,
            this.xrLabel181,
            this.xrLabel182,
            this.xrLabel183,
            this.PRT_AGG_PAYM_AMT,
            this.PRT_NUM_ACCOUNTS,
            this.xrLabel186,
            this.xrLabel187,
            this.PRT_AGG_ACC_BALANCE,
            this.PRT_CURR_CODE,
            this.xrLabel190,
            this.lab_prt_5,
            this.PRT_US_PERSONS,
            this.xrLabel177,
            this.PRT_US_PASSIVE,
            this.xrLabel179,
            this.xrLabel133,
            this.xrLabel139,
            this.PRT_US_INDICIA_WITH,
            this.PRT_DORM_ACC,
            this.xrLabel158,
            this.xrLabel159,
            this.xrLabel162,
            this.PRT_US_INDICIA_WITHOUT,
            this.PRT_NON_PART_FFI,
            this.xrLabel171,
            this.xrLabel126,
            this.xrLabel131,
            this.xrLabel172,
            this.xrLabel173,
            this.xrLabel174,
            this.xrLabel175,
            this.FI_GROSS_REDEMP,
            this.FI_INTEREST,
            this.xrLabel166,
            this.xrLabel167,
            this.xrLabel168,
            this.xrLabel169,
            this.FI_OTHER,
            this.FI_DIVIDENTS,
            this.xrLabel160,
            this.xrLabel161,
            this.FI_ACC_BALANCE,
            this.xrLabel163,
            this.xrLabel164,
            this.lab22,
            this.xrLabel154,
            this.xrLabel155,
            this.xrLabel156,
            this.xrLabel157,
            this.FI_ACC_NUM,
            this.FI_CURR_CODE,
            this.xrLabel150,
            this.REP_AMEND,
            this.REP_CORRECTED,
            this.xrLabel153,
            this.REP_NO_ACC,
            this.REP_VOID,
            this.xrLabel147,
            this.xrLabel146,
            this.xrLabel144,
            this.xrLabel145,
            this.xrLabel141,
            this.xrLabel142,
            this.OI_TIN,
            this.xrLabel132,
            this.OI_CITY,
            this.xrLabel134,
            this.xrLabel135,
            this.xrLabel136,
            this.xrLabel137,
            this.xrLabel138,
            this.OI_COUNTRY,
            this.OI_STATE,
            this.xrLabel129,
            this.xrLabel130,
            this.OI_STREET,
            this.OI_NAME,
            this.xrLabel127,
            this.xrLabel128,
            this.xrLabel124,
            this.xrLabel125,
            this.AI_PASSIVE_NFFE,
            this.xrLabel121,
            this.xrLabel122,
            this.AI_US_PERSON,
            this.xrLabel114,
            this.xrLabel115,
            this.AI_DOCUMENTED_FFI,
            this.xrLabel117,
            this.AI_NON_PART_FFI,
            this.xrLabel119,
            this.xrLabel111,
            this.xrLabel112,
            this.AI_TIN,
            this.xrLabel102,
            this.xrLabel103,
            this.xrLabel104,
            this.xrLabel105,
            this.xrLabel106,
            this.xrLabel107,
            this.AI_COUNTRY,
            this.AI_STATE,
            this.AI_CITY,
            this.xrLabel99,
            this.xrLabel100,
            this.AI_STREET,
            this.xrLabel98,
            this.xrLabel97,
            this.AI_ENTITY,
            this.xrLabel93,
            this.xrLabel94,
            this.AI_INDIVIDUAL,
            this.xrLabel90,
            this.xrLabel91,
            this.AI_NAME,
            this.xrLabel88,
            this.xrLabel89,
            this.FLR_SPONS_TIN,
            this.FLR_SPONS_GIN1,
            this.FLR_SPONS_GIN2,
            this.FLR_SPONS_GIN3,
            this.FLR_SPONS_GIN4,
            this.FLR_SPONS_GIN5,
            this.FLR_SPONS_GIN6,
            this.FLR_SPONS_GIN7,
            this.FLR_SPONS_GIN8,
            this.FLR_SPONS_GIN9,
            this.FLR_SPONS_GIN10,
            this.FLR_SPONS_GIN11,
            this.FLR_SPONS_GIN12,
            this.FLR_SPONS_GIN13,
            this.FLR_SPONS_GIN14,
            this.FLR_SPONS_GIN16,
            this.FLR_SPONS_GIN15,
            this.xrLabel67,
            this.xrLabel68,
            this.xrLabel69,
            this.xrLabel70,
            this.xrLabel58,
            this.xrLabel59,
            this.xrLabel60,
            this.xrLabel61,
            this.xrLabel62,
            this.xrLabel63,
            this.FLR_SPONS_COUNTRY,
            this.FLR_SPONS_STATE,
            this.FLR_SPONS_CITY,
            this.xrLabel57,
            this.xrLabel55,
            this.FLR_SPONS_STREET,
            this.FLR_SPONS_NAME,
            this.xrLabel53,
            this.xrLabel52,
            this.FLR_GIN1,
            this.FLR_GIN2,
            this.FLR_GIN8,
            this.FLR_GIN7,
            this.FLR_GIN6,
            this.FLR_GIN11,
            this.FLR_GIN15,
            this.FLR_GIN14,
            this.FLR_GIN5,
            this.FLR_GIN16,
            this.FLR_GIN13,
            this.FLR_GIN12,
            this.FLR_GIN10,
            this.FLR_GIN9,
            this.FLR_GIN3,
            this.FLR_GIN4,
            this.xrLabel35,
            this.xrLabel34,
            this.xrLabel33,
            this.FLR_TIN,
            this.xrLabel31,
            this.xrLabel30,
            this.xrLabel29,
            this.xrLabel28,
            this.xrLabel26,
            this.FLR_COUNTRY,
            this.xrLabel24,
            this.FLR_STATE,
            this.FLR_CITY,
            this.xrLabel22,
            this.FLR_STREET,
            this.xrLabel20,
            this.xrLabel19,
            this.FLR_CAT2,
            this.FLR_CAT1,
            this.FLR_NAME,
            this.xrLabel15,
            this.xrLabel14,
            this.xrLabel13,
            this.xrLabel12,
            this.xrLabel11,
            this.xrLabel10,
            this.xrLabel9,
            this.xrLabel8,
            this.xrLabel7,
            this.xrLabel6,
            this.xrLabel5,
            this.xrLabel4,
            this.xrLabel3,
            this.xrLabel2,
            this.xrLabel1});
            this.ReportHeader.Dpi = 96F;
            this.ReportHeader.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ReportHeader.HeightF = 1545F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.StylePriority.UseFont = false;
            // 
            // xrLabel180
            // 
            this.xrLabel180.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.xrLabel180.Dpi = 96F;
            this.xrLabel180.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel180.LocationFloat = new DevExpress.Utils.PointFloat(1F, 1280.54F);
            this.xrLabel180.Name = "xrLabel180";
            this.xrLabel180.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel180.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel180.StylePriority.UseBorders = false;
            this.xrLabel180.StylePriority.UseFont = false;
            this.xrLabel180.StylePriority.UseTextAlignment = false;
            this.xrLabel180.Text = "2";
            this.xrLabel180.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel181
            // 
            this.xrLabel181.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.xrLabel181.Dpi = 96F;
            this.xrLabel181.LocationFloat = new DevExpress.Utils.PointFloat(21F, 1280.54F);
            this.xrLabel181.Name = "xrLabel181";
            this.xrLabel181.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel181.SizeF = new System.Drawing.SizeF(360.0799F, 22F);
            this.xrLabel181.StylePriority.UseBorders = false;
            this.xrLabel181.StylePriority.UseTextAlignment = false;
            this.xrLabel181.Text = "Number of accounts";
            this.xrLabel181.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel182
            // 
            this.xrLabel182.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)));
            this.xrLabel182.Dpi = 96F;
            this.xrLabel182.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel182.LocationFloat = new DevExpress.Utils.PointFloat(381.9999F, 1280.54F);
            this.xrLabel182.Name = "xrLabel182";
            this.xrLabel182.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel182.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel182.StylePriority.UseBorders = false;
            this.xrLabel182.StylePriority.UseFont = false;
            this.xrLabel182.StylePriority.UseTextAlignment = false;
            this.xrLabel182.Text = "3";
            this.xrLabel182.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel183
            // 
            this.xrLabel183.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.xrLabel183.Dpi = 96F;
            this.xrLabel183.LocationFloat = new DevExpress.Utils.PointFloat(402F, 1280.54F);
            this.xrLabel183.Name = "xrLabel183";
            this.xrLabel183.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel183.SizeF = new System.Drawing.SizeF(364.0001F, 22F);
            this.xrLabel183.StylePriority.UseBorders = false;
            this.xrLabel183.StylePriority.UseTextAlignment = false;
            this.xrLabel183.Text = "Aggregate payment amount";
            this.xrLabel183.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // PRT_AGG_PAYM_AMT
            // 
            this.PRT_AGG_PAYM_AMT.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_AGG_PAYM_AMT.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.PRT_AGG_PAYM_AMT.Dpi = 96F;
            this.PRT_AGG_PAYM_AMT.LocationFloat = new DevExpress.Utils.PointFloat(381.9999F, 1302.54F);
            this.PRT_AGG_PAYM_AMT.Name = "PRT_AGG_PAYM_AMT";
            this.PRT_AGG_PAYM_AMT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_AGG_PAYM_AMT.SizeF = new System.Drawing.SizeF(384.0002F, 22F);
            this.PRT_AGG_PAYM_AMT.StylePriority.UseBackColor = false;
            this.PRT_AGG_PAYM_AMT.StylePriority.UseBorders = false;
            this.PRT_AGG_PAYM_AMT.StylePriority.UseTextAlignment = false;
            this.PRT_AGG_PAYM_AMT.Text = "xrLabel22";
            this.PRT_AGG_PAYM_AMT.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // PRT_NUM_ACCOUNTS
            // 
            this.PRT_NUM_ACCOUNTS.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_NUM_ACCOUNTS.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.PRT_NUM_ACCOUNTS.Dpi = 96F;
            this.PRT_NUM_ACCOUNTS.LocationFloat = new DevExpress.Utils.PointFloat(1F, 1302.54F);
            this.PRT_NUM_ACCOUNTS.Name = "PRT_NUM_ACCOUNTS";
            this.PRT_NUM_ACCOUNTS.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_NUM_ACCOUNTS.SizeF = new System.Drawing.SizeF(381F, 22F);
            this.PRT_NUM_ACCOUNTS.StylePriority.UseBackColor = false;
            this.PRT_NUM_ACCOUNTS.StylePriority.UseBorders = false;
            this.PRT_NUM_ACCOUNTS.StylePriority.UseTextAlignment = false;
            this.PRT_NUM_ACCOUNTS.Text = "xrLabel22";
            this.PRT_NUM_ACCOUNTS.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel186
            // 
            this.xrLabel186.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel186.Dpi = 96F;
            this.xrLabel186.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel186.LocationFloat = new DevExpress.Utils.PointFloat(1F, 1324.54F);
            this.xrLabel186.Name = "xrLabel186";
            this.xrLabel186.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel186.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel186.StylePriority.UseBorders = false;
            this.xrLabel186.StylePriority.UseFont = false;
            this.xrLabel186.StylePriority.UseTextAlignment = false;
            this.xrLabel186.Text = "4";
            this.xrLabel186.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel187
            // 
            this.xrLabel187.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel187.Dpi = 96F;
            this.xrLabel187.LocationFloat = new DevExpress.Utils.PointFloat(21.46002F, 1324.54F);
            this.xrLabel187.Name = "xrLabel187";
            this.xrLabel187.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel187.SizeF = new System.Drawing.SizeF(360.54F, 22F);
            this.xrLabel187.StylePriority.UseBorders = false;
            this.xrLabel187.StylePriority.UseTextAlignment = false;
            this.xrLabel187.Text = "Aggregate account balance";
            this.xrLabel187.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // PRT_AGG_ACC_BALANCE
            // 
            this.PRT_AGG_ACC_BALANCE.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_AGG_ACC_BALANCE.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.PRT_AGG_ACC_BALANCE.Dpi = 96F;
            this.PRT_AGG_ACC_BALANCE.LocationFloat = new DevExpress.Utils.PointFloat(1F, 1346.54F);
            this.PRT_AGG_ACC_BALANCE.Name = "PRT_AGG_ACC_BALANCE";
            this.PRT_AGG_ACC_BALANCE.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_AGG_ACC_BALANCE.SizeF = new System.Drawing.SizeF(380.0799F, 22F);
            this.PRT_AGG_ACC_BALANCE.StylePriority.UseBackColor = false;
            this.PRT_AGG_ACC_BALANCE.StylePriority.UseBorders = false;
            this.PRT_AGG_ACC_BALANCE.StylePriority.UseTextAlignment = false;
            this.PRT_AGG_ACC_BALANCE.Text = "xrLabel22";
            this.PRT_AGG_ACC_BALANCE.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // PRT_CURR_CODE
            // 
            this.PRT_CURR_CODE.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_CURR_CODE.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.PRT_CURR_CODE.Dpi = 96F;
            this.PRT_CURR_CODE.LocationFloat = new DevExpress.Utils.PointFloat(382F, 1346.54F);
            this.PRT_CURR_CODE.Name = "PRT_CURR_CODE";
            this.PRT_CURR_CODE.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_CURR_CODE.SizeF = new System.Drawing.SizeF(384.0001F, 22F);
            this.PRT_CURR_CODE.StylePriority.UseBackColor = false;
            this.PRT_CURR_CODE.StylePriority.UseBorders = false;
            this.PRT_CURR_CODE.StylePriority.UseTextAlignment = false;
            this.PRT_CURR_CODE.Text = "xrLabel22";
            this.PRT_CURR_CODE.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel190
            // 
            this.xrLabel190.Borders = DevExpress.XtraPrinting.BorderSide.Left;
            this.xrLabel190.Dpi = 96F;
            this.xrLabel190.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel190.LocationFloat = new DevExpress.Utils.PointFloat(382F, 1324.54F);
            this.xrLabel190.Name = "xrLabel190";
            this.xrLabel190.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel190.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel190.StylePriority.UseBorders = false;
            this.xrLabel190.StylePriority.UseFont = false;
            this.xrLabel190.StylePriority.UseTextAlignment = false;
            this.xrLabel190.Text = "5";
            this.xrLabel190.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lab_prt_5
            // 
            this.lab_prt_5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.lab_prt_5.Dpi = 96F;
            this.lab_prt_5.LocationFloat = new DevExpress.Utils.PointFloat(402F, 1324.54F);
            this.lab_prt_5.Name = "lab_prt_5";
            this.lab_prt_5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.lab_prt_5.SizeF = new System.Drawing.SizeF(362.6199F, 22F);
            this.lab_prt_5.StylePriority.UseBorders = false;
            this.lab_prt_5.StylePriority.UseTextAlignment = false;
            this.lab_prt_5.Text = "Currency code";
            this.lab_prt_5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // PRT_US_PERSONS
            // 
            this.PRT_US_PERSONS.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_US_PERSONS.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.PRT_US_PERSONS.Dpi = 96F;
            this.PRT_US_PERSONS.LocationFloat = new DevExpress.Utils.PointFloat(30F, 1253.54F);
            this.PRT_US_PERSONS.Name = "PRT_US_PERSONS";
            this.PRT_US_PERSONS.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_US_PERSONS.SizeF = new System.Drawing.SizeF(22F, 24F);
            this.PRT_US_PERSONS.StylePriority.UseBackColor = false;
            this.PRT_US_PERSONS.StylePriority.UseBorders = false;
            this.PRT_US_PERSONS.StylePriority.UseTextAlignment = false;
            this.PRT_US_PERSONS.Text = "X";
            this.PRT_US_PERSONS.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel177
            // 
            this.xrLabel177.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel177.Dpi = 96F;
            this.xrLabel177.LocationFloat = new DevExpress.Utils.PointFloat(56.32007F, 1253.54F);
            this.xrLabel177.Name = "xrLabel177";
            this.xrLabel177.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel177.SizeF = new System.Drawing.SizeF(253.02F, 22F);
            this.xrLabel177.StylePriority.UseBorders = false;
            this.xrLabel177.StylePriority.UseTextAlignment = false;
            this.xrLabel177.Text = "Recalcitrant account holders thet are U.S. persons";
            this.xrLabel177.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // PRT_US_PASSIVE
            // 
            this.PRT_US_PASSIVE.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_US_PASSIVE.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.PRT_US_PASSIVE.Dpi = 96F;
            this.PRT_US_PASSIVE.LocationFloat = new DevExpress.Utils.PointFloat(399.8401F, 1253.54F);
            this.PRT_US_PASSIVE.Name = "PRT_US_PASSIVE";
            this.PRT_US_PASSIVE.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_US_PASSIVE.SizeF = new System.Drawing.SizeF(22F, 23F);
            this.PRT_US_PASSIVE.StylePriority.UseBackColor = false;
            this.PRT_US_PASSIVE.StylePriority.UseBorders = false;
            this.PRT_US_PASSIVE.StylePriority.UseTextAlignment = false;
            this.PRT_US_PASSIVE.Text = "X";
            this.PRT_US_PASSIVE.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel179
            // 
            this.xrLabel179.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel179.Dpi = 96F;
            this.xrLabel179.LocationFloat = new DevExpress.Utils.PointFloat(429.8401F, 1253.54F);
            this.xrLabel179.Name = "xrLabel179";
            this.xrLabel179.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel179.SizeF = new System.Drawing.SizeF(323.1199F, 22F);
            this.xrLabel179.StylePriority.UseBorders = false;
            this.xrLabel179.StylePriority.UseTextAlignment = false;
            this.xrLabel179.Text = "Recalcitrant account holders thet are U.S. passive NFFEs";
            this.xrLabel179.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel133
            // 
            this.xrLabel133.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel133.Dpi = 96F;
            this.xrLabel133.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel133.LocationFloat = new DevExpress.Utils.PointFloat(3F, 1182.46F);
            this.xrLabel133.Name = "xrLabel133";
            this.xrLabel133.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel133.SizeF = new System.Drawing.SizeF(20F, 22F);
            this.xrLabel133.StylePriority.UseBorders = false;
            this.xrLabel133.StylePriority.UseFont = false;
            this.xrLabel133.StylePriority.UseTextAlignment = false;
            this.xrLabel133.Text = "1";
            this.xrLabel133.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel139
            // 
            this.xrLabel139.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel139.Dpi = 96F;
            this.xrLabel139.LocationFloat = new DevExpress.Utils.PointFloat(23.76016F, 1182.46F);
            this.xrLabel139.Name = "xrLabel139";
            this.xrLabel139.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel139.SizeF = new System.Drawing.SizeF(743.1599F, 22.08F);
            this.xrLabel139.StylePriority.UseBorders = false;
            this.xrLabel139.StylePriority.UseTextAlignment = false;
            this.xrLabel139.Text = "Check applicable pooled reporting type (check only one):";
            this.xrLabel139.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // PRT_US_INDICIA_WITH
            // 
            this.PRT_US_INDICIA_WITH.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_US_INDICIA_WITH.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.PRT_US_INDICIA_WITH.Dpi = 96F;
            this.PRT_US_INDICIA_WITH.LocationFloat = new DevExpress.Utils.PointFloat(30F, 1205.28F);
            this.PRT_US_INDICIA_WITH.Name = "PRT_US_INDICIA_WITH";
            this.PRT_US_INDICIA_WITH.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_US_INDICIA_WITH.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.PRT_US_INDICIA_WITH.StylePriority.UseBackColor = false;
            this.PRT_US_INDICIA_WITH.StylePriority.UseBorders = false;
            this.PRT_US_INDICIA_WITH.StylePriority.UseTextAlignment = false;
            this.PRT_US_INDICIA_WITH.Text = "X";
            this.PRT_US_INDICIA_WITH.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // PRT_DORM_ACC
            // 
            this.PRT_DORM_ACC.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_DORM_ACC.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.PRT_DORM_ACC.Dpi = 96F;
            this.PRT_DORM_ACC.LocationFloat = new DevExpress.Utils.PointFloat(30F, 1229.54F);
            this.PRT_DORM_ACC.Name = "PRT_DORM_ACC";
            this.PRT_DORM_ACC.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_DORM_ACC.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.PRT_DORM_ACC.StylePriority.UseBackColor = false;
            this.PRT_DORM_ACC.StylePriority.UseBorders = false;
            this.PRT_DORM_ACC.StylePriority.UseTextAlignment = false;
            this.PRT_DORM_ACC.Text = "X";
            this.PRT_DORM_ACC.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel158
            // 
            this.xrLabel158.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel158.Dpi = 96F;
            this.xrLabel158.LocationFloat = new DevExpress.Utils.PointFloat(56.32007F, 1229.54F);
            this.xrLabel158.Name = "xrLabel158";
            this.xrLabel158.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel158.SizeF = new System.Drawing.SizeF(253.02F, 22F);
            this.xrLabel158.StylePriority.UseBorders = false;
            this.xrLabel158.StylePriority.UseTextAlignment = false;
            this.xrLabel158.Text = "Dormant accounts";
            this.xrLabel158.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel159
            // 
            this.xrLabel159.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel159.Dpi = 96F;
            this.xrLabel159.LocationFloat = new DevExpress.Utils.PointFloat(56.32007F, 1205.54F);
            this.xrLabel159.Name = "xrLabel159";
            this.xrLabel159.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel159.SizeF = new System.Drawing.SizeF(254.02F, 22F);
            this.xrLabel159.StylePriority.UseBorders = false;
            this.xrLabel159.StylePriority.UseTextAlignment = false;
            this.xrLabel159.Text = "Recalcitrant account holders with U.S. Indicia";
            this.xrLabel159.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel162
            // 
            this.xrLabel162.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel162.Dpi = 96F;
            this.xrLabel162.LocationFloat = new DevExpress.Utils.PointFloat(429.8401F, 1205.54F);
            this.xrLabel162.Name = "xrLabel162";
            this.xrLabel162.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel162.SizeF = new System.Drawing.SizeF(313.1199F, 22F);
            this.xrLabel162.StylePriority.UseBorders = false;
            this.xrLabel162.StylePriority.UseTextAlignment = false;
            this.xrLabel162.Text = "Recalcitrant account holders without U.S. Indicia";
            this.xrLabel162.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // PRT_US_INDICIA_WITHOUT
            // 
            this.PRT_US_INDICIA_WITHOUT.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_US_INDICIA_WITHOUT.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.PRT_US_INDICIA_WITHOUT.Dpi = 96F;
            this.PRT_US_INDICIA_WITHOUT.LocationFloat = new DevExpress.Utils.PointFloat(399.8401F, 1205.28F);
            this.PRT_US_INDICIA_WITHOUT.Name = "PRT_US_INDICIA_WITHOUT";
            this.PRT_US_INDICIA_WITHOUT.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_US_INDICIA_WITHOUT.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.PRT_US_INDICIA_WITHOUT.StylePriority.UseBackColor = false;
            this.PRT_US_INDICIA_WITHOUT.StylePriority.UseBorders = false;
            this.PRT_US_INDICIA_WITHOUT.StylePriority.UseTextAlignment = false;
            this.PRT_US_INDICIA_WITHOUT.Text = "X";
            this.PRT_US_INDICIA_WITHOUT.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // PRT_NON_PART_FFI
            // 
            this.PRT_NON_PART_FFI.BackColor = System.Drawing.Color.LightCyan;
            this.PRT_NON_PART_FFI.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.PRT_NON_PART_FFI.Dpi = 96F;
            this.PRT_NON_PART_FFI.LocationFloat = new DevExpress.Utils.PointFloat(399.8401F, 1229.54F);
            this.PRT_NON_PART_FFI.Name = "PRT_NON_PART_FFI";
            this.PRT_NON_PART_FFI.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.PRT_NON_PART_FFI.SizeF = new System.Drawing.SizeF(22F, 22F);
            this.PRT_NON_PART_FFI.StylePriority.UseBackColor = false;
            this.PRT_NON_PART_FFI.StylePriority.UseBorders = false;
            this.PRT_NON_PART_FFI.StylePriority.UseTextAlignment = false;
            this.PRT_NON_PART_FFI.Text = "X";
            this.PRT_NON_PART_FFI.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel171
            // 
            this.xrLabel171.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel171.Dpi = 96F;
            this.xrLabel171.LocationFloat = new DevExpress.Utils.PointFloat(429.8401F, 1230.54F);
            this.xrLabel171.Name = "xrLabel171";
            this.xrLabel171.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel171.SizeF = new System.Drawing.SizeF(224.52F, 22F);
            this.xrLabel171.StylePriority.UseBorders = false;
            this.xrLabel171.StylePriority.UseTextAlignment = false;
            this.xrLabel171.Text = "Non-participating FFI";
            this.xrLabel171.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // xrLabel126
            // 
            this.xrLabel126.BackColor = System.Drawing.Color.Black;
            this.xrLabel126.Borders = ((DevExpress.XtraPrinting.BorderSide)((((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrLabel126.Dpi = 96F;
            this.xrLabel126.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel126.ForeColor = System.Drawing.Color.White;
            this.xrLabel126.LocationFloat = new DevExpress.Utils.PointFloat(1.619995F, 1159.5F);
            this.xrLabel126.Name = "xrLabel126";
            this.xrLabel126.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel126.SizeF = new System.Drawing.SizeF(55F, 22F);
            this.xrLabel126.StylePriority.UseBackColor = false;
            this.xrLabel126.StylePriority.UseBorders = false;
            this.xrLabel126.StylePriority.UseFont = false;
            this.xrLabel126.StylePriority.UseForeColor = false;
            this.xrLabel126.StylePriority.UseTextAlignment = false;
            this.xrLabel126.Text = "Part V";
            this.xrLabel126.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel131
            // 
            this.xrLabel131.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrLabel131.Dpi = 96F;
            this.xrLabel131.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel131.LocationFloat = new DevExpress.Utils.PointFloat(57.09998F, 1159.5F);
            this.xrLabel131.Name = "xrLabel131";
            this.xrLabel131.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrLabel131.SizeF = new System.Drawing.SizeF(709.52F, 22F);
            this.xrLabel131.StylePriority.UseBorders = false;
            this.xrLabel131.StylePriority.UseFont = false;
            this.xrLabel131.Text = "Pooled Reporting Type";
            // 
            // xrLabel172
            // 
            this.xrLabel172.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            this.xrLabel172.Dpi = 96F;
            this.xrLabel172.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.xrLabel172.LocationFloat = new DevExpress.Utils.PointFloat(3F, 1071.5F);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }

        #endregion
    }
}
