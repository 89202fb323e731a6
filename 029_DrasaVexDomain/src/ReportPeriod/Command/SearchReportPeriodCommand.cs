/*
 * Looks up one report period and returns its Guid. Execute builds the command from an id and two
 * optional name parameters and sends it through DataPortal.Execute to the factory named in the
 * ObjectFactory attribute. It then reads Result from the object the portal returns. BeforeServer
 * and AfterServer run just before and after that round trip and contain no code.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using System.Security;

namespace DrasaVex.Domain.ReportPeriod.Command
{
    [Serializable()]
    ///<summary>
    ///Команда для выбора одного отчётного периода
    ///</summary> 
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportPeriod.Command.SearchReportPeriodCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SearchReportPeriodCommand : CommandBase<SearchReportPeriodCommand>
    {
        /// <summary>
        /// These properties use ReadProperty and LoadProperty, so reads and writes skip CSLA
        /// authorization and rule checks.
        /// </summary>
        public static readonly PropertyInfo<Guid> ResultProperty = RegisterProperty<Guid>(c => c.Result);
        public Guid Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }
        //---
        public static readonly PropertyInfo<Guid> ReportPeriodIdProperty = RegisterProperty<Guid>(c => c.ReportPeriodId);
        public Guid ReportPeriodId
        {
            get { return ReadProperty(ReportPeriodIdProperty); }
            set { LoadProperty(ReportPeriodIdProperty, value); }
        }

        //пармаетры для формирования имени периода
        public static readonly PropertyInfo<string> Param1Property = RegisterProperty<string>(c => c.Param1);
        public string Param1
        {
            get { return ReadProperty(Param1Property); }
            set { LoadProperty(Param1Property, value); }
        }
        //пармаетры для формирования имени периода
        public static readonly PropertyInfo<string> Param2Property = RegisterProperty<string>(c => c.Param2);
        public string Param2
        {
            get { return ReadProperty(Param2Property); }
            set { LoadProperty(Param2Property, value); }
        }

        /// <summary>
        /// The constructor is private, so commands are only created through Execute.
        /// </summary>
        private SearchReportPeriodCommand(Guid id, string param1, string param2)
        {
            LoadProperty(ReportPeriodIdProperty, id);
            LoadProperty(Param1Property, param1);
            LoadProperty(Param2Property, param2);
        }

        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// param1 and param2 default to null and reach the factory as given.
        /// </summary>
        public static Guid Execute(Guid id, string param1 = null, string param2 = null)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new SearchReportPeriodCommand(id, param1, param2);
            cmd.BeforeServer();
            // The data portal may hand back a different instance than it was given. cmd must
            // therefore be reassigned before AfterServer and Result are used, or the value the
            // factory set could be missed.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        { 
        }



    }
}
