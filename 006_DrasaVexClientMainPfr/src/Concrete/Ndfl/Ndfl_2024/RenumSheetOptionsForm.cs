/*
 * Shows a modal dialog that asks where renumbering of sheets should start, and returns that number
 * to the caller. Execute builds the form and hands control to IntExecute. IntExecute sets the
 * computed start number, relabels the first option, restores the last saved mode and number, and
 * shows the dialog. The OK button closes the dialog only after ValidateForm passes; the choice is
 * then saved and a start number of at least 1 is returned, while Cancel returns 0. Enabling of the
 * number box goes through fRefreshing, which is suspended while controls are built or restored.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    /// <summary>
    /// Форма с настройками перенумерации справок
    /// </summary>
    partial class RenumSheetOptionsForm : XtraForm
    {
        // константы

        private const string cFormName = "RenumSheetOptionsForm";

        // данные

        private readonly SuspendableAction fRefreshing;
        private int fStartNumber;        // стартовый номер справки (максимальный номер в уточняемом документе плюс один)

        // выполнение

        /// <summary>
        /// Выполнить визуальную обработку.
        /// </summary>
        /// <returns>Число - стартовый номер перенумерации; 0 - пользователь отменил перенумерацию</returns>
        public static int Execute(int aStartNum)
        {
            // The using block disposes the form once IntExecute returns, whether the user
            // confirmed or cancelled.
            return OiDialogs.ExecuteDialogSafe(() =>
                                                {
                                                    using (var form = new RenumSheetOptionsForm())
                                                        return form.IntExecute(aStartNum);
                                                });
        }

        private enum EnRenumMode
        {
            None = 0,
            FromFirst = 1,
            FromNumber = 2,
        }

        private int IntExecute(int aStartNum)
        {
            // данные
            fStartNumber = aStartNum;

            // формируем информационную строчку
            string aInfoStr;
            if (fStartNumber > 1)
                aInfoStr = "начиная с " + fStartNumber + " (максимальный номер в уточняемом документе плюс один)";
            else
                aInfoStr = "начиная с 1";
            // The caption shows the real start, for example 8 when aStartNum is 8, and plain 1
            // when aStartNum is 1 or less.
            theFromFirst.Text = aInfoStr;

            // работа
            RestorePersistent();
            DistributeValues();
            RefreshControls();

            // Cancel carries DialogResult.Cancel from the designer, but OK gets its result only in
            // theOK_Click, so an invalid entry keeps the dialog open.
            if (ShowDialog() == DialogResult.OK)
            {
                AssembleValues();
                StorePersistent();

                EnRenumMode aMode = GetRenumMode();
                // An entered number of 5 returns 5; a number of 0 or less falls through to the
                // default below.
                if (aMode == EnRenumMode.FromNumber)
                {
                    int aNumberValue = GetNumberValue();
                    if (aNumberValue > 0)
                        return aNumberValue;
                }

                // This is the FromFirst path, and also the path when neither option is checked: a
                // start of 0 or 1 returns 1, and 7 returns 7.
                if (fStartNumber > 1)
                    return fStartNumber;
                else
                    return 1;
            }

            return 0;
        }

        // создание и разрушение

        private RenumSheetOptionsForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            // Refreshing stays suspended while InitializeComponent runs, so CheckedChanged
            // handlers do not act on a half-built form.
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        // сохранение/восстановление настроек
        private void StorePersistent()
        {
            using (SettingsStorage aSetStorage = SettingsStorage.DialogSettings(cFormName))
            {
                aSetStorage.SetEnum("RenumMode", GetRenumMode());
                aSetStorage.SetValue("NumberValue", GetNumberValue());
            }
        }

        private void RestorePersistent()
        {
            fRefreshing.Suspend();
            using (SettingsStorage aSetStorage = SettingsStorage.DialogSettings(cFormName))
            {
                // If nothing is stored yet, the dialog opens on FromFirst with the number 1.
                SetRenumMode(aSetStorage.GetEnum("RenumMode", EnRenumMode.FromFirst));
                theNumber.EditValue = aSetStorage.GetInt("NumberValue", 1);
            }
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
            // The number box can be edited only while the FromNumber option is chosen.
            theNumber.Enabled = theFromNumber.Checked;
        }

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
            EnRenumMode aRenumMode = GetRenumMode();
            if (aRenumMode == EnRenumMode.FromNumber)
            {
                int aNumberValue = GetNumberValue();
                if (aNumberValue <= 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать стартовый номер справки, больший нуля.", Text);
                    return false;
                }


                // With a start of 10 and an entered 4, the user must confirm; answering No leaves
                // the dialog open.
                if (fStartNumber > 1 && aNumberValue < fStartNumber)
                {
                    if (!OiDialogs.YesNoMsgBox("Указанный стартовый номер справки меньше максимального номера, встречающегося в уточняемых документах. Вы уверены?",
                     Text, MessageBoxDefaultButton.Button1))
                        return false;
                }
            }

            return true;
        }

        // варианты отображения

        private void SetRenumMode(EnRenumMode aValue)
        {
            theFromFirst.Checked = (aValue == EnRenumMode.FromFirst);
            theFromNumber.Checked = (aValue == EnRenumMode.FromNumber);
        }

        /// <summary>
        /// The two check boxes share RadioGroupIndex 1, so normally one is checked; None covers the
        /// state where neither is.
        /// </summary>
        private EnRenumMode GetRenumMode()
        {
            if (theFromFirst.Checked)
                return EnRenumMode.FromFirst;
            if (theFromNumber.Checked)
                return EnRenumMode.FromNumber;
            return EnRenumMode.None;
        }

        /// <summary>
        /// Callers treat a result of 0 or less as no usable number.
        /// </summary>
        private int GetNumberValue()
        {
            return theNumber.EditValue_Int32(0);
        }

        /// <summary>
        /// Получить эффективный стартовый выводимый номер. Min=1
        /// </summary>
        private int GetEffectiveNumberValue()
        {
            switch (GetRenumMode())
            {
                case EnRenumMode.None:
                case EnRenumMode.FromFirst:
                    // The result is clamped to at least 1, so a start of 0 gives 1.
                    return Math.Max(1, fStartNumber);
                case EnRenumMode.FromNumber:
                    return Math.Max(1, GetNumberValue());
            }
            return Math.Max(1, fStartNumber);
        }

        private void theFromFirst_CheckedChanged(object sender, EventArgs e)
        {
            // Switching options raises CheckedChanged on both boxes; refreshing only for the newly
            // checked one means a switch refreshes once.
            if (theFromFirst.Checked)
                RefreshControls();
        }

        private void theFromNumber_CheckedChanged(object sender, EventArgs e)
        {
            if (theFromNumber.Checked)
                RefreshControls();
        }
    }
}
