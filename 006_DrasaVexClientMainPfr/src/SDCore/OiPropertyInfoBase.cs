using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using DrasaVex.CoreLib.Meta;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.SDCore {
/// <summary>
/// Информация о свойстве записи.
/// </summary>
public abstract class OiPropertyInfoBase {

	#region Generic Info
	/// <summary>
	/// ПОЛУЧИТЬ тип, в котором определено свойство записи.
	/// </summary>
	public abstract Type RecordType { get; }

	/// <summary>
	/// ПОЛУЧИТЬ тип значения свойства записи.
	/// </summary>
	public abstract Type ValueType { get; }

	/// <summary>
	/// ПОЛУЧИТЬ информацию о типе данных свойства записи.
	/// </summary>
	public abstract GenericTypeInfoBase ValueTypeInfo { get; }


	/// <summary>
	/// ПОЛУЧИТЬ структурный тип свойства записи.
	/// </summary>
	public OiPropStructuralType StructuralType { get; protected set; }

	/// <summary>
	/// ПОЛУЧИТЬ индекс свойства записи (в реестре информации свойств записи).
	/// </summary>
	public int Index { get; protected set; }

	/// <summary>
	/// ПОЛУЧИТЬ имя свойства записи.
	/// </summary>
	public string Name { get; protected set; }

	/// <summary>
	/// ПОЛУЧИТЬ описание свойства записи.
	/// </summary>
	public string Caption { get; protected set; }

	/// <summary>
	/// ПОЛУЧИТЬ флаги свойства.
	/// </summary>
	public OiPropertyFlags Flags { get; protected set; }

	/// <summary>
	/// ПОЛУЧИТЬ доступнг ли на запись значению свойства.
	/// </summary>
	public bool IsReadOnly { get; protected set; }

	/// <summary>
	/// ПОЛУЧИТЬ автоматически ли создаётся под-запись, если свойство хранение записей.
	/// </summary>
	public bool IsAutoCreate { get; protected set; }

	/// <summary>
	/// Аргументы события PropertyChanged.
	/// </summary>
	public PropertyChangedEventArgs PropChangedArgs { get; protected set; }

	/// <summary>
	/// ПОЛУЧИТЬ и УСТАНОВИТЬ информацию о других свойствах записи, которые зависят от текущего свойства
	/// (информацию о том, какие события PropertyChanged нужно "возбуждать" для зависимых свойств
	/// при смене текущего свойства).
	/// </summary>
	public List<OiPropertyDependencyInfo> Dependencies_OnSetProperty { get; set; }


	/// <summary>
	/// ПОЛУЧИТЬ исключение <see cref="ArgumentException" />, указывающее на неконвертируемость типов.
	/// </summary>
	/// <param name="aFrom">Тип-источник.</param>
	/// <param name="aTo">Тип-приемник.</param>
	/// <returns>Исключение.</returns>
	protected static ArgumentException CreateInvalidCastExpeption(Type aFrom, Type aTo) {
		// The message names whichever types are known. Either argument may be null without causing
		// a further exception.
		if ((aFrom != null) && (aTo != null)) {
			// The message text stays in Russian to match the other user-facing messages of this
			// client.
			return new ArgumentException("Несоответствие типов (отсутствует преобразование из " + aFrom.ToString() + " в " + aTo.ToString() + ").");
		} else if (aFrom != null) {
			return new ArgumentException("Несоответствие типов (отсутствует преобразование из " + aFrom.ToString() + ").");
		} else if (aTo != null) {
			return new ArgumentException("Несоответствие типов (отсутствует преобразование в " + aTo.ToString() + ").");
		} else {
			return new ArgumentException("Несоответствие типов.");
		}
	}
	#endregion

	#region Casting & Manipulation
	/// <summary>
	/// УСТАНОВИТЬ Null значение свойства записи.
	/// </summary>
	public abstract void SetToNull(IOiBindableRecord aRecord);

	/// <summary>
	/// ПОЛУЧИТЬ признак Null значения свойства записи.
	/// </summary>
	public abstract bool HasValue(IOiBindableRecord aRecord);

	/// <summary>
	/// ПОЛУЧИТЬ строковое значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract String GetAs_String(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ строковое значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_String(IOiBindableRecord aRecord, String aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ целочисленное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Int32 GetAs_Int(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ целочисленное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_Int(IOiBindableRecord aRecord, Int32 aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ целочисленное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Int32? GetAs_NuInt(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ целочисленное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_NuInt(IOiBindableRecord aRecord, Int32? aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ целочисленное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Int64 GetAs_Int64(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ целочисленное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_Int64(IOiBindableRecord aRecord, Int64 aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ целочисленное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Int64? GetAs_NuInt64(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ целочисленное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_NuInt64(IOiBindableRecord aRecord, Int64? aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ десятичное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Decimal GetAs_Dec(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ десятичное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_Dec(IOiBindableRecord aRecord, Decimal aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ десятичное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Decimal? GetAs_NuDec(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ десятичное значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_NuDec(IOiBindableRecord aRecord, Decimal? aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ значение свойства записи с плавающей точкой.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Double GetAs_Double(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ значение свойства записи с плавающей точкой.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_Double(IOiBindableRecord aRecord, Double aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ значение свойства записи с плавающей точкой.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Double? GetAs_NuDouble(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ значение свойства записи с плавающей точкой.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_NuDouble(IOiBindableRecord aRecord, Double? aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ DateTime? значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract DateTime? GetAs_NuDate(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ DateTime значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_NuDate(IOiBindableRecord aRecord, DateTime? aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ Bool значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Boolean GetAs_Bool(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ Boolean значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_Bool(IOiBindableRecord aRecord, Boolean aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ Boolean значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract Boolean? GetAs_NuBool(IOiBindableRecord aRecord, bool aForceConvert);

	/// <summary>
	/// УСТАНОВИТЬ Boolean значение свойства записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	/// <param name="aValue">Значение свойства записи.</param>
	/// <param name="aForceConvert">Значение, определяющее, нужно ли попытаться конвертировать тип свойства в больший, если конвертация в требуемый тип невозможна.</param>
	public abstract void SetFrom_NuBool(IOiBindableRecord aRecord, Boolean? aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ объектное представление записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	public abstract object GetAs_SubRecord(IOiBindableRecord aRecord);

	/// <summary>
	/// УСТАНОВИТЬ значение свойства записи из объекта.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	public abstract void SetFrom_Object(IOiBindableRecord aRecord, Object aValue, bool aForceConvert);

	/// <summary>
	/// ПОЛУЧИТЬ список записей объектное представление записи.
	/// </summary>
	/// <param name="aRecord">Запись.</param>
	public abstract object GetAs_List(IOiBindableRecord aRecord);

	#endregion
}
}
