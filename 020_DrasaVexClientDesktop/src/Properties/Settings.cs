namespace DrasaVex.Client.Desktop.Properties
{
    /// <summary>The desktop's view of the template folders: the same settings as DrasaVex.Core's.</summary>
    internal sealed class Settings
    {
        public static Settings Default { get; } = new Settings();

        public string MainTemplatePath => DrasaVex.Core.Properties.Settings.Default.MainTemplatePath;

        public string AddTemplatePath => DrasaVex.Core.Properties.Settings.Default.AddTemplatePath;
    }
}
