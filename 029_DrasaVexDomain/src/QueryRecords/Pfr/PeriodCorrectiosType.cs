namespace DrasaVex.Domain.QueryRecords.Pfr
{
    public enum PeriodCorrectiosType
    {
        All,
        BeforeDoc,
        BeforeAndThisDoc,
        AfterAndThisDoc,
        AfterDoc
    }
}
