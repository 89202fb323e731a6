namespace DrasaVex.CoreLib.Xml
{
	/// <summary>
	/// Действия, которые выполнил OnModify при обработке элемента.
	/// В кодах последовательно, чтобы сложная функция могла проверить, что действие
	/// происходило над элементом, например Result >= 0.
	/// Делалась для того, чтобы можно было проконтролировать действия над XML в тех случаях,
	/// когда нельзя поссылаться на изменяемые элементы (как удалить старый и приложить рядом? -
	/// ведь мы не обязаны будем вызвать потом Remove...)
	/// </summary>
	public enum EnXmlModHookAction
	{
		/// <summary>
		/// Сделал очередное действие по-умолчанию.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Текущий elem был в Document.Root заменён на Result.
		/// </summary>
		Replaced = 1,

		/// <summary>
		/// Текущий elem был удалён из Document.Root и его дочерних узлов.
		/// Используется не только для .Remove(), но и для полностью очищения дочерних элементов (а-ля ''items[i].Elements.Remove()'').
		/// </summary>
		Deleted = 2,

		/// <summary>
		/// Запущена обработка, которая не является таковой: например, для списка имён переменных в DEFINE
		/// она запускается для каждого имени.
		/// </summary>
		Processed = 3,
	}

	/// <summary>
	/// Форматы XML-даты.
	/// </summary>
	public enum XmlDateFormat
	{
		/// <summary>
		/// Обычный "русский" формат: ДД.ММ.ГГ (можно ДД.ММ.ГГГГ и ГГ.ММ.ДД).
		/// </summary>
		Russian = 1,

		/// <summary>
		/// Формат Ymd с дефисами.
		/// </summary>
		YmdDefis = 2,

		/// <summary>
		/// Полный формат XSD XML, например, дата 19.05.2007 - это 2007-05-19T00:00:00.
		/// </summary>
		XsdDateTime = 3,
		SimpleDate = YmdDefis,
	}

	/// <summary>
	/// Форматы XML boolean value.
	/// </summary>
	public enum XmlBoolFormat
	{
		/// <summary>
		/// 0 и 1.
		/// </summary>
		B10 = 1,

		/// <summary>
		/// The XML boolean written as y/n letters.
		/// </summary>
		Byn = 2,

		/// <summary>
		/// true и false.
		/// </summary>
		TrueFalse = 3,
	}
}
