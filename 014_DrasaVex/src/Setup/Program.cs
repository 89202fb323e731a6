using System;
using System.Windows.Forms;

namespace DrasaVex.Setup
{
    internal static class Program
    {
        // Arguments as ClientUpdater passes them: fileName version sha256 folder url [mode].
        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var form = new UpdateDownloaderForm(args);
            Application.Run(form);
            return form.ExitCode;
        }
    }
}
