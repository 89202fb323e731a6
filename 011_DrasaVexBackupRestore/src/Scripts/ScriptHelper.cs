/*
 * Joins the text of every embedded resource whose name starts with resName, in the order
 * GetManifestResourceNames returns them. Each resource is followed by a newline. Returns "" when
 * no resource matches.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DrasaVex.Backup_Restore.Scripts
{
    public class ScriptHelper
    {
        public static string GetScriptFromResources(string resName)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            var sb = new StringBuilder();
            foreach (string currentScript in assembly.GetManifestResourceNames().Where(r => r.StartsWith(resName)))
            {
                Stream stream = assembly.GetManifestResourceStream(currentScript);
                if (stream != null)
                {
                    using (var reader = new StreamReader(stream))
                    {
                        string result = reader.ReadToEnd();
                        // The appended newline keeps the last line of one resource from merging
                        // with the first line of the next.
                        sb.Append(result).AppendLine();
                    }
                }
            }
            return sb.ToString();
        }
    }
}
