/*
 * Backs up and restores SQL Server databases and tests a connection, reporting failures through
 * the static LastError text instead of exceptions. Backup and the connection test open a shared
 * connection to master through ExecConnect, run queries or a resource script on it, then drop it
 * through ExecDisconnect. Restore opens its own separate connection inside DoExecRestore. Script
 * templates loaded from resources get their placeholder tokens replaced with escaped names and
 * paths before being passed to SqlServerEngine. LastError and LastBackup are static, so all
 * instances share them, and each constructor call clears LastError.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using DrasaVex.SqlServerManager;
using DrasaVex.Backup_Restore.Scripts;

namespace DrasaVex.Backup_Restore {
	public class DbTask
	{
		#region Свойства

		/// <summary>
		/// LastError
		/// </summary>
		public static string LastError;
		/// <summary>
		/// Full backup file path built by the latest ExecBackup call; it is cleared at the start
		/// and stays empty when the connection fails.
		/// </summary>
		public static string LastBackup;

		/// <summary>
		/// Сервер
		/// </summary>
		public string Server { get; set; }
		/// <summary>
		/// Пользователь
		/// </summary>
		public string User { get; set; }
		/// <summary>
		/// Пароль
		/// </summary>
		public string Password { get; set; }
		/// <summary>
		/// База данных
		/// </summary>
		public string DatabaseName { get; set; }
		/// <summary>
		/// Соединение с БД
		/// </summary>
		private SqlConnection _fConnection;

		#endregion

		#region Конструкторы
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="server">Сервер</param>
		/// <param name="databaseName">База данных</param>
		/// <param name="user">Пользователь</param>
		/// <param name="password">Пароль</param>
		public DbTask(string server, string databaseName, string user, string password)
		{
			LastError = "";
			_fConnection = null;
			Server = server;
			DatabaseName = databaseName;
			User = user;
			Password = password;
		}
		#endregion

		#region Private

		/// <summary>
		/// Подключиться к базе данных
		/// </summary>
		/// <returns></returns>
		private bool ExecConnect()
		{
			bool res = false;
			try{
				// Server, user and password must all be non-empty; otherwise no connection is
				// attempted, false is returned and LastError is left as it was.
				if (Server != null && User != null && Password != null && Server.Length != 0 && User.Length != 0 && Password.Length != 0){
					// Connects to master rather than the target database, so the connection
					// succeeds even when DatabaseName does not exist; with pooling off, Close ends
					// the physical connection.
					var cb = new SqlConnectionStringBuilder {DataSource = Server,
												InitialCatalog = "master",
												UserID = User,
												Password = Password,
												MultipleActiveResultSets = true,
												Pooling = false
					};
					_fConnection = new SqlConnection(cb.ToString());
					_fConnection.Open();
					res = true;
				}
			}
			catch (Exception e){
				// Up to two levels of inner exception messages are appended, each on its own line.
				LastError = "Ошибка соединения с сервером базы данных"+Environment.NewLine+Environment.NewLine+e.Message;
				if (e.InnerException != null){
					LastError += Environment.NewLine+e.InnerException.Message;
					if (e.InnerException.InnerException != null){
						LastError += Environment.NewLine+e.InnerException.InnerException.Message;
					}
				}
			}
			return res;
		}

		private bool ExecDisconnect()
		{
			bool res = false;
			try{
				// Only an open connection is closed; the field is cleared in finally even when
				// Close throws, and in that case the method returns false because res was never
				// set.
				if (_fConnection != null && _fConnection.State == System.Data.ConnectionState.Open){
					_fConnection.Close();
				}
				res = true;
			}
			catch{}
			finally{
				_fConnection = null;
			}
			return res;
		}

		/// <summary>
		/// Выполняет SQL запрос (скрипт) к базе данных с выдачей сообщений об ошибка с указанием типа запроса в сообщении
		/// </summary>
		/// <param name="script">Запрос (скрипт)</param>
		/// <param name="isBackup">Запрос выполняется при создании резервной копии</param>
		private bool RunScript(string script, bool isBackup = false)
		{
			bool res = false;
			try{
				// Needs the connection created by ExecConnect; if the field is null, the exception
				// lands in the catch below and the result is false.
				if (_fConnection.State != System.Data.ConnectionState.Open) _fConnection.Open();
				SqlServerEngine.DoExecuteBatchNonQuery(script, _fConnection);
				res = true;
			}
			catch (Exception e){
				LastError = e.Message;
				if (e.InnerException != null){
					LastError += Environment.NewLine+e.InnerException.Message;
					if (e.InnerException.InnerException != null){
						LastError += Environment.NewLine+e.InnerException.InnerException.Message;
					}
				}
				// Access-denied text, in Russian or English, is replaced by the folder-choice
				// message only for backups; other scripts keep the raw error text.
				if (LastError.ToLower().Contains("отказано в доступе") ||
					LastError.ToLower().Contains("access is denied")
				    ){
					if (isBackup) {
						LastError = "Сохранение в выбранную папку невозможно. Выберите другую папку.";
					}
				}
				res = false;
			}
			return res;
		}

		private bool DbExists(string databaseName)
		{
			// The name is passed as a parameter value rather than spliced into the SQL text.
			return HasRows("select 1 from sys.databases where name = @name", databaseName);
		}
		public bool ExecBackup(string backupPath)
		{
			LastBackup = "";
			// Trims every trailing separator and adds exactly one, so both C:\Bak and C:\Bak\\
			// become C:\Bak\.
			backupPath = backupPath.TrimEnd(Path.DirectorySeparatorChar)+Path.DirectorySeparatorChar;
			LastError = "";
			if (ExecConnect()){
				// Example: folder D:\Bak\ and database Sales give D:\Bak\Sales_ followed by the
				// suffix from BakFileNameSuffix.
				LastBackup = string.Format("{0}{1}_{2}", backupPath, DatabaseName, BakFileNameSuffix());
				var script = ScriptHelper.GetScriptFromResources("DrasaVex.Backup_Restore.Scripts.BackupDb.sql");
				if (!string.IsNullOrWhiteSpace(script)){
					// The bracketed token is replaced first, with ] doubled for identifier use, so
					// the later bare-token replacement only hits literal uses, where single quotes
					// are doubled; the folder path is quote-escaped the same way.
					script = script.Replace("[@@@DbName@@@]", "["+(DatabaseName ?? "").Replace("]", "]]")+"]").Replace("@@@DbName@@@", (DatabaseName ?? "").Replace("'", "''")).Replace("@@@BakFolder@@@", backupPath.Replace("'", "''")).Replace("@@@BakFileNameSuffix@@@", BakFileNameSuffix());
					if (!RunScript(script, true)){
						LastError = string.Format("При создании резервной копии базы данных {0} произошла ошибка:", DatabaseName)+Environment.NewLine+Environment.NewLine+LastError;
					}
					ExecDisconnect();
					// Success means LastError stayed empty; the result of ExecDisconnect is not
					// part of it.
					return LastError.Equals("");
				}
			}
			return false;
		}

		private string BakFileNameSuffix() {
			// Reads the row flagged ACTUAL from a version table inside the target database; a
			// missing table, row or value gives an empty string from ReadString.
			string version = ReadString(string.Format(" SELECT [VERSION_NUMBER] FROM [{0}].[dbo].[B2N_VERSION] WHERE [ACTUAL] = 1 ", DatabaseName == null ? null : DatabaseName.Replace("]", "]]")), 0);
			version = version.Replace('.', '_');
			DateTime dt = DateTime.Now;
			// Example: version 2.5, day 3, month 1, hour 14, minute 7, second 9 give
			// 2_5_3_1_Y_14_7_9.bak, where Y is the year; fields are not zero-padded, and an empty
			// version makes the suffix start with _.
			return version+'_'+dt.Day+'_'+dt.Month+'_'+dt.Year+'_'+dt.Hour+'_'+dt.Minute+'_'+dt.Second+".bak";
		}

		private bool HasRows(string sql, string name)
		{
			bool res = false;
			using (var cmd = new SqlCommand(sql, _fConnection)) {
				cmd.Parameters.AddWithValue("@name", (object)name ?? DBNull.Value);
				using (var Rd = cmd.ExecuteReader()) {
					// Only the presence of a row matters; no row is read.
					res = Rd.HasRows;
					Rd.Close();
				}
			}
			return res;
		}

		private string ReadString(string sql, int fieldNo)
		{
			string res = "";
			try{
				// Any exception, including a NULL in the requested field, is swallowed and gives
				// the empty string.
				using (SqlDataReader Rd = new SqlCommand(sql, _fConnection).ExecuteReader()) {
					if (Rd.HasRows){
						Rd.Read();
						res = Rd.GetString(fieldNo);
					}
					Rd.Close();
				}
			}
			catch{}
			return res;
		}


		/// <summary>
		/// Восстановление резервной копии.
		/// </summary>
		/// <param name="backupFile">Путь к архивной копии</param>
		/// <param name="newDbName">Имя БД для восстановления</param>
		/// <param name="newDbPath">Путь к директории с БД для восстановления</param>
		/// <returns></returns>
		public bool ExecRestore(string backupFile, string newDbName, string newDbPath){
			// Uses the stored server and credentials but neither DatabaseName nor the shared
			// connection; any exception becomes false, with the messages collected in LastError.
			LastError = "";
			bool res = true;
			try{
				DoExecRestore(backupFile, Server, User, Password, newDbName, newDbPath);
			}
			catch (Exception e){
				res = false;
				LastError = "При восстановлении резервной копии базы данных произошла ошибка:"+Environment.NewLine+Environment.NewLine+e.Message;
				if (e.InnerException != null){
					LastError += Environment.NewLine+e.InnerException.Message;
					if (e.InnerException.InnerException != null){
						LastError += Environment.NewLine+e.InnerException.InnerException.Message;
					}
				}
			}
			return res;
		}

		#endregion

		#region Public

		/// <summary>
		/// Тестовое соединение к БД
		/// </summary>
		/// <returns></returns>
		public string ExecTestConnection()
		{
			string res = "";
			if (ExecConnect()){
				res = "Тестовое соединение с сервером базы данных успешно установлено";
				// An empty DatabaseName skips the existence check, and the message just ends with
				// a period.
				if (!DatabaseName.Equals(string.Empty) && !DbExists(DatabaseName)){
					res += string.Format(", \r\nно база данных {0} на сервере отсутствует.", DatabaseName);
				}else{
					res += ".";
				}
				if (!ExecDisconnect()) {
					res += ".\r\nПри отключении от сервера базы данных произошла ошибка.";
				}
			}else{
				res = "Ошибка тестового соединение с сервером базы данных.";
			}
			return res;
		}

		#endregion


		/// <summary>
		/// Works on its own short-lived connection to master. SetSingleUser is called before the
		/// restore script, and SetMultiUser runs in finally whenever the connection is still open,
		/// even if the script throws.
		/// </summary>
		private static void DoExecRestore(string backupFilePath, string server, string username, string password, string restoreAs, string restorePath)
		{
			var cb = new SqlConnectionStringBuilder {DataSource = server,
										InitialCatalog = "master",
										UserID = username,
										Password = password,
										Pooling = false
			};
			using (var ctx = new SqlConnection(cb.ToString())) {
				ctx.Open();
				// Open throws on failure, so this guard only covers a connection that returned
				// from Open without being in the Open state.
				if (ctx.State != System.Data.ConnectionState.Open) return;
				try{
					SqlServerEngine.SetSingleUser(ctx, restoreAs);

					string script = ScriptHelper.GetScriptFromResources("DrasaVex.Backup_Restore.Scripts.RestoreDb.sql");
					if (!string.IsNullOrWhiteSpace(script)) {
						// Paths are inserted as quoted literals with single quotes doubled.
						script = script.Replace("@@@BackupPath@@@", "'"+(backupFilePath ?? "").Replace("'", "''")+"'");
						script = script.Replace("@@@DbPath@@@", "'"+(restorePath ?? "").Replace("'", "''")+"'");
						// The name is inserted without quotes or brackets, with both ] and '
						// doubled, so it can serve in identifier spots as well as in literal spots
						// of the template.
						script = script.Replace("@@@DbName@@@", (restoreAs ?? "").Replace("]", "]]").Replace("'", "''"));
						SqlServerEngine.DoExecuteBatchNonQuery(script, ctx);
					}
				}finally{
					if (ctx.State == System.Data.ConnectionState.Open) {
						SqlServerEngine.SetMultiUser(ctx, restoreAs);
					}
				}
			}
		}



	}
}
