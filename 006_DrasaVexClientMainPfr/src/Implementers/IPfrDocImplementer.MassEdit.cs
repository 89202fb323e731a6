/*
 * Adds the mass editor, obtained per volume code, and the Cfod executor.
 */
using DrasaVex.Client.Main.Pfr.MassEdit;

namespace DrasaVex.Client.Main.Pfr.Implementers
{
    internal partial interface IPfrDocImplementer
    {
        IPfrMassEditor GetMassEditor(string aVolumeCode);
        IPfrCfodExecutor GetCfodExecutor();
    }
}
