/*
 * Numbers None 0, Fns 1, Sfr 2 and Customer 3. Employee aliases None, and Organ, SelfNalog and
 * Supplier take 1003, 1004 and 1006.
 */
namespace DrasaVex.Domain.Enums
{
    public enum WarrantContoraType
    {
        None = 0, 
        Fns = 1, 
        Sfr = 2,
        Empty = None,
        Customer = 3,
        // names the desktop client (020) uses
        Employee = None,
        Fts = Fns,
        Man = Sfr,
        Organ = 1003,
        Pfr = Sfr,
        SFR = Sfr,
        SelfNalog = 1004,
        Subject = Fns,
        Supplier = 1006,
    }
}
