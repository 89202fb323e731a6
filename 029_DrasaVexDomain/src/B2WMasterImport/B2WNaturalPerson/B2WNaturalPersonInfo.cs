/*
 * Loads one natural-person record from an external OLE DB source into a read-only CSLA object for
 * import. The static factory packs the identifiers and flags into a criteria object and hands it
 * to the data portal, which calls DataPortal_Fetch on a new instance. The fetch gets a connection
 * from B2WConnection and selects the person by source id, joined to its country. It copies each
 * non-null column into a registered property and turns the country code into an id from
 * CountryInfoList. The public properties only read those loaded values, and nothing outside the
 * fetch writes them.
 */
using System;
using System.Linq;

using Csla;
using DrasaVex.Domain.B2WMasterImport.Criteria;
using System.Data.OleDb;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using CommonServiceLocator;

namespace DrasaVex.Domain.B2WMasterImport.B2WNaturalPerson
{
    /// <summary>
    /// B2WNaturalPerson into B2Next
    /// </summary>
    [Serializable]
    public class B2WNaturalPersonInfo : ReadOnlyBase<B2WNaturalPersonInfo>
    {
        /// <summary>
        /// Builds a B2WUniversalCriteria from all five arguments and runs a synchronous data portal
        /// fetch, which ends up in DataPortal_Fetch below. Pass Guid.Empty as idB2N to have a fresh
        /// Guid assigned; any other value is kept as IdB2N. Example: GetB2WNaturalPersonInfo(15,
        /// Guid.Empty, ...) returns IdB2W 15 and a newly generated IdB2N when source row 15 exists.
        /// </summary>
        public static B2WNaturalPersonInfo GetB2WNaturalPersonInfo(int idB2W, Guid idB2N, string contoraCode, int contoraType, bool isMerge) => Csla.DataPortal.Fetch<B2WNaturalPersonInfo>(new DrasaVex.Domain.B2WMasterImport.Criteria.B2WUniversalCriteria(idB2W, idB2N, contoraCode, contoraType, isMerge));


        /// <summary>
        /// Connection used only during the fetch. It is NonSerialized because the class is
        /// serializable for the data portal and an OleDbConnection cannot travel with it, so a
        /// deserialized copy holds null here.
        /// </summary>
        [NonSerialized]
        private System.Data.OleDb.OleDbConnection _conn = null;

        /// <summary>
        /// IdB2W propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<int> IdB2WProperty = RegisterProperty<int>(c => c.IdB2W);

        /// <summary>
        /// IdB2N propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdB2NProperty = RegisterProperty<System.Guid>(c => c.IdB2N);
        /// <summary>
        /// Inn propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        /// <summary>
        /// Surname propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> SurnameProperty = RegisterProperty<string>(c => c.Surname);
        /// <summary>
        /// Name propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        /// <summary>
        /// Patronymic propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> PatronymicProperty = RegisterProperty<string>(c => c.Patronymic);
        /// <summary>
        /// BirthDate propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> BirthDateProperty = RegisterProperty<DateTime?>(c => c.BirthDate);
        /// <summary>
        /// BirthPlace propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> BirthPlaceProperty = RegisterProperty<string>(c => c.BirthPlace);
        /// <summary>
        /// Sex propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<int?> SexProperty = RegisterProperty<int?>(c => c.Sex);
        /// <summary>
        /// CitizenshipID propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<int?> CitizenshipIDProperty = RegisterProperty<int?>(c => c.CitizenshipID);
        /// <summary>
        /// HomeAddressId propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<int?> HomeAddressIdProperty = RegisterProperty<int?>(c => c.HomeAddressId);
        /// <summary>
        /// HomeTelephone propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> HomeTelephoneProperty = RegisterProperty<string>(c => c.HomeTelephone);
        /// <summary>
        /// IdentityDocId propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<int?> IdentityDocIdProperty = RegisterProperty<int?>(c => c.IdentityDocId);
        /// <summary>
        /// AccountantDocId propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<int?> AccountantDocIdProperty = RegisterProperty<int?>(c => c.AccountantDocId);
        /// <summary>
        /// PFRNumber propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> PFRNumberProperty = RegisterProperty<string>(c => c.PFRNumber);
        /// <summary>
        /// WorkTelephone propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> WorkTelephoneProperty = RegisterProperty<string>(c => c.WorkTelephone);
        /// <summary>
        /// AbroadAddressId propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<int?> AbroadAddressIdProperty = RegisterProperty<int?>(c => c.AbroadAddressId);
        /// <summary>
        /// FPINN propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> FPINNProperty = RegisterProperty<string>(c => c.FPINN);
        /// <summary>
        /// FPStartDay propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<DateTime?> FPStartDayProperty = RegisterProperty<DateTime?>(c => c.FPStartDay);
        /// <summary>
        /// EMail propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> EMailProperty = RegisterProperty<string>(c => c.EMail);
        /// <summary>
        /// OGRNIP propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> OGRNIPProperty = RegisterProperty<string>(c => c.OGRNIP);
        /// <summary>
        /// PboulRegCertificateID propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<int?> PboulRegCertificateIDProperty = RegisterProperty<int?>(c => c.PboulRegCertificateID);
        /// <summary>
        /// FSSRegNumber propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> FSSRegNumberProperty = RegisterProperty<string>(c => c.FSSRegNumber);
        /// <summary>
        /// ActivityName propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> ActivityNameProperty = RegisterProperty<string>(c => c.ActivityName);
        /// <summary>
        /// ActivityOCVED propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> ActivityOCVEDProperty = RegisterProperty<string>(c => c.ActivityOCVED);
        /// <summary>
        /// LegalFormName propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> LegalFormNameProperty = RegisterProperty<string>(c => c.LegalFormName);
        /// <summary>
        /// LegalFormOCOPF propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> LegalFormOCOPFProperty = RegisterProperty<string>(c => c.LegalFormOCOPF);
        /// <summary>
        /// OCPO propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> OCPOProperty = RegisterProperty<string>(c => c.OCPO);
        /// <summary>
        /// SNILS propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> SNILSProperty = RegisterProperty<string>(c => c.SNILS);
        /// <summary>
        /// EstateFormName propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> EstateFormNameProperty = RegisterProperty<string>(c => c.EstateFormName);
        /// <summary>
        /// EstateFormOCFS propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> EstateFormOCFSProperty = RegisterProperty<string>(c => c.EstateFormOCFS);
        /// <summary>
        /// PFRNumberForSelf propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> PFRNumberForSelfProperty = RegisterProperty<string>(c => c.PFRNumberForSelf);
        /// <summary>
        /// FSSRegNumForSelf propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> FSSRegNumForSelfProperty = RegisterProperty<string>(c => c.FSSRegNumForSelf);
        /// <summary>
        /// Archival propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<int?> ArchivalProperty = RegisterProperty<int?>(c => c.Archival);
        /// <summary>
        /// KGRKORegNum propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> KGRKORegNumProperty = RegisterProperty<string>(c => c.KGRKORegNum);
        /// <summary>
        /// KGRKOOrdNum propertyinfo 
        /// </summary>
        public static readonly PropertyInfo<string> KGRKOOrdNumProperty = RegisterProperty<string>(c => c.KGRKOOrdNum);

        #region Protected Members

        /// <summary>
        /// The data portal calls this with the criteria built in the factory, and RunLocal keeps it
        /// on the calling side rather than a remote portal. Only IdB2W selects the row, and only
        /// IdB2N is copied from the criteria into the result.
        /// </summary>
        [RunLocal]
        protected void DataPortal_Fetch(B2WUniversalCriteria criteria)
        {
            // The connection comes from a shared helper and is not opened here, so the command
            // below depends on the helper returning a connection that is already open.
            _conn = B2WConnection.B2WConnection.GetConnection();
            // A null connection ends the fetch with no exception. The object keeps all defaults:
            // IdB2W 0, IdB2N Guid.Empty and every other property null, which is the same state a
            // missing row produces.
            if (_conn == null)
            {
                return;
            }

            // Selects every person column by source id. The LEFT JOIN keeps the person even when
            // CitizenshipID is null or has no Country row; Code then comes back as DBNull and
            // citizenship is skipped. Columns are read back by bare names such as INN and Code, so
            // those names must stay unique across the select list.
            String query =
                "SELECT NaturalPerson.Id, NaturalPerson.INN, NaturalPerson.Surname, NaturalPerson.Name, NaturalPerson.Patronymic, NaturalPerson.BirthDate, NaturalPerson.BirthPlace, NaturalPerson.Sex, Country.Code, NaturalPerson.HomeAddressId, NaturalPerson.HomeTelephone, NaturalPerson.IdentityDocId, NaturalPerson.AccountantDocId, NaturalPerson.PFRNumber, NaturalPerson.WorkTelephone, NaturalPerson.AbroadAddressId, NaturalPerson.FPINN, NaturalPerson.FPStartDay, NaturalPerson.EMail, NaturalPerson.OGRNIP, NaturalPerson.PboulRegCertificateID, NaturalPerson.FSSRegNumber, NaturalPerson.ActivityName, NaturalPerson.ActivityOCVED, NaturalPerson.LegalFormName, NaturalPerson.LegalFormOCOPF, NaturalPerson.OCPO, NaturalPerson.SNILS, NaturalPerson.EstateFormName, NaturalPerson.EstateFormOCFS, NaturalPerson.PFRNumberForSelf, NaturalPerson.FSSRegNumForSelf, NaturalPerson.Archival, NaturalPerson.KGRKORegNum, NaturalPerson.KGRKOOrdNum " +
                "FROM (NaturalPerson LEFT JOIN Country ON NaturalPerson.CitizenshipID = Country.Id) " +
                "WHERE NaturalPerson.Id = ?";

            OleDbCommand cmd = new OleDbCommand(query, _conn);
            // OLE DB binds ? placeholders by position, not by name, so @Id is only a label. The
            // first parameter added fills the single ? in the WHERE clause, and adding parameters
            // in another order would bind the wrong values.
            cmd.Parameters.AddWithValue("@Id", criteria.IdB2W);
            // ExecuteReader needs an open connection. Any provider error propagates out of the
            // fetch to the caller of the factory.
            OleDbDataReader reader = cmd.ExecuteReader();

            // An empty result still gives a non-null reader, and its Read returns false at once.
            if (reader != null)
            {
                // The loop copies each returned row in turn. If several rows came back, later ones
                // overwrite earlier values, but a DBNull column leaves what an earlier row loaded.
                // If none match, the body never runs and the defaults described above remain.
                while (reader.Read())
                {
                    // Guid.Empty in the criteria means there is no target id yet, so a new random
                    // Guid is generated; otherwise the given id is kept. Because this sits inside
                    // the loop, it only happens when a row is found.
                    this.LoadProperty(IdB2NProperty, criteria.IdB2N == new Guid() ? Guid.NewGuid() : criteria.IdB2N);
                    // The source key is read back from the row instead of being copied from the
                    // criteria. Given the WHERE clause, it equals criteria.IdB2W.
                    this.LoadProperty(IdB2WProperty, Convert.ToInt32(reader["Id"]));
                    // Each optional column is loaded only when it is not DBNull, and a skipped
                    // property stays null. Without the check, DBNull.ToString() would store an
                    // empty string instead.
                    if (reader["INN"] != DBNull.Value) this.LoadProperty(InnProperty, reader["INN"].ToString());
                    if (reader["Surname"] != DBNull.Value) this.LoadProperty(SurnameProperty, reader["Surname"].ToString());
                    if (reader["Name"] != DBNull.Value) this.LoadProperty(NameProperty, reader["Name"].ToString());
                    if (reader["Patronymic"] != DBNull.Value) this.LoadProperty(PatronymicProperty, reader["Patronymic"].ToString());
                    // Convert.ToDateTime takes the provider's value as is. A text value that
                    // cannot be parsed as a date would throw FormatException and abort the whole
                    // fetch.
                    if (reader["BirthDate"] != DBNull.Value) this.LoadProperty(BirthDateProperty, Convert.ToDateTime(reader["BirthDate"]));
                    if (reader["BirthPlace"] != DBNull.Value) this.LoadProperty(BirthPlaceProperty, reader["BirthPlace"].ToString());
                    // Sex is kept as the raw integer from the source, with no mapping to another
                    // code set.
                    if (reader["Sex"] != DBNull.Value) this.LoadProperty(SexProperty, Convert.ToInt32(reader["Sex"]));
                    // Citizenship arrives as the joined Country.Code, not the source
                    // CitizenshipID. It is translated into the Id of a CountryInfoList entry.
                    if (reader["Code"] != DBNull.Value)
                    {
                        if (reader["Code"] != DBNull.Value)
                        {
                            // Code is compared as text, so its ToString form must equal NumberCode
                            // exactly. Example: if Code arrives as the number 40 it becomes "40",
                            // which would not match a NumberCode stored as "040".
                            string nc = reader["Code"].ToString();
                            // The whole country list is fetched through the data portal inside the
                            // row loop, so each row with a non-null Code costs one extra list
                            // load.
                            var nsiCountry = DataPortal.Fetch<CountryInfoList>();
                            // Any guarantees that First finds a match, so First cannot throw here.
                            // When several entries share the code, the first in list order wins;
                            // when none match, CitizenshipID stays null.
                            if (nsiCountry.Count > 0 && nsiCountry.Any(c => c.NumberCode == nc))
                                this.LoadProperty(CitizenshipIDProperty, nsiCountry.First(c => c.NumberCode == nc).Id);
                        }
                    }
                    // Unlike citizenship, these id columns are copied without any translation, as
                    // integers straight from the source row.
                    if (reader["HomeAddressId"] != DBNull.Value) this.LoadProperty(HomeAddressIdProperty, Convert.ToInt32(reader["HomeAddressId"]));
                    if (reader["HomeTelephone"] != DBNull.Value) this.LoadProperty(HomeTelephoneProperty, reader["HomeTelephone"].ToString());
                    if (reader["IdentityDocId"] != DBNull.Value) this.LoadProperty(IdentityDocIdProperty, Convert.ToInt32(reader["IdentityDocId"]));
                    if (reader["AccountantDocId"] != DBNull.Value) this.LoadProperty(AccountantDocIdProperty, Convert.ToInt32(reader["AccountantDocId"]));
                    if (reader["PFRNumber"] != DBNull.Value) this.LoadProperty(PFRNumberProperty, reader["PFRNumber"].ToString());
                    if (reader["WorkTelephone"] != DBNull.Value) this.LoadProperty(WorkTelephoneProperty, reader["WorkTelephone"].ToString());
                    if (reader["AbroadAddressId"] != DBNull.Value) this.LoadProperty(AbroadAddressIdProperty, Convert.ToInt32(reader["AbroadAddressId"]));
                    if (reader["FPINN"] != DBNull.Value) this.LoadProperty(FPINNProperty, reader["FPINN"].ToString());
                    if (reader["FPStartDay"] != DBNull.Value) this.LoadProperty(FPStartDayProperty, Convert.ToDateTime(reader["FPStartDay"]));
                    if (reader["EMail"] != DBNull.Value) this.LoadProperty(EMailProperty, reader["EMail"].ToString());
                    if (reader["OGRNIP"] != DBNull.Value) this.LoadProperty(OGRNIPProperty, reader["OGRNIP"].ToString());
                    // PboulRegCertificateID follows the same integer rule as the other id columns:
                    // it is loaded only when not DBNull and otherwise stays null.
                    if (reader["PboulRegCertificateID"] != DBNull.Value) this.LoadProperty(PboulRegCertificateIDProperty, Convert.ToInt32(reader["PboulRegCertificateID"]));
                    if (reader["FSSRegNumber"] != DBNull.Value) this.LoadProperty(FSSRegNumberProperty, reader["FSSRegNumber"].ToString());
                    if (reader["ActivityName"] != DBNull.Value) this.LoadProperty(ActivityNameProperty, reader["ActivityName"].ToString());
                    if (reader["ActivityOCVED"] != DBNull.Value) this.LoadProperty(ActivityOCVEDProperty, reader["ActivityOCVED"].ToString());
                    if (reader["LegalFormName"] != DBNull.Value) this.LoadProperty(LegalFormNameProperty, reader["LegalFormName"].ToString());
                    if (reader["LegalFormOCOPF"] != DBNull.Value) this.LoadProperty(LegalFormOCOPFProperty, reader["LegalFormOCOPF"].ToString());
                    if (reader["OCPO"] != DBNull.Value) this.LoadProperty(OCPOProperty, reader["OCPO"].ToString());
                    if (reader["SNILS"] != DBNull.Value) this.LoadProperty(SNILSProperty, reader["SNILS"].ToString());
                    if (reader["EstateFormName"] != DBNull.Value) this.LoadProperty(EstateFormNameProperty, reader["EstateFormName"].ToString());
                    if (reader["EstateFormOCFS"] != DBNull.Value) this.LoadProperty(EstateFormOCFSProperty, reader["EstateFormOCFS"].ToString());
                    if (reader["PFRNumberForSelf"] != DBNull.Value) this.LoadProperty(PFRNumberForSelfProperty, reader["PFRNumberForSelf"].ToString());
                    if (reader["FSSRegNumForSelf"] != DBNull.Value) this.LoadProperty(FSSRegNumForSelfProperty, reader["FSSRegNumForSelf"].ToString());
                    // Archival is loaded as an integer rather than a bool, so whatever values the
                    // source uses are kept unchanged.
                    if (reader["Archival"] != DBNull.Value) this.LoadProperty(ArchivalProperty, Convert.ToInt32(reader["Archival"]));
                    if (reader["KGRKORegNum"] != DBNull.Value) this.LoadProperty(KGRKORegNumProperty, reader["KGRKORegNum"].ToString());
                    if (reader["KGRKOOrdNum"] != DBNull.Value) this.LoadProperty(KGRKOOrdNumProperty, reader["KGRKOOrdNum"].ToString());
                }
                // Closing the reader ends the result set, so the same connection can then run
                // another command.
                reader.Close();
            }
        }

        /// <summary>
        /// Gets the IdB2W
        /// </summary>
        public int IdB2W
        {
            // IdB2W has no setter at all; its only writer is the fetch, through LoadProperty.
            get { return this.GetProperty(IdB2WProperty); }
        }

        /// <summary>
        /// Gets the IdB2N
        /// </summary>
        public System.Guid IdB2N
        {
            // Holds either the id passed in the criteria or a Guid generated during the fetch. It
            // is Guid.Empty only when no row was loaded.
            get { return this.GetProperty(IdB2NProperty); }
        }
        /// <summary>
        /// Gets the Inn
        /// </summary>
        public string Inn
        {
            // Returns the value loaded in the fetch. It is null when the column was DBNull or no
            // row matched.
            get { return this.GetProperty(InnProperty); }
            // Private so outside code cannot change the read-only object. It goes through
            // LoadProperty, which in CSLA stores the value without running rules or authorization
            // checks, the same path the fetch uses directly.
            private set { this.LoadProperty(InnProperty, value); }
        }
        /// <summary>
        /// Gets the Surname
        /// </summary>
        public string Surname
        {
            get { return this.GetProperty(SurnameProperty); }
            private set { this.LoadProperty(SurnameProperty, value); }
        }
        /// <summary>
        /// Gets the Name
        /// </summary>
        public string Name
        {
            get { return this.GetProperty(NameProperty); }
            private set { this.LoadProperty(NameProperty, value); }
        }
        /// <summary>
        /// Gets the Patronymic
        /// </summary>
        public string Patronymic
        {
            get { return this.GetProperty(PatronymicProperty); }
            private set { this.LoadProperty(PatronymicProperty, value); }
        }
        /// <summary>
        /// Gets the BirthDate
        /// </summary>
        public DateTime? BirthDate
        {
            // Null when BirthDate was DBNull; otherwise the value Convert.ToDateTime produced,
            // with no time-zone adjustment here.
            get { return this.GetProperty(BirthDateProperty); }
            private set { this.LoadProperty(BirthDateProperty, value); }
        }
        /// <summary>
        /// Gets the BirthPlace
        /// </summary>
        public string BirthPlace
        {
            get { return this.GetProperty(BirthPlaceProperty); }
            private set { this.LoadProperty(BirthPlaceProperty, value); }
        }
        /// <summary>
        /// Gets the Sex
        /// </summary>
        public int? Sex
        {
            // A raw integer as stored in the source; callers must interpret the values themselves.
            get { return this.GetProperty(SexProperty); }
            private set { this.LoadProperty(SexProperty, value); }
        }
        /// <summary>
        /// Gets the CitizenshipID
        /// </summary>
        public int? CitizenshipID
        {
            // Holds the Id of the matched CountryInfoList entry, not the source CitizenshipID. It
            // is null when the person has no country, Code is DBNull, or no entry has that
            // NumberCode.
            get { return this.GetProperty(CitizenshipIDProperty); }
            private set { this.LoadProperty(CitizenshipIDProperty, value); }
        }
        /// <summary>
        /// Gets the HomeAddressId
        /// </summary>
        public int? HomeAddressId
        {
            // A raw source id with no translation, null when the column was DBNull.
            get { return this.GetProperty(HomeAddressIdProperty); }
            private set { this.LoadProperty(HomeAddressIdProperty, value); }
        }
        /// <summary>
        /// Gets the HomeTelephone
        /// </summary>
        public string HomeTelephone
        {
            get { return this.GetProperty(HomeTelephoneProperty); }
            private set { this.LoadProperty(HomeTelephoneProperty, value); }
        }
        /// <summary>
        /// Gets the IdentityDocId
        /// </summary>
        public int? IdentityDocId
        {
            // Like the other document ids, this is the integer from the source row, or null when
            // missing.
            get { return this.GetProperty(IdentityDocIdProperty); }
            private set { this.LoadProperty(IdentityDocIdProperty, value); }
        }
        /// <summary>
        /// Gets the AccountantDocId
        /// </summary>
        public int? AccountantDocId
        {
            get { return this.GetProperty(AccountantDocIdProperty); }
            private set { this.LoadProperty(AccountantDocIdProperty, value); }
        }
        /// <summary>
        /// Gets the PFRNumber
        /// </summary>
        public string PFRNumber
        {
            get { return this.GetProperty(PFRNumberProperty); }
            private set { this.LoadProperty(PFRNumberProperty, value); }
        }
        /// <summary>
        /// Gets the WorkTelephone
        /// </summary>
        public string WorkTelephone
        {
            get { return this.GetProperty(WorkTelephoneProperty); }
            private set { this.LoadProperty(WorkTelephoneProperty, value); }
        }
        /// <summary>
        /// Gets the AbroadAddressId
        /// </summary>
        public int? AbroadAddressId
        {
            get { return this.GetProperty(AbroadAddressIdProperty); }
            private set { this.LoadProperty(AbroadAddressIdProperty, value); }
        }
        /// <summary>
        /// Gets the FPINN
        /// </summary>
        public string FPINN
        {
            get { return this.GetProperty(FPINNProperty); }
            private set { this.LoadProperty(FPINNProperty, value); }
        }
        /// <summary>
        /// Gets the FPStartDay
        /// </summary>
        public DateTime? FPStartDay
        {
            // Null when FPStartDay was DBNull; otherwise a date converted the same way as
            // BirthDate.
            get { return this.GetProperty(FPStartDayProperty); }
            private set { this.LoadProperty(FPStartDayProperty, value); }
        }
        /// <summary>
        /// Gets the EMail
        /// </summary>
        public string EMail
        {
            // Text exactly as ToString produced it from the column, with no trimming or format
            // check.
            get { return this.GetProperty(EMailProperty); }
            private set { this.LoadProperty(EMailProperty, value); }
        }
        /// <summary>
        /// Gets the OGRNIP
        /// </summary>
        public string OGRNIP
        {
            get { return this.GetProperty(OGRNIPProperty); }
            private set { this.LoadProperty(OGRNIPProperty, value); }
        }
        /// <summary>
        /// Gets the PboulRegCertificateID
        /// </summary>
        public int? PboulRegCertificateID
        {
            get { return this.GetProperty(PboulRegCertificateIDProperty); }
            private set { this.LoadProperty(PboulRegCertificateIDProperty, value); }
        }
        /// <summary>
        /// Gets the FSSRegNumber
        /// </summary>
        public string FSSRegNumber
        {
            get { return this.GetProperty(FSSRegNumberProperty); }
            private set { this.LoadProperty(FSSRegNumberProperty, value); }
        }
        /// <summary>
        /// Gets the ActivityName
        /// </summary>
        public string ActivityName
        {
            get { return this.GetProperty(ActivityNameProperty); }
            private set { this.LoadProperty(ActivityNameProperty, value); }
        }
        /// <summary>
        /// Gets the ActivityOCVED
        /// </summary>
        public string ActivityOCVED
        {
            get { return this.GetProperty(ActivityOCVEDProperty); }
            private set { this.LoadProperty(ActivityOCVEDProperty, value); }
        }
        /// <summary>
        /// Gets the LegalFormName
        /// </summary>
        public string LegalFormName
        {
            get { return this.GetProperty(LegalFormNameProperty); }
            private set { this.LoadProperty(LegalFormNameProperty, value); }
        }
        /// <summary>
        /// Gets the LegalFormOCOPF
        /// </summary>
        public string LegalFormOCOPF
        {
            // Stored as text, so any leading zeros in the source value are preserved.
            get { return this.GetProperty(LegalFormOCOPFProperty); }
            private set { this.LoadProperty(LegalFormOCOPFProperty, value); }
        }
        /// <summary>
        /// Gets the OCPO
        /// </summary>
        public string OCPO
        {
            get { return this.GetProperty(OCPOProperty); }
            private set { this.LoadProperty(OCPOProperty, value); }
        }
        /// <summary>
        /// Gets the SNILS
        /// </summary>
        public string SNILS
        {
            // SNILS is kept as the source text, without reformatting or validation.
            get { return this.GetProperty(SNILSProperty); }
            private set { this.LoadProperty(SNILSProperty, value); }
        }
        /// <summary>
        /// Gets the EstateFormName
        /// </summary>
        public string EstateFormName
        {
            get { return this.GetProperty(EstateFormNameProperty); }
            private set { this.LoadProperty(EstateFormNameProperty, value); }
        }
        /// <summary>
        /// Gets the EstateFormOCFS
        /// </summary>
        public string EstateFormOCFS
        {
            get { return this.GetProperty(EstateFormOCFSProperty); }
            private set { this.LoadProperty(EstateFormOCFSProperty, value); }
        }
        /// <summary>
        /// Gets the PFRNumberForSelf
        /// </summary>
        public string PFRNumberForSelf
        {
            get { return this.GetProperty(PFRNumberForSelfProperty); }
            private set { this.LoadProperty(PFRNumberForSelfProperty, value); }
        }
        /// <summary>
        /// Gets the FSSRegNumForSelf
        /// </summary>
        public string FSSRegNumForSelf
        {
            get { return this.GetProperty(FSSRegNumForSelfProperty); }
            private set { this.LoadProperty(FSSRegNumForSelfProperty, value); }
        }
        /// <summary>
        /// Gets the Archival
        /// </summary>
        public int? Archival
        {
            // An integer flag as stored in the source, null when the column was DBNull.
            get { return this.GetProperty(ArchivalProperty); }
            private set { this.LoadProperty(ArchivalProperty, value); }
        }
        /// <summary>
        /// Gets the KGRKORegNum
        /// </summary>
        public string KGRKORegNum
        {
            get { return this.GetProperty(KGRKORegNumProperty); }
            private set { this.LoadProperty(KGRKORegNumProperty, value); }
        }
        /// <summary>
        /// Gets the KGRKOOrdNum
        /// </summary>
        public string KGRKOOrdNum
        {
            // Like every text property, it holds the column's ToString output, or null when the
            // value was missing.
            get { return this.GetProperty(KGRKOOrdNumProperty); }
            private set { this.LoadProperty(KGRKOOrdNumProperty, value); }
        }

        #endregion
    }
}
