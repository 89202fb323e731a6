/*
 * Represents one read-only row of the executive/envoy navigator, returned as an element of
 * `NavigatorExecutiveOrEnvoyInfoList`. It holds identity, display, role and ownership values for
 * that row. The class declares no setters, so values can only come from CSLA's loading mechanisms
 * on the fetch side. Most getters go through `GetProperty`, which applies CSLA's per-property read
 * authorization. `ImageIndex` and `ItemType` use `ReadProperty` and skip that check.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info
{
    [Serializable]
    public class NavigatorExecutiveOrEnvoyInfo : ReadOnlyBase<NavigatorExecutiveOrEnvoyInfo>
    {
        #region Static Properties

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        /// <summary>
        /// Nullable, so a row can exist with no subject. Callers must handle `null` before using
        /// the value.
        /// </summary>
        public static readonly PropertyInfo<Nullable<Guid>> SubjectIdProperty = RegisterProperty<Nullable<Guid>>(c => c.SubjectId);

        /// <summary>
        /// `IsExecutive` and `IsEnvoy` are independent flags. Nothing here prevents both, or
        /// neither, from being true on the same row.
        /// </summary>
        public static readonly PropertyInfo<Boolean> IsExecutiveProperty = RegisterProperty<Boolean>(c => c.IsExecutive);

        public static readonly PropertyInfo<Boolean> IsEnvoyProperty = RegisterProperty<Boolean>(c => c.IsEnvoy);

        public static readonly PropertyInfo<int> ImageIndexProperty = RegisterProperty<int>(c => c.ImageIndex);

        public static readonly PropertyInfo<String> ItemNameProperty = RegisterProperty<String>(c => c.ItemName);

        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty = RegisterProperty<NavigatorItemType>(c => c.ItemType);

        public static readonly PropertyInfo<String> PositionProperty = RegisterProperty<String>(c => c.Position);

        public static readonly PropertyInfo<String> PowerOfAttorneyProperty = RegisterProperty<String>(c => c.PowerOfAttorney);

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);

        public static readonly PropertyInfo<bool> IsBranchProperty = RegisterProperty<bool>(c => c.IsBranch);

        public static readonly PropertyInfo<bool> IsChiefExecutiveProperty = RegisterProperty<bool>(c => c.IsChiefExecutive);

        #endregion

        #region Properties

        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        public Nullable<Guid> SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
        }

        public Boolean IsExecutive
        {
            get { return GetProperty(IsExecutiveProperty); }
        }

        public Boolean IsEnvoy
        {
            get { return GetProperty(IsEnvoyProperty); }
        }

        /// <summary>
        /// Read with `ReadProperty`, so this value is returned even where authorization would deny
        /// reading through `GetProperty`.
        /// </summary>
        public int ImageIndex
        {
            get { return ReadProperty(ImageIndexProperty); }
        }

        public String ItemName
        {
            get { return GetProperty(ItemNameProperty); }
        }

        public NavigatorItemType ItemType
        {
            // Like `ImageIndex`, this getter bypasses read authorization, so the row type is
            // always available for display logic.
            get { return ReadProperty(ItemTypeProperty); }
        }

        public String Position
        {
            get { return GetProperty(PositionProperty); }
        }

        public String PowerOfAttorney
        {
            get { return GetProperty(PowerOfAttorneyProperty); }
        }

        /// <summary>
        /// Ties the row back to the taxpayer whose id was given in
        /// `ExecutiveOrEnvoyByTaxPayerCriteria`.
        /// </summary>
        public Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
        }

        public bool IsBranch
        {
            get { return GetProperty(IsBranchProperty); }
        }

        public bool IsChiefExecutive
        {
            get { return GetProperty(IsChiefExecutiveProperty); }
        }

        #endregion
    }
}
