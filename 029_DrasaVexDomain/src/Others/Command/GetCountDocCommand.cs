/*
 * Asks the server for a document count and a list of document Guids, for one period and one stream
 * identified by Guids. Execute loads PeriodId and StreamId into a new command and runs it through
 * DataPortal.Execute on the server-side factory named in the ObjectFactory attribute. It returns
 * Count and hands ListDocs back through an out parameter. Count and ListDocs have public setters
 * and act as outputs; the two Ids are inputs with private setters.
 */
using System;
using Csla;
using Csla.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Collections.Generic;
using System.Security ;
using DrasaVex.Domain;

namespace DrasaVex.Domain.Others.Command
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Others.Command.GetCountDocCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetCountDocCommand: CommandBase<GetCountDocCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);
        public static readonly PropertyInfo<Guid> StreamIdProperty = RegisterProperty<Guid>(c => c.StreamId);
        public static readonly PropertyInfo<int> CountProperty = RegisterProperty<int>(c => c.Count);
        /// <summary>
        /// Declared as a List&lt;Guid&gt; so the whole list travels with the command. The
        /// constructor never loads it, so it holds whatever the server-side code puts there and is
        /// null otherwise.
        /// </summary>
        public static readonly PropertyInfo<List<Guid>> ListDocsProperty = RegisterProperty<List<Guid>>(c => c.ListDocs);

        #endregion

        #region Авторизация
        
        public static bool CanExecuteCommand()
        {
            return true;
        }
        
        #endregion

        #region Фабричные методы

        public static int Execute(Guid periodId,Guid streamId, out List<Guid> listDocs)
        {
            if (! CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            var cmd = new GetCountDocCommand(periodId, streamId);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();

            // Both results are read from the returned command. Count and the list are separate
            // values, and nothing here checks that Count equals ListDocs.Count.
            listDocs = cmd.ListDocs;
            return cmd.Count;
        }

        /// <summary>
        /// Only the inputs are loaded here; Count starts at 0 until the server call fills it.
        /// </summary>
        private GetCountDocCommand(Guid periodId, Guid streamId)
        {
            LoadProperty(PeriodIdProperty, periodId);
            LoadProperty(StreamIdProperty, streamId);
        }
        #endregion

        #region Методы


        public Guid PeriodId
        {
            get { return ReadProperty(PeriodIdProperty); }
            private set { LoadProperty(PeriodIdProperty, value); }
        }

        public Guid StreamId
        {
            get { return ReadProperty(StreamIdProperty); }
            private set { LoadProperty(StreamIdProperty, value); }
        }

        public int Count
        {
            get { return ReadProperty(CountProperty); }
            set { LoadProperty(CountProperty, value); }
        }

        public List<Guid> ListDocs
        {
            get { return ReadProperty(ListDocsProperty); }
            set { LoadProperty(ListDocsProperty, value); }
        }
        
         /// <summary>
        /// Code to run on the client before the code on the server is run
        /// </summary>
        private void BeforeServer()
        {
           
        }
        /// <summary>
        /// Code to run on the client after the code on the server has been run
        /// </summary>
        private void AfterServer()
        {
           
            
        }

        #endregion
    }
}
