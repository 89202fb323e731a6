/*
 * Modal dialog for entering one positive decimal rate. Execute opens the form, copies the caller's
 * value into Rate, and shows the dialog. It writes the edited value back and returns true only
 * when the form closes with OK. Cancel closes without writing back.
 */
using System;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl
{
    /// <summary>
    /// Форма ввода иной ставки
    /// </summary>
    public partial class NdflRateForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used as the form's Name in InitializeComponent.
        /// </summary>
        private const string cFormName = "NdflRateForm";
        private readonly SuspendableAction fRefreshing;

        /// <summary>
        /// Отобразить окно
        /// </summary>
        public static bool Execute(ref decimal aRate)
        {
            // The using block disposes the form once the dialog has closed and the result has been
            // copied out.
            using (var _form = new NdflRateForm())
            {
                return _form.IntExecute(ref aRate);
            }
        }

        public decimal Rate { get; set; }

        /// <summary>
        /// Отобразить окно
        /// </summary>
        /// <returns></returns>
        private bool IntExecute(ref decimal aRate)
        {
            // The designer sets only the binding source's type, so it is bound to this instance
            // here, before Rate is assigned.
            theFormBS.DataSource = this;
            Rate = aRate;

            RefreshControls();

            DialogResult _result = ShowDialog();
            // On any result other than OK, aRate keeps the caller's original value.
            if (_result == DialogResult.OK)
            {
                aRate = Rate;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Private, so the form is created only through Execute.
        /// </summary>
        private NdflRateForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();

            InitializeComponent();

            fRefreshing.Unsuspend();
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
        }

        /// <summary>
        /// theOK has no DialogResult of its own, unlike theCancel, so it is set here. If validation
        /// fails, the form stays open.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool ValidateForm()
        {
            var _rate = Rate;

            // Zero or a negative value, for example 0, shows the error and keeps the dialog open.
            if (_rate <= 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать значение ставки.", Text);
                return false;
            }

            return true;
        }
    }
}
