namespace DrasaVex.Client.Desktop
{
    /// <summary>The document the main window's document menus act on (set when an editor becomes active).</summary>
    public static class CurrentDoc
    {
        public static string DocId = "";
        public static string FormNum = "";
        public static string PartCode = "";
        public static bool ReadOnly;
    }
}
