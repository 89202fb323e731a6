/*
 * Checks an export folder before an export starts: it rejects a blank path, creates the folder,
 * and shows the exception message if creation fails. When cleanup is requested and Exporter
 * reports leftover files, it asks the user whether to continue. It returns true only when every
 * check passes, and each false result has already shown its message to the user.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Forms
{
  internal static class ExportOptionsUtils
  {
    public static bool ValidateAndCleanupExportFolder(string aExportFolder, bool aCleanupFolder, string aCaption)
    {
      if (aExportFolder.IsNullOrWhiteSpace())
      {
        OiDialogs.ErrorMsgBox("Не указана папка выгрузки.", aCaption);
        return false;
      }

      try
      {
        Directory.CreateDirectory(aExportFolder);
      }
      catch (Exception ex)
      {
        OiDialogs.ErrorMsgBox("Ошибка создания папки " + aExportFolder + ":" + "\n" + ex.Message, aCaption);
        return false;
      }

      // The prompt appears only when aCleanupFolder is set and Exporter finds matching files; this
      // method only asks and removes nothing itself.
      if (aCleanupFolder && Exporter.IsFolderContainFilesToCleanup(aExportFolder))
      {
        string aCleanupMessage = "В папке \"" + aExportFolder + "\" уже присутствуют выгруженные данные." + "\n" +
                                 "Перед повторной выгрузкой в эту же папку все выгруженные ранее данные будут удалены." +
                                 "\n\n" +
                                 "Продолжать выгрузку?";
        // The first button is passed as the default button for the question.
        bool aProceed = OiDialogs.YesNoMsgBox(aCleanupMessage, aCaption, MessageBoxDefaultButton.Button1);
        if (!aProceed)
          return false;
      }

      return true;
    }
  }
}
