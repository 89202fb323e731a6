/*
 * Provides one static lookup, DictEvent, from EventType values to the Russian display text shown
 * for event log entries, built by a collection initializer when EventRef is first used. Comments
 * group the entries into sessions, application start and end, document actions, user management,
 * the admin utility, outgoing documents and transport containers, document search, and single or
 * bulk operations on subdocuments. The list ends with status values assigned to a document by the
 * receiving authority. Callers look up text by EventType: the indexer throws KeyNotFoundException
 * for a type with no entry, while TryGetValue returns false.
 */
using System.Collections.Generic;

namespace DrasaVex.Domain.EventLog
{
    /// <summary>
    /// DictEvent is readonly only as a reference: the Dictionary itself stays mutable, so any
    /// caller can add, replace or remove entries and change the text that every later lookup
    /// returns. Each key must appear at most once in the initializer, because a duplicate key makes
    /// Add throw ArgumentException while the static field is set up. That surfaces as
    /// TypeInitializationException on the first access to EventRef and leaves the class unusable
    /// for the rest of the process.
    /// </summary>
    public  static class EventRef
    {
        /// <summary>
        /// Словарь типов события
        /// </summary>
        public static readonly Dictionary<EventType, string> DictEvent = new Dictionary<EventType, string>
        {
            // none
            {EventType.LogNone, "Пустое событие"},
            //login (3)
            {EventType.LogLogin,"Вход в систему"},
            {EventType.LogLogout,"Завершение сессии в ПО Баланс-2WEB"},
            {EventType.LogLoginFailed,"Неудачный вход в систему"},
            //started(2)
            { EventType.LogApplicationStarted,"Запуск приложения"},
            { EventType.LogApplicationEnded,"Завершение приложения"},
            // actions with a doc
            { EventType.LogOpenDocForViewing,"Открытие документа (только для чтения)"},
            { EventType.LogOpenDocForEditing,"Открытие документа"},
            { EventType.LogSaveDoc,"Сохранение документа"},
            { EventType.LogStartDocChanging,"Начало редактирования документа (доп. лицензия или СФР)"},
            { EventType.LogCloseModifiedDoc,"Закрытие изменённого документа  (доп. лицензия или СФР)"},
            { EventType.LogDeleteDoc,"Удаление документа"},
            //actions with a user
            { EventType.LogNewUser,"Добавление нового пользователя"},
            { EventType.LogChangeUser,"Изменение пользователя"},
            { EventType.LogDeleteUser,"Удаление пользователя"},
            //action in the admin utility
            { EventType.LogAdminControlPasswordChange,"Изменение пароля для доступа к утилите администрирования"},
            { EventType.LogAdminControlConnectOnff,"Включение/выключения контроля доступа по доменной учетной записи"},
            { EventType.LogAdminControlConnectUserAdd,"Добавление в список доступа доменной учетной записи"},
            { EventType.LogAdminControlConnectUserEdit,"Редактирование в списке доступа доменной учетной записи"},
            { EventType.LogAdminControlConnectUserDelete,"Удаление из списка доступа доменной учетной записи"},
            { EventType.LogAdminControlPeriodChange,"Изменение параметров протоколирования"},
            { EventType.LogAdminControlLogin,"Вход в утилиту администрирования"},
            // outgoing documents
            { EventType.LogSendDocKLite,"Отправка документа в КО через KLite"},
            { EventType.LogSendDocApiKe,"Отправка документа в КО через API Контур Экстерн"},
            { EventType.LogExportXml,"Сформирован(ы) XML-файл(ы) для передачи в КО"},
            { EventType.LogShipContCrs,"Сформирован транспортный контейнер для отчета по CRS"},
            { EventType.LogShipContFatca,"Сформирован транспортный контейнер для отчета по FATCA"},
            { EventType.LogShipContFns,"Сформирован транспортный контейнер для отчета по ФНС"},
            { EventType.LogShipContUofr,"Сформирован транспортный контейнер для уведомлений по ОФР"},
            { EventType.LogSendVerifyDocApiKe,"Отправка на проверку в Контур.Экстерн"},
            { EventType.LogReceiveVerifyDocApiKe,"Получение результатов проверки НДС из Контур.Экстерн"},
            // search
            { EventType.LogSearchStarted,"Запрос поиска документов запущен"},
            { EventType.LogSearchEnded,"Выполнен запрос поиска документов"},
            // unions
            { EventType.LogPfrDeleteSubdoc,"Удаление справки НДФЛ/сведения СФР"},
            { EventType.LogPfrMassAppend,"Добавление справок НДФЛ/сведений СФР"},
            { EventType.LogPfrMassChange,"Групповое изменение справок НДФЛ/сведений СФР"},
            { EventType.LogPfrMassDelete,"Удаление нескольких справок НДФЛ/сведений СФР"},
            { EventType.LogPfrMerging,"Слияние справок НДФЛ"},
            { EventType.LogPfrAppendSubdoc,"Добавление справки НДФЛ/сведения СФР"},
            {EventType.LogStateOfficeDelivered,"Документу в контролирующем органе присвоен статус “Доставлено”"},
            {EventType.LogStateOfficeAccepted,"Документу в контролирующем органе присвоен статус “Принят”"},
            {EventType.LogStateOfficeNotAccepted,"Документу в контролирующем органе присвоен статус “Не принят”"},
            {EventType.LogStateOfficeAcceptedWarning,"Документу в контролирующем органе присвоен статус “Принят с предупреждениями”"}
        };
    }
}
