/*
 * Reads one row of the AccStream table from an OLE DB source into a read-only CSLA object. The
 * static factory wraps its arguments in a B2WUniversalCriteria and passes it to the CSLA data
 * portal. The data portal creates an instance and calls DataPortal_Fetch with that criteria. The
 * fetch gets a connection from B2WConnection, selects the row whose Id equals the criteria's
 * IdB2W, and copies each non-null column into the registered property of the same name. IdB2N is
 * taken from the criteria or freshly generated. A property keeps its default value when its column
 * is NULL, and every property keeps its default when no connection or no matching row is found.
 */
using DrasaVex.Domain.B2WMasterImport.Criteria;
using System;
using System.Data.OleDb;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using Csla;

namespace DrasaVex.Domain.B2WMasterImport.B2WAccStream
{
    /// <summary>
    /// Marked serializable so the CSLA data portal can serialize the object between client and
    /// server; the connection field below opts out of serialization.
    /// </summary>
    [Serializable()]
    public class B2WAccStreamInfo : ReadOnlyBase<B2WAccStreamInfo>
    {
        /// <summary>
        /// Entry point for callers: builds a B2WUniversalCriteria from all five arguments and
        /// returns whatever DataPortal.Fetch produces. The fetch below reads only IdB2W, to select
        /// the row, and IdB2N, for the in-memory identity. Exceptions raised inside
        /// DataPortal_Fetch, such as a bad cast or a failed query, surface through this call.
        /// </summary>
        public static B2WAccStreamInfo GetB2WAccStreamInfo(int idB2W, Guid idB2N, string contoraCode, int contoraType, bool isMerge) => Csla.DataPortal.Fetch<B2WAccStreamInfo>(new DrasaVex.Domain.B2WMasterImport.Criteria.B2WUniversalCriteria(idB2W, idB2N, contoraCode, contoraType, isMerge));

        /// <summary>
        /// Holds the connection returned by B2WConnection.GetConnection during the fetch.
        /// NonSerialized keeps an OleDbConnection, which cannot be serialized, out of the object
        /// graph, so after a round trip through the data portal this field is null.
        /// </summary>
        [NonSerialized]
        private OleDbConnection _conn;

        /// <summary>
        /// Registered through RegisterProperty so CSLA's field manager stores the value. IdB2W has
        /// no setter, and only DataPortal_Fetch fills it, from the Id column. It is the same value
        /// that was passed in as the WHERE parameter.
        /// </summary>
        public static readonly PropertyInfo<int> IdB2WProperty = RegisterProperty<int>(c => c.IdB2W);
        public int IdB2W
        {
            get { return GetProperty(IdB2WProperty); }
        }

        /// <summary>
        /// Read-only Guid identity that comes from the criteria, not from the database. When the
        /// caller supplies a non-default Guid, it is kept, so repeated fetches with the same Guid
        /// give matching identities.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdB2NProperty = RegisterProperty<Guid>(c => c.IdB2N);
        public Guid IdB2N
        {
            get { return GetProperty(IdB2NProperty); }
        }

        /// <summary>
        /// From here on, most setters call LoadProperty rather than SetProperty. LoadProperty
        /// stores the value directly, without CSLA authorization checks, business rules or change
        /// notification. This keeps the object read-only in behaviour even though the setters are
        /// public.
        /// </summary>
        public static readonly PropertyInfo<int> PersonIdProperty = RegisterProperty<int>(c => c.PersonId);
        public int PersonId
        {
            get { return GetProperty(PersonIdProperty); }
            set
            {
                LoadProperty(PersonIdProperty, value);
            }
        }

        /// <summary>
        /// An int column copied as is. No lookup or range check is made against any class table, so
        /// any stored integer is accepted.
        /// </summary>
        public static readonly PropertyInfo<int> AccClassIdProperty = RegisterProperty<int>(c => c.AccClassId);
        public int AccClassId
        {
            get { return GetProperty(AccClassIdProperty); }
            set
            {
                LoadProperty(AccClassIdProperty, value);
            }
        }

        /// <summary>
        /// Text columns such as this one are copied with ToString, so a non-string column type
        /// would arrive in its text form.
        /// </summary>
        public static readonly PropertyInfo<string> DisplayNameProperty = RegisterProperty<string>(c => c.DisplayName);
        public string DisplayName
        {
            get { return GetProperty(DisplayNameProperty); }
            set
            {
                LoadProperty(DisplayNameProperty, value);
            }
        }

        public static readonly PropertyInfo<int> TaxOfficeIdProperty = RegisterProperty<int>(c => c.TaxOfficeId);
        public int TaxOfficeId
        {
            get { return GetProperty(TaxOfficeIdProperty); }
            set
            {
                LoadProperty(TaxOfficeIdProperty, value);
            }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return GetProperty(KppProperty); }
            set
            {
                LoadProperty(KppProperty, value);
            }
        }

        /// <summary>
        /// Filled from DocLettingTypeId through its text form (see the fetch), so the column must
        /// hold text that Convert.ToInt32 can parse as a whole number.
        /// </summary>
        public static readonly PropertyInfo<int> DocLettingTypeIdProperty = RegisterProperty<int>(c => c.DocLettingTypeId);
        public int DocLettingTypeId
        {
            get { return GetProperty(DocLettingTypeIdProperty); }
            set
            {
                LoadProperty(DocLettingTypeIdProperty, value);
            }
        }

        /// <summary>
        /// Copied straight from the DeliveryNumber column with Convert.ToInt32; a NULL column
        /// leaves the default.
        /// </summary>
        public static readonly PropertyInfo<int> DeliveryNumberProperty = RegisterProperty<int>(c => c.DeliveryNumber);
        public int DeliveryNumber
        {
            get { return GetProperty(DeliveryNumberProperty); }
            set
            {
                LoadProperty(DeliveryNumberProperty, value);
            }
        }

        /// <summary>
        /// FirstLeaderID and SecondLeaderID are independent ints; a NULL in either column leaves
        /// that property at its default while the other can still be set.
        /// </summary>
        public static readonly PropertyInfo<int> FirstLeaderIDProperty = RegisterProperty<int>(c => c.FirstLeaderID);
        public int FirstLeaderID
        {
           get { return GetProperty(FirstLeaderIDProperty); }
            set
            {
                LoadProperty(FirstLeaderIDProperty, value);
            }
        }

        public static readonly PropertyInfo<int> SecondLeaderIDProperty = RegisterProperty<int>(c => c.SecondLeaderID);
        public int SecondLeaderID
        {
            get { return GetProperty(SecondLeaderIDProperty); }
            set
            {
                LoadProperty(SecondLeaderIDProperty, value);
            }
        }

        /// <summary>
        /// The *_IsSigned values are stored as int, not bool, exactly as Convert.ToInt32 returns
        /// them. Callers should not assume the value is limited to 0 or 1.
        /// </summary>
        public static readonly PropertyInfo<int> FLS_IsSignedProperty = RegisterProperty<int>(c => c.FLS_IsSigned);
        public int FLS_IsSigned
        {
            get { return GetProperty(FLS_IsSignedProperty); }
            set
            {
                LoadProperty(FLS_IsSignedProperty, value);
            }
        }

        public static readonly PropertyInfo<int> SLS_IsSignedProperty = RegisterProperty<int>(c => c.SLS_IsSigned);
        public int SLS_IsSigned
        {
            get { return GetProperty(SLS_IsSignedProperty); }
            set
            {
                LoadProperty(SLS_IsSignedProperty, value);
            }
        }

        public static readonly PropertyInfo<int> ELS_IsSignedProperty = RegisterProperty<int>(c => c.ELS_IsSigned);
        public int ELS_IsSigned
        {
            get { return GetProperty(ELS_IsSignedProperty); }
            set
            {
                LoadProperty(ELS_IsSignedProperty, value);
            }
        }

        /// <summary>
        /// Loaded independently of ELS_IsSigned; each is null-checked separately, so either can be
        /// set while the other stays at its default.
        /// </summary>
        public static readonly PropertyInfo<int> ELS_SignerIDProperty = RegisterProperty<int>(c => c.ELS_SignerID);
        public int ELS_SignerID
        {
            get { return GetProperty(ELS_SignerIDProperty); }
            set
            {
                LoadProperty(ELS_SignerIDProperty, value);
            }
        }

        /// <summary>
        /// The OCMS_ and OCMA_ identifiers are plain ints with no reference check; each is filled
        /// only when its own column is non-null.
        /// </summary>
        public static readonly PropertyInfo<int> OCMS_Incoming_IDProperty = RegisterProperty<int>(c => c.OCMS_Incoming_ID);
        public int OCMS_Incoming_ID
        {
            get { return GetProperty(OCMS_Incoming_IDProperty); }
            set
            {
                LoadProperty(OCMS_Incoming_IDProperty, value);
            }
        }

        public static readonly PropertyInfo<int> OCMS_Outgoing_IDProperty = RegisterProperty<int>(c => c.OCMS_Outgoing_ID);
        public int OCMS_Outgoing_ID
        {
            get { return GetProperty(OCMS_Outgoing_IDProperty); }
            set
            {
                LoadProperty(OCMS_Outgoing_IDProperty, value);
            }
        }

        public static readonly PropertyInfo<int> OCMA_Taxpayer_IDProperty = RegisterProperty<int>(c => c.OCMA_Taxpayer_ID);
        public int OCMA_Taxpayer_ID
        {
            get { return GetProperty(OCMA_Taxpayer_IDProperty); }
            set
            {
                LoadProperty(OCMA_Taxpayer_IDProperty, value);
            }
        }

        public static readonly PropertyInfo<int> OCMA_Taxoffice_IDProperty = RegisterProperty<int>(c => c.OCMA_Taxoffice_ID);
        public int OCMA_Taxoffice_ID
        {
            get { return GetProperty(OCMA_Taxoffice_IDProperty); }
            set
            {
                LoadProperty(OCMA_Taxoffice_IDProperty, value);
            }
        }

        public static readonly PropertyInfo<int> OCMA_Comstat_IDProperty = RegisterProperty<int>(c => c.OCMA_Comstat_ID);
        public int OCMA_Comstat_ID
        {
            get { return GetProperty(OCMA_Comstat_IDProperty); }
            set
            {
                LoadProperty(OCMA_Comstat_IDProperty, value);
            }
        }

        /// <summary>
        /// OCATO and DipostTPCode are kept as strings, so any leading zeros in the stored text are
        /// preserved.
        /// </summary>
        public static readonly PropertyInfo<string> OCATOProperty = RegisterProperty<string>(c => c.OCATO);
        public string OCATO
        {
            get { return GetProperty(OCATOProperty); }
            set
            {
                LoadProperty(OCATOProperty, value);
            }
        }

        public static readonly PropertyInfo<string> DipostTPCodeProperty = RegisterProperty<string>(c => c.DipostTPCode);
        public string DipostTPCode
        {
            get { return GetProperty(DipostTPCodeProperty); }
            set
            {
                LoadProperty(DipostTPCodeProperty, value);
            }
        }

        /// <summary>
        /// ExecutorID and Exec_IsSigned are read separately; each keeps its default when its own
        /// column is NULL.
        /// </summary>
        public static readonly PropertyInfo<int> ExecutorIDProperty = RegisterProperty<int>(c => c.ExecutorID);
        public int ExecutorID
        {
            get { return GetProperty(ExecutorIDProperty); }
            set
            {
                LoadProperty(ExecutorIDProperty, value);
            }
        }

        public static readonly PropertyInfo<int> Exec_IsSignedProperty = RegisterProperty<int>(c => c.Exec_IsSigned);
        public int Exec_IsSigned
        {
            get { return GetProperty(Exec_IsSignedProperty); }
            set
            {
                LoadProperty(Exec_IsSignedProperty, value);
            }
        }

        /// <summary>
        /// UseCourier, UseProfiles and AutoDisplayName are held as int flags, with whatever integer
        /// the column contains.
        /// </summary>
        public static readonly PropertyInfo<int> UseCourierProperty = RegisterProperty<int>(c => c.UseCourier);
        public int UseCourier
        {
            get { return GetProperty(UseCourierProperty); }
            set
            {
                LoadProperty(UseCourierProperty, value);
            }
        }

        /// <summary>
        /// Filled whenever its column is non-null, independent of the UseCourier value.
        /// </summary>
        public static readonly PropertyInfo<int> CourMailAccount_IDProperty = RegisterProperty<int>(c => c.CourMailAccount_ID);
        public int CourMailAccount_ID
        {
           get { return GetProperty(CourMailAccount_IDProperty); }
            set
            {
                LoadProperty(CourMailAccount_IDProperty, value);
            }
        }

        public static readonly PropertyInfo<int> UseProfilesProperty = RegisterProperty<int>(c => c.UseProfiles);
        public int UseProfiles
        {
           get { return GetProperty(UseProfilesProperty); }
            set
            {
                LoadProperty(UseProfilesProperty, value);
            }
        }

        /// <summary>
        /// LastYear and LastMonth are stored as separate ints with no range validation. A NULL
        /// column leaves 0 rather than a null marker, so callers cannot tell a missing value from a
        /// stored 0.
        /// </summary>
        public static readonly PropertyInfo<int> LastYearProperty = RegisterProperty<int>(c => c.LastYear);
        public int LastYear
        {
            get { return GetProperty(LastYearProperty); }
            set
            {
                LoadProperty(LastYearProperty, value);
            }
        }

        public static readonly PropertyInfo<int> LastMonthProperty = RegisterProperty<int>(c => c.LastMonth);
        public int LastMonth
        {
            get { return GetProperty(LastMonthProperty); }
            set
            {
                LoadProperty(LastMonthProperty, value);
            }
        }

        public static readonly PropertyInfo<int> AutoDisplayNameProperty = RegisterProperty<int>(c => c.AutoDisplayName);
        public int AutoDisplayName
        {
            get { return GetProperty(AutoDisplayNameProperty); }
            set
            {
                LoadProperty(AutoDisplayNameProperty, value);
            }
        }

        /// <summary>
        /// An int taken directly from the AccStreamType column.
        /// </summary>
        public static readonly PropertyInfo<int> AccStreamTypeProperty = RegisterProperty<int>(c => c.AccStreamType);
        public int AccStreamType
        {
            get { return GetProperty(AccStreamTypeProperty); }
            set
            {
                LoadProperty(AccStreamTypeProperty, value);
            }
        }

        /// <summary>
        /// The only property with a private setter, so outside code cannot overwrite it. The fetch
        /// writes it with LoadProperty on the property info, not through this setter.
        /// </summary>
        public static readonly PropertyInfo<int> TaxOffice2IDProperty = RegisterProperty<int>(c => c.TaxOffice2ID);
        public int TaxOffice2ID
        {
            get { return GetProperty(TaxOffice2IDProperty); }
            private set
            {
                LoadProperty(TaxOffice2IDProperty, value);
            }
        }

        /// <summary>
        /// TfomsNumber and TfomsNumberForSelf are loaded from separate columns and may differ.
        /// </summary>
        public static readonly PropertyInfo<string> TfomsNumberProperty = RegisterProperty<string>(c => c.TfomsNumber);
        public string TfomsNumber
        {
            get { return GetProperty(TfomsNumberProperty); }
            set
            {
                LoadProperty(TfomsNumberProperty, value);
            }
        }

        public static readonly PropertyInfo<string> FssSubCodeProperty = RegisterProperty<string>(c => c.FssSubCode);
        public string FssSubCode
        {
            get { return GetProperty(FssSubCodeProperty); }
            set
            {
                LoadProperty(FssSubCodeProperty, value);
            }
        }

        public static readonly PropertyInfo<string> TfomsNumberForSelfProperty = RegisterProperty<string>(c => c.TfomsNumberForSelf);
        public string TfomsNumberForSelf
        {
            get { return GetProperty(TfomsNumberForSelfProperty); }
            set
            {
                LoadProperty(TfomsNumberForSelfProperty, value);
            }
        }

        /// <summary>
        /// The OCTMO and Ofr* string values are copied as text with no format validation.
        /// </summary>
        public static readonly PropertyInfo<string> OCTMOProperty = RegisterProperty<string>(c => c.OCTMO);
        public string OCTMO
        {
            get { return GetProperty(OCTMOProperty); }
            set
            {
                LoadProperty(OCTMOProperty, value);
            }
        }

        public static readonly PropertyInfo<string> OfrAbonentCodeProperty = RegisterProperty<string>(c => c.OfrAbonentCode);
        public string OfrAbonentCode
        {
            get { return GetProperty(OfrAbonentCodeProperty); }
            set
            {
                LoadProperty(OfrAbonentCodeProperty, value);
            }
        }

        public static readonly PropertyInfo<string> OfrDeclarantTypeProperty = RegisterProperty<string>(c => c.OfrDeclarantType);
        public string OfrDeclarantType
        {
            get { return GetProperty(OfrDeclarantTypeProperty); }
            set
            {
                LoadProperty(OfrDeclarantTypeProperty, value);
            }
        }

        /// <summary>
        /// Like the other strings, SwiftCode is copied with ToString and left at its default when
        /// the column is NULL.
        /// </summary>
        public static readonly PropertyInfo<string> SwiftCodeProperty = RegisterProperty<string>(c => c.SwiftCode);
        public string SwiftCode
        {
            get { return GetProperty(SwiftCodeProperty); }
            set
            {
                LoadProperty(SwiftCodeProperty, value);
            }
        }

        public static readonly PropertyInfo<string> OfrNationalBICProperty = RegisterProperty<string>(c => c.OfrNationalBIC);
        public string OfrNationalBIC
        {
            get { return GetProperty(OfrNationalBICProperty); }
            set
            {
                LoadProperty(OfrNationalBICProperty, value);
            }
        }

        public static readonly PropertyInfo<string> OfrForeignTaxCodeProperty = RegisterProperty<string>(c => c.OfrForeignTaxCode);
        public string OfrForeignTaxCode
        {
            get { return GetProperty(OfrForeignTaxCodeProperty); }
            set
            {
                LoadProperty(OfrForeignTaxCodeProperty, value);
            }
        }

        public static readonly PropertyInfo<string> OfrGiinProperty = RegisterProperty<string>(c => c.OfrGiin);
        public string OfrGiin
        {
            get { return GetProperty(OfrGiinProperty); }
            set
            {
                LoadProperty(OfrGiinProperty, value);
            }
        }

        /// <summary>
        /// Archival is read from the column's text form, like DocLettingTypeId (see the fetch).
        /// </summary>
        public static readonly PropertyInfo<int> ArchivalProperty = RegisterProperty<int>(c => c.Archival);
        public int Archival
        {
            get { return GetProperty(ArchivalProperty); }
            set
            {
                LoadProperty(ArchivalProperty, value);
            }
        }

        /// <summary>
        /// The data portal needs this parameterless constructor to create the instance it passes to
        /// DataPortal_Fetch.
        /// </summary>
        public B2WAccStreamInfo() { }

        /// <summary>
        /// RunLocal makes the data portal run this fetch in the calling process instead of routing
        /// it to a remote application server. The OLE DB source must therefore be reachable from
        /// where the factory is called. The data portal chooses this overload because the criteria
        /// parameter is of type B2WUniversalCriteria.
        /// </summary>
        [RunLocal]
        protected void DataPortal_Fetch(B2WUniversalCriteria criteria)
        {
            // The connection comes from the shared B2WConnection helper. ExecuteReader later needs
            // it to be open, or it throws InvalidOperationException.
            _conn = B2WConnection.B2WConnection.GetConnection();
            // With no connection the method returns at once: no query runs, and the caller
            // receives an object whose properties are all at their defaults.
            if (_conn == null)
                return;

            B2WAccStreamInfo accStreamInfo = new B2WAccStreamInfo();

            // The SELECT lists every column the loop reads by name; a column missing here would
            // make the reader's indexer throw IndexOutOfRangeException. The ? is the OLE DB
            // positional placeholder for the single parameter below.
            OleDbCommand command =
                new OleDbCommand("SELECT " +
                                 "AccStream.Id, " +
                                 "AccStream.PersonId, " +
                                 "AccStream.AccClassId, " +
                                 "AccStream.DisplayName, " +
                                 "AccStream.TaxOfficeId, " +
                                 "AccStream.Kpp, " +
                                 "AccStream.DocLettingTypeId, " +
                                 "AccStream.DeliveryNumber, " +
                                 "AccStream.FirstLeaderID, " +
                                 "AccStream.SecondLeaderID, " +
                                 "AccStream.FLS_IsSigned, " +
                                 "AccStream.SLS_IsSigned, " +
                                 "AccStream.ELS_IsSigned, " +
                                 "AccStream.ELS_SignerID, " +
                                 "AccStream.OCMS_Incoming_ID, " +
                                 "AccStream.OCMS_Outgoing_ID, " +
                                 "AccStream.OCMA_Taxpayer_ID, " +
                                 "AccStream.OCMA_Taxoffice_ID, " +
                                 "AccStream.OCMA_Comstat_ID, " +
                                 "AccStream.OCATO, " +
                                 "AccStream.DipostTPCode, " +
                                 "AccStream.ExecutorID, " +
                                 "AccStream.Exec_IsSigned, " +
                                 "AccStream.UseCourier, " +
                                 "AccStream.CourMailAccount_ID, " +
                                 "AccStream.UseProfiles, " +
                                 "AccStream.LastYear, " +
                                 "AccStream.LastMonth, " +
                                 "AccStream.AutoDisplayName, " +
                                 "AccStream.AccStreamType, " +
                                 "AccStream.TaxOffice2ID, " +
                                 "AccStream.TfomsNumber, " +
                                 "AccStream.FssSubCode, " +
                                 "AccStream.TfomsNumberForSelf, " +
                                 "AccStream.OCTMO, " +
                                 "AccStream.OfrAbonentCode, " +
                                 "AccStream.OfrDeclarantType, " +
                                 "AccStream.SwiftCode, " +
                                 "AccStream.OfrNationalBIC, " +
                                 "AccStream.OfrForeignTaxCode, " +
                                 "AccStream.OfrGiin, " +
                                 "AccStream.Archival " +
                                 "FROM AccStream WHERE Id = ?",
                                _conn);
            // The OLE DB provider binds parameters by position, not by name, so this first
            // parameter fills the only ? whatever it is called. It carries the integer IdB2W from
            // the criteria.
            command.Parameters.AddWithValue("@Id", criteria.IdB2W);

            OleDbDataReader reader = command.ExecuteReader();

            if (reader != null)
            {
                // If no row matches, the loop body never runs and every property, including IdB2W
                // and IdB2N, keeps its default. If several rows match, each pass overwrites the
                // properties: the last row wins for its non-null columns, but a NULL in a later
                // row leaves the earlier row's value in place.
                while (reader.Read())
                {
                    // default(Guid) in the criteria is replaced by Guid.NewGuid(); any other Guid
                    // is kept as is. Because this runs inside the loop, a default criteria Guid
                    // with two matching rows yields two different Guids, and only the second one
                    // is kept.
                    LoadProperty(IdB2NProperty, criteria.IdB2N != default(Guid) ? criteria.IdB2N : Guid.NewGuid());
                    // Id needs no DBNull check, because a row whose Id is NULL cannot satisfy Id =
                    // ?.
                    LoadProperty(IdB2WProperty, Convert.ToInt32(reader["Id"]));
                    // Every other column is tested against DBNull.Value first, because
                    // Convert.ToInt32(DBNull.Value) throws InvalidCastException. Skipping the load
                    // leaves the property at its default, for example 0 for an int.
                    if (reader["PersonId"] != DBNull.Value)
                        LoadProperty(PersonIdProperty, Convert.ToInt32(reader["PersonId"]));
                    if (reader["AccClassId"] != DBNull.Value)
                        LoadProperty(AccClassIdProperty, Convert.ToInt32(reader["AccClassId"]));
                    // Strings are copied with ToString, so a column holding, for example, a number
                    // 123 becomes the text "123".
                    if (reader["DisplayName"] != DBNull.Value)
                        LoadProperty(DisplayNameProperty, reader["DisplayName"].ToString());
                    if (reader["TaxOfficeId"] != DBNull.Value)
                        LoadProperty(TaxOfficeIdProperty, Convert.ToInt32(reader["TaxOfficeId"]));
                    if (reader["Kpp"] != DBNull.Value)
                        LoadProperty(KppProperty, reader["Kpp"].ToString());
                    // Converts through the text form. A value like 5 becomes "5" and then 5, while
                    // text such as "5.0" or "abc" throws FormatException and aborts the whole
                    // fetch.
                    if (reader["DocLettingTypeId"] != DBNull.Value)
                        LoadProperty(DocLettingTypeIdProperty, Convert.ToInt32(reader["DocLettingTypeId"].ToString()));
                    if (reader["DeliveryNumber"] != DBNull.Value)
                        LoadProperty(DeliveryNumberProperty, Convert.ToInt32(reader["DeliveryNumber"]));
                    if (reader["FirstLeaderID"] != DBNull.Value)
                        LoadProperty(FirstLeaderIDProperty, Convert.ToInt32(reader["FirstLeaderID"]));
                    if (reader["SecondLeaderID"] != DBNull.Value)
                        LoadProperty(SecondLeaderIDProperty, Convert.ToInt32(reader["SecondLeaderID"]));
                    // A non-integral numeric column is rounded by Convert.ToInt32 rather than
                    // truncated, for example 1.5 becomes 2. A value outside the int range throws
                    // OverflowException.
                    if (reader["FLS_IsSigned"] != DBNull.Value)
                        LoadProperty(FLS_IsSignedProperty, Convert.ToInt32(reader["FLS_IsSigned"]));
                    if (reader["SLS_IsSigned"] != DBNull.Value)
                        LoadProperty(SLS_IsSignedProperty, Convert.ToInt32(reader["SLS_IsSigned"]));
                    if (reader["ELS_IsSigned"] != DBNull.Value)
                        LoadProperty(ELS_IsSignedProperty, Convert.ToInt32(reader["ELS_IsSigned"]));
                    if (reader["ELS_SignerID"] != DBNull.Value)
                        LoadProperty(ELS_SignerIDProperty, Convert.ToInt32(reader["ELS_SignerID"]));
                    if (reader["OCMS_Incoming_ID"] != DBNull.Value)
                        LoadProperty(OCMS_Incoming_IDProperty, Convert.ToInt32(reader["OCMS_Incoming_ID"]));
                    if (reader["OCMS_Outgoing_ID"] != DBNull.Value)
                        LoadProperty(OCMS_Outgoing_IDProperty, Convert.ToInt32(reader["OCMS_Outgoing_ID"]));
                    if (reader["OCMA_Taxpayer_ID"] != DBNull.Value)
                        LoadProperty(OCMA_Taxpayer_IDProperty, Convert.ToInt32(reader["OCMA_Taxpayer_ID"]));
                    if (reader["OCMA_Taxoffice_ID"] != DBNull.Value)
                        LoadProperty(OCMA_Taxoffice_IDProperty, Convert.ToInt32(reader["OCMA_Taxoffice_ID"]));
                    if (reader["OCMA_Comstat_ID"] != DBNull.Value)
                        LoadProperty(OCMA_Comstat_IDProperty, Convert.ToInt32(reader["OCMA_Comstat_ID"]));
                    if (reader["OCATO"] != DBNull.Value)
                        LoadProperty(OCATOProperty, reader["OCATO"].ToString());
                    if (reader["DipostTPCode"] != DBNull.Value)
                        LoadProperty(DipostTPCodeProperty, reader["DipostTPCode"].ToString());
                    if (reader["ExecutorID"] != DBNull.Value)
                        LoadProperty(ExecutorIDProperty, Convert.ToInt32(reader["ExecutorID"]));
                    if (reader["Exec_IsSigned"] != DBNull.Value)
                        LoadProperty(Exec_IsSignedProperty, Convert.ToInt32(reader["Exec_IsSigned"]));
                    if (reader["UseCourier"] != DBNull.Value)
                        LoadProperty(UseCourierProperty, Convert.ToInt32(reader["UseCourier"]));
                    if (reader["CourMailAccount_ID"] != DBNull.Value)
                        LoadProperty(CourMailAccount_IDProperty, Convert.ToInt32(reader["CourMailAccount_ID"]));
                    if (reader["UseProfiles"] != DBNull.Value)
                        LoadProperty(UseProfilesProperty, Convert.ToInt32(reader["UseProfiles"]));
                    // LastYear and LastMonth are filled independently, so a row can set one and
                    // leave the other at 0.
                    if (reader["LastYear"] != DBNull.Value)
                        LoadProperty(LastYearProperty, Convert.ToInt32(reader["LastYear"]));
                    if (reader["LastMonth"] != DBNull.Value)
                        LoadProperty(LastMonthProperty, Convert.ToInt32(reader["LastMonth"]));
                    if (reader["AutoDisplayName"] != DBNull.Value)
                        LoadProperty(AutoDisplayNameProperty, Convert.ToInt32(reader["AutoDisplayName"]));
                    if (reader["AccStreamType"] != DBNull.Value)
                        LoadProperty(AccStreamTypeProperty, Convert.ToInt32(reader["AccStreamType"]));
                    // Written here through LoadProperty, which works even though the property's
                    // own setter is private.
                    if (reader["TaxOffice2ID"] != DBNull.Value)
                        LoadProperty(TaxOffice2IDProperty, Convert.ToInt32(reader["TaxOffice2ID"]));
                    if (reader["TfomsNumber"] != DBNull.Value)
                        LoadProperty(TfomsNumberProperty, reader["TfomsNumber"].ToString());
                    if (reader["FssSubCode"] != DBNull.Value)
                        LoadProperty(FssSubCodeProperty, reader["FssSubCode"].ToString());
                    if (reader["TfomsNumberForSelf"] != DBNull.Value)
                        LoadProperty(TfomsNumberForSelfProperty, reader["TfomsNumberForSelf"].ToString());
                    if (reader["OCTMO"] != DBNull.Value)
                        LoadProperty(OCTMOProperty, reader["OCTMO"].ToString());
                    if (reader["OfrAbonentCode"] != DBNull.Value)
                        LoadProperty(OfrAbonentCodeProperty, reader["OfrAbonentCode"].ToString());
                    if (reader["OfrDeclarantType"] != DBNull.Value)
                        LoadProperty(OfrDeclarantTypeProperty, reader["OfrDeclarantType"].ToString());
                    if (reader["SwiftCode"] != DBNull.Value)
                        LoadProperty(SwiftCodeProperty, reader["SwiftCode"].ToString());
                    if (reader["OfrNationalBIC"] != DBNull.Value)
                        LoadProperty(OfrNationalBICProperty, reader["OfrNationalBIC"].ToString());
                    if (reader["OfrForeignTaxCode"] != DBNull.Value)
                        LoadProperty(OfrForeignTaxCodeProperty, reader["OfrForeignTaxCode"].ToString());
                    if (reader["OfrGiin"] != DBNull.Value)
                        LoadProperty(OfrGiinProperty, reader["OfrGiin"].ToString());
                    // Like DocLettingTypeId, Archival is parsed from its text form and throws
                    // FormatException on text that is not an integer.
                    if (reader["Archival"] != DBNull.Value)
                        LoadProperty(ArchivalProperty, Convert.ToInt32(reader["Archival"].ToString()));
                }

                // Closes the reader after the last row has been read, which frees the connection
                // for other commands.
                reader.Close();
            }
        }
    }
}
