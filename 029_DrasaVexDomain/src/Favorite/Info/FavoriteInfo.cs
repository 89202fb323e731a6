/*
 * Holds one favorite entry as a read-only CSLA object, with the same eleven properties as
 * FavoriteEdit but only getters. Values get in through CSLA's loading methods, as used by the
 * factory that the data portal creates from the ObjectFactory attribute. FavoriteInfoList collects
 * these items.
 */
using Csla;
using System;
using System.Linq.Expressions;

namespace DrasaVex.Domain.Favorite.Info
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Favorite.Info.FavoriteInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FavoriteInfo : ReadOnlyBase<FavoriteInfo>
    {
        /// <summary>
        /// These fields are the keys under which values are stored and read back. Because no
        /// property has a setter, any code that fills the object has to load values through these
        /// keys.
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
        public static readonly PropertyInfo<Guid?> DocumentIdProperty = RegisterProperty<Guid?>(c => c.DocumentId);

        public Guid Id
        {
            get { return GetProperty<Guid>(IdProperty); }
        }
        public Guid ItemId
        {
            get { return GetProperty<Guid>(ItemIdProperty); }
        }
        public Guid ParentItemId
        {
            get { return GetProperty<Guid>(ParentItemIdProperty); }
        }
        public Guid TaxPayerId
        {
            get { return GetProperty<Guid>(TaxPayerIdProperty); }
        }
        public string NavigatorItemType
        {
            get { return GetProperty<string>(NavigatorItemTypeProperty); }
        }
        public string ParentNavItemType
        {
            get { return GetProperty<string>(ParentNavItemTypeProperty); }
        }
        public string ItemName
        {
            get { return GetProperty<string>(ItemNameProperty); }
        }
        public string ItemFullName
        {
            get { return GetProperty<string>(ItemFullNameProperty); }
        }
        public int ImageIndex
        {
            // ImageIndex is read with ReadProperty, which skips the authorization check that
            // GetProperty applies in the other getters. It returns its stored value whatever the
            // read rules are.
            get { return ReadProperty<int>(ImageIndexProperty); }
        }
        public int ItemHashCode
        {
            get { return GetProperty<int>(ItemHashCodeProperty); }
        }
        public Guid? DocumentId
        {
            // Returns null if no value was loaded for DocumentId.
            get { return GetProperty<Guid?>(DocumentIdProperty); }
        }
    }
}
