namespace DrasaVex.Core
{
    // Values of the CRS (OECD common reporting standard) report that its checks compare by name.

    /// <summary>Severity of a CRS check, as ErrorLevelEnum numbers it (warning 1, error 2).</summary>
    public enum ErrClassificatorError { Warn = 1, Error = 2 }

    public enum CrsState { UndocumentedAccount, DormantAccount }

    public enum CrsOrgType { CRS101 }

    public enum TypeClient { Individual, Entity }

    public enum ValueClassificator_JurisProp4 { NoTIN }

    /// <summary>Members whose names the CRS checks write into error places.</summary>
    public interface IWithName { string Name { get; } }

    public interface IWithInn { string Inn { get; } }

    public interface IWithKpp { string Kpp { get; } }

    /// <summary>How a document's data grid is laid out (LocalSettings.DocumentDataTurnMode): 0 is the normal layout.</summary>
    public static class DocumentDataTurnMode
    {
        public const int Online = 0;
    }
}
