/*
 * User is 0, Admin 1 and AccountAdmin 2; Standart aliases User, so an unset value is User.
 */
namespace DrasaVex.Domain.Security.Enum
{
    public enum UserType
    {
        User,
        Admin,
        AccountAdmin,
        Standart = User,
        // names the desktop client (020) uses
        Administrator = Admin,
    }
}
