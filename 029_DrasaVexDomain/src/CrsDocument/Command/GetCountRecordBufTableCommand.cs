using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.List;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// Команда получeния количества записей в буфере
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.GetCountRecordBufTableCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetCountRecordBufTableCommand : CommandBase<GetCountRecordBufTableCommand>
    {
        #region СОЗДАНИЕ СВОЙСТВ, КОНСТРУКТОРОВ, МЕТОДОВ ЧТЕНИЯ/ЗАПИСИ

        /// <summary>
        /// IsCrs chooses which buffer tables are counted.
        /// </summary>
        public static readonly PropertyInfo<bool> IsCrsProperty = RegisterProperty<bool>(c => c.IsCrs);
        /// <summary>
        /// ЭФ или Энкор
        /// </summary>
        public bool IsCrs
        {
            get { return ReadProperty(IsCrsProperty); }
            set { LoadProperty(IsCrsProperty, value); }
        }
        /// <summary>
        /// Количество записей в XXStr
        /// </summary>
        public static readonly PropertyInfo<int> JlCountProperty = RegisterProperty<int>(c => c.JlCount);
        /// <summary>
        /// Количество записей в XXStr
        /// </summary>
        public int JlCount
        {
            get { return ReadProperty(JlCountProperty); }
            set { LoadProperty(JlCountProperty, value); }
        }
        /// <summary>
        /// Количество записей в XXCol
        /// </summary>
        public static readonly PropertyInfo<int> FlCountProperty = RegisterProperty<int>(c => c.FlCount);
        /// <summary>
        /// Количество записей в XXCol
        /// </summary>
        public int FlCount
        {
            get { return ReadProperty(FlCountProperty); }
            set { LoadProperty(FlCountProperty, value); }
        }
        /// <summary>
        /// количество записей в XXSym
        /// </summary>
        public static readonly PropertyInfo<int> KlCountProperty = RegisterProperty<int>(c => c.KlCount);
        /// <summary>
        /// количество записей в XXSym
        /// </summary>
        public int KlCount
        {
            get { return ReadProperty(KlCountProperty); }
            set { LoadProperty(KlCountProperty, value); }
        }
        /// <summary>
        /// Минимальный JL
        /// </summary>
        public static readonly PropertyInfo<int> JlBeginProperty = RegisterProperty<int>(c => c.JlBegin);
        /// <summary>
        /// Минимальный JL
        /// </summary>
        public int JlBegin
        {
            get { return ReadProperty(JlBeginProperty); }
            set { LoadProperty(JlBeginProperty, value); }
        }
        /// <summary>
        /// Максимальный JL
        /// </summary>
        public static readonly PropertyInfo<int> JlEndProperty = RegisterProperty<int>(c => c.JlEnd);
        /// <summary>
        /// Максимальный JL
        /// </summary>
        public int JlEnd
        {
            get { return ReadProperty(JlEndProperty); }
            set { LoadProperty(JlEndProperty, value); }
        }
        /// <summary>
        /// Минимальный FL
        /// </summary>
        public static readonly PropertyInfo<int> FlBeginProperty = RegisterProperty<int>(c => c.FlBegin);
        /// <summary>
        /// Минимальный FL
        /// </summary>
        public int FlBegin
        {
            get { return ReadProperty(FlBeginProperty); }
            set { LoadProperty(FlBeginProperty, value); }
        }
        /// <summary>
        /// Максимальный FL
        /// </summary>
        public static readonly PropertyInfo<int> FlEndProperty = RegisterProperty<int>(c => c.FlEnd);
        /// <summary>
        /// Максимальный FL
        /// </summary>
        public int FlEnd
        {
            get { return ReadProperty(FlEndProperty); }
            set { LoadProperty(FlEndProperty, value); }
        }
        #endregion

        #region КОМАНДА ЗАПУСКА
        /// <summary>
        /// Можно ли выполнить метод команды
        /// </summary>
        /// <returns>Результат проверки</returns>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Запуск команды
        /// </summary>
        /// <returns>Результат</returns>
        public static List<int> Execute(bool isCrs)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            // IsCrs is the only input; all the other properties are outputs that the server fills.
            var result = new GetCountRecordBufTableCommand { IsCrs = isCrs };

            result.BeforeServer();
            result = DataPortal.Execute<GetCountRecordBufTableCommand>(result);
            result.AfterServer();

            // Callers read this list by position, so the order is fixed: 0 JlCount, 1 FlCount, 2
            // KlCount, 3 JlBegin, 4 JlEnd, 5 FlBegin, 6 FlEnd. Reordering the list or adding items
            // in the middle breaks every caller that indexes it. There is no begin/end range for
            // KL, only its count. Any value the server does not set comes back as 0.
            return new List<int> { result.JlCount, result.FlCount, result.KlCount, result.JlBegin, result.JlEnd, result.FlBegin, result.FlEnd };
        }
        /// <summary>
        /// The private constructor makes Execute the only way to create this command on the client,
        /// so IsCrs is always set before the server call.
        /// </summary>
        private GetCountRecordBufTableCommand()
        { /* require use of factory method */ }
        #endregion

        #region Логика выполняемая до и после вызова на сервере
        /// <summary>
        /// Логика выполняемая перед вызовом на сервере
        /// </summary>
        /// <remarks>
        /// Данный метод выполняется на клиенте
        /// </remarks>
        private void BeforeServer()
        {
        }

        /// <summary>
        /// Логика выполняемая после вызова на сервере
        /// </summary>
        /// <remarks>
        /// Данный метод выполняется на клиенте
        /// </remarks>
        private void AfterServer()
        {
        }
        #endregion

        #region Server-side методы
        #endregion
    }
}
