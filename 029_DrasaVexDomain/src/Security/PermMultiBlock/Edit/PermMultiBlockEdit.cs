/*
 * Models one editable permission entry inside a permission block. The entry holds identifiers, an
 * item type, an order number, a document area type, two integer masks named M and V, and a child
 * list of document types. Every value lives in CSLA registered property storage, read and written
 * through GetProperty and SetProperty so the framework tracks changes. Loading and saving go
 * through CSLA's data portal to the factory named in the ObjectFactory attribute. AreaType decides
 * how PermDocTypes is read: All needs no list, List names the document types covered, and
 * AllExceptList names the ones excluded.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermDocType.Edit;

namespace DrasaVex.Domain.Security.PermMultiBlock.Edit
{
    /// <summary>
    /// The ObjectFactory attribute makes CSLA's data portal send create, fetch and update calls to
    /// the named server factory type rather than to data methods on this class.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.PermMultiBlock.Edit.PermMultiBlockEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PermMultiBlockEdit : BusinessBase<PermMultiBlockEdit>
    {
        #region Свойства

        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Идентификатор блока разрешений
        /// </summary>
        public static readonly PropertyInfo<Guid> PermBlockIdProperty = RegisterProperty<Guid>(c => c.PermBlockId);

        /// <summary>
        /// Идентификатор блока разрешений
        /// </summary>
        public Guid PermBlockId
        {
            get { return GetProperty(PermBlockIdProperty); }
            set { SetProperty(PermBlockIdProperty, value); }
        }

        /// <summary>
        /// Тип записи
        /// </summary>
        public static readonly PropertyInfo<PermissionItemType> ItemTypeProperty = RegisterProperty<PermissionItemType>(c => c.ItemType);

        /// <summary>
        /// Тип записи
        /// </summary>
        public PermissionItemType ItemType
        {
            get { return GetProperty(ItemTypeProperty); }
            set { SetProperty(ItemTypeProperty, value); }
        }

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public static readonly PropertyInfo<int> OrderNumProperty = RegisterProperty<int>(c => c.OrderNum);

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public int OrderNum
        {
            get { return GetProperty(OrderNumProperty); }
            set { SetProperty(OrderNumProperty, value); }
        }

        /// <summary>
        /// Тип области действия
        /// </summary>
        public static readonly PropertyInfo<PermissionDocAreaType> AreaTypeProperty = RegisterProperty<PermissionDocAreaType>(c => c.AreaType);

        /// <summary>
        /// Тип области действия
        /// </summary>
        public PermissionDocAreaType AreaType
        {
            // Controls how the document type list is interpreted and which label DisplayText
            // returns.
            get { return GetProperty(AreaTypeProperty); }
            set { SetProperty(AreaTypeProperty, value); }
        }

        /// <summary>
        /// Маска M
        /// </summary>
        public static readonly PropertyInfo<int> MProperty = RegisterProperty<int>(c => c.M);

        /// <summary>
        /// Маска M
        /// </summary>
        public int M
        {
            // No range or bit check is applied to M or V here, so any int value is stored as
            // given.
            get { return GetProperty(MProperty); }
            set { SetProperty(MProperty, value); }
        }

        /// <summary>
        /// Маска V
        /// </summary>
        public static readonly PropertyInfo<int> VProperty = RegisterProperty<int>(c => c.V);

        /// <summary>
        /// Маска V
        /// </summary>
        public int V
        {
            get { return GetProperty(VProperty); }
            set { SetProperty(VProperty, value); }
        }

        /// <summary>
        /// Текст для отображения
        /// </summary>
        public static readonly PropertyInfo<string> DisplayTextProperty = RegisterProperty<string>(c => c.DisplayText);

        /// <summary>
        /// Текст для отображения
        /// </summary>
        public string DisplayText
        {
            get
            {
                // The getter does not read the stored DisplayText value; it rebuilds the label
                // from AreaType on every call, so the label always follows the current area. All
                // gives "All documents", List gives "Documents from the list ...", AllExceptList
                // gives "All documents, except ...", and any other value gives "Unknown"; the
                // texts are Russian UI strings.
                switch (AreaType)
                {
                    case PermissionDocAreaType.All:
                        return "Все документы";
                    case PermissionDocAreaType.List:
                        return "Документы из списка ...";
                    case PermissionDocAreaType.AllExceptList:
                        return "Все документы, кроме ...";
                    default:
                        return "Неизвестно";
                }
            }
            set { SetProperty(DisplayTextProperty, value); }
        }

        /// <summary>
        /// Типы документов
        /// </summary>
        public static readonly PropertyInfo<PermDocTypeEditList> PermDocTypesProperty = RegisterProperty<PermDocTypeEditList>(c => c.PermDocTypes);

        /// <summary>
        /// Типы документов
        /// </summary>
        public PermDocTypeEditList PermDocTypes
        {
            // Holds the document types used when AreaType is List or AllExceptList; with All,
            // PermMultiBlockInfo.IsDocMatch matches every type without looking at any list.
            get { return GetProperty(PermDocTypesProperty); }
            set { SetProperty(PermDocTypesProperty, value); }
        }

        #endregion

        /// <summary>
        /// Gives every new instance its own PermDocTypeEditList, so PermDocTypes is non-null before
        /// a factory fills or replaces it. The assignment goes through SetProperty, so it uses the
        /// same storage the getter reads.
        /// </summary>
        public PermMultiBlockEdit()
        {
            PermDocTypes = new PermDocTypeEditList();
        }
    }
}
