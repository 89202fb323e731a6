/*
 * Sends template, INN, KPP, period and correction values to a server-side factory and returns the
 * Boolean Rez read back from it. Callers use one of the two static Execute overloads, taking
 * either separate values or a UniInterfaceTableCriteria. Each overload builds the command, runs
 * the empty BeforeServer hook, sends the command through the CSLA data portal to the factory named
 * in ObjectFactory, runs the empty AfterServer hook, and returns Rez from the object that comes
 * back.
 */
using Csla;
using Csla.Server;
using System;
using System.Security;

namespace DrasaVex.Domain.UniInterfaceTable.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command.CanImportFromClientCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CanImportFromClientCommand : CommandBase<CanImportFromClientCommand>
    {
        #region Business Properties

        /// <summary>
        /// Template has no setter; it is set only through LoadProperty in the constructors.
        /// </summary>
        public static readonly PropertyInfo<Int32> TemplateProperty = RegisterProperty<Int32>(c => c.Template);
        public Int32 Template
        {
            get { return ReadProperty(TemplateProperty); }
        }

        public static readonly PropertyInfo<String> InnProperty = RegisterProperty<String>(c => c.Inn);
        public String Inn
        {
            get { return ReadProperty(InnProperty); }
            private set { LoadProperty(InnProperty, value); }
        }

        public static readonly PropertyInfo<String> KppProperty = RegisterProperty<String>(c => c.Kpp);
        public String Kpp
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

        /// <summary>
        /// Rez is the only property with a public setter, and neither constructor sets it, so it
        /// stays false unless the server side or a caller loads it.
        /// </summary>
        public static readonly PropertyInfo<Boolean> RezProperty = RegisterProperty<Boolean>(c => c.Rez);
        public Boolean Rez
        {
            get { return ReadProperty(RezProperty); }
            set { LoadProperty(RezProperty, value); }
        }

        #endregion

        #region Common

        /// <summary>
        /// Gets a value indicating whether the current user is authorized to execute the command.
        /// </summary>
        /// <returns>
        /// true if the user can execute the command, otherwise false.
        /// </returns>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static Boolean Execute(int template, string inn, string kpp, short ptype, short pno, Int32 pyear, short corrno)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Not authorized to execute command");

            var cmd = new CanImportFromClientCommand(template, inn, kpp, ptype, pno, pyear, corrno);
            cmd.BeforeServer();

            // The data portal returns the executed command, which may be a different instance, so
            // cmd is reassigned before Rez is read. Reading the original object would miss a
            // result loaded on the server.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Rez;
        }

        public static Boolean Execute(Criteria.UniInterfaceTableCriteria criteria)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Not authorized to execute command");

            var cmd = new CanImportFromClientCommand(criteria);
            cmd.BeforeServer();

            // Same call order as the other overload: the hooks run around the data portal call,
            // and the result is taken from the returned instance.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Rez;
        }

        #endregion

        #region  Constructors

        /// <summary>
        /// The parameterless constructor gives CSLA a way to create an empty instance, while
        /// callers use the public constructors or Execute.
        /// </summary>
        private CanImportFromClientCommand()
        { }

        /// <summary>
        /// Loads values with LoadProperty, which skips authorization and rules. No value is
        /// checked, so a null INN or KPP is passed on as is.
        /// </summary>
        public CanImportFromClientCommand(int template, string inn, string kpp, short ptype, short pno, Int32 pyear, short corrno)
        {
            LoadProperty(TemplateProperty, template);
            LoadProperty(InnProperty, inn);
            LoadProperty(KppProperty, kpp);
            LoadProperty(PeriodTypeProperty, ptype);
            LoadProperty(PeriodNoProperty, pno);
            LoadProperty(PeriodYearProperty, pyear);
            LoadProperty(CorrectionNoProperty, corrno);
        }

        /// <summary>
        /// criteria must not be null, since its members are read straight away. Template is passed
        /// through Convert.ToInt32, which throws when the criteria value can't be represented as an
        /// Int32.
        /// </summary>
        public CanImportFromClientCommand(Criteria.UniInterfaceTableCriteria criteria)
        {
            LoadProperty(InnProperty, criteria.Inn);
            LoadProperty(KppProperty, criteria.Kpp);
            LoadProperty(PeriodTypeProperty, criteria.PeriodType);
            LoadProperty(PeriodNoProperty, criteria.PeriodNo);
            LoadProperty(PeriodYearProperty, criteria.PeriodYear);
            LoadProperty(CorrectionNoProperty, criteria.CorrectionNo);
            LoadProperty(TemplateProperty, Convert.ToInt32(criteria.Template));
        }

        #endregion

        #region Client-side methods

        /// <summary>
        /// The method invoked before call to the server's code
        /// </summary>
        private void BeforeServer()
        { }

        /// <summary>
        /// The method invoked after call to the server's code
        /// </summary>
        private void AfterServer()
        { }

        #endregion

    }
}
