/*
 * Two DevExpress wait forms built in code: a plain progress panel for loading lists, and a
 * subclass that adds a Cancel button for opening documents. The subclass learns about its caller
 * through ProcessCommand. The caller sends a WaitFormLocker with SendObject, and the button then
 * writes IsCanceled back to that shared object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;
using DrasaVex.Core;

namespace DrasaVex.Client.Desktop.WaitForms
{
    /// <summary>Wait form while the navigator tree or a list loads.</summary>
    public class TreeListWaitForm : WaitForm
    {
        /// <summary>
        /// Protected so that the subclass can replace the default description.
        /// </summary>
        protected readonly ProgressPanel Panel = new ProgressPanel { Dock = DockStyle.Fill, Caption = "Подождите", Description = "Идет загрузка ..." };

        public TreeListWaitForm()
        {
            ClientSize = new Size(260, 66);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(Panel);
        }

        public override void SetCaption(string caption) { Panel.Caption = caption; }
        public override void SetDescription(string description) { Panel.Description = description; }
    }

    /// <summary>Wait form while a document opens; its Cancel button (shown when the locker sent asks for it) sets the locker's IsCanceled.</summary>
    public class FormListWaitForm : TreeListWaitForm
    {
        public enum WaitFormCommand { SendObject }

        private readonly Button _cancel = new Button { Text = "Отмена", Dock = DockStyle.Bottom, Visible = false };
        private WaitFormLocker _locker;

        public FormListWaitForm()
        {
            Panel.Description = "Идет открытие документа ...";
            Controls.Add(_cancel);
            // The button disables itself after one click. Clicking before any locker arrives only
            // disables it.
            _cancel.Click += (s, e) => { if (_locker != null) _locker.IsCanceled = true; _cancel.Enabled = false; };
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            // Any other command, or a non-locker argument, is ignored.
            if (cmd is WaitFormCommand c && c == WaitFormCommand.SendObject && arg is WaitFormLocker locker)
            {
                _locker = locker;
                _cancel.Visible = locker.ButtonVisible;
                // The form grows from 66 to 96 pixels high to make room for the bottom-docked
                // button. It never shrinks back if a later locker hides the button.
                if (locker.ButtonVisible) ClientSize = new Size(260, 96);
            }
        }
    }
}
