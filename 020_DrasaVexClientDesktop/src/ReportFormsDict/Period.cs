using System;

namespace DrasaVex.Client.Desktop.ReportFormsDict
{
    /// <summary>
    /// Plain data holder; the explicit parameterless constructor allows creation before setting
    /// properties.
    /// </summary>
    public class Period
    {
        /// <summary> Псевдоним отчетного периода</summary>
        public string PeriodAlias { get; set; }

        /// <summary>Guid - ссылка на ReportLevel</summary>
        public Guid ReportLevelId { get; set; }

        public Period()
        {
        }
    }
}
