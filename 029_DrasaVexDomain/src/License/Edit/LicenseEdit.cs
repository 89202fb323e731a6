/*
 * Editable license record whose creation and loading the CSLA data portal hands to the factory
 * type named in the ObjectFactory attribute, so the class holds no data access of its own. Each
 * value lives in a registered managed property, and the setters go through SetProperty so CSLA can
 * run its rules and track changes on every write. New and Get are the only entry points, and Get
 * sends the Guid itself as the fetch criteria.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.License.Info;
using DrasaVex.Domain.License.Enum;

namespace DrasaVex.Domain.License.Edit
{
    /// <summary>
    /// The factory is resolved by this type-name string at run time, so renaming or moving the
    /// factory class breaks Create and Fetch without any compile error.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.License.Edit.LicenseEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public sealed class LicenseEdit : BusinessBase<LicenseEdit>
    {
        #region Properties

        /// <summary>
        /// RegisterProperty runs once per type in a static field, and the lambda supplies the
        /// property name that the metadata is keyed by.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// The type is stored as a short here, while LicenseInfo exposes it as the LicenseType
        /// enum, so values must fit in a short.
        /// </summary>
        public static readonly PropertyInfo<short> LicenseTypeIntProperty = RegisterProperty<short>(c => c.LicenseTypeInt);
        public short LicenseTypeInt
        {
            get { return GetProperty(LicenseTypeIntProperty); }
            set { SetProperty(LicenseTypeIntProperty, value); }
        }

        public static readonly PropertyInfo<int> CardinalityProperty = RegisterProperty<int>(c => c.Cardinality);
        public int Cardinality
        {
            get { return GetProperty(CardinalityProperty); }
            set { SetProperty(CardinalityProperty, value); }
        }

        public static readonly PropertyInfo<int> NetworkProperty = RegisterProperty<int>(c => c.Network);
        public int Network
        {
            get { return GetProperty(NetworkProperty); }
            set { SetProperty(NetworkProperty, value); }
        }

        public static readonly PropertyInfo<int> UserCountProperty = RegisterProperty<int>(c => c.UserCount);
        public int UserCount
        {
            get { return GetProperty(UserCountProperty); }
            set { SetProperty(UserCountProperty, value); }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn 
        {
            get { return GetProperty(InnProperty); }
            set { SetProperty(InnProperty, value); }
        }

        public static readonly PropertyInfo<string> SidProperty = RegisterProperty<string>(c => c.Sid);
        public string Sid
        {
            get { return GetProperty(SidProperty); }
            set { SetProperty(SidProperty, value); }
        }

        /// <summary>
        /// An int in the same sense as the licSubType argument of
        /// LicenseInfo.GetLicenseSubTypeDesc, where its meaning depends on the license type.
        /// </summary>
        public static readonly PropertyInfo<int> LicenseSubTypeProperty = RegisterProperty<int>(c => c.LicenseSubType);
        public int LicenseSubType
        {
            get { return GetProperty(LicenseSubTypeProperty); }
            set { SetProperty(LicenseSubTypeProperty, value); }
        }

        /// <summary>
        /// Year may be null, but Quarter is a plain int and reads as zero until something sets it.
        /// </summary>
        public static readonly PropertyInfo<int?> YearProperty = RegisterProperty<int?>(c => c.Year);
        public int? Year
        {
            get { return GetProperty(YearProperty); }
            set { SetProperty(YearProperty, value); }
        }

        public static readonly PropertyInfo<int> QuarterProperty = RegisterProperty<int>(c => c.Quarter);
        public int Quarter
        {
            get { return GetProperty(QuarterProperty); }
            set { SetProperty(QuarterProperty, value); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp 
        {
            get { return GetProperty(KppProperty); }
            set { SetProperty(KppProperty, value); }
        }

        public static readonly PropertyInfo<string> LicenseKeyProperty = RegisterProperty<string>(c => c.LicenseKey);
        public string LicenseKey
        {
            get { return GetProperty(LicenseKeyProperty); }
            set { SetProperty(LicenseKeyProperty, value); }
        }

        public static readonly PropertyInfo<string> ContextProperty = RegisterProperty<string>(c => c.Context);
        public string Context
        {
            get { return GetProperty(ContextProperty); }
            set { SetProperty(ContextProperty, value); }
        }

        /// <summary>
        /// Nullable, so an unset stream count stays distinct from a count of zero.
        /// </summary>
        public static readonly PropertyInfo<int?> ReportStreamCountProperty = RegisterProperty<int?>(c => c.ReportStreamCount);
        public int? ReportStreamCount
        {
            get { return GetProperty(ReportStreamCountProperty); }
            set { SetProperty(ReportStreamCountProperty, value); }
        }

        #endregion


        /// <summary>
        /// Goes through DataPortal.Create rather than a constructor, so the factory can initialise
        /// the object before it is returned.
        /// </summary>
        public static LicenseEdit New()
        {
            return DataPortal.Create<LicenseEdit>();
        }

        /// <summary>
        /// The id is the whole criteria, so the factory's fetch method has to accept a Guid.
        /// </summary>
        public static LicenseEdit Get(Guid id)
        {

            return DataPortal.Fetch<LicenseEdit>(id);
        }

    }
}
