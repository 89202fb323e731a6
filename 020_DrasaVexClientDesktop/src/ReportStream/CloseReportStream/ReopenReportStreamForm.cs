/*
 * Runs a challenge-response dialog for unlocking a completed report set. On load it shows a random
 * four-digit challenge, which the user reads to support, and then the user types support's reply.
 * OK compares that reply with a value derived from the challenge. The form closes with
 * DialogResult.OK only when they match. The challenge is kept only in the read-only text box, and
 * the check reads it back from there.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NLog;

namespace DrasaVex.Client.Desktop.ReportStream.CloseReportStream
    {
    public partial class ReopenReportStreamForm : XtraForm
        {
        #region private

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion private

        #region constructors

        public ReopenReportStreamForm()
            {
            InitializeComponent();
            Icon = Application.OpenForms[0].Icon;
            }

        #endregion constructors

        private void ReopenReportStreamForm_Load(object sender, EventArgs e)
            {
            tedToSupportCode.Text = GenerateToSupportCode();
            }

        private static string GenerateToSupportCode()
            {
            Random r = new Random();
            // The upper bound of Random.Next is exclusive, so challenges fall in 1001..9998.
            return r.Next(1001, 9999).ToString();
            }

        private void btnOk_Click(object sender, EventArgs e)
            {
            if(VerifyReopenCodes())
                {
                // Setting DialogResult closes the modal dialog; on a failed check nothing is set,
                // so the form stays open for another attempt.
                DialogResult = DialogResult.OK;
                }
            }

        private bool VerifyReopenCodes()
            {
            try
                {
                long codeInt = 0;
                string msg = VerifyFromSupportCode(ref codeInt);

                // Input errors from VerifyFromSupportCode take precedence, so only a well-formed
                // reply is compared. Converting the challenge text can throw, and the catch below
                // reports that.
                if(String.IsNullOrEmpty(msg) &&
                   codeInt != GenerateFromSupportCode(Convert.ToInt64(tedToSupportCode.Text)))
                    msg = "Введенный ответ содержит ошибку или не соответствует коду.";

                if(String.IsNullOrEmpty(msg))
                    return true;
                XtraMessageBox.Show(msg, "Разблокировка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
                }
            catch(Exception ex)
                {
                _logger.Error(ex, "Ошибка при разблокировнии комплекта отчетности.");
                XtraMessageBox.Show("Ошибка при разблокировнии комплекта отчетности.\n\n" + ex.Message, 
                                     "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                }
            }

        private string VerifyFromSupportCode(ref long codeInt)
            {
            string codeStr = tedFromSupportCode.Text.Trim().Replace(" ", "");
            if(String.IsNullOrEmpty(codeStr))
                return "Необходимо ввести ответ на приведенный код.";

            if(!Int64.TryParse(codeStr, out codeInt))
                return "Введенный ответ содержит ошибку или не соответствует коду.";

            // Expected replies always lie in 1001..9997, so values outside four digits are
            // rejected before any comparison.
            if(codeInt < 1001 || codeInt > 9999)
                return "Введенный ответ содержит ошибку или не соответствует коду.";

            return String.Empty;
            }

        private static long GenerateFromSupportCode(long code)
            {
            // The product fits in a long: 9999 times the multiplier is about 5.4e11. Even 1001
            // gives 11 digits, so every Substring offset below stays inside the string.
            String x = Convert.ToString(code * 53664961, 
                                        System.Globalization.CultureInfo.InvariantCulture);
            int length = x.Length;
            string sss = x.Substring(length - 3, 1) +
                         x.Substring(length - 6, 1) +
                         x.Substring(length - 9, 1) +
                         x.Substring(length - 4, 1) +
                         x.Substring(length - 2, 1);

            // Example: if the picked digits are 12345, then (12345 + 1234) % 8997 = 4582, and
            // adding 1001 gives 5583.
            return ((Convert.ToInt64(sss)) + 1234) % 8997 + 1001;
            }
        }
    }
