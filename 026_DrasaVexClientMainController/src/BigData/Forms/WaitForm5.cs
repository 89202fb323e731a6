/*
 * DevExpress wait form whose caption and description live in one ProgressPanel. The overrides send
 * every SetCaption and SetDescription call to that panel, including those made by the wait-form
 * manager.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace DrasaVex.Client.Main.Controller.BigData.Forms
{
    /// <summary>The general wait form of long operations: a progress panel with the caption and description callers set.</summary>
    public class WaitForm5 : WaitForm
    {
        private readonly ProgressPanel _panel = new ProgressPanel { Dock = DockStyle.Fill };

        public WaitForm5() : this("Подождите", "Идет обработка ...") { }

        /// <summary>
        /// Protected so derived wait forms can pass their own texts. _panel is already built by its
        /// field initializer before the setters run here.
        /// </summary>
        protected WaitForm5(string caption, string description)
        {
            ClientSize = new Size(260, 66);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(_panel);
            SetCaption(caption);
            SetDescription(description);
        }

        public override void SetCaption(string caption) { _panel.Caption = caption; }
        public override void SetDescription(string description) { _panel.Description = description; }
    }
}
