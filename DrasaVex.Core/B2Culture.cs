using System.Globalization;
using System.Threading;

namespace DrasaVex.Core
{
    /// <summary>
    /// The culture the program reads and writes its values in, whatever the machine's settings are:
    /// Russian dates (dd.MM.yyyy), a point as decimal separator and a space between digit groups.
    /// </summary>
    public static class B2Culture
    {
        /// <summary>Group separator of the machine's own culture, as typed by the user or pasted from elsewhere.</summary>
        public static readonly string MachineNumberGroupSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator;

        // An explicit static constructor makes the first call of any member (in Main, GetAppClientCulture,
        // before the thread's culture is replaced) read the machine's separator above.
        static B2Culture() { }

        public static CultureInfo ClientCulture { get; } = CultureInfo.ReadOnly(GetAppClientCulture());

        /// <summary>The server writes calculated values in the same form the client reads them.</summary>
        public static CultureInfo ServerCulture => ClientCulture;

        /// <summary>A new writable copy, for a thread's CurrentCulture.</summary>
        public static CultureInfo GetAppClientCulture()
        {
            var c = new CultureInfo("ru-RU", false);
            var n = c.NumberFormat;
            n.NumberDecimalSeparator = n.CurrencyDecimalSeparator = n.PercentDecimalSeparator = ".";
            n.NumberGroupSeparator = n.CurrencyGroupSeparator = n.PercentGroupSeparator = " ";
            c.DateTimeFormat.ShortDatePattern = "dd.MM.yyyy";
            return c;
        }
    }
}
