/*
 * Gives read-only, lazily loaded access to one address keyed by Guid. LoadRecord only attaches an
 * empty Data object to the record. The first property read makes that Data call Fetch through the
 * static Provider, which copies an AddressInfo from the data portal into value slots. Country and
 * Region are sub-records: they are stored as int IDs and loaded as their own records on first
 * read. No sharing flag is set here, so each address record holds its own Data.
 */
using Csla;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Address.Info;

namespace DrasaVex.Client.Main.Common.Records
{
    /// <summary>
    /// Provides usage of Address data in instant-access mode.
    /// </summary>
    public class Address: RecordBase<Address, System.Guid>, RecordBase<Address, System.Guid>.IDataProvider
    {
        static Address()
        {
            // DataRepository calls Fetch on this instance for every Address load. C# runs the
            // static field initializers below before this body, so the 11 value slots and 2
            // sub-record slots are already registered when it is constructed.
            Provider = new Address();
        }

        // Property definitions.

        private static readonly SubRecordInfo<Country, int> PCountry = SubRecord<Country, int>();

        public Country Country
        {
            // Null when this record has no data. Otherwise it is the Country record for the stored
            // ID, reused until that ID changes.
            get { return PCountry.Get(this); }
        }

        private static readonly PropertyInfo<string> PPostIndex = SimpleProperty<string>();

        public string PostIndex
        {
            // Reads an empty string, not null, when the record has no data or AddressInfo gave a
            // null zip code, because string properties default to String.Empty.
            get { return PPostIndex.Get(this); }
        }

        private static readonly SubRecordInfo<Region, int> PRegion = SubRecord<Region, int>();

        public Region Region
        {
            get { return PRegion.Get(this); }
        }

        private static readonly PropertyInfo<string> PArea = SimpleProperty<string>();

        public string Area
        {
            get { return PArea.Get(this); }
        }

        private static readonly PropertyInfo<string> PCity = SimpleProperty<string>();

        public string City
        {
            get { return PCity.Get(this); }
        }

        private static readonly PropertyInfo<string> PPoint = SimpleProperty<string>();

        public string Point
        {
            get { return PPoint.Get(this); }
        }

        private static readonly PropertyInfo<string> PStreet = SimpleProperty<string>();

        public string Street
        {
            get { return PStreet.Get(this); }
        }

        private static readonly PropertyInfo<string> PHouse = SimpleProperty<string>();

        public string House
        {
            get { return PHouse.Get(this); }
        }

        private static readonly PropertyInfo<string> PBuild = SimpleProperty<string>();

        public string Build
        {
            get { return PBuild.Get(this); }
        }

        private static readonly PropertyInfo<string> PFlat = SimpleProperty<string>();

        public string Flat
        {
            get { return PFlat.Get(this); }
        }

        private static readonly PropertyInfo<string> PNonStruct = SimpleProperty<string>();

        public string NonStruct
        {
            get { return PNonStruct.Get(this); }
        }

        /// <summary>
        /// Fetches data instantly.
        /// </summary>
        /// <param name="aID">ID value to load.</param>
        /// <param name="aData">Data object to load into.</param>
        public void Fetch(System.Guid aID, Data aData)
        {
            // Runs at the first property read, not at LoadRecord. If it throws, the exception
            // leaves that getter and the Data stays in deferred state, so the next read tries
            // again.
            var info = DataPortal.Fetch<AddressInfo>(aID);

            // Country and Region are stored as int IDs that their getters later pass to
            // LoadRecord. An ID of 0 gives a record with no data, whose properties read their
            // defaults.
            aData.Set(PCountry, info.CountryId.Denull());
            aData.Set(PPostIndex, info.ZipCode);
            aData.Set(PRegion, info.RegionId.Denull());
            aData.Set(PArea, info.Area);
            aData.Set(PCity, info.City);
            aData.Set(PPoint, info.Locality);
            aData.Set(PStreet, info.Street);
            aData.Set(PHouse, info.Building);
            aData.Set(PBuild, info.Block);
            aData.Set(PFlat, info.Apartment);
            aData.Set(PNonStruct, info.NonStruct);
        }
    }
}
