/*
 * Runs a user-mapping SQL script for one login in one database on a SQL Server instance. The
 * constructor stores the instance, database and login. Load copies the database and login into the
 * text boxes and focuses the only tree node, which reveals the hidden mapping panel. The button
 * asks for confirmation, loads the embedded script, fills its placeholders from the text boxes and
 * executes it as a batch through SqlServerEngine.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Backup_Restore.Scripts;
using DrasaVex.SqlServerManager;

namespace DrasaVex.Backup_Restore
{
    public partial class AdditionallyForm : XtraForm
    {
        private readonly string _sqlInstance;
        private readonly string _dbName;
        private readonly string _userName;

        public AdditionallyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to the parameterless constructor builds the designer controls first. The stored
        /// instance and database are used later for the connection, whatever the user types into
        /// the text boxes.
        /// </summary>
        public AdditionallyForm(string sqlInstance, string dbName, string userName) : this()
        {
            _sqlInstance = sqlInstance;
            _dbName = dbName;
            _userName = userName;
        }

        private void AdditionallyForm_Load(object sender, EventArgs e)
        {
            teLogin.Text = _userName;
            teDbName.Text = _dbName;

            treeList.Focus();
            // Clearing focus first makes the next assignment a real change, so FocusedNodeChanged
            // fires even if node 0 was already focused. That handler is what makes panUserMapping
            // visible.
            treeList.FocusedNode = null;
            treeList.FocusedNode = treeList.Nodes[0];
        }

        private void btnDoUserMapping_Click(object sender, EventArgs e)
        {
            string msgQuest = string.Format("Вы уверены, что ходите выполнить сопоставление пользователей\nдля имени входа {0}, в базе {1}?",
                teLogin.Text, teDbName.Text);
            if (XtraMessageBox.Show(msgQuest, "Сопоставление пользователей", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            try
            {
                using (var sse = new SqlServerEngine(new[] {"-S", _sqlInstance, "-DB", _dbName, "-AU"}, null))
                {
                    string script = ScriptHelper.GetScriptFromResources("DrasaVex.Backup_Restore.Scripts.UserMappingFix.sql");
                    if (!string.IsNullOrWhiteSpace(script))
                    {
                        // The quoted placeholder must be replaced first, with apostrophes doubled
                        // for a string literal. Every remaining bare placeholder gets closing
                        // brackets doubled for a bracketed identifier. Example: login O'Brien
                        // becomes N'O''Brien', and login a]b becomes a]]b.
                        script = script.Replace("N'@@@userName@@@'", "N'" + teLogin.Text.Replace("'", "''") + "'")
                            .Replace("@@@userName@@@", teLogin.Text.Replace("]", "]]")).Replace("@@@dbName@@@", teDbName.Text.Replace("]", "]]"));
                        // If the script is blank or the connection fails, the method ends with no
                        // message.
                        if (sse.CreateConnect())
                        {
                            try
                            {
                                // The finally block clears the wait cursor even when the batch
                                // throws.
                                Application.UseWaitCursor = true;
                                sse.ExecuteBatchNonQuery(script);
                            }
                            finally
                            {
                                Application.UseWaitCursor = false;
                            }

                            XtraMessageBox.Show("Сопоставление пользователей выполнено.", "Сопоставление пользователей",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from connecting, loading or executing ends up here and is reported
                // as a warning together with its message.
                string msgWarn = "Сопоставление пользователей выполнено с предупреждениями." + Environment.NewLine + Environment.NewLine + ex.Message;
                XtraMessageBox.Show(msgWarn, "Сопоставление пользователей", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void treeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // panUserMapping is never hidden again once shown.
            if (treeList.FocusedNode == treeList.Nodes[0])
            {
                panUserMapping.Visible = true;
            }
        }

        private void groupControl2_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
