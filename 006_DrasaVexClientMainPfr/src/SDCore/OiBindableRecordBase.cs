using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections;
using System.Linq.Expressions;
using DrasaVex.CoreLib.Meta;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.SDCore {
/// <summary>
/// Запись данных с отслеживаемыми свойствами.
/// </summary>
public abstract class OiBindableRecordBase : IOiBindableRecord, INotifyPropertyChanged {

	/// <summary>
	/// Создать.
	/// </summary>
	public OiBindableRecordBase() {
	}

	#region Parent & childs
	/// <summary>
	/// Родительская запись, или NULL.
	/// </summary>
	public IOiBindableRecord Parent = null;

	/// <summary>
	/// Информация о свойстве родительской записи, которое хранит текущую запись (т.е. через которое текущая запись попадает в родительскую).
	/// В случае, если родительской записи нет (свойство Parent равно null), то это свойство также имеет значение null.
	/// </summary>
	public OiPropertyInfoBase InParentProperty = null;

	/// <summary>
	/// ПОЛУЧИТЬ всех дочерних объектов-записей.
	/// </summary>
	/// <returns></returns>
	protected IEnumerable<IOiBindableRecord> AllOiBindableChilds() {
		// Sub-record properties are yielded first and list properties after, each in registration
		// order. A property whose current value is null or not an IOiBindableRecord is skipped, so
		// an empty registry yields nothing.
		if (SubRecordProperties != null) {
			foreach (OiPropertyInfoBase subrecProp in SubRecordProperties) {
				// This read goes through the property info rather than the backing field. Whether
				// it triggers auto-creation depends on GetAs_SubRecord, which is not in this
				// class.
				if (subrecProp.GetAs_SubRecord(this) as IOiBindableRecord is IOiBindableRecord subrecValue) {
					yield return subrecValue;
				}
			}
		}
		if (ListProperties != null) {
			foreach (OiPropertyInfoBase listProp in ListProperties) {
				if (listProp.GetAs_List(this) as IOiBindableRecord is IOiBindableRecord listValue) {
					yield return listValue;
				}
			}
		}
	}

	/// <summary>
	/// ДОБАВИТЬ в хешер запись, не реализующую IFieldsHasheable: простые свойства строкой, под-записи вложенно (списки не добавляются).
	/// </summary>
	protected static void AddPropertiesToHasher(DrasaVex.CoreLib.Crypto.FieldsHasher aHasher, OiBindableRecordBase aRecord) {
		if (aRecord == null) { aHasher.AddNullReference(); return; }
		aHasher.Dive();
		foreach (OiPropertyInfoBase prop in aRecord.Properties) {
			if (prop.StructuralType == OiPropStructuralType.Simple)
				aHasher.Add(prop.GetAs_String(aRecord, true));
			else if (prop.StructuralType == OiPropStructuralType.SubRecord)
				AddPropertiesToHasher(aHasher, prop.GetAs_SubRecord(aRecord) as OiBindableRecordBase);
		}
		aHasher.Undive();
	}

	#endregion

	#region Unleashing

	/// <summary>
	/// Запись "отравлена", иначе - распределённые свойства, должны будут распространить эту "отравленность" на свой состав.
	/// </summary>
	public bool IsUnleashed {
		// Reads only the local flag. Children receive the value when it is set or when they are
		// auto-created, not when this getter runs.
		get {
			return fIsUnleashed;
		}
		set {
			// The equality check stops repeated assignments from walking the child tree again and
			// from raising OnIsUnleashedChanged a second time.
			if (fIsUnleashed != value) {
				fIsUnleashed = value;
				// Only children that already exist receive the new value. Children created later
				// copy it in GetSubRecord or GetList, so the whole tree stays consistent without
				// eager creation.
				if (SubRecordProperties != null) {
					foreach (OiPropertyInfoBase subrecProp in SubRecordProperties) {
						if (subrecProp.GetAs_SubRecord(this) as IOiBindableRecord is IOiBindableRecord subrecValue) {
							subrecValue.IsUnleashed = value;
						}
					}
				}
				if (ListProperties != null) {
					foreach (OiPropertyInfoBase listProp in ListProperties) {
						if (listProp.GetAs_List(this) as IOiBindableRecord is IOiBindableRecord listValue) {
							listValue.IsUnleashed = value;
						}
					}
				}
				// The hook runs after every existing child has been updated. An override can
				// therefore rely on the whole subtree already carrying the new value.
				OnIsUnleashedChanged();
			}
		}
	}
	private bool fIsUnleashed = false; 

	/// <summary>
	/// Событие: смена флага IsUnleashed.
	/// </summary>
	protected virtual void OnIsUnleashedChanged() {
	}

	#endregion

	#region PropertyChanged_Handlind

	/// <summary>
	/// { event } Свойство записи {aPropInfo} изменило своё значение.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Разрешить отправление событий PropertyChanged на все свойства объекта (включая свзянные с родительской записью под-записи).
	/// </summary>
	public bool AllowPropertyChangedEvents = true;

	/// <summary>
	/// ВЫПОЛНИТЬ отправление события NotifyPropertyChanged() для всех подписчиков.
	/// </summary>
	public void OperatePropertyChanged(OiPropertyInfoBase aPropInfo) {
		// When AllowPropertyChangedEvents is false, the change is dropped entirely. Nothing is
		// marked pending and the parent is not notified, so ResumePropertyChangedEvents will not
		// replay it later.
		if (AllowPropertyChangedEvents) {
			// While suspended, only a flag is set. The property name and any dependent
			// notifications are lost, and on resume only one parent notification is sent.
			if (fPropertyChangedSuspendCount > 0) {
				// На время подавления выставить флак наличия ожидающего изменения свойства ...
				fPropertyChangedIsPending = true;
				return;
			}
			// Отправлять события о смене данного свойства ...
			if (aPropInfo != null) { 
				if (PropertyChanged != null)
					PropertyChanged.Invoke(this, aPropInfo.PropChangedArgs);
				// Отправлять зависимые свойства
				if (aPropInfo.Dependencies_OnSetProperty != null) {
					NotifyDependentProperties_SetProperty(aPropInfo);
				}
			}
			// Уведомить родительскую запись о необходимости отправки
			if (Parent != null) {
				// The parent receives the property through which this record is attached, not the
				// changed property itself. It reports that slot as changed on itself, and the
				// chain repeats up to the root.
				Parent.OperateChildPropertyChanged(InParentProperty);
			}
		}
	}

	/// <summary>
	/// The master property is ignored. The slave is handled as if it had changed on this record, so
	/// suspension and further bubbling to this record's parent still apply.
	/// </summary>
	void IOiBindableRecord.OperateDependentPropertyChanged(OiPropertyInfoBase aMasterPropInfo, OiPropertyInfoBase aSlavePropInfo) {
		OperatePropertyChanged(aSlavePropInfo);
	}

	void IOiBindableRecord.OperateChildPropertyChanged(OiPropertyInfoBase aPropInfo) {
		// The hook is skipped while this record is suspended. OperatePropertyChanged then only
		// marks the change as pending and does not bubble it.
		if (fPropertyChangedSuspendCount == 0) {
			OnChildPropertyChanged(aPropInfo);
		}
		OperatePropertyChanged(aPropInfo);
	}

	protected virtual void OnChildPropertyChanged(OiPropertyInfoBase aPropInfo) {
	}


	/// <summary>
	/// Отправить событие PropertyChanged для указанного свойства записи.
	/// </summary>
	/// <param name="aArgs">Аргументы события PropertyChanged.</param>
	protected void RaisePropertyChanged(PropertyChangedEventArgs aArgs) {
		if (PropertyChanged != null)
			PropertyChanged.Invoke(this, aArgs);
	}

	/// <summary>
	/// Отправить событие PropertyChanged для указанного свойства записи.
	/// </summary>
	/// <param name="aProp">Информация свойстве записи PropertyChanged.</param>
	protected void RaisePropertyChanged(OiPropertyInfoBase aProp) {
		if (PropertyChanged != null)
			PropertyChanged.Invoke(this, aProp.PropChangedArgs);
	}

	#region PropChanged SUSPENDING

	/// <summary>
	/// Счетчик вложенности обработки изменений свойств записи.
	/// </summary>
	protected int fPropertyChangedSuspendCount = 0;

	/// <summary>
	/// Флак - произошло вполнение свойства записи PropertyChanged во время подавления.
	/// </summary>
	protected bool fPropertyChangedIsPending = false;

	/// <summary>
	/// Инкрементировать счетчик вложенности подавления обработки изменений свойств записи - <see cref="OperatePropertyChanged"/>.
	/// </summary>
	public void SuspendPropertyChangedEvents() {
		fPropertyChangedSuspendCount++;
	}

	/// <summary>
	/// Декрементировать счетчик вложенности подавления обработки изменений свойств записи - <see cref="OperatePropertyChanged"/>.
	/// Если произошли изменения во время блокировки, отправляется одно событие <see cref="OperatePropertyChanged"/> для свойства <see cref="InParentProperty"/>, иначе событие не отправляется.
	/// </summary>
	public void ResumePropertyChangedEvents(bool aSuppressPendingNotification = false) {
		// Calls must pair with SuspendPropertyChangedEvents. An extra resume drives the counter
		// below zero, and it will not return to zero at the next suspend/resume pair.
		fPropertyChangedSuspendCount--;
		// Если выдавались события PropertyChanged, то выдать одно событие на родительскую запись
		if ((fPropertyChangedSuspendCount == 0) && (fPropertyChangedIsPending)) {
			fPropertyChangedIsPending = false;
			// Even when the notification is suppressed, the pending flag has already been cleared,
			// so the change is not carried into a later resume.
			if (!aSuppressPendingNotification) {
				if (Parent != null) {
					// On resume, no PropertyChanged is raised on this record and its dependents
					// are not notified. Only the parent hears about the change, through
					// InParentProperty.
					Parent.OperateChildPropertyChanged(InParentProperty);
				}
			}
		}
	}

	#endregion

	/// <summary>
	/// Отправить события о смене свойств, которые зависят от aPropInfo.
	/// </summary>
	private void NotifyDependentProperties_SetProperty(OiPropertyInfoBase aPropInfo) {
		if (aPropInfo.Dependencies_OnSetProperty != null) {
			foreach (OiPropertyDependencyInfo depInfo in aPropInfo.Dependencies_OnSetProperty) {
				switch (depInfo.SlavePlace) { 
					// A dependent on the same record raises PropertyChanged directly. This
					// bypasses suspension and does not notify the parent for the slave property.
					case OiDependentPropertyPlace.ThisRecord:{
						RaisePropertyChanged(depInfo.SlaveProperty.PropChangedArgs);
						}break;
					case OiDependentPropertyPlace.ParentRecord: {
						// A dependent on the parent is routed through the parent so that the
						// parent's own suspension and bubbling rules apply. It is dropped when
						// there is no parent.
						if (Parent != null) {
							Parent.OperateDependentPropertyChanged(aPropInfo, depInfo.SlaveProperty);
						}
						} break;
				}
			}
		}
	}
	#endregion

	#region IOiBindableRecord
	IOiBindableRecord IOiBindableRecord.Parent {
		get { return Parent; }
		set { Parent = value; }
	}
	OiPropertyInfoBase IOiBindableRecord.InParentProperty {
		get { return InParentProperty; }
		set { InParentProperty = value; }
	}
	#endregion

	#region Properties

	/// <summary>
	/// ПОЛУЧИТЬ реестр всех свойств записи.
	/// </summary>
	protected abstract List<OiPropertyInfoBase> Properties {
		get;
	}

	/// <summary>
	/// ПОЛУЧИТЬ свойств записи, хранящих другие записи (одиночные).
	/// </summary>
	protected abstract List<OiPropertyInfoBase> SubRecordProperties {
		get;
	}

	/// <summary>
	/// ПОЛУЧИТЬ свойств записи, хранящих другие записи (множественные).
	/// </summary>
	protected abstract List<OiPropertyInfoBase> ListProperties {
		get;
	}

	#endregion

	#region DependentProperty

	/// <summary>
	/// ЗАРЕГИСТРИРОВАТЬ свойство aSlaveProp, которое зависит от свойство aMasterProp в текущей записи (выполнить регистрацию в этой записи).
	/// </summary>
	protected static void RegisterDependency_OnChangeMasterProperty(OiPropertyInfoBase aSlaveProp, OiPropertyInfoBase aMasterProp) {
		// The registries are static per record type, so this mutates shared metadata. Registering
		// the same pair twice raises the dependent notification twice.
		if (aMasterProp.Dependencies_OnSetProperty == null) {
			aMasterProp.Dependencies_OnSetProperty = new List<OiPropertyDependencyInfo>();
		}
		aMasterProp.Dependencies_OnSetProperty.Add(new OiPropertyDependencyInfo { SlavePlace = OiDependentPropertyPlace.ThisRecord, SlaveProperty = aSlaveProp });
	}

	/// <summary>
	/// ЗАРЕГИСТРИРОВАТЬ свойство aSlaveProp, которое зависит от свойства aMasterProps в текущей записи (выполнить регистрацию в этой записи).
	/// </summary>
	protected static void RegisterDependency_OnChangeMasterProperty(OiPropertyInfoBase aSlaveProp, IEnumerable<OiPropertyInfoBase> aMasterProps) {
		// Each master receives its own entry for the same slave. A change to any one of the
		// masters raises the slave's notification.
		foreach (OiPropertyInfoBase propInfo in aMasterProps) {
			if (propInfo.Dependencies_OnSetProperty == null) {
				propInfo.Dependencies_OnSetProperty = new List<OiPropertyDependencyInfo>();
			}
			propInfo.Dependencies_OnSetProperty.Add(new OiPropertyDependencyInfo { SlavePlace = OiDependentPropertyPlace.ThisRecord, SlaveProperty = aSlaveProp });
		}
	}

	#endregion
}


/// <summary>
/// Запись данных с отслеживаемыми свойствами.
/// </summary>
/// <typeparam name="TRecord"></typeparam>
public class OiBindableRecord<TRecord> : OiBindableRecordBase where TRecord : OiBindableRecord<TRecord> {

	#region Registration

	#region Properties

	/// <summary>
	/// Реестр всех свойств записи.
	/// </summary>
	protected static readonly List<OiPropertyInfoBase> fProperties = new List<OiPropertyInfoBase>(); 

	/// <summary>
	/// ПОЛУЧИТЬ реестр всех свойств записи.
	/// </summary>
	protected override List<OiPropertyInfoBase> Properties {
		// Each closed generic type TRecord has its own static registries. Every instance of one
		// record type shares the same list.
		get { return fProperties; }
	}

	/// <summary>
	/// Реестр свойств записи, хранящих другие записи (одиночные).
	/// </summary>
	protected static List<OiPropertyInfoBase> fSubRecordProperties = null;

	/// <summary>
	/// ПОЛУЧИТЬ свойств записи, хранящих другие записи (одиночные).
	/// </summary>
	protected override List<OiPropertyInfoBase> SubRecordProperties {
		// This stays null until the first RegisterSubRecord call. Callers such as
		// AllOiBindableChilds check for null rather than expecting an empty list.
		get { return fSubRecordProperties; }
	}

	/// <summary>
	/// Реестр свойств записи, хранящих другие записи (множественные).
	/// </summary>
	protected static List<OiPropertyInfoBase> fListProperties = null;

	/// <summary>
	/// ПОЛУЧИТЬ свойств записи, хранящих другие записи (множественные).
	/// </summary>
	protected override List<OiPropertyInfoBase> ListProperties {
		// This stays null until the first RegisterList call, the same as the sub-record registry.
		get { return fListProperties; }
	}
	#endregion

	/// <summary>
	/// Информация о свойстве записи.
	/// </summary>
	/// <typeparam name="TValue">Тип значения свойства.</typeparam>
	public class OiPropertyInfo<TValue> : OiPropertyInfo<TRecord, TValue> {
		/// <summary>
		/// Создать.
		/// </summary>
		/// <param name="aIndex">Индекс свойства</param>
		/// <param name="aPropExpression">Выражение.</param>
		public OiPropertyInfo(int aIndex, Expression<Func<TRecord, TValue>> aPropExpression) 
				: base(aIndex, aPropExpression) { }

		/// <summary>
		/// Создать.
		/// </summary>
		/// <param name="aIndex">Индекс свойства</param>
		/// <param name="aPropExpression">Выражение.</param>
		/// <param name="aFlags">Флаги.</param>
		public OiPropertyInfo(int aIndex, Expression<Func<TRecord, TValue>> aPropExpression, OiPropertyFlags aFlags) 
				: base(aIndex, aPropExpression, aFlags) { }

		/// <summary>
		/// Создать.
		/// </summary>
		/// <param name="aIndex">Индекс свойства</param>
		/// <param name="aPropExpression">Выражение.</param>
		/// <param name="aCaption">Описание.</param>
		public OiPropertyInfo(int aIndex, Expression<Func<TRecord, TValue>> aPropExpression, string aCaption) 
				: base(aIndex, aPropExpression, aCaption) { }

		/// <summary>
		/// Создать.
		/// </summary>
		/// <param name="aIndex">Индекс свойства</param>
		/// <param name="aPropExpression">Выражение.</param>
		/// <param name="aFlags">Флаги.</param>
		/// <param name="aCaption">Описание.</param>
		public OiPropertyInfo(int aIndex, Expression<Func<TRecord, TValue>> aPropExpression, OiPropertyFlags aFlags, string aCaption) 
				: base(aIndex, aPropExpression, aFlags, aCaption) { }
	}

	/// <summary>
	/// ЗАРЕГИСТРИРОВАТЬ свойство записи.
	/// </summary>
	/// <typeparam name="TValue">Тип значения.</typeparam>
	/// <param name="aPropExpression">Выражение свойства.</param>
	/// <returns></returns>
	protected static OiPropertyInfo<TValue> RegisterProperty<TValue>(Expression<Func<TRecord, TValue>> aPropExpression) {
		// The index equals the position in fProperties: the first registered property gets 0, the
		// next 1. Registration order therefore fixes each Index, and the list must only ever be
		// appended to.
		OiPropertyInfo<TValue> rslt = new OiPropertyInfo<TValue>(fProperties.Count, aPropExpression);
		fProperties.Add(rslt);
		return rslt;
	}

	/// <summary>
	/// ЗАРЕГИСТРИРОВАТЬ свойство записи.
	/// </summary>
	/// <typeparam name="TValue">Тип значения.</typeparam>
	/// <param name="aPropExpression">Выражение свойства.</param>
	/// <param name="aCaption">Описание свойства.</param>
	/// <returns></returns>
	protected static OiPropertyInfo<TValue> RegisterProperty<TValue>(Expression<Func<TRecord, TValue>> aPropExpression, string aCaption) {
		OiPropertyInfo<TValue> rslt = new OiPropertyInfo<TValue>(fProperties.Count, aPropExpression, aCaption);
		fProperties.Add(rslt);
		return rslt;
	}
	/// <summary>
	/// ЗАРЕГИСТРИРОВАТЬ свойство записи.
	/// </summary>
	/// <typeparam name="TValue">Тип значения.</typeparam>
	/// <param name="aPropExpression">Выражение свойства.</param>
	/// <param name="aFlags">Флаги свойства.</param>
	/// <param name="aCaption">Описание свойства.</param>
	/// <returns></returns>
	protected static OiPropertyInfo<TValue> RegisterProperty<TValue>(Expression<Func<TRecord, TValue>> aPropExpression, OiPropertyFlags aFlags, string aCaption) {
		OiPropertyInfo<TValue> rslt = new OiPropertyInfo<TValue>(fProperties.Count, aPropExpression, aFlags, aCaption);
		fProperties.Add(rslt);
		return rslt;
	}

	/// <summary>
	/// ЗАРЕГИСТРИРОВАТЬ свойство записи.
	/// </summary>
	/// <typeparam name="TValue">Тип значения.</typeparam>
	/// <param name="aPropExpression">Выражение свойства.</param>
	/// <param name="aFlags">Флаги свойства.</param>
	/// <returns></returns>
	protected static OiPropertyInfo<TValue> RegisterProperty<TValue>(Expression<Func<TRecord, TValue>> aPropExpression, OiPropertyFlags aFlags) {
		OiPropertyInfo<TValue> rslt = new OiPropertyInfo<TValue>(fProperties.Count, aPropExpression, aFlags);
		fProperties.Add(rslt);
		return rslt;
	}

	/// <summary>
	/// ЗАРЕГИСТРИРОВАТЬ свойство записи, в которое помещается под-запись (создаётся автоматически при первом же обращении к свойству).
	/// </summary>
	/// <typeparam name="TValue"></typeparam>
	/// <param name="aPropExpression">Выражение свойства.</param>
	/// <param name="aCaption">Описание свойства.</param>
	/// <returns></returns>
	protected static OiPropertyInfo<TValue> RegisterSubRecord<TValue>(Expression<Func<TRecord, TValue>> aPropExpression, string aCaption) 
			where TValue : IOiBindableRecord {
		// A sub-record is also added to fProperties, so it takes the next Index just like a plain
		// property. It is additionally tracked for the IsUnleashed cascade and for child
		// enumeration.
		OiPropertyInfo<TValue> rslt = new OiPropertyInfo<TValue>(fProperties.Count, aPropExpression, OiPropertyFlags.SubRecord | OiPropertyFlags.AutoCreate, aCaption);
		fProperties.Add(rslt);
		if (fSubRecordProperties == null) {
			fSubRecordProperties = new List<OiPropertyInfoBase>();
		}
		fSubRecordProperties.Add(rslt);
		return rslt;
	}

	/// <summary>
	/// ЗАРЕГИСТРИРОВАТЬ свойство записи, в которое помещается множественная под-запись (создаётся автоматически при первом же обращении к свойству).
	/// </summary>
	/// <typeparam name="TValue"></typeparam>
	/// <param name="aPropExpression">Выражение свойства.</param>
	/// <param name="aCaption">Описание свойства.</param>
	/// <returns></returns>
	protected static OiPropertyInfo<TValue> RegisterList<TValue>(Expression<Func<TRecord, TValue>> aPropExpression, string aCaption) 
			where TValue : IOiBindableRecord {
		// A list property is registered like a sub-record but tracked in the separate list
		// registry.
		OiPropertyInfo<TValue> rslt = new OiPropertyInfo<TValue>(fProperties.Count, aPropExpression, OiPropertyFlags.List | OiPropertyFlags.AutoCreate, aCaption);
		fProperties.Add(rslt);
		if (fListProperties == null) {
			fListProperties = new List<OiPropertyInfoBase>();
		}
		fListProperties.Add(rslt);
		return rslt;
	}

	#endregion

	#region GetProperty

	/// <summary>
	/// ПОЛУЧИТЬ значение свойства записи.
	/// </summary>
	/// <returns></returns>
	protected TValue GetProperty<TValue>(OiPropertyInfo<TValue> aPropInfo, ref TValue aStoringField) where TValue : struct {
		return aStoringField;
	}

	/// <summary>
	/// ПОЛУЧИТЬ значение свойства записи.
	/// </summary>
	/// <returns></returns>
	protected TValue? GetProperty<TValue>(OiPropertyInfo<TValue?> aPropInfo, ref TValue? aStoringField) where TValue : struct  {
		return aStoringField;
	}

	/// <summary>
	/// ПОЛУЧИТЬ значение свойства записи.
	/// </summary>
	/// <returns></returns>
	protected string GetProperty(OiPropertyInfo<string> aPropInfo, ref string aStoringField) {
		return aStoringField;
	}

	/// <summary>
	/// ПОЛУЧИТЬ значение свойства записи, запись свойства при "отравлении" которой в "пересчитывает" значение этого свойства.
	/// </summary>
	/// <returns></returns>
	protected TValue GetUnleashableProperty<TValue>(OiPropertyInfo<TValue> aPropInfo, ref TValue aStoringField, Func<TValue> aCalcFunction) where TValue : struct {
		// While unleashed, every read calls aCalcFunction and overwrites the stored field. No
		// change notification is raised for the new value.
		if (IsUnleashed) {
			aStoringField = aCalcFunction.Invoke();
			return aStoringField;
		} else {
			return aStoringField;
		}
	}

	/// <summary>
	/// ПОЛУЧИТЬ значение свойства записи, запись свойства при "отравлении" которой в "пересчитывает" значение этого свойства.
	/// </summary>
	/// <returns></returns>
	protected TValue? GetUnleashableProperty<TValue>(OiPropertyInfo<TValue?> aPropInfo, ref TValue? aStoringField, Func<TValue?> aCalcFunction) where TValue : struct  {
		if (IsUnleashed) {
			aStoringField = aCalcFunction.Invoke();
			return aStoringField;
		} else {
			return aStoringField;
		}
	}

	/// <summary>
	/// ПОЛУЧИТЬ значение свойства записи, запись свойства при "отравлении" которой в "пересчитывает" значение этого свойства.
	/// </summary>
	/// <returns></returns>
	protected string GetUnleashableProperty(OiPropertyInfo<string> aPropInfo, ref string aStoringField, Func<string> aCalcFunction) {
		if (IsUnleashed) {
			aStoringField = aCalcFunction.Invoke();
			return aStoringField;
		} else {
			return aStoringField;
		}
	}

	/// <summary>
	/// ПОЛУЧИТЬ под-запись свойства записи.
	/// Если свойство автосоздающееся, то под-запись создатся автоматически, в случае обращения.
	/// </summary>
	/// <typeparam name="TValue"></typeparam>
	/// <returns></returns>
	protected TValue GetSubRecord<TValue>(OiPropertyInfo<TValue> aPropInfo, ref TValue aStoringField) where TValue : IOiBindableRecord, new() {
		// Creation happens on first read, so a record that is never read has no child. The child
		// is wired to this record before being returned, so its first change already bubbles here.
		if ((aStoringField == null) && (aPropInfo.IsAutoCreate)) {
			aStoringField = new TValue();
			aStoringField.Parent = this;
			aStoringField.InParentProperty = aPropInfo;
			// The new child copies the current IsUnleashed mode because the setter cascade only
			// reached children that already existed.
			aStoringField.IsUnleashed = IsUnleashed;
		}
		return aStoringField;
	}

	/// <summary>
	/// ПОЛУЧИТЬ список (множественную под-запись) свойства записи.
	/// Если свойство автосоздающееся, то список (множественная под-запись) создатся автоматически, в случае обращения.
	/// </summary>
	/// <typeparam name="TValue"></typeparam>
	/// <returns></returns>
	protected TValue GetList<TValue>(OiPropertyInfo<TValue> aPropInfo, ref TValue aStoringField) where TValue : IOiBindableRecord, new() {
		// The same lazy-creation rules as GetSubRecord apply here, with the child linked through
		// this list property.
		if ((aStoringField == null) && (aPropInfo.IsAutoCreate)) {
			aStoringField = new TValue();
			aStoringField.Parent = this;
			aStoringField.InParentProperty = aPropInfo;
			aStoringField.IsUnleashed = IsUnleashed;
		}
		return aStoringField;
	}
	#endregion

	#region SetProperty

	/// <summary>
	/// УСТАНОВИТЬ значение свойства записи.
	/// </summary>
	protected void SetProperty<TValue>(OiPropertyInfo<TValue> aPropInfo, ref TValue aStoringField, TValue aNewValue) where TValue : struct {
		// This relies on TValue.Equals. A value equal to the stored one changes nothing and raises
		// no event.
		if (!aStoringField.Equals(aNewValue)) {
			aStoringField = aNewValue;
			// Интактность для пользователя должна быть обеспечена доступами к свойствам
			OperatePropertyChanged(aPropInfo);
		}
	}

	/// <summary>
	/// УСТАНОВИТЬ значение свойства записи.
	/// </summary>
	protected void SetProperty<TValue>(OiPropertyInfo<TValue?> aPropInfo, ref TValue? aStoringField, TValue? aNewValue) where TValue : struct  {
		bool valuesAreEqual = false;
		// null → null counts as equal, and null → value or value → null counts as a change. This
		// avoids calling .Value on an empty nullable.
		if (aNewValue.HasValue) {
			if (aStoringField.HasValue) {
				valuesAreEqual = aStoringField.Value.Equals(aNewValue.Value);
			} else {
				valuesAreEqual = false;
			}
		} else {
			valuesAreEqual = !aStoringField.HasValue;
		}
		if (!valuesAreEqual) {
			aStoringField = aNewValue;
			// Интактность для пользователя должна быть обеспечена доступами к свойствам
			OperatePropertyChanged(aPropInfo);
		}
		}

	/// <summary>
	/// УСТАНОВИТЬ значение свойства записи.
	/// </summary>
	protected void SetProperty(OiPropertyInfo<string> aPropInfo, ref string aStoringField, string aNewValue) {
		bool valuesAreEqual = false;
		// Null and empty string are treated as the same value. Switching between them stores the
		// new value but raises no notification.
		bool oldIsNull = aStoringField.IsNullOrEmpty();
		bool newIsNull = aNewValue.IsNullOrEmpty();
		if (!(oldIsNull || newIsNull)) {
			valuesAreEqual = aStoringField == aNewValue;
		} else {
			valuesAreEqual = oldIsNull && newIsNull;
		}
		if (!valuesAreEqual) {
			aStoringField = aNewValue;
			// Интактность для пользователя должна быть обеспечена доступами к свойствам
			OperatePropertyChanged(aPropInfo);
		}
	}

	/// <summary>
	/// УСТАНОВИТЬ значение свойства записи, получатель которой "отравит" запись свойства.
	/// После отравленя записи свойства, при повторном обращении к значению свойства, "пересчитает" значение этого свойства.
	/// </summary>
	protected void SetUnleashableProperty<TValue>(OiPropertyInfo<TValue> aPropInfo, ref TValue aStoringField, TValue aNewValue) where TValue : struct {
		// This does not mark the record as unleashed. It only stores the value and notifies like a
		// plain SetProperty.
		SetProperty(aPropInfo, ref aStoringField, aNewValue);
	}

	/// <summary>
	/// УСТАНОВИТЬ значение свойства записи, получатель которой "отравит" запись свойства.
	/// После отравленя записи свойства, при повторном обращении к значению свойства, "пересчитает" значение этого свойства.
	/// </summary>
	protected void SetUnleashableProperty<TValue>(OiPropertyInfo<TValue?> aPropInfo, ref TValue? aStoringField, TValue? aNewValue) where TValue : struct  {
		SetProperty(aPropInfo, ref aStoringField, aNewValue);
	}

	/// <summary>
	/// УСТАНОВИТЬ значение свойства записи, получатель которой "отравит" запись свойства.
	/// После отравленя записи свойства, при повторном обращении к значению свойства, "пересчитает" значение этого свойства.
	/// </summary>
	protected void SetUnleashableProperty(OiPropertyInfo<string> aPropInfo, ref string aStoringField, string aNewValue)
			{
		SetProperty(aPropInfo, ref aStoringField, aNewValue);
	}

	#endregion

}

}
