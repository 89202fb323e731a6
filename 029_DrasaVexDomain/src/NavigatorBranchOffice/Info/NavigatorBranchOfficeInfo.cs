/*
 * Holds one read-only row of the branch-office navigator: ids, display name, image index, item
 * type, taxpayer codes, archived flag, Oktmo and address. It derives from CSLA ReadOnlyBase and
 * exposes only getters, plus a few private setters, so its values are loaded rather than edited.
 * The getters mix GetProperty, which applies CSLA read authorization, with ReadProperty, which
 * does not. NavigatorBranchOfficeInfoList holds these objects as its items.
 */
using System;
using Csla;
using DrasaVex.Domain;

namespace DrasaVex.Domain.NavigatorBranchOffice.Info
{
    /// <summary>
    /// Serializable so instances can travel back from the data portal inside the list.
    /// </summary>
    [Serializable()]
    public class NavigatorBranchOfficeInfo : ReadOnlyBase<NavigatorBranchOfficeInfo>
    {
        /// <summary>
        /// Id, TaxPayerId and HeadTaxPayerId are stored as separate fields, and nothing in this
        /// type derives one from another.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get
            {
                return ReadProperty(IdProperty);
            }

        }

        /// <summary>
        /// This getter goes through GetProperty, so CSLA's read-authorization handling applies to
        /// it, unlike the ReadProperty getters below.
        /// </summary>
        public static readonly PropertyInfo<string> BranchOfficeNameProperty = RegisterProperty<string>(c => c.BranchOfficeName);
        public string BranchOfficeName
        {
            get
            {
                return GetProperty(BranchOfficeNameProperty);
            }
            private set
            {
                LoadProperty(BranchOfficeNameProperty, value);
            }
        }

        public static readonly PropertyInfo<int> ImageIndexProperty = RegisterProperty<int>(c => c.ImageIndex);
        public int ImageIndex
        {
            get
            {
                return ReadProperty(ImageIndexProperty);
            }
        }

        /// <summary>
        /// The field is named ItemTypeProperty, but the lambda points at ItemTypeInfo, so the
        /// registered property name is ItemTypeInfo.
        /// </summary>
        public static readonly PropertyInfo<Enums.NavigatorItemType> ItemTypeProperty = RegisterProperty<Enums.NavigatorItemType>(c => c.ItemTypeInfo);
        public Enums.NavigatorItemType ItemTypeInfo
        {
            get
            {
                return ReadProperty(ItemTypeProperty);
            }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId
        {
            get
            {
                return ReadProperty(TaxPayerIdProperty);
            }
        }

        public static readonly PropertyInfo<Guid> HeadTaxPayerIdProperty = RegisterProperty<Guid>(c => c.HeadTaxPayerId);
        public Guid HeadTaxPayerId
        {
            get { return ReadProperty(HeadTaxPayerIdProperty); }
        }

        public static readonly PropertyInfo<string> HeadInnProperty = RegisterProperty<string>(c => c.HeadInn);
        public string HeadInn
        {
            get { return ReadProperty(HeadInnProperty); }
        }

        public static readonly PropertyInfo<string> BranchKppProperty = RegisterProperty<string>(c => c.BranchKpp);
        public string BranchKpp
        {
            get { return ReadProperty(BranchKppProperty); }
        }

        /// <summary>
        /// Unlike the id and code fields above, this enum value and the Archived flag are read
        /// through GetProperty and its authorization check.
        /// </summary>
        public static readonly PropertyInfo<Enums.TaxPayerTypeEnum> TaxPayerTypeValueProperty = RegisterProperty<Enums.TaxPayerTypeEnum>(c => c.TaxPayerTypeValue);
        public Enums.TaxPayerTypeEnum TaxPayerTypeValue
        {
            get { return GetProperty(TaxPayerTypeValueProperty); }
        }

        public static readonly PropertyInfo<bool> ArchivedProperty = RegisterProperty<bool>(c => c.Archived);
        public bool Archived
        {
            get
            {
                return GetProperty(ArchivedProperty);
            }
        }
        /// <summary>
        /// The private setters on BranchOfficeName, Oktmo and Address only call LoadProperty, so
        /// setting them skips CSLA authorization and business rules.
        /// </summary>
        public static readonly PropertyInfo<string> OktmoProperty = RegisterProperty<string>(c => c.Oktmo);
        public string Oktmo
        {
            get
            {
                return GetProperty(OktmoProperty);
            }
            private set
            {
                LoadProperty(OktmoProperty, value);
            }
        }

        public static readonly PropertyInfo<string> AddressProperty = RegisterProperty<string>(c => c.Address);
        public string Address
        {
            get
            {
                return GetProperty(AddressProperty);
            }
            private set
            {
                LoadProperty(AddressProperty, value);
            }
        }
    }
}
