using System;
using Csla;
using NLog;
using NLog.Targets;
using System.Data.OleDb;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using DrasaVex.Domain.B2WMasterImport.Criteria;

namespace DrasaVex.Domain.B2WMasterImport.B2WLegalPerson
{
    [Serializable]
    public class B2WLegalPersonInfo : ReadOnlyBase<B2WLegalPersonInfo>
    {
        public static B2WLegalPersonInfo GetB2WLegalPersonInfo(int idB2W, Guid idB2N, string contoraCode, int contoraType, bool isMerge) => Csla.DataPortal.Fetch<B2WLegalPersonInfo>(new DrasaVex.Domain.B2WMasterImport.Criteria.B2WUniversalCriteria(idB2W, idB2N, contoraCode, contoraType, isMerge));

        [NonSerialized]
        OleDbConnection _conn;

        #region Properties

	   public static readonly PropertyInfo<int> IdB2WProperty = RegisterProperty<int>(c => c.IdB2W);
		public  int IdB2W
		{
            get { return GetProperty(IdB2WProperty); }
		}
	   public static readonly PropertyInfo<Guid> IdB2NProperty = RegisterProperty<Guid>(c => c.IdB2N);
		public  Guid IdB2N
		{
            get { return GetProperty(IdB2NProperty); }
		}
       public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn
        {
            get { return GetProperty(InnProperty); }
            private set { LoadProperty(InnProperty, value); }
        }
       public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return GetProperty(KppProperty); }
            private set { LoadProperty(KppProperty, value); }
        }
       public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
        public string ShortName
        {
            get { return GetProperty(ShortNameProperty); }
            private set { LoadProperty(ShortNameProperty, value); }
        }
       public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);
        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
            private set { LoadProperty(FullNameProperty, value); }
        }
       public static readonly PropertyInfo<int?> RegAddressIdProperty = RegisterProperty<int?>(c => c.RegAddressId);
        public int? RegAddressId
        {
            get { return GetProperty(RegAddressIdProperty); }
            private set { LoadProperty(RegAddressIdProperty, value); }
        }
       public static readonly PropertyInfo<int?> IsSameAddressProperty = RegisterProperty<int?>(c => c.IsSameAddress);
        public int? IsSameAddress
        {
            get { return GetProperty(IsSameAddressProperty); }
            private set { LoadProperty(IsSameAddressProperty, value); }
        }
       public static readonly PropertyInfo<int?> CtrlAddressIdProperty = RegisterProperty<int?>(c => c.CtrlAddressId);
        public int? CtrlAddressId
        {
            get { return GetProperty(CtrlAddressIdProperty); }
            private set { LoadProperty(CtrlAddressIdProperty, value); }
        }
       public static readonly PropertyInfo<string> OGRNProperty = RegisterProperty<string>(c => c.OGRN);
        public string OGRN
        {
            get { return GetProperty(OGRNProperty); }
            private set { LoadProperty(OGRNProperty, value); }
        }
       public static readonly PropertyInfo<string> PFRNumberProperty = RegisterProperty<string>(c => c.PFRNumber);
        public string PFRNumber
        {
            get { return GetProperty(PFRNumberProperty); }
            private set { LoadProperty(PFRNumberProperty, value); }
        }
       public static readonly PropertyInfo<string> CategoryProperty = RegisterProperty<string>(c => c.Category);
        public string Category
        {
            get { return GetProperty(CategoryProperty); }
            private set { LoadProperty(CategoryProperty, value); }
        }
       public static readonly PropertyInfo<string> OCPOProperty = RegisterProperty<string>(c => c.OCPO);
        public string OCPO
        {
            get { return GetProperty(OCPOProperty); }
            private set { LoadProperty(OCPOProperty, value); }
        }
       public static readonly PropertyInfo<string> SectorNameProperty = RegisterProperty<string>(c => c.SectorName);
        public string SectorName
        {
            get { return GetProperty(SectorNameProperty); }
            private set { LoadProperty(SectorNameProperty, value); }
        }
       public static readonly PropertyInfo<string> SectorOCONHProperty = RegisterProperty<string>(c => c.SectorOCONH);
        public string SectorOCONH
        {
            get { return GetProperty(SectorOCONHProperty); }
            private set { LoadProperty(SectorOCONHProperty, value); }
        }
       public static readonly PropertyInfo<string> ActivityOCDPProperty = RegisterProperty<string>(c => c.ActivityOCDP);
        public string ActivityOCDP
        {
            get { return GetProperty(ActivityOCDPProperty); }
            private set { LoadProperty(ActivityOCDPProperty, value); }
        }
       public static readonly PropertyInfo<string> ActivityNameProperty = RegisterProperty<string>(c => c.ActivityName);
        public string ActivityName
        {
            get { return GetProperty(ActivityNameProperty); }
            private set { LoadProperty(ActivityNameProperty, value); }
        }
       public static readonly PropertyInfo<string> ActivityOCVEDProperty = RegisterProperty<string>(c => c.ActivityOCVED);
        public string ActivityOCVED
        {
            get { return GetProperty(ActivityOCVEDProperty); }
            private set { LoadProperty(ActivityOCVEDProperty, value); }
        }
       public static readonly PropertyInfo<string> EstateFormNameProperty = RegisterProperty<string>(c => c.EstateFormName);
        public string EstateFormName
        {
            get { return GetProperty(EstateFormNameProperty); }
            private set { LoadProperty(EstateFormNameProperty, value); }
        }
       public static readonly PropertyInfo<string> EstateFormOCFSProperty = RegisterProperty<string>(c => c.EstateFormOCFS);
        public string EstateFormOCFS
        {
            get { return GetProperty(EstateFormOCFSProperty); }
            private set { LoadProperty(EstateFormOCFSProperty, value); }
        }
       public static readonly PropertyInfo<string> CtrlOrganOCPOProperty = RegisterProperty<string>(c => c.CtrlOrganOCPO);
        public string CtrlOrganOCPO
        {
            get { return GetProperty(CtrlOrganOCPOProperty); }
            private set { LoadProperty(CtrlOrganOCPOProperty, value); }
        }
       public static readonly PropertyInfo<string> LegalFormNameProperty = RegisterProperty<string>(c => c.LegalFormName);
        public string LegalFormName
        {
            get { return GetProperty(LegalFormNameProperty); }
            private set { LoadProperty(LegalFormNameProperty, value); }
        }
       public static readonly PropertyInfo<string> LegalFormOCOPFProperty = RegisterProperty<string>(c => c.LegalFormOCOPF);
        public string LegalFormOCOPF
        {
            get { return GetProperty(LegalFormOCOPFProperty); }
            private set { LoadProperty(LegalFormOCOPFProperty, value); }
        }
       public static readonly PropertyInfo<string> BankRegNumberProperty = RegisterProperty<string>(c => c.BankRegNumber);
        public string BankRegNumber
        {
            get { return GetProperty(BankRegNumberProperty); }
            private set { LoadProperty(BankRegNumberProperty, value); }
        }
       public static readonly PropertyInfo<string> BankBICProperty = RegisterProperty<string>(c => c.BankBIC);
        public string BankBIC
        {
            get { return GetProperty(BankBICProperty); }
            private set { LoadProperty(BankBICProperty, value); }
        }
       public static readonly PropertyInfo<string> BankMFOProperty = RegisterProperty<string>(c => c.BankMFO);
        public string BankMFO
        {
            get { return GetProperty(BankMFOProperty); }
            private set { LoadProperty(BankMFOProperty, value); }
        }
       public static readonly PropertyInfo<string> BankReceiverProperty = RegisterProperty<string>(c => c.BankReceiver);
        public string BankReceiver
        {
            get { return GetProperty(BankReceiverProperty); }
            private set { LoadProperty(BankReceiverProperty, value); }
        }
       public static readonly PropertyInfo<string> PhoneProperty = RegisterProperty<string>(c => c.Phone);
        public string Phone
        {
            get { return GetProperty(PhoneProperty); }
            private set { LoadProperty(PhoneProperty, value); }
        }
       public static readonly PropertyInfo<string> FaxProperty = RegisterProperty<string>(c => c.Fax);
        public string Fax
        {
            get { return GetProperty(FaxProperty); }
            private set { LoadProperty(FaxProperty, value); }
        }
       public static readonly PropertyInfo<string> EmailProperty = RegisterProperty<string>(c => c.Email);
        public string Email
        {
            get { return GetProperty(EmailProperty); }
            private set { LoadProperty(EmailProperty, value); }
        }
       public static readonly PropertyInfo<int?> FPRegCountryIDProperty = RegisterProperty<int?>(c => c.FPRegCountryID);
        public int? FPRegCountryID
        {
            get { return GetProperty(FPRegCountryIDProperty); }
            private set { LoadProperty(FPRegCountryIDProperty, value); }
        }
       public static readonly PropertyInfo<int?> FPPermanentCountryIDProperty = RegisterProperty<int?>(c => c.FPPermanentCountryID);
        public int? FPPermanentCountryID
        {
            get { return GetProperty(FPPermanentCountryIDProperty); }
            private set { LoadProperty(FPPermanentCountryIDProperty, value); }
        }
       public static readonly PropertyInfo<int?> FPRegAddrIDProperty = RegisterProperty<int?>(c => c.FPRegAddrID);
        public int? FPRegAddrID
        {
            get { return GetProperty(FPRegAddrIDProperty); }
            private set { LoadProperty(FPRegAddrIDProperty, value); }
        }
       public static readonly PropertyInfo<string> FPINNProperty = RegisterProperty<string>(c => c.FPINN);
        public string FPINN
        {
            get { return GetProperty(FPINNProperty); }
            private set { LoadProperty(FPINNProperty, value); }
        }
       public static readonly PropertyInfo<int?> InnRegCertificateIDProperty = RegisterProperty<int?>(c => c.InnRegCertificateID);
        public int? InnRegCertificateID
        {
            get { return GetProperty(InnRegCertificateIDProperty); }
            private set { LoadProperty(InnRegCertificateIDProperty, value); }
        }
       public static readonly PropertyInfo<int?> LPCategoryProperty = RegisterProperty<int?>(c => c.LPCategory);
        public int? LPCategory
        {
            get { return GetProperty(LPCategoryProperty); }
            private set { LoadProperty(LPCategoryProperty, value); }
        }
       public static readonly PropertyInfo<string> OCOGUProperty = RegisterProperty<string>(c => c.OCOGU);
        public string OCOGU
        {
            get { return GetProperty(OCOGUProperty); }
            private set { LoadProperty(OCOGUProperty, value); }
        }
       public static readonly PropertyInfo<string> OCATOProperty = RegisterProperty<string>(c => c.OCATO);
        public string OCATO
        {
            get { return GetProperty(OCATOProperty); }
            private set { LoadProperty(OCATOProperty, value); }
        }
       public static readonly PropertyInfo<string> BudgMasterNameProperty = RegisterProperty<string>(c => c.BudgMasterName);
        public string BudgMasterName
        {
            get { return GetProperty(BudgMasterNameProperty); }
            private set { LoadProperty(BudgMasterNameProperty, value); }
        }
       public static readonly PropertyInfo<string> BudgMasterPPPProperty = RegisterProperty<string>(c => c.BudgMasterPPP);
        public string BudgMasterPPP
        {
            get { return GetProperty(BudgMasterPPPProperty); }
            private set { LoadProperty(BudgMasterPPPProperty, value); }
        }
       public static readonly PropertyInfo<string> KGRKORegNumProperty = RegisterProperty<string>(c => c.KGRKORegNum);
        public string KGRKORegNum
        {
            get { return GetProperty(KGRKORegNumProperty); }
            private set { LoadProperty(KGRKORegNumProperty, value); }
        }
       public static readonly PropertyInfo<string> KGRKOOrdNumProperty = RegisterProperty<string>(c => c.KGRKOOrdNum);
        public string KGRKOOrdNum
        {
            get { return GetProperty(KGRKOOrdNumProperty); }
            private set { LoadProperty(KGRKOOrdNumProperty, value); }
        }
       public static readonly PropertyInfo<string> FSSRegNumberProperty = RegisterProperty<string>(c => c.FSSRegNumber);
        public string FSSRegNumber
        {
            get { return GetProperty(FSSRegNumberProperty); }
            private set { LoadProperty(FSSRegNumberProperty, value); }
        }
       public static readonly PropertyInfo<string> FPNameProperty = RegisterProperty<string>(c => c.FPName);
        public string FPName
        {
            get { return GetProperty(FPNameProperty); }
            private set { LoadProperty(FPNameProperty, value); }
        }
       public static readonly PropertyInfo<string> FssAddCodeProperty = RegisterProperty<string>(c => c.FssAddCode);
        public string FssAddCode
        {
            get { return GetProperty(FssAddCodeProperty); }
            private set { LoadProperty(FssAddCodeProperty, value); }
        }
       public static readonly PropertyInfo<string> EGRSSDCodeProperty = RegisterProperty<string>(c => c.EGRSSDCode);
        public string EGRSSDCode
        {
            get { return GetProperty(EGRSSDCodeProperty); }
            private set { LoadProperty(EGRSSDCodeProperty, value); }
        }
       public static readonly PropertyInfo<string> OCTMOProperty = RegisterProperty<string>(c => c.OCTMO);
        public string OCTMO
        {
            get { return GetProperty(OCTMOProperty); }
            private set { LoadProperty(OCTMOProperty, value); }
        }
       public static readonly PropertyInfo<int?> ArchivalProperty = RegisterProperty<int?>(c => c.Archival);
        public int? Archival
        {
            get { return GetProperty(ArchivalProperty); }
            private set { LoadProperty(ArchivalProperty, value); }
        }

        #endregion

        #region Data Access

        [RunLocal]
        protected void DataPortal_Fetch(B2WUniversalCriteria criteria)
        {
            _conn = B2WConnection.B2WConnection.GetConnection();
            if (_conn == null) return;

            OleDbCommand _cmd = new OleDbCommand(
                                              "SELECT LegalPerson.Id, LegalPerson.INN, LegalPerson.KPP, LegalPerson.ShortName, LegalPerson.FullName, LegalPerson.RegAddressId, LegalPerson.IsSameAddress, LegalPerson.CtrlAddressId, LegalPerson.OGRN, LegalPerson.PFRNumber, LegalPerson.Category, LegalPerson.OCPO, LegalPerson.SectorName, LegalPerson.SectorOCONH, LegalPerson.ActivityOCDP, LegalPerson.ActivityName, LegalPerson.ActivityOCVED, LegalPerson.EstateFormName, LegalPerson.EstateFormOCFS, LegalPerson.CtrlOrganOCPO, LegalPerson.LegalFormName, LegalPerson.LegalFormOCOPF, LegalPerson.BankRegNumber, LegalPerson.BankBIC, LegalPerson.BankMFO, LegalPerson.BankReceiver, LegalPerson.Phone, LegalPerson.Fax, LegalPerson.Email, LegalPerson.FPRegCountryID, LegalPerson.FPPermanentCountryID, LegalPerson.FPRegAddrID, LegalPerson.FPINN, LegalPerson.InnRegCertificateID, LegalPerson.LPCategory, LegalPerson.OCOGU, LegalPerson.OCATO, LegalPerson.BudgMasterName, LegalPerson.BudgMasterPPP, LegalPerson.KGRKORegNum, LegalPerson.KGRKOOrdNum, LegalPerson.FSSRegNumber, LegalPerson.FPName, LegalPerson.FssAddCode, LegalPerson.EGRSSDCode, LegalPerson.OCTMO, LegalPerson.Archival FROM LegalPerson WHERE Id = ?",
                                              _conn);
            _cmd.Parameters.AddWithValue("@Id", criteria.IdB2W);
            OleDbDataReader _reader = _cmd.ExecuteReader();
            if (_reader != null)
            {
                while (_reader.Read())
                {
                    LoadProperty(IdB2NProperty, criteria.IdB2N == default(Guid) ? Guid.NewGuid() : criteria.IdB2N);
                    LoadProperty(IdB2WProperty, Convert.ToInt32(_reader["Id"]));
                    if (_reader["INN"] != System.DBNull.Value)
                        LoadProperty(InnProperty, _reader["INN"].ToString());
                    if (_reader["KPP"] != System.DBNull.Value)
                        LoadProperty(KppProperty, _reader["KPP"].ToString());
                    if (_reader["ShortName"] != System.DBNull.Value)
                        LoadProperty(ShortNameProperty, _reader["ShortName"].ToString());
                    if (_reader["FullName"] != System.DBNull.Value)
                        LoadProperty(FullNameProperty, _reader["FullName"].ToString());
                    if (_reader["RegAddressId"] != System.DBNull.Value)
                        LoadProperty(RegAddressIdProperty, Convert.ToInt32(_reader["RegAddressId"]));
                    if (_reader["IsSameAddress"] != System.DBNull.Value)
                        LoadProperty(IsSameAddressProperty, Convert.ToInt32(_reader["IsSameAddress"]));
                    if (_reader["CtrlAddressId"] != System.DBNull.Value)
                        LoadProperty(CtrlAddressIdProperty, Convert.ToInt32(_reader["CtrlAddressId"]));
                    if (_reader["OGRN"] != System.DBNull.Value)
                        LoadProperty(OGRNProperty, _reader["OGRN"].ToString());
                    if (_reader["PFRNumber"] != System.DBNull.Value)
                        LoadProperty(PFRNumberProperty, _reader["PFRNumber"].ToString());
                    if (_reader["Category"] != System.DBNull.Value)
                        LoadProperty(CategoryProperty, _reader["Category"].ToString());
                    if (_reader["OCPO"] != System.DBNull.Value)
                        LoadProperty(OCPOProperty, _reader["OCPO"].ToString());
                    if (_reader["SectorName"] != System.DBNull.Value)
                        LoadProperty(SectorNameProperty, _reader["SectorName"].ToString());
                    if (_reader["SectorOCONH"] != System.DBNull.Value)
                        LoadProperty(SectorOCONHProperty, _reader["SectorOCONH"].ToString());
                    if (_reader["ActivityOCDP"] != System.DBNull.Value)
                        LoadProperty(ActivityOCDPProperty, _reader["ActivityOCDP"].ToString());
                    if (_reader["ActivityName"] != System.DBNull.Value)
                        LoadProperty(ActivityNameProperty, _reader["ActivityName"].ToString());
                    if (_reader["ActivityOCVED"] != System.DBNull.Value)
                        LoadProperty(ActivityOCVEDProperty, _reader["ActivityOCVED"].ToString());
                    if (_reader["EstateFormName"] != System.DBNull.Value)
                        LoadProperty(EstateFormNameProperty, _reader["EstateFormName"].ToString());
                    if (_reader["EstateFormOCFS"] != System.DBNull.Value)
                        LoadProperty(EstateFormOCFSProperty, _reader["EstateFormOCFS"].ToString());
                    if (_reader["CtrlOrganOCPO"] != System.DBNull.Value)
                        LoadProperty(CtrlOrganOCPOProperty, _reader["CtrlOrganOCPO"].ToString());
                    if (_reader["LegalFormName"] != System.DBNull.Value)
                        LoadProperty(LegalFormNameProperty, _reader["LegalFormName"].ToString());
                    if (_reader["LegalFormOCOPF"] != System.DBNull.Value)
                        LoadProperty(LegalFormOCOPFProperty, _reader["LegalFormOCOPF"].ToString());
                    if (_reader["BankRegNumber"] != System.DBNull.Value)
                        LoadProperty(BankRegNumberProperty, _reader["BankRegNumber"].ToString());
                    if (_reader["BankBIC"] != System.DBNull.Value)
                        LoadProperty(BankBICProperty, _reader["BankBIC"].ToString());
                    if (_reader["BankMFO"] != System.DBNull.Value)
                        LoadProperty(BankMFOProperty, _reader["BankMFO"].ToString());
                    if (_reader["BankReceiver"] != System.DBNull.Value)
                        LoadProperty(BankReceiverProperty, _reader["BankReceiver"].ToString());
                    if (_reader["Phone"] != System.DBNull.Value)
                        LoadProperty(PhoneProperty, _reader["Phone"].ToString());
                    if (_reader["Fax"] != System.DBNull.Value)
                        LoadProperty(FaxProperty, _reader["Fax"].ToString());
                    if (_reader["Email"] != System.DBNull.Value)
                        LoadProperty(EmailProperty, _reader["Email"].ToString());
                    if (_reader["FPRegCountryID"] != System.DBNull.Value)
                        LoadProperty(FPRegCountryIDProperty, Convert.ToInt32(_reader["FPRegCountryID"]));
                    if (_reader["FPPermanentCountryID"] != System.DBNull.Value)
                        LoadProperty(FPPermanentCountryIDProperty, Convert.ToInt32(_reader["FPPermanentCountryID"]));
                    if (_reader["FPRegAddrID"] != System.DBNull.Value)
                        LoadProperty(FPRegAddrIDProperty, Convert.ToInt32(_reader["FPRegAddrID"]));
                    if (_reader["FPINN"] != System.DBNull.Value)
                        LoadProperty(FPINNProperty, _reader["FPINN"].ToString());
                    if (_reader["InnRegCertificateID"] != System.DBNull.Value)
                        LoadProperty(InnRegCertificateIDProperty, Convert.ToInt32(_reader["InnRegCertificateID"]));
                    if (_reader["LPCategory"] != System.DBNull.Value)
                        LoadProperty(LPCategoryProperty, Convert.ToInt32(_reader["LPCategory"]));
                    if (_reader["OCOGU"] != System.DBNull.Value)
                        LoadProperty(OCOGUProperty, _reader["OCOGU"].ToString());
                    if (_reader["OCATO"] != System.DBNull.Value)
                        LoadProperty(OCATOProperty, _reader["OCATO"].ToString());
                    if (_reader["BudgMasterName"] != System.DBNull.Value)
                        LoadProperty(BudgMasterNameProperty, _reader["BudgMasterName"].ToString());
                    if (_reader["BudgMasterPPP"] != System.DBNull.Value)
                        LoadProperty(BudgMasterPPPProperty, _reader["BudgMasterPPP"].ToString());
                    if (_reader["KGRKORegNum"] != System.DBNull.Value)
                        LoadProperty(KGRKORegNumProperty, _reader["KGRKORegNum"].ToString());
                    if (_reader["KGRKOOrdNum"] != System.DBNull.Value)
                        LoadProperty(KGRKOOrdNumProperty, _reader["KGRKOOrdNum"].ToString());
                    if (_reader["FSSRegNumber"] != System.DBNull.Value)
                        LoadProperty(FSSRegNumberProperty, _reader["FSSRegNumber"].ToString());
                    if (_reader["FPName"] != System.DBNull.Value)
                        LoadProperty(FPNameProperty, _reader["FPName"].ToString());
                    if (_reader["FssAddCode"] != System.DBNull.Value)
                        LoadProperty(FssAddCodeProperty, _reader["FssAddCode"].ToString());
                    if (_reader["EGRSSDCode"] != System.DBNull.Value)
                        LoadProperty(EGRSSDCodeProperty, _reader["EGRSSDCode"].ToString());
                    if (_reader["OCTMO"] != System.DBNull.Value)
                        LoadProperty(OCTMOProperty, _reader["OCTMO"].ToString());
                    if (_reader["Archival"] != System.DBNull.Value)
                        LoadProperty(ArchivalProperty, Convert.ToInt32(_reader["Archival"]));
                }
                _reader.Close();
            }
        }

        #endregion
    }
}
