using DrasaVex.Client.Main.Controller.Bindings;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class FormDocument
    {
        /// <summary>What an import into the document changes and restores afterwards: the report binding, its active part and the turn mode.</summary>
        private class ImportToDocumentWrapperContext
        {
            public B2ReportBinding bnd;
            public string partcode;
            public int oldTurnMode;
        }
    }
}
