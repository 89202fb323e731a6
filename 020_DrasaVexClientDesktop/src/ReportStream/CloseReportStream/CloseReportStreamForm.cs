/*
 * Collects the last working month and year of a reporting period in a modal dialog and exposes
 * them as LastMonth and LastYear. The constructor fills the controls from the values stored in
 * local settings last time. Apply validates the input, fills the properties, writes them back to
 * local settings and sets DialogResult to OK, which closes the dialog. Cancel closes it through
 * the button's own DialogResult. Callers should read the properties only after an OK result.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NLog;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

namespace DrasaVex.Client.Desktop.ReportStream.CloseReportStream
{
    /// <inheritdoc />
    /// <summary>
    /// Форма с параметрами завершения деятельности отчета. 
    /// </summary>
    public partial class CloseReportStreamForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Последний год рабочего периода отчетности
        /// </summary>
        public int LastYear { get; private set; }

        /// <summary>
        /// Последний месяц рабочий период отчетности
        /// </summary>
        public int LastMonth { get; private set; }

        private readonly Guid _reportStreamId;

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Конструктор. 
        /// </summary>
        public CloseReportStreamForm(Guid reportStreamReportStreamId)
        {
            _reportStreamId = reportStreamReportStreamId;
            InitializeComponent();
            // Application.OpenForms[0] is the first form the application opened; the
            // null-conditional means a null entry leaves the icon unchanged.
            Icon = Application.OpenForms[0]?.Icon; //задаем иконку главной формы приложения.
            GetLastReportPeriod();
        }

        /// <summary>
        /// Подставляет в соответствующие контролы последние неиспользованные значения. 
        /// </summary>
        private void GetLastReportPeriod()
        {
            var month = LocalSettings.Instance.ReportStreamLastMonth;
            // Only months 1 to 12 map onto the combo; for example, 3 selects index 2. Other
            // values, such as an unset 0, leave nothing selected.
            if (month > 0 && month < 13) 
                cbLastMonth.SelectedIndex = month - 1;
            var year = LocalSettings.Instance.ReportStreamLastYear;
            // A stored year is shown only if it fits the four-digit field; otherwise the field
            // stays empty.
            if (year > 0 && year < 10000)
                tedLastYear.Text = year.ToString();
        }

        /// <summary>
        /// Обработчик события клика на кнопке применения завершения деятельности отчета. 
        /// </summary>
        private void btnCloseReportStream_Click(object sender, EventArgs e)
        {
            // On failed validation the form stays open and the properties keep their previous
            // values.
            if (!ValidateData())
                return;

            try
            {
                LastMonth = cbLastMonth.SelectedIndex + 1;
                // int.Parse can throw, and the catch below reports the error without setting
                // DialogResult, so the form stays open.
                LastYear = int.Parse(tedLastYear.Text);
                SetLastReportPeriod();
                // Setting DialogResult on a form shown modally closes it.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при завершении деятельности отчета.");
                DevExpress.XtraEditors.XtraMessageBox.Show("Ошибка при завершении деятельности отчета.\n" + ex.Message,
                    "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetLastReportPeriod()
        {
            // Remembered so that the next opening of the form is pre-filled.
            LocalSettings.Instance.ReportStreamLastMonth = cbLastMonth.SelectedIndex + 1;
            LocalSettings.Instance.ReportStreamLastYear = int.Parse(tedLastYear.Text);
        }

        private bool ValidateData()
        {
            // -1 means no month has been chosen.
            if (cbLastMonth.SelectedIndex == -1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Необходимо указать месяц последнего рабочего периода отчетности.",
                    "Завершение комплекта", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (string.IsNullOrWhiteSpace(tedLastYear.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Необходимо указать год последнего рабочего периода отчетности.",
                    "Завершение комплекта", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;                
            }
            // IsMatch finds four digits anywhere in the text; together with the field's
            // four-character limit this requires exactly four digits. For example, 123 fails and
            // 0999 passes.
            var regex = new Regex(@"\d{4}");
            if (!regex.IsMatch(tedLastYear.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Ошибка в годе последнего рабочего периода отчетности.",
                    "Завершение комплекта", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;                
            }

            return true;
        }
    }
}
