/*
 * Builds the program's information dialogs. InfoTextForm gives a fixed-size, centred dialog with a
 * read-only memo and a bottom button panel. Its OK button is both the Accept and the Cancel
 * button, so Enter and Escape each close the dialog with OK. The About, system-info and what's-new
 * forms only fill the memo in their constructors. The what's-new form also adds a button that
 * opens the changes list. LicenseListForm is not a form: it calls the solver's licence dialog and
 * always reports OK.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Solver;
using DrasaVex.Core;

namespace DrasaVex.Client.Desktop
{
    /// <summary>Form with one read-only text and an OK button: base of the About, system-info and what's-new windows.</summary>
    public class InfoTextForm : XtraForm
    {
        protected readonly MemoEdit Memo = new MemoEdit { Dock = DockStyle.Fill };
        protected readonly PanelControl Buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 40 };

        public InfoTextForm(string caption)
        {
            Text = caption;
            Size = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            Memo.Properties.ReadOnly = true;
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(90, 25), Location = new Point(410, 8), Anchor = AnchorStyles.Right | AnchorStyles.Top };
            Buttons.Controls.Add(ok);
            AcceptButton = CancelButton = ok;
            // WinForms docks the control added last first, so the bottom panel takes its 40 pixels
            // before the filling memo takes the rest.
            Controls.Add(Memo);
            Controls.Add(Buttons);
        }

        /// <summary>
        /// Falls back to this library's assembly when GetEntryAssembly returns null, as it does
        /// when no managed entry point started the process.
        /// </summary>
        protected static string ProgramVersion => (Assembly.GetEntryAssembly() ?? typeof(InfoTextForm).Assembly).GetName().Version.ToString();
    }

    /// <summary>О программе: name, version and edition of the running program.</summary>
    public class AboutForm : InfoTextForm
    {
        public AboutForm() : base("О программе")
        {
            Memo.Text = string.Join(Environment.NewLine, B2LocalContext.PpoName, "Версия " + ProgramVersion,
                "Сборка " + typeof(AboutForm).Assembly.GetName().Name, B2LocalContext.IsPgSql ? "База данных: PostgreSQL" : "База данных: MS SQL Server");
        }
    }

    /// <summary>Сведения о системе: computer, OS, memory and the program's assemblies.</summary>
    public class AboutSystemForm : InfoTextForm
    {
        public AboutSystemForm() : base("Сведения о системе")
        {
            var si = B2SysInfo.Instance;
            var text = string.Format("Компьютер: {0}\r\nПользователь: {1}\r\nОС: {2} ({3})\r\nПроцессоров: {4}\r\nСреда: {5}\r\nПапка программы: {6}\r\n\r\nСборки:",
                si.MachineName, si.UserName, si.Os, si.Is64Bit ? "64 бит" : "32 бит", si.ProcessorCount, Environment.Version, Application.StartupPath);
            // Lists each non-dynamic assembly loaded in the AppDomain when the form is built, one
            // "name version" per line.
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                if (!a.IsDynamic) text += Environment.NewLine + a.GetName().Name + " " + a.GetName().Version;
            Memo.Text = text;
        }
    }

    /// <summary>Что нового: the program's version and the page of latest changes (B2Constants.B2WhatsNew).</summary>
    public class WhatsNewForm : InfoTextForm
    {
        public WhatsNewForm() : base("Что нового")
        {
            Memo.Text = B2LocalContext.PpoName + ", версия " + ProgramVersion + Environment.NewLine + Environment.NewLine
                        + "Список изменений: " + B2Constants.B2WhatsNew;
            var open = new SimpleButton { Text = "Открыть список изменений", Size = new Size(180, 25), Location = new Point(10, 8) };
            // The constant string goes straight to Process.Start, which opens it with whatever the
            // shell associates with it.
            open.Click += (s, e) => Process.Start(B2Constants.B2WhatsNew);
            Buttons.Controls.Add(open);
        }
    }

    /// <summary>Список лицензий: the licence list dialog of the solver (010).</summary>
    public class LicenseListForm
    {
        public DialogResult ShowDialog(IWin32Window owner)
        {
            // The solver shows its own dialog, owner is not passed on, and the result is OK
            // whatever the user did.
            SolverEngine.ExecuteLicensesListDialog();
            return DialogResult.OK;
        }
    }
}
