namespace DrasaVex.Client.ExternalComm.ElnServiceReference {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ru/ibs/fss/ln/ws/FileOperationsLn.wsdl")]
    public class ROW : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string sNILSField;
        
        private string sURNAMEField;
        
        private string nAMEField;
        
        private string pATRONIMICField;
        
        private int bOZ_FLAGField;
        
        private string lPU_EMPLOYERField;
        
        private System.Nullable<int> lPU_EMPL_FLAGField;
        
        private string lN_CODEField;
        
        private string pREV_LN_CODEField;
        
        private int pRIMARY_FLAGField;
        
        private int dUPLICATE_FLAGField;
        
        private System.DateTime lN_DATEField;
        
        private string lPU_NAMEField;
        
        private string lPU_ADDRESSField;
        
        private string lPU_OGRNField;
        
        private System.DateTime bIRTHDAYField;
        
        private int gENDERField;
        
        private string rEASON1Field;
        
        private string rEASON2Field;
        
        private string rEASON3Field;
        
        private string pARENT_CODEField;
        
        private System.Nullable<System.DateTime> dATE1Field;
        
        private System.Nullable<System.DateTime> dATE2Field;
        
        private string vOUCHER_NOField;
        
        private string vOUCHER_OGRNField;
        
        private System.Nullable<int> sERV1_AGEField;
        
        private System.Nullable<int> sERV1_MMField;
        
        private string sERV1_RELATION_CODEField;
        
        private string sERV1_FIOField;
        
        private System.Nullable<int> sERV2_AGEField;
        
        private System.Nullable<int> sERV2_MMField;
        
        private string sERV2_RELATION_CODEField;
        
        private string sERV2_FIOField;
        
        private System.Nullable<int> pREGN12W_FLAGField;
        
        private System.Nullable<System.DateTime> hOSPITAL_DT1Field;
        
        private System.Nullable<System.DateTime> hOSPITAL_DT2Field;
        
        private ROWHOSPITAL_BREACH hOSPITAL_BREACHField;
        
        private System.Nullable<System.DateTime> mSE_DT1Field;
        
        private System.Nullable<System.DateTime> mSE_DT2Field;
        
        private System.Nullable<System.DateTime> mSE_DT3Field;
        
        private System.Nullable<int> mSE_INVALID_GROUPField;
        
        private TREAT_FULL_PERIOD[] tREAT_PERIODSField;
        
        private ROWLN_RESULT lN_RESULTField;
        
        private string lN_STATEField;
        
        private string iNN_PERSONField;
        
        private string eMPLOYERField;
        
        private System.Nullable<int> eMPL_FLAGField;
        
        private string eMPL_REG_NOField;
        
        private string eMPL_PARENT_NOField;
        
        private string eMPL_REG_NO2Field;
        
        private string aPPROVE1Field;
        
        private string aPPROVE2Field;
        
        private double bASE_AVG_SALField;
        
        private bool bASE_AVG_SALFieldSpecified;
        
        private double bASE_AVG_DAILY_SALField;
        
        private bool bASE_AVG_DAILY_SALFieldSpecified;
        
        private System.Nullable<int> iNSUR_YYField;
        
        private System.Nullable<int> iNSUR_MMField;
        
        private System.Nullable<int> nOT_INSUR_YYField;
        
        private System.Nullable<int> nOT_INSUR_MMField;
        
        private string cALC_CONDITION1Field;
        
        private string cALC_CONDITION2Field;
        
        private string cALC_CONDITION3Field;
        
        private string cALC_CONDITION4Field;
        
        private System.Nullable<System.DateTime> fORM1_DTField;
        
        private System.Nullable<System.DateTime> rETURN_DATE_EMPLField;
        
        private System.Nullable<System.DateTime> dT1_LNField;
        
        private System.Nullable<System.DateTime> dT2_LNField;
        
        private double eMPL_PAYMENTField;
        
        private bool eMPL_PAYMENTFieldSpecified;
        
        private double fSS_PAYMENTField;
        
        private bool fSS_PAYMENTFieldSpecified;
        
        private double pAYMENTField;
        
        private bool pAYMENTFieldSpecified;
        
        private string cORRECTION_REASONField;
        
        private string cORRECTION_NOTEField;
        
        private string lN_HASHField;
        
        public string SNILS {
            get {
                return this.sNILSField;
            }
            set {
                this.sNILSField = value;
                this.RaisePropertyChanged("SNILS");
            }
        }
        
        public string SURNAME {
            get {
                return this.sURNAMEField;
            }
            set {
                this.sURNAMEField = value;
                this.RaisePropertyChanged("SURNAME");
            }
        }
        
        public string NAME {
            get {
                return this.nAMEField;
            }
            set {
                this.nAMEField = value;
                this.RaisePropertyChanged("NAME");
            }
        }
        
        public string PATRONIMIC {
            get {
                return this.pATRONIMICField;
            }
            set {
                this.pATRONIMICField = value;
                this.RaisePropertyChanged("PATRONIMIC");
            }
        }
        
        public int BOZ_FLAG {
            get {
                return this.bOZ_FLAGField;
            }
            set {
                this.bOZ_FLAGField = value;
                this.RaisePropertyChanged("BOZ_FLAG");
            }
        }
        
        public string LPU_EMPLOYER {
            get {
                return this.lPU_EMPLOYERField;
            }
            set {
                this.lPU_EMPLOYERField = value;
                this.RaisePropertyChanged("LPU_EMPLOYER");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> LPU_EMPL_FLAG {
            get {
                return this.lPU_EMPL_FLAGField;
            }
            set {
                this.lPU_EMPL_FLAGField = value;
                this.RaisePropertyChanged("LPU_EMPL_FLAG");
            }
        }
        
        public string LN_CODE {
            get {
                return this.lN_CODEField;
            }
            set {
                this.lN_CODEField = value;
                this.RaisePropertyChanged("LN_CODE");
            }
        }
        
        public string PREV_LN_CODE {
            get {
                return this.pREV_LN_CODEField;
            }
            set {
                this.pREV_LN_CODEField = value;
                this.RaisePropertyChanged("PREV_LN_CODE");
            }
        }
        
        public int PRIMARY_FLAG {
            get {
                return this.pRIMARY_FLAGField;
            }
            set {
                this.pRIMARY_FLAGField = value;
                this.RaisePropertyChanged("PRIMARY_FLAG");
            }
        }
        
        public int DUPLICATE_FLAG {
            get {
                return this.dUPLICATE_FLAGField;
            }
            set {
                this.dUPLICATE_FLAGField = value;
                this.RaisePropertyChanged("DUPLICATE_FLAG");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime LN_DATE {
            get {
                return this.lN_DATEField;
            }
            set {
                this.lN_DATEField = value;
                this.RaisePropertyChanged("LN_DATE");
            }
        }
        
        public string LPU_NAME {
            get {
                return this.lPU_NAMEField;
            }
            set {
                this.lPU_NAMEField = value;
                this.RaisePropertyChanged("LPU_NAME");
            }
        }
        
        public string LPU_ADDRESS {
            get {
                return this.lPU_ADDRESSField;
            }
            set {
                this.lPU_ADDRESSField = value;
                this.RaisePropertyChanged("LPU_ADDRESS");
            }
        }
        
        public string LPU_OGRN {
            get {
                return this.lPU_OGRNField;
            }
            set {
                this.lPU_OGRNField = value;
                this.RaisePropertyChanged("LPU_OGRN");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime BIRTHDAY {
            get {
                return this.bIRTHDAYField;
            }
            set {
                this.bIRTHDAYField = value;
                this.RaisePropertyChanged("BIRTHDAY");
            }
        }
        
        public int GENDER {
            get {
                return this.gENDERField;
            }
            set {
                this.gENDERField = value;
                this.RaisePropertyChanged("GENDER");
            }
        }
        
        public string REASON1 {
            get {
                return this.rEASON1Field;
            }
            set {
                this.rEASON1Field = value;
                this.RaisePropertyChanged("REASON1");
            }
        }
        
        public string REASON2 {
            get {
                return this.rEASON2Field;
            }
            set {
                this.rEASON2Field = value;
                this.RaisePropertyChanged("REASON2");
            }
        }
        
        public string REASON3 {
            get {
                return this.rEASON3Field;
            }
            set {
                this.rEASON3Field = value;
                this.RaisePropertyChanged("REASON3");
            }
        }
        
        public string PARENT_CODE {
            get {
                return this.pARENT_CODEField;
            }
            set {
                this.pARENT_CODEField = value;
                this.RaisePropertyChanged("PARENT_CODE");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> DATE1 {
            get {
                return this.dATE1Field;
            }
            set {
                this.dATE1Field = value;
                this.RaisePropertyChanged("DATE1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> DATE2 {
            get {
                return this.dATE2Field;
            }
            set {
                this.dATE2Field = value;
                this.RaisePropertyChanged("DATE2");
            }
        }
        
        public string VOUCHER_NO {
            get {
                return this.vOUCHER_NOField;
            }
            set {
                this.vOUCHER_NOField = value;
                this.RaisePropertyChanged("VOUCHER_NO");
            }
        }
        
        public string VOUCHER_OGRN {
            get {
                return this.vOUCHER_OGRNField;
            }
            set {
                this.vOUCHER_OGRNField = value;
                this.RaisePropertyChanged("VOUCHER_OGRN");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> SERV1_AGE {
            get {
                return this.sERV1_AGEField;
            }
            set {
                this.sERV1_AGEField = value;
                this.RaisePropertyChanged("SERV1_AGE");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> SERV1_MM {
            get {
                return this.sERV1_MMField;
            }
            set {
                this.sERV1_MMField = value;
                this.RaisePropertyChanged("SERV1_MM");
            }
        }
        
        public string SERV1_RELATION_CODE {
            get {
                return this.sERV1_RELATION_CODEField;
            }
            set {
                this.sERV1_RELATION_CODEField = value;
                this.RaisePropertyChanged("SERV1_RELATION_CODE");
            }
        }
        
        public string SERV1_FIO {
            get {
                return this.sERV1_FIOField;
            }
            set {
                this.sERV1_FIOField = value;
                this.RaisePropertyChanged("SERV1_FIO");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> SERV2_AGE {
            get {
                return this.sERV2_AGEField;
            }
            set {
                this.sERV2_AGEField = value;
                this.RaisePropertyChanged("SERV2_AGE");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> SERV2_MM {
            get {
                return this.sERV2_MMField;
            }
            set {
                this.sERV2_MMField = value;
                this.RaisePropertyChanged("SERV2_MM");
            }
        }
        
        public string SERV2_RELATION_CODE {
            get {
                return this.sERV2_RELATION_CODEField;
            }
            set {
                this.sERV2_RELATION_CODEField = value;
                this.RaisePropertyChanged("SERV2_RELATION_CODE");
            }
        }
        
        public string SERV2_FIO {
            get {
                return this.sERV2_FIOField;
            }
            set {
                this.sERV2_FIOField = value;
                this.RaisePropertyChanged("SERV2_FIO");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> PREGN12W_FLAG {
            get {
                return this.pREGN12W_FLAGField;
            }
            set {
                this.pREGN12W_FLAGField = value;
                this.RaisePropertyChanged("PREGN12W_FLAG");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> HOSPITAL_DT1 {
            get {
                return this.hOSPITAL_DT1Field;
            }
            set {
                this.hOSPITAL_DT1Field = value;
                this.RaisePropertyChanged("HOSPITAL_DT1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> HOSPITAL_DT2 {
            get {
                return this.hOSPITAL_DT2Field;
            }
            set {
                this.hOSPITAL_DT2Field = value;
                this.RaisePropertyChanged("HOSPITAL_DT2");
            }
        }
        
        public ROWHOSPITAL_BREACH HOSPITAL_BREACH {
            get {
                return this.hOSPITAL_BREACHField;
            }
            set {
                this.hOSPITAL_BREACHField = value;
                this.RaisePropertyChanged("HOSPITAL_BREACH");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> MSE_DT1 {
            get {
                return this.mSE_DT1Field;
            }
            set {
                this.mSE_DT1Field = value;
                this.RaisePropertyChanged("MSE_DT1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> MSE_DT2 {
            get {
                return this.mSE_DT2Field;
            }
            set {
                this.mSE_DT2Field = value;
                this.RaisePropertyChanged("MSE_DT2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> MSE_DT3 {
            get {
                return this.mSE_DT3Field;
            }
            set {
                this.mSE_DT3Field = value;
                this.RaisePropertyChanged("MSE_DT3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> MSE_INVALID_GROUP {
            get {
                return this.mSE_INVALID_GROUPField;
            }
            set {
                this.mSE_INVALID_GROUPField = value;
                this.RaisePropertyChanged("MSE_INVALID_GROUP");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TREAT_FULL_PERIOD[] TREAT_PERIODS {
            get {
                return this.tREAT_PERIODSField;
            }
            set {
                this.tREAT_PERIODSField = value;
                this.RaisePropertyChanged("TREAT_PERIODS");
            }
        }
        
        public ROWLN_RESULT LN_RESULT {
            get {
                return this.lN_RESULTField;
            }
            set {
                this.lN_RESULTField = value;
                this.RaisePropertyChanged("LN_RESULT");
            }
        }
        
        public string LN_STATE {
            get {
                return this.lN_STATEField;
            }
            set {
                this.lN_STATEField = value;
                this.RaisePropertyChanged("LN_STATE");
            }
        }
        
        public string INN_PERSON {
            get {
                return this.iNN_PERSONField;
            }
            set {
                this.iNN_PERSONField = value;
                this.RaisePropertyChanged("INN_PERSON");
            }
        }
        
        public string EMPLOYER {
            get {
                return this.eMPLOYERField;
            }
            set {
                this.eMPLOYERField = value;
                this.RaisePropertyChanged("EMPLOYER");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> EMPL_FLAG {
            get {
                return this.eMPL_FLAGField;
            }
            set {
                this.eMPL_FLAGField = value;
                this.RaisePropertyChanged("EMPL_FLAG");
            }
        }
        
        public string EMPL_REG_NO {
            get {
                return this.eMPL_REG_NOField;
            }
            set {
                this.eMPL_REG_NOField = value;
                this.RaisePropertyChanged("EMPL_REG_NO");
            }
        }
        
        public string EMPL_PARENT_NO {
            get {
                return this.eMPL_PARENT_NOField;
            }
            set {
                this.eMPL_PARENT_NOField = value;
                this.RaisePropertyChanged("EMPL_PARENT_NO");
            }
        }
        
        public string EMPL_REG_NO2 {
            get {
                return this.eMPL_REG_NO2Field;
            }
            set {
                this.eMPL_REG_NO2Field = value;
                this.RaisePropertyChanged("EMPL_REG_NO2");
            }
        }
        
        public string APPROVE1 {
            get {
                return this.aPPROVE1Field;
            }
            set {
                this.aPPROVE1Field = value;
                this.RaisePropertyChanged("APPROVE1");
            }
        }
        
        public string APPROVE2 {
            get {
                return this.aPPROVE2Field;
            }
            set {
                this.aPPROVE2Field = value;
                this.RaisePropertyChanged("APPROVE2");
            }
        }
        
        public double BASE_AVG_SAL {
            get {
                return this.bASE_AVG_SALField;
            }
            set {
                this.bASE_AVG_SALField = value;
                this.RaisePropertyChanged("BASE_AVG_SAL");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BASE_AVG_SALSpecified {
            get {
                return this.bASE_AVG_SALFieldSpecified;
            }
            set {
                this.bASE_AVG_SALFieldSpecified = value;
                this.RaisePropertyChanged("BASE_AVG_SALSpecified");
            }
        }
        
        public double BASE_AVG_DAILY_SAL {
            get {
                return this.bASE_AVG_DAILY_SALField;
            }
            set {
                this.bASE_AVG_DAILY_SALField = value;
                this.RaisePropertyChanged("BASE_AVG_DAILY_SAL");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BASE_AVG_DAILY_SALSpecified {
            get {
                return this.bASE_AVG_DAILY_SALFieldSpecified;
            }
            set {
                this.bASE_AVG_DAILY_SALFieldSpecified = value;
                this.RaisePropertyChanged("BASE_AVG_DAILY_SALSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> INSUR_YY {
            get {
                return this.iNSUR_YYField;
            }
            set {
                this.iNSUR_YYField = value;
                this.RaisePropertyChanged("INSUR_YY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> INSUR_MM {
            get {
                return this.iNSUR_MMField;
            }
            set {
                this.iNSUR_MMField = value;
                this.RaisePropertyChanged("INSUR_MM");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> NOT_INSUR_YY {
            get {
                return this.nOT_INSUR_YYField;
            }
            set {
                this.nOT_INSUR_YYField = value;
                this.RaisePropertyChanged("NOT_INSUR_YY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> NOT_INSUR_MM {
            get {
                return this.nOT_INSUR_MMField;
            }
            set {
                this.nOT_INSUR_MMField = value;
                this.RaisePropertyChanged("NOT_INSUR_MM");
            }
        }
        
        public string CALC_CONDITION1 {
            get {
                return this.cALC_CONDITION1Field;
            }
            set {
                this.cALC_CONDITION1Field = value;
                this.RaisePropertyChanged("CALC_CONDITION1");
            }
        }
        
        public string CALC_CONDITION2 {
            get {
                return this.cALC_CONDITION2Field;
            }
            set {
                this.cALC_CONDITION2Field = value;
                this.RaisePropertyChanged("CALC_CONDITION2");
            }
        }
        
        public string CALC_CONDITION3 {
            get {
                return this.cALC_CONDITION3Field;
            }
            set {
                this.cALC_CONDITION3Field = value;
                this.RaisePropertyChanged("CALC_CONDITION3");
            }
        }
        
        public string CALC_CONDITION4 {
            get {
                return this.cALC_CONDITION4Field;
            }
            set {
                this.cALC_CONDITION4Field = value;
                this.RaisePropertyChanged("CALC_CONDITION4");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> FORM1_DT {
            get {
                return this.fORM1_DTField;
            }
            set {
                this.fORM1_DTField = value;
                this.RaisePropertyChanged("FORM1_DT");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> RETURN_DATE_EMPL {
            get {
                return this.rETURN_DATE_EMPLField;
            }
            set {
                this.rETURN_DATE_EMPLField = value;
                this.RaisePropertyChanged("RETURN_DATE_EMPL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> DT1_LN {
            get {
                return this.dT1_LNField;
            }
            set {
                this.dT1_LNField = value;
                this.RaisePropertyChanged("DT1_LN");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> DT2_LN {
            get {
                return this.dT2_LNField;
            }
            set {
                this.dT2_LNField = value;
                this.RaisePropertyChanged("DT2_LN");
            }
        }
        
        public double EMPL_PAYMENT {
            get {
                return this.eMPL_PAYMENTField;
            }
            set {
                this.eMPL_PAYMENTField = value;
                this.RaisePropertyChanged("EMPL_PAYMENT");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EMPL_PAYMENTSpecified {
            get {
                return this.eMPL_PAYMENTFieldSpecified;
            }
            set {
                this.eMPL_PAYMENTFieldSpecified = value;
                this.RaisePropertyChanged("EMPL_PAYMENTSpecified");
            }
        }
        
        public double FSS_PAYMENT {
            get {
                return this.fSS_PAYMENTField;
            }
            set {
                this.fSS_PAYMENTField = value;
                this.RaisePropertyChanged("FSS_PAYMENT");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FSS_PAYMENTSpecified {
            get {
                return this.fSS_PAYMENTFieldSpecified;
            }
            set {
                this.fSS_PAYMENTFieldSpecified = value;
                this.RaisePropertyChanged("FSS_PAYMENTSpecified");
            }
        }
        
        public double PAYMENT {
            get {
                return this.pAYMENTField;
            }
            set {
                this.pAYMENTField = value;
                this.RaisePropertyChanged("PAYMENT");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PAYMENTSpecified {
            get {
                return this.pAYMENTFieldSpecified;
            }
            set {
                this.pAYMENTFieldSpecified = value;
                this.RaisePropertyChanged("PAYMENTSpecified");
            }
        }
        
        public string CORRECTION_REASON {
            get {
                return this.cORRECTION_REASONField;
            }
            set {
                this.cORRECTION_REASONField = value;
                this.RaisePropertyChanged("CORRECTION_REASON");
            }
        }
        
        public string CORRECTION_NOTE {
            get {
                return this.cORRECTION_NOTEField;
            }
            set {
                this.cORRECTION_NOTEField = value;
                this.RaisePropertyChanged("CORRECTION_NOTE");
            }
        }
        
        public string LN_HASH {
            get {
                return this.lN_HASHField;
            }
            set {
                this.lN_HASHField = value;
                this.RaisePropertyChanged("LN_HASH");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/fss/ln/ws/FileOperationsLn.wsdl")]
    public class ROWHOSPITAL_BREACH : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string hOSPITAL_BREACH_CODEField;
        
        private System.DateTime hOSPITAL_BREACH_DTField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string HOSPITAL_BREACH_CODE {
            get {
                return this.hOSPITAL_BREACH_CODEField;
            }
            set {
                this.hOSPITAL_BREACH_CODEField = value;
                this.RaisePropertyChanged("HOSPITAL_BREACH_CODE");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime HOSPITAL_BREACH_DT {
            get {
                return this.hOSPITAL_BREACH_DTField;
            }
            set {
                this.hOSPITAL_BREACH_DTField = value;
                this.RaisePropertyChanged("HOSPITAL_BREACH_DT");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/fss/ln/ws/FileOperationsLn.wsdl")]
    public class ROWLN_RESULT : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> rETURN_DATE_LPUField;
        
        private string mSE_RESULTField;
        
        private System.Nullable<System.DateTime> oTHER_STATE_DTField;
        
        private string nEXT_LN_CODEField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> RETURN_DATE_LPU {
            get {
                return this.rETURN_DATE_LPUField;
            }
            set {
                this.rETURN_DATE_LPUField = value;
                this.RaisePropertyChanged("RETURN_DATE_LPU");
            }
        }
        
        public string MSE_RESULT {
            get {
                return this.mSE_RESULTField;
            }
            set {
                this.mSE_RESULTField = value;
                this.RaisePropertyChanged("MSE_RESULT");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> OTHER_STATE_DT {
            get {
                return this.oTHER_STATE_DTField;
            }
            set {
                this.oTHER_STATE_DTField = value;
                this.RaisePropertyChanged("OTHER_STATE_DT");
            }
        }
        
        public string NEXT_LN_CODE {
            get {
                return this.nEXT_LN_CODEField;
            }
            set {
                this.nEXT_LN_CODEField = value;
                this.RaisePropertyChanged("NEXT_LN_CODE");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
