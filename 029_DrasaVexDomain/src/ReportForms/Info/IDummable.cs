/*
 * Declares a change delegate that takes only a sender, and an interface pairing a settable Dummy
 * flag with a read-only sorting name.
 */
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.ReportForms.Info
{
    public delegate void onChangeField(object sender);

    public interface IDummable
    {
        /// <summary>
        /// Флаг признака того, выбирать ли в кросс-табе строки этого Item'а
        /// </summary>
        bool Dummy { get; set; }

        string SortingName { get; }
    }
}
