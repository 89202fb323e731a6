/*
 * Declares the record box for addresses of the Russian Federation; it holds `Rec_Rus` records
 * through `BindableRecordBox`.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource
{
    using DrasaVex.Client.Main.Pfr.SDCore;

    /// <summary>
    /// Витрина адресов РФ.
    /// </summary>
    internal class RusBox_Base : BindableRecordBox<Rec_Rus>
    {
        public RusBox_Base()
        {

        }
    }
}
