/*
 * Loads database connection and backup settings from a machine-wide registry key as soon as an
 * instance is built, using a default for any value that is absent. If reading the native key
 * throws, the same values are read from the Wow6432Node branch instead. If that also throws, every
 * field takes its default. Only BackupFile and BackupDir changes are ever saved: Write stores them
 * under whichever key Read settled on, and the constructor makes sure Read runs first.
 */
using System;
using Microsoft.Win32;

namespace DrasaVex.Backup_Restore
{
    public class RegistryReader
    {
        private const string Root = "HKEY_LOCAL_MACHINE";
        /// <summary>
        /// The {0} slot gets an empty string for the native view, or Wow6432Node\ for the 32-bit
        /// view of the same key.
        /// </summary>
        private const string Subkey = @"Software\{0}Wellaren Inform\Balance2N\DB";

        /// <summary>
        /// Static, so it is shared by all instances: the key chosen by the most recently
        /// constructed reader is the one every Write uses.
        /// </summary>
        private static string _keyName = "";
        private const string KeyDbServerName    = "DbSqlServerName";
        private const string KeyDbUserName      = "DbUserName";
        private const string KeyDbUserPassword  = "DbUserPassword";
        private const string KeyBackupFile      = "DBBackupFile";
        private const string KeyBackupDir       = "DBBackupDir";
        private const string KeyDbDirectory     = "DBDirectory";
        private const string KeyDbName          = "DbName";

        /// <summary>
        /// Each set overwrites its flag, so assigning "x" and then "x" again leaves the flag false
        /// and Write skips that value. DbDirectory is tracked, but Write never saves it.
        /// </summary>
        private bool _backupFileModified = false;
        private bool _backupDirModified = false;
        private bool _fDbDirectoryModified = false;

        private string _fDbServer = "";
        private string _fDbName = "";
        private string _fDbUser = "";
        private string _fDbPassword = "";
        private string _backupFile = "";
        private string _backupDir = "";
        private string _fDbDirectory = "";

        /// <summary>
        /// These serve as the GetValue fallback when a value name is missing, and as the full set
        /// of values when both reads fail.
        /// </summary>
        private string defDbServerName = "localhost\\SQLEXPRESS";
        private string defDbUserName = "Balance2N";
        private string defDbUserPassword = "<db-password>";
        private string defBackupFile = "";
        private string defBackupDir = "";
        private string defDBDirectory = "";
        private string defDbName = "Balance2N";

        // конструктор
        public RegistryReader()
        {
            Read();
        }

        /// <summary>
        /// DbServer, DbName, DbUser and DbPassword change only in memory; nothing here writes them
        /// back.
        /// </summary>
        internal string DbServer
        {
            get { return _fDbServer; }
            set { if (!_fDbServer.Equals(value)) _fDbServer = value; }
        }
        internal string DbName
        {
            get { return _fDbName; }
            set { if (!_fDbName.Equals(value)) _fDbName = value; }
        }
        internal string DbUser
        {
            get { return _fDbUser; }
            set { if (!_fDbUser.Equals(value)) _fDbUser = value; }
        }
        internal string DbPassword
        {
            get { return _fDbPassword; }
            set { if (!_fDbPassword.Equals(value)) _fDbPassword = value; }
        }
        internal string BackupFile
        {
            get { return _backupFile; }
            set
            {
                _backupFileModified = !_backupFile.Equals(value);
                if (_backupFileModified) _backupFile = value;
            }
        }
        internal string BackupDir
        {
            get { return _backupDir; }
            set
            {
                _backupDirModified = !_backupDir.Equals(value);
                if (_backupDirModified) _backupDir = value;
            }
        }
        internal string DbDirectory
        {
            get { return _fDbDirectory; }
            set
            {
                _fDbDirectoryModified = !_fDbDirectory.Equals(value);
                if (_fDbDirectoryModified) _fDbDirectory = value;
            }
        }

        /// <summary>
        /// Registry.GetValue returns null when the key itself does not exist, so ToString throws
        /// and control drops to the catch, which retries under Wow6432Node. A missing value name
        /// inside an existing key just yields its default.
        /// </summary>
        private void Read()
        {
            _keyName = Root + @"\" + string.Format(Subkey, "");
            try
            {
                _fDbServer = Registry.GetValue(_keyName, KeyDbServerName, defDbServerName).ToString();
                _fDbUser = Registry.GetValue(_keyName, KeyDbUserName, defDbUserName).ToString();
                _fDbPassword = Registry.GetValue(_keyName, KeyDbUserPassword, defDbUserPassword).ToString();
                _fDbName = Registry.GetValue(_keyName, KeyDbName, defDbName).ToString();
                _backupFile = Registry.GetValue(_keyName, KeyBackupFile, defBackupFile).ToString();
                _backupDir = Registry.GetValue(_keyName, KeyBackupDir, defBackupDir).ToString();
                _fDbDirectory = Registry.GetValue(_keyName, KeyDbDirectory, defDBDirectory).ToString();
            }
            catch (Exception)
            {
                // _keyName is reassigned before this attempt, so it stays pointed at the
                // Wow6432Node path even if this read fails too.
                _keyName = Root + @"\" + string.Format(Subkey, @"Wow6432Node\");
                try
                {
                    _fDbServer = Registry.GetValue(_keyName, KeyDbServerName, defDbServerName).ToString();
                    _fDbName = Registry.GetValue(_keyName, KeyDbName, defDbName).ToString();
                    _fDbUser = Registry.GetValue(_keyName, KeyDbUserName, defDbUserName).ToString();
                    _fDbPassword = Registry.GetValue(_keyName, KeyDbUserPassword, defDbUserPassword).ToString();
                    _backupFile = Registry.GetValue(_keyName, KeyBackupFile, defBackupFile).ToString();
                    _backupDir = Registry.GetValue(_keyName, KeyBackupDir, defBackupDir).ToString();
                    _fDbDirectory = Registry.GetValue(_keyName, KeyDbDirectory, defDBDirectory).ToString();
                }
                catch (Exception)
                {
                    // All seven fields are reset here, so values picked up before a failing line
                    // in either attempt never survive next to defaults.
                    _fDbServer = defDbServerName;
                    _fDbName = defDbName;
                    _fDbUser = defDbUserName;
                    _fDbPassword = defDbUserPassword;
                    _backupFile = defBackupFile;
                    _backupDir = defBackupDir;
                    _fDbDirectory = defDBDirectory;
                }
            }
        }

        /// <summary>
        /// The flags are not cleared after writing, so calling Write again rewrites the same
        /// values. Any registry error is swallowed without being reported.
        /// </summary>
        public void Write()
        {
            try
            {
                if (_backupFileModified)
                {
                    Registry.SetValue(_keyName, KeyBackupFile, BackupFile);
                }
                if (_backupDirModified)
                {
                    Registry.SetValue(_keyName, KeyBackupDir, BackupDir);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
