using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using DrasaVex.Client.Desktop.Workflow.Utils;

namespace DrasaVex.Client.Desktop.Workflow
{
    /// <summary>
    /// Opens a signature of the document flow in CryptoARM (the program registered for signature files).
    /// </summary>
    internal static class CryptoArmView
    {
        /// <summary>A program is registered for .sig files (CryptoARM registers itself there).</summary>
        public static bool FindCryptoArm()
        {
            try
            {
                using (var key = Registry.ClassesRoot.OpenSubKey(".sig"))
                    return key?.GetValue(null) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the signature (and the file it signs, under their own names) into a temporary folder and opens the signature.
        /// </summary>
        public static void PrepareFile(Guid workflowId, WorkflowListFormer former)
        {
            var list = former.GetList();
            var sign = list.FirstOrDefault(w => w.Id == workflowId);
            string signPath = sign == null ? null : former.GetTempFileName(sign.File.Id);
            if (signPath == null) return;
            string dir = Path.Combine(Path.GetTempPath(), "b2_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var data = sign.ParentId == null ? null : list.FirstOrDefault(w => w.Id == sign.ParentId);
            string dataPath = data == null ? null : former.GetTempFileName(data.File.Id);
            if (dataPath != null)
                File.Copy(dataPath, Path.Combine(dir, data.File.FileName), true);
            string target = Path.Combine(dir, sign.File.FileName);
            File.Copy(signPath, target, true);
            Process.Start(target);
        }
    }
}
