/*
 * Sends a query text to the server through the CSLA data portal and brings back up to four
 * ArrayList results, which the factory named in the ObjectFactory attribute fills on the server.
 * Only the text travels to the server, because nothing sets Parameter1 to Parameter4 before the
 * call. Execute reads all four back from the command the portal returns and hands them out through
 * out parameters. The fields Text1 to Text4 back Parameter1 to Parameter4, in that order.
 */
using System;
using System.Collections;
using System.Security;
using Csla;

namespace DrasaVex.Domain.SQLCommand.Select
{
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.SQLCommand.Select.SelectCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class SelectCommand : CommandBase<SelectCommand>
	{
		/// <summary>
		/// Returns true in every case, so Execute never throws its SecurityException.
		/// </summary>
		public static bool CanExecuteCommand()
		{
			return true;
		}

        public static readonly PropertyInfo<string> TextProperty = RegisterProperty<string>(c => c.Text);
		public static PropertyInfo<ArrayList> Text1 = RegisterProperty<ArrayList>(c => c.Parameter1);
		public static PropertyInfo<ArrayList> Text2 = RegisterProperty<ArrayList>(c => c.Parameter2);
		public static PropertyInfo<ArrayList> Text3 = RegisterProperty<ArrayList>(c => c.Parameter3);
		public static PropertyInfo<ArrayList> Text4 = RegisterProperty<ArrayList>(c => c.Parameter4);

	    public string Text
	    {
	        get { return ReadProperty(TextProperty); }
            set { LoadProperty(TextProperty, value);  }
	    }

		public ArrayList Parameter1
		{
			get { return ReadProperty(Text1); }
			set { LoadProperty(Text1, value); }
		}

		public ArrayList Parameter2
		{
			get { return ReadProperty(Text2); }
			set { LoadProperty(Text2, value);}
		}

		public ArrayList Parameter3
		{
			get { return ReadProperty(Text3); }
			set { LoadProperty(Text3, value); }
		}

		public ArrayList Parameter4
		{
			get { return ReadProperty(Text4); }
			set { LoadProperty(Text4, value); }
		}

		public static void Execute(string text, out ArrayList param1, out ArrayList param2, out ArrayList param3, out ArrayList param4)
		{
			if (!CanExecuteCommand())
				throw new SecurityException("Недостаточно прав для выполнения команды");

            var command = new SelectCommand(text);
			command.BeforeServer();
            // DataPortal.Execute can return a different instance from the one passed in. The
            // result is reassigned here so that the out values below are read from the returned
            // command, not from the original.
            command = DataPortal.Execute(command);
			command.AfterServer();

			// Each out value is whatever the server left in that slot, and a slot it never set
			// comes back null.
			param1 = command.Parameter1;
			param2 = command.Parameter2;
			param3 = command.Parameter3;
			param4 = command.Parameter4;
		}

	    private SelectCommand(string text)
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
