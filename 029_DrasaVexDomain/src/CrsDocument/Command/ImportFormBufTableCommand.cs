/*
 * Runs a server-side import for one document through the CSLA data portal and hands back three
 * counters. Execute checks CanExecuteCommand and builds the command through the private
 * constructor, which loads the document id, the three flags, the range bounds and the optional
 * strings into registered properties. It then calls the empty BeforeServer hook, sends the command
 * to the factory named in the ObjectFactory attribute, calls AfterServer, and reads the counts
 * from the instance the data portal returns. Nothing in this class assigns the counts, so they
 * stay 0 unless the server side sets them.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using System.Collections.Generic;
using DrasaVex.Domain.CrsDocument.List;


namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// Команда для импорта данных
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.ImportFormBufTableCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ImportFormBufTableCommand : CommandBase<ImportFormBufTableCommand>
    {
        #region Свойства

        /// <summary>
        /// Each PropertyInfo registers a managed field that travels with the command through the
        /// data portal. DocumentId and the other inputs go out, and the three counts come back.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        /// <summary>
        /// CountJl, CountFl and CountKl are outputs. The constructor leaves them at 0, and only
        /// their setters can change them.
        /// </summary>
        public static readonly PropertyInfo<int> CountJlProperty = RegisterProperty<int>(c => c.CountJl);
        public static readonly PropertyInfo<int> CountFlProperty = RegisterProperty<int>(c => c.CountFl);
        public static readonly PropertyInfo<int> CountKlProperty = RegisterProperty<int>(c => c.CountKl);

        public static readonly PropertyInfo<bool> IsClearProperty = RegisterProperty<bool>(c => c.IsClear);
        public static readonly PropertyInfo<bool> IsAddProperty = RegisterProperty<bool>(c => c.IsAdd);
        public static readonly PropertyInfo<bool> IsCrsProperty = RegisterProperty<bool>(c => c.IsCrs);
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public static readonly PropertyInfo<string> YearProperty = RegisterProperty<string>(c => c.Year);
        public static readonly PropertyInfo<int> BeginProperty = RegisterProperty<int>(c => c.Begin);
        public static readonly PropertyInfo<int> EndProperty = RegisterProperty<int>(c => c.End);
        
        #endregion

        #region Методы

        /// <summary>
        /// Проверка прав выполнения команды
        /// </summary>
        /// <returns></returns>
        public static bool CanExecuteCommand()
        {
            // Execute throws SecurityException whenever this returns false. As written, it returns
            // true for every caller.
            return true;
        }

        /// <summary>
        /// Выполнить команду
        /// </summary>
        public static List<int> Execute(Guid documentId, bool isClear, bool isAdd, bool isCrs, int beg, int end, string inn = null, string year = "")
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            // beg and end become Begin and End. inn defaults to null and year to an empty string,
            // and all of them are stored as given, with no range or format check here.
            var cmd = new ImportFormBufTableCommand(documentId, isClear, isAdd, isCrs, beg, end, inn, year);

            cmd.BeforeServer();
            // The reassignment matters because the counts are read from the object the data portal
            // returns, not from the one built above.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();

            // The order is fixed, so a result of {3, 0, 7} means CountJl is 3, CountFl is 0 and
            // CountKl is 7.
            return new List<int> {cmd.CountJl, cmd.CountFl, cmd.CountKl};
        }

        #region Конструкторы

        /// <summary>
        /// Private, so instances are created only through Execute.
        /// </summary>
        private ImportFormBufTableCommand(Guid documentId, bool isClear, bool isAdd, bool isCrs, int beg, int end, string inn = null, string year = "")
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(IsClearProperty, isClear);
            LoadProperty(IsAddProperty, isAdd);
            LoadProperty(IsCrsProperty, isCrs);
            LoadProperty(InnProperty, inn);
            LoadProperty(YearProperty, year);
            LoadProperty(BeginProperty, beg);
            LoadProperty(EndProperty, end);
        }

        #endregion

        #region Поля

        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        public int CountJl
        {
            get { return ReadProperty(CountJlProperty); }
            // Public setters on the counts let code outside this class write the values that
            // Execute returns to its caller.
            set { LoadProperty(CountJlProperty, value); }
        }

        public int CountFl
        {
            get { return ReadProperty(CountFlProperty); }
            set { LoadProperty(CountFlProperty, value); }
        }

        public int CountKl
        {
            get { return ReadProperty(CountKlProperty); }
            set { LoadProperty(CountKlProperty, value); }
        }

        public bool IsClear
        {
            get { return ReadProperty(IsClearProperty); }
            set { LoadProperty(IsClearProperty, value); }
        }

        public bool IsAdd
        {
            get { return ReadProperty(IsAddProperty); }
            set { LoadProperty(IsAddProperty, value); }
        }

        public bool IsCrs
        {
            get { return ReadProperty(IsCrsProperty); }
            set { LoadProperty(IsCrsProperty, value); }
        }

        public string Inn
        {
            get { return ReadProperty(InnProperty); }
            set { LoadProperty(InnProperty, value); }
        }

        public string Year
        {
            get { return ReadProperty(YearProperty); }
            set { LoadProperty(YearProperty, value); }
        }

        public int Begin
        {
            get { return ReadProperty(BeginProperty); }
            set { LoadProperty(BeginProperty, value); }
        }

        public int End
        {
            get { return ReadProperty(EndProperty); }
            set { LoadProperty(EndProperty, value); }
        }
        #endregion

        #region События

        /// <summary>
        /// Empty hooks called immediately before and after the data portal call in Execute, on the
        /// calling side of that call.
        /// </summary>
        private void BeforeServer() { }
        private void AfterServer() { }

        #endregion

        #endregion
    }
}
