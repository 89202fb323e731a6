using DrasaVex.Client.Desktop.WaitForms;

namespace DrasaVex.Client.Desktop.Search
{
    /// <summary>Wait form while a document is created or opened from the search lists.</summary>
    public class WaitFormNewDoc : TreeListWaitForm
    {
        public WaitFormNewDoc()
        {
            Panel.Description = "Идет создание документа ...";
        }
    }
}
