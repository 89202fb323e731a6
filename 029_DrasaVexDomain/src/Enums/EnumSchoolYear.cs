namespace DrasaVex.Domain.Enums
{
    /// <summary> Report years as period indexes. </summary>
    public enum EnumSchoolYear
    {
        Y2022 = 2022,
    }
}
