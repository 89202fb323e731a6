/*
 * Reads one customer address from an OLE DB source by its numeric id and exposes it as a read-only
 * CSLA object. The static factory packs its arguments into a criteria object and calls the data
 * portal, which runs DataPortal_Fetch. That method opens the connection, queries the address
 * joined to its country, and copies each non-null column into a registered property. The source's
 * numeric country code is turned into a local country id by looking it up in CountryInfoList. Any
 * column that is DBNull, or an address that is not found, leaves its property at its default.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using Csla;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using DrasaVex.Domain.B2WMasterImport.Criteria;
using DrasaVex.Domain.NsiCountry.Info;

namespace DrasaVex.Domain.B2WMasterImport.B2WAddress
{
    /// <summary>
    /// Информация об одном адресе клиента
    /// </summary>
    [Serializable]
    public class B2WAddressInfo : ReadOnlyBase<B2WAddressInfo>
    {
        /// <summary>
        /// Builds the criteria from all arguments and lets CSLA run DataPortal_Fetch. idB2W picks
        /// the row to read, and idB2N becomes IdB2N, or a fresh Guid when it is empty.
        /// </summary>
        public static B2WAddressInfo GetB2WAddressInfo(int idB2W, Guid idB2N, string contoraCode, int contoraType, bool isMerge) => Csla.DataPortal.Fetch<B2WAddressInfo>(new DrasaVex.Domain.B2WMasterImport.Criteria.B2WUniversalCriteria(idB2W, idB2N, contoraCode, contoraType, isMerge));

        /// <summary>
        /// IdB2W
        /// </summary>
        public static readonly PropertyInfo<Int32> IdB2WProperty = RegisterProperty<Int32>(c => c.IdB2W);

        public Int32 IdB2W
        {
            get { return GetProperty(IdB2WProperty); }
        }

        /// <summary>
        /// IdB2N
        /// </summary>
        public static readonly PropertyInfo<Guid> IdB2NProperty = RegisterProperty<Guid>(c => c.IdB2N);

        public Guid IdB2N
        {
            get { return GetProperty(IdB2NProperty); }
        }

        /// <summary>
        /// KladrCode
        /// </summary>
        public static readonly PropertyInfo<String> KladrCodeProperty = RegisterProperty<String>(c => c.KladrCode);

        public String KladrCode
        {
            get { return GetProperty(KladrCodeProperty); }
        }

        /// <summary>
        /// CountryId
        /// </summary>
        public static readonly PropertyInfo<Int32?> CountryIdProperty = RegisterProperty<Int32?>(c => c.CountryId);

        /// <summary>
        /// Holds the Id of the matching local CountryInfo entry, not the source's Country.Id. It
        /// stays null when the source has no country code or no local entry has the same
        /// NumberCode.
        /// </summary>
        public Int32? CountryId
        {
            get { return GetProperty(CountryIdProperty); }
        }

        /// <summary>
        /// PostIndex
        /// </summary>
        public static readonly PropertyInfo<String> PostIndexProperty = RegisterProperty<String>(c => c.PostIndex);

        public String PostIndex
        {
            get { return GetProperty(PostIndexProperty); }
        }

        /// <summary>
        /// RegionId
        /// </summary>
        public static readonly PropertyInfo<Int32?> RegionIdProperty = RegisterProperty<Int32?>(c => c.RegionId);

        /// <summary>
        /// Copied as-is from the source's RegionId column, with no lookup against a local region
        /// list.
        /// </summary>
        public Int32? RegionId
        {
            get { return GetProperty(RegionIdProperty); }
        }

        /// <summary>
        /// Area
        /// </summary>
        public static readonly PropertyInfo<String> AreaProperty = RegisterProperty<String>(c => c.Area);

        public String Area
        {
            get { return GetProperty(AreaProperty); }
        }

        /// <summary>
        /// City
        /// </summary>
        public static readonly PropertyInfo<String> CityProperty = RegisterProperty<String>(c => c.City);

        public String City
        {
            get { return GetProperty(CityProperty); }
        }

        /// <summary>
        /// Village
        /// </summary>
        public static readonly PropertyInfo<String> VillageProperty = RegisterProperty<String>(c => c.Village);

        public String Village
        {
            get { return GetProperty(VillageProperty); }
        }

        /// <summary>
        /// Street
        /// </summary>
        public static readonly PropertyInfo<String> StreetProperty = RegisterProperty<String>(c => c.Street);

        public String Street
        {
            get { return GetProperty(StreetProperty); }
        }

        /// <summary>
        /// House
        /// </summary>
        public static readonly PropertyInfo<String> HouseProperty = RegisterProperty<String>(c => c.House);

        public String House
        {
            get { return GetProperty(HouseProperty); }
        }

        /// <summary>
        /// Building
        /// </summary>
        public static readonly PropertyInfo<String> BuildingProperty = RegisterProperty<String>(c => c.Building);

        public String Building
        {
            get { return GetProperty(BuildingProperty); }
        }

        /// <summary>
        /// Flat
        /// </summary>
        public static readonly PropertyInfo<String> FlatProperty = RegisterProperty<String>(c => c.Flat);

        public String Flat
        {
            get { return GetProperty(FlatProperty); }
        }

        /// <summary>
        /// NonStruct
        /// </summary>
        public static readonly PropertyInfo<String> NonStructProperty = RegisterProperty<String>(c => c.NonStruct);

        public String NonStruct
        {
            get { return GetProperty(NonStructProperty); }
        }

        /// <summary>
        /// Kept out of serialization, so the connection never travels with the object through the
        /// data portal. It is only used while fetching.
        /// </summary>
        [NonSerialized]
        private OleDbConnection _conn;

        #region Фабрика объекта

        /// <summary>
        /// RunLocal keeps the fetch on the calling side, where B2WConnection supplies the OLE DB
        /// connection.
        /// </summary>
        [RunLocal]
        protected void DataPortal_Fetch(B2WUniversalCriteria criteria)
        {
            _conn = B2WConnection.B2WConnection.GetConnection();
            // Without a connection the object is returned with default values: IdB2W 0, IdB2N an
            // empty Guid and all strings null.
            if (_conn == null)
                return;

            // The LEFT JOIN keeps the address even when it has no country, and Country.Code then
            // reads as DBNull. OLE DB binds "?" by position, so the "@Id" name below does not
            // matter, but parameter order does.
            var command = new OleDbCommand(@"SELECT Address.[Id], Address.[KLADRCode], Country.[Code], Address.[PostIndex], Address.[RegionId], Address.[Area], Address.[City], Address.[Village], Address.[Street], Address.[House],  Address.[Building], Address.[Flat], Address.[NonStruct] FROM (Address LEFT JOIN Country ON Address.CountryId = Country.Id)  WHERE Address.Id = ?", _conn);
            command.Parameters.AddWithValue("@Id", criteria.IdB2W);
            // Отправить запрос на чтение инфо блока
            OleDbDataReader dr = command.ExecuteReader();
            if (dr != null)
            {
                // Every row read overwrites the properties. If no row matches the id, nothing is
                // loaded, not even IdB2N.
                while (dr.Read())
                {
                    // An empty Guid in the criteria means no existing id, so a new Guid is
                    // generated on each fetch in that case. Any other value is kept unchanged.
                    LoadProperty(IdB2NProperty, criteria.IdB2N == new Guid() ? Guid.NewGuid() : criteria.IdB2N);
                    LoadProperty(IdB2WProperty, Convert.ToInt32(dr["Id"]));

                    if (dr["KLADRCode"] != DBNull.Value)
                        LoadProperty(KladrCodeProperty, dr["KLADRCode"].ToString());
                    if (dr["Code"] != DBNull.Value)
                    {
                        var k = dr["Code"].ToString();
                        // The full country list is fetched for each row that has a code. Codes are
                        // compared as strings, so "4" would not match a NumberCode of "004".
                        var countryInfoList = DataPortal.Fetch<CountryInfoList>();
                        // When several countries share the code, First takes the earliest one in
                        // the list's order.
                        if (countryInfoList.Count > 0 && countryInfoList.Any(c => c.NumberCode == k))
                            LoadProperty(CountryIdProperty, countryInfoList.First(c => c.NumberCode == k).Id);
                    }
                    if (dr["PostIndex"] != DBNull.Value)
                        LoadProperty(PostIndexProperty, dr["PostIndex"].ToString());
                    if (dr["RegionId"] != DBNull.Value)
                        LoadProperty(RegionIdProperty, Convert.ToInt32(dr["RegionId"]));
                    if (dr["Area"] != DBNull.Value)
                        LoadProperty(AreaProperty, dr["Area"].ToString());
                    if (dr["City"] != DBNull.Value)
                        LoadProperty(CityProperty, dr["City"].ToString());
                    if (dr["Village"] != DBNull.Value)
                        LoadProperty(VillageProperty, dr["Village"].ToString());
                    if (dr["Street"] != DBNull.Value)
                        LoadProperty(StreetProperty, dr["Street"].ToString());
                    if (dr["House"] != DBNull.Value)
                        LoadProperty(HouseProperty, dr["House"].ToString());
                    if (dr["Building"] != DBNull.Value)
                        LoadProperty(BuildingProperty, dr["Building"].ToString());
                    if (dr["Flat"] != DBNull.Value)
                        LoadProperty(FlatProperty, dr["Flat"].ToString());
                    if (dr["NonStruct"] != DBNull.Value)
                        LoadProperty(NonStructProperty, dr["NonStruct"].ToString());

                }
                // Closes the reader after the last row. This happens only inside the non-null
                // branch.
                dr.Close();
            }
        }
        #endregion
    }
}
