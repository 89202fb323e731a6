/*
 * Holds the outcome of a get-result-by-id call for an OKVED confirmation request: a success flag,
 * error text and the raw service response. GetFssStatus maps the response to the local document
 * status. It prefers the latest entry of the claim status history and otherwise falls back to the
 * request processing status. ToString renders the same response as a multi-line Russian report for
 * the user, with the processing messages and the status history.
 */
namespace DrasaVex.Client.ExternalComm.OkvedConfirm
{
    using System.Linq;
    using System.Text;

    using DrasaVex.Domain.Enums;

    public class GetResultByIdRequestResult
    {
        public bool Success { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// ToString copes with a null Response by returning an empty string; GetFssStatus expects
        /// it to be set.
        /// </summary>
        public getResultByIdResponse Response { get; set; }

        public DocumentFssStatus GetFssStatus()
        {
            // A null or empty claim status history means the claim has no status yet, so the
            // request status decides instead.
            if (Response.getResultByIdResponse1.processingResult.claimStatusInfo != null
                && Response.getResultByIdResponse1.processingResult.claimStatusInfo.Any())
            {
                // The last entry of the history as returned decides: a history REGISTERED then
                // CONFIRMED gives OkvedConfirmed.
                return ConvertFssStatus(Response.getResultByIdResponse1.processingResult.claimStatusInfo.Last().status);
            }

            // The fallback mapping of request statuses lives in
            // OkvedConfirmService.ConvertRequestStatusEnum.
            return OkvedConfirmService.ConvertRequestStatusEnum(Response.getResultByIdResponse1.requestStatus);
        }

        /// <summary>
        /// Конвертировать статус ФСС в локальный (Б2Next)
        /// </summary>
        /// <param name="status">Статус ФСС.</param>
        /// <returns>Статус документа.</returns>
        private static DocumentFssStatus ConvertFssStatus(enumOKVEDStatus status)
        {
            // Each known claim status maps one-to-one onto a DocumentFssStatus value; an unknown
            // value throws ArgumentOutOfRangeException instead of falling back to a default.
            switch (status)
            {
                case enumOKVEDStatus.REGISTERED:
                    return DocumentFssStatus.ReqRegistered;
                case enumOKVEDStatus.CONFIRMED:
                    return DocumentFssStatus.OkvedConfirmed;
                case enumOKVEDStatus.CANCELED:
                    return DocumentFssStatus.OkvedCanceled;
                case enumOKVEDStatus.REJECTED:
                    return DocumentFssStatus.OkvedRejected;
                case enumOKVEDStatus.SEND:
                    return DocumentFssStatus.OkvedSend;
                default:
                    throw new System.ArgumentOutOfRangeException("Неизвестный статус обработки заявления.", status, null);
            }
        }

        public override string ToString()
        {
            if (Response == null)
            {
                return string.Empty;
            }

            var rqhResp = Response.getResultByIdResponse1;

            // 100 is only an initial capacity; the builder grows as lines are added.
            var resultStrings = new StringBuilder(100);
            resultStrings.AppendLine("Статус обработки запроса: " + GetEnumDescript(rqhResp.requestStatus));
            // The request creation date is shown with a 24-hour clock, day first.
            resultStrings.AppendFormat("Дата отправки запроса: {0}", rqhResp.crDate.ToString("dd.MM.yyyy HH:mm:ss")).AppendLine();

            // The messages section is written only when the results list is present and non-empty.
            if (rqhResp.processingResult.results != null && rqhResp.processingResult.results.Any())
            {
                resultStrings.AppendLine();
                resultStrings.AppendLine("Перечень сообщений по результату обработки запроса:");
                resultStrings.AppendLine();

                foreach (var info in rqhResp.processingResult.results)
                {
                    // Each message is one indented line, code then message, with the known
                    // signature message expanded by Translate.
                    resultStrings.AppendFormat("    {0}  -  {1}", info.code, Translate(info.message));
                    resultStrings.AppendLine();
                }
            }

            // History entries are listed in the order returned, each as a date, a status and, if
            // present, a rejection reason, followed by a blank line.
            if (rqhResp.processingResult.claimStatusInfo != null && rqhResp.processingResult.claimStatusInfo.Any())
            {
                resultStrings.AppendLine();
                resultStrings.AppendLine("История смены статусов заявления:");
                resultStrings.AppendLine();

                foreach (var claimStatus in rqhResp.processingResult.claimStatusInfo)
                {
                    resultStrings.Append("    Дата: ").AppendLine(claimStatus.createDate.ToString("dd.MM.yyyy HH:mm:ss"));
                    resultStrings.Append("    Статус: ").AppendLine(GetEnumDescript(claimStatus.status));
                    if (!string.IsNullOrWhiteSpace(claimStatus.reason))
                    {
                        resultStrings.Append("    Причина отклонения заявления: ").AppendLine(claimStatus.reason);
                    }

                    resultStrings.AppendLine();
                }
            }

            return resultStrings.ToString();
        }

        private static string Translate(string message)
        {
            // Only this exact message, compared case-insensitively through ToUpper, is replaced;
            // every other message is returned unchanged.
            if (message.ToUpper() == "VALID_SIGNATURE ЭП ДЕЙСТВИТЕЛЬНА")
            {
                return "VALID_SIGNATURE электронная подпись Заявления действительна";
            }

            return message;
        }

        private static string GetEnumDescript(enumRequestStatus requestStatus)
        {
            switch (requestStatus)
            {
                case enumRequestStatus.REGISTERED:
                    return @"Сообщение зарегистрировано";
                case enumRequestStatus.READY_TO_PROCESS:
                    return @"Сообщение готово к обработке";
                case enumRequestStatus.PROCESSING:
                    return @"Обрабатывается";
                case enumRequestStatus.PROCESSED:
                    return @"Сообщение успешно обработано";
                case enumRequestStatus.PROCESSING_ERROR:
                    return @"Ошибка обработки сообщения";
                case enumRequestStatus.NOTFOUND:
                    return @"Запрос не найден";
            }

            // Unmapped request statuses yield a generic text with the raw enum value appended, so
            // ToString never fails on them.
            return "Неизвестный статус обработки сообщения. " + requestStatus;
        }

        private static string GetEnumDescript(enumOKVEDStatus requestStatus)
        {
            switch (requestStatus)
            {
                case enumOKVEDStatus.REGISTERED:
                    return @"Заявление зарегистрировано в СФР/ФСС";
                case enumOKVEDStatus.CONFIRMED:
                    return @"Заявление исполнено: ОВЭД подтвержден";
                case enumOKVEDStatus.CANCELED:
                    return @"Заявление на подтверждение ОВЭД отменено";
                case enumOKVEDStatus.REJECTED:
                    return @"Заявление отклонено: ОВЭД не подтвержден";
                case enumOKVEDStatus.SEND:
                    return @"Заявление отправлено в СФР/ФСС";
            }

            // Unlike the request-status overload, an unmapped claim status gives fixed text
            // without the value.
            return "Неизвестный статус обработки заявления";
        }
    }
}
