namespace DrasaVex.Domain.Events
{
    /// <summary>
    /// Тип изменения сущности.
    /// </summary>
    public enum EntityAlterationType
    {
        /// <summary>
        /// Не определён.
        /// </summary>
        None,

        /// <summary>
        /// Создана.
        /// </summary>
        Created,

        /// <summary>
        /// Изменена.
        /// </summary>
        Changed,

        /// <summary>
        /// Удалена.
        /// </summary>
        Deleted
    }
}
