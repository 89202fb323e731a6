/*
 * None is 0, CreateNew 1 and LinkToExisting 2; the remaining names are aliases.
 */
namespace DrasaVex.Domain.QueryRecords.Pfr
{
    public enum EnPfrLink_Action
    {
        None,
        CreateNew,
        LinkToExisting,
        LINK = LinkToExisting, Link = LinkToExisting, CreateNewDict = CreateNew
    }
}
