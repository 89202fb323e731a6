namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Way of identifying the head organisation; value 1 is not used.
    /// </summary>
    public enum ScatterMainOrgMethod
    {
        /// <summary>
        /// The text below describes the KPP rule this member applies.
        /// </summary>
        KppCompare = 0,                 
        /*
        Текущий КПП д.б. равен КПП головной организации                                        
        Во всех остальных фильтрах необходим КПП не равный КПП головной организации
        */

        CalcCode = 2,
        Auto = 100,
        ScaningInSpravkaObObyazannostiNalogoplatelshika = 101,
    }
}
