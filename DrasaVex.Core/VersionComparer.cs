using System;
using System.Linq;

namespace DrasaVex.Core
{
    /// <summary>Compares program and database versions of the form "5.24.1.3".</summary>
    public static class VersionComparer
    {
        /// <summary>
        /// 1 if ver1 is higher, -1 if ver2 is higher, 0 if equal; a missing trailing part counts as 0.
        /// Throws ArgumentException on an empty version and FormatException on a part that is not a number.
        /// </summary>
        public static int Compare(string ver1, string ver2)
        {
            int[] a = Parse(ver1, nameof(ver1)), b = Parse(ver2, nameof(ver2));
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
                if (x != y) return x > y ? 1 : -1;
            }
            return 0;
        }

        private static int[] Parse(string ver, string name)
        {
            if (string.IsNullOrWhiteSpace(ver))
                throw new ArgumentException("Не указан номер версии.", name);
            return ver.Trim().Split('.').Select(p =>
            {
                if (p.Length == 0 || !p.All(char.IsDigit) || !int.TryParse(p, out int n))
                    throw new FormatException(string.Format("Неверный номер версии \"{0}\".", ver));
                return n;
            }).ToArray();
        }
    }
}
