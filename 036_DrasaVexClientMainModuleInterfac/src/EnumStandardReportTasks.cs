namespace DrasaVex.Client.Main.Module.Interface
{
	/// <summary>
	/// Task codes for execStandardReportTask. The numeric values are explicit and must stay stable.
	/// </summary>
	public enum EnumStandardReportTasks
	{
		rtLoad = 0, //Загрузка декларации

		rtClear = 1, //Очистка декларации

		rtSave = 2, //Сохранение результатов в базу и в таблицу объекта Документ

		rtGetReportID = 3, //Вычислить код декларации (полумесячн и т.д.)

		rtNewReportParams = 4, //Создать новый список параметров

		rtTurnModeForSave = 5, //вычислить параметры сохранения по сроку подачи и настройкам сервера

		rtPreCalculate = 6, //предварительный расчет на основные характеристики в пользовательских диалогах

		rtCalculate = 7, //полный расчет

	}
}
