/*
 * Read-only CSLA object for one citizenship or tax-residence record: its id, optional links to a
 * legal or private person, and country, TIN, no-TIN reason and id-type strings. The getters have
 * no setters, so values cannot be changed through this class.
 */
using System;
using Csla;
using Csla.Server;


namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// Has no ObjectFactory attribute of its own, unlike IcrsCitizenshipInfoList, which does.
    /// </summary>
    [Serializable]
    public class IcrsCitizenshipInfo : ReadOnlyBase<IcrsCitizenshipInfo>
    {
        #region Business Methods
        public static readonly PropertyInfo<Int32> IdProperty =
          RegisterProperty<Int32>(c => c.Id);
        public Int32 Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Nullable person links. Nothing here enforces which of the two is set.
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

        public static readonly PropertyInfo<String> CountryCodeProperty =
          RegisterProperty<String>(c => c.CountryCode);
        public String CountryCode
        {
            get { return GetProperty(CountryCodeProperty); }
        }

        /// <summary>
        /// The TIN and the no-TIN reason fields are independent strings; this class does not check
        /// that exactly one is filled.
        /// </summary>
        public static readonly PropertyInfo<String> TinCodeProperty =
          RegisterProperty<String>(c => c.TinCode);
        public String TinCode
        {
            get { return GetProperty(TinCodeProperty); }
        }

        public static readonly PropertyInfo<String> ReasonNoTinProperty =
          RegisterProperty<String>(c => c.ReasonNoTin);
        public String ReasonNoTin
        {
            get { return GetProperty(ReasonNoTinProperty); }
        }

        public static readonly PropertyInfo<String> ReasonNoTinDescProperty =
          RegisterProperty<String>(c => c.ReasonNoTinDesc);
        public String ReasonNoTinDesc
        {
            get { return GetProperty(ReasonNoTinDescProperty); }
        }

        public static readonly PropertyInfo<String> IdtypeProperty =
          RegisterProperty<String>(c => c.Idtype);
        public String Idtype
        {
            get { return GetProperty(IdtypeProperty); }
        }
       
        #endregion

    }


}
