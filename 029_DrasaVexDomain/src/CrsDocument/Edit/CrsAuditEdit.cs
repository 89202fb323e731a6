/*
 * Editable CSLA object for one audit entry with three string properties, Name, Inn and Kpp, held
 * in CSLA managed fields. Their twelve-digit DisplayName values, 010053800001 to 010053800003, are
 * the cell numbers CrsAuditEditList uses to load and save the object through a cell dictionary.
 */
using System;
using Csla;
using System.ComponentModel;

namespace DrasaVex.Domain.CrsDocument.Edit
{
    [Serializable]
    public class CrsAuditEdit : BusinessBase<CrsAuditEdit>
    {

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        /// <summary>
        /// Keep DisplayName as the first attribute here; the list reads attribute zero of every
        /// public property.
        /// </summary>
        [DisplayName("010053800001")]
        public string Name
        {
            get
            {
                return GetProperty(NameProperty);
            }
            set
            {
                SetProperty(NameProperty, value);
            }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        [DisplayName("010053800002")]
        public string Inn
        {
            get
            {
                return GetProperty(InnProperty);
            }
            set
            {
                SetProperty(InnProperty, value);
            }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        [DisplayName("010053800003")]
        public string Kpp
        {
            get
            {
                return GetProperty(KppProperty);
            }
            set
            {
                SetProperty(KppProperty, value);
            }
        }
    }
}
