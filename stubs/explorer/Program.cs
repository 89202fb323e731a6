// Stand-in for Windows' explorer.exe (the shell), which the desktop client starts with "<folder>" or "/select, <file>"
// to show a folder: it hands that folder (the file's folder for /select) to the desktop's opener, xdg-open.
using System;
using System.Diagnostics;
using System.IO;

namespace Explorer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var arg = string.Join(" ", args).Trim();
            var select = arg.StartsWith("/select,", StringComparison.OrdinalIgnoreCase);
            var path = (select ? arg.Substring("/select,".Length) : arg).Trim().Trim('"').Replace('\\', Path.DirectorySeparatorChar);
            var folder = select ? Path.GetDirectoryName(path) : path;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                Console.Error.WriteLine("explorer: no folder " + arg);
                return 1;
            }
            try
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + folder + "\"") { UseShellExecute = false });
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("explorer: " + ex.Message);
                return 1;
            }
        }
    }
}
