using System;
using System.Diagnostics;
using System.IO;

namespace DrasaVex.Client.Interface.MessageBox
{
    // Values as in System.Windows.Forms, so implementations cast between them.
    public enum HMessageBoxButtons { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }

    public enum HMessageBoxIcon { None = 0, Question = 32, Exclamation = 48, Warning = 48, Information = 64 }

    public enum HDialogResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    /// <summary>Asks the user from a layer that has no forms of its own.</summary>
    public interface IMessageBox
    {
        HDialogResult MessageBox(string text, string caption, HMessageBoxButtons buttons, HMessageBoxIcon icon);
    }

    /// <summary>Commands to the wait form shown during an Excel exchange.</summary>
    public enum CrsWaitFormCommands { advanceProgress, statusTextCaption }

    /// <summary>The wait form shown during an Excel exchange.</summary>
    public interface ISplashEnvelop
    {
        void Run(string caption, string description);
        void Stop();
        void SendCommand(CrsWaitFormCommands command, string arg);
    }

    /// <summary>Opens an exported workbook.</summary>
    public interface IExcelRunner
    {
        void newExcel(string excelFile, string myDocsFolder);
    }

    public static class ExcelAutomator
    {
        /// <summary>Whether Excel is installed (registered for COM automation).</summary>
        public static bool xlAvailible()
        {
            try { return Type.GetTypeFromProgID("Excel.Application") != null; }
            catch (Exception) { return false; }
        }

        /// <summary>Opens the workbook in the program registered for it, in the given folder.</summary>
        public static void newExcel(string excelFile, string myDocsFolder)
        {
            if (!File.Exists(excelFile)) throw new FileNotFoundException("Не найден файл " + excelFile, excelFile);
            var psi = new ProcessStartInfo(excelFile) { UseShellExecute = true };
            if (Directory.Exists(myDocsFolder)) psi.WorkingDirectory = myDocsFolder;
            // Where no program is registered for workbooks the file stays where it was written.
            try { Process.Start(psi); }
            catch (System.ComponentModel.Win32Exception) { }
        }
    }

    /// <summary>A key and its value.</summary>
    public class cj<TKey, TValue>
    {
        public cj(TKey key, TValue value) { this.key = key; this.value = value; }
        public readonly TKey key;
        public readonly TValue value;
    }
}
