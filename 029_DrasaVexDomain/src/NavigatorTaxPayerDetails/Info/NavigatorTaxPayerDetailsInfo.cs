/*
 * Describes one read-only node in the navigator for a single taxpayer. A node has its own
 * identity, name, item type and image index, plus the id and INN of the taxpayer it belongs to.
 * All values sit in CSLA managed storage, and callers get no setters.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorTaxPayerDetails.Info
{
    /// <summary>
    /// Узел навигатора по налогоплательщику.
    /// </summary>
    [Serializable]
    public class NavigatorTaxPayerDetailsInfo : ReadOnlyBase<NavigatorTaxPayerDetailsInfo>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return ReadProperty(IdProperty); }
        }
        public static readonly PropertyInfo<string> ItemNameProperty = RegisterProperty<string>(c => c.ItemName);
        public string ItemName
        {
            get { return ReadProperty(ItemNameProperty); }
        }
        /// <summary>
        /// The lambda names ItemTypeInfo, so CSLA registers this property under the name
        /// ItemTypeInfo even though the field is called ItemTypeProperty. Lookups by property name
        /// must use ItemTypeInfo.
        /// </summary>
        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty = RegisterProperty<NavigatorItemType>(c => c.ItemTypeInfo);
        public NavigatorItemType ItemTypeInfo
        {
            get { return ReadProperty(ItemTypeProperty); }
        }
        public static readonly PropertyInfo<int> ImageIndexProperty = RegisterProperty<int>(c => c.ImageIndex);
        public int ImageIndex
        {
            get { return ReadProperty(ImageIndexProperty); }
        }
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
        }
        public static readonly PropertyInfo<string> TaxpayerInnProperty = RegisterProperty<string>(c => c.TaxpayerInn);
        public string TaxpayerInn
        {
            get { return ReadProperty(TaxpayerInnProperty); }
        }
        public static readonly PropertyInfo<bool> IsBranchProperty = RegisterProperty<bool>(c => c.IsBranch);
        public bool IsBranch
        {
            // IsBranch is the only property here read through GetProperty, so only it is subject
            // to CSLA read authorization; the others use ReadProperty.
            get { return GetProperty(IsBranchProperty); }
        }
    }
}
