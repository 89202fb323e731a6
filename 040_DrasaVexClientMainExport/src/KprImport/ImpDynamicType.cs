/*
 * Declares the dynamic kind and dimension enums for import; several kinds carry explicit values,
 * value 3 is skipped, and the continual-scan members are negative.
 */
namespace DrasaVex.Client.Main.Export.KprImport
{
    #region Enums

    enum ImpDynamicType
    {
        None,
        Dyn1SimpleScan,
        Dyn2FreeScan,

        Dyn4 = 4,
        Dyn5 = 5,
        ContinualScan1 = -1,    
        ContinualScan2 = -2,
        Pseudo = 10,
        MaxOccursWithAddDynamic = 11,
    }

    enum ImpDynamicDimension
    {
        None,
        Sheets,
        Rows,
        Pseudo
    }
    #endregion
}
