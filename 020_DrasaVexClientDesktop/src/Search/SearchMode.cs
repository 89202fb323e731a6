namespace DrasaVex.Client.Desktop
{
    /// <summary>How the report-forms search lists forms: by name only.</summary>
    public enum SearchMode
    {
        nameOnly
    }
}
