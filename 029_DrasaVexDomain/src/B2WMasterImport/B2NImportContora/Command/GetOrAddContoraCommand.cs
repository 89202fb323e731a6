/*
 * Sends a code, an integer type and a name through the data portal to a server factory, named by
 * the ObjectFactory attribute, and returns an optional Guid. The static Execute is the only entry
 * point: it builds the command with the private constructor, executes it and reads Rez from the
 * object the portal returns. The inputs have private setters and are set only by the constructor,
 * while Rez has a public setter for the result.
 */
namespace DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command
{
    using System;
    using System.Security;
    using Csla;
    using Csla.Server;
    using Security;

    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportContora.Command.GetOrAddContoraCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetOrAddContoraCommand : CommandBase<GetOrAddContoraCommand>
    {
        #region Свойства и поля

        #region Code
        public static readonly PropertyInfo<string> CodeProperty =
            RegisterProperty<string>(c => c.Code);

        /// <summary>
        /// The private setter means the value is fixed once the constructor has run.
        /// </summary>
        public string Code
        {
            get { return ReadProperty(CodeProperty); }
            private set { LoadProperty(CodeProperty, value); }
        }
        #endregion

        #region Type
        public static readonly PropertyInfo<int> TypeProperty =
            RegisterProperty<int>(c => c.Type);

        public int Type
        {
            get { return ReadProperty(TypeProperty); }
            private set { LoadProperty(TypeProperty, value); }
        }
        #endregion

        #region Name
        public static readonly PropertyInfo<string> NameProperty =
            RegisterProperty<string>(c => c.Name);

        public string Name
        {
            get { return ReadProperty(NameProperty); }
            private set { LoadProperty(NameProperty, value); }
        }
        #endregion

        #region Rez
        public static readonly PropertyInfo<Guid?> RezProperty =
            RegisterProperty<Guid?>(c => c.Rez);

        /// <summary>
        /// Rez is a nullable Guid, so callers of Execute must handle null as well as an identifier.
        /// </summary>
        public Guid? Rez
        {
            get { return ReadProperty(RezProperty); }
            set { LoadProperty(RezProperty, value); }
        }
        #endregion 

        #endregion

        #region Методы

        #region Execute

        /// <summary>
        /// Execute checks this before building the command; as written it always returns true.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// The type parameter is a plain int and is passed through unchecked, so any integer,
        /// including zero or a negative value, reaches the factory.
        /// </summary>
        public static Guid? Execute(string code, int type, string name)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно полномочий для выполнения команды");

            var cmd = new GetOrAddContoraCommand(code, type,name);
            // The portal's returned instance replaces the local one because the result is carried
            // on that instance.
            cmd = DataPortal.Execute(cmd);

            // Returns whatever Rez holds after execution; if nothing was set, this is null.
            return cmd.Rez;
        }

        #endregion

        #endregion
      
        #region Конструкторы и деструкторы

        /// <summary>
        /// Loads the inputs without running rules, since LoadProperty does not check authorization
        /// or validation.
        /// </summary>
        private GetOrAddContoraCommand(string code, int type, string name)
        {
            LoadProperty(CodeProperty, code);
            LoadProperty(TypeProperty, type);
            LoadProperty(NameProperty, name);
        }

        #endregion
    }
}
