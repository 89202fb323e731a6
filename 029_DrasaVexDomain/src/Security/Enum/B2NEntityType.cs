/*
 * Values 0 to 3; NoDoc aliases None and Doc aliases Document.
 */
namespace DrasaVex.Domain.Security.Enum
{
    public enum B2NEntityType
    {
        None,
        TaxPayer,
        ReportStream,
        Document,
        NoDoc = None, Doc = Document,
    }
}
