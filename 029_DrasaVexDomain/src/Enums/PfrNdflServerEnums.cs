/*
 * Gives server-side names to values of PfrCorrType, PfrSubDocType and DocCheckStatus by casting
 * each source member to int, so every member here equals its source value numerically.
 */
namespace DrasaVex.Domain.Enums
{
    // Names the PostgreSQL server queries use for values stored in B2N_PFR_SUBDOC and B2N_DOCUMENT.
    public enum PfrNdfl2015SubDocCorrType
    {
        Primary = (int)PfrCorrType.Source,
        Correction = (int)PfrCorrType.Correcting,
        CancelCorrection = (int)PfrCorrType.Cancelling
    }

    public enum PfrNdflSubDocType
    {
        FizLico2015 = (int)PfrSubDocType.Ndfl2Data2015
    }

    public enum B2DocSubDocType
    {
        Ndfl2021Cases1_440 = (int)PfrSubDocType.Ndfl6Data2021,
        Ndfl2022Salary = (int)PfrSubDocType.Ndfl6Data2022,
        Ndfl2024Cases1_440 = (int)PfrSubDocType.Ndfl6Data2024
    }

    public enum enumTemplateCheckStatus
    {
        NotChecked = (int)DocCheckStatus.No,
        /// <summary>
        /// These three names share one value, so turning that value back into a name cannot tell
        /// them apart.
        /// </summary>
        FlkUnknownStatus = NotChecked, FlkNotControlled = NotChecked,
    }
}
