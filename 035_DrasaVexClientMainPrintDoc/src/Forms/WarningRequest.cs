using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.PrintDoc.Forms
{
    /// <summary>Values of the setting PrintWarningDocumentNotCompleted, as 024's options form stores them.</summary>
    public static class PrintWarningDocumentNotCompleted
    {
        public const int NoWarning = 2;
        public const int AlwaysWarning = 1;
    }
}

namespace DrasaVex.Client.Main.PrintDoc.Forms.DialogControl
{
    /// <summary>Asks whether a document that is not completed may still be printed.</summary>
    public class WarningRequest
    {
        public bool CanContinue()
        {
            return XtraMessageBox.Show("Документ не завершен: не все необходимые данные могут быть напечатаны." + System.Environment.NewLine + "Продолжить печать?",
                "Печать документа", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }
    }
}
