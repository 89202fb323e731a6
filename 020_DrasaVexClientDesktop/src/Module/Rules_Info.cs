namespace DrasaVex.Client.Desktop.Module
{
    /// <summary>The Excel import's column catalogue and the rule the rule dialog (Import_Rule) edits.</summary>
    public static class Rules_Info
    {
        /// <summary>Last used index of the catalogue arrays (-1: empty).</summary>
        public static int k = -1;
        public static string[] cell_code = new string[100];
        public static string[] cell_type = new string[100];
        public static string[] cell_caption = new string[100];

        /// <summary>0: cancelled, 1: rule saved, 2: rule deleted.</summary>
        public static int form_action;
        public static string rule1 = "";
        public static string rule2 = "";
        public static string rule3 = "";
        public static bool razd;
        public static string razd_str = "";
        public static bool with_data;
        public static bool with_no_data;
        public static string data_str = "";
    }
}
