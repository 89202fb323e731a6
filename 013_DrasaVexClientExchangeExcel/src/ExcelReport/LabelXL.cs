/*
 * Report label that also records whether an empty row follows it.
 */
namespace DrasaVex.Client.Exchange.Excel.ExcelReport
{
    public class LabelXL : DrasaVex.Client.Main.ViewModel.B2Label
    {
        public bool emptyRowAfter { get; set; }
    }
}
