/*
 * Five load answers, 0 to 4; enAbort is 0 and is the default.
 */
namespace DrasaVex.Domain.Enums
{
    public enum enumExcelLoadOptions
    {
        enAbort,
        enLoadThis,
        enLoadAll,
        enNoLoadThis,
        enNoLoadAll
    }
}
