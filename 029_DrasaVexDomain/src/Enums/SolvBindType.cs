/*
 * Numbers key binding codes 0 to 7, one value each. The remaining members alias them, most often
 * Inn_Kpp (1), Inn_AccStreamsCount (2) or Inn_Giin (5).
 */
namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Перечень кодов привязки ключа
    /// Используется при проведении авторизации
    /// </summary>
    public enum SolvBindType
    {
        None = 0,
        Inn_Kpp = 1,        // ИНН_КПП - основной код для организаций/индивидов

        Inn_AccStreamsCount = 2,
        Inn_Imns = 3,

        Inn2 = 4,
        Inn_Giin = 5,       // ИНН_ГИИН

        DbSerial = 6,
        HwSerial = 7,
        BoundToInn = Inn_Kpp, BoundToInn2 = Inn2,
        Unknown = None, BtUndef = None, Undefined = None,
        /// <summary>
        /// Inn is Inn2 (4), not Inn_Kpp (1), and InnMulty is Inn_AccStreamsCount (2).
        /// </summary>
        InnKpp = Inn_Kpp, InnMulty = Inn_AccStreamsCount, Inn_ASCount = Inn_AccStreamsCount, InnImns = Inn_Imns, Inn = Inn2,
        InnGiin = Inn_Giin, BtGiin = Inn_Giin, ByCorporation = Inn_Giin, BtPerm = DbSerial,
        BtImnsSingle = Inn_Kpp, SByAddress = Inn_Kpp, Static = Inn_Kpp, Single = Inn_Kpp,
        BtImnsMulti = Inn_AccStreamsCount, Moveable = Inn_AccStreamsCount, Multiple = Inn_AccStreamsCount,
    }
}
