/*
 * Sends imported sheet values for a document to the server. The values are keyed by strings whose
 * characters 12 to 19 hold an eight-digit sequence number. Exec2 sends the whole dictionary in one
 * data portal call and hands back the command the portal returns. Execute splits the dictionary
 * into windows of oneQuerySize consecutive sequence numbers and runs one command per window, in
 * order. Each command carries only DocumentId and ListValues to the factory named in the
 * ObjectFactory attribute, which performs the import on the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
namespace DrasaVex.Domain.Document.Command
{
	/// <summary>
	/// Класс команды импорта листа документа
	/// </summary>
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.ImportCrsSheetCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	[Serializable()]
    public class ImportCrsSheetCommand : CommandBase<ImportCrsSheetCommand>
	{
        /// <summary>
        /// This is the width of each sequence-number window in Execute. It caps each command at
        /// 2000 distinct sequence numbers.
        /// </summary>
        private const int oneQuerySize = 2000;
        #region Methods


        #region CanExecuteCommand

        /// <summary>
        /// Проверка возможности выполнения команды
        /// </summary>
        /// <returns></returns>
        public static new bool CanExecuteCommand()
		{
			return true;
		}

        #endregion
        #region Execute2

        /// <summary>
        /// Выполнение команды
        /// </summary>
        public static ImportCrsSheetCommand Exec2(Guid documentId, Dictionary<string,string> listValues)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");
            // An empty dictionary skips the server and returns null, so callers of Exec2 must
            // check for null. A null dictionary throws here when Count is read.
            if (listValues.Count == 0)
            {
                return null;
            }
            var cmd = new ImportCrsSheetCommand(documentId, listValues);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            // The caller gets the command the portal sent back, so it can read Result, FirstSeqNum
            // and CycleCount as the server side left them.
            return cmd;
        }
        #endregion
        #region Execute

        /// <summary>
        /// Выполнение команды
        /// </summary>
        public static bool Execute(Guid documentId, Dictionary<string, string> listValues)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");
            // With nothing to import, Execute returns true without making any portal call.
            if (listValues.Count == 0)
            {
                return true;
            }
            // Min Seq
            var begMin = listValues.Select(l => l.Key.Substring(12, 8)).Select(m => Convert.ToInt32(m)).Min();
            // Max Seq
            var begMax = listValues.Select(l => l.Key.Substring(12, 8)).Select(m => Convert.ToInt32(m)).Max();
            // Windows start at the smallest sequence number. With min 1, max 4500 and size 2000,
            // the loop sends 1-2000, 2001-4000 and 4001-6000: three calls in all.
            int beg = begMin;
            int end = oneQuerySize+begMin-1;
            do
            {
                // Keys are selected by parsed sequence number, not by position in the dictionary.
                // A window that falls in a gap between sequence numbers still produces a command,
                // carrying an empty dictionary.
                Dictionary<string, string> listValues2 =
                    listValues.Where(r => Convert.ToInt32(r.Key.Substring(12, 8)) >= beg && Convert.ToInt32(r.Key.Substring(12, 8))<=end ).ToDictionary(d=>d.Key, d=>d.Value); 
                var cmd = new ImportCrsSheetCommand(documentId, listValues2);
                cmd.BeforeServer();
                // The returned command is discarded, so the caller never sees per-batch results.
                // If a batch throws, the loop stops, and batches sent before it remain sent.
                cmd = DataPortal.Execute(cmd);
                cmd.AfterServer();
                beg = end + 1;
                end = end + oneQuerySize;
            } while (beg <= begMax);
            return true;
        }
        #endregion
        #endregion

        #region Properties

        #region Result
        /// <summary>
        /// Результат выполнения команды
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        /// <summary>
        /// Результат выполнения команды
        /// </summary>
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }
        #endregion
        #region DocumentId
        /// <summary>
        /// Id Документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        /// <summary>
        /// Id Документа
        /// </summary>
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }
        #endregion
        #region ListValues
        /// <summary>
        /// Импортируемые значения
        /// </summary>
        public static readonly PropertyInfo<Dictionary<string, string>> ListValuesProperty = RegisterProperty<Dictionary<string, string>>(c => c.ListValues);
        /// <summary>
        /// Импортируемые значения
        /// </summary>
        public Dictionary<string, string> ListValues
        {
            get { return ReadProperty(ListValuesProperty); }
            private set { LoadProperty(ListValuesProperty, value); }
        }
        #endregion
		#region FirstSeqNum
		/// <summary>
		/// Номер строки КТГО при параллельной загрузке отдельны пакетов
		/// </summary>
		public static readonly PropertyInfo<int> FirstSeqNumProperty = RegisterProperty<int>(c => c.FirstSeqNum);
		/// <summary>
		/// Номер строки КТГО при параллельной загрузке отдельны пакетов
		/// </summary>
		public int FirstSeqNum
		{
			get { return ReadProperty(FirstSeqNumProperty); }
			set { LoadProperty(FirstSeqNumProperty, value); }
		}
		#endregion

		#region CycleCount
		/// <summary>
		/// Число циклов
		/// </summary>
		public static readonly PropertyInfo<int> CycleCountProperty = RegisterProperty<int>(c => c.CycleCount);
		/// <summary>
		/// Число циклов
		/// </summary>
		public int CycleCount
		{
			get { return ReadProperty(CycleCountProperty); }
			set { LoadProperty(CycleCountProperty, value); }
		}
		#endregion
		#endregion

		#region Data Access

		#region Constructors

		/// <summary>
		/// Only DocumentId and ListValues are loaded; FirstSeqNum, CycleCount and Result keep their
		/// defaults on the client.
		/// </summary>
		private ImportCrsSheetCommand(Guid documentId, Dictionary<string, string> listValues)
		{
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(ListValuesProperty, listValues);
		}
		#endregion 

		#endregion

		#region Extensibility Method Declaration

		private void BeforeServer()
		{
		}

		private void AfterServer()
		{
		}

		#endregion

	}

}
