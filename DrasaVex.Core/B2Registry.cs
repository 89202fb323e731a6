using System;
using Microsoft.Win32;

namespace DrasaVex.Core
{
    /// <summary>
    /// Reads what the installer wrote under HKLM\SOFTWARE\Wellaren Inform: the installed components and
    /// setup type of a product, and for the client the DB key with the connection values.
    /// </summary>
    public class B2Registry
    {
        public enum Mode { ClientPg, Server, MSRegistry, B2PlusInfo }

        private const string Root = @"SOFTWARE\Wellaren Inform\";

        /// <param name="readOnly">false opens the DB key for writing as well.</param>
        public B2Registry(Mode mode, bool readOnly)
        {
            string product = mode == Mode.B2PlusInfo ? @"Balance2\General" : mode == Mode.MSRegistry ? "Balance2N" : "Balance2N pg";
            using (var key = OpenKey(Root + product, true))
            {
                InstalledComponents = key?.GetValue("InstalledComponents") as string;
                SetupType = key?.GetValue("SetupType") as string;
            }
            if (mode == Mode.B2PlusInfo) return;
            B2NDbSubKey = OpenKey(Root + product + @"\DB", readOnly);
            if (B2NDbSubKey == null)
            {
                ErrorMsg = string.Format("Не найден раздел реестра HKEY_LOCAL_MACHINE\\{0}{1}\\DB.", Root, product);
                return;
            }
            DbName = B2NDbSubKey.GetValue("DbName") as string;
            SqlServerName = B2NDbSubKey.GetValue("DbSqlServerName") as string;
            DbUserName = B2NDbSubKey.GetValue("DbUserName") as string;
            DbUserPassword = B2NDbSubKey.GetValue("DbUserPassword") as string;
        }

        public string InstalledComponents { get; }
        public string SetupType { get; }
        public RegistryKey B2NDbSubKey { get; }
        public string ErrorMsg { get; }
        public string DbName { get; }
        public string SqlServerName { get; }
        public string DbUserName { get; }
        public string DbUserPassword { get; }

        /// <summary>The 64-bit view first, then the 32-bit one (Wow6432Node) where a 32-bit installer writes.</summary>
        private static RegistryKey OpenKey(string path, bool readOnly)
        {
            foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                try
                {
                    var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view).OpenSubKey(path, !readOnly);
                    if (key != null) return key;
                }
                catch (Exception) { }
            }
            return null;
        }
    }
}
