/*
 * Lookup table from EventType values to Russian display texts for logged events. It is one static
 * dictionary shared by every caller, built once when the class is first used.
 */
using System.Collections.Generic;

namespace DrasaVex.Server.Admin.Data
{
    /// <summary>
    /// Справочник типов событий
    /// </summary>
    public static class EventRef
    {
        /// <summary>
        /// Holds 21 entries. The collection initializer calls Add for each pair, so a repeated
        /// EventType would throw when the class is initialised, and any later use of EventRef would
        /// then fail. Reading a value that is not listed through the indexer throws
        /// KeyNotFoundException, so use TryGetValue when a text may be missing. The field is
        /// readonly, but the dictionary itself can still be changed.
        /// </summary>
        public static readonly Dictionary<EventType, string> DictEvent = new Dictionary<EventType, string>
        {
            {EventType.LogNone, "Пустое событие"},
            {EventType.LogLogin, "Вход в систему"},
            {EventType.LogLoginFailed, "Неудачный вход в систему"},
            {EventType.LogApplicationStarted, "Запуск приложения"},
            {EventType.LogApplicationEnded, "Завершение приложения"},
            {EventType.LogOpenDocForViewing, "Открытие документа (только для чтения)"},
            {EventType.LogOpenDocForEditing, "Открытие документа"},
            {EventType.LogSaveDoc, "Сохранение документа"},
            {EventType.LogStartDocChanging, "Начало редактирования документа (доп. лицензия или ПФР)"},
            {EventType.LogCloseModifiedDoc, "Закрытие изменного документа  (доп. лицензия или ПФР)"},
            {EventType.LogDeleteDoc, "Удаление документа"},
            {EventType.LogNewUser, "Добавление нового пользователя"},
            {EventType.LogChangeUser, "Изменение пользователя"},
            {EventType.LogAdminControlPasswordChange, "Изменение пароля для доступа к утилите администрирования"},
            {EventType.LogAdminControlConnectOnff, "Включение/выключения контроля доступа по доменной учетной записи"},
            {EventType.LogAdminControlConnectUserAdd, "Добавление в список доступа доменной учетной записи"},
            {EventType.LogAdminControlConnectUserEdit, "Редактирование в списке доступа доменной учетной записи"},
            {EventType.LogAdminControlConnectUserDelete, "Удаление из списка доступа доменной учетной записи"},
            {EventType.LogAdminControlPeriodChange, "Изменение параметров протоколирования"},
            {EventType.LogAdminControlLogin, "Вход в утилиту администрирования"},
            {EventType.LogUserDbName, "Изменено отображаемое имя БД"}
        };
    }
}
