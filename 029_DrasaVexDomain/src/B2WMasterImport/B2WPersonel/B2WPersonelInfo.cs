/*
 * Loads one Personnel row, chosen by its B2W id, into a read-only CSLA object. The static factory
 * packs five arguments into a B2WUniversalCriteria and fetches through the data portal, which runs
 * DataPortal_Fetch locally. The fetch reads criteria.IdB2W for the query and criteria.IdB2N for
 * the object's key, generating a new Guid when none is supplied. It then copies each non-null
 * column into the matching property. Nullable dates stay null when their column is null, and the
 * other properties keep their type defaults.
 */
using System;
using System.Data.OleDb;
using Csla;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using DrasaVex.Domain.B2WMasterImport.Criteria;

namespace DrasaVex.Domain.B2WMasterImport.B2WPersonel
{
    [Serializable]
    public class B2WPersonelInfo : ReadOnlyBase<B2WPersonelInfo>
    {
        /// <summary>
        /// contoraCode, contoraType and isMerge travel in the criteria, but the fetch below reads
        /// only IdB2W and IdB2N.
        /// </summary>
        public static B2WPersonelInfo GetB2WPersonelInfo(int idB2W, Guid idB2N, string contoraCode, int contoraType, bool isMerge) => Csla.DataPortal.Fetch<B2WPersonelInfo>(new DrasaVex.Domain.B2WMasterImport.Criteria.B2WUniversalCriteria(idB2W, idB2N, contoraCode, contoraType, isMerge));

        /// <summary>
        /// Marked NonSerialized so the open connection is not carried when the object is
        /// serialized; it is only used during the fetch.
        /// </summary>
        [NonSerialized]
        private OleDbConnection _conn;

        #region Properties

        public static readonly PropertyInfo<int> IdB2WProperty = RegisterProperty<int>(c => c.IdB2W);
        public int IdB2W
        {
            get { return GetProperty(IdB2WProperty); }
        }

        /// <summary>
        /// This key is either the caller's Guid or one the fetch generates; it is never read from
        /// the database.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdB2NProperty = RegisterProperty<Guid>(c => c.IdB2N);
        public Guid IdB2N
        {
            get { return GetProperty(IdB2NProperty); }
        }

        /// <summary>
        /// The private setters use LoadProperty, which stores a value without the authorization
        /// checks that SetProperty would run, so outside code can only read these properties.
        /// </summary>
        public static readonly PropertyInfo<int> JobPlaceIdProperty = RegisterProperty<int>(c => c.JobPlaceId);
        public int JobPlaceId
        {
            get { return GetProperty(JobPlaceIdProperty); }
            private set { LoadProperty(JobPlaceIdProperty, value); }
        }

        public static readonly PropertyInfo<int> WorkerIdProperty = RegisterProperty<int>(c => c.WorkerId);
        public int WorkerId
        {
            get { return GetProperty(WorkerIdProperty); }
            private set { LoadProperty(WorkerIdProperty, value); }
        }

        /// <summary>
        /// The nullable type lets a null BeginDate or EndDate column stay null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> BeginDateProperty = RegisterProperty<DateTime?>(c => c.BeginDate);
        public DateTime? BeginDate
        {
            get { return GetProperty(BeginDateProperty); }
            private set { LoadProperty(BeginDateProperty, value); }
        }

        public static readonly PropertyInfo<DateTime?> EndDateProperty = RegisterProperty<DateTime?>(c => c.EndDate);
        public DateTime? EndDate
        {
            get { return GetProperty(EndDateProperty); }
            private set { LoadProperty(EndDateProperty, value); }
        }

        public static readonly PropertyInfo<String> TelephoneProperty = RegisterProperty<String>(c => c.Telephone);
        public String Telephone
        {
            get { return GetProperty(TelephoneProperty); }
            private set { LoadProperty(TelephoneProperty, value); }
        }

        public static readonly PropertyInfo<String> FaxProperty = RegisterProperty<String>(c => c.Fax);
        public String Fax
        {
            get { return GetProperty(FaxProperty); }
            private set { LoadProperty(FaxProperty, value); }
        }

        public static readonly PropertyInfo<String> PostNameProperty = RegisterProperty<String>(c => c.PostName);
        public String PostName
        {
            get { return GetProperty(PostNameProperty); }
            private set { LoadProperty(PostNameProperty, value); }
        }

        public static readonly PropertyInfo<String> AuthorityDocsProperty = RegisterProperty<String>(c => c.AuthorityDocs);
        public String AuthorityDocs
        {
            get { return GetProperty(AuthorityDocsProperty); }
            private set { LoadProperty(AuthorityDocsProperty, value); }
        }

        /// <summary>
        /// ShowInBranches and IsFormalBoss keep the raw Int16 column value instead of being turned
        /// into a bool.
        /// </summary>
        public static readonly PropertyInfo<Int16> ShowInBranchesProperty = RegisterProperty<Int16>(c => c.ShowInBranches);
        public Int16 ShowInBranches
        {
            get { return GetProperty(ShowInBranchesProperty); }
            private set { LoadProperty(ShowInBranchesProperty, value); }
        }

        public static readonly PropertyInfo<int> AuthorityDocIDProperty = RegisterProperty<int>(c => c.AuthorityDocID);
        public int AuthorityDocID
        {
            get { return GetProperty(AuthorityDocIDProperty); }
            private set { LoadProperty(AuthorityDocIDProperty, value); }
        }

        public static readonly PropertyInfo<Int16> IsFormalBossProperty = RegisterProperty<Int16>(c => c.IsFormalBoss);
        public Int16 IsFormalBoss
        {
            get { return GetProperty(IsFormalBossProperty); }
            private set { LoadProperty(IsFormalBossProperty, value); }
        }

        #endregion

        /// <summary>
        /// RunLocal makes the data portal execute this fetch in the calling process.
        /// </summary>
        [RunLocal]
        protected void DataPortal_Fetch(B2WUniversalCriteria criteria)
        {
            _conn = B2WConnection.B2WConnection.GetConnection();
            // Without a connection nothing is loaded, not even IdB2N, because it is set only
            // inside the row loop; it stays Guid.Empty.
            if (_conn == null)
                return;

                // The single positional ? is bound to IdB2W below, so the query filters Personnel
                // on Id alone.
                OleDbCommand cmd = new OleDbCommand(@"SELECT Personnel.Id, Personnel.JobPlaceId, Personnel.WorkerId, Personnel.BeginDate, Personnel.EndDate, Personnel.Telephone, Personnel.Fax, Personnel.PostName, Personnel.AuthorityDocs, Personnel.ShowInBranches, Personnel.AuthorityDocID, Personnel.IsFormalBoss FROM Personnel WHERE Id = ?", _conn);
                cmd.Parameters.AddWithValue("@Id", criteria.IdB2W);
                OleDbDataReader dr = cmd.ExecuteReader();

                if (dr != null)
                {

                    // Each matching row overwrites the properties, so the last row read wins. A
                    // null column keeps whatever an earlier row loaded.
                    while (dr.Read())
                    {
                        // If the caller passes Guid.Empty, each row gets a fresh Guid.NewGuid(),
                        // so only the last one survives. If no row matches, IdB2N stays Guid.Empty
                        // even when the caller supplied a value.
                        LoadProperty(IdB2NProperty, criteria.IdB2N == default(Guid) ? Guid.NewGuid() : criteria.IdB2N);
                        LoadProperty(IdB2WProperty, Convert.ToInt32(dr["Id"]));
                        if (dr["JobPlaceId"] != DBNull.Value)
                            LoadProperty(JobPlaceIdProperty, Convert.ToInt32(dr["JobPlaceId"]));
                        if (dr["WorkerId"] != DBNull.Value)
                            LoadProperty(WorkerIdProperty, Convert.ToInt32(dr["WorkerId"]));
                        // Convert.ToDateTime accepts the provider's date value as is; the
                        // property's null default is kept when the column is null.
                        if (dr["BeginDate"] != DBNull.Value)
                            LoadProperty(BeginDateProperty, Convert.ToDateTime(dr["BeginDate"]));
                        if (dr["EndDate"] != DBNull.Value)
                            LoadProperty(EndDateProperty, Convert.ToDateTime(dr["EndDate"]));
                        if (dr["Telephone"] != DBNull.Value)
                            LoadProperty(TelephoneProperty, dr["Telephone"].ToString());
                        if (dr["Fax"] != DBNull.Value)
                            LoadProperty(FaxProperty, dr["Fax"].ToString());
                        if (dr["PostName"] != DBNull.Value)
                            LoadProperty(PostNameProperty, dr["PostName"].ToString());
                        if (dr["AuthorityDocs"] != DBNull.Value)
                            LoadProperty(AuthorityDocsProperty, dr["AuthorityDocs"].ToString());
                        // Convert.ToInt16 throws OverflowException for numeric values outside
                        // -32768..32767, which would abort the fetch partway through the row.
                        if (dr["ShowInBranches"] != DBNull.Value)
                            LoadProperty(ShowInBranchesProperty, Convert.ToInt16(dr["ShowInBranches"]));
                        if (dr["AuthorityDocID"] != DBNull.Value)
                            LoadProperty(AuthorityDocIDProperty, Convert.ToInt32(dr["AuthorityDocID"]));
                        if (dr["IsFormalBoss"] != DBNull.Value)
                            LoadProperty(IsFormalBossProperty, Convert.ToInt16(dr["IsFormalBoss"]));

                    }
                    // The reader is closed only after every row has been read.
                    dr.Close();
                }
        }
    }
}
