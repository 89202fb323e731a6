namespace DrasaVex.Server.Factory.Main.PgSqlServer;

/// <summary>
/// Key-value application setting with a display name; every field is a nullable string.
/// </summary>
public class B2NSettings
{
    /// <summary>
    /// Ключ
    /// </summary>
    public string Key { get; set; }

    /// <summary>
    /// Значение
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// Отображаемое имя
    /// </summary>
    public string DisplayName { get; set; }
}
