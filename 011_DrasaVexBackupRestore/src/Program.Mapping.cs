/*
 * Enables visual styles, then shows the additional form for the given server, database and user as
 * a modal dialog, disposing it on close.
 */
using System.Windows.Forms;

namespace DrasaVex.Backup_Restore
{
    internal static partial class Program
    {
        static partial void ShowMapping(string server, string db, string user)
        {
            Application.EnableVisualStyles();
            using (var form = new AdditionallyForm(server, db, user))
                form.ShowDialog();
        }
    }
}
