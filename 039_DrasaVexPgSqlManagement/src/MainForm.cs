/*
 * Runs a one-shot database setup with a progress window. Do opens a log file in the temp folder,
 * builds a PgDbManager from the command-line arguments and picks one of three step sequences: fill
 * objects into an existing empty database when NeedCreateDbObjects is set, create role, database,
 * schema and objects when NeedAdmin is set and IsDbExists reports NotExist, or update a database
 * reported as Populated. Each step runs on a thread-pool task through a small wrapper while the
 * label, list box and progress bar track it. The process ends through Environment.Exit with code 0
 * on success and 20000 on missing arguments or any exception.
 */
namespace DrasaVex.PgSqlManagement
{
    using System;
    using System.Data.SqlTypes;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Raw command-line arguments, kept for two uses: they are passed whole to PgDbManager, and
        /// the error path scans them for the -verysilent switch.
        /// </summary>
        private readonly string[] _args;

        /// <summary>
        /// Stores the arguments only; no database work happens here, so Do must be called
        /// separately to run the setup.
        /// </summary>
        public MainForm(string[] args)
        {
            this.InitializeComponent();
            // Hides the title-bar buttons so the user cannot close the window from the caption bar
            // while steps run; MainForm_FormClosing blocks the keyboard route.
            this.ControlBox = false;
            this._args = args;
        }

        /// <summary>
        /// Each wrapper below pushes one blocking PgDbManager call onto a thread-pool thread with
        /// Task.Run. The UI thread is therefore free to repaint the label, list and bar between
        /// steps. Awaiting the returned task rethrows any exception from the call, which sends it
        /// to the catch block in Do.
        /// </summary>
        private async Task GrantPermissions(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.GrantPermissions());
        }

        private async Task CreateDb(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.CreateDb());
        }

        private async Task CreateRole(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.CreateRole());
        }

        private async Task CreateSchema(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.CreateSchema());
        }

        private async Task CreateTables(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.CreateTables());
        }

        private async Task CreateSequences(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.CreateSequences());
        }

        private async Task InitTables(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.InitTables());
        }

        /// <summary>
        /// The null argument is passed to CreateStoredProcedures exactly as written, in both
        /// sequences that use this wrapper.
        /// </summary>
        private async Task CreateStoredProcedures(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.CreateStoredProcedures(null));
        }

        private async Task CreateFunctions(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.CreateFunctions());
        }

        private async Task CreateViews(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.CreateViews());
        }

        private async Task UpdateDb(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.UpdateDb());
        }

        private async Task CreateConnect(PgDbManager dbCreator)
        {
            await Task.Run(() => dbCreator.CreateConnect());
        }

        private async Task UpdateRefs(PgDbManager dbManager)
        {
            await Task.Run(() => dbManager.UpdateRefs());
        }

        private void OutputListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public void MainForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the full setup and never returns normally, because every path ends in
        /// Environment.Exit. The UI updates after each await rely on resuming on the thread that
        /// started Do. A step count example: the create-from-scratch path makes ten
        /// Progress.Increment calls against a Maximum of 10, the objects-only path six against 6,
        /// and the update path two against 2, so the bar ends full on each path.
        /// </summary>
        public async Task Do()
        {
            // The log file has a fixed name in the user's temp folder. The same path is shown in
            // the error dialog so the user can find the log.
            string logPath = Path.Combine(Path.GetTempPath(), "B2N_Database_Setup_Log.txt");

            // Passing false overwrites the log from any earlier run. The UTF8Encoding(true)
            // argument writes a byte-order mark, so the Cyrillic messages open correctly in
            // Windows editors.
            using (var logSw = new StreamWriter(logPath, false, new UTF8Encoding(true)))
            {
                // Same writer object as logSw under a second name; both names write to the one
                // file.
                StreamWriter textWriter = logSw;

                // With no argument array there is nothing to pass to PgDbManager, so the run stops
                // here after logging the reason.
                if (this._args == null)
                {
                    const string MsgText = "Не указаны аргументы при вызове процедуры создания / обновления базы данных Баланс-2Н.";
                    LogHelper.LogError(textWriter, MsgText);
                    // Ends the process at once with the failure code, so nothing after this line
                    // runs for a null argument array.
                    Environment.Exit(20000);
                }
                else
                {
                    // Each argument is logged on its own indented line, which records how the
                    // process was started before any database work can fail.
                    LogHelper.LogInfo(logSw, "Исполняемый модуль вызван со следующими аргументами: ");

                    foreach (var arg in this._args)
                    {
                        LogHelper.LogInfo(logSw, "   " + arg);
                    }

                    // Only the minimum is fixed here; each branch sets Maximum to its own step
                    // count, so the bar's scale matches the path taken.
                    this.Progress.Minimum = 0;

                    try
                    {
                        // The using block disposes the manager when the chosen sequence ends, and
                        // also before the catch block runs if a step throws.
                        using (var dbCreator = new PgDbManager(this._args, logSw))
                        {
                            // This flag takes precedence over the status check: when it is set,
                            // IsDbExists is never called and the database is assumed to exist and
                            // be empty.
                            if (dbCreator.NeedCreateDbObjects)
                            {
                                LogHelper.LogInfo(logSw, "Режим создания объектов в существующей БД, которая должна быть пустой");
                                // Six steps follow (tables, sequences, procedures, functions,
                                // views, data), each adding 1 to the bar.
                                this.Progress.Maximum = 6;

                                // The connection is switched before the first object step, so
                                // every step in this branch runs under the connection that
                                // ReconnectAsUser sets up.
                                dbCreator.ReconnectAsUser();

                                // Step pattern used throughout Do: set the label to the arrow
                                // text, log it, append it to the list, await the work, then swap
                                // in the check-mark text and log it again.
                                this.CurrentWorkLabel.Text = "→ Создание таблиц БД";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                await this.CreateTables(dbCreator);
                                this.CurrentWorkLabel.Text = "✓ Создание таблиц БД";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                // Overwrites the item added just before the await instead of
                                // adding a second one, so the list holds one line per step. This
                                // relies on nothing else adding to the list between the Add and
                                // this assignment.
                                this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                // Runs only after the awaited step finished without an exception,
                                // so the bar counts completed steps.
                                this.Progress.Increment(1);

                                this.CurrentWorkLabel.Text = "→ Создание последовательностей";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                await this.CreateSequences(dbCreator);
                                this.CurrentWorkLabel.Text = "✓ Создание последовательностей";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                this.Progress.Increment(1);

                                this.CurrentWorkLabel.Text = "→ Создание хранимых процедур";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                await this.CreateStoredProcedures(dbCreator);
                                this.CurrentWorkLabel.Text = "✓ Создание хранимых процедур";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                this.Progress.Increment(1);

                                this.CurrentWorkLabel.Text = "→ Создание функций";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                await this.CreateFunctions(dbCreator);
                                this.CurrentWorkLabel.Text = "✓ Создание функций";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                this.Progress.Increment(1);

                                this.CurrentWorkLabel.Text = "→ Создание представлений";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                await this.CreateViews(dbCreator);
                                this.CurrentWorkLabel.Text = "✓ Создание представлений";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                this.Progress.Increment(1);

                                this.CurrentWorkLabel.Text = "→ Заполнение таблиц данными";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                await this.InitTables(dbCreator);
                                this.CurrentWorkLabel.Text = "✓ Заполнение таблиц данными";
                                LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                this.Progress.Increment(1);
                            }
                            else
                            {
                                // The status decides between creating and updating. For example,
                                // with NeedAdmin false and status NotExist, the first test fails
                                // and so does the Populated test, so the run ends in the exception
                                // below.
                                var result = dbCreator.IsDbExists();

                                // Full creation needs both the admin flag and a database reported
                                // as missing; any other combination falls through to the update
                                // check.
                                if (dbCreator.NeedAdmin && result == DbStatus.NotExist)
                                {
                                    this.CurrentWorkLabel.Text = "→ Соединение с сервером СУБД";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    // The connect step has no Progress.Increment, and Maximum is
                                    // set only after it succeeds. The ten increments that follow
                                    // are role, database, schema, permissions, tables, sequences,
                                    // procedures, functions, views and data.
                                    await this.CreateConnect(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Соединение с сервером СУБД";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Maximum = 10;
                                    this.Text = "Создание БД Баланс-2Н";

                                    this.CurrentWorkLabel.Text = "→ Создание роли";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.CreateRole(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Создание роли";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);

                                    this.CurrentWorkLabel.Text = "→ Создание БД";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.CreateDb(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Создание БД";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);

                                    // The connection is switched between creating the database and
                                    // creating the schema, so the schema and permission steps run
                                    // under the connection set up by ReconnectAsAdminInNewDb.
                                    // Moving these steps above this call changes which connection
                                    // they use.
                                    dbCreator.ReconnectAsAdminInNewDb();
                                    this.CurrentWorkLabel.Text = "→ Создание схемы";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.CreateSchema(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Создание схемы";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);

                                    this.CurrentWorkLabel.Text = "→ Предоставление полномочий";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.GrantPermissions(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Предоставление полномочий";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);

                                    // A second switch comes after permissions are granted, so
                                    // tables and the later objects are created under the
                                    // connection set up by ReconnectAsUser rather than the admin
                                    // one.
                                    dbCreator.ReconnectAsUser();

                                    this.CurrentWorkLabel.Text = "→ Создание таблиц";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.CreateTables(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Создание таблиц";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);

                                    this.CurrentWorkLabel.Text = "→ Создание последовательностей";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.CreateSequences(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Создание последовательностей";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);

                                    this.CurrentWorkLabel.Text = "→ Создание хранимых процедур";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.CreateStoredProcedures(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Создание хранимых процедур";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);

                                    this.CurrentWorkLabel.Text = "→ Создание функций";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.CreateFunctions(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Создание функций";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);

                                    this.CurrentWorkLabel.Text = "→ Создание представлений";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.CreateViews(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Создание представлений";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);

                                    this.CurrentWorkLabel.Text = "→ Заполнение таблиц данными";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                    await this.InitTables(dbCreator);
                                    this.CurrentWorkLabel.Text = "✓ Заполнение таблиц данными";
                                    LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                    this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                    this.Progress.Increment(1);
                                }
                                else
                                {
                                    // Only a Populated database is updated. Every other status,
                                    // including NotExist when NeedAdmin is false, throws an
                                    // exception naming the status through Enum.GetName, and the
                                    // catch block below handles it like any failed step.
                                    if (result == DbStatus.Populated)
                                    {
                                        LogHelper.LogInfo(logSw, "Режим обновления существующей БД.");
                                        // Two steps follow, the schema update and the
                                        // reference-data update, each adding 1 to the bar.
                                        this.Progress.Maximum = 2;

                                        dbCreator.ReconnectAsUser();

                                        this.Text = "Обновление БД Баланс-2Н";

                                        this.CurrentWorkLabel.Text = "→ Обновление БД Баланс-2Н";
                                        LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                        this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                        await this.UpdateDb(dbCreator);
                                        this.CurrentWorkLabel.Text = "✓ Обновление БД Баланс-2Н";
                                        LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                        this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                        this.Progress.Increment(1);

                                        this.CurrentWorkLabel.Text = "→ Обновление справочников Баланс-2Н";
                                        LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                        this.OutputListBox.Items.Add(this.CurrentWorkLabel.Text);
                                        await this.UpdateRefs(dbCreator);
                                        this.CurrentWorkLabel.Text = "✓ Обновление справочников Баланс-2Н";
                                        LogHelper.LogInfo(logSw, this.CurrentWorkLabel.Text);
                                        this.OutputListBox.Items[this.OutputListBox.Items.Count - 1] = this.CurrentWorkLabel.Text;
                                        this.Progress.Increment(1);
                                    }
                                    else
                                        throw new Exception($"Статус БД {Enum.GetName(typeof(DbStatus), result)} установка невозможна.");
                                }
                            }
                        }

                        // Leaves the finished state on screen for one second before the process
                        // ends with code 0.
                        await Task.Delay(1000);
                        Environment.Exit(0);
                    }
                    catch (Exception ex)
                    {
                        // Only the message goes to the log; the full exception text, including the
                        // stack trace, reaches only the dialog below.
                        LogHelper.LogError(logSw, ex.Message);

                        // The switch is matched case-insensitively through ToLower. An empty
                        // argument array makes All return true, so the dialog is shown whenever
                        // the switch is absent.
                        if (this._args.All(a => a.ToLower() != "-verysilent"))
                        {
                            ErrorMessageForm errorMessageForm = new ErrorMessageForm(ex.Message, ex.ToString(), logPath);
                            errorMessageForm.ShowDialog(this);
                        }

                        // Failure exit code, the same as for a missing argument array. In
                        // interactive mode this line runs only after the modal dialog is closed.
                        Environment.Exit(20000);
                    }
                }
            }
        }

        /// <summary>
        /// Cancels a close request while Alt is the only modifier held, which covers Alt+F4;
        /// together with the hidden ControlBox, this leaves Environment.Exit as the way the window
        /// goes away.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((Control.ModifierKeys == Keys.Alt) ||
                (Control.ModifierKeys == Keys.F4))
            {
                e.Cancel = true;
            }
        }
    }
}
