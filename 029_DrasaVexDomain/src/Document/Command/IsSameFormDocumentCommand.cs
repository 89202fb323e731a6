/*
 * Asks the server, through the CSLA data portal and the factory type named in the ObjectFactory
 * attribute, whether a document already exists for a given form, reporting stream, reporting level
 * link, period alias and level type. Execute loads these five values through the private
 * constructor, sends the command through the portal and hands back the returned instance, whose
 * Result the caller reads.
 */
using System;
using System.Security;
using Csla;

namespace DrasaVex.Domain.Document.Command
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.IsSameFormDocumentCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsSameFormDocumentCommand : CommandBase<IsSameFormDocumentCommand>
    {
        //Результат выполнения команды
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(c => c.Result);
        /// <summary>
        /// Defaults to false; Execute never sets it, so its value comes from the instance the data
        /// portal returns.
        /// </summary>
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        //Идентификатор формы документа
        public static readonly PropertyInfo<Guid> FormIdProperty = RegisterProperty<Guid>(c => c.FormId);
        /// <summary>
        /// The five search inputs, from FormId to LevelType, have no setters and are loaded only in
        /// the private constructor, so they are fixed once Execute creates the command.
        /// </summary>
        public Guid FormId { get { return ReadProperty(FormIdProperty); } }

        //Идентификатор потока отчетности
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);
        public Guid ReportStreamId { get { return ReadProperty(ReportStreamIdProperty); } }

        //Идентификатор связи уровнея предоставления отчетности
        public static readonly PropertyInfo<Guid> ReportLevelIdProperty = RegisterProperty<Guid>(c => c.ReportLevelId);
        public Guid ReportLevelId { get { return ReadProperty(ReportLevelIdProperty); } }

        //Алиас периода
        public static readonly PropertyInfo<string> PeriodAliasProperty = RegisterProperty<string>(c => c.PeriodAlias);
        public string PeriodAlias { get { return ReadProperty(PeriodAliasProperty); } }

        //Месяц периода
        public static readonly PropertyInfo<string> MonthStringProperty = RegisterProperty<string>(c => c.MonthString);
        /// <summary>
        /// Unlike the search inputs, MonthString and QuarterString are not set by the constructor;
        /// they hold null until something assigns them through their public setters.
        /// </summary>
        public string MonthString { get { return ReadProperty(MonthStringProperty); } set { LoadProperty(MonthStringProperty, value); } }

        //Квартал периода
        public static readonly PropertyInfo<string> QuarterStringProperty = RegisterProperty<string>(c => c.QuarterString);
        public string QuarterString { get { return ReadProperty(QuarterStringProperty); } set { LoadProperty(QuarterStringProperty, value); } }

        //Тип уровня
        public static readonly PropertyInfo<string> LevelTypeProperty = RegisterProperty<string>(c => c.LevelType);
        public string LevelType { get { return ReadProperty(LevelTypeProperty); } }

        private IsSameFormDocumentCommand(Guid formId, Guid reportStreamId, Guid reportLevelId, string periodAlias, string levelType)
        {
            LoadProperty(FormIdProperty, formId);
            LoadProperty(ReportStreamIdProperty, reportStreamId);
            LoadProperty(ReportLevelIdProperty, reportLevelId);
            LoadProperty(PeriodAliasProperty, periodAlias);
            LoadProperty(LevelTypeProperty, levelType);
        }

        /// <summary>
        /// Always returns true, so the check in Execute never throws.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Проверка на наличие сущности
        /// </summary>
        /// <param name="formId">Идентификатор формы документа</param>
        /// <param name="reportStreamId">Идентификатор потока отчетности</param>
        /// <param name="reportLevelId">Идентификатор связи уровня предоставления отчетности</param>
        /// <param name="periodAlias">Алиас периода</param>
        /// <param name="levelType">Тип уровня юр.лица или кпп</param>
        /// <returns>Выполненная команда; Result равен true, если сущность с параметрами существует в базе</returns>
        public static IsSameFormDocumentCommand Execute(Guid formId, Guid reportStreamId, Guid reportLevelId, string periodAlias, string levelType)
        {
            if (!CanExecuteCommand())
                throw new Exception();

            var result = new IsSameFormDocumentCommand(formId, reportStreamId, reportLevelId, periodAlias, levelType);

            // BeforeServer and AfterServer are empty static hooks that bracket the portal call.
            BeforeServer();

            // The portal's returned instance replaces the local one, so Result is read from the
            // object that went through the server factory.
            result = DataPortal.Execute<IsSameFormDocumentCommand>(result);

            AfterServer();

            // Returns the whole command rather than the flag, so callers check Result on it.
            return result;
        }

        private static void AfterServer()
        {
        }

        private static void BeforeServer()
        {
        }
    }
}
