namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// The values are implicit, from None = 0 to WareTracking = 4. Inserting a member shifts every
    /// later value.
    /// </summary>
    public enum DocFormFolder
    {
        /// <summary>
        /// Пустая папка
        /// </summary>
        None,
        /// <summary>
        /// Реестры НДС
        /// </summary>
        NdsReesters,
        /// <summary>
        /// Книги продаж и покупок
        /// </summary>
        NdsBooks,
        /// <summary>
        /// НАЛОГОВЫЙ МОНИТОРИНГ
        /// </summary>
        TaxMon,
        Taxmon = TaxMon,
        /// <summary>
        /// ОТСЛЕЖИВАНИЕ ТОВАРОВ В ХОДЕ ОСУЩЕСТВЛЕНИЯ ХОЗЯЙСТВЕННЫХ ОПЕРАЦИЙ
        /// </summary>
        WareTracking
    }
}
