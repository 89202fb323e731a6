/*
 * Sends a command carrying an arbitrary object array through the CSLA data portal to the
 * server-side factory named in the ObjectFactory attribute. It repeats the call many times in a
 * row.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Test
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Test.TestCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class TestCommand : CommandBase<TestCommand>
    {
        #region Business Properties

        public static readonly PropertyInfo<object[]> ParamsProperty = RegisterProperty<object[]>(c => c.Params);
        public object[] Params
        {
            get { return ReadProperty(ParamsProperty); }
            private set { LoadProperty(ParamsProperty, value); }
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

        public static void Execute(object[] paramss = null)
        {
            // CanExecuteCommand returns true as written, so this exception is not reached.
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно полномочий для выполнения команды");

            var cmd = new TestCommand(paramss);

            // Each pass sends the object returned by the previous pass, so the 200 calls run in
            // sequence. Any state the server side loads into the command carries into the next
            // pass, and the final result is discarded.
            for (int i = 0; i < 200; i++)
            {
                cmd = DataPortal.Execute(cmd);
            }

        }

        #endregion
        
        #region  Constructors

        private TestCommand(object[] paramss = null)
        {
            LoadProperty(ParamsProperty, paramss);

        }

        #endregion
    }
}
