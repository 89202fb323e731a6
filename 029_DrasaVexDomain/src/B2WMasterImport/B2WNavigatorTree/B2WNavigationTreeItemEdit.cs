/*
 * Holds one node of a navigation tree as a CSLA editable business object: a flat set of managed
 * properties with no rules or data access of its own. Each property pairs a static PropertyInfo
 * from RegisterProperty with accessors that go through GetProperty and SetProperty, so CSLA keeps
 * the values in its field manager rather than in backing fields. Parent links come in pairs:
 * TreeId with TreeParentId, Id with ParentId, and B2wId with ParentB2WId. Nullable Guid properties
 * carry links that may be absent. The class is Serializable and has a public parameterless
 * constructor, so it can be created directly with new.
 */
namespace DrasaVex.Domain.B2WMasterImport.B2WNavigatorTree
{
    using Csla;
    using System;
    using DrasaVex.Domain.Enums;



    /// <summary>
    /// B2W Navigation Tree Item
    /// </summary>
    [Serializable]
    public class B2WNavigationTreeItemEdit : BusinessBase<B2WNavigationTreeItemEdit>
    {
        #region Business Properties

        /// <summary>
        /// Id of record in Temporary table for current tree
        /// </summary>
        public static readonly PropertyInfo<Guid> TreeIdProperty = RegisterProperty<Guid>(c => c.TreeId);
        /// <summary>
        /// Guid is a value type, so an unset TreeId or TreeParentId reads as Guid.Empty, not null;
        /// callers must compare against Guid.Empty to detect a missing link.
        /// </summary>
        public Guid TreeId
        {
            // GetProperty reads the value held by CSLA's field manager under TreeIdProperty, not a
            // private field.
            get { return GetProperty(TreeIdProperty); }
            // When the value changes, SetProperty marks the object dirty and raises
            // PropertyChanged; this class adds no business rules for the property.
            set { SetProperty(TreeIdProperty, value); }
        }

        /// <summary>
        /// Id of parent record in Temporary table for current tree
        /// </summary>
        public static readonly PropertyInfo<Guid> TreeParentIdProperty = RegisterProperty<Guid>(c => c.TreeParentId);
        public Guid TreeParentId
        {
            get { return GetProperty(TreeParentIdProperty); }
            set { SetProperty(TreeParentIdProperty, value); }
        }

        /// <summary>
        /// NeedImport has no summary; it is a plain flag that reads false until set.
        /// </summary>
        public static readonly PropertyInfo<bool> NeedImportProperty = RegisterProperty<bool>(c => c.NeedImport);
        public bool NeedImport
        {
            get { return GetProperty(NeedImportProperty); }
            set { SetProperty(NeedImportProperty, value); }
        }

        /// <summary>
        /// Guid uniqe id
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// Id is a separate Guid key from TreeId, and nothing in this class keeps the two in step.
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Parent Id
        /// </summary>
        public static readonly PropertyInfo<Guid> ParentIdProperty = RegisterProperty<Guid>(c => c.ParentId);
        public Guid ParentId
        {
            get { return GetProperty(ParentIdProperty); }
            set { SetProperty(ParentIdProperty, value); }
        }

        /// <summary>
        /// Node item type
        /// </summary>
        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty = RegisterProperty<NavigatorItemType>(c => c.ItemType);
        public NavigatorItemType ItemType
        {
            get { return GetProperty(ItemTypeProperty); }
            set { SetProperty(ItemTypeProperty, value); }
        }

        /// <summary>
        /// Node label like Winmax item type name
        /// </summary>
        public static readonly PropertyInfo<string> LabelProperty = RegisterProperty<string>(c => c.Label);
        public string Label
        {
            get { return GetProperty(LabelProperty); }
            set { SetProperty(LabelProperty, value); }
        }

        /// <summary>
        /// Winmax item id like Subject id
        /// </summary>
        public static readonly PropertyInfo<int> B2wIdProperty = RegisterProperty<int>(c => c.B2wId);
        /// <summary>
        /// B2wId is an int, so an unset value reads as 0 rather than being absent.
        /// </summary>
        public int B2wId
        {
            get { return GetProperty(B2wIdProperty); }
            set { SetProperty(B2wIdProperty, value); }
        }


        public static readonly PropertyInfo<int> B2wPersonIdProperty = RegisterProperty<int>(c => c.B2wPersonId);
        /// <summary>
        /// B2wPersonId also reads 0 until assigned, so 0 cannot be told apart from an unset value.
        /// </summary>
        public int B2wPersonId
        {
            get { return GetProperty(B2wPersonIdProperty); }
            set { SetProperty(B2wPersonIdProperty, value); }
        }

        public static readonly PropertyInfo<int> B2WTypeProperty = RegisterProperty<int>(c => c.B2WType);
        public int B2WType
        {
            get { return GetProperty(B2WTypeProperty); }
            set { SetProperty(B2WTypeProperty, value); }
        }

        public static readonly PropertyInfo<int> ParentB2WIdProperty = RegisterProperty<int>(c => c.ParentB2WId);
        /// <summary>
        /// ParentB2WId pairs with B2wId the way ParentId pairs with Id, but the class enforces no
        /// link between them.
        /// </summary>
        public int ParentB2WId
        {
            get { return GetProperty(ParentB2WIdProperty); }
            set { SetProperty(ParentB2WIdProperty, value); }
        }

        public static readonly PropertyInfo<bool> ExistsProperty = RegisterProperty<bool>(c => c.Exists);
        /// <summary>
        /// Exists is only stored here; no code in this class sets or reads it.
        /// </summary>
        public bool Exists
        {
            get { return GetProperty(ExistsProperty); }
            set { SetProperty(ExistsProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> ParentB2NIdProperty = RegisterProperty<Guid?>(c => c.ParentB2NId);
        /// <summary>
        /// ParentB2NId is Guid?, so an unset value is null, unlike ParentId, which falls back to
        /// Guid.Empty.
        /// </summary>
        public Guid? ParentB2NId
        {
            get { return GetProperty(ParentB2NIdProperty); }
            set { SetProperty(ParentB2NIdProperty, value); }
        }


        public static readonly PropertyInfo<Guid?> SubjectIdProperty = RegisterProperty<Guid?>(c => c.SubjectId);
        /// <summary>
        /// SubjectId is also nullable, so null marks a node with no subject linked.
        /// </summary>
        public Guid? SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
            set { SetProperty(SubjectIdProperty, value); }
        }

        public static readonly PropertyInfo<int> TaxIdProperty = RegisterProperty<int>(c => c.TaxId);
        /// <summary>
        /// TaxId and TaxId2 are separate ints that each read 0 until assigned; nothing here relates
        /// them to each other.
        /// </summary>
        public int TaxId
        {
            get { return GetProperty(TaxIdProperty); }
            set { SetProperty(TaxIdProperty, value); }
        }

        public static readonly PropertyInfo<int> TaxId2Property = RegisterProperty<int>(c => c.TaxId2);
        public int TaxId2
        {
            get { return GetProperty(TaxId2Property); }
            set { SetProperty(TaxId2Property, value); }
        }

        public static readonly PropertyInfo<Guid?> RealPersonIdProperty = RegisterProperty<Guid?>(c => c.RealPersonId);
        /// <summary>
        /// RealPersonId is nullable like SubjectId, while B2wPersonId is an int that defaults to 0.
        /// </summary>
        public Guid? RealPersonId
        {
            get { return GetProperty(RealPersonIdProperty); }
            set { SetProperty(RealPersonIdProperty, value); }
        }

        public static readonly PropertyInfo<string> ContextProperty = RegisterProperty<string>(c => c.Context);
        /// <summary>
        /// Context and Context2 are free-form strings that this class does not validate.
        /// </summary>
        public string Context
        {
            get { return GetProperty(ContextProperty); }
            set { SetProperty(ContextProperty, value); }
        }

        public static readonly PropertyInfo<string> Context2Property = RegisterProperty<string>(c => c.Context2);
        public string Context2
        {
            get { return GetProperty(Context2Property); }
            set { SetProperty(Context2Property, value); }
        }
        #endregion


        #region Factory Methods

        /// <summary>
        /// A plain new bypasses the data portal, so no create or fetch logic runs and every
        /// property starts at its type's default.
        /// </summary>
        public B2WNavigationTreeItemEdit()
        { }

        #endregion
    }
}
