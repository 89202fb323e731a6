namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Source for updates: 0 means no update, 1 the local network, 2 the web.
    /// </summary>
    public enum UpdateMode
    {
        DoNotUpd = 0,
        None = DoNotUpd,
        LocalNetUpd = 1,
        Dir = LocalNetUpd,
        Local = LocalNetUpd,
        CommonDirectory = LocalNetUpd,
        WebUpd = 2,
        Web = WebUpd,
        WWW = WebUpd,
        WebSite = WebUpd,
        // no source stored yet (the settings' default): the web, as the options form shows it
        ForceStart = WebUpd,
    }
}
