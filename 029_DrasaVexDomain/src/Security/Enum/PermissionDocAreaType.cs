/*
 * Document scope starts at 1 with All, List and AllExceptList, and 0 has no name.
 */
namespace DrasaVex.Domain.Security.Enum
{
    public enum PermissionDocAreaType
    {
        /// <summary>
        /// Все записи
        /// </summary>
        All = 1,

        /// <summary>
        /// Отдельные записи, указанные по одной в разрешении
        /// </summary>
        List = 2,

        /// <summary>
        /// Все записи, кроме указанных в разрешении
        /// </summary>
        AllExceptList = 3,
        /// <summary>
        /// ByUnChecked equals List (2) and ByUncheckedAll equals AllExceptList (3); each alias
        /// takes its target's value.
        /// </summary>
        ByChecked = All,
        ByUnChecked = List,
        ByUncheckedAll = AllExceptList,
        AllDocs = All,
        AllExceptListDocs = AllExceptList,
        ListDocs = List,
        SubSet = List, Rest = AllExceptList,
    }
}
