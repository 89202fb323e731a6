using System.Linq;

namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// The grouping of doc codes for document search
    /// "Правила выбора контрагента и Перечень кодов вида документов"
    /// </summary>
    /// <remarks>CR_33803</remarks>
    public enum DocTypeGroupNoEnum
    {
        /// <summary>
        /// The request is not from main interface
        /// </summary>
        NoGroup = 0,
        /// <summary>
        /// ПФР. Итоговая сумма страховых взносов на выплату страховой и накопительной части трудовой пенсии. Расчет по начисленным страховым взносам на обязательное пенсионное страхование
        /// </summary>
        PfrAdvAndDecl = 1,
        /// <summary>
        /// ЕСН. Авансовый расчет и декларация
        /// </summary>
        EsnAdvAndDecl = 2,
        /// <summary>
        /// ЕСН. Налоговая декларация по ЕСН иностранной организации, осуществляющей деятельность в России
        /// </summary>
        EsnIncOfLaw = 3,
        /// <summary>
        /// Земельный налог
        /// </summary>
        /// <remarks>Обновлено для CR_26786</remarks>
        LandTaxAdvAndDecl = 4,
        /// <summary>
        /// Транспортный налог
        /// </summary>
        TranspTaxAdvAndDecl = 5,
        /// <summary>
        /// Налог на имущество предприятий
        /// </summary>
        PropTaxAdvAndDecl = 6,
        /// <summary>
        /// Норматив отчисления предоставления отчета
        /// </summary>
        InoOtchet = 10
    }
}
