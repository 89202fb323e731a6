namespace DrasaVex.Domain.Enums
{
    /// <summary> Files of the FSS appendix-2 exchange, stored in B2N_FILE under these FILE_TYPE values. </summary>
    public enum DocCircleTypeEnum
    {
        Applic2 = 1100,
        Applic2_98pr = 1101,
    }
}
