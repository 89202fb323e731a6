/*
 * Read-only CSLA row linking a document form to a state agency profile: taxpayer type, agency
 * type, whether head or branch units are allowed, and the agency's alias, names and code. The
 * stored values are managed properties with getters only. Selected is derived from DocFormId, and
 * TaxPayerTypeName turns the stored integer into text through the enum helper.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.DocFormProfile.Info
{
    [Serializable]
    public class DocFormProfileInfo : ReadOnlyBase<DocFormProfileInfo>
    {

        /// <summary>
        /// Reads true whenever DocFormId is a non-empty Guid. Writing it does not change that
        /// result: the setter only forwards the value to setSelected, so a later read still
        /// reflects DocFormId alone.
        /// </summary>
        public bool Selected
        {
            get
            {
                return Guid.Empty != DocFormId;
            }
            set
            {
                setSelected(value);
            }
        }

        private bool getSelected()
        {
            return false;
        }

        private delegate void dlgOnSelectDlg(DocFormProfileInfo sender, bool selected);
        private dlgOnSelectDlg onSelect = null;
        /// <summary>
        /// Calls onSelect with this instance and the requested value when a callback is attached.
        /// While onSelect is null, the call has no effect.
        /// </summary>
        private void setSelected(bool value)
        {
            if (onSelect != null)
            {
                onSelect(this, value);
                return;
            }
        }

        /// <summary>
        /// An empty Guid in this field makes Selected read false; any other value makes it true.
        /// </summary>
        public static readonly PropertyInfo<Guid> propDocFormId = RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId
        {
            get
            {
                return (GetProperty(propDocFormId));
            }
        }

        public static readonly PropertyInfo<int> propTaxPayerType = RegisterProperty<int>(c => c.TaxPayerType);
        public int TaxPayerType
        {
            get
            {
                return (GetProperty(propTaxPayerType));
            }
        }

        /// <summary>
        /// Casts the stored integer straight to TaxPayerTypeEnum without a range check. A value
        /// outside the enum's members therefore reaches TaxPayerTypeEnumToStr unchanged, and the
        /// text returned depends on that helper.
        /// </summary>
        public string TaxPayerTypeName
        {
            get
            {
                return Enums.EnumUtils<TaxPayerTypeEnum>.TaxPayerTypeEnumToStr((TaxPayerTypeEnum)TaxPayerType);
            }
        }

        public static readonly PropertyInfo<int> propStateAgencyType = RegisterProperty<int>(c => c.StateAgencyType);
        public int StateAgencyType
        {
            get
            {
                return (GetProperty(propStateAgencyType));
            }
        }

        public static readonly PropertyInfo<bool> propAllowedHead = RegisterProperty<bool>(c => c.AllowedHead);
        public bool AllowedHead
        {
            get
            {
                return (GetProperty(propAllowedHead));
            }
        }

        public static readonly PropertyInfo<bool> propAllowedBranch = RegisterProperty<bool>(c => c.AllowedBranch);
        public bool AllowedBranch
        {
            get
            {
                return (GetProperty(propAllowedBranch));
            }
        }

        public static readonly PropertyInfo<string> propStateAgencyAlias = RegisterProperty<string>(c => c.StateAgencyAlias);
        public string StateAgencyAlias
        {
            get
            {
                return (GetProperty(propStateAgencyAlias));
            }
        }

        public static readonly PropertyInfo<string> propStateAgencyShortName = RegisterProperty<string>(c => c.StateAgencyShortName);
        public string StateAgencyShortName
        {
            get
            {
                return (GetProperty(propStateAgencyShortName));
            }
        }

        public static readonly PropertyInfo<string> propStateAgencyFullName = RegisterProperty<string>(c => c.StateAgencyFullName);
        public string StateAgencyFullName
        {
            get
            {
                return (GetProperty(propStateAgencyFullName));
            }
        }

        public static readonly PropertyInfo<string> propStateAgencyCode = RegisterProperty<string>(c => c.StateAgencyCode);
        public string StateAgencyCode
        {
            get
            {
                return (GetProperty(propStateAgencyCode));
            }
        }
    }
}
