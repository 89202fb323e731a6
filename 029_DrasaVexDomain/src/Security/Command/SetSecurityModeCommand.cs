/*
 * Sends one boolean, Mode, to the server-side factory named in the attribute and runs the command
 * there. Execute creates the command through the private constructor and returns nothing, so the
 * caller gets no result back. No permission check is made before the call.
 */
using Csla;
using Csla.Server;
using System;

namespace DrasaVex.Domain.Security.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Command.SetSecurityModeCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SetSecurityModeCommand : CommandBase<SetSecurityModeCommand>
    {
        public static readonly PropertyInfo<bool> ModeProperty = RegisterProperty(c => c.Mode);


        public static void Execute(bool mode)
        {
            var cmd = new SetSecurityModeCommand(mode);
            cmd = DataPortal.Execute(cmd);
        }

        private SetSecurityModeCommand(bool mode)
        {
            Mode = mode;
        }

        public bool Mode
        {
            get { return ReadProperty(ModeProperty); }
            set { LoadProperty(ModeProperty, value); }
        }
    }
}
