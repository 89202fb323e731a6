using System;
using System.IO;

namespace DrasaVex.CoreLib
{
    /// <summary>
    /// Запись в лог.
    /// </summary>
    public static class DebugLog
    {
        /// <summary>
        /// The path is fixed; the folder is created on first write if it can be.
        /// </summary>
        private const string cLogFileName = @"C:\RENBERIO\B2NDebugLog.txt";

        /// <summary>
        /// Журнал был инициализирован при запуске?
        /// </summary>
        private static bool fIsLogInitialized;


        /// <summary>
        /// Дописывает строку в журнал.
        /// </summary>
        public static void Write(string aMessage)
        {
            InitLogIfNeed();
            // Each call opens and appends to the file; an I/O failure here is not caught and
            // reaches the caller.
            File.AppendAllText(cLogFileName, GetTimeStamp() + aMessage + "\r\n");
        }


        /// <summary>
        /// Возвращает срез времени в формализованном виде.
        /// </summary>
        private static string GetTimeStamp()
        {
            return DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.fff ");
        }


        /// <summary>
        /// Инициализирует журнал (создаёт, если нужно; очищает; удостоверяется в наличии пути) при первом вызове.
        /// </summary>
        private static void InitLogIfNeed()
        {
            if (!fIsLogInitialized)
            {
                // The flag is set before the cleanup, so a failed delete or folder creation is
                // never retried.
                fIsLogInitialized = true;
                try
                {
                    // The old log is deleted once per process, so each run starts with a new file.
                    if (File.Exists(cLogFileName))
                        File.Delete(cLogFileName);
                }
                catch
                {
                }

                string vPath = Stuff.SplitFileName(cLogFileName, EnSplitFilePart.Path);
                try
                {
                    if (!Directory.Exists(vPath))
                        Directory.CreateDirectory(vPath);
                }
                catch
                {
                }
            }
        }

    }
}
