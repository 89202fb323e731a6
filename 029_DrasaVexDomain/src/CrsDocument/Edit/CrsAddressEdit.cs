/*
 * Editable CSLA child object for one address, with seven string properties kept in CSLA's managed
 * fields. Each property carries a twelve-digit DisplayName that CrsAddressEditList reads by
 * reflection as its cell number, so the list can fill the object from a cell dictionary and write
 * it back. Going through GetProperty and SetProperty lets CSLA apply authorization and rule checks
 * and track changes.
 */
using System;
using Csla;
using System.ComponentModel;

namespace DrasaVex.Domain.CrsDocument.Edit
{
    [Serializable]
    public class CrsAddressEdit : BusinessBase<CrsAddressEdit>
    {
        /// <summary>
        /// The registered PropertyInfo is the key under which CSLA stores this value; the getter
        /// and setter must both use this same field.
        /// </summary>
        public static readonly PropertyInfo<string> AddressTypeTextProperty = RegisterProperty<string>(c => c.AddressTypeText);
        /// <summary>
        /// The list code reads the first custom attribute of each property, so DisplayName must
        /// stay first and keep exactly twelve digits; otherwise the property is skipped or the
        /// wrong value is read as its cell number.
        /// </summary>
        [DisplayName("010004300001")]
        public string AddressTypeText
        {
            get
            {
                return GetProperty(AddressTypeTextProperty);
            }
            set
            {
                // SetProperty, unlike LoadProperty, runs CSLA's authorization and business rules
                // and marks the object dirty.
                SetProperty(AddressTypeTextProperty, value);
            }
        }

        public static readonly PropertyInfo<string> CountryTextProperty = RegisterProperty<string>(c => c.CountryText);
        [DisplayName("010004300002")]
        public string CountryText
        {
            get
            {
                return GetProperty(CountryTextProperty);
            }
            set
            {
                SetProperty(CountryTextProperty, value);
            }
        }

        public static readonly PropertyInfo<string> CountryCodeProperty = RegisterProperty<string>(c => c.CountryCode);
        [DisplayName("010004300003")]
        public string CountryCode
        {
            get
            {
                return GetProperty(CountryCodeProperty);
            }
            set
            {
                SetProperty(CountryCodeProperty, value);
            }
        }

        public static readonly PropertyInfo<string> FixAddressProperty = RegisterProperty<string>(c => c.FixAddress);
        [DisplayName("010004300004")]
        public string FixAddress
        {
            get
            {
                return GetProperty(FixAddressProperty);
            }
            set
            {
                SetProperty(FixAddressProperty, value);
            }
        }

        public static readonly PropertyInfo<string> FixAddressAddProperty = RegisterProperty<string>(c => c.FixAddressAdd);
        [DisplayName("010004300005")]
        public string FixAddressAdd
        {
            get
            {
                return GetProperty(FixAddressAddProperty);
            }
            set
            {
                SetProperty(FixAddressAddProperty, value);
            }
        }

        public static readonly PropertyInfo<string> FreeAddressProperty = RegisterProperty<string>(c => c.FreeAddress);
        [DisplayName("010004300006")]
        public string FreeAddress
        {
            get
            {
                return GetProperty(FreeAddressProperty);
            }
            set
            {
                SetProperty(FreeAddressProperty, value);
            }
        }

        public static readonly PropertyInfo<string> AddressTypeProperty = RegisterProperty<string>(c => c.AddressType);
        /// <summary>
        /// All seven cell numbers share the prefix 0100043000 and differ only in the last two
        /// digits, one per field.
        /// </summary>
        [DisplayName("010004300007")]
        public string AddressType
        {
            get
            {
                return GetProperty(AddressTypeProperty);
            }
            set
            {
                SetProperty(AddressTypeProperty, value);
            }
        }
    }
}
