namespace DrasaVex.Domain.Security.Enum
{
    public enum UserType
    {
        User,
        Admin,
        AccountAdmin,
        Standart = User,
    }
}
