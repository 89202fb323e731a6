namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// 0 means no agency.
    /// </summary>
    public enum WarrantContoraType
    {
        None = 0, 
        Fns = 1, 
        Sfr = 2,
        Empty = None,
        Customer = 3,
    }
}
