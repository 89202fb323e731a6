/*
 * Explicit is 0 and Implicit 1, with aliases, plus separate values B2B 100 and Physical 101.
 */
namespace DrasaVex.Domain.Security.Enum
{
    public enum RoleType
    {
        Explicit = 0,
        Implicit = 1,
        UserRole = Explicit,
        B2B = 100,
        Physical = 101,
        Normal = Explicit,
        BaseOrAdvRole = Implicit,
        Base = Implicit,
    }
}
