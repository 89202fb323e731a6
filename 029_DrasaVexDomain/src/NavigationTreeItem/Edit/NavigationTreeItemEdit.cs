/*
 * Defines one editable CSLA business object for a navigator tree node. Its data access goes
 * through the ObjectFactory attribute to the named server factory class rather than through
 * methods on this class. Every field is a CSLA managed property: a static PropertyInfo is
 * registered once per type, and the value is read and written through GetProperty and SetProperty,
 * so CSLA tracks each change. Nodes nest through Childs, which holds a NavigationTreeItemEditList
 * of further nodes, so one object can carry a whole subtree. The static RefreshNavTreeItem is the
 * only loader here, and it hands its criteria to DataPortal.Fetch.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.Interfaces;
using System.Reflection;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums.Navigator;

namespace DrasaVex.Domain.NavigationTreeItem.Edit
{
    /// <summary>
    /// Элемент навигатора горизонтальный или вертикальный 
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigationTreeItem.Edit.NavigationTreeItemEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigationTreeItemEdit : BusinessBase<NavigationTreeItemEdit>
    {
        /// <summary>
        /// Registering with a lambda lets CSLA take the property name from the expression, so the
        /// metadata stays tied to the Id member. The static PropertyInfo is shared by every
        /// instance and is the key GetProperty and SetProperty use to find this node's value.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        /// <summary>
        /// Id-шник
        /// </summary>
        public System.Guid Id {
            get { return GetProperty(IdProperty); }
            // SetProperty goes through CSLA instead of a plain backing field, so a changed value
            // marks the object dirty, runs its rules and raises PropertyChanged. Every setter
            // below follows the same pattern.
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// ItemType uses the NavigatorItemType enum from the DrasaVex.Domain.Enums namespace, and
        /// the full name picks that one. LoadReportStreamDynamic in the list class takes a nullable
        /// value of the same type as a parent type.
        /// </summary>
        public static readonly PropertyInfo<DrasaVex.Domain.Enums.NavigatorItemType> ItemTypeProperty = RegisterProperty<DrasaVex.Domain.Enums.NavigatorItemType>(c => c.ItemType);
        /// <summary>
        /// Тип элемента дерева
        /// </summary>
        public DrasaVex.Domain.Enums.NavigatorItemType ItemType
        {
            get { return GetProperty(ItemTypeProperty); }
            set { SetProperty(ItemTypeProperty, value); }
        }
        public static readonly PropertyInfo<System.String> LabelProperty = RegisterProperty<System.String>(c => c.Label);
        /// <summary>
        /// Название в навигаторе
        /// </summary>
        public string Label {
            get { return GetProperty(LabelProperty); }
            set { SetProperty(LabelProperty, value); }
        }
        /// <summary>
        /// The property type is the list class of this same item type, which is what makes the
        /// structure recursive. A node's children are themselves NavigationTreeItemEdit objects,
        /// and each can hold its own Childs list, so the depth of the tree is limited only by the
        /// data fetched.
        /// </summary>
        public static readonly PropertyInfo<NavigationTreeItemEditList> ChildsProperty = RegisterProperty<NavigationTreeItemEditList>(c => c.Childs);
        /// <summary>
        /// Дети
        /// </summary>
        public NavigationTreeItemEditList Childs {
            get { return GetProperty(ChildsProperty); }
            set { SetProperty(ChildsProperty, value); }
        }
        /// <summary>
        /// The flag is only stored here; nothing in this class reads it. Whatever loads children on
        /// demand must check it, for example by calling one of the list's dynamic loaders such as
        /// LoadReportStreamDynamic.
        /// </summary>
        public static readonly PropertyInfo<System.Boolean> IsDynamicLoadChildsProperty = RegisterProperty<System.Boolean>(c => c.IsDynamicLoadChilds);
        /// <summary>
        /// Загружает динамически 
        /// </summary>
        public bool IsDynamicLoadChilds
        {
            get { return GetProperty(IsDynamicLoadChildsProperty); }
            set { SetProperty(IsDynamicLoadChildsProperty, value); }
        }
        public static readonly PropertyInfo<System.Boolean> NotShowExpandIconProperty = RegisterProperty<System.Boolean>(c => c.NotShowExpandIcon);
        /// <summary>
        /// Не показывают значек экспаншена в навигаторе
        /// </summary>
        public bool NotShowExpandIcon
        {
            get { return GetProperty(NotShowExpandIconProperty); }
            set { SetProperty(NotShowExpandIconProperty, value); }
        }
        public static readonly PropertyInfo<System.Boolean> IsExpandedProperty = RegisterProperty<System.Boolean>(c => c.IsExpanded);
        /// <summary>
        /// Развернуть динамический узел
        /// </summary>
        public bool IsExpanded
        {
            get { return GetProperty(IsExpandedProperty); }
            set { SetProperty(IsExpandedProperty, value); }
        }
        /// <summary>
        /// Tag is an int with no meaning assigned in this class. It defaults to 0 when nothing sets
        /// it, so code reading it cannot tell an unset tag from a tag of 0.
        /// </summary>
        public static readonly PropertyInfo<System.Int32> TagProperty = RegisterProperty<System.Int32>(c => c.Tag);
        /// <summary>
        /// Доп значение. Тег.
        /// </summary>
        public int Tag
        {
            get { return GetProperty(TagProperty); }
            set { SetProperty(TagProperty, value); }
        }
        public static readonly PropertyInfo<System.String> InnProperty = RegisterProperty<System.String>(c => c.Inn);
        /// <summary>
        /// ИНН
        /// </summary>
        public string Inn
        {
            get { return GetProperty(InnProperty); }
            set { SetProperty(InnProperty, value); }
        }
        public static readonly PropertyInfo<System.String> KppProperty = RegisterProperty<System.String>(c => c.Kpp);
        /// <summary>
        /// КПП
        /// </summary>
        public string Kpp
        {
            get { return GetProperty(KppProperty); }
            set { SetProperty(KppProperty, value); }
        }
        public static readonly PropertyInfo<System.String> ShortNameProperty = RegisterProperty<System.String>(c => c.ShortName);
        /// <summary>
        /// Краткое наименование (для филиалов)
        /// </summary>
        public string ShortName
        {
            get { return GetProperty(ShortNameProperty); }
            set { SetProperty(ShortNameProperty, value); }
        }
        public static readonly PropertyInfo<System.String> ReportStreamReceiverProperty = RegisterProperty<System.String>(c => c.ReportStreamReceiver);
        /// <summary>
        /// Получатель потока отчетности (организация-налогоплательщик)
        /// </summary>
        public string ReportStreamReceiver
        {
            get { return GetProperty(ReportStreamReceiverProperty); }
            set { SetProperty(ReportStreamReceiverProperty, value); }
        }
        public static readonly PropertyInfo<DrasaVex.Domain.Enums.TaxPayerTypeEnum> TaxPayerTypeProperty = RegisterProperty<DrasaVex.Domain.Enums.TaxPayerTypeEnum>(c => c.TaxPayerType);
        /// <summary>
        /// Тил налогоплательщика
        /// </summary>
        public DrasaVex.Domain.Enums.TaxPayerTypeEnum TaxPayerType
        {
            get { return GetProperty(TaxPayerTypeProperty); }
            set { SetProperty(TaxPayerTypeProperty, value); }
        }
        /// <summary>
        /// This is the only enum property declared as Nullable, so it can hold no value at all.
        /// Code reading it must handle null before using the value. The other enum properties, by
        /// contrast, always hold a value, even if it is just the enum's default.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<DrasaVex.Domain.Enums.ReportStreamType>> ReportStreamTypeValueProperty = RegisterProperty<System.Nullable<DrasaVex.Domain.Enums.ReportStreamType>>(c => c.ReportStreamTypeValue);
        /// <summary>
        /// Тип потока отчетности 
        /// </summary>
        public Nullable<DrasaVex.Domain.Enums.ReportStreamType> ReportStreamTypeValue {
            get { return GetProperty(ReportStreamTypeValueProperty); }
            set { SetProperty(ReportStreamTypeValueProperty, value); }
        }
        public static readonly PropertyInfo<System.String> DeliveryKppProperty = RegisterProperty<System.String>(c => c.DeliveryKpp);
        /// <summary>
        /// KPP подразделения, на для которого был сформирован поток отчетности
        /// </summary>
        public string DeliveryKpp
        {
            get { return GetProperty(DeliveryKppProperty); }
            set { SetProperty(DeliveryKppProperty, value); }
        }
        public static readonly PropertyInfo<System.Guid> ReportStreamIdProperty = RegisterProperty<System.Guid>(c => c.ReportStreamId);
        /// <summary>
        /// ID потока отчетности
        /// </summary>
        public System.Guid ReportStreamId
        {
            get { return GetProperty(ReportStreamIdProperty); }
            set { SetProperty(ReportStreamIdProperty, value); }
        }
        /// <summary>
        /// Per the existing summary, this one Guid keys data for a company, a representation or a
        /// subdivision alike. Its value therefore does not say which of those kinds the node is.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> TaxPayerIdProperty = RegisterProperty<System.Guid>(c => c.TaxPayerId);
        /// <summary>
        /// ID команни либо представительства либо подразделения ЮЛ. Далее является ключем для получения разных данных по юрлицу, не важно представительство это, либо филиал, либо само ЮЛ.
        /// </summary>
        public System.Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
            set { SetProperty(TaxPayerIdProperty, value); }
        }
        public static readonly PropertyInfo<System.String> TreeNameProperty = RegisterProperty<System.String>(c => c.TreeName);
        public string TreeName
        {
            get { return GetProperty(TreeNameProperty); }
            set { SetProperty(TreeNameProperty, value); }
        }
        /// <summary>
        /// RSArvived and TPArchived are two independent flags, so a node can carry either, both or
        /// neither. The name RSArvived is spelled that way in the registration lambda and the
        /// property, and the two must stay matched.
        /// </summary>
        public static readonly PropertyInfo<System.Boolean> RSArvivedProperty = RegisterProperty<System.Boolean>(c => c.RSArvived);
        /// <summary>
        /// Признак архивности вида деятельности
        /// </summary>
        public bool RSArvived
        {
            get { return GetProperty(RSArvivedProperty); }
            set { SetProperty(RSArvivedProperty, value); }
        }
        public static readonly PropertyInfo<System.Boolean> TPArchivedProperty = RegisterProperty<System.Boolean>(c => c.TPArchived);
        /// <summary>
        /// Признак архивности налогоплательщика
        /// </summary>
        public bool TPArchived
        {
            get { return GetProperty(TPArchivedProperty); }
            set { SetProperty(TPArchivedProperty, value); }
        }
        public static readonly PropertyInfo<System.Guid> HeadTaxPayerIdProperty = RegisterProperty<System.Guid>(c => c.HeadTaxPayerId);
        /// <summary>
        /// Головной налогоплательщик (Для полноценных представительств НО = CompanyId, Для неполноценных представительств и подразделений является головным юр. лицом для них)
        /// </summary>
        public System.Guid HeadTaxPayerId
        {
            get { return GetProperty(HeadTaxPayerIdProperty); }
            set { SetProperty(HeadTaxPayerIdProperty, value); }
        }

        public static readonly PropertyInfo<System.Boolean> IsClosedProperty = RegisterProperty<System.Boolean>(c => c.IsClosed);
        /// <summary>
        /// Свернуто ли дерево.
        /// </summary>
        public bool IsClosed
        {
            get { return GetProperty(IsClosedProperty); }
            set { SetProperty(IsClosedProperty, value); }
        }

        /// <summary>
        /// The value is of type SolvPower, from the Navigator enums namespace imported above. Like
        /// the other properties, it is stored and tracked without any rule applied in this class.
        /// </summary>
        public static readonly PropertyInfo<SolvPower> LicDecorProperty = RegisterProperty<SolvPower>(c => c.LicDecor);
        /// <summary>
        /// Признак срока действия лицензии
        /// </summary>
        public SolvPower LicDecor
        {
            get { return GetProperty(LicDecorProperty); }
            set { SetProperty(LicDecorProperty, value); }
        }

        public static NavigationTreeItemEdit RefreshNavTreeItem(RefreshTaxPayerNodeInNavigatorCriteria taxPayerId)
        {
            // DataPortal.Fetch passes the criteria object on, and CSLA picks the factory fetch
            // method whose parameter matches RefreshTaxPayerNodeInNavigatorCriteria. The parameter
            // is that criteria object despite its name, and the call returns a single node rather
            // than a list.
            return DataPortal.Fetch<NavigationTreeItemEdit>(taxPayerId);
        }
    }
}
