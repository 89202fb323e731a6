/*
 * Holds one favorite entry as an editable CSLA business object with eleven managed properties.
 * Each property is registered once in a static field, and it is read and written through the CSLA
 * property helpers so that changes are tracked and rules can run. Loading and saving are not done
 * here. The ObjectFactory attribute names a factory type, as an assembly-qualified string, which
 * the data portal creates to do that work. The same set of properties appears read-only in
 * FavoriteInfo.
 */
using Csla;
using Csla.Server;
using System;
using System.Linq.Expressions;

namespace DrasaVex.Domain.Favorite.Edit
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Favorite.Edit.FavoriteEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FavoriteEdit : BusinessBase<FavoriteEdit>
    {
        /// <summary>
        /// RegisterProperty takes the property name from the lambda, so renaming a property keeps
        /// its registration in step. The static field is the key that GetProperty and SetProperty
        /// use to find the stored value.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public static readonly PropertyInfo<Guid> ItemIdProperty = RegisterProperty<Guid>(c => c.ItemId);
        public static readonly PropertyInfo<Guid> ParentItemIdProperty = RegisterProperty<Guid>(c => c.ParentItemId);
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        public static readonly PropertyInfo<string> NavigatorItemTypeProperty = RegisterProperty<string>(c => c.NavigatorItemType);
        public static readonly PropertyInfo<string> ParentNavItemTypeProperty = RegisterProperty<string>(c => c.ParentNavItemType);
        public static readonly PropertyInfo<string> ItemNameProperty = RegisterProperty<string>(c => c.ItemName);
        public static readonly PropertyInfo<string> ItemFullNameProperty = RegisterProperty<string>(c => c.ItemFullName);
        public static readonly PropertyInfo<int> ImageIndexProperty = RegisterProperty<int>(c => c.ImageIndex);
        public static readonly PropertyInfo<int> ItemHashCodeProperty = RegisterProperty<int>(c => c.ItemHashCode);
        /// <summary>
        /// DocumentId is the only nullable Guid here, so an entry can exist without a document. The
        /// other Guid properties hold Guid.Empty until something is set.
        /// </summary>
        public static readonly PropertyInfo<Guid?> DocumentIdProperty = RegisterProperty<Guid?>(c => c.DocumentId);

        public Guid Id
        {
            // GetProperty applies CSLA read authorization before returning the stored value.
            get { return GetProperty<Guid>(IdProperty); }
            // SetProperty, unlike LoadProperty, checks write authorization, runs the business
            // rules for the property and marks the object dirty. Assigning any of these properties
            // therefore counts as an edit to be saved.
            set { SetProperty<Guid>(IdProperty, value); }
        }
        public Guid ItemId
        {
            get { return GetProperty<Guid>(ItemIdProperty); }
            set { SetProperty<Guid>(ItemIdProperty, value); }
        }
        public Guid ParentItemId
        {
            get { return GetProperty<Guid>(ParentItemIdProperty); }
            set { SetProperty<Guid>(ParentItemIdProperty, value); }
        }
        public Guid TaxPayerId
        {
            get { return GetProperty<Guid>(TaxPayerIdProperty); }
            set { SetProperty<Guid>(TaxPayerIdProperty, value); }
        }
        public string NavigatorItemType
        {
            get { return GetProperty<string>(NavigatorItemTypeProperty); }
            set { SetProperty<string>(NavigatorItemTypeProperty, value); }
        }
        public string ParentNavItemType
        {
            get { return GetProperty<string>(ParentNavItemTypeProperty); }
            set { SetProperty<string>(ParentNavItemTypeProperty, value); }
        }
        public string ItemName
        {
            get { return GetProperty<string>(ItemNameProperty); }
            set { SetProperty<string>(ItemNameProperty, value); }
        }
        public string ItemFullName
        {
            get { return GetProperty<string>(ItemFullNameProperty); }
            set { SetProperty<string>(ItemFullNameProperty, value); }
        }
        public int ImageIndex
        {
            get { return GetProperty<int>(ImageIndexProperty); }
            set { SetProperty<int>(ImageIndexProperty, value); }
        }
        public int ItemHashCode
        {
            get { return GetProperty<int>(ItemHashCodeProperty); }
            set { SetProperty<int>(ItemHashCodeProperty, value); }
        }
        public Guid? DocumentId
        {
            get { return GetProperty<Guid?>(DocumentIdProperty); }
            set { SetProperty<Guid?>(DocumentIdProperty, value); }
        }
    }
}
