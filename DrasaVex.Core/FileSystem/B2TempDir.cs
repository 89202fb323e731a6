using System.IO;

namespace DrasaVex.Core.FileSystem
{
    public static class B2TempDir
    {
        /// <summary>The folder %TEMP%\B2N\{name}, made if missing; clear empties it first.</summary>
        public static string PrepareWorkingDir(string name, bool clear)
        {
            var dir = Path.Combine(Path.GetTempPath(), "B2N", name);
            if (clear && Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
