/*
 * Loads a read-only record for one B2W id by querying two tables through one OLE DB connection.
 * The static factory wraps its arguments in a B2WUniversalCriteria and sends it through the CSLA
 * data portal, which runs DataPortal_Fetch in the calling process. The fetch opens a connection
 * and runs a UNION over TaxOffice and UserContoras on the same id. It then copies each result row
 * into the properties, and IsLocal records which of the two tables a row came from.
 */
using System;
using System.Data.OleDb;
using Csla;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using DrasaVex.Domain.B2WMasterImport.Criteria;

namespace DrasaVex.Domain.B2WMasterImport.B2WContoraSearch
{
    [Serializable]
    public class B2WContoraSearchInfo : ReadOnlyBase<B2WContoraSearchInfo>
    {
        /// <summary>
        /// Of the three arguments, the fetch below reads only criteria.IdB2W, to select rows.
        /// </summary>
        public static B2WContoraSearchInfo GetB2WContoraInfo(int idB2W, Guid idB2N, string contoraCode) => Csla.DataPortal.Fetch<B2WContoraSearchInfo>(new DrasaVex.Domain.B2WMasterImport.Criteria.B2WUniversalCriteria(idB2W, idB2N, contoraCode));

        /// <summary>
        /// NonSerialized keeps the live connection out of the serialized object graph; the
        /// connection is only needed while the fetch runs.
        /// </summary>
        [NonSerialized]
        private OleDbConnection _conn;

        #region Properties

        public static readonly PropertyInfo<int> IdB2WProperty = RegisterProperty<int>(c => c.IdB2W);
        public int IdB2W
        {
            get { return GetProperty(IdB2WProperty); }
        }
        public static readonly PropertyInfo<Guid> IdB2NProperty = RegisterProperty<Guid>(c => c.IdB2N);
        public Guid IdB2N
        {
            get { return GetProperty(IdB2NProperty); }
        }
        public static readonly PropertyInfo<String> ContoraCodeProperty = RegisterProperty<String>(c => c.ContoraCode);
        public String ContoraCode
        {
            get { return GetProperty(ContoraCodeProperty); }
        }
        public static readonly PropertyInfo<String> ContoraNameProperty = RegisterProperty<String>(c => c.ContoraName);
        public String ContoraName
        {
            get { return GetProperty(ContoraNameProperty); }
        }
        public static readonly PropertyInfo<int> ContoraTypeProperty = RegisterProperty<int>(c => c.ContoraType);
        public int ContoraType
        {
            get { return GetProperty(ContoraTypeProperty); }
        }

        public static readonly PropertyInfo<bool> IsLocalProperty = RegisterProperty<bool>(c => c.IsLocal);
        public bool IsLocal
        {
            get { return GetProperty(IsLocalProperty); }
        }
        #endregion

        /// <summary>
        /// RunLocal makes the data portal execute this fetch in the caller's process instead of on
        /// a remote portal server.
        /// </summary>
        [RunLocal]
        protected void DataPortal_Fetch(B2WUniversalCriteria criteria)
        {
            _conn = B2WConnection.B2WConnection.GetConnection();
            // With no connection the object comes back with every property at its default: 0, null
            // or false.
            if (_conn == null)
                return;

            // OLE DB binds ? placeholders by position, so both parameters below feed IdB2W into
            // the two halves of the UNION in order. UNION also removes duplicate rows.
            OleDbCommand cmd = new OleDbCommand("SELECT Id, ContoraType, Code, ShortName as Name, 0 as IsLocal FROM TaxOffice WHERE  Id=? union SELECT Id, ContoraType, Code, Name, 1 as IsLocal FROM UserContoras WHERE Id=?", _conn);
            cmd.Parameters.AddWithValue("@IdTaxOffice", criteria.IdB2W);
            cmd.Parameters.AddWithValue("@IdUserContoras", criteria.IdB2W);
            OleDbDataReader dr = cmd.ExecuteReader();

            if (dr != null)
            {

                // Each row overwrites the properties, so if both tables hold the id, the row read
                // last wins. A null column leaves the previous row's value in place.
                while (dr.Read())
                {
                    LoadProperty(IdB2WProperty, Convert.ToInt32(dr["Id"]));
                    if (dr["ContoraType"] != DBNull.Value)
                        LoadProperty(ContoraTypeProperty, Convert.ToInt32(dr["ContoraType"]));

                    if (dr["Code"] != DBNull.Value)
                        LoadProperty(ContoraCodeProperty, dr["Code"].ToString());
                    if (dr["Name"] != DBNull.Value)
                        LoadProperty(ContoraNameProperty, dr["Name"].ToString());
                    // The constant 1 comes only from the UserContoras half, so a UserContoras row
                    // gives true and a TaxOffice row gives false.
                    LoadProperty(IsLocalProperty, Convert.ToInt16(dr["IsLocal"]) == 1);

                }
                dr.Close();
            }
        }
    }
}
