namespace DrasaVex.Domain.QueryRecords.TrRecords
{
    /// <summary>
    /// Интерфейс, который должны реализовывать записи TrRecord для сохранения в БД.
    /// </summary>
    public interface ITrRecord
    {
        /// <summary>
        /// Проверка того, была ли запись изменена.
        /// </summary>
        /// <returns>Возвращает true, если запись была изменена</returns>
        bool IsChanged();

        /// <summary>
        /// Проверка того, идентифицирует ли уникальный ключ записи запись в базе
        /// </summary>
        /// <returns>Возвращает true, если не идентифицирует</returns>
        bool IdIsNullOrEmpty();

        /// <summary>
        /// Проверка того, является ли запись пустой.
        /// </summary>
        /// <returns>Возвращает true, если запись является пустой</returns>
        bool IsEmptyRecord();
    }
}
