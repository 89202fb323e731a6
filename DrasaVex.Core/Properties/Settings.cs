using System.Configuration;

namespace DrasaVex.Core.Properties
{
    /// <summary>Folders, under the program's folder, of the report templates; the .config may change them.</summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>Main templates: {form number}.xml.</summary>
        [ApplicationScopedSetting, DefaultSettingValue("Templates")]
        public string MainTemplatePath => (string)this[nameof(MainTemplatePath)];

        /// <summary>Additional templates: {form number}_B2N.xml.</summary>
        [ApplicationScopedSetting, DefaultSettingValue(@"Templates\B2N")]
        public string AddTemplatePath => (string)this[nameof(AddTemplatePath)];
    }
}
