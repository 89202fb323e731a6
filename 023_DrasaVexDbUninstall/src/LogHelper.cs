/*
 * Writes timestamped error and info lines to a caller-supplied StreamWriter, flushing after each
 * line so entries reach the log even if the process exits right afterwards.
 */
using System;
using System.IO;

namespace DrasaVex.DbUninstall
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
