using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.ReportStream
{
    internal static class ReportStreamTypeExtensions
    {
        /// <summary>The state agency of a report stream kind (the stream kinds take their values from the agencies).</summary>
        public static StateAgencyType RSTtoSAT(this ReportStreamType type) => (StateAgencyType)(int)type;
    }
}
