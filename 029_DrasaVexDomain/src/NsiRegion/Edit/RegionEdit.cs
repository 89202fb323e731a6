/*
 * Editable region entry held in RegionEditList, with a checked flag, a name and a code. The
 * setters use LoadProperty, which skips business rules and authorization and does not mark the
 * object dirty.
 */
using System;
using Csla;

namespace DrasaVex.Domain.NsiRegion.Edit
{
    /// <summary>
    /// Сведения о регионе
    /// </summary>
    [Serializable]
    public class RegionEdit : BusinessBase<RegionEdit>
    {
        public static readonly PropertyInfo<bool> CheckedProperty = RegisterProperty<bool>(c => c.Checked);
        /// <summary>
        /// Включено
        /// </summary>
        public bool Checked
        {
            // ReadProperty reads without an authorization check, unlike RegionCode below, which
            // uses GetProperty.
            get { return ReadProperty(CheckedProperty); }
            set { LoadProperty(CheckedProperty, value); }
        }

        public static readonly PropertyInfo<string> RegionNameProperty = RegisterProperty<string>(c => c.RegionName);
        /// <summary>
        /// Наименование
        /// </summary>
        public string RegionName
        {
            get { return ReadProperty(RegionNameProperty); }
            set { LoadProperty(RegionNameProperty, value); }
        }

        public static readonly PropertyInfo<string> RegionCodeProperty = RegisterProperty<string>(c => c.RegionCode);
        /// <summary>
        /// Код
        /// </summary>
        public string RegionCode
        {
            get { return GetProperty(RegionCodeProperty); }
            // Assigning the code runs no validation rules, so any string, including null, is
            // stored as given.
            set { LoadProperty(RegionCodeProperty, value); }
        }

    }
}
