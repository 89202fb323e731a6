namespace DrasaVex.Client.Desktop.Module.Interface
{
    /// <summary>
    /// Интерфейс сервиса валидации ИНН.
    /// </summary>
    public interface IInnValidator
    {

        /// <summary>
        /// Валидация контрольной суммы ИНН.
        /// </summary>
        /// <param name="inn">ИНН.</param>
        InnValidatorResult InnCrcValidate(string inn);


        /// <summary>
        /// Проверка ИНН на соответствие маски.
        /// </summary>
        /// <param name="inn">ИНН.</param>
        /// <param name="isLegalPerson">Признак юридического лица.</param>
        InnValidatorResult InnMaskValidate(string inn, bool isLegalPerson);
    }
}
