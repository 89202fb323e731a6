using System;

namespace DrasaVex.Client.Desktop.Warrant
{
    internal static class GuidStringExtensions
    {
        /// <summary>The text is a GUID (any of the standard formats).</summary>
        public static bool IsValidGuid(this string text) => Guid.TryParse(text, out _);
    }
}
