/*
 * Read-only CSLA object for one address record: its id, optional links to a legal or private
 * person, and type, country and free-text address strings. The properties have getters only, so
 * callers cannot change values after the object is built.
 */
using System;
using Csla;
using Csla.Server;


namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// Has no ObjectFactory attribute of its own, unlike IcrsAddressInfoList, which does.
    /// </summary>
    [Serializable]
    public class IcrsAddressInfo : ReadOnlyBase<IcrsAddressInfo>
    {
        #region Business Methods
        public static readonly PropertyInfo<Int32> IdProperty =
          RegisterProperty<Int32>(c => c.Id);
        public Int32 Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Both person ids are nullable. Nothing here requires exactly one to be set, so either,
        /// both or neither may hold a value.
        /// </summary>
        public static readonly PropertyInfo<Int32?> LegalPersonIdProperty =
          RegisterProperty<Int32?>(c => c.LegalPersonId);
        public Int32? LegalPersonId
        {
            get { return GetProperty(LegalPersonIdProperty); }
        }

        public static readonly PropertyInfo<Int32?> PrivatePersonIdProperty =
          RegisterProperty<Int32?>(c => c.PrivatePersonId);
        public Int32? PrivatePersonId
        {
            get { return GetProperty(PrivatePersonIdProperty); }
        }

        /// <summary>
        /// These address fields are passed through as raw strings, with no parsing or validation in
        /// this class.
        /// </summary>
        public static readonly PropertyInfo<String> AddressTypeProperty =
          RegisterProperty<String>(c => c.AddressType);
        public String AddressType
        {
            get { return GetProperty(AddressTypeProperty); }
        }

        public static readonly PropertyInfo<String> AddressCountryProperty =
          RegisterProperty<String>(c => c.AddressCountry);
        public String AddressCountry
        {
            get { return GetProperty(AddressCountryProperty); }
        }

        public static readonly PropertyInfo<String> AddressFixProperty =
          RegisterProperty<String>(c => c.AddressFix);
        public String AddressFix
        {
            get { return GetProperty(AddressFixProperty); }
        }

        public static readonly PropertyInfo<String> AddressFixFreeProperty =
          RegisterProperty<String>(c => c.AddressFixFree);
        public String AddressFixFree
        {
            get { return GetProperty(AddressFixFreeProperty); }
        }

        public static readonly PropertyInfo<String> AddressFreeProperty =
          RegisterProperty<String>(c => c.AddressFree);
        public String AddressFree
        {
            get { return GetProperty(AddressFreeProperty); }
        }

        #endregion

    }


}
