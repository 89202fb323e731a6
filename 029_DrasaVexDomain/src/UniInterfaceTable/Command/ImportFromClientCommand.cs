/*
 * Packages a tax payer's Inn and Kpp, a report period (type, number, year), a correction number
 * and a template number into a CSLA command. It runs the command through the data portal, which
 * hands it to the SQL Server factory named in the ObjectFactory attribute. Values arrive either as
 * seven separate arguments or from a UniInterfaceTableCriteria, whose string template is turned
 * into an integer here. Both static Execute methods follow the same sequence: authorization check,
 * construction, BeforeServer, DataPortal.Execute, AfterServer. Every property is set once by a
 * constructor and only read afterwards.
 */
using System;

using Csla;
using Csla.Serialization;
using Csla.Server;

using DrasaVex.Domain.UniInterfaceTable.Criteria;

namespace DrasaVex.Domain.UniInterfaceTable.Command
{
    /// <summary>
    /// Вызов метода загрузки данных из УИТ в выбранной системе.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command.ImportFromClientCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ImportFromClientCommand : CommandBase<ImportFromClientCommand>
    {
        #region Business Properties and Methods

        /// <summary>
        /// Has no setter, so the constructors' LoadProperty calls are the only way it gets a value;
        /// ReadProperty skips CSLA's per-property read authorization.
        /// </summary>
        public static readonly PropertyInfo<Int32> TemplateProperty = RegisterProperty<Int32>(c => c.Template);
        public Int32 Template
        {
            get { return ReadProperty(TemplateProperty); }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn
        {
            get { return ReadProperty(InnProperty); }
            private set { LoadProperty(InnProperty, value); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return ReadProperty(KppProperty); }
            private set { LoadProperty(KppProperty, value); }
        }

        public static readonly PropertyInfo<Int16> PeriodTypeProperty = RegisterProperty<Int16>(c => c.PeriodType);
        public Int16 PeriodType
        {
            get { return ReadProperty(PeriodTypeProperty); }
            private set { LoadProperty(PeriodTypeProperty, value); }
        }

        public static readonly PropertyInfo<Int16> PeriodNoProperty = RegisterProperty<Int16>(c => c.PeriodNo);
        public Int16 PeriodNo
        {
            get { return ReadProperty(PeriodNoProperty); }
            private set { LoadProperty(PeriodNoProperty, value); }
        }

        public static readonly PropertyInfo<Int32> PeriodYearProperty = RegisterProperty<Int32>(c => c.PeriodYear);
        public Int32 PeriodYear
        {
            get { return ReadProperty(PeriodYearProperty); }
            private set { LoadProperty(PeriodYearProperty, value); }
        }

        public static readonly PropertyInfo<Int16> CorrectionNoProperty = RegisterProperty<Int16>(c => c.CorrectionNo);
        public Int16 CorrectionNo
        {
            get { return ReadProperty(CorrectionNoProperty); }
            private set { LoadProperty(CorrectionNoProperty, value); }
        }

        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// The instance returned by DataPortal.Execute replaces cmd, so AfterServer runs on the
        /// object that came back from the factory. The arguments are not checked here.
        /// </summary>
        public static void Execute(int template, string inn, string kpp, Int16 ptype, Int16 pno, Int32 pyear, Int16 corrno)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");

            var cmd = new ImportFromClientCommand(template, inn, kpp, ptype, pno, pyear, corrno);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        /// <summary>
        /// Same flow as the other overload, with the values copied from criteria by the constructor
        /// below; a null criteria fails there with a NullReferenceException.
        /// </summary>
        public static void Execute(UniInterfaceTableCriteria criteria)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Not authorized to execute command");
            var cmd = new ImportFromClientCommand(criteria);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// CSLA needs this non-public parameterless constructor to create the instance when the
        /// command is deserialized on the other side of the data portal.
        /// </summary>
        private ImportFromClientCommand()
        { }

        public ImportFromClientCommand(int template, string inn, string kpp, Int16 ptype, Int16 pno, Int32 pyear, Int16 corrno)
        {
            LoadProperty(TemplateProperty, template);
            LoadProperty(InnProperty, inn);
            LoadProperty(KppProperty, kpp);
            LoadProperty(PeriodTypeProperty, ptype);
            LoadProperty(PeriodNoProperty, pno);
            LoadProperty(PeriodYearProperty, pyear);
            LoadProperty(CorrectionNoProperty, corrno);
        }

        public ImportFromClientCommand(UniInterfaceTableCriteria criteria)
        {
            LoadProperty(InnProperty, criteria.Inn);
            LoadProperty(KppProperty, criteria.Kpp);
            LoadProperty(PeriodTypeProperty, criteria.PeriodType);
            LoadProperty(PeriodNoProperty, criteria.PeriodNo);
            LoadProperty(PeriodYearProperty, criteria.PeriodYear);
            LoadProperty(CorrectionNoProperty, criteria.CorrectionNo);

            // The criteria carries the template as a string. Convert.ToInt32 turns "12" into 12
            // and a null string into 0, and throws FormatException for non-numeric text or
            // OverflowException beyond the Int32 range.
            LoadProperty(TemplateProperty, Convert.ToInt32(criteria.Template));
        }

        #endregion

        #region Отложенный вызов методов сервера во входном пуле

        /// <summary>
        /// Both hooks are empty; Execute calls them around the data portal call, so code placed
        /// here runs on the calling side before sending and after the result returns.
        /// </summary>
        private void BeforeServer() { }

        private void AfterServer() { }

        #endregion
    }
}
