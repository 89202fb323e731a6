/*
 * A modal dialog that lets the user pick which sections to carry over (non-personified sections,
 * labour activity, insurance record, DSV transfers) and whether to skip employees lacking that
 * data. Execute builds and disposes the form; IntExecute loads the saved choices into the caller's
 * record, copies them onto the check boxes and shows the dialog. On OK the check box states are
 * written back into the same record and saved under the form's name, so the next opening starts
 * from them.
 */
using System;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;


namespace DrasaVex.Client.Main.Pfr.MassEdit.Efs
{
    /// <summary>
    /// Форма ввода параметров массового редактирования - заполнение из выбранного КФДО
    /// </summary>
    internal partial class EfsCfodOptionsForm : XtraForm
    {
        private readonly SuspendableAction fRefreshing;
        private EfsCfodOptions fRecord;

        /// <summary>
        /// Serves both as the form's Name in InitializeComponent and as the settings storage key,
        /// so changing it loses previously saved choices.
        /// </summary>
        private const string cFormName = "EfsCfodOptionsForm";


        // Открыть форму для заполнения сведениями. Возвращается True, если пользователь нажал ОК и данные заполнились.
        public static bool Execute(EfsCfodOptions aRecord)
        {
            return OiDialogs.ExecuteDialogSafe<bool>(() =>
            {
                // The using block disposes the form as soon as IntExecute returns, whatever the
                // dialog result.
                using (var frm = new EfsCfodOptionsForm())
                {
                    return frm.IntExecute(aRecord);
                }
            });
        }


        // Действия фом запуска модальной формы из Execute
        private bool IntExecute(EfsCfodOptions aRecord)
        {
            // Must be assigned first, because RestorePersistent writes straight into fRecord.
            fRecord = aRecord;
            RestorePersistent();
            DistributeValues();
            RefreshControls();
            var mr = this.ShowDialog();
            // Even on Cancel, aRecord keeps the values loaded by RestorePersistent rather than its
            // original ones.
            if (mr == System.Windows.Forms.DialogResult.OK)
            {
                AssembleValues();
                StorePersistent();
                return true;
            }
            return false;
        }


        // Конструктор
        private EfsCfodOptionsForm()
        {
            // Refreshing is suspended around InitializeComponent, so the designer's property
            // setters run before any refresh work.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }


        // Сохранить настройки в блокноте
        private void StorePersistent()
        {
            using (var storage = SettingsStorage.DialogSettings(cFormName))
            {
                // The key names must match the ones read in RestorePersistent.
                storage.SetValue("IsKpr", fRecord.IsKpr);
                storage.SetValue("IsTd", fRecord.IsTd);
                storage.SetValue("IsStage", fRecord.IsStage);
                storage.SetValue("IsDsv", fRecord.IsDsv);
                storage.SetValue("FilterEmpty", fRecord.FilterEmpty);
            }
        }


        // Восстановить настройки из блокнота
        private void RestorePersistent()
        {
            fRefreshing.Suspend();
            using (var storage = SettingsStorage.DialogSettings(cFormName))
            {
                // Each missing key defaults to true, so on first use every option starts checked.
                fRecord.IsKpr = storage.GetBool("IsKpr", true);
                fRecord.IsTd = storage.GetBool("IsTd", true);
                fRecord.IsStage = storage.GetBool("IsStage", true);
                fRecord.IsDsv = storage.GetBool("IsDsv", true);
                fRecord.FilterEmpty = storage.GetBool("FilterEmpty", true);
            }
            fRefreshing.Unsuspend();
        }


        // Разнести значения к контролы
        private void DistributeValues()
        {
            fRefreshing.Suspend();
            theKpr.Checked = fRecord.IsKpr;
            theTd.Checked = fRecord.IsTd;
            theStage.Checked = fRecord.IsStage;
            theDsv.Checked = fRecord.IsDsv;
            theFilterEmpty.Checked = fRecord.FilterEmpty;
            fRefreshing.Unsuspend();
        }


        // Собрать значения с контролов
        private void AssembleValues()
        {
            fRecord.IsKpr = theKpr.Checked;
            fRecord.IsTd = theTd.Checked;
            fRecord.IsStage = theStage.Checked;
            fRecord.IsDsv = theDsv.Checked;
            fRecord.FilterEmpty = theFilterEmpty.Checked;
        }


        // Плановое обновление состояния контролов
        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }


        // Собственно обновление состояния контролов
        private void IntRefreshControls()
        {
        }


        /// <summary>
        /// theOK has no DialogResult of its own, so the form closes with OK only after ValidateForm
        /// passes. Cancel closes through the button's own DialogResult.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }


        // Валидация данных
        private bool ValidateForm()
        {
            // The form rejects input only when all four section boxes are clear and the skip-empty
            // box is checked. With all five boxes clear, it still accepts.
            if (!theKpr.Checked && !theTd.Checked && !theStage.Checked && !theDsv.Checked && theFilterEmpty.Checked)
            {
                OiDialogs.ErrorMsgBox("Не выбрано ни одного типа сведений, которые следует переносить.", this.Text);
                return false;
            }
            return true;
        }
    }
}
