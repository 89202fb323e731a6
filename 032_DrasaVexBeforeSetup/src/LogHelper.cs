/*
 * Writes timestamped lines tagged with a level to a caller-supplied StreamWriter and flushes after
 * each one, so every message reaches the underlying stream immediately.
 */
using System;
using System.IO;

namespace DrasaVex.BeforeSetup
{
    public static class LogHelper
    {
        public static void LogError(StreamWriter stream, string msg)
        {
            stream.WriteLine("[ERROR] " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " " + msg);
            stream.Flush();
        }

        public static void LogInfo(StreamWriter stream, string msg)
        {
            stream.WriteLine("[INFO] " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " " + msg);
            stream.Flush();
        }
    }
}
