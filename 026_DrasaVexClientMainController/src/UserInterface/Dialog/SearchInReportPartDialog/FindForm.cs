/*
 * Binds the search dialog's controls to the object CloneObject returns; when Find is pressed with
 * a non-empty query, it hands that object to the caller's settings through Assign and closes with
 * OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.SearchInReportPartDialog
{
    public partial class FindForm : XtraForm
    {
        private readonly FindSettings _findSettings;
        private readonly FindSettings _origFindSettings;
        /// <summary>
        /// Конструктор окна поиска
        /// </summary>
        /// <param name="findSettings">Настройки поиска</param>
        public FindForm(FindSettings findSettings)
        {
            InitializeComponent();
            _origFindSettings = findSettings;
            _findSettings = findSettings.CloneObject();
            // This must follow InitializeComponent, which bound the source only to the
            // FindSettings type.
            findSettingsBindingSource.DataSource = _findSettings;
        }

        private void FindButton_Click(object sender, EventArgs e)
        {
            // Checks the control's text rather than the bound Query property.
            if (string.IsNullOrEmpty(QueryTextEdit.Text))
            {
                XtraMessageBox.Show("Необходимо указать строку, которую следует найти.", "Найти", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                QueryTextEdit.Focus();
                // DialogResult stays unset here, so the dialog remains open for correction.
                return;
            }

          if (_findSettings != null)   _findSettings.CurrentControl = null;
            _origFindSettings.Assign(_findSettings);
            DialogResult = DialogResult.OK;
        }

        private void CancelSimpleButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
