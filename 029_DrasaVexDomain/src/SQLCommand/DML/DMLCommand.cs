/*
 * Sends one data-changing SQL text, with its positional argument values, to the server through the
 * CSLA data portal, where the factory named in the ObjectFactory attribute handles it. Callers use
 * only the static Execute. It builds the command through the private constructor, loads Args, runs
 * the command and discards the command that comes back, so nothing is returned to the caller.
 */
using System;
using System.Security;
using Csla;

namespace DrasaVex.Domain.SQLCommand.DML
{
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.SQLCommand.DML.DMLCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class DMLCommand : CommandBase<DMLCommand>
	{
		/// <summary>
		/// Returns true in every case, so the check in Execute never throws.
		/// </summary>
		public static bool CanExecuteCommand()
		{
			return true;
		}

        public static readonly PropertyInfo<string> TextProperty = RegisterProperty<string>(c => c.Text);

	    public string Text
	    {
	        get { return ReadProperty(TextProperty); }
            set { LoadProperty(TextProperty, value);  }
	    }

        /// <summary>Values of the text's parameters @p0, @p1, ...</summary>
        public static readonly PropertyInfo<object[]> ArgsProperty = RegisterProperty<object[]>(c => c.Args);
        public object[] Args => ReadProperty(ArgsProperty);

		/// <summary>
		/// When no arguments follow the text, args is an empty array rather than null. Args is
		/// stored with LoadProperty, so no property rules run on it.
		/// </summary>
		public static void Execute(string text, params object[] args)
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно прав для выполнения команды");

            var command = new DMLCommand(text);
            command.LoadProperty(ArgsProperty, args);
			command.BeforeServer();
			command = DataPortal.Execute(command);
			command.AfterServer();
		}

	    private DMLCommand(string text)
	    {
            LoadProperty(TextProperty, text);
	    }

	    private void BeforeServer()
		{
		}

		private void AfterServer()
		{
		}
	}
}
