namespace DrasaVex.Client.Main.Controller.Event
{
    /// <summary>
    /// жизненный цикл дока
    /// </summary>
    public enum DocLifeCycleState
    {
        /// <summary>
        /// Нет состояния
        /// </summary>
        None,

        /// <summary>
        /// Новый док
        /// </summary>
        IsNew,

        /// <summary>
        /// док прошел изменения
        /// </summary>
        IsDirty,

        /// <summary>
        /// Док был удален на сервере на клиенте
        /// </summary>
        IsDeleted
    }
}
