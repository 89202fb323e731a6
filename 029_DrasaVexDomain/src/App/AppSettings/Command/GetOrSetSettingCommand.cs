/*
 * Packs a setting name, an optional display name and an optional value into a CSLA command object
 * and runs it through the data portal. The ObjectFactory attribute names the factory type that
 * performs the work. Execute is the only way in: it builds the command with the private
 * constructor, sends it through DataPortal.Execute and returns the string the returned command
 * carries in Rez. All four properties use ReadProperty and LoadProperty, so no authorization or
 * validation rules run on them.
 */
namespace DrasaVex.Domain.App.AppSettings.Command
{
    using System;
    using System.Security;
    using Csla;
    using Csla.Server;
    using Security;

    /// <summary>
    /// The factory is given as an assembly-qualified type name string, so a wrong name only fails
    /// at run time, when the data portal tries to load the type.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.App.AppSettings.Command.GetOrSetSettingCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetOrSetSettingCommand : CommandBase<GetOrSetSettingCommand>
    {
        #region Свойства и поля

        #region SetName

        public static readonly PropertyInfo<string> SetNameProperty =
            RegisterProperty<string>(c => c.SetName);

        public string SetName
        {
            get { return ReadProperty(SetNameProperty); }
            // LoadProperty stores the value without running business rules or raising change
            // notification, which is why the setter is a plain field write.
            set { LoadProperty(SetNameProperty, value); }
        }

        #endregion

        #region SetFriendlyName

        public static readonly PropertyInfo<string> SetFriendlyNameProperty =
            RegisterProperty<string>(c => c.SetFriendlyName);

        /// <summary>
        /// Описание параметра (название понятное пользователю) направляется в лог
        /// </summary>
        public string SetFriendlyName
        {
            get { return ReadProperty(SetFriendlyNameProperty); }
            set { LoadProperty(SetFriendlyNameProperty, value); }
        }

        #endregion

        #region SetVal

        public static readonly PropertyInfo<string> SetValProperty =
            RegisterProperty<string>(c => c.SetVal);

        public string SetVal
        {
            get { return ReadProperty(SetValProperty); }
            set { LoadProperty(SetValProperty, value); }
        }

        #endregion


        #region Rez

        public static readonly PropertyInfo<string> RezProperty =
            RegisterProperty<string>(c => c.Rez);

        /// <summary>
        /// Rez carries the command's result back to the caller.
        /// </summary>
        public string Rez
        {
            get { return ReadProperty(RezProperty); }
            set { LoadProperty(RezProperty, value); }
        }

        #endregion

        #endregion

        #region Методы

        #region Execute

        /// <summary>
        /// Execute checks this before doing anything else; as written it allows every caller.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <param name="setFriendlyName">Имя которое увидит пользователь в лог файле</param>
        public static string Execute(string setName, string setFriendlyName = null, string setVal = null)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            // A null setFriendlyName or setVal is stored as null, since both parameters default to
            // null.
            var cmd = new GetOrSetSettingCommand(setName, setFriendlyName, setVal);
            // The variable is reassigned because the data portal may hand back a different object
            // than the one passed in, and Rez is only reliable on the returned one.
            cmd = DataPortal.Execute(cmd);

            return cmd.Rez;
        }

        

        #endregion

        #endregion
     
        #region Конструкторы и деструкторы

        /// <summary>
        /// The constructor is private, so callers cannot skip the permission check in Execute.
        /// </summary>
        private GetOrSetSettingCommand(string setName, string setFriendlyName, string setVal)
        {
            LoadProperty(SetNameProperty, setName);
            LoadProperty(SetValProperty, setVal);
            LoadProperty(SetFriendlyNameProperty, setFriendlyName);
        }

        #endregion
    }
}
