/*
 * Holds a read-only set of registration, classifier and identification details for a private
 * person, together with a nested certificate and address. It derives from CSLA's ReadOnlyBase, and
 * every value is a property registered through RegisterProperty and read with GetProperty from the
 * object's field manager. Almost all properties have only public getters, so the values must be
 * loaded by the factory class named in the ObjectFactory attribute. CSLA's data portal uses that
 * factory on the server side to create and fill the object.
 */
using Csla;
using Csla.Server;
using System;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Certificate.Info;

namespace DrasaVex.Domain.PrivatePerson.Info
{
    /// <summary>
    /// Информации о частном лице
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PrivatePerson.Info.PrivatePersonAddInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PrivatePersonAddInfo : ReadOnlyBase<PrivatePersonAddInfo>
    {
        #region property

        /// <summary>
        /// Each static PropertyInfo registers its property once per type, and the lambda supplies
        /// the property name that CSLA uses as the key for the stored value.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Citizenship and CitizenshipCode are stored separately, so a name and a code can be
        /// loaded independently of each other.
        /// </summary>
        public static readonly PropertyInfo<string> CitizenshipProperty = RegisterProperty<string>(c => c.Citizenship);
        public string Citizenship
        {
            get { return GetProperty(CitizenshipProperty); }
        }

        public static readonly PropertyInfo<string> CitizenshipCodeProperty = RegisterProperty<string>(c => c.CitizenshipCode);
        public string CitizenshipCode
        {
            get { return GetProperty(CitizenshipCodeProperty); }

            // This is the only setter in the class, and it is private, so only code inside this
            // type can call it. LoadProperty writes straight into the field manager, which suits a
            // read-only object that has no business rules to run on assignment.
            private set { LoadProperty(CitizenshipCodeProperty, value); }
        }

        /// <summary>
        /// The certificate is kept as a whole CertificateInfo object rather than as separate
        /// fields, so callers reach its data through this property.
        /// </summary>
        public static readonly PropertyInfo<CertificateInfo> CertificateProperty = RegisterProperty<CertificateInfo>(c => c.Certificate);
        public CertificateInfo Certificate
        {
            get { return GetProperty(CertificateProperty); }
        }

        public static readonly PropertyInfo<AddressInfo> AddressProperty = RegisterProperty<AddressInfo>(c => c.Address);
        public AddressInfo Address
        {
            get { return GetProperty(AddressProperty); }
        }

        public static readonly PropertyInfo<string> OgrnipProperty = RegisterProperty<string>(c => c.Ogrnip);
        public string Ogrnip
        {
            get { return GetProperty(OgrnipProperty); }
        }

        public static readonly PropertyInfo<string> PfrRegnumProperty = RegisterProperty<string>(c => c.PfrRegnum);
        public string PfrRegnum
        {
            get { return GetProperty(PfrRegnumProperty); }
        }

        public static readonly PropertyInfo<string> PfrRegnumSelfProperty = RegisterProperty<string>(c => c.PfrRegnumSelf);
        public string PfrRegnumSelf
        {
            get { return GetProperty(PfrRegnumSelfProperty); }
        }

        public static readonly PropertyInfo<string> SnilsProperty = RegisterProperty<string>(c => c.Snils);
        public string Snils
        {
            get { return GetProperty(SnilsProperty); }
        }

        public static readonly PropertyInfo<string> FssRegnumProperty = RegisterProperty<string>(c => c.FssRegnum);
        public string FssRegnum
        {
            get { return GetProperty(FssRegnumProperty); }
        }

        /// <summary>
        /// The static field is spelled FssRegnumselfProperty, but the lambda registers the property
        /// under the name FssRegnumSelf, and that name matches the public getter.
        /// </summary>
        public static readonly PropertyInfo<string> FssRegnumselfProperty = RegisterProperty<string>(c => c.FssRegnumSelf);
        public string FssRegnumSelf
        {
            get { return GetProperty(FssRegnumselfProperty); }
        }

        /// <summary>
        /// OkvedCode and OkvedName form a code and name pair that are loaded as two independent
        /// strings. Nothing here checks that they belong together. The Okfs and Okopf pairs further
        /// down follow the same pattern.
        /// </summary>
        public static readonly PropertyInfo<string> OkvedCodeProperty = RegisterProperty<string>(c => c.OkvedCode);
        public string OkvedCode
        {
            get { return GetProperty(OkvedCodeProperty); }
        }

        public static readonly PropertyInfo<string> OkvedNameProperty = RegisterProperty<string>(c => c.OkvedName);
        public string OkvedName
        {
            get { return GetProperty(OkvedNameProperty); }
        }

        public static readonly PropertyInfo<string> OkpoProperty = RegisterProperty<string>(c => c.Okpo);
        public string Okpo
        {
            get { return GetProperty(OkpoProperty); }
        }

        public static readonly PropertyInfo<string> OkfsCodeProperty = RegisterProperty<string>(c => c.OkfsCode);
        public string OkfsCode
        {
            get { return GetProperty(OkfsCodeProperty); }
        }

        public static readonly PropertyInfo<string> OkfsNameProperty = RegisterProperty<string>(c => c.OkfsName);
        public string OkfsName
        {
            get { return GetProperty(OkfsNameProperty); }
        }

        public static readonly PropertyInfo<string> OkopfNameProperty = RegisterProperty<string>(c => c.OkopfName);
        public string OkopfName
        {
            get { return GetProperty(OkopfNameProperty); }
        }

        public static readonly PropertyInfo<string> OkopfCodeProperty = RegisterProperty<string>(c => c.OkopfCode);
        public string OkopfCode
        {
            get { return GetProperty(OkopfCodeProperty); }
        }

        /// <summary>
        /// BookRegNum and BookOrderNum are two separate string values with no link enforced between
        /// them in this class.
        /// </summary>
        public static readonly PropertyInfo<string> BookRegNumProperty = RegisterProperty<string>(c => c.BookRegNum);
        public string BookRegNum
        {
            get { return GetProperty(BookRegNumProperty); }
        }

        public static readonly PropertyInfo<string> BookOrderNumProperty = RegisterProperty<string>(c => c.BookOrderNum);
        public string BookOrderNum
        {
            get { return GetProperty(BookOrderNumProperty); }
        }

        #endregion
    }
}
