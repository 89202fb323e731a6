/*
 * Shows the recently active users in a read-only grid and lets the operator refresh the list,
 * continue or abort. The button clicked sets Result before closing. Every close passes through
 * FormClosing, which asks for confirmation when aborting, or when continuing while users are still
 * listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace DrasaVex.BeforeSetup
{
    public partial class ActiveUserForm : Form
    {
        /// <summary>
        /// Holds the last fetched list. RequestConfirm checks it, so a refresh that returns no
        /// users lets Continue close without a prompt.
        /// </summary>
        public List<ActiveUser> Users { get; private set; }
        /// <summary>
        /// Starts at 0, which equals ExitCodes.Success, so RequestConfirm treats an untouched form
        /// and a Continue click the same way.
        /// </summary>
        public int Result { get; set; }

        public ActiveUserForm(List<ActiveUser> aUsers)
        {
            Users = aUsers;
            Result = 0;
            InitializeComponent();

            
            // Only the PostgreSQL case swaps the product name in the title and both labels for
            // PpoName.
            if (CmdLineArgs.Rdbms == "pgsql")
            {
                this.Text = this.Text.Replace("Баланс-2Н",CmdLineArgs.PpoName);
                this.label2.Text = label2.Text.Replace("Баланс-2Н",CmdLineArgs.PpoName);
                this.label1.Text = label1.Text.Replace("Баланс-2Н",CmdLineArgs.PpoName);
            }
        }

        private void ActiveUserForm_Load(object sender, EventArgs e)
        {
            // Binds the list directly, which replaces the designer-set BindingSource as the grid's
            // data source.
            dgvUsers.DataSource = Users;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // On failure the previous list and grid contents stay in place and only a message box
            // appears.
            try
            {
                Users = ActiveUser.GetActiveUsers();
                dgvUsers.DataSource = Users;
            }
            catch (Exception ex)
            {
                var msg = "Ошибка при получении списка активных пользователей " + CmdLineArgs.PpoName + ".";

                MessageBox.Show(msg + "\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Result = ExitCodes.Success;
            Close();
        }

        /// <summary>
        /// Returns false to keep the form open, which happens on a No answer when aborting or when
        /// continuing while Users is non-empty. Any other Result closes the form without asking.
        /// </summary>
        private bool RequestConfirm()
        {
            if (Result == ExitCodes.AbortSetup)
            {
                return (MessageBox.Show("Вы уверены, что хотите прервать установку программы " + CmdLineArgs.PpoName + "?", "Отмена установки " + CmdLineArgs.PpoName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
            }
            else
            {
                if (Result == 0 && Users.Any())
                {
                    return (MessageBox.Show("Вы уверены, что хотите продолжить установку, несмотря на наличие активных пользователей в программе " + CmdLineArgs.PpoName + "?", "Продолжение установки " + CmdLineArgs.PpoName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                }
            }

            return true;
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            Result = ExitCodes.AbortSetup;
            Close();
        }

        private void ActiveUserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!RequestConfirm())
            {
                e.Cancel = true;
            }
        }
    }
}
