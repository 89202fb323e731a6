/*
 * Shows the database serial number in a modal dialog, with a button that copies it to the
 * clipboard. The constructor is private, so Execute is the only way to build the form. Execute
 * asks SolverEngine.GetDbAnchor for the serial, creating it if absent and formatting it. If
 * nothing comes back, it reports an error and never opens the form. Otherwise it hands the serial
 * to IntExecute, which fills the read-only text box and blocks in ShowDialog.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.Client.Solver.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.QueryRecords.Solver;


namespace DrasaVex.Client.Solver.LicList
{
    /////////////////////////////////////////////////////////////////////////////////////////////////////
    //
    //
    //  Форма для отображения серийного номера БД
    //

    internal partial class SerialNumsForm : XtraForm
    {
        /////////////////////////////////////////////////////////////////////////////////////////////////////
        //
        //
        //  Для диагностики
        //

        private const string cFormName = "SerialNumsForm";

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        //
        //
        //  Действия на обновление зависимых контролов
        //

        private readonly SuspendableAction fRefreshing;

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        //
        //
        //  Переменные для данных
        //

        private string fDbSerial;


        /////////////////////////////////////////////////////////////////////////////////////////////////////
        //
        //
        //  Статический вызов
        //
        public static void Execute()
        {
            string dDbSerial = null;

            // The second true asks for the spaced three-digit grouping, so the dialog and the
            // clipboard both get values like "123 456 789 012" when the raw serial has 12
            // characters.
            dDbSerial = SolverEngine.GetDbAnchor(true, true);
            if (Stuff.IsNullOrEmpty(dDbSerial))
            {
                OiDialogs.ErrorMsgBox("Ошибка получения серийного номера.", null);
                return;
            }


            // The form is created and disposed inside the callback given to ExecuteDialogSafe, so
            // it lives only as long as the modal dialog.
            OiDialogs.ExecuteDialogSafe
            (
                () =>
                {
                    using (var dForm = new SerialNumsForm())
                    {
                        dForm.IntExecute(dDbSerial);
                    }// using dForm
                }
            );

        }// Execute


        private void IntExecute(string aDbSerial)
        {
            fDbSerial = aDbSerial;
            theDbSerial.Text = fDbSerial;
            RefreshControls();

            // Blocks until the user closes the form; theCancel is both the CancelButton and a
            // DialogResult.Cancel button, so Esc closes it too.
            ShowDialog();
        }// IntExecute


        /////////////////////////////////////////////////////////////////////////////////////////////////////
        //
        //
        //  Конструктор
        //

        private SerialNumsForm()
        {
            // Refreshing is suspended before InitializeComponent and resumed after it, so this
            // pair must keep enclosing the designer call; RefreshControls goes through the same
            // action.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();

            InitializeComponent();

            fRefreshing.Unsuspend();
        }// ctor



        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }// RefreshControls

        private void IntRefreshControls()
        {
        }



        private void theCopyDbSerial_Click(object sender, EventArgs e)
        {
            // fDbSerial is not empty here because Execute returns before creating the form when
            // the serial is null or empty; Clipboard.SetText throws on null or empty text.
            Clipboard.SetText(fDbSerial);
        }
    }
}
