using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Common.Records.Core
{
    /// <summary>
    /// Provides base for records that share own data with their fields.
    /// </summary>
    /// <typeparam name="TDerived">Type of inheritor.</typeparam>
    /// <typeparam name="IdType">Type of ID (normally int or Guid).</typeparam>
    public class RecordBase<TDerived, IdType> : IRecordBase, IDisposable
        where TDerived: RecordBase<TDerived, IdType>, new()
    {
        // Data handling.

        /// <summary>
        /// Count of simple properties of all descendants.
        /// </summary>
        private static int fPropertiesCount = 0;

        /// <summary>
        /// Gives information about simple properties of all descendants.
        /// </summary>
        private static IPropertyInfo[] fPropertiesInfos = new IPropertyInfo[0];

        /// <summary>
        /// Count of sub-records of current class.
        /// </summary>
        private static int fSubRecordsCount = 0;

        /// <summary>
        /// Gives information about sub-records of current class.
        /// </summary>
        private static IPropertyInfo[] fSubRecordsInfos = new IPropertyInfo[0];

        // Instance data.

        /// <summary>
        /// ID of current record.
        /// </summary>
        protected IdType fID;

        /// <summary>
        /// Data of current record.
        /// </summary>
        protected Data fData;

        /// <summary>
        /// Sub records, if any (list is not stored if not needed).
        /// </summary>
        protected IRecordBase[] fSubRecords;
        // Setting up.

        protected RecordBase()
        {
            // The sub-record slot array is sized from the static count, so all sub-record fields
            // must be registered by static initializers before the first instance is created;
            // otherwise the array stays null.
            if (fSubRecordsCount > 0)
            {
                fSubRecords = new IRecordBase[fSubRecordsCount];
            }
        }
        // Static property information.

        /// <summary>
        /// ID of current record.
        /// </summary>
        public IdType ID
        {
            get { return fID; }
        }

        /// <summary>
        /// Got default value by type.
        /// </summary>
        /// <typeparam name="T">Type.</typeparam>
        /// <returns>Default value of type.</returns>
        internal static T GetDefaultValue<T>()
        {
            // For string the default is an empty string rather than null, so string properties
            // read as "" when unset; every other type gets default(T).
            T result = default(T);
            if (typeof(T).Equals(typeof(string)))
                result = (T) (object) String.Empty;
            return result;
        }

        /// <summary>
        /// Defines property with non-zero default value in subclass objects.
        /// </summary>
        /// <typeparam name="T">Type of property.</typeparam>
        /// <returns>Property information object.</returns>
        protected static PropertyInfo<T> SimpleProperty<T>()
        {
            return SimpleProperty<T>(GetDefaultValue<T>());
        }

        /// <summary>
        /// Defines property with non-zero default value.
        /// </summary>
        /// <typeparam name="T">Type of property.</typeparam>
        /// <param name="aDefaultValue">Default value of property.</param>
        /// <returns>Property information object.</returns>
        protected static PropertyInfo<T> SimpleProperty<T>(T aDefaultValue)
        {
            // The value index is the current property count, so indexes follow the order of the
            // static field initializers, for example 0, 1, 2 for the first three properties
            // declared.
            var info = new PropertyInfo<T>(fPropertiesCount, aDefaultValue);
            RegisterProperty(info);
            return info;
        }

        /// <summary>
        /// Defines sub-record component.
        /// </summary>
        /// <typeparam name="TSubRecord">Type of sub-record. Sub-record provides one read-only property.</typeparam>
        /// <typeparam name="SubIdType">Id type of sub-record.</typeparam>
        /// <returns>Property information object.</returns>
        protected static SubRecordInfo<TSubRecord, SubIdType> SubRecord<TSubRecord, SubIdType>()
            where TSubRecord : RecordBase<TSubRecord, SubIdType>, new()
        {
            // A sub-record takes a value slot, which holds its ID, and a separate sub-record slot,
            // so its two indexes differ once simple properties have come before it.
            var info = new SubRecordInfo<TSubRecord, SubIdType>(fPropertiesCount, fSubRecordsCount);
            RegisterProperty(info);
            RegisterSubRecord(info);
            return info;
        }

        /// <summary>
        /// Registers simple property information.
        /// </summary>
        /// <param name="aProp">Property information.</param>
        private static void RegisterProperty(IPropertyInfo aProp)
        {
            // Each registration grows the array by one element, which costs a copy every time;
            // this is paid once per property during static initialization.
            fPropertiesCount++;
            Array.Resize(ref fPropertiesInfos, fPropertiesCount);
            fPropertiesInfos[fPropertiesCount-1] = aProp;
        }

        /// <summary>
        /// Registers sub-record property information.
        /// </summary>
        /// <param name="aProp">Sub-record property information.</param>
        private static void RegisterSubRecord(IPropertyInfo aProp)
        {
            fSubRecordsCount++;
            Array.Resize(ref fSubRecordsInfos, fSubRecordsCount);
            fSubRecordsInfos[fSubRecordsCount-1] = aProp;
        }

        // Instance.

        /// <summary>
        /// Returns true if aID is Guid.Empty or 0.
        /// </summary>
        /// <param name="aID">ID to check.</param>
        /// <returns>True if aID is Guid.Empty or 0.</returns>
        protected static bool IsEmptyID(IdType aID)
        {
            // A default ID counts as "no record": Guid.Empty for Guid IDs and 0 for int IDs, so a
            // record with ID 0 can never be loaded.
            var zero = default(IdType);
            return aID.Equals(zero);
        }

        /// <summary>
        /// Resets current record.
        /// </summary>
        public void ClearID()
        {
            // The field is cleared before Release is called, so if Release frees the shared data,
            // this record no longer points at it.
            if (fData != null)
            {
                var data = fData;
                fData = null;
                data.Release();
            }
            fID = default(IdType);
        }

        /// <summary>
        /// Releases all resources of current record.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all resources of current record.
        /// </summary>
        /// <param name="aDisposing">True if called from Dispose.</param>
        protected virtual void Dispose(bool aDisposing)
        {
            // Only managed cleanup is done here. A call coming from a finalizer (aDisposing false)
            // does nothing.
            if (aDisposing && (fData != null))
            {
                Close();
            }
        }

        /// <summary>
        /// Loads record with given ID. Used for fast loads of data without object allocations.
        /// </summary>
        /// <param name="aID">ID of record to load.</param>
        /// <returns>Created and loaded  TDerived.</returns>
        public static TDerived LoadRecord(IdType aID)
        {
            // No fetch happens here. SetID only attaches deferred-load data, and the provider is
            // called on the first property read.
            var result = new TDerived();
            result.SetID(aID);
            return result;
        }

        /// <summary>
        /// Sets ID of current record.
        /// </summary>
        /// <param name="aID">ID of record to set.</param>
        protected void SetID(IdType aID)
        {
            // Any data already held is released first, so the shared reference count stays
            // balanced when a record is reused for a different ID.
            if (fData != null) ClearID();
            // An empty ID leaves the record unloaded, with fData null, so every property returns
            // its default value.
            if (!IsEmptyID(aID))
            {
                var data = DataRepository.GetDataWithID(aID);
                if (data != null)
                {
                    fID = aID;
                    // AddRef changes the count only for data in the shared cache. For unshared
                    // data the count stays at -1 and is ignored.
                    data.AddRef();
                    fData = data;
                }
            }
        }

        /// <summary>
        /// Closes (disposes) current record without destroying object.
        /// </summary>
        public void Close()
        {
            // Sub-records are closed before the record's own data is released, so the data they
            // share is freed too.
            if (fSubRecordsCount > 0)
            {
                foreach (var subRec in fSubRecords)
                {
                    if (subRec != null) subRec.Close();
                }
            }
            ClearID();
        }

        /// <summary>
        /// Determines whether data from Fetch is immutable and therefore can be shared.
        /// </summary>
        public static bool IsDataImmutable
        {
            get { return DataRepository.IsDataImmutable; }
            // These statics are per closed generic type, so each record class turns on sharing for
            // itself only, and must do it before the first load.
            protected set { DataRepository.IsDataImmutable = value; }
        }

        /// <summary>
        /// Determines how long immutable data is kept in memory.
        /// </summary>
        public static bool KeepInMemoryAfterUsage
        {
            get { return DataRepository.KeepInMemoryAfterUsage; }
            protected set { DataRepository.KeepInMemoryAfterUsage = value; }
        }

        /// <summary>
        /// Gets or sets provider of fetching.
        /// </summary>
        public static IDataProvider Provider
        {
            get { return DataRepository.Provider; }
            protected set { DataRepository.Provider = value; }
        }

        /// <summary>
        /// Provides data loading interface.
        /// </summary>
        public interface IDataProvider
        {
            /// <summary>
            /// Fetches data by ID into aData.
            /// </summary>
            /// <param name="aID">ID of record.</param>
            /// <param name="aData">Data object to load into.</param>
            void Fetch(IdType aID, Data aData);
        }

        /// <summary>
        /// Provides methods to load data.
        /// </summary>
        protected internal static class DataRepository
        {
            /// <summary>
            /// Maximum count of instances in cache.
            /// </summary>
            internal static readonly int cMaxCacheCount = 500;

            /// <summary>
            /// Fetch provider.
            /// </summary>
            internal static IDataProvider Provider;

            /// <summary>
            /// Cache of all instances of current data repository.
            /// </summary>
            private static readonly Dictionary<IdType, Data> fCache = new Dictionary<IdType, Data>();

            /// <summary>
            /// Determines whether data from Fetch is immutable and therefore can be shared.
            /// </summary>
            internal static bool IsDataImmutable = false;

            /// <summary>
            /// Determines how long immutable data is kept in memory.
            /// </summary>
            internal static bool KeepInMemoryAfterUsage = false;

            /// <summary>
            /// Gets value which determines whether to share copies of data.
            /// </summary>
            internal static bool ShareCopies
            {
                // Copies are shared only when the data is immutable; mutable records always get a
                // private Data object.
                get { return IsDataImmutable; }
            }

            /// <summary>
            /// Fetches data into aData.
            /// </summary>
            /// <param name="aID">ID of record to fetch.</param>
            /// <param name="aData">Data object to load into.</param>
            internal static void Fetch(IdType aID, Data aData)
            {
                if (Provider != null)
                {
                    Provider.Fetch(aID, aData);
                }
                else
                {
                    throw new InvalidOperationException("Data provider is not set.");
                }
            }

            /// <summary>
            /// Gets data for data record by ID, loading or sharing as needed.
            /// </summary>
            /// <param name="aID">ID of record to get.</param>
            /// <returns>Data object for record.</returns>
            internal static Data GetDataWithID(IdType aID)
            {
                Data result = null;
                // On a cache miss TryGetValue sets the out value to null; the explicit reset keeps
                // result null when sharing is off.
                if (ShareCopies && !fCache.TryGetValue(aID, out result))
                {
                    result = null;
                }
                if (result == null)
                {
                    result = new Data(fPropertiesCount);
                    result.DeferLoadByID(aID);
                    if (ShareCopies)
                    {
                        // The overflow check runs before the add, so the cache holds at most
                        // cMaxCacheCount entries (500).
                        CheckForCacheOverflow();
                        // Cached data starts with zero references; the caller's AddRef in SetID
                        // raises it to 1.
                        result.StartShareCount();
                        fCache.Add(aID, result);
                    }
                }
                return result;
            }

            /// <summary>
            /// Releases shared instance if needed.
            /// </summary>
            /// <param name="aData">Data object to release.</param>
            internal static void FreeData(Data aData)
            {
                // With KeepInMemoryAfterUsage set, entries stay cached after their last release
                // until an overflow clears the cache.
                if (ShareCopies && !KeepInMemoryAfterUsage)
                {
                    fCache.Remove(aData.ID);
                    aData.StopShareCount();
                }
            }

            /// <summary>
            /// Detaches all data from cache if overflows.
            /// </summary>
            private static void CheckForCacheOverflow()
            {
                if (fCache.Count >= cMaxCacheCount)
                {
                    // Detached entries remain valid for records still holding them, but their
                    // reference counting stops, so releasing them no longer touches the cache.
                    foreach (var data in fCache.Values)
                    {
                        data.StopShareCount();
                    }
                    fCache.Clear();
                }
            }
        }

        /// <summary>
        /// Defines data type.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Gets state of current data.
            /// </summary>
            internal RecordDataState State
            {
                get { return fState; }
            }

            /// <summary>
            /// State of current data.
            /// </summary>
            private RecordDataState fState;

            /// <summary>
            /// Values of record fields.
            /// </summary>
            private object[] fValues;

            /// <summary>
            /// ID of current data.
            /// </summary>
            internal IdType ID;

            /// <summary>
            /// Count of references to current data.
            /// </summary>
            private int fRefCount = -1;

            /// <summary>
            /// Instantiates data with predefined count of fields.
            /// </summary>
            /// <param name="aValuesCount">Count of fields.</param>
            internal Data(int aValuesCount)
            {
                fValues = new object[aValuesCount];
            }

            /// <summary>
            /// Adds reference.
            /// </summary>
            internal void AddRef()
            {
                if (fRefCount >= 0)
                {
                    fRefCount++;
                }
            }

            /// <summary>
            /// Removes reference.
            /// </summary>
            internal void Release()
            {
                // Release does nothing for uncounted data or when the count is already 0, so extra
                // releases cannot drive the count negative.
                if (fRefCount > 0)
                {
                    fRefCount--;
                    if (fRefCount == 0)
                    {
                        DataRepository.FreeData(this);
                    }
                }
            }

            /// <summary>
            /// Starts count of sharing records.
            /// </summary>
            internal void StartShareCount()
            {
                fRefCount = 0;
            }

            /// <summary>
            /// Stops counting.
            /// </summary>
            internal void StopShareCount()
            {
                fRefCount = -1;
            }

            /// <summary>
            /// Reads value of field by index or default value if field is empty.
            /// </summary>
            /// <typeparam name="T">Type of field.</typeparam>
            /// <param name="aValueIndex">Index of field value.</param>
            /// <param name="aDefaultValue">Default value to return if field is empty.</param>
            /// <returns>Value of field.</returns>
            internal T Read<T>(int aValueIndex, T aDefaultValue)
            {
                if (fValues[aValueIndex] != null)
                    return (T) fValues[aValueIndex];
                return aDefaultValue;
            }

            /// <summary>
            /// Reads value of field by index or zero (or empty string) value if field is empty.
            /// </summary>
            /// <typeparam name="T">Type of field.</typeparam>
            /// <param name="aValueIndex">Index of field value.</param>
            /// <returns>Value of field.</returns>
            internal T Read<T>(int aValueIndex)
            {
                if (fValues[aValueIndex] != null)
                    return (T) fValues[aValueIndex];
                return GetDefaultValue<T>();
            }

            /// <summary>
            /// Writes value of field by index.
            /// </summary>
            /// <typeparam name="T">Type of field.</typeparam>
            /// <param name="aValueIndex">Index of field value.</param>
            /// <param name="aValue">New value of field.</param>
            internal void Write<T>(int aValueIndex, T aValue)
            {
                fValues[aValueIndex] = aValue;
            }

            /// <summary>
            /// Loads data by ID instantly.
            /// </summary>
            /// <param name="aID">ID to load.</param>
            internal void LoadByID(IdType aID)
            {
                // The state is reset before fetching, so if Fetch throws, the data is left as None
                // with a default ID rather than looking Loaded.
                if (fState != RecordDataState.None)
                {
                    fState = RecordDataState.None;
                    ID = default(IdType);
                }
                DataRepository.Fetch(aID, this);
                ID = aID;
                fState = RecordDataState.Loaded;
            }

            /// <summary>
            /// Defers load of data until data is requested.
            /// </summary>
            /// <param name="aID">ID of record to load.</param>
            internal void DeferLoadByID(IdType aID)
            {
                // Only the ID is recorded here; the provider is not called until EnsureLoaded
                // runs.
                fState = RecordDataState.None;
                ID = aID;
                fState = RecordDataState.DeferredLoad;
            }

            /// <summary>
            /// Ensures that data is loaded.
            /// </summary>
            public void EnsureLoaded()
            {
                // If Fetch throws, the state stays DeferredLoad, and the next access tries again.
                if (fState == RecordDataState.DeferredLoad)
                {
                    DataRepository.Fetch(ID, this);
                    fState = RecordDataState.Loaded;
                }
            }

            /// <summary>
            /// Invalidates data to be reloaded on next access.
            /// </summary>
            public void Invalidate()
            {
                if (fState == RecordDataState.Loaded)
                {
                    fState = RecordDataState.DeferredLoad;
                }
            }

            /// <summary>
            /// Sets value of given simple property.
            /// </summary>
            /// <typeparam name="T">Type of field.</typeparam>
            /// <param name="aProperty">Property of field.</param>
            /// <param name="aValue">New value of field.</param>
            public void Set<T>(PropertyInfo<T> aProperty, T aValue)
            {
                fValues[aProperty.ValueIndex] = aValue;
            }

            /// <summary>
            /// Litterally sets ID of sub-record property.
            /// </summary>
            /// <typeparam name="TSubRecord">Type of sub-record.</typeparam>
            /// <typeparam name="SubIdType">ID type of sub-record.</typeparam>
            /// <param name="aProperty">Property of sub-record.</param>
            /// <param name="aID">ID of sub-record.</param>
            public void Set<TSubRecord, SubIdType>(SubRecordInfo<TSubRecord, SubIdType> aProperty, SubIdType aID)
                where TSubRecord: RecordBase<TSubRecord, SubIdType>, new()
            {
                // Only the sub-record's ID is stored in the value slot. The sub-record object is
                // kept in the separate sub-record array.
                fValues[aProperty.ValueIndex] = aID;
            }
        }

        // Metadata initialization.

        /// <summary>
        /// Used for pointers to properties.
        /// </summary>
        protected interface IPropertyInfo
        {
            PropertyType Type { get; }

            int ValueIndex { get; }

            int SubRecordIndex { get; }
        }

        /// <summary>
        /// Used for simple and complex properties.
        /// </summary>
        /// <typeparam name="T">Type of property.</typeparam>
        public class PropertyInfo<T>: IPropertyInfo
        {
            /// <summary>
            /// Index of property field.
            /// </summary>
            private readonly int fValueIndex;

            /// <summary>
            /// Default value for property that not set (empty).
            /// </summary>
            private readonly T fDefaultValue;

            /// <summary>
            /// Sets up information record for property.
            /// </summary>
            /// <param name="aValueIndex">Index of property value.</param>
            /// <param name="aDefaultValue">Default value for empty property.</param>
            internal PropertyInfo(int aValueIndex, T aDefaultValue)
            {
                fValueIndex = aValueIndex;
                fDefaultValue = aDefaultValue;
            }

            /// <summary>
            /// Gets value index of property.
            /// </summary>
            internal int ValueIndex
            {
                get { return fValueIndex; }
            }

            /// <summary>
            /// Gets value of current property on requested object.
            /// </summary>
            /// <param name="aThis">Object to get property value for.</param>
            /// <returns>Value of property.</returns>
            internal T Get(RecordBase<TDerived, IdType> aThis)
            {
                var data = aThis.fData;
                if (data != null)
                {
                    // Loading happens lazily on the first property read, which may make a server
                    // call from inside a getter.
                    data.EnsureLoaded();
                    var state = data.State;
                    switch (state)
                    {
                        case RecordDataState.Loaded:
                            // Values are read only once the state is Loaded; any other state
                            // returns the property's default value.
                            return data.Read(fValueIndex, fDefaultValue);
                        default:
                            return fDefaultValue;
                    }
                }
                else
                {
                    return fDefaultValue;
                }
            }

            PropertyType IPropertyInfo.Type
            {
                get { return PropertyType.Simple; }
            }

            int IPropertyInfo.ValueIndex
            {
                get { return fValueIndex; }
            }

            int IPropertyInfo.SubRecordIndex
            {
                // Simple properties have no sub-record slot, so 0 here carries no meaning.
                get { return 0; }
            }
        }

        /// <summary>
        /// Used for sub-record properties.
        /// </summary>
        /// <typeparam name="TSubRecord">Type of sub-record.</typeparam>
        /// <typeparam name="SubIdType">ID type of sub-record.</typeparam>
        public class SubRecordInfo<TSubRecord, SubIdType>: IPropertyInfo
            where TSubRecord: RecordBase<TSubRecord, SubIdType>, IRecordBase, new()
        {
            /// <summary>
            /// Index of property field.
            /// </summary>
            private readonly int fValueIndex;

            /// <summary>
            /// The index of sub record.
            /// </summary>
            private readonly int fSubRecordIndex;

            /// <summary>
            /// Sets up information record for sub-record property.
            /// </summary>
            /// <param name="aValueIndex">Index of property value.</param>
            /// <param name="aSubRecordIndex">Index of sub-record property.</param>
            internal SubRecordInfo(int aValueIndex, int aSubRecordIndex)
            {
                fValueIndex = aValueIndex;
                fSubRecordIndex = aSubRecordIndex;
            }

            /// <summary>
            /// Gets value index of property.
            /// </summary>
            internal int ValueIndex
            {
                get { return fValueIndex; }
            }

            /// <summary>
            /// Gets the sub-record whose ID the owner's data holds, loading it on first use and again
            /// when the ID changes; an empty ID gives an empty record (its properties read their defaults, as callers such as
            /// Person.IsBranch rely on); null when the owner has no data.
            /// </summary>
            internal TSubRecord Get(RecordBase<TDerived, IdType> aThis)
            {
                var data = aThis.fData;
                if (data == null)
                    return null;
                data.EnsureLoaded();
                if (data.State != RecordDataState.Loaded)
                    return null;
                var id = data.Read<SubIdType>(fValueIndex);
                var sub = (TSubRecord) aThis.fSubRecords[fSubRecordIndex];
                if (sub == null || !EqualityComparer<SubIdType>.Default.Equals(sub.ID, id))
                {
                    if (sub != null) sub.Close();
                    sub = RecordBase<TSubRecord, SubIdType>.LoadRecord(id);
                    aThis.fSubRecords[fSubRecordIndex] = sub;
                }
                return sub;
            }

            PropertyType IPropertyInfo.Type
            {
                get { return PropertyType.SubRecord; }
            }

            int IPropertyInfo.ValueIndex
            {
                get { return fValueIndex; }
            }

            int IPropertyInfo.SubRecordIndex
            {
                get { return fSubRecordIndex; }
            }
        }
    }
}
