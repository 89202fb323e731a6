using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using System;
using System.Windows.Forms;

namespace DrasaVex.Client.Solver.Common
{
    /// <summary>
    ///   Форма для вывода информации об ограничении базового режима
    /// </summary>
    internal partial class LicLimitationForm : XtraForm
    {
        /// <summary>
        ///   Идентификатор формы
        /// </summary>
        private const string cFormName = "LicLimitationForm";

        /// <summary>
        ///   Обработчик обновления контролов
        /// </summary>
        private readonly SuspendableAction fRefreshing;

        /// <summary>
        ///   Запустить форму для вывода информации об ограничении функциональности базового режима
        /// </summary>
        /// <param name="aMessage">
        ///   Сообщение
        /// </param>
        /// <param name="aCaption">
        ///   Заголовок
        /// </param>
        public static void Execute(string aMessage, string aCaption = null)
        {
            // The form is created, shown and disposed inside the delegate, so one call shows one
            // notice and releases it; nothing is returned to the caller.
            OiDialogs.ExecuteDialogSafe(() =>
            {
                using (var limForm = new LicLimitationForm())
                    limForm.IntExecute(aMessage, aCaption);
            });
        }

        /// <summary>
        ///   Внутриняя процедура запуска формы для вывода информации об ограничении функциональности базового режима
        /// </summary>
        /// <param name="aMessage">
        ///   Сообщение
        /// </param>
        /// <param name="aCaption">
        ///   Заголовок
        /// </param>
        private void IntExecute(string aMessage, string aCaption)
        {
            theMessage.Text = aMessage;
            // A null or empty caption keeps the default title, which matches the title set in the
            // designer.
            Text = (aCaption.NotNullOrEmpty()) ? aCaption : "Ограничение базового режима";

            RefreshControls();

            // Blocks until the notice closes; theOK is also the CancelButton, so Esc closes it the
            // same way.
            ShowDialog();
        }

        /// <summary>
        ///   Конструктор
        /// </summary>
        private LicLimitationForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            // Refreshing stays suspended while the designer builds the controls, so control events
            // raised during InitializeComponent do not run IntRefreshControls on a half-built
            // form.
            fRefreshing.Suspend();

            InitializeComponent();

            fRefreshing.Unsuspend();
        }

        private void DistributeValues()
        {
            fRefreshing.Suspend();

            fRefreshing.Unsuspend();
        }

        private void AssembleValues()
        {
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
        }

        private void theOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void theOrderInfo_Click(object sender, EventArgs e)
        {
            // Opens the price list in the browser and leaves the notice open.
            HtmlUtils.OpenUrlInBrowser("https://www.pricing-portal.example/ru/pricelist/");
        }
    }
}
