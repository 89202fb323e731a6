/*
 * Runs a database setup from a small progress window. On load it opens a log file in the temp
 * folder, connects through SqlDbManager and picks one of three step sequences. If the database is
 * missing, it creates the database, a login and user and the grants, then the schema objects and
 * the initial data in 10 steps. If the database exists and NeedCreateDbObjects is set, it runs
 * only the 7 object and data steps; otherwise it runs 2 update steps. Each step runs a blocking
 * manager call on the thread pool, then updates the label, the log and the list on the UI thread,
 * and the run ends with Environment.Exit.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

using System.Data.Common;

using System.Threading.Tasks;
using System.Windows.Forms;

namespace DrasaVex.SqlServerManagement
{
	public partial class MainForm : Form
	{
		#region Constructor

		/// <summary>
		/// Command-line arguments as passed in, possibly null. Do checks them before connecting,
		/// LogCallArguments masks one value from them, and the error path searches them for
		/// -verysilent.
		/// </summary>
		private readonly string[] _args;

		public MainForm(string[] args)
		{
			InitializeComponent();

			// Hiding the control box removes the title-bar buttons, so together with
			// MainForm_FormClosing the window can't easily be closed while the steps run.
			ControlBox = false;
			_args = args;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Each wrapper in this region runs one synchronous SqlDbManager call on a thread-pool
		/// thread so the UI thread keeps pumping messages. Awaited from Do, the continuation
		/// resumes on the UI thread through the WinForms synchronization context, so Do can update
		/// controls after each await. An exception from the manager call is rethrown at the await
		/// and reaches the catch in Do.
		/// </summary>
		private async Task GrantPermissions(SqlDbManager dbCreator)
		{
                await Task.Run(() => dbCreator.GrantPermissions());
		}

		private async Task GrantDbCreatorPermission(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.GrantDbCreatorPermission());
		}

		private async Task CreateDb(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.CreateDb());
		}

		private async Task CreateLoginAndUser(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.CreateLoginAndUser());
		}

		private async Task CreateTables(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.CreateTables());
		}

		private async Task CreateTypes(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.CreateTypes());
		}

		private async Task CreateSequences(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.CreateSequences());
		}

		private async Task InitTables(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.InitTables());
		}

		private async Task CreateStoredProcedures(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.CreateStoredProcedures(null));
		}

		private async Task CreateFunctions(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.CreateFunctions());
		}

		private async Task CreateViews(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.CreateViews());
		}

		private async Task UpdateDb(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.UpdateDb());
		}
		private async Task UpdateRefs(SqlDbManager dbManager)
		{
			await Task.Run(() => dbManager.UpdateRefs());
		}

		private async Task CreateConnect(SqlDbManager dbCreator)
		{
			await Task.Run(() => dbCreator.CreateConnect());
		}
		#endregion

		private void OutputListBox_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Wired to Load in the designer. Being async void, the handler returns at the first await,
		/// so the form appears while the setup runs.
		/// </summary>
		public async void MainForm_Load(object sender, EventArgs e)
		{
			await Do();
		}

		public async Task Do()
		{
			// Fixed file name in the temp folder. With append set to false each run overwrites the
			// previous log, and UTF8Encoding(true) writes a byte-order mark first.
			string logPath = Path.Combine(Path.GetTempPath(), "B2N_Database_Setup_Log.txt");

			using (var log = new StreamWriter(logPath, false, new UTF8Encoding(true)))
			{
				// A null argument array skips the whole setup and goes to the error exit in the
				// else branch.
				if (_args != null)
				{
					// Логирование аргументов
					LogCallArguments(log);

					// Each branch below sets Maximum to exactly the number of Increment(1) calls
					// it makes, so the bar is full when its last step finishes.
					Progress.Minimum = 0;

					try
					{
						// The manager gets the same arguments and log writer. It is disposed when
						// this block ends, before the delay and the exit.
						using (var dbCreator = new SqlDbManager(_args, log))
						{
							// Every step follows this pattern: show the arrow text, log it and
							// append it to the list; after the await, the check-mark text replaces
							// the last list item. That replacement relies on no other item being
							// added during the step.
							CurrentWorkLabel.Text = "→ Соединение с SQL Server";
							LogHelper.LogInfo(log, CurrentWorkLabel.Text);
							OutputListBox.Items.Add(CurrentWorkLabel.Text);

							await CreateConnect(dbCreator);

							CurrentWorkLabel.Text = "✓ Соединение с SQL Server";
							LogHelper.LogInfo(log, CurrentWorkLabel.Text);
							OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;

							// Branch choice: no database gives full creation (10 steps); an
							// existing one with NeedCreateDbObjects gives object creation (7); any
							// other existing one gives the update (2).
							if (!dbCreator.IsDbExists())
							{
								// Создание БД

								Progress.Maximum = 10;
								// The window title changes only here and in the update branch; the
								// object-creation branch keeps the designer's title.
								Text = "Создание БД Баланс-2Н";

								CurrentWorkLabel.Text = "→ Создание БД";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								await CreateDb(dbCreator);

								CurrentWorkLabel.Text = "✓ Создание БД";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);

								CurrentWorkLabel.Text = "→ Создание пользователя и имени входа";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								await CreateLoginAndUser(dbCreator);

								CurrentWorkLabel.Text = "✓ Создание пользователя и имени входа";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);

								// Предоставление пользователю полномочий
								CurrentWorkLabel.Text = "→ Предоставление пользователю полномочий";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								await GrantPermissions(dbCreator);
								// The extra grant runs only when the DbCreator flag is true. Both
								// grants share one list line and one progress increment.
								if (dbCreator.DbCreator)
									await GrantDbCreatorPermission(dbCreator);

								CurrentWorkLabel.Text = "✓ Предоставление пользователю полномочий";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);

								// Runs synchronously on the UI thread, after the login and user
								// exist and the grants are applied. All later steps in this branch
								// run after it.
								dbCreator.ReconnectAsUser();

								// Создание таблиц

								CurrentWorkLabel.Text = "→ Создание таблиц БД";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								// Objects are created in this order: tables, types, sequences,
								// stored procedures, functions and views, then the tables are
								// filled. The branch at 362 repeats the same order.
								await CreateTables(dbCreator);

								CurrentWorkLabel.Text = "✓ Создание таблиц БД";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);

								CurrentWorkLabel.Text = "→ Создание типов";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								await CreateTypes(dbCreator);

								CurrentWorkLabel.Text = "✓ Создание типов";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);

								CurrentWorkLabel.Text = "→ Создание последовательностей";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								await CreateSequences(dbCreator);

								CurrentWorkLabel.Text = "✓ Создание последовательностей";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);

								CurrentWorkLabel.Text = "→ Создание хранимых процедур";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								await CreateStoredProcedures(dbCreator);

								CurrentWorkLabel.Text = "✓ Создание хранимых процедур";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);

								CurrentWorkLabel.Text = "→ Создание функций";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								await CreateFunctions(dbCreator);

								CurrentWorkLabel.Text = "✓ Создание функций";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);

								CurrentWorkLabel.Text = "→ Создание представлений";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								await CreateViews(dbCreator);

								CurrentWorkLabel.Text = "✓ Создание представлений";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);

								CurrentWorkLabel.Text = "→ Заполнение таблиц данными";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items.Add(CurrentWorkLabel.Text);

								await InitTables(dbCreator);

								CurrentWorkLabel.Text = "✓ Заполнение таблиц данными";
								LogHelper.LogInfo(log, CurrentWorkLabel.Text);
								OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
								Progress.Increment(1);
							}
							else
							{
								// An existing database with NeedCreateDbObjects set skips
								// database, login and grant creation and builds only the objects
								// and data. Its log text says the database should be empty.
								if (dbCreator.NeedCreateDbObjects)
								{
									LogHelper.LogInfo(log, "Режим создания объектов в существующей БД, которая должна быть пустой");

									// Seven increments follow: six object steps plus the data
									// fill.
									Progress.Maximum = 7;

									dbCreator.ReconnectAsUser();

									// Создание таблиц

									CurrentWorkLabel.Text = "→ Создание таблиц БД";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items.Add(CurrentWorkLabel.Text);

									await CreateTables(dbCreator);

									CurrentWorkLabel.Text = "✓ Создание таблиц БД";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
									Progress.Increment(1);

									CurrentWorkLabel.Text = "→ Создание типов";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items.Add(CurrentWorkLabel.Text);

									await CreateTypes(dbCreator);

									CurrentWorkLabel.Text = "✓ Создание типов";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
									Progress.Increment(1);

									CurrentWorkLabel.Text = "→ Создание последовательностей";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items.Add(CurrentWorkLabel.Text);

									await CreateSequences(dbCreator);

									CurrentWorkLabel.Text = "✓ Создание последовательностей";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
									Progress.Increment(1);

									CurrentWorkLabel.Text = "→ Создание хранимых процедур";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items.Add(CurrentWorkLabel.Text);

									await CreateStoredProcedures(dbCreator);

									CurrentWorkLabel.Text = "✓ Создание хранимых процедур";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
									Progress.Increment(1);

									CurrentWorkLabel.Text = "→ Создание функций";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items.Add(CurrentWorkLabel.Text);

									await CreateFunctions(dbCreator);

									CurrentWorkLabel.Text = "✓ Создание функций";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
									Progress.Increment(1);

									CurrentWorkLabel.Text = "→ Создание представлений";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items.Add(CurrentWorkLabel.Text);

									await CreateViews(dbCreator);

									CurrentWorkLabel.Text = "✓ Создание представлений";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
									Progress.Increment(1);

									CurrentWorkLabel.Text = "→ Заполнение таблиц данными";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items.Add(CurrentWorkLabel.Text);

									await InitTables(dbCreator);

									CurrentWorkLabel.Text = "✓ Заполнение таблиц данными";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
									Progress.Increment(1);
								}
								else
								{
									// Обновление БД

									LogHelper.LogInfo(log, "Режим обновления существующей БД.");

									// Two increments follow: the database update and the refs
									// update.
									Progress.Maximum = 2;

									// The update branch also reconnects before any update work, as
									// the other two branches do.
									dbCreator.ReconnectAsUser();

									Text = "Обновление БД Баланс-2Н";
									CurrentWorkLabel.Text = "→ Обновление БД Баланс-2Н";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items.Add(CurrentWorkLabel.Text);

									await UpdateDb(dbCreator);

									CurrentWorkLabel.Text = "✓ Обновление БД Баланс-2Н";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
									Progress.Increment(1);

									CurrentWorkLabel.Text = "→ Обновление справочников Баланс-2Н";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items.Add(CurrentWorkLabel.Text);

									await UpdateRefs(dbCreator);

									CurrentWorkLabel.Text = "✓ Обновление справочников Баланс-2Н";
									LogHelper.LogInfo(log, CurrentWorkLabel.Text);
									OutputListBox.Items[OutputListBox.Items.Count - 1] = CurrentWorkLabel.Text;
									Progress.Increment(1);
								}
							} // if/else (SqlDbCreator.DbExists == false)
						} // using (var dbCreator = new SqlDbManager(args))

						// A one-second pause keeps the final check-mark line visible before the
						// process ends.
						await Task.Delay(1000);

						// Exit code 0 ends the process directly, without the form going through a
						// normal close.
						Environment.Exit(0);
					}
					catch (Exception e)
					{
						// Only the message goes to the log; the full exception text is passed only
						// to the dialog below.
						LogHelper.LogError(log, e.Message);

						// Case-insensitive match: an argument such as "-VerySilent" suppresses the
						// dialog, so the process exits without user interaction.
						if (_args.All(a => a.ToLower() != "-verysilent"))
						{
							var messageForm = new ErrorMessageForm(e.Message, e.ToString(), logPath);
							// Shown modally, so the exit below waits until the user closes the
							// dialog.
							messageForm.ShowDialog(this);
						}

						// ReSharper disable once LocalizableElement
						Environment.Exit(20000);
					}
				}
				else
				{
					// ReSharper disable once LocalizableElement
					const string NoArgsMessage = "Не указаны аргументы при вызове процедуры создания / обновления базы данных Баланс-2Н.";
					// With no arguments nothing is connected. The error is logged and the process
					// exits with the same 20000 code as the failure path.
					LogHelper.LogError(log, NoArgsMessage);

					// ReSharper disable once LocalizableElement
					Environment.Exit(20000);
				}
			} // using file
		} // method Do

		/// <summary>
		/// Writes each argument on its own indented line, masking the value that follows "-AP",
		/// compared case-insensitively.
		/// </summary>
		private void LogCallArguments(StreamWriter log)
		{
			// ReSharper disable once LocalizableElement
			LogHelper.LogInfo(log, "Исполняемый модуль вызван со следующими аргументами: ");
			// Any exception while writing the arguments is swallowed, so logging can't stop the
			// setup.
			try
			{
				string arg = String.Empty;
				string prevArg = String.Empty;

				foreach (string currentArg in _args)
				{
					// prevArg takes only non-empty values, so an empty argument doesn't clear a
					// pending "-AP". For "-AP", "", "x", the third item still sees "-AP" as
					// prevArg and is masked.
					if (!String.IsNullOrEmpty(arg))
					{
						prevArg = arg;
					}

					arg = currentArg;

					if (!String.IsNullOrEmpty(prevArg) && prevArg.ToUpper() == "-AP")
					{
						if (!String.IsNullOrEmpty(arg) && !arg.StartsWith("-") && arg.Length > 2)
						{
							// Longer values keep their first and last character around ten
							// asterisks; for example, "-AP", "secret" logs "   s**********t".
							LogHelper.LogInfo(log, "   " + arg.Substring(0, 1) + "**********" + arg.Substring(arg.Length - 1, 1));
							continue;
						}

						// One- or two-character values are masked completely. A value starting
						// with "-" skips both checks and is logged as is, being taken as the next
						// option.
						if (!String.IsNullOrEmpty(arg) && !arg.StartsWith("-"))
						{
							LogHelper.LogInfo(log, "   **********");
							continue;
						}
					}

					LogHelper.LogInfo(log, "   " + currentArg);
					continue;
				}
			}
			catch
			{
				// ignored
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancels the close while Alt is the only modifier held, which covers Alt+F4 from the
			// user.
			if (ModifierKeys == Keys.Alt || ModifierKeys == Keys.F4)
			{
				e.Cancel = true;
			}
		}
	}
}
