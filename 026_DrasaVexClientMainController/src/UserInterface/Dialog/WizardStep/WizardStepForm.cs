/*
 * Frames one wizard step as a modal dialog. The caller injects the step's control into the body,
 * sets the caption, note and Back visibility, then reads the dialog result: Abort means Back, OK
 * means Next and Cancel stops.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Module.Interface.WizardStep;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.WizardStep
{
    /// <summary>One step of a wizard: the step's control, a note, and Back (Abort), Next (OK) and Cancel.</summary>
    public class WizardStepForm : XtraForm
    {
        /// <summary>
        /// The step's control is hosted here. The body is added first, so the note and the button
        /// row dock before it and it fills the rest.
        /// </summary>
        readonly Panel _body = new Panel { Dock = DockStyle.Fill };
        readonly Label _note = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40, Padding = new Padding(6), Visible = false };
        readonly Button _back = new Button { Text = "< Назад", DialogResult = DialogResult.Abort, Width = 90 };

        public WizardStepForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            var next = new Button { Text = "Далее >", DialogResult = DialogResult.OK, Width = 90 };
            var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Width = 90 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            // With right-to-left flow the first control added sits rightmost, so the row reads
            // Back, Next, Cancel from left to right.
            buttons.Controls.AddRange(new Control[] { cancel, next, _back });
            Controls.Add(_body);
            Controls.Add(_note);
            Controls.Add(buttons);
            // Enter acts as Next and Escape as Cancel.
            AcceptButton = next;
            CancelButton = cancel;
        }

        public void InjectUserControl(Control userControl)
        {
            // The body is not cleared between calls, so each call adds one more filling control.
            userControl.Dock = DockStyle.Fill;
            _body.Controls.Add(userControl);
        }

        /// <summary>Caption, note and whether Back shows (only with all buttons visible).</summary>
        public void SetProperties(WizardStepOptions options)
        {
            Text = options.DialogCaption ?? "";
            _note.Text = options.DialogNote ?? "";
            // The note row is hidden when the note is empty, and the body takes over its height.
            _note.Visible = !string.IsNullOrEmpty(options.DialogNote);
            _back.Visible = options.ButtonsVisible == WizardStepButtonsVisible.All;
        }
    }
}
