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

		// names the data manager (019) calls the same tasks by
		Report = rtNewReportParams, LoadReport = rtLoad, GetReportID = rtGetReportID, UpdateReport = rtTurnModeForSave,
		SaveReport = rtSave, Recalculate = rtPreCalculate, Calculate = rtCalculate, CalculateReport = rtCalculate,
		// names the import (040) uses
		StandardDocCreateOpen = rtNewReportParams, StandardReportGet = rtLoad, StandardDocClearing = rtClear, StandardDocSave = rtSave, B2ExportSver = rtGetReportID,
		// names the controller (026) uses
		Create = rtLoad, Clear = rtClear, Save = rtSave, ReportId = rtGetReportID, RpInit = rtNewReportParams,
		ObjectID = rtTurnModeForSave, PreCalc = rtPreCalculate, Process = rtCalculate,

	}
}
