/*
 * Values start at 1 with no member for 0, so a default-initialised value has no name; AllInBlock
 * and Main alias Group and One.
 */
namespace DrasaVex.Domain.Security.Enum
{
    public enum PermissionBlockAreaType
    {
        /// <summary>
        /// Одна запись
        /// </summary>
        One = 1,

        /// <summary>
        /// Отдельные записи, указанные по одной в разрешении
        /// </summary>
        List = 2,

        /// <summary>
        /// Группа однотипных записей
        /// </summary>
        Group = 3,
        AllInBlock = Group,
        Main = One,
    }
}
