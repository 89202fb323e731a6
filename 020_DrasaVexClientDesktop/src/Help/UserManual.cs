/*
 * Opens the user manual, a .docx file in a Help folder beside the executable, by handing its path
 * to Process.Start. A missing file or a failed launch is shown to the user in an error dialog, and
 * only launch failures are also logged.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using NLog;

using DrasaVex.Client.Desktop.Module.Interface;

namespace DrasaVex.Client.Desktop.Help
{
  public class UserManual: IUserManual
  {
    private readonly Logger _logger = LogManager.GetCurrentClassLogger();

    public void OpenUserManual()
    {
      // The path is joined with a literal backslash, so it assumes Windows path separators.
      string path = Path.GetDirectoryName(Application.ExecutablePath) + @"\Help\Руководство_пользователя_Баланс-2Н.docx";

      // The file can still disappear between this check and the launch, and that case then lands
      // in the catch below.
      if (File.Exists(path))
      {
        try
        {
          Process.Start(@path);
        }
        catch (Exception exception)
        {
          _logger.Error(exception, "При открытии руководства пользователя Баланс-2Н произошла ошибка");

          // The exception text is appended to the dialog so the user sees why the launch failed.
          XtraMessageBox.Show(
            "При открытии руководства пользователя Баланс-2Н произошла ошибка.\n\n" + exception.Message,
            "Ошибка",
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        }
      }
      else
      {
        // This not-found case is shown to the user but not logged.
        XtraMessageBox.Show(
          "Файл руководства пользователя Баланс-2Н не найден.",
          "Ошибка",
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }
    }
  }
}
