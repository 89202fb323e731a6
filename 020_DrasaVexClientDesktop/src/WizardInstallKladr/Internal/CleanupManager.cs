/*
 * Deletes a set of files and folders when a given form closes: paths are collected through Add,
 * and the constructor hooks the form's FormClosed event so that the handler removes each one.
 */
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DrasaVex.Client.Desktop.WizardInstallKladr.Internal
{
    public class CleanupManager
    {
        private readonly List<string> _filesToDelete = new List<string>();

        public CleanupManager(Form holder)
        {
            holder.FormClosed += Cleanup;
        }

        /// <summary>
        /// Checks each path's attributes to choose recursive folder deletion or plain file
        /// deletion; any failure, such as a path that no longer exists, is written to the console
        /// and the loop moves on to the remaining paths.
        /// </summary>
        private void Cleanup(object sender, FormClosedEventArgs ev)
        {
            foreach (var filename in _filesToDelete)
            {
                try
                {
                    FileAttributes fileAttributes = File.GetAttributes(filename);
                    if (fileAttributes.HasFlag(FileAttributes.Directory))
                    {
                        var di = new DirectoryInfo(filename);
                        di.Delete(recursive: true);
                    }
                    else
                    {
                        File.Delete(filename);
                    }
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine(e);
                }
            }
        }

        public void Add(string filename)
        {
            _filesToDelete.Add(filename);
        }
    }
}
