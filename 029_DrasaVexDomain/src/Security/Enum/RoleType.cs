namespace DrasaVex.Domain.Security.Enum
{
    public enum RoleType
    {
        Explicit = 0,
        Implicit = 1,
        UserRole = Explicit,
        Normal = Explicit,
        BaseOrAdvRole = Implicit,
    }
}
