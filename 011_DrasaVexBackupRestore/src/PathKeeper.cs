/*
 * Keeps a path that is either an existing file or, failing that, the nearest existing ancestor
 * directory. Example: for C:\a\b.bak, where the file is missing and C:\a exists, the stored path
 * becomes C:\a.
 */
using System.IO;

namespace DrasaVex.Backup_Restore
{
    internal class PathKeeper
    {
        private readonly string _path;

        internal PathKeeper(string path)
        {
            _path = path;

            if (IsFileExists())
                return;

            _path = ExtractDirName();
        }

        private bool IsFileExists()
        {
            return _path.Length > 0 && (new FileInfo(_path).Exists);
        }

        internal string ExtractDirName()
        {
            try
            {
                if (IsFileExists())
                    return Path.GetDirectoryName(_path);

                string curPath = _path;

                // At a root, GetDirectoryName returns null and the Length check throws. The catch
                // then turns a path with no existing ancestor into "".
                while (curPath.Length > 0 && !(new DirectoryInfo(curPath).Exists))
                {
                    curPath = Path.GetDirectoryName(curPath);
                }
                return curPath;

            }
            catch
            {
                return "";
            }
        }

        internal string AsFileName()
        {
            if (IsFileExists())
                return _path;
            return "";
        }
    }
}
