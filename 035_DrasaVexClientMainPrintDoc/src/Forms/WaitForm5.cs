using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace DrasaVex.Client.Main.PrintDoc.Forms
{
    /// <summary>The wait form shown while the print data loads: a progress panel with the caption and description set.</summary>
    public class WaitForm5 : WaitForm
    {
        private readonly ProgressPanel _panel = new ProgressPanel { Dock = DockStyle.Fill };

        public WaitForm5()
        {
            ClientSize = new Size(260, 66);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(_panel);
            SetCaption("Подождите");
            SetDescription("Идет обработка ...");
        }

        public override void SetCaption(string caption) { _panel.Caption = caption; }
        public override void SetDescription(string description) { _panel.Description = description; }
    }
}
