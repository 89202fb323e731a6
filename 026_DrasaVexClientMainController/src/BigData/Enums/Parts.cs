/*
 * Named report-part codes. The numbers do not follow the name suffixes: INO_3 is 13, INO_34 is 20
 * and INO_42 is 19.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Enums
{
    public enum Parts
    {
        PROFIT_2 = 2,
        NDS_8 = 8,
        NDS_81 = 81,
        NDS_9 = 9,
        NDS_91 = 91,
        NDS_10 = 10,
        NDS_11 = 11,
        NDS_12 = 12,
        INO_3 = 13,
        INO_31 = 14,
        INO_4 = 15,
        INO_41 = 16,
        INO_32 = 17,
        INO_33 = 18, 
        INO_34 = 20,
        INO_42 = 19,
        NONE = 0
    }
}
