using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop.Forms
{
    /// <summary>
    /// Asks whether the new document starts as a copy of the current one's data or empty.
    /// </summary>
    public class CopyDataModeForm : XtraForm
    {
        private readonly RadioButton rbCopy = new RadioButton { Location = new Point(16, 44), AutoSize = true, Checked = true };
        private readonly RadioButton rbEmpty = new RadioButton { Location = new Point(16, 70), AutoSize = true };

        protected CopyDataModeForm(string caption, string question, string copyText, string emptyText)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(440, 150);
            rbCopy.Text = copyText;
            rbEmpty.Text = emptyText;
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 110), Size = new Size(80, 25) };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(340, 110), Size = new Size(80, 25) };
            Controls.AddRange(new Control[] { new LabelControl { Text = question, Location = new Point(16, 16) }, rbCopy, rbEmpty, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Копировать данные текущего документа в новый.</summary>
        public bool IsCopyData
        {
            get { return rbCopy.Checked; }
            protected set { rbCopy.Checked = value; rbEmpty.Checked = !value; }
        }
    }

    /// <summary>
    /// Создание уточняющего документа: с данными текущего документа или пустого.
    /// </summary>
    public class CorrectReportModeForm : CopyDataModeForm
    {
        /// <param name="isOfrcrsMain">основной документ ОФР CRS: по умолчанию создается пустым</param>
        public CorrectReportModeForm(bool isOfrcrsMain)
            : base("Создание уточняющего документа", "Создать уточняющий документ:",
                "с данными текущего документа", "пустой (без данных)")
        {
            IsCopyData = !isOfrcrsMain;
        }
    }
}
