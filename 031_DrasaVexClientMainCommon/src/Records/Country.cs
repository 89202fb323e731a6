/*
 * Represents a country record keyed by an int. Its short name, fill name, numeric code and two-
 * and three-letter codes are exposed only through getters. The static constructor creates the five
 * descriptors and installs an instance as Provider, whose Fetch copies a CountryInfo from the CSLA
 * data portal into the Data object. It then sets IsDataImmutable and KeepInMemoryAfterUsage, as
 * DocForm does and Contora does not.
 */
namespace DrasaVex.Client.Main.Common.Records
{
    using Core;

    using DrasaVex.Domain.NsiCountry.Info;

    using Csla;

    public class Country : RecordBase<Country, int>, RecordBase<Country, int>.IDataProvider
    {
        private static readonly PropertyInfo<string> PShortName;
        private static readonly PropertyInfo<string> PFillName;
        private static readonly PropertyInfo<string> PNumberCode;
        private static readonly PropertyInfo<string> PAlpha2;
        private static readonly PropertyInfo<string> PAlpha3;

        static Country()
        {
            PShortName = SimpleProperty<string>();
            PFillName = SimpleProperty<string>();
            PNumberCode = SimpleProperty<string>();
            PAlpha2 = SimpleProperty<string>();
            PAlpha3 = SimpleProperty<string>();
            Provider = new Country();
            // Both flags are set after Provider, at the end of the static constructor, and are
            // never changed elsewhere in this class.
            IsDataImmutable = true;
            KeepInMemoryAfterUsage = true;
        }

        public Country()
        {
        }

        public string ShortName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PShortName.Get(this); }
        }
        /// <summary>
        /// Backed by PFillName, which Fetch fills from CountryInfo.FullName, so the getter name and
        /// the source field name differ.
        /// </summary>
        public string FillName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PFillName.Get(this); }
        }
        public string NumberCode
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PNumberCode.Get(this); }
        }
        public string Alpha2
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PAlpha2.Get(this); }
        }
        public string Alpha3
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return PAlpha3.Get(this); }
        }

        /// <summary>
        /// Five values are copied one to one. There is no null check on info here, unlike
        /// DocForm.Fetch.
        /// </summary>
        public void Fetch(int aID, Data aData)
        {
            var info = DataPortal.Fetch<CountryInfo>(aID);

            aData.Set(PShortName, info.ShortName);
            aData.Set(PFillName, info.FullName);
            aData.Set(PNumberCode, info.NumberCode);
            aData.Set(PAlpha2, info.Alpha2);
            aData.Set(PAlpha3, info.Alpha3);
        }
    }
}
