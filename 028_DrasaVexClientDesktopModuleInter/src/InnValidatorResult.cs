namespace DrasaVex.Client.Desktop.Module.Interface
{
    /// <summary>
    /// Carries only the outcome of an INN check; the error text is meaningful when the flag is
    /// false.
    /// </summary>
    public class InnValidatorResult
    {
        /// <summary>
        /// Флаг валидности ИНН.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Текст ошибки, если имеются проблемы с валидностью ИНН.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
