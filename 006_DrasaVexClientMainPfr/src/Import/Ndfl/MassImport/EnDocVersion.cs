namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
    /// <summary>Version (year) of the income-tax form a file group is imported into.</summary>
    public enum EnDocVersion { Unknown = -1, None = 0, v2021 = 2021, v2022 = 2022, v2023 = 2023, v2024 = 2024 }
}
