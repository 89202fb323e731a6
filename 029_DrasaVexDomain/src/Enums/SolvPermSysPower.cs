namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Active and ActiveButExpired must be told apart by value, not treated as plain true or false.
    /// </summary>
    public enum SolvPermSysPower
    {
        No = 0,
        Active = 1,
        ActiveButExpired = 2,
        enNever = No,
    }
}
