/*
 * Template names mapped to integer codes. The codes are not ordered by the year in the name; for
 * example, NDS_2021 is 7522.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Enums
{
    public enum Templates
    {
        NDS_2015 = 562,
        NDS_2017 = 656,
        NDS_2019 = 752,
        NDS_2021 = 7522,
        NDS_2025 = 1054,
        NDS_2026 = 1084,
        PROFIT_2015 = 571,
        PROFIT_2016 = 635,
        PROFIT_2020 = 783,
        INO_2021 = 844,
        INO_2024 = 990,
        INO_2026 = 1078
    }
}
