/*
 * A modal dialog with two uses: add_org prepares it to enter the INN, KPP and name of a new
 * account, and rename_org fills it from KELite.ke_cur_org and leaves only the name editable. Each
 * entry point resets otvet, sets task and blocks in ShowDialog. A button handler then sets otvet
 * and hides the form, so ShowDialog returns and the entry point returns otvet. On confirm,
 * btn_create_Click validates the fields, asks the user to confirm, copies the values into KELite's
 * static acc_ fields and runs the KELite.ke_command that matches task.
 */
using System;
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop
{
    public partial class KE_Add_Org : Form
    {
        /// <summary>
        /// True only after the KELite command for the current task succeeded; each entry point
        /// returns it.
        /// </summary>
        bool otvet;
        /// <summary>
        /// Chooses the confirmation, checks and command in btn_create_Click; the entry points set
        /// it to "add_account" or "rename_org".
        /// </summary>
        string task;

        public KE_Add_Org()
        {
            InitializeComponent();
        }

        public bool add_org()
        {
            // Reset before showing, so the call returns false unless a command succeeds, including
            // when the window is closed from its title bar.
            otvet = false;

            task = "add_account";

            btn_create.Text = "Создать";

            // Cleared and re-enabled because an earlier rename_org on the same instance leaves INN
            // and KPP filled and disabled.
            txt_inn.Text = "";
            txt_inn.Enabled = true;
            txt_kpp.Text = "";
            txt_kpp.Enabled = true;
            txt_naim.Text = "";

            lbl_vnimanie.Visible = true;

            this.Text = "Создать учетную запись";
            lbl_vvedite.Text = "Введите реквизиты Вашей головной организации:";

            // Blocks until a handler hides the form or the user closes it; otvet is read only
            // after that.
            this.ShowDialog();
            return otvet;
        }

        public bool rename_org()
        {
            otvet = false;

            task = "rename_org";

            btn_create.Text = "Переименовать";

            // INN and KPP are shown but locked, so a rename can change only the name.
            txt_inn.Text = KELite.ke_cur_org.org_inn;
            txt_inn.Enabled = false;
            txt_kpp.Text = KELite.ke_cur_org.org_kpp;
            txt_kpp.Enabled = false;
            txt_naim.Text = KELite.ke_cur_org.org_name;
            txt_naim.Enabled = true;

            lbl_vnimanie.Visible = false;

            this.Text = "Переименовать организацию";
            lbl_vvedite.Text = "Введите новое наименование Вашей организации:";

            this.ShowDialog();
            return otvet;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            otvet = false;
            // Hide ends ShowDialog without disposing the form, so the same instance can be shown
            // again.
            this.Hide();
        }

        private void btn_create_Click(object sender, EventArgs e)
        {
            otvet = false;

            string enter;
            char ch = Convert.ToChar(13);
            // CR followed by LF, used to break lines in the confirmation messages.
            enter = ch.ToString() + Convert.ToChar(10).ToString();

            // Cleaned values are written back to the boxes, so the checks and the values sent use
            // the same text.
            txt_inn.Text = str.trim(txt_inn.Text);
            txt_kpp.Text = str.trim(txt_kpp.Text);
            txt_naim.Text = str.trim(txt_naim.Text);

            if (txt_inn.Text == "")
            {
                MessageBox.Show("не заполнено поле <ИНН>", "Не заполнено поле");
                return;
            }

            if (str.len(txt_inn.Text) != 10 && str.len(txt_inn.Text) != 12)
            {
                MessageBox.Show("Недопустимая длина поля <ИНН>", "Недопустимая длина поля");
                return;
            }

            // The KPP length depends on the INN length: a 10-character INN needs a 9-character
            // KPP, and a 12-character INN needs an empty KPP. For example, a 12-character INN with
            // KPP "123" is rejected here.
            if (((str.len(txt_inn.Text) == 10) && str.len(txt_kpp.Text) != 9) ||
                 ((str.len(txt_inn.Text) == 12) && str.len(txt_kpp.Text) != 0))
            {
                MessageBox.Show("Недопустимая длина поля <КПП>", "Недопустимая длина поля");
                return;
            }

            if (txt_naim.Text == "")
            {
                MessageBox.Show("Не заполнено поле <Наименование>", "Не заполнено поле");
                return;
            }

            if (task == "add_account")
            {
                if (MessageBox.Show("Учётная запись, которую Вы создаёте, не может быть затем изменена или удалена с помощью программы Баланс-2W!!!" + enter + enter +
                                    "ИНН: " + txt_inn.Text + enter +
                                    "КПП: " + txt_kpp.Text + enter +
                                    "Наименование: " + txt_naim.Text + enter + enter +
                                    "Вы уверены?"
                                    , "ВНИМАНИЕ!!!!!", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

            // A rename that keeps the current name is refused before any confirmation is asked.
            if (task == "rename_org" && KELite.ke_cur_org.org_name == txt_naim.Text)
            {
                MessageBox.Show("Введите другое название чтобы переименовать организацию.", "Переименовать организацию");
                return;
            }

            if (task == "rename_org")
            {
                if (MessageBox.Show("Вы уверены, что хотите изменить название организации с " +
                                        enter + KELite.ke_cur_org.org_name + enter +
                                    " на " + enter + txt_naim.Text + "?", "Переименовать организацию", MessageBoxButtons.YesNo)
                                        == DialogResult.No)
                    return;
            }

            if (task == "add_org")
            {
                if (MessageBox.Show("Вы уверены, что хотите создать новую организацию?" + enter + enter +
                                    "Внимание: удалить организацию, от которой был отправлен хотя бы один документ в текущем отчетном периоде, " +
                                    "возможно не ранее, чем через 12 месяцев с момента её создания!", "Создать организацию", MessageBoxButtons.YesNo)
                                        == DialogResult.No)
                    return;
            }

            // ke_command reads its input from these static fields, so they must be set before it
            // is called.
            KELite.acc_inn = txt_inn.Text;
            KELite.acc_kpp = txt_kpp.Text;
            KELite.acc_naim = KELite.plus_quotas(txt_naim.Text);

            // Only the branch that matches task runs its command. On failure a message is shown
            // and otvet stays false, and the form is hidden in either case.
            if (task == "add_account" && !KELite.ke_command("create_account", false, false))
            {
                System.Windows.Forms.MessageBox.Show("Не удалось создать учётную запись.", "Создать учетную запись");
            }
            else if (task == "rename_org" && !KELite.ke_command("rename_org", false, false))
            {
                System.Windows.Forms.MessageBox.Show("Не удалось переименовать организацию.", "Переименовать организацию");
            }
            else if (task == "add_org" && !KELite.ke_command("add_org", false, false))
            {
                System.Windows.Forms.MessageBox.Show("Не удалось создать организацию.", "Создать организацию");
            }
            else
            {
                otvet = true;
            }

            this.Hide();
        }

    }
}
