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
        // names the desktop client (020) uses
        Employee = 1000,
        Fts = 1001,
        Man = 1002,
        Organ = 1003,
        Pfr = Sfr,
        SFR = Sfr,
        SelfNalog = 1004,
        Subject = 1005,
        Supplier = 1006,
    }
}
