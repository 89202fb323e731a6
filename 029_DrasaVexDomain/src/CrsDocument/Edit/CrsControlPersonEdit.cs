/*
 * Holds one editable record of about thirty text values and an integer row number as CSLA managed
 * properties, with no methods or rules of its own. Each property pairs a static PropertyInfo,
 * registered once per type when the class loads, with a getter and setter that go through
 * BusinessBase. All state therefore lives in CSLA's field manager, which tracks changes and raises
 * change notifications. Several values come as a "...Text" and a code pair, but nothing here links
 * them: each is read and written on its own.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Csla;

namespace DrasaVex.Domain.CrsDocument.Edit
{
    /// <summary>
    /// Serializable lets CSLA copy the whole object graph, including the managed field values, when
    /// it moves the object or clones it.
    /// </summary>
    [Serializable]
    public class CrsControlPersonEdit : BusinessBase<CrsControlPersonEdit>
    {
        /// <summary>
        /// RegisterProperty takes the property name from the lambda, so the static field and the
        /// property stay matched if the property is renamed. Each registration must be a static
        /// readonly field so it runs exactly once per type, before any instance reads or writes the
        /// value.
        /// </summary>
        public static readonly PropertyInfo<string> VidClTextProperty = RegisterProperty<string>(c => c.VidClText);
        /// <summary>
        /// DisplayNameAttribute feeds PropertyDescriptor.DisplayName, so binding or grid code built
        /// on TypeDescriptor shows this code string as the label instead of the property name.
        /// </summary>
        [DisplayName("010005300001")]
        public string VidClText
        {
            // GetProperty reads the value from the field manager under CSLA's read-authorization
            // check rather than from a backing field in this class.
            get { return GetProperty(VidClTextProperty); }
            // SetProperty checks write permission, then compares the new value with the current
            // one. Only a real change stores it, marks the object dirty, runs any rules on the
            // property and raises PropertyChanged. Setting the same text twice therefore leaves
            // IsDirty as it was.
            set { SetProperty(VidClTextProperty, value); }
        }

        /// <summary>
        /// Holds text only. Nothing updates it from CitizenShip or checks it against that value, so
        /// the caller must keep the two consistent.
        /// </summary>
        public static readonly PropertyInfo<string> CitizenShipTextProperty = RegisterProperty<string>(c => c.CitizenShipText);
        [DisplayName("010005300002")]
        public string CitizenShipText
        {
            get { return GetProperty(CitizenShipTextProperty); }
            set { SetProperty(CitizenShipTextProperty, value); }
        }

        /// <summary>
        /// Stored as free text, with no length or format check in this class.
        /// </summary>
        public static readonly PropertyInfo<string> CitizenShipProperty = RegisterProperty<string>(c => c.CitizenShip);
        [DisplayName("010005300003")]
        public string CitizenShip
        {
            get { return GetProperty(CitizenShipProperty); }
            set { SetProperty(CitizenShipProperty, value); }
        }

        /// <summary>
        /// Holds an identifier as a plain string. Nothing here enforces that either Id or one of
        /// the ReasonNoId values is filled, so any mix of them can be saved as is.
        /// </summary>
        public static readonly PropertyInfo<string> IdProperty = RegisterProperty<string>(c => c.Id);
        [DisplayName("010005300004")]
        public string Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<string> ReasonNoIdTextProperty = RegisterProperty<string>(c => c.ReasonNoIdText);
        [DisplayName("010005300005")]
        public string ReasonNoIdText
        {
            get { return GetProperty(ReasonNoIdTextProperty); }
            set { SetProperty(ReasonNoIdTextProperty, value); }
        }

        /// <summary>
        /// A third, free-form companion to ReasonNoIdText and ReasonNoId, held separately with no
        /// link to either.
        /// </summary>
        public static readonly PropertyInfo<string> ReasonNoIdDescProperty = RegisterProperty<string>(c => c.ReasonNoIdDesc);
        [DisplayName("010005300006")]
        public string ReasonNoIdDesc
        {
            get { return GetProperty(ReasonNoIdDescProperty); }
            set { SetProperty(ReasonNoIdDescProperty, value); }
        }

        public static readonly PropertyInfo<string> ClNameTypeTextProperty = RegisterProperty<string>(c => c.ClNameTypeText);
        [DisplayName("010005300007")]
        public string ClNameTypeText
        {
            get { return GetProperty(ClNameTypeTextProperty); }
            set { SetProperty(ClNameTypeTextProperty, value); }
        }

        public static readonly PropertyInfo<string> ClNameLatProperty = RegisterProperty<string>(c => c.ClNameLat);
        [DisplayName("010005300008")]
        public string ClNameLat
        {
            get { return GetProperty(ClNameLatProperty); }
            set { SetProperty(ClNameLatProperty, value); }
        }

        public static readonly PropertyInfo<string> AddressTypeTextProperty = RegisterProperty<string>(c => c.AddressTypeText);
        [DisplayName("010005300009")]
        public string AddressTypeText
        {
            get { return GetProperty(AddressTypeTextProperty); }
            set { SetProperty(AddressTypeTextProperty, value); }
        }

        /// <summary>
        /// No check limits the value to a set of valid codes, so any string set here is stored.
        /// </summary>
        public static readonly PropertyInfo<string> AddressCountryCodeProperty = RegisterProperty<string>(c => c.AddressCountryCode);
        [DisplayName("010005300010")]
        public string AddressCountryCode
        {
            get { return GetProperty(AddressCountryCodeProperty); }
            set { SetProperty(AddressCountryCodeProperty, value); }
        }

        /// <summary>
        /// AddressFix, AddressFixAdd and AddressFree are three independent strings. Setting one
        /// does not clear or fill the others.
        /// </summary>
        public static readonly PropertyInfo<string> AddressFixProperty = RegisterProperty<string>(c => c.AddressFix);
        [DisplayName("010005300011")]
        public string AddressFix
        {
            get { return GetProperty(AddressFixProperty); }
            set { SetProperty(AddressFixProperty, value); }
        }

        public static readonly PropertyInfo<string> AddressFixAddProperty = RegisterProperty<string>(c => c.AddressFixAdd);
        [DisplayName("010005300012")]
        public string AddressFixAdd
        {
            get { return GetProperty(AddressFixAddProperty); }
            set { SetProperty(AddressFixAddProperty, value); }
        }

        public static readonly PropertyInfo<string> AddressFreeProperty = RegisterProperty<string>(c => c.AddressFree);
        [DisplayName("010005300013")]
        public string AddressFree
        {
            get { return GetProperty(AddressFreeProperty); }
            set { SetProperty(AddressFreeProperty, value); }
        }

        /// <summary>
        /// The code half of the VidClText pair. As with the other pairs, changing it leaves
        /// VidClText as it was.
        /// </summary>
        public static readonly PropertyInfo<string> VidClProperty = RegisterProperty<string>(c => c.VidCl);
        [DisplayName("010005300014")]
        public string VidCl
        {
            get { return GetProperty(VidClProperty); }
            set { SetProperty(VidClProperty, value); }
        }

        public static readonly PropertyInfo<string> ClNameTypeProperty = RegisterProperty<string>(c => c.ClNameType);
        [DisplayName("010005300015")]
        public string ClNameType
        {
            get { return GetProperty(ClNameTypeProperty); }
            set { SetProperty(ClNameTypeProperty, value); }
        }

        public static readonly PropertyInfo<string> AddressTypeProperty = RegisterProperty<string>(c => c.AddressType);
        [DisplayName("010005300016")]
        public string AddressType
        {
            get { return GetProperty(AddressTypeProperty); }
            set { SetProperty(AddressTypeProperty, value); }
        }

        /// <summary>
        /// Stored as a string, so no date parsing or range check happens when it is set; any text
        /// is kept as given.
        /// </summary>
        public static readonly PropertyInfo<string> BirthDataProperty = RegisterProperty<string>(c => c.BirthData);
        [DisplayName("010005300017")]
        public string BirthData
        {
            get { return GetProperty(BirthDataProperty); }
            set { SetProperty(BirthDataProperty, value); }
        }

        public static readonly PropertyInfo<string> ReasonNoBirthDataProperty = RegisterProperty<string>(c => c.ReasonNoBirthData);
        [DisplayName("010005300018")]
        public string ReasonNoBirthData
        {
            get { return GetProperty(ReasonNoBirthDataProperty); }
            set { SetProperty(ReasonNoBirthDataProperty, value); }
        }

        /// <summary>
        /// Holds the code, while ReasonNoBirthData above holds its text. They are set separately,
        /// and a change to BirthData does not reset either one.
        /// </summary>
        public static readonly PropertyInfo<string> ReasonNoBirthDataCodeProperty = RegisterProperty<string>(c => c.ReasonNoBirthDataCode);
        [DisplayName("010005300019")]
        public string ReasonNoBirthDataCode
        {
            get { return GetProperty(ReasonNoBirthDataCodeProperty); }
            set { SetProperty(ReasonNoBirthDataCodeProperty, value); }
        }

        /// <summary>
        /// Accepts any string. Length and checksum rules for this number, if any apply, are not
        /// enforced in this class.
        /// </summary>
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        [DisplayName("010005300020")]
        public string Inn
        {
            get { return GetProperty(InnProperty); }
            set { SetProperty(InnProperty, value); }
        }

        public static readonly PropertyInfo<string> ReasonNoInnTextProperty = RegisterProperty<string>(c => c.ReasonNoInnText);
        [DisplayName("010005300021")]
        public string ReasonNoInnText
        {
            get { return GetProperty(ReasonNoInnTextProperty); }
            set { SetProperty(ReasonNoInnTextProperty, value); }
        }

        public static readonly PropertyInfo<string> ReasonNoInnCodeProperty = RegisterProperty<string>(c => c.ReasonNoInnCode);
        [DisplayName("010005300022")]
        public string ReasonNoInnCode
        {
            get { return GetProperty(ReasonNoInnCodeProperty); }
            set { SetProperty(ReasonNoInnCodeProperty, value); }
        }

        /// <summary>
        /// Kept apart from ClNameLat, which is also a string; nothing converts one script to the
        /// other here, and TranslitType is a separate field.
        /// </summary>
        public static readonly PropertyInfo<string> NameClCyrProperty = RegisterProperty<string>(c => c.NameClCyr);
        [DisplayName("010005300023")]
        public string NameClCyr
        {
            get { return GetProperty(NameClCyrProperty); }
            set { SetProperty(NameClCyrProperty, value); }
        }

        public static readonly PropertyInfo<string> ConfirmDiffCountryTextProperty = RegisterProperty<string>(c => c.ConfirmDiffCountryText);
        [DisplayName("010005300024")]
        public string ConfirmDiffCountryText
        {
            get { return GetProperty(ConfirmDiffCountryTextProperty); }
            set { SetProperty(ConfirmDiffCountryTextProperty, value); }
        }

        /// <summary>
        /// The code partner of ConfirmDiffCountryText. Each is written on its own.
        /// </summary>
        public static readonly PropertyInfo<string> ConfirmDiffCountryProperty = RegisterProperty<string>(c => c.ConfirmDiffCountry);
        [DisplayName("010005300025")]
        public string ConfirmDiffCountry
        {
            get { return GetProperty(ConfirmDiffCountryProperty); }
            set { SetProperty(ConfirmDiffCountryProperty, value); }
        }

        public static readonly PropertyInfo<string> ReasonNoIdProperty = RegisterProperty<string>(c => c.ReasonNoId);
        [DisplayName("010005300026")]
        public string ReasonNoId
        {
            get { return GetProperty(ReasonNoIdProperty); }
            set { SetProperty(ReasonNoIdProperty, value); }
        }

        public static readonly PropertyInfo<string> IdTypeProperty = RegisterProperty<string>(c => c.IdType);
        [DisplayName("010005300027")]
        public string IdType
        {
            get { return GetProperty(IdTypeProperty); }
            set { SetProperty(IdTypeProperty, value); }
        }

        public static readonly PropertyInfo<string> DetectionCodeProperty = RegisterProperty<string>(c => c.DetectionCode);
        [DisplayName("010005300028")]
        public string DetectionCode
        {
            get { return GetProperty(DetectionCodeProperty); }
            set { SetProperty(DetectionCodeProperty, value); }
        }

        /// <summary>
        /// Both DetectionCode and ResultCode are plain strings with no dependency between them in
        /// this class.
        /// </summary>
        public static readonly PropertyInfo<string> ResultCodeProperty = RegisterProperty<string>(c => c.ResultCode);
        [DisplayName("010005300029")]
        public string ResultCode
        {
            get { return GetProperty(ResultCodeProperty); }
            set { SetProperty(ResultCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> ForeignPhoneProperty = RegisterProperty<string>(c => c.ForeignPhone);
        /// <summary>
        /// The DisplayName codes jump from the ...0029 block to ...0080 here, so they do not run in
        /// declaration order. Any code that sorts or looks up by these strings must use the codes
        /// themselves.
        /// </summary>
        [DisplayName("010005300080")]
        public string ForeignPhone
        {
            get { return GetProperty(ForeignPhoneProperty); }
            set { SetProperty(ForeignPhoneProperty, value); }
        }

        public static readonly PropertyInfo<string> ForeignAddressProperty = RegisterProperty<string>(c => c.ForeignAddress);
        [DisplayName("010005300081")]
        public string ForeignAddress
        {
            get { return GetProperty(ForeignAddressProperty); }
            set { SetProperty(ForeignAddressProperty, value); }
        }

        /// <summary>
        /// The only non-string managed property. As an int it reads as 0 until set, so a record
        /// that was never numbered cannot be told apart from row 0.
        /// </summary>
        public static readonly PropertyInfo<int> RowNumProperty = RegisterProperty<int>(c => c.RowNum);
        [DisplayName("010005300099")]
        public int RowNum
        {
            get { return GetProperty(RowNumProperty); }
            // Assigning the same number again raises no change, because SetProperty compares the
            // old and new values first.
            set { SetProperty(RowNumProperty, value); }
        }

        /// <summary>
        /// The codes for Dul and TranslitType (...0031, ...0032) come after RowNum's ...0099 in the
        /// file. Declaration order does not follow code order.
        /// </summary>
        public static readonly PropertyInfo<string> DulProperty = RegisterProperty<string>(c => c.Dul);
        [DisplayName("010005300031")]
        public string Dul
        {
            get { return GetProperty(DulProperty); }
            set { SetProperty(DulProperty, value); }
        }

        public static readonly PropertyInfo<string> TranslitTypeProperty = RegisterProperty<string>(c => c.TranslitType);
        [DisplayName("010005300032")]
        public string TranslitType
        {
            get { return GetProperty(TranslitTypeProperty); }
            set { SetProperty(TranslitTypeProperty, value); }
        }

        public static readonly PropertyInfo<string> ResultOffshorCodeProperty = RegisterProperty<string>(c => c.ResultOffshorCode);
        /// <summary>
        /// This code property carries ...0034, while its text partner below carries ...0033, the
        /// reverse of the order they are declared.
        /// </summary>
        [DisplayName("010005300034")]
        public string ResultOffshorCode
        {
            get { return GetProperty(ResultOffshorCodeProperty); }
            set { SetProperty(ResultOffshorCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> ResultOffshorTextProperty = RegisterProperty<string>(c => c.ResultOffshorText);
        /// <summary>
        /// Text for ResultOffshorCode, stored on its own. Setting the code does not refresh this
        /// value.
        /// </summary>
        [DisplayName("010005300033")]
        public string ResultOffshorText
        {
            get { return GetProperty(ResultOffshorTextProperty); }
            // Like every setter here, a change marks the object dirty and raises PropertyChanged
            // for this property, which is how bound views learn of the new value.
            set { SetProperty(ResultOffshorTextProperty, value); }
        }
    }
}
