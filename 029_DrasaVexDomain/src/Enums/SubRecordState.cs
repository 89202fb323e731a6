namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Loading state of a sub-record. 0 is NotLoaded, so a default value means not loaded rather
    /// than empty.
    /// </summary>
    public enum SubRecordState
    {
        /// <summary> Не загружен </summary>
        NotLoaded = 0,

        /// <summary> Присутствует, но пустой </summary>
        EmptyOrNull,

        /// <summary> Присутствует </summary>
        Present,  

        /// <summary> Не найден </summary>
        NotFound,  
    }
}
