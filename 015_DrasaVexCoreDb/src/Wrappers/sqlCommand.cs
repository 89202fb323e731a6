using System;
using System.Data;
using System.Data.SQLite;

namespace DrasaVex.CoreDb.Wrappers
{
    /// <summary>
    /// Обертка SQLiteCommand
    /// </summary>
    public class sqlCommand : IDisposable
    {
        private readonly SQLiteConnection _conn;
        private SQLiteCommand _sqlCmd;
        private string _cmdText;

        /// <summary>
        /// Конструктор обертки
        /// </summary>
        /// <param name="_conn">Соединение с БД</param>
        /// <param name="cmdText">Текст запроса</param>
        public sqlCommand(SQLiteConnection _conn, string cmdText)
        {
            this._conn = _conn;
            _cmdText = cmdText;
            // The command is bound to the connection passed in and keeps the same text for its
            // lifetime; parameters are added separately by addParameter.
            _sqlCmd = new SQLiteCommand(_conn);
            _sqlCmd.CommandText = _cmdText;
        }

        /// <summary>
        /// Сброс параметров комманды
        /// </summary>
        public void clearParams()
        {
            _sqlCmd.Parameters.Clear();
        }
        /// <summary>
        /// Добавляет параметр запроса
        /// </summary>
        /// <param name="name">Имя параметра</param>
        /// <param name="type">Тип данных</param>
        public void addParameter(string name, DbType type)
        {
            _sqlCmd.Parameters.Add(name, type);
        }
        /// <summary>
        /// Устанавилвает значение парамаетра
        /// </summary>
        /// <param name="idx">Номер параметра</param>
        /// <param name="valie">Значение</param>
        public void setParameterValue(int idx, object valie)
        {
            // Values are set by position, so the order of addParameter calls must match the order
            // of values given to execQuery and execNonQuery.
            _sqlCmd.Parameters[idx].Value = valie;
        }
        /// <summary>
        /// Подготовка запроса
        /// </summary>
        public void prepare()
        {
            _sqlCmd.Prepare();
        }
        /// <summary>
        /// Реализует интерфейс IDisposable
        /// </summary>
        public void Dispose()
        {
            if (_sqlCmd != null)
                _sqlCmd.Dispose();
        }
        /// <summary>
        /// Старт транзакции
        /// </summary>
        /// <returns>Транзакция</returns>
        public sqlTransaction beginTransaction()
        {
            // The transaction is opened on the connection, not the command, and commands on that
            // connection run inside it until commit or rollback.
            return new sqlTransaction(_conn.BeginTransaction());
        }
        /// <summary>
        /// Выполнение запроса с чтением данных
        /// </summary>
        /// <param name="_params">Параметры запроса</param>
        /// <returns>Результат запроса</returns>
        public sqlReader execQuery(params object[] _params)
        {
            // Passing fewer values than declared parameters leaves the rest with their previous
            // values; passing more throws on the missing index.
            if(_params!=null)
            {
                for (int i = 0; i < _params.Length; i++)
                    setParameterValue(i, _params[i]);
            }
            // The returned wrapper owns the reader and must be disposed before the command is
            // reused for another execution.
            return new sqlReader(_sqlCmd.ExecuteReader());
        }
        /// <summary>
        /// Выполнение запроса без чтения
        /// </summary>
        /// <param name="_params">Параметры запроса</param>
        public void execNonQuery(params object[] _params)
        {
            if (_params != null)
            {
                for (int i = 0; i < _params.Length; i++)
                    setParameterValue(i, _params[i]);
            }
            _sqlCmd.ExecuteNonQuery();
        }
    }
    /// <summary>
    /// Обертка сбора данных с запроса
    /// </summary>
    public class sqlReader : IDisposable
    {
        private SQLiteDataReader reader;
        /// <summary>
        /// Конструктроп
        /// </summary>
        /// <param name="reader">Запрос</param>
        public sqlReader(SQLiteDataReader reader)
        {
            this.reader = reader;
        }
        /// <summary>
        /// Доступ к данным
        /// </summary>
        /// <returns>Данные</returns>
        public System.Collections.Specialized.NameValueCollection GetValues()
        {
            // GetValues returns the current row only, so Read must have returned true first.
            return reader.GetValues();
        }
        /// <summary>
        /// Переход к следующей записи
        /// </summary>
        /// <returns>true - пока еще есть что читать</returns>
        public bool Read()
        {
            return reader.Read();
        }
        /// <summary>
        /// Реализация интерфейса Dispose
        /// </summary>
        public void Dispose()
        {
            if (reader != null)
                reader.Dispose();
        }
    }

    /// <summary>
    /// Обертка транзакции
    /// </summary>
    public class sqlTransaction : IDisposable
    {
        private SQLiteTransaction transaction;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="t">Транзакция</param>
        public sqlTransaction(SQLiteTransaction t)
        {
            this.transaction = t;
        }

        /// <summary>
        /// Реализация интерфейса Dispose
        /// </summary>
        public void Dispose()
        {
            // Disposing a transaction that was neither committed nor rolled back rolls it back in
            // System.Data.SQLite, so a using block undoes work when an exception skips commit.
            if (transaction != null)
                transaction.Dispose();
        }
        /// <summary>
        /// Подтверждение транзакции
        /// </summary>
        public void commit()
        {
            transaction.Commit();
        }
        /// <summary>
        /// Откат транзакции
        /// </summary>
        public void rollback()
        {
            transaction.Rollback();
        }

    }


}
