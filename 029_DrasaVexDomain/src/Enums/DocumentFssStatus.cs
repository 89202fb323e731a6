using System.ComponentModel;

namespace DrasaVex.Domain.Enums
{
	/// <summary>
	/// Просмотр статусов документа фсс
	/// </summary>
	public enum DocumentFssStatus
	{
		/// <summary>
		/// Нет данных о документообороте
		/// </summary>
		[Description("Нет данных о документообороте")]
		NotSent = 00,
		/// <summary>
		/// Отправлен, но ни разу не получал сведения о документообороте
		/// </summary>
		[Description("Отправлен, но ни разу не получал сведения о документообороте")]
		Sent = 09,
		/// <summary>
		/// Завершен
		/// </summary>
		Received = -01,
		/// <summary>
		/// Не найден
		/// </summary>
		[Description("Документ не найден на сервере СФР/ФСС")]
		NotReceived = -11,
		/// <summary>
		/// Подпись верна
		/// </summary>
		SignOK = 01,
		/// <summary>
		/// Ошибка подписи
		/// </summary>
		SignError = 11,
		/// <summary>
		/// Формат корректен
		/// </summary>
		FormatOK = 02,
		/// <summary>
		/// Ошибка формата
		/// </summary>
		FormatError = 21,
		/// <summary>
		/// Логически корректен
		/// </summary>
		LogicOK = 03,
		/// <summary>
		/// Ошибка логического контроля
		/// </summary>
		LogicError = 31,
		/// <summary>
		/// Документ корректен
		/// </summary>
		Success = 04,
		/// <summary>
		/// Документ корректен, но квитанция не сформирована
		/// </summary>
		SuccessNoTicket = 41,
		/// <summary>
		/// Сообщение зарегистрировано
		/// </summary>
		[Description("Сообщение зарегистрировано")]
		ReqRegistered = 101,
		/// <summary>
		/// Сообщение готово к обработке
		/// </summary>
		[Description("Сообщение готово к обработке")]
		ReqReadyToProcess = 102,
		/// <summary>
		/// Обрабатывается
		/// </summary>
		[Description("Обрабатывается")]
		ReqProcessing = 103,
		/// <summary>
		/// Сообщение успешно обработано
		/// </summary>
		[Description("Сообщение успешно обработано")]
		ReqProcessed = 104,
		/// <summary>
		/// Ошибка обработки сообщения
		/// </summary>
		[Description("Ошибка обработки сообщения")]
		ReqProcessingError = 105,
		/// <summary>
		/// Запрос не найден
		/// </summary>
		[Description("Запрос не найден")]
		ReqNotFound = 106,
		/// <summary>
		/// Заявление создано
		/// </summary>
		[Description("Заявление создано")]
		OkvedRegistered = 120, // 18.02.2016
		/// <summary>
		/// Заявление исполнено: ОВЭД подтвержден
		/// </summary>
		[Description("Заявление исполнено: ОВЭД подтвержден")]
		OkvedConfirmed = 121, // 18.02.2016
		/// <summary>
		/// Заявление на подтверждение ОВЭД отменено
		/// </summary>
		[Description("Заявление на подтверждение ОВЭД отменено")]
		OkvedCanceled = 122, // 18.02.2016
		/// <summary>
		/// Заявление исполнено: ОВЭД не подтвержден
		/// </summary>
		[Description("Заявление исполнено: ОВЭД не подтвержден")]
		OkvedRejected = 123, // 18.02.2016
		/// <summary>
		/// Заявление отправлено: ОВЭД еще не подтвержден
		/// </summary>
		[Description("Заявление отправлено: ОВЭД еще не подтвержден")]
		OkvedSend = 124, // 18.02.2016
		Registered = ReqRegistered, ReadyToProcess = ReqReadyToProcess, Processing = ReqProcessing, Processed = ReqProcessed,
		ProcessedError = ReqProcessingError, NotFound = ReqNotFound, Confirmed = OkvedConfirmed, Canceled = OkvedCanceled,
		Rejected = OkvedRejected, Send = OkvedSend, NeNajden = NotReceived, NeObrabotan = NotSent, InDocsFssObrabotan = Success,
		[Description("Отправлен в филиал СФР/ФСС")]
		OtpravlenVFilial = 51,
		[Description("Статус неизвестен")]
		Unknown = 199,
		// names the desktop client (020) uses; Fss_Send and Fss_Info store and read the gateway's STATE_ID codes under these names
		Idle = NotSent, Sended = Sent,
		StNoData = NotSent, StSent = Sent, StReceived = Received, StReceivedError = NotReceived, StRightResult = SignOK,
		StRightResultError = SignError, StRightFormat = FormatOK, StFormatError = FormatError, StRightLogical = LogicOK,
		StWarning = LogicError, StRightTicketExpected = Success, StReceviedNoQuitance = SuccessNoTicket,
		NoResponse = NotSent,
		WasCreated = 1014,
		Empty = NotSent,
		FerNotVerified = 1015,
	}
}
