namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Результат проверки документа в основном по сочетанию ошибки/предупреведения
    /// </summary>
    public enum DocCheckStatus
    {
        /// <summary>
        /// Не выставлять статус
        /// </summary>
        DontChange = -1,
        /// <summary>
        /// Не проверялся
        /// </summary>
        No = 0,
        NONE = No,
        /// <summary>
        /// Проверка выполнена без ошибок и предупреждений
        /// </summary>
        YesOk = 1,
        /// <summary>
        /// Проверка выполнена с предупреждениями
        /// </summary>
        YesWarning = 2,
        /// <summary>
        /// Проверка выполнена с ошибками
        /// </summary>
        YesError = 3,
        /// <summary>
        /// Не проверялся. Схема не найдена
        /// </summary>
        NoXsd = 4,
        NoChange = DontChange,
        NoErrors = YesOk, CriticalErrors = YesError, NotLaunched = No,
        DontVerified = No,
        NotCheck = No, Undefined = DontChange,
        NotChecked = No,
        DCS_NotChecked = No, Nocheck = No, Ok = YesOk, Success = YesOk, Warning = YesWarning, Warnings = YesWarning, Error = YesError, Errors = YesError,
        // names the desktop client (020) uses
        CheckError = YesError,
        CheckOk = YesOk,
        NoCheck = No,
        NoValid = YesError,
        NotApplicable = 1000,
        SENDED = 1001,
        Unchecked = No,
        Valid = YesOk,
        NeedsCheck = No,
    }
}
