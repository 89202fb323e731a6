/*
 * Carries one progress update: whether to reset, the label text, the bar position and the bar
 * maximum.
 */
namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp
{
    public class ProgressInfo
    {
        public bool Reset { get; set; }
        public string LabelText { get; set; }
        public int Position { get; set; }
        public int Maximum { get; set; }
    }
}
