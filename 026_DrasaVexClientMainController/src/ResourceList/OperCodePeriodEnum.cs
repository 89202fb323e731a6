namespace DrasaVex.Client.Main.Controller.ResourceList
{
    /// <summary>
    /// Period ranges for operation codes. The order of the values follows the dates, so comparisons
    /// between them keep their meaning.
    /// </summary>
    public enum OperCodePeriodEnum
    {
        /// <summary>
        /// До 01.01.2016
        /// </summary>
        Do2016 = 0,

        /// <summary>
        /// С 01.01.2016 до 2018
        /// </summary>
        Later2016 = 1,

        /// <summary>
        /// С 2018 до 2019
        /// </summary>
        Later2018 = 2,

        /// <summary>
        /// с 2019 (Признак для НДС)
        /// </summary>
        Later2019 = 3,
        
        /// <summary>
        /// с 2024 (Признак для ИНО)
        /// </summary>
        Later2024 = 4,

        /// <summary>
        /// с 2025
        /// </summary>
        Later2025 = 5,

        /// <summary>
        /// с 2026 (Признак для НДС) || (Признак для ИНО и прибыли)
        /// </summary>
        Later2026 = 6
    }
}
