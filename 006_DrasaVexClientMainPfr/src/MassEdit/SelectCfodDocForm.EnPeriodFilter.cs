/*
 * Period filter choices behind the two radio buttons on the selection form.
 */
namespace DrasaVex.Client.Main.Pfr.MassEdit
{
    partial class SelectCfodDocForm
    {
        internal enum EnPeriodFilter
        {
            CurrentYear = 1,
            All = 2
        }
    }
}
