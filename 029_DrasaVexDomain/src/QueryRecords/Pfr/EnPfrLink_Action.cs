namespace DrasaVex.Domain.QueryRecords.Pfr
{
    public enum EnPfrLink_Action
    {
        None,
        CreateNew,
        LinkToExisting
    }
}
