using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Navigator.GlobalReportStreams.Info
{
    /// <summary>
    /// Элемент списка потоков с указанным родителем.
    /// </summary>
    [Serializable]
    public class GlobalReportStreamsInfo : ReadOnlyBase<GlobalReportStreamsInfo>
    {
        /// <summary>
        /// Ид. 
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// Id.
        /// </summary>
        public Guid Id
        {
            // Values are filled only by the data layer when the list is fetched; the object
            // exposes no way to change them.
            get { return ReadProperty(IdProperty); }
        }

        /// <summary>
        /// Наименование. 
        /// </summary>
        public static readonly PropertyInfo<string> ItemNameProperty = RegisterProperty<string>(c => c.ItemName);
        /// <summary>
        /// Наименование.
        /// </summary>
        public string ItemName
        {
            get { return ReadProperty(ItemNameProperty); }
        }
     
        /// <summary>
        /// Индекс иконки. 
        /// </summary>
        public static readonly PropertyInfo<int> ImageIndexProperty = RegisterProperty<int>(c => c.ImageIndex);
        /// <summary>
        /// Индекс иконки. 
        /// </summary>
        public int ImageIndex
        {
            // Index into the navigator's icon set; the range is set by whoever supplies the
            // images.
            get { return ReadProperty(ImageIndexProperty); }
        }

        /// <summary>
        /// Тип элемента.
        /// </summary>
        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty = RegisterProperty<NavigatorItemType>(c =>c.ItemTypeInfo);
        /// <summary>
        /// Тип элемента.
        /// </summary>
        public NavigatorItemType ItemTypeInfo
        {
            get { return ReadProperty(ItemTypeProperty); }
        }
    }
}
