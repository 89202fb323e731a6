/*
 * A CSLA read-only object that holds one certificate record read by id from the legacy database.
 * The static factory sends a B2WUniversalCriteria through the data portal to DataPortal_Fetch,
 * which reads the row over the shared B2WConnection connection. Only IdB2W and IdB2N from the
 * criteria are used by the fetch.
 */
using System;
using System.Data.OleDb;
using Csla;
using DrasaVex.Domain.B2WMasterImport.Criteria;

namespace DrasaVex.Domain.B2WMasterImport.B2WCertificate
{
	[Serializable]
	public class B2WCertificateInfo : ReadOnlyBase<B2WCertificateInfo>
	{
	    /// <summary>
	    /// Goes through the CSLA data portal, so the values come from DataPortal_Fetch, not from
	    /// this call.
	    /// </summary>
	    public static B2WCertificateInfo GetB2WCertificateInfo(int idB2W, Guid idB2N, string contoraCode, int contoraType, bool isMerge) => Csla.DataPortal.Fetch<B2WCertificateInfo>(new DrasaVex.Domain.B2WMasterImport.Criteria.B2WUniversalCriteria(idB2W, idB2N, contoraCode, contoraType, isMerge));

		#region Attributes

        /// <summary>
        /// Marked NonSerialized so the connection is not serialized along with the object when it
        /// crosses the data portal.
        /// </summary>
        [NonSerialized]
        OleDbConnection _conn;

		#endregion

		#region Properties

		public static readonly PropertyInfo<Int32> IdB2WProperty = RegisterProperty<Int32>(c => c.IdB2W);
        public int IdB2W
        {
            get { return GetProperty(IdB2WProperty); }
        }
        public static readonly PropertyInfo<Guid> IdB2NProperty = RegisterProperty<Guid>(c => c.IdB2N);
        public Guid IdB2N
        {
            get { return GetProperty(IdB2NProperty); }
        }
		public static readonly PropertyInfo<Int32> TypeIdProperty = RegisterProperty<Int32>(c => c.TypeId);
		public Int32 TypeId
		{
			get { return GetProperty(TypeIdProperty); }
		}
        public static readonly PropertyInfo<String> SeriesProperty = RegisterProperty<String>(c => c.Series);
        public String Series
        {
            get { return GetProperty(SeriesProperty); }
        }
        public static readonly PropertyInfo<String> NumberProperty = RegisterProperty<String>(c => c.Number);
        public String Number
        {
            get { return GetProperty(NumberProperty); }
        }
        public static readonly PropertyInfo<DateTime?> IssueDateProperty = RegisterProperty<DateTime?>(c => c.IssueDate);
        public DateTime? IssueDate
        {
            get { return GetProperty(IssueDateProperty); }
        }
        public static readonly PropertyInfo<String> IssueOrgCodeProperty = RegisterProperty<String>(c => c.IssueOrgCode);
        public String IssueOrgCode
        {
            get { return GetProperty(IssueOrgCodeProperty); }
        }
        public static readonly PropertyInfo<String> IssueOrgProperty = RegisterProperty<String>(c => c.IssueOrg);
        public String IssueOrg
        {
            get { return GetProperty(IssueOrgProperty); }
        }
        public static readonly PropertyInfo<String> DocTypeNameProperty = RegisterProperty<String>(c => c.DocTypeName);
        public String DocTypeName
        {
            get { return GetProperty(DocTypeNameProperty); }
            // The only property with a setter, and that setter is private, so callers can only
            // read.
            private set { LoadProperty(DocTypeNameProperty, value); }
        }

		#endregion

		#region DataAccess

        /// <summary>
        /// RunLocal makes CSLA run this fetch in the calling process, where the shared connection
        /// lives.
        /// </summary>
        [RunLocal]
        protected void DataPortal_Fetch(B2WUniversalCriteria criteria)
        {
            _conn = B2WConnection.B2WConnection.GetConnection();

            // With no open connection the object comes back with all properties at their defaults.
            if (_conn == null)
                return;

            var cmdInfo = new B2WCertificateInfo();

            OleDbCommand cmd = new OleDbCommand("SELECT Certificate.Id, Certificate.TypeId, Certificate.Series, Certificate.Number, Certificate.IssueDate, Certificate.IssueOrgCode, Certificate.IssueOrg, Certificate.DocTypeName " +
                                                   "from Certificate " +
                                                 "WHERE Id = ?", _conn);
            // OleDb binds parameters by position to each ?, so the order of parameters counts and
            // the "@Id" name does not.
            cmd.Parameters.AddWithValue("@Id", criteria.IdB2W);

            OleDbDataReader reader = cmd.ExecuteReader();

            if (reader != null)
            {
                // When no row is found the properties keep their defaults, including an empty
                // IdB2N. If several rows come back, the last one's values win.
                while (reader.Read())
                {
                    // An empty Guid in the criteria gives a new Guid on every fetch; any other
                    // Guid is kept as passed.
                    LoadProperty(IdB2NProperty, criteria.IdB2N == default(Guid) ? Guid.NewGuid() : criteria.IdB2N);
                    // Id and TypeId are converted without a DBNull check, so a null in either
                    // throws.
                    LoadProperty(IdB2WProperty, Convert.ToInt32(reader["Id"]));
                    LoadProperty(TypeIdProperty, Convert.ToInt32(reader["TypeId"]));
                    // Null columns are skipped, leaving the property null rather than an empty
                    // string.
                    if (reader["Series"] != DBNull.Value) LoadProperty(SeriesProperty, reader["Series"].ToString());
                    if (reader["Number"] != DBNull.Value) LoadProperty(NumberProperty, reader["Number"].ToString());
                    if (reader["IssueDate"] != DBNull.Value) LoadProperty(IssueDateProperty, Convert.ToDateTime(reader["IssueDate"]));
                    if (reader["IssueOrgCode"] != DBNull.Value) LoadProperty(IssueOrgCodeProperty, reader["IssueOrgCode"].ToString());
                    if (reader["IssueOrg"] != DBNull.Value) LoadProperty(IssueOrgProperty, reader["IssueOrg"].ToString());
                    if (reader["DocTypeName"] != DBNull.Value) LoadProperty(DocTypeNameProperty, reader["DocTypeName"].ToString());
                }
                reader.Close();
            }
        }

		#endregion
	}
}
