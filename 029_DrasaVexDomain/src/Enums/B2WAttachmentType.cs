namespace DrasaVex.Domain.Enums
{
	// 1) 21.04.2016 Разные вложения для двух одинаковых типов. ЕГАИС и СверкаОтчетности - Примечание
	// 2) 21.04.2016 Разные вложения для двух одинаковых типов. ЕГАИС и СверкаОтчетности - Заключение
	// 3] 21.04.2016 Разные вложения для двух одинаковых типов. ЕГАИС и СверкаОтчетности - Пояснительная записка
	// 4] 11.08.2016 Для баланса сверки
	// 5] 11.08.2016 Для ОКИ сверки
	// 6] 11.08.2016 Для ДДС сверки
	// 7] 11.08.2016 Для ОДДС сверки
	// 8] 11.08.2016 Для ОЕЗ сверки
	// 9] 11.08.2016 Для ОЗК сверки
	// 10]11.08.2016 Для ОФР сверки
	// 11]11.08.2016 Для ПО ОФР сверки
	// 12]11.08.2016 Для Бух. Финоты сверки
	// 13]11.08.2016 Для ОДДС сверки
	// 14]12.08.2016 Для ОДДС сверки
	// 15]12.08.2016 Для ЕСНдоп сверки
	// 16]12.08.2016 Для ОЗК сверки
	// 17]16.08.2016 Для ЕСНдоп сверки
	// 18]16.08.2016 Для ОЗК сверки

	public enum B2WAttachmentType
	{
		/// <summary>
		/// Each numeric suffix groups the attachments of one form. The same name can appear with a
		/// different suffix, for example ReportCashFlow2, ReportCashFlow3 and ReportCashFlow6.
		/// </summary>
		None = 0,
		Note1 = 1,
		Conclusion1 = 2,
		Statement1 = 3,
		NotesLinesBalance2 = 4,
		ReportChangesEquity2 = 5,
		ReportCashFlow2 = 6,
		ExplanLinesBalance3 = 7,
		ReportChangesEquity3 = 8,
		ReportCashFlow3 = 9,
		NotesLinesFinResReport4 = 10,
		ExplanLinesFinResReport5 = 11,
		ExplanLinesBalance6 = 12,
		ReportCashMove6 = 13,
		ReportCashFlow6 = 14,

		// 17.12 вернул как было
		ExplanatoryFile7 = 15, //  7] 04.07.2016 Учет налогом на прибыль организаций Пояснительная записка

		// 17.25 Понадобилось добавить третью вложенность, но разные (обязательное и рекомендательное) типы вложений на одной вложенности
		AuditReportFile7 = 16, // 15] 12.08.2016

		// 16.49 Понадобилось разные типы файлов ему при одина значении вложенности и группы
		ExplanatoryFile8 = 17, // 16]
		/// <summary>
		/// This value is 18, but the 18] tag points to the ОЗК reconciliation in the header notes.
		/// </summary>
		ExplanatoryFile11 = 18 // 18]
	}
}
